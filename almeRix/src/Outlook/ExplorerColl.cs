/*
 * Keeps the list of open explorer wrappers and sends toolbar and activity-state changes to each of
 * them. The CollectionBase hooks allow only ExplorerWrap entries. After any removal or clear they
 * check whether the list is empty and, if so, raise the all-closed notification. Each broadcast
 * method walks InnerList by index and wraps every entry in its own try/catch, so one failing
 * wrapper does not stop the rest. The broadcasts do nothing while isUninitializing is true.
 */
using System;
using System.Collections;
using almeRix.Util;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace almeRix.Outlook
{
	internal partial class ExplorerColl : CollectionBase
	{
		private delegate void PublishingButtonResetHandler();
		private delegate void UpdateActivityStateHandler(iVnActivityState newState);

		private static Microsoft.Office.Interop.Outlook.Explorers explorers;

		internal event ExplorersClosedHandler AllExplorersClosed;
		/// <summary>
		/// When true, ResetPublishingButtons, UpdateActivityState, MakeSmallButtons and
		/// MakeLargeButtons skip every entry.
		/// </summary>
		private bool isUninitializing;

		protected override void OnClear()
		{
			base.OnClear ();
		}

		/// <summary>
		/// CollectionBase calls this before the value goes into the list, so the type check below
		/// throws before anything is stored.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert (index, value);

			SimpleLogger.Log("OnInsert", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			// Only explorer wrappers may be stored, matching the loops below that cast entries to
			// ExplorerWrap.
			if (!(value is ExplorerWrap))
				throw new Exception("Invalid object type");
		}

		/// <summary>
		/// Runs before an indexed assignment replaces the old entry, so a non-ExplorerWrap value is
		/// rejected and the old entry stays.
		/// </summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet (index, oldValue, newValue);

			SimpleLogger.Log("OnSet", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(newValue is ExplorerWrap))
				throw new Exception("Invalid object type");
		}

		/// <summary>
		/// By now the entry is already gone, so removing the last wrapper leaves Count at 0 and
		/// fires the all-closed check.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);

			SimpleLogger.Log("OnRemoveComplete", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			
			CheckExplorersClosed();
		}

		/// <summary>
		/// Clear also runs this hook when the list was already empty, so clearing an empty list
		/// raises the all-closed notification too.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			
			SimpleLogger.Log("OnClearComplete", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			CheckExplorersClosed();
		}

		private void CheckExplorersClosed()
		{
			SimpleLogger.Log("CheckExplorersClosed", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			// Count cannot be negative, so this fires only when the list is empty. It fires again
			// on each later removal or clear that leaves the list empty.
			if (this.Count < 1)
				OnAllExplorersClosed(this, new EventArgs());
		}

		/// <summary>
		/// Every error is logged per entry and the
		/// loop carries on; an outer failure is swallowed.
		/// </summary>
		internal void ResetPublishingButtons()
		{
			try
			{
				if (!isUninitializing)
				{
					ExplorerWrap exWrap = null;
					for (int i = 0; i < this.InnerList.Count; ++i)
					{
						try
						{
							exWrap = (ExplorerWrap)this.InnerList[i];
							exWrap.ResetPublishingButtons();
						}
						catch (Exception ex)
						{
							SimpleLogger.Log("Unable to invoke activity state handler: " + ex.Message, ex.StackTrace,
								SimpleLogger.LogMessageTypes.ERROR);
						}
					}
				}
			}
			catch(Exception e)
			{}
		}

		internal void UpdateActivityState(object sender, iVnActivityState newState)
		{
			IAsyncResult ar = null;
			// Also bails out while the application is quitting, not only while the list is
			// uninitializing.
			if (isUninitializing || App.Quitting)
				return;

			ExplorerWrap exWrap = null;
			for (int i = 0; i < this.InnerList.Count; ++i)
			{
				try
				{
					exWrap = (ExplorerWrap)this.InnerList[i];
					// BeginInvoke runs the wrapper's handler asynchronously and returns at once,
					// and the IAsyncResult is not waited on. Only a failure in starting the call
					// reaches the catch below.
					ar = new UpdateActivityStateHandler(exWrap.UpdateActivityState).BeginInvoke(newState, null, null);
				}
				catch(Exception ex)
				{
					SimpleLogger.Log("Unable to invoke activity state handler: " + ex.Message, ex.StackTrace, 
						SimpleLogger.LogMessageTypes.ERROR);						
				}
			}
		}

		internal void MakeSmallButtons()
		{
			if (!isUninitializing)
			{
				ExplorerWrap exWrap = null;
				for (int i = 0; i < this.InnerList.Count; ++i)
				{
					try
					{
						exWrap = (ExplorerWrap)this.InnerList[i];
						exWrap.MakeSmallButtons();
					}
					catch (Exception ex)
					{
						SimpleLogger.Log("Unable to invoke activity state handler: " + ex.Message, ex.StackTrace, 
							SimpleLogger.LogMessageTypes.ERROR);						
					}
				}
			}
		}

		internal void MakeLargeButtons()
		{
			// Same per-entry pattern as MakeSmallButtons, but written as an early return instead
			// of a wrapping if.
			if (isUninitializing)
				return;

			ExplorerWrap exWrap = null;
			for (int i = 0; i < this.InnerList.Count; ++i)
			{
				try
				{
					exWrap = (ExplorerWrap)this.InnerList[i];
					exWrap.MakeLargeButtons();
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Unable to invoke activity state handler: " + ex.Message, ex.StackTrace, 
									 SimpleLogger.LogMessageTypes.ERROR);						
				}
			}
		}

		internal void HideCommandBar()
		{}
	}
}
