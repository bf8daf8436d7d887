// Stands in for Redemption (Interop.Redemption), the library that reaches Outlook items through Extended
// MAPI: the profile name, an item's HTML body, and MAPI properties set on an item (kept by tag).
// _SafeItemClass and its interfaces are Interop.Redemption's.
using System;
using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;

namespace Interop.Redemption
{
	public class SafePostItem
	{
		public object Item { get; set; }
		public string HTMLBody { get { return ((PostItem)Item).HTMLBody; } }
	}

	public class MAPIUtils
	{
		/// <summary>The default mail profile, as recorded where Outlook's setup records it.</summary>
		public string CurrentProfileName
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ProfilesKey))
					return (string)key.GetValue("defaultProfile");
			}
		}

		public static string ProfilesKey
		{
			get
			{
				return Environment.OSVersion.Platform == PlatformID.Win32NT
					? @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles"
					: @"SOFTWARE\Microsoft\Windows Messaging Subsystem\Profiles";
			}
		}

		public void HrSetOneProp(object MAPIProp, int PropTag, object Value, bool bSave)
		{
			PostItemClass item = (PostItemClass)MAPIProp;
			lock (item.Props) item.Props[PropTag] = Value;
			if (bSave) item.Save();
		}

		public void Cleanup() { }
	}

	public class MAPIUtilsClass : MAPIUtils { }
}
