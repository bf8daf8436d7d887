/*
 * Holds one Outlook inspector window together with a string id. On close it raises
 * WrappedInspectorClosed with that id for the owner, then drops its reference to the inspector.
 */
using System;

using almeRix.Util;

namespace almeRix.Outlook
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	internal class InspectorWrap
	{
		readonly string id;
		private Outlook.Inspector inspector;

		internal InspectorWrap(Microsoft.Office.Interop.Outlook.Inspector exp, string NewID)
		{
			SimpleLogger.Log("InspectorWrap:ctor", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);
			inspector  = exp;
			id = NewID;
		}

		internal string ID
		{
			get { return id; }
		}

		internal event InspectorWrapCloseHandler WrappedInspectorClosed;

		public override string ToString()
		{
			return base.ToString();
		}

		internal Microsoft.Office.Interop.Outlook.Inspector GetInspector()
		{
			return inspector;
		}

		internal void OnInspectorClose()
		{
			SimpleLogger.Log("Closing Inspector " + this.id, "InspectorWrap.OnInspectorClose", SimpleLogger.LogMessageTypes.INFO);

            // A note inspector returns here, before the event and before the reset in finally. Its
            // reference is kept and no close notification is raised.
            if (inspector.Class == Outlook.OlObjectClass.olNote)
                return;

			try
			{
				try
				{
					SimpleLogger.Log("Closing Inspector " + this.id, "InspectorWrap.OnInspectorClose", 
								 SimpleLogger.LogMessageTypes.INFO);
		
					if (WrappedInspectorClosed != null)
						WrappedInspectorClosed(this, this.id);
				}
				catch(Exception e)
				{
					SimpleLogger.Log("Error during handling of inspector close event: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			finally
			{
				// Runs even when a handler throws, so GetInspector returns null after a non-note
				// close.
				inspector = null;
			}
		}
	}
}
