/*
 * Holds the publishing options and the list of blog targets that are saved to and loaded from XML.
 * Publishing keeps the flags and the Blogs list, and its add, delete and update methods find a
 * blog by comparing each Blog's decoded Title with the given name. Blog keeps its title in Base64
 * form, written as an XML attribute, and converts it to and from readable text on every access.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings
{
	[ComVisible(false)]
	public class Publishing
	{
		public Publishing()
		{
			Blogs = new ArrayList();
		}

		/// <summary>
		/// Blogs is an untyped list; the serializer is told each entry is a Blog, and the methods
		/// below cast entries to Blog.
		/// </summary>
		[XmlArrayAttribute("Blogs"), XmlArrayItemAttribute("blog", typeof(Blog))]
		public ArrayList Blogs;

		private bool usePlugin;
		/// <summary>
		/// Outlook use, keeping HTML and posting as a draft all default to on, while usePlugin
		/// defaults to off.
		/// </summary>
		private bool useOutlook = true;
		private bool keepHTML = true;
		private bool postDraft = true;

		[XmlElementAttribute("useOutlook")]
		public bool UseOutlook
		{
			get { return useOutlook; }
			set { useOutlook = value; }
		}
		[XmlElementAttribute("usePlugin")]
		public bool UsePlugin
		{
			get { return usePlugin; }
			set { usePlugin = value; }
		}
		[XmlElementAttribute("keepHTML")]
		public bool KeepHTML
		{
			get { return keepHTML; }
			set { keepHTML = value; }
		}
		[XmlElementAttribute("postDraft")]
		public bool PostDraft
		{
			get { return postDraft; }
			set { postDraft = value; }
		}

		/// <summary>
		/// Throws with a resource message if an existing blog has exactly the same title
		/// (case-sensitive comparison); otherwise appends a new Blog.
		/// </summary>
		internal void AddBlog(string title, string usePlugin, string folderEntryID, string folderStoreID)
		{
			// check if blog is already there

			bool alreadyDefined = false;
			foreach (Blog blog in Blogs)
			{
				if (blog.Title == title)
				{
					alreadyDefined = true;
					break;
				}
			}

			if (alreadyDefined)
				throw new Exception(App.GetResourceString("BlogAlreadyDefined"));

			try
			{
				Blog newBlog = new Blog();
				newBlog.Title = title;
				newBlog.UsePlugin = usePlugin;
				newBlog.FolderEntryID = folderEntryID;
				newBlog.FolderStoreID = folderStoreID;
				Blogs.Add(newBlog);
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}


		internal void DeleteBlog(string title)
		{
			try
			{
				for (int i = 0; i < Blogs.Count; i++)
				{
					if (((Blog) Blogs[i]).Title == title)
						Blogs.RemoveAt(i);
				}
			}
			catch (Exception exc)
			{
				throw new Exception("Could not remove blog", exc);
			}
		}

		/// <summary>
		/// Every blog whose title equals originalName is changed, not only the first; if none
		/// match, nothing happens and no error is raised.
		/// </summary>
		internal void UpdateBlog(string originalName, string title, string usePlugin, string folderEntryID, string folderStoreID)
		{
			foreach (Blog blog in Blogs)
			{
				if (blog.Title == originalName)
				{
					blog.Title = title;
					blog.UsePlugin = usePlugin;
					blog.FolderStoreID = folderStoreID;
					blog.FolderEntryID = folderEntryID;
				}
			}
		}


	}


	[ComVisible(false)]
	public class Blog 
	{
		public Blog()
		{
		}

		private string title;
		private string usePlugin;
		private string folderEntryID;
		private string folderStoreID;
		private bool pluginNotFound=false;

		[XmlAttributeAttribute("title64")]
		public string Title64
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Title itself is not serialized; it encodes into and decodes from the Base64 text held in
		/// Title64, so setting "Hi" stores "SGk=".
		/// </summary>
		[XmlIgnore]
		public string Title
		{
			get
			{
				byte[] _b = System.Convert.FromBase64String(title);
				return System.Text.Encoding.UTF8.GetString(_b);
			}
			set
			{
				byte[] _b = System.Text.Encoding.UTF8.GetBytes(value);
				string _str = System.Convert.ToBase64String(_b);
				title = _str;
			}
		}

		[XmlElementAttribute("usePlugin")]
		public string UsePlugin
		{
			get { return usePlugin; }
			set { usePlugin = value; }
		}

		[XmlElementAttribute("folderEntryID")]
		public string FolderEntryID
		{
			get { return folderEntryID; }
			set { folderEntryID = value; }
		}
		[XmlElementAttribute("folderStoreID")]
		public string FolderStoreID
		{
			get { return folderStoreID; }
			set { folderStoreID = value; }
		}
		[XmlElementAttribute("pluginNotFound")]
		public bool PluginNotFound
		{
			get { return pluginNotFound; }
			set { pluginNotFound = value; }
		}
	}

}
