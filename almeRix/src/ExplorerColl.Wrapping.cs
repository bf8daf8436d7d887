using System;
using Microsoft.Office.Interop.Outlook;
using almeRix.Util;

namespace almeRix
{
	internal partial class ExplorerColl
	{
		/// <summary>
		/// Last id given to a wrapped explorer.
		/// </summary>
		private int lastID = 0;

		/// <summary>
		/// Wraps each open explorer, and each explorer Outlook opens later.
		/// </summary>
		/// <param name="app">Outlook application.</param>
		internal ExplorerColl(Microsoft.Office.Interop.Outlook.Application app)
		{
			explorers = app.Explorers;
			explorers.NewExplorer += new ExplorersEvents_NewExplorerEventHandler(OnNewExplorer);

			foreach (Explorer exp in explorers)
			{
				OnNewExplorer(exp);
			}
		}

		/// <summary>
		/// Wraps the explorer and keeps the wrapper in InnerList.
		/// </summary>
		private void OnNewExplorer(Explorer exp)
		{
			if (isUninitializing) return;

			lastID++;
			ExplorerWrap exw = new ExplorerWrap(exp, lastID.ToString());
			exw.WrappedExplorerClosed += new ExplorerWrapCloseHandler(OnWrappedExplorerClosed);
			((ExplorerEvents_10_Event)exp).Close += new ExplorerEvents_10_CloseEventHandler(exw.OnExplorerClose);
			((ExplorerEvents_10_Event)exp).Activate += new ExplorerEvents_10_ActivateEventHandler(exw.OnActivate);
			((ExplorerEvents_10_Event)exp).BeforeFolderSwitch += new ExplorerEvents_10_BeforeFolderSwitchEventHandler(exw.OnBeforeFolderSwitch);
			InnerList.Add(exw);
		}

		/// <summary>
		/// Removes the closed explorer's wrapper; removing the last one fires AllExplorersClosed.
		/// </summary>
		private void OnWrappedExplorerClosed(object sender, string explorerID)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				ExplorerWrap exw = (ExplorerWrap)InnerList[i];
				if (exw.ID == explorerID)
				{
					exw.Uninit();
					RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Fires the AllExplorersClosed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected internal void OnAllExplorersClosed(object sender, EventArgs e)
		{
			SimpleLogger.Log("OnAllExplorersClosed", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			if (AllExplorersClosed != null)
			{
				AllExplorersClosed();
			}
		}

		/// <summary>
		/// Stops wrapping new explorers and lets every wrapped explorer go, without firing AllExplorersClosed.
		/// </summary>
		internal void Cleanup()
		{
			isUninitializing = true;
			explorers.NewExplorer -= new ExplorersEvents_NewExplorerEventHandler(OnNewExplorer);

			foreach (ExplorerWrap exw in InnerList)
			{
				exw.Uninit();
			}
			InnerList.Clear();
			explorers = null;
		}
	}
}
