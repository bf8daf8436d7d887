using System;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix
{
	/// <summary>
	/// Class wraps a Collection object which is itself a collection
	/// of all single wrapped comose inspectors. This object reacts to
	/// individual unwrapped inspector item removal by firing off the event which
	/// indicates that all the inspectors are closed.
	/// </summary>
	internal class InspectorColl : System.Collections.CollectionBase
	{
		/// <summary>
		/// Called when all wrapped inspectors are closed.
		/// </summary>
		internal event InspectorsClosedHandler AllInspectorsClosed;

		/// <summary>
		/// Wrapped outlook inspectors collection.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.Inspectors inspectors;

		/// <summary>
		/// Called before each item added to this collection.
		/// Prevents an object of type other than Microsoft.Office.Interop.Outlook.Inspector to be added to this collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);

			SimpleLogger.Log("OnInsert", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(value is Microsoft.Office.Interop.Outlook.Inspector))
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

			SimpleLogger.Log("OnSet", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(newValue is Microsoft.Office.Interop.Outlook.Inspector))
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

			SimpleLogger.Log("OnRemoveComplete", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			CheckInspectorsClosed();
		}

		/// <summary>
		/// Called whenever items are cleared.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();

			SimpleLogger.Log("OnClearComplete", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);
			CheckInspectorsClosed();
		}

		/// <summary>
		/// If there are no more wrapped inspectors, this fires the AllInspectorsClosed event.
		/// </summary>
		private void CheckInspectorsClosed()
		{
			SimpleLogger.Log("CheckInspectorsClosed", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);
			// Raised whenever a removal or clear leaves the collection empty, which can happen
			// more than once.
			if (Count < 1)
			{
				OnAllInspectorsClosed(this, new EventArgs());
			}
		}

		/// <summary>
		/// Fires the AllInspectorsClosed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected internal void OnAllInspectorsClosed(object sender, EventArgs e)
		{
			SimpleLogger.Log("OnAllInspectorsClosed", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);
			// The null check means nothing happens when no handler is subscribed.
			if (AllInspectorsClosed != null)
			{
				AllInspectorsClosed();
			}
		}

		internal Microsoft.Office.Interop.Outlook.Inspector GetInspectorByID(int id) 
		{ 
			// Looks up the inspector in Outlook's Inspectors collection, which the constructor keeps.
			return inspectors[id]; 
		} 

		/// <summary>
		/// Last id given to a wrapped inspector.
		/// </summary>
		private int lastID = 0;

		/// <summary>
		/// Wraps each open inspector, and each inspector Outlook opens later.
		/// </summary>
		/// <param name="app">Outlook application.</param>
		internal InspectorColl(Microsoft.Office.Interop.Outlook.Application app)
		{
			inspectors = app.Inspectors;
			inspectors.NewInspector += new InspectorsEvents_NewInspectorEventHandler(OnNewInspector);

			foreach (Inspector insp in inspectors)
			{
				OnNewInspector(insp);
			}
		}

		/// <summary>
		/// The wrapper goes into InnerList, so OnInsert, which takes only inspectors, is not asked.
		/// </summary>
		private void OnNewInspector(Inspector insp)
		{
			lastID++;
			InspectorWrap inw = new InspectorWrap(insp, lastID.ToString());
			inw.WrappedInspectorClosed += new InspectorWrapCloseHandler(OnWrappedInspectorClosed);
			((InspectorEvents_10_Event)insp).Close += new InspectorEvents_10_CloseEventHandler(inw.OnInspectorClose);
			InnerList.Add(inw);
		}

		/// <summary>
		/// Removes the closed inspector's wrapper; removing the last one fires AllInspectorsClosed.
		/// </summary>
		private void OnWrappedInspectorClosed(object sender, string inspectorID)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				if (((InspectorWrap)InnerList[i]).ID == inspectorID)
				{
					RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Stops wrapping new inspectors and lets the wrapped ones go, without firing AllInspectorsClosed.
		/// </summary>
		internal void Cleanup()
		{
			inspectors.NewInspector -= new InspectorsEvents_NewInspectorEventHandler(OnNewInspector);
			InnerList.Clear();
			inspectors = null;
		}
	}
}
