using System;
using System.Threading;
using System.Windows.Forms;
using almeRix.Util;




namespace almeRix
{
	/// <summary>
	/// Summary description for feedWindow.
	/// </summary>
	internal class FeedWindow
	{
        #region Class-level Variables
		private string feedTitle;
        internal almeRix.UI.MainUI fsDialog = null;
        #endregion //Class-level Variables
        #region Constructors
		/// <summary>
		/// The new dialog is handed back through the ref parameter so the caller can reach it (for
		/// example to close it) from another thread while Start blocks in ShowDialog.
		/// </summary>
		public FeedWindow(string FeedTitle,ref almeRix.UI.MainUI fs)
		{
			this.feedTitle = FeedTitle;
            this.fsDialog = new almeRix.UI.MainUI(null, this.feedTitle, null);
            fs = this.fsDialog;
        }
        #endregion //Constructors

        #region Overridden Startup Method
        /// <summary>
        /// Handles initial starup of the form to ensure that it is run using
        /// the proper resource files based on the selected user interface 
        /// language.
        /// </summary>
        public void Start()
        {
            // Initialize UI from app settings
            App.SetCurrentCultureForThread();

            // Close, Dispose and null run in this order so the finally block sees null and skips a
            // second cleanup after a normal exit.
            try
            {
                this.fsDialog.ShowDialog();
                this.fsDialog.Close(); //closes the dialog box from the Message and FeedSetting class
                this.fsDialog.Dispose();
                this.fsDialog = null;
            }
            catch(ThreadAbortException)
            {
                //No logging required; we're stopping the thread
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                // Ordinary errors are logged and swallowed so the dialog's thread ends quietly
                // instead of taking the host down.
                SimpleLogger.Log("Feed dialog exited due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                //Always use the finally block to ensure that the form
                //is closed and removed from memory when it aborts or closes
                //normally.
                if (this.fsDialog != null)
                {
                    // Cleanup after an abort or error swallows every failure, since the form may
                    // already be half torn down.
                    try
                    {
                        this.fsDialog.Close();
                        this.fsDialog.Dispose();
                        this.fsDialog = null;
                    }
                    catch (ThreadAbortException) { }
                    catch (Exception) { }
                    finally { }
                }
            }
        }
        #endregion //Overridden Startup Method
    }// End Class
}// End Namespace
