using System;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using IBlogExtension = Syndication.Extensibility.IBlogExtension;
using almeRix.Util;
using System.Web;


namespace almeRix
{
	/// <summary>
	/// Wraps one IBlogExtension type found by reflection, together with the load details Plugins
	/// fills in after construction.
	/// </summary>
	class Plugin
	{
		#region private members
		private Type pluginType;
		private IBlogExtension plugin;
		private string version;
		private string clrVersion;
		private string error;
		private string pluginFolder;
		private string fileName;
		#endregion
		#region constructors and destructors
		public Plugin (Type t)
		{
			pluginType = t;
			try
			{
				// A failed construction is swallowed, leaving plugin null; DisplayName,
				// HasConfiguration, HasEditingGUI, BlogItem and Configure then throw
				// NullReferenceException.
				plugin = (IBlogExtension) Activator.CreateInstance (t) ;
			}
			catch (Exception)
			{
			}
		}
		#endregion
		#region properties
		/// <summary>
		/// Get the underlying plugin type for this instance.
		/// </summary>
		public Type PluginType
		{
			get
			{
				return pluginType;
			}
			set
			{
				pluginType = value;
			}
		}
		
		/// <summary>
		/// Get the version for this plugin instance.
		/// </summary>
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}
		
		/// <summary>
		/// Get the CLR version for this plugin instance.
		/// </summary>
		public string CLRVersion
		{
			get
			{
				return clrVersion;
			}
			set
			{
				clrVersion = value;
			}
		}

		/// <summary>
		/// Get the error status for this plugin instance.
		/// </summary>
		public string Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}

		/// <summary>
		/// Get the assembly folder for this plugin instance.
		/// </summary>
		public string PluginFolder
		{
			get
			{
				return pluginFolder;
			}
			set
			{
				pluginFolder = value;
			}
		}

		/// <summary>
		/// Get the assembly name for this plugin instance.
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		#endregion
		#region plugin methods
		/// <summary>
		/// BlogItem builds an RSS fragment based the parameters,
		/// and passes it to the plugin.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="link"></param>
		/// <param name="description"></param>
		/// <param name="useOutlook">true to allow editing</param>
		public void BlogItem(string title, string link, string description, bool useOutlook)
		{
			try
			{
				string bareRSSdesc = description;
				// With KeepHTML the description keeps its markup and the link is replaced by the
				// first link found in it; otherwise the markup is stripped and the caller's link
				// is kept.
				if (App.Settings.Publishing.KeepHTML)
				{
					link = RegexUtil.GetInstance().GetFirstLink(bareRSSdesc);
				}
				else
				{	
					bareRSSdesc = RegexUtil.GetInstance().HTMLClean(bareRSSdesc);
				}

				XmlDocument doc;
				doc = BuildRssFragment1(title, link, bareRSSdesc);
				BlogItem ((IXPathNavigable) doc, useOutlook);
			}
			catch (Exception e)
			{
				// The error is shown, logged and then rethrown, so the caller still sees the
				// failure after the message box.
				string s = string.Format(App.GetResourceString("MsgBoxErrorPosting"), e.Message);
				MessageBox.Show(s, "almeRix", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SimpleLogger.Log("Error calling plugin due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				throw;
			}
		}
		
		/// <summary>
		/// DisplayName is the unique plugin textual identifier.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return plugin.DisplayName;
			}
		}

		/// <summary>
		/// Return value tells whether plugin provides configuration support.
		/// </summary>
		public bool HasConfiguration
		{
			get
			{
				return plugin.HasConfiguration;
			}
		}

		/// <summary>
		/// Return value tells whether plugin provides editing support.
		/// </summary>
		public bool HasEditingGUI
		{
			get
			{
				return plugin.HasEditingGUI;
			}
		}

		/// <summary>
		/// BlogItem gives the plugin the item to blog.
		/// </summary>
		/// <param name="rssFragment">XML containing new RSS Item for blog</param>
		/// <param name="edited">true to allow editing</param>
		public void BlogItem(IXPathNavigable rssFragment, bool edited)
		{
			plugin.BlogItem (rssFragment, edited);
		}

		/// <summary>
		/// This method get called when the users wants to change the plugin's settings.
		/// </summary>
		/// <param name="parent">Window handle of the parent window</param>
		public void Configure(IWin32Window parent)
		{
			plugin.Configure (parent);
		}
		
		#endregion
		#region private methods
		/// <summary>
		/// Builds a bare item element with a dc:date stamp; BlogItem calls BuildRssFragment1
		/// instead.
		/// </summary>
		private static XmlDocument BuildRssFragment(string title, string link, string description)
		{
			XmlDocument doc;
			XmlElement item;
			
			doc = new XmlDocument();
			item = doc.CreateElement("item");
			doc.AppendChild(item);
			item.AppendChild(CreateStringElement(doc, "title", title));
			item.AppendChild(CreateStringElement(doc, "link", link));
			item.AppendChild(CreateStringElement(doc, "description", RegexUtil.GetInstance().HTMLClean(description)));
			// "s" gives a sortable local-style pattern without zone, so "Z" is appended after
			// converting to UTC, e.g. 2020-01-02T03:04:05Z.
			item.AppendChild(CreateStringElement(doc, "dc", "http://purl.org/dc/elements/1.1/", "date", DateTime.Now.ToUniversalTime().ToString("s")+"Z"));

			return doc;
		}

		private static XmlElement CreateStringElement(XmlDocument container, string prefix, string nameSpace, string elementName, string val)
		{
			XmlElement result = container.CreateElement(prefix, elementName, nameSpace);
			XmlText textNode = container.CreateTextNode(val);
			result.AppendChild(textNode);
			return result;
		}
		private static XmlElement CreateCDATAElement(XmlDocument container, string prefix, string nameSpace, string elementName, string val)
		{
			XmlElement result = container.CreateElement(prefix, elementName, nameSpace);
			XmlCDataSection textNode = container.CreateCDataSection(val);
			result.AppendChild(textNode);
			return result;
		}
		/// <summary>
		/// Without a namespace, CreateElement makes a plain unqualified element.
		/// </summary>
		private static XmlElement CreateCDATAElement(XmlDocument container, string elementName, string val)
		{
			XmlElement result = container.CreateElement(elementName);
			XmlCDataSection textNode = container.CreateCDataSection(val);
			result.AppendChild(textNode);
			return result;
		}
		private static XmlElement CreateStringElement(XmlDocument container, string elementName, string val)
		{
			XmlElement result = container.CreateElement(elementName);
			XmlText textNode = container.CreateTextNode(val);
			result.AppendChild(textNode);
			return result;
		}
		
		//VNews 1.22 - Added to remove unwanted date element inside <item> element
		private static XmlDocument BuildRssFragment1(string title, string link, string description)
		{
			XmlDocument doc;
			doc = new XmlDocument();
			// The item sits inside a minimal rss/channel wrapper; the channel title, link and
			// description are fixed placeholder text.
			doc.LoadXml("<rss version=\"2.0\">\n" +
						"<channel><title>myBlog</title>\n" + 
						"<link>myLink</link>\n" +
						"<description>myChannelDescription</description>\n" +
						"<item></item></channel>\n" +
						"</rss>\n");
						
			XmlNode node = doc.SelectSingleNode("//item");
			// Title and link are HTML-encoded because they are spliced into InnerXml as raw
			// markup; an unencoded ampersand or angle bracket would make InnerXml throw.
			node.InnerXml = "<title>" + HttpUtility.HtmlEncode(title) + "</title>\n" +
							"<link>" + HttpUtility.HtmlEncode(link) + "</link>\n" + 
							"<description></description>";
			
			XmlNode descriptionNode = node.SelectSingleNode("description");
			if (descriptionNode != null)
			{
				if (App.Settings.Publishing.KeepHTML)
				{
					// Only the inner CDATA section of the temporary element is copied, so the HTML
					// reaches the plugin unparsed inside the existing description node.
					descriptionNode.InnerXml = CreateCDATAElement(doc, "description", description).InnerXml;
				}
				else
				{
					// The cleaned text is assigned as XML, not text, so it must already be
					// well-formed; a stray ampersand or angle bracket throws here and is reported
					// by BlogItem.
					descriptionNode.InnerXml = description;
				}
			}
			
			return doc;
		}
		#endregion
	}
}
