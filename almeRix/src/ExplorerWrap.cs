using System;
using Microsoft.Office.Interop.Outlook;
using almeRix.UI;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix
{
	/// <summary>
	/// Object which wraps a single Outlook explorer.
	/// It is constructed with the wrapped explorer object as its sole argument and
	/// stores that object internally. 
	/// Various method delegate and other operations are performed through the wrapped
	/// outlook explorer object.
	/// </summary>
	internal class ExplorerWrap
	{
        /// <summary>
		/// Delegate for the case when this explorer is closed.
        /// </summary>
        internal event ExplorerWrapCloseHandler WrappedExplorerClosed;

		/// <summary>
		/// Internally stored original explorer.
		/// </summary>
		private Microsoft.Office.Interop.Outlook.Explorer explorer;

		/// <summary>
		/// Simple identifier used to relate this class instance to others.
		/// </summary>
		private string id;

        /// <summary>
        /// Iv UI control button bar object.
        /// Contains an instantiated external representation of interface components, including,
        /// but not limited to their locations, styles and characteristics, and events.
        /// </summary>
        private Toolbar toolbar;

		/// <summary>
		/// Default constructor sets internal explorer member.
		/// </summary>
		/// <param name="exp">Outlook explporer.</param>
		internal ExplorerWrap(Microsoft.Office.Interop.Outlook.Explorer exp, string NewID)
		{
			SimpleLogger.Log("ExplorerWrap:ctor", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			explorer = exp;
			id = NewID;
            toolbar = new Toolbar(exp, id);

            // Checked after the toolbar is built; only when exactly one Outlook explorer exists is
            // the toolbar set up here, and later explorers set theirs up on activation or a folder
            // switch.
            if(explorer.Application.Explorers.Count == 1)
            { 
			    // do button initialization if this is the first Outlook Explorer
			    toolbar.Init();
            }
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// This method performs responsibilites to gracefully stop this object's interaction with
		/// this sub UI.
		/// </summary>
		internal void Uninit()
		{
			// The toolbar reference is cleared afterwards, so any relay call that reaches this
			// wrapper after Uninit throws a NullReferenceException.
			toolbar.UnInit();
			toolbar = null;
		}

		/// <summary>
		/// Debug use only -- not used for any program functionality.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return base.ToString();
		}

		internal string ID
		{
			get 
			{ 
				return id; 
			}
		}

		/// <summary>
		/// Simple accessor method to get raw underlying outlook explorer object.
		/// </summary>
		/// <returns></returns>
		internal Microsoft.Office.Interop.Outlook.Explorer GetExplorer()
		{
			return explorer;
		}

        /// <summary>
        /// Handle the explorer close event so that we know when it is
        /// time for the collection object which owns this object to fire
        /// its winow close event.
        /// </summary>
        internal void OnExplorerClose()
        {
            SimpleLogger.Log("OnExplorerClose", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

            try
            {
				// The toolbar is saved before listeners are told, so it is still in place when
				// they react to the close.
				SaveToolbar();
                SimpleLogger.Log("Closing Explorer " +
									id.ToString(),
									"ExplorerWrap.OnExplorerClose",
									SimpleLogger.LogMessageTypes.INFO);
                if (WrappedExplorerClosed != null)
                {
                    // The id lets the owner find and remove this wrapper.
                    WrappedExplorerClosed(this, id);
                }
            }
            catch (Exception err)
            {
                SimpleLogger.Log("Error during handling of explorer close event: " + err.Message, err.StackTrace,
                SimpleLogger.LogMessageTypes.ERROR);
            }
			finally
			{
				// Runs even when saving or notifying fails, so this wrapper never keeps hold of a
				// closed explorer.
				explorer = null;
			}
        }

        /// <summary>
        /// When the explorer is activated, we want to be able to have the toolbar  
        /// react if necessary.
        /// </summary>
        internal void OnActivate()
        {
            SimpleLogger.Log("Activated Explorer", "ExplorerColl.OnActivate", SimpleLogger.LogMessageTypes.INFO);

            // Init runs on every activation, not only the first, so it has to cope with repeated
            // calls.
            toolbar.Init();
        }

		/// <summary>
		/// This is called before the user switches the explorer's folder.
		/// It tells the toolbar to initialize itself in order to reinitialize the buttons.
		/// </summary>
		/// <param name="newFolder"></param>
		/// <param name="cancel"></param>
		internal void OnBeforeFolderSwitch(object newFolder, ref bool cancel)
		{
			// The cancel flag is left as it is, so the folder switch always goes ahead.
			toolbar.Init();
		}

		/// <summary>
		/// Delegate call to ucButtonBar for activity state shift.
		/// </summary>
		/// <param name="newState"></param>
		internal void UpdateActivityState(iVnActivityState newState)
		{
			// The explorer is passed along and is null once this window has closed.
			toolbar.UpdateActivityState(newState, explorer);
		}

		/// <summary>
		/// Delegate to ucButtonBar.
		/// Instructs subordinate UI to make subordinate components use 
		/// largert widths, heights, and iconography.
		/// </summary>
		internal void MakeLargeButtons()
		{
			toolbar.MakeLargeButtons();
		}

		/// <summary>
		/// Delegate to ucButtonBar.
		/// Instructs subordinate UI to make subordinate components use smaller widths,
		/// heights, and iconography.
		/// </summary>
		internal void MakeSmallButtons()
		{
			toolbar.MakeSmallButtons();
		}

		/// <summary>
		/// Delegate. Causes the publishing buttons to reset themselves. 
		/// Used when the feed settings change such that new publishing feeds have been 
		/// just now connected to a newly activated publishing button. or where the set 
		/// of publishing feeds have been reduced or replaced. 
		/// </summary>
		internal void ResetPublishingButtons()
		{
			toolbar.ResetPublishingButtons();
		}

		/// <summary>
		/// Saves the toolbar.
		/// </summary>
		internal void SaveToolbar()
		{
			toolbar.Save();
		}
	}
}
