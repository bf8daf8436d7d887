// Stands in for Outlook's start and exit: records the mail profile as Outlook's setup does, starts the
// stand-in Outlook, loads the add-in by its ProgId and calls it as Outlook does, and runs Outlook's
// windows until the last one closes. The stand-in's data folder: %OUTLOOK_STANDIN_DATA% (see ApplicationClass).
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Extensibility;
using Interop.Redemption;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

namespace Host
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// The profile, as Outlook's setup records it (under Mono the registry is kept in ~/.mono/registry).
			using (RegistryKey profiles = Registry.CurrentUser.CreateSubKey(MAPIUtils.ProfilesKey))
			{
				string name = (string)profiles.GetValue("defaultProfile") ?? "Outlook";
				profiles.CreateSubKey(name).Close();
				// Recorded as the registry spells the key back (Mono's keeps key names in lower case).
				profiles.SetValue("defaultProfile", profiles.GetSubKeyNames().First(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)));
			}

			System.Windows.Forms.Application.EnableVisualStyles();
			ApplicationClass outlook = new ApplicationClass();
			Type type = Assembly.Load("almeRix").GetExportedTypes().First(t =>
				t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == "almeRix.Connect"));
			IDTExtensibility2 addIn = (IDTExtensibility2)Activator.CreateInstance(type);
			COMAddIn comAddIn = new COMAddIn { ProgId = "almeRix.Connect" };

			Array custom = new object[0];
			addIn.OnConnection(outlook, ext_ConnectMode.ext_cm_Startup, comAddIn, ref custom);
			addIn.OnAddInsUpdate(ref custom);
			Explorer explorer = outlook.ActiveExplorer();
			explorer.Display();
			addIn.OnStartupComplete(ref custom);

			// Outlook ends when its last window, explorer or item window, closes
			((ApplicationEvents_11_Event)outlook).Quit += System.Windows.Forms.Application.ExitThread;
			System.Windows.Forms.Application.Run();

			addIn.OnBeginShutdown(ref custom);
			addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		}
	}
}
