// Stands in for Outlook's message stores (Microsoft.Office.Interop.Outlook): folders, post items, user
// properties and views, the members the add-in calls. One store is one file (a BinaryFormatter image
// of its folder tree), so folder and item ids stay valid from one run to the next.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
	[Serializable]
	internal class Store
	{
		internal string StoreID = NewID();
		internal MAPIFolder Root;
		[NonSerialized] internal string Path;
		[NonSerialized] internal NameSpace Session;
		[NonSerialized] internal bool Dirty;

		internal static string NewID() { return Guid.NewGuid().ToString("N").ToUpper(); }

		internal static Store Open(string path, NameSpace session, bool isDefault)
		{
			Store s;
			if (File.Exists(path))
				using (FileStream f = File.OpenRead(path)) s = (Store)new BinaryFormatter().Deserialize(f);
			else
			{
				s = new Store();
				s.Root = new MAPIFolder(s, null, "Personal Folders", OlItemType.olMailItem);
				if (isDefault)
					foreach (var d in new[] { Tuple.Create("Inbox", 6), Tuple.Create("Deleted Items", 3), Tuple.Create("Outbox", 4), Tuple.Create("Sent Items", 5) })
						s.Root.Folders.Add(d.Item1).DefaultFolder = d.Item2;
				s.Dirty = true;
			}
			s.Path = path;
			s.Session = session;
			s.Save();
			return s;
		}

		internal void Save()
		{
			lock (this)
			{
				if (!Dirty) return;
				Dirty = false;
				Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
				using (FileStream f = File.Create(Path + ".tmp")) new BinaryFormatter().Serialize(f, this);
				File.Copy(Path + ".tmp", Path, true);
				File.Delete(Path + ".tmp");
			}
		}
	}

	[Serializable]
	public class MAPIFolder
	{
		internal readonly Store store;
		private readonly MAPIFolder parent;
		private string name;
		internal int DefaultFolder;

		internal MAPIFolder(Store store, MAPIFolder parent, string name, OlItemType itemType)
		{
			this.store = store;
			this.parent = parent;
			this.name = name;
			DefaultItemType = itemType;
			EntryID = Store.NewID();
			Folders = new Folders(this, new List<MAPIFolder>());
			Items = new Items(this, new List<PostItemClass>());
			Views = new Views(this);
			// Views starts empty in this stub and does not hold CurrentView, while an Outlook
			// folder comes with its standard views.
			CurrentView = new View { Name = "Messages", Owner = this };
		}

		public string Name { get { return name; } set { name = value; Changed(); } }
		public string EntryID { get; private set; }
		public string StoreID { get { return store.StoreID; } }
		/// <summary>The parent folder; for a store's root, the NameSpace.</summary>
		public object Parent { get { return (object)parent ?? store.Session; } }
		public Folders Folders { get; private set; }
		public Items Items { get; private set; }
		public Views Views { get; private set; }
		public View CurrentView { get; private set; }
		public OlItemType DefaultItemType { get; private set; }
		public string FullFolderPath { get { return (parent == null ? "\\\\" : parent.FullFolderPath + "\\") + name; } }
		public int UnReadItemCount { get { return Items.ToArray().Count(i => i.UnRead); } }

		/// <summary>Removes the folder with its items and subfolders.</summary>
		public void Delete()
		{
			// The folder and everything under it leave the store outright in this stub, while
			// Outlook's Delete moves a folder into Deleted Items.
			lock (store) parent.Folders.List.Remove(this);
			Changed();
		}

		internal void Changed() { store.Dirty = true; }
		internal object Lock { get { return store; } }

		internal MAPIFolder Find(string entryID)
		{
			return EntryID == entryID ? this : Folders.Cast<MAPIFolder>().Select(f => f.Find(entryID)).FirstOrDefault(f => f != null);
		}

		internal PostItemClass FindItem(string entryID)
		{
			return Items.ToArray().FirstOrDefault(i => i.EntryID == entryID)
				?? Folders.Cast<MAPIFolder>().Select(f => f.FindItem(entryID)).FirstOrDefault(i => i != null);
		}
	}

	[Serializable]
	public class Folders : IEnumerable
	{
		internal readonly List<MAPIFolder> List;
		private readonly MAPIFolder parent;
		internal Folders(MAPIFolder parent, List<MAPIFolder> list) { this.parent = parent; List = list; }

		public int Count { get { return List.Count; } }
		/// <summary>By 1-based index or by name.</summary>
		public MAPIFolder this[object Index]
		{
			// An unknown name throws InvalidOperationException from First in this stub, where
			// Outlook throws a COMException saying the object could not be found.
			get { return Index is string ? List.First(f => f.Name == (string)Index) : List[Convert.ToInt32(Index) - 1]; }
		}

		/// <summary>A new folder holding the parent's kind of items.</summary>
		public MAPIFolder Add(string Name, object Type = null)
		{
			MAPIFolder f = new MAPIFolder(parent.store, parent, Name, parent.DefaultItemType);
			lock (Lock) List.Add(f);
			f.Changed();
			return f;
		}

		public IEnumerator GetEnumerator() { lock (Lock) return List.ToArray().GetEnumerator(); }
		private object Lock { get { return parent != null ? parent.Lock : List; } }
	}

	[Serializable]
	public class Items : IEnumerable
	{
		internal readonly List<PostItemClass> List;
		private readonly MAPIFolder folder;
		[field: NonSerialized] public event ItemsEvents_ItemAddEventHandler ItemAdd;

		internal Items(MAPIFolder folder, List<PostItemClass> list) { this.folder = folder; List = list; }

		public int Count { get { return List.Count; } }
		public object this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }
		/// <summary>A new item of the folder; it joins the folder when saved or posted.</summary>
		public object Add(object Type = null) { return new PostItemClass(folder); }

		/// <summary>The items matching a filter of the form "[Field] op 'value'" (op one of = &lt;&gt; &lt; &gt; &lt;= &gt;=).</summary>
		public Items Restrict(string Filter) { return new Items(folder, ToArray().Where(i => i.Matches(Filter)).ToList()); }

		public object Find(string Filter) { return ToArray().FirstOrDefault(i => i.Matches(Filter)); }

		internal PostItemClass[] ToArray() { lock (folder.Lock) return List.ToArray(); }

		internal void Added(PostItemClass item)
		{
			lock (folder.Lock) List.Add(item);
			if (ItemAdd != null) ItemAdd(item);
		}

		public IEnumerator GetEnumerator() { lock (folder.Lock) return List.ToArray().GetEnumerator(); }
	}

	public interface PostItem
	{
		string EntryID { get; }
		object Parent { get; }
		string MessageClass { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		string HTMLBody { get; set; }
		OlBodyFormat BodyFormat { get; set; }
		int InternetCodepage { get; set; }
		bool UnRead { get; set; }
		DateTime CreationTime { get; }
		UserProperties UserProperties { get; }
		object MAPIOBJECT { get; }
		void Save();
		void Post();
		void Delete();
		void Close(OlInspectorClose SaveMode);
		void Display(object Modal = null);
		object Move(MAPIFolder DestFldr);
	}

	[Serializable]
	public class PostItemClass : PostItem
	{
		private MAPIFolder folder;
		internal readonly Dictionary<int, object> Props = new Dictionary<int, object>();

		internal PostItemClass(MAPIFolder folder)
		{
			this.folder = folder;
			MessageClass = "IPM.Post";
			Subject = Body = HTMLBody = "";
			CreationTime = DateTime.Now;
			UserProperties = new UserProperties();
		}

		public string EntryID { get; private set; }
		public object Parent { get { return folder; } }
		public string MessageClass { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public string HTMLBody { get; set; }
		public OlBodyFormat BodyFormat { get; set; }
		public int InternetCodepage { get; set; }
		public bool UnRead { get; set; }
		public DateTime CreationTime { get; private set; }
		public UserProperties UserProperties { get; private set; }
		/// <summary>The item itself, which the Redemption stand-in takes as its MAPI object.</summary>
		public object MAPIOBJECT { get { return this; } }

		public void Save()
		{
			if (folder == null) return;
			if (EntryID == null)
			{
				EntryID = Store.NewID();
				folder.Items.Added(this);
			}
			folder.Changed();
		}

		public void Post() { Save(); }

		public void Delete()
		{
			if (folder == null) return;
			// The item is removed outright here, while Outlook's Delete moves an item into Deleted
			// Items.
			lock (folder.Lock) folder.Items.List.Remove(this);
			folder.Changed();
		}

		public void Close(OlInspectorClose SaveMode) { if (SaveMode == OlInspectorClose.olSave) Save(); }

		/// <summary>Opens an inspector on the item: a new post's window when the item is not yet in its folder.</summary>
		public void Display(object Modal = null)
		{
			UnRead = false;
			((InspectorsClass)folder.store.Session.Application.Inspectors).Open(this, Subject, string.IsNullOrEmpty(HTMLBody) ? Body : HTMLBody);
		}

		/// <summary>Moves the item into another folder, where it gets a new id and that folder's ItemAdd fires.</summary>
		public object Move(MAPIFolder DestFldr)
		{
			Delete();
			folder = DestFldr;
			EntryID = null;
			Save();
			return this;
		}

		/// <summary>
		/// Only a single condition is read. A filter that joins conditions with And or Or, which
		/// Outlook accepts, fails this pattern here: the groups come back empty, no field is found,
		/// v is null and the item does not match.
		/// </summary>
		internal bool Matches(string filter)
		{
			Match m = Regex.Match(filter.Trim(), @"^\[(\w+)\]\s*(<=|>=|<>|<|>|=)\s*'?(.*?)'?$");
			string field = m.Groups[1].Value.ToLower();
			UserProperty p = UserProperties[m.Groups[1].Value];
			object v = field == "unread" ? UnRead : field == "creationtime" ? CreationTime : field == "subject" ? Subject
				: field == "messageclass" ? MessageClass : p == null ? null : p.Value;
			if (v == null) return false;
			object w = v is DateTime ? DateTime.Parse(m.Groups[3].Value) : Convert.ChangeType(m.Groups[3].Value, v.GetType());
			int c = Comparer.Default.Compare(v, w);
			switch (m.Groups[2].Value)
			{
				case "<": return c < 0;
				case ">": return c > 0;
				case "<=": return c <= 0;
				case ">=": return c >= 0;
				case "<>": return c != 0;
				default: return c == 0;
			}
		}
	}

	/// <summary>An e-mail as the user would send it: shown in an inspector, never sent.</summary>
	public class MailItem
	{
		private readonly ApplicationClass application;
		internal MailItem(ApplicationClass application) { this.application = application; Attachments = new Attachments(); }
		public string To { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public OlBodyFormat BodyFormat { get; set; }
		public Attachments Attachments { get; private set; }

		public void Display(object Modal = null)
		{
			((InspectorsClass)application.Inspectors).Open(this, Subject, "To: " + To + Environment.NewLine + "Attachments: "
				+ string.Join(", ", Attachments.List.Select(a => a.DisplayName)) + Environment.NewLine + Environment.NewLine + Body);
		}
	}

	public class Attachment
	{
		public string DisplayName { get; internal set; }
	}

	public class Attachments
	{
		internal readonly List<Attachment> List = new List<Attachment>();
		public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
		{
			Attachment a = new Attachment { DisplayName = DisplayName as string ?? Path.GetFileName((string)Source) };
			List.Add(a);
			return a;
		}
	}

	[Serializable]
	public class UserProperty
	{
		public string Name { get; internal set; }
		public OlUserPropertyType Type { get; internal set; }
		public object Value { get; set; }
	}

	[Serializable]
	public class UserProperties : IEnumerable
	{
		private readonly List<UserProperty> list = new List<UserProperty>();
		public int Count { get { return list.Count; } }

		/// <summary>By 1-based index or by name; null when no property has that name.</summary>
		public UserProperty this[object Index]
		{
			get { return Index is string ? Find((string)Index) : list[Convert.ToInt32(Index) - 1]; }
		}

		public UserProperty Find(string Name, object Custom = null)
		{
			lock (list) return list.FirstOrDefault(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));
		}

		public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
		{
			UserProperty p = Find(Name);
			if (p != null) return p;
			p = new UserProperty { Name = Name, Type = Type };
			lock (list) list.Add(p);
			return p;
		}

		public IEnumerator GetEnumerator() { lock (list) return list.ToArray().GetEnumerator(); }
	}

	[Serializable]
	public class View
	{
		internal MAPIFolder Owner;
		public string Name { get; internal set; }
		public string XML { get; set; }
		public void Save() { Owner.Changed(); }
		/// <summary>
		/// This does nothing in the stub; Outlook's Apply makes the view the one the explorer
		/// shows.
		/// </summary>
		public void Apply() { }
	}

	[Serializable]
	public class Views : IEnumerable
	{
		private readonly List<View> list = new List<View>();
		private readonly MAPIFolder folder;
		internal Views(MAPIFolder folder) { this.folder = folder; }

		public int Count { get { return list.Count; } }

		/// <summary>By 1-based index or by name; null when no view has that name.</summary>
		public View this[object Index]
		{
			get { return Index is string ? list.FirstOrDefault(v => v.Name == (string)Index) : list[Convert.ToInt32(Index) - 1]; }
		}

		public View Add(string Name, OlViewType ViewType, OlViewSaveOption SaveOption = OlViewSaveOption.olViewSaveOptionThisFolderEveryone)
		{
			View v = new View { Name = Name, Owner = folder };
			list.Add(v);
			folder.Changed();
			return v;
		}

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}
}
