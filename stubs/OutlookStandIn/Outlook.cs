// Stands in for Outlook's application object model (Microsoft.Office.Interop.Outlook): the application,
// the MAPI namespace with its stores, explorers and inspectors, the members the add-in calls.
// Data folder of the default store: ApplicationClass(dataFolder), else %OUTLOOK_STANDIN_DATA%,
// else <ApplicationData>/OutlookStandIn. No type named Exception here: the real library's one
// clashes with System.Exception, which the add-in's files rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6 }
	public enum OlItemType { olMailItem = 0, olPostItem = 6 }
	public enum OlUserPropertyType { olText = 1, olDateTime = 5, olYesNo = 6 }
	public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2 }
	public enum OlAttachmentType { olByValue = 1 }
	public enum OlViewType { olTableView = 0 }
	public enum OlViewSaveOption { olViewSaveOptionThisFolderEveryone = 0, olViewSaveOptionThisFolderOnlyMe = 1, olViewSaveOptionAllFoldersOfType = 2 }
	public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }

	public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
	public delegate void ExplorerEvents_10_CloseEventHandler();
	public delegate void ExplorerEvents_10_ActivateEventHandler();
	public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);
	public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
	public delegate void InspectorEvents_10_CloseEventHandler();
	public delegate void ItemsEvents_ItemAddEventHandler(object Item);
	public delegate void ApplicationEvents_11_QuitEventHandler();

	public interface Application
	{
		Explorers Explorers { get; }
		Inspectors Inspectors { get; }
		NameSpace Session { get; }
		string Version { get; }
		Explorer ActiveExplorer();
		NameSpace GetNamespace(string Type);
		object CreateItem(OlItemType ItemType);
	}

	public interface ApplicationEvents_11_Event
	{
		event ApplicationEvents_11_QuitEventHandler Quit;
	}

	public class ApplicationClass : Application, ApplicationEvents_11_Event
	{
		private readonly NameSpace session;
		private readonly ExplorersClass explorers;
		private readonly InspectorsClass inspectors;

		/// <summary>Starts the stand-in with one explorer on the Inbox, as Outlook starts.</summary>
		public ApplicationClass(string dataFolder = null)
		{
			session = new NameSpace(this, dataFolder ?? Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_DATA")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookStandIn"));
			explorers = new ExplorersClass(this);
			inspectors = new InspectorsClass(this);
			explorers.Add(session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
		}

		public Explorers Explorers { get { return explorers; } }
		public Inspectors Inspectors { get { return inspectors; } }
		public NameSpace Session { get { return session; } }
		/// <summary>
		/// This stub returns a fixed version string, where Outlook reports the version actually
		/// installed.
		/// </summary>
		public string Version { get { return "11.0.0.0"; } }
		/// <summary>
		/// The most recently added explorer counts as active here, whichever window has focus;
		/// Outlook returns the topmost explorer window.
		/// </summary>
		public Explorer ActiveExplorer() { return explorers.Count > 0 ? explorers[explorers.Count] : null; }
		/// <summary>
		/// Type is ignored, so any string gives the one session here; Outlook supports only the
		/// MAPI namespace.
		/// </summary>
		public NameSpace GetNamespace(string Type) { return session; }
		public event ApplicationEvents_11_QuitEventHandler Quit;

		public object CreateItem(OlItemType ItemType)
		{
			// Any type other than olMailItem gives a post with no folder, whose Save, Post and
			// Delete do nothing in this stub, while Outlook creates an item of the requested type
			// that can be saved.
			return ItemType == OlItemType.olMailItem ? (object)new MailItem(this) : new PostItemClass(null);
		}

		/// <summary>Outlook ends once its last window, explorer or inspector, has closed.</summary>
		internal void WindowClosed()
		{
			if (explorers.Count == 0 && inspectors.Count == 0 && Quit != null) Quit();
		}
	}

	public class AddressEntry { public string Name { get; internal set; } }
	public class Recipient { public AddressEntry AddressEntry { get; internal set; } }

	/// <summary>
	/// The MAPI session: the default store in the data folder, plus each store AddStore added (listed in stores.txt there).
	/// Stores are written to their files every few seconds when changed, and when an explorer closes.
	/// </summary>
	public class NameSpace
	{
		private readonly string dataFolder;
		private readonly List<Store> stores = new List<Store>();
		private readonly List<MAPIFolder> roots = new List<MAPIFolder>();
		private readonly Timer flusher;

		internal NameSpace(Application application, string dataFolder)
		{
			Application = application;
			this.dataFolder = dataFolder;
			Directory.CreateDirectory(dataFolder);
			Open(Path.Combine(dataFolder, "Outlook.store"), true);
			string list = Path.Combine(dataFolder, "stores.txt");
			if (File.Exists(list))
				foreach (string path in File.ReadAllLines(list).Where(File.Exists))
					Open(path, false);
			flusher = new Timer(delegate { Flush(); }, null, 5000, 5000);
		}

		public Application Application { get; private set; }
		public Folders Folders { get { return new Folders(null, roots); } }
		/// <summary>
		/// This stub always returns false, whatever the state; Outlook reports whether it is
		/// working offline.
		/// </summary>
		public bool Offline { get { return false; } }
		/// <summary>
		/// The name is the Windows login name here, where Outlook gives the current user of its
		/// profile.
		/// </summary>
		public Recipient CurrentUser { get { return new Recipient { AddressEntry = new AddressEntry { Name = Environment.UserName } }; } }

		public void AddStore(object Store)
		{
			string path = Path.GetFullPath((string)Store);
			if (stores.Any(s => s.Path == path)) return;
			Open(path, false);
			File.AppendAllText(Path.Combine(dataFolder, "stores.txt"), path + Environment.NewLine);
		}

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			return roots[0].Folders.List.First(f => f.DefaultFolder == (int)FolderType);
		}

		public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
		{
			foreach (Store s in Of(EntryIDStore))
			{
				MAPIFolder f = s.Root.Find(EntryIDFolder);
				if (f != null) return f;
			}
			throw new COMException("The operation failed. An object could not be found.");
		}

		public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
		{
			foreach (Store s in Of(EntryIDStore))
			{
				PostItemClass item = s.Root.FindItem(EntryIDItem);
				if (item != null) return item;
			}
			throw new COMException("The operation failed. An object could not be found.");
		}

		/// <summary>The folder picked in a dialog of the folder tree, or null when cancelled.</summary>
		public MAPIFolder PickFolder()
		{
			using (ExplorerWindow.FolderPicker dlg = new ExplorerWindow.FolderPicker(roots))
				return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dlg.Folder : null;
		}

		internal void Flush()
		{
			lock (stores) foreach (Store s in stores) s.Save();
		}

		private IEnumerable<Store> Of(object storeID)
		{
			lock (stores) return stores.Where(s => !(storeID is string) || s.StoreID == (string)storeID).ToArray();
		}

		private void Open(string path, bool isDefault)
		{
			Store s = Store.Open(path, this, isDefault);
			lock (stores) { stores.Add(s); roots.Add(s.Root); }
		}
	}

	public interface Explorers : IEnumerable
	{
		int Count { get; }
		Explorer this[object Index] { get; }
		Explorer Add(object Folder, object DisplayMode = null);
		event ExplorersEvents_NewExplorerEventHandler NewExplorer;
	}

	public class ExplorersClass : Explorers
	{
		internal readonly List<Explorer> List = new List<Explorer>();
		private readonly ApplicationClass application;
		internal ExplorersClass(ApplicationClass application) { this.application = application; }

		public int Count { get { return List.Count; } }
		public Explorer this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }
		public event ExplorersEvents_NewExplorerEventHandler NewExplorer;

		public Explorer Add(object Folder, object DisplayMode = null)
		{
			ExplorerClass exp = new ExplorerClass(application, (MAPIFolder)Folder);
			List.Add(exp);
			if (NewExplorer != null) NewExplorer(exp);
			return exp;
		}

		public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
	}

	public interface _Explorer
	{
		Application Application { get; }
		CommandBars CommandBars { get; }
		MAPIFolder CurrentFolder { get; set; }
		Selection Selection { get; }
		void Activate();
		void Display();
		void Close();
	}

	public interface ExplorerEvents_10_Event
	{
		event ExplorerEvents_10_ActivateEventHandler Activate;
		event ExplorerEvents_10_CloseEventHandler Close;
		event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;
	}

	public interface Explorer : _Explorer, ExplorerEvents_10_Event { }

	/// <summary>An explorer: its command bars, current folder and selection, shown in an ExplorerWindow.</summary>
	public class ExplorerClass : Explorer
	{
		private readonly ExplorerWindow window;
		private MAPIFolder currentFolder;
		internal List<object> Selected = new List<object>();

		internal ExplorerClass(Application application, MAPIFolder folder)
		{
			Application = application;
			currentFolder = folder;
			CommandBars = new CommandBars();
			window = new ExplorerWindow(this);
		}

		public Application Application { get; private set; }
		public CommandBars CommandBars { get; private set; }
		public Selection Selection { get { return new Selection(Selected); } }

		public MAPIFolder CurrentFolder
		{
			get { return currentFolder; }
			set
			{
				bool cancel = false;
				if (BeforeFolderSwitch != null) BeforeFolderSwitch(value, ref cancel);
				if (!cancel) { currentFolder = value; Selected = new List<object>(); }
			}
		}

		public event ExplorerEvents_10_ActivateEventHandler Activate;
		public event ExplorerEvents_10_CloseEventHandler Close;
		public event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;

		void _Explorer.Activate() { window.UI(window.Activate); }
		public void Display() { window.UI(window.Show); }
		void _Explorer.Close() { window.UI(delegate { if (window.Visible) window.Close(); else RaiseClose(); }); }

		internal void RaiseActivate() { if (Activate != null) Activate(); }

		/// <summary>Raised while the explorer still counts among Explorers, as in Outlook; then it leaves and the stores are written.</summary>
		internal void RaiseClose()
		{
			if (Close != null) Close();
			((ExplorersClass)Application.Explorers).List.Remove(this);
			Application.Session.Flush();
			((ApplicationClass)Application).WindowClosed();
		}
	}

	public class Selection : IEnumerable
	{
		private readonly List<object> list;
		internal Selection(List<object> list) { this.list = list; }
		public int Count { get { return list.Count; } }
		public object this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public interface Inspectors : IEnumerable
	{
		int Count { get; }
		Inspector this[object Index] { get; }
		event InspectorsEvents_NewInspectorEventHandler NewInspector;
	}

	/// <summary>The open item windows.</summary>
	public class InspectorsClass : Inspectors
	{
		internal readonly List<Inspector> List = new List<Inspector>();
		private readonly ApplicationClass application;
		internal InspectorsClass(ApplicationClass application) { this.application = application; }

		public int Count { get { return List.Count; } }
		public Inspector this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }
		public event InspectorsEvents_NewInspectorEventHandler NewInspector;
		public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }

		/// <summary>Opens an inspector on the item: it joins Inspectors, NewInspector fires, then its window shows.</summary>
		internal void Open(object item, string title, string text)
		{
			InspectorClass insp = new InspectorClass(application, item);
			List.Add(insp);
			if (NewInspector != null) NewInspector(insp);
			insp.Show(title, text);
		}
	}

	public interface _Inspector
	{
		object CurrentItem { get; }
		void Close(OlInspectorClose SaveMode);
	}

	public interface InspectorEvents_10_Event
	{
		event InspectorEvents_10_CloseEventHandler Close;
	}

	public interface Inspector : _Inspector, InspectorEvents_10_Event { }

	/// <summary>An item window, shown in an ItemWindow.</summary>
	public class InspectorClass : Inspector
	{
		private readonly ApplicationClass application;
		private ExplorerWindow.ItemWindow window;

		internal InspectorClass(ApplicationClass application, object item)
		{
			this.application = application;
			CurrentItem = item;
		}

		public object CurrentItem { get; private set; }
		public event InspectorEvents_10_CloseEventHandler Close;

		void _Inspector.Close(OlInspectorClose SaveMode)
		{
			if (SaveMode == OlInspectorClose.olSave && CurrentItem is PostItem) ((PostItem)CurrentItem).Save();
			if (window.InvokeRequired) window.Invoke(new Action(window.Close)); else window.Close();
		}

		internal void Show(string title, string text)
		{
			window = new ExplorerWindow.ItemWindow(this, title, text);
			window.Show();
		}

		/// <summary>Raised while the inspector still counts among Inspectors, as in Outlook; then it leaves.</summary>
		internal void RaiseClose()
		{
			if (Close != null) Close();
			((InspectorsClass)application.Inspectors).List.Remove(this);
			application.WindowClosed();
		}
	}
}
