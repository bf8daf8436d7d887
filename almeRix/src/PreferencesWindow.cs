using System;
using System.Threading;
using System.Windows.Forms;
using almeRix.Settings;
using almeRix.UI.Options;
using almeRix.Util;

namespace almeRix
{
	/// <summary>
	/// Summary description for PreferencesWindow.
	/// </summary>
	internal class PreferencesWindow
	{
		#region Class-Level Variables
        private Form parent;
        private Options optionsDialog = null;
        #endregion //Class-Level Variables
        #region Constructors
        /// <summary>
        /// The dialog is built here, on the caller's thread, and returned through the ref parameter
        /// so the caller holds it before Start shows it on its own thread.
        /// </summary>
        public PreferencesWindow(Form Parent, string TabName, ref almeRix.UI.Options.Options options)
		{
            this.parent = Parent;
            this.optionsDialog = new Options(this.parent, TabName);
            options = this.optionsDialog;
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

            try
            {
                DialogResult status;
                // With no parent form the dialog is shown unowned; otherwise it is owned by the
                // parent so it stays in front of it.
                if (this.parent == null)
                {
                    status = this.optionsDialog.ShowDialog();
                }
                else
                {
                    status = this.optionsDialog.ShowDialog(this.parent);
                }
                // Settings are applied and saved only when the user confirms with OK; Cancel or
                // closing the window discards every change.
                if (status == DialogResult.OK)
                {
                    // ApplyAll runs before Save, so the parent is updated before the settings are
                    // written.
                    this.optionsDialog.ApplyAll(this.parent);
                    this.optionsDialog.Save();
                }
                // Nulling the field after Dispose tells the finally block that cleanup already
                // happened.
                this.optionsDialog.Close();
                this.optionsDialog.Dispose();
                this.optionsDialog = null;
            }
            catch (ThreadAbortException)
            {
                //No logging required; we're stopping the thread
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown because nothing above this thread would
                // catch them.
                SimpleLogger.Log("Preferences dialog exited due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                //Always use the finally block to ensure that the form
                //is closed and removed from memory when it aborts or closes
                //normally.
                if (this.optionsDialog != null)
                {
                    // Second-chance cleanup after an abort or error; any failure here is ignored
                    // so the thread can still exit.
                    try
                    {
                        this.optionsDialog.Close();
                        this.optionsDialog.Dispose();
                        this.optionsDialog = null;
                    }
                    catch (ThreadAbortException) { }
                    catch (Exception) { }
                    finally { }
                }
            }
        }
        #endregion //Overridden Startup Method
    }
}
