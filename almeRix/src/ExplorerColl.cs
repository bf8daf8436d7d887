using System;
using Microsoft.Office.Interop.Outlook;
using almeRix.UI;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix
{
	/// <summary>
	/// This class wraps a collection of outlook explorers.
	/// it delegates a number of operations to the individual wrapped explorer sub objects
	/// and also notifies the application of the event in which the last explorer gets closed
	/// so that the program can take whatever action is appropriate in closing. 
	/// </summary>
	internal partial class ExplorerColl : System.Collections.CollectionBase
	{
		/// <summary>
		/// Called when all wrapped explorers are closed.
		/// </summary>
		internal event ExplorersClosedHandler AllExplorersClosed;

		/// <summary>
		/// This flag is set when we are shutting this object down. When it is shut down
		/// (i.e. done) it is definitely no longer able to otherwise initiate itself unless
		/// there is another itlialization event which somehow recreates an explorer window.
		/// 
		/// In any event, it is good practice to disable activity on objects that are being destroyed.
		/// This accomplishes that when it is set.
		/// </summary>
		bool isUninitializing = false;

		/// <summary>
		/// Wrapped outlook explorers collection.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.Explorers explorers;

		/// <summary>
		/// Called before each item added to this collection.
		/// Prevents an object of type other than ExplorerWrap to be added to this collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnInsert(int index, object value)
		{
			// The base call runs before the type check, so an invalid value is refused only by the
			// exception thrown below, which stops the insert.
			base.OnInsert(index, value);

			SimpleLogger.Log("OnInsert", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(value is ExplorerWrap))
			{
				throw new Exception("Invalid object type");
			}
		}

		/// <summary>
		/// Called when item at index has changed in this collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet(index, oldValue, newValue);

			SimpleLogger.Log("OnSet", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(newValue is ExplorerWrap))
			{
				throw new Exception("Invalid object type");
			}
		}

		/// <summary>
		/// Called whenever item is removed.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);

			SimpleLogger.Log("OnRemoveComplete", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);

			// Each removal rechecks the count, so removing the last item raises the all-closed
			// notification.
			CheckExplorersClosed();
		}

		/// <summary>
		/// Called whenever items are cleared.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();

			SimpleLogger.Log("OnClearComplete", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			
			// Clear empties the list at once, so this also fires the all-closed notification, even
			// when the collection was already empty.
			CheckExplorersClosed();
		}

		protected override void OnClear()
		{
			base.OnClear();
		}

		/// <summary>
		/// If there are no more wrapped explorers, this fires the AllExplorersClosed event.
		/// </summary>
		private void CheckExplorersClosed()
		{
			SimpleLogger.Log("CheckExplorersClosed", "ExplorerColl", SimpleLogger.LogMessageTypes.INFO);
			// Fires on every removal or clear that leaves the collection empty, so handlers may
			// run more than once per session.
			if (Count < 1)
			{
				OnAllExplorersClosed(this, new EventArgs());
			}
		}

		/// <summary>
		/// Causes a reset the publishing buttons in the wrapped iVN UI rendering.
		/// This would be typically as a result of a complete update, adding or deleting a feed.
		/// </summary>
		internal void ResetPublishingButtons()
		{
			try
			{
				// Once shutdown has begun, wrapped explorers are no longer touched.
				if (isUninitializing) return;

				ExplorerWrap exw;

				// Items are cast to ExplorerWrap although OnInsert accepts only Explorer objects;
				// a failed cast lands in the per-item catch and the loop goes on to the next item.
				for (int i = 0; i < InnerList.Count; i++)
				{
					try
					{
						exw = (ExplorerWrap)InnerList[i];
						exw.ResetPublishingButtons();
					}
					catch (Exception err)
					{
						SimpleLogger.Log("Unable to invoke activity state handler: " + err.Message,
							err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					}
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Causes a change in the rendered state of the UI to some internally defined state.
		/// </summary>
		/// <param name="newState"></param>
		internal void UpdateActivityState(object sender, iVnActivityState newState)
		{
			// Skipped during shutdown as well as when the application is quitting, so no
			// asynchronous calls start against closing windows.
			if (isUninitializing || App.Quitting) return;

			ExplorerWrap exw;

			for (int i = 0; i < InnerList.Count; i++)
			{
				try
				{
					exw = (ExplorerWrap)InnerList[i];

					// BeginInvoke runs each wrapper's update on a thread-pool thread and returns
					// at once; the loop does not wait, and any exception raised inside the call is
					// never seen here because EndInvoke is never called.
					UpdateActivityStateHandler handler = new UpdateActivityStateHandler(exw.UpdateActivityState);
					handler.BeginInvoke(newState, null, null);
				}
				catch (Exception err)
				{
					SimpleLogger.Log("Unable to invoke activity state handler: " + err.Message,
						err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
		}

		/// <summary>
		/// Delegates the making of small buttons to each wrapped explorer.
		/// </summary>
		internal void MakeSmallButtons()
		{
			if (isUninitializing) return;

			ExplorerWrap exw = null;

			// As with the other relays, a failure on one explorer is logged and the remaining
			// explorers are still processed.
			for (int i = 0; i < InnerList.Count; i++)
			{
				try
				{
					exw = (ExplorerWrap)InnerList[i];
					exw.MakeSmallButtons(); 
				}
				catch (Exception err)
				{
					SimpleLogger.Log("Unable to invoke activity state handler: " + err.Message,
						err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
		}

		/// <summary>
		/// Delegates the making of large buttons to each wrapped explorer.
		/// </summary>
		internal void MakeLargeButtons()
		{
			if (isUninitializing) return;

			ExplorerWrap exw = null;

			for (int i = 0; i < InnerList.Count; i++)
			{
				try
				{
					exw = (ExplorerWrap)InnerList[i];
					exw.MakeLargeButtons();
				}
				catch (Exception err)
				{
					SimpleLogger.Log("Unable to invoke activity state handler: " + err.Message,
						err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
		}

		/// <summary>
		/// Not used.
		/// </summary>
		internal void HideCommandBar()
		{
		}

		#region Delegates

		private delegate void UpdateActivityStateHandler(iVnActivityState newState);
		private delegate void PublishingButtonResetHandler();

		#endregion
	}
}
