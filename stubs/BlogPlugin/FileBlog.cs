// Stands in for a blog plug-in: a class implementing Syndication.Extensibility.IBlogExtension, which almeRix loads
// from its Plugins folder and hands each post to publish. Instead of sending the post to a blog, this one appends
// the post's RSS item to BlogPlugin/posts.txt in the user's application data folder.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using Syndication.Extensibility;

namespace BlogPlugin
{
	public class FileBlog : IBlogExtension
	{
		/// <summary>The name a blog's usePlugin setting gives to choose this plug-in.</summary>
		public string DisplayName { get { return "Stand-in Blog"; } }
		public bool HasConfiguration { get { return false; } }
		public bool HasEditingGUI { get { return false; } }

		public void Configure(IWin32Window parent) { }

		/// <summary>Appends the fragment's item element, then a line break.</summary>
		public void BlogItem(IXPathNavigable rssFragment, bool edited)
		{
			XPathNavigator item = rssFragment.CreateNavigator().SelectSingleNode("//item");
			Directory.CreateDirectory(Path.GetDirectoryName(PostsFile));
			File.AppendAllText(PostsFile, item.OuterXml + Environment.NewLine);
		}

		public static string PostsFile
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BlogPlugin", "posts.txt"); }
		}
	}
}
