/*
 * Ties one Outlook explorer window to a string id and its own Toolbar. The owner routes the
 * explorer's activate, folder-switch and close events here, and the button-style calls go on to
 * the toolbar. On close, the toolbar layout is saved first, and then WrappedExplorerClosed is
 * raised with the id. After that the stored explorer reference is cleared.
 */
using System;
using almeRix.UI;
using almeRix.Util;

using Microsoft.Office.Interop.Outlook;

namespace almeRix.Outlook
{
	internal class ExplorerWrap
	{
		readonly string id;
		 Explorer explorer;
		 Toolbar toolbar;
		 
        internal ExplorerWrap(Microsoft.Office.Interop.Outlook.Explorer exp, string NewID)
		{
			SimpleLogger.Log("ExplorerWrap:ctor", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			explorer  = exp;
			id = NewID;
			toolbar = new Toolbar(exp, id);

            // If this is the only explorer open, the toolbar is not initialised here. OnActivate
            // or OnBeforeFolderSwitch runs Init later, and both call it again on every event.
            if (!(((_Application)((_Explorer)explorer).Application).Explorers.Count == 1))
                toolbar.Init();
		}

		internal string ID
		{
			get { return id; }
		}
		
		internal event ExplorerWrapCloseHandler WrappedExplorerClosed;

		public void Dispose()
		{}

		/// <summary>
		/// After this the toolbar is null, so any later call that uses it (activate, folder switch,
		/// button style, save) throws a NullReferenceException.
		/// </summary>
		internal void Uninit()
		{
			toolbar.UnInit();
			toolbar = null;
		}

		public override string ToString()
		{
			return base.ToString();
		}

		internal Microsoft.Office.Interop.Outlook.Explorer GetExplorer()
		{
			return explorer;
		}

		internal void OnExplorerClose()
		{
			SimpleLogger.Log("OnExplorerClose", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			
			try
			{
				try
				{
					// Save runs before the event, so the layout is stored while the toolbar still
					// exists. A failure in either step is logged and not rethrown.
					SaveToolbar();

					SimpleLogger.Log("Closing Explorer " + this.id, "ExplorerWrap.OnExplorerClose", 
								 SimpleLogger.LogMessageTypes.INFO);
		
					if (WrappedExplorerClosed != null)
						WrappedExplorerClosed(this, this.id);
				}
				catch(System.Exception e)
				{
					SimpleLogger.Log("Error during handling of explorer close event: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			finally
			{
				// Runs even if saving or a handler threw, so GetExplorer returns null from now on.
				explorer = null;
			}
		}
		
		internal void OnActivate()
		{
			SimpleLogger.Log("Activated Explorer", "ExplorerColl.OnActivate", SimpleLogger.LogMessageTypes.INFO);

			toolbar.Init();
		}

		internal void OnBeforeFolderSwitch(object newFolder, ref bool cancel)
		{
			toolbar.Init();
		}

		internal void UpdateActivityState(iVnActivityState newState)
		{}

		internal void MakeLargeButtons()
		{
			toolbar.MakeLargeButtons();
		}

		internal void MakeSmallButtons()
		{
			toolbar.MakeSmallButtons();
		}

		internal void ResetPublishingButtons()
		{}

		internal void SaveToolbar()
		{
			toolbar.Save();
		}

	}
}
