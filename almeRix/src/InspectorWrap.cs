using System;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using almeRix.Util;
using System.Runtime.InteropServices;

namespace almeRix
{
	/// <summary>
	/// Object which wraps a single Outlook inspector.
	/// It is constructed with the wrapped inspector object as its sole argument and
	/// stores that object internally. 
	/// </summary>
	internal class InspectorWrap
	{
		/// <summary>
		/// Delegate for the case when this inspector is closed.
		/// </summary>
		internal event InspectorWrapCloseHandler WrappedInspectorClosed;

		/// <summary>
		/// Internally stored original inspector.
		/// </summary>
		private Microsoft.Office.Interop.Outlook.Inspector inspector;

		/// <summary>
		/// Simple identifier used to relate this class instance to others.
		/// </summary>
		private string id;

		/// <summary>
		/// Default constructor sets internal inspector member.
		/// </summary>
		/// <param name="exp">Outlook inspector.</param>
		internal InspectorWrap(Microsoft.Office.Interop.Outlook.Inspector exp, string NewID)
		{
			SimpleLogger.Log("InspectorWrap:ctor", "InspectorColl", SimpleLogger.LogMessageTypes.INFO);
			inspector = exp;
			id = NewID;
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
			get { return id; }
		}

		/// <summary>
		/// Simple accessor method to get raw underlying outlook inspector object.
		/// </summary>
		/// <returns></returns>
		internal Microsoft.Office.Interop.Outlook.Inspector GetInspector()
		{
			return inspector;
		}

		internal void OnInspectorClose()
		{
			// The same message is logged again inside the try below, so each close is logged
			// twice.
			SimpleLogger.Log("Closing Inspector " + id.ToString(), "InspectorWrap.OnInspectorClose",
								SimpleLogger.LogMessageTypes.INFO);
			try
			{
				SimpleLogger.Log("Closing Inspector " + id.ToString(), "InspectorWrap.OnInspectorClose",
									SimpleLogger.LogMessageTypes.INFO);
                // The owner is told before the COM object is released, so handlers can still use
                // GetInspector during the callback.
                if (WrappedInspectorClosed != null)
                    {WrappedInspectorClosed(this, id);}
			}
			catch (Exception err)
			{
				SimpleLogger.Log("Error during handling of inspector close event: " + err.Message, err.StackTrace,
				SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{   
                // release inspector reference
				while (Marshal.IsComObject(inspector) && Marshal.ReleaseComObject((Object)inspector) > 0);
				// The reference is cleared only after the runtime callable wrapper's count has
				// reached zero, so the object cannot be used again through this wrapper.
				inspector = null;
			}
		}
	}
}
