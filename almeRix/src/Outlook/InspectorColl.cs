/*
 * Keeps the raw Outlook Inspector objects and reports when the last one is gone. The insert and
 * set hooks reject any other type. After each removal or clear, the collection checks whether it
 * is empty and raises AllInspectorsClosed, which has no arguments.
 */
using System;
using System.Collections;
using almeRix.Util;

namespace almeRix.Outlook
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	internal class InspectorColl : CollectionBase
	{
		internal event InspectorsClosedHandler AllInspectorsClosed;

		static private Outlook.Inspectors inspectors;

		/// <summary>
		/// This runs before insertion, so the type check throws before a non-Inspector is stored.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert (index, value);

			SimpleLogger.Log("OnInsert", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(value is Microsoft.Office.Interop.Outlook.Inspector))
				throw new Exception("Invalid object type");
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet (index, oldValue, newValue);

			SimpleLogger.Log("OnSet", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			if (!(newValue is Microsoft.Office.Interop.Outlook.Inspector))
				throw new Exception("Invalid object type");
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);

			SimpleLogger.Log("OnRemoveComplete", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);
			
			CheckInspectorsClosed();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			
			SimpleLogger.Log("OnClearComplete", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			CheckInspectorsClosed();
		}

		private void CheckInspectorsClosed()
		{
			SimpleLogger.Log("CheckInspectorsClosed", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			// This holds only at zero entries, and it also fires when Clear is called on a list
			// that is already empty.
			if (this.Count < 1)
				OnAllInspectorsClosed(this, new EventArgs());
		}

		protected internal void OnAllInspectorsClosed(object sender, EventArgs e)
		{
			SimpleLogger.Log("OnAllInspectorsClosed", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);

			if (AllInspectorsClosed != null)
				AllInspectorsClosed();
		}

		/// <summary>
		/// Looks the id up in this list, which holds the Inspector objects.
		/// </summary>
		internal Microsoft.Office.Interop.Outlook.Inspector GetInspectorByID(int id)
		{
			// The id is used as a zero-based list position. For example, 0 returns the first
			// inspector added, and a value outside 0..Count-1 makes the List indexer throw
			// ArgumentOutOfRangeException.
			return (Microsoft.Office.Interop.Outlook.Inspector)List[id];
		}
	}
}
