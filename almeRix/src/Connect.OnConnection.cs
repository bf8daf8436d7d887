using System;
using Microsoft.Office.Interop.Outlook;
using almeRix.Util;

namespace almeRix
{
	public partial class Connect
	{
		/// <summary>
		/// Implements the OnConnection method of the IDTExtensibility2 interface.
		/// Outlook calls it first, at its own start or when the user enables the add-in later.
		/// The add-in is started by OnStartupComplete, or by NewExplorer when Outlook has no window yet.
		/// </summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2'/>
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			SimpleLogger.Initialize(App.AppDataFolder);

			outlook = (Microsoft.Office.Interop.Outlook.Application)application;
			// The add-in object is what a browser script reaches, for IEContextMenu.
			instance = (Microsoft.Office.Core.COMAddIn)addInInst;
			instance.Object = this;

			explorers = outlook.Explorers;
			explorers.NewExplorer += new ExplorersEvents_NewExplorerEventHandler(NewExplorer);

			SimpleLogger.Log("Loading almeRix in Outlook " + outlook.Version, "Connect.OnConnection", SimpleLogger.LogMessageTypes.INFO);

			// Outlook sends no OnStartupComplete to an add-in loaded after its start.
			if (connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
			{
				OnStartupComplete(ref custom);
			}
		}
	}
}
