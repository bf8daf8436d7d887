/*
 * Maps OPML documents to objects and back through XmlSerializer. An Opml holds a head and a body;
 * the body holds a fixed-size array of outlines, and each outline can hold nested outlines.
 * ReadXml reads from a local file, ParseXML reads from a URL, and SavXml writes an object tree to
 * disk. OpmlBody's array gets its size when it is constructed, and AddCategory and AddOutline fill
 * the first null slot, so callers must size it for every entry they will add.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// Opml class, handles opml files and parse xml
	/// </summary>
	[ComVisible(false)]
	[XmlRoot ("opml")]
	public class Opml
	{
		public OpmlHead head;
		public OpmlBody body;
		/// <summary>
		/// Throws FileNotFoundException with a localized message when the path does not exist.
		/// Deserialization errors reach the caller unchanged, and the finally block closes the
		/// stream in either case.
		/// </summary>
		internal static Opml ReadXml(string sFilePath)
		{
			XmlSerializer serializer = null;
			FileStream fs = null;
			try
			{
				if (File.Exists(sFilePath))
				{
					serializer = new XmlSerializer(typeof(Opml));
					fs = File.OpenRead(sFilePath);
					return (Opml) serializer.Deserialize(fs);
				}
				else
				{
					String msg = 
						String.Format(App.GetResourceExceptionString("ErrorFileNotFound"), sFilePath);
					throw new System.IO.FileNotFoundException(msg, sFilePath);
				}
			}
			finally
			{
				if(fs!=null)
				{
					fs.Close();
					fs=null;
					serializer=null;
				}
			}		
		}
	
		internal static void SavXml (Opml oNavigation, string sFilePath)
		{
			XmlSerializer serializer = null;
			FileStream fs = null;
			
			try
			{
				// File.OpenWrite does not truncate an existing file, so deleting it first keeps a
				// shorter new document from ending in leftover bytes of the old one.
				if (File.Exists(sFilePath))
					File.Delete(sFilePath);
				
				serializer = new XmlSerializer(typeof(Opml));
				fs = File.OpenWrite(sFilePath);
				serializer.Serialize(fs,oNavigation);
			}
			finally
			{
				if(fs != null)
				{
					fs.Close();
					fs=null;
					serializer=null;
				}
			}
		}

		/// <summary>
		/// Deserializes straight from the WebClient response stream. Any failure is logged with its
		/// message and stack trace, then rethrown as a plain Exception that carries only a
		/// localized message, so callers never see the original exception type.
		/// </summary>
		internal static Opml ParseXML(string url)
		{
			try
			{
				XmlUrlResolver xur = new XmlUrlResolver();
				WebClient wc = new System.Net.WebClient();
				Stream s = wc.OpenRead(url);

				XmlSerializer serializer = new XmlSerializer(typeof(Opml));
				return (Opml) serializer.Deserialize(s);
			}
			catch(Exception e)
			{
				almeRix.Util.SimpleLogger.Log("Couldn't read Opml: " + url + " due to: " + e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				String msg = App.GetResourceExceptionString("ErrorReadOPML");
				throw new System.Exception(msg);
			}
		}
	}

	[ComVisible(false)]
	[XmlRoot ("head")]
	public class OpmlHead
	{
		[XmlElement("title")]
		public string Title;
		[XmlElement("dateCreated")]
		public string DateCreated;
		[XmlElement("dateModified")]
		public string DateModified;
		[XmlElement("ownerName")]
		public string OwnerName;
		[XmlElement("ownerEmail")]
		public string OwnerEmail;
	}

	[ComVisible(false)]
	[XmlRoot ("body")]
	public class OpmlBody
	{
		[XmlElement ("outline")]
		public OpmlOutline[] outline;

		public OpmlBody()
		{
		}
		/// <summary>
		/// numCategories fixes how many top-level outlines AddCategory and AddOutline can place.
		/// </summary>
		public OpmlBody(int numCategories)
		{
			this.outline = new OpmlOutline[numCategories];
		}
		/// <summary>
		/// Returns null both when every slot is taken and when the array was never created, because
		/// the NullReferenceException is caught.
		/// </summary>
		internal OpmlOutline AddCategory(string title)
		{
			try
			{
				for(int i=0;i<outline.Length;i++)
				{
					if (outline[i] == null)
					{
						OpmlOutline o = new OpmlOutline();
						o.title = title;
						outline[i] = o;
						return o;
					}
				}
			}
			catch
			{
				return null;
			}
			return null;
		}

		/// <summary>
		/// Uses the same first-empty-slot rule as AddCategory; when the array is full the outline
		/// is dropped without any signal.
		/// </summary>
		internal void AddOutline(OpmlOutline o)
		{
			try
			{
				for(int i=0;i<outline.Length;i++)
				{
					if (outline[i] == null)
					{
						outline[i] = o;
						return;
					}
				}
			}
			catch{}
		}
	}

	
	[XmlRoot("outline")]
	[ComVisible(false)]
	public class OpmlOutline
	{
		[XmlElement("outline")] public OpmlOutline[] outline;
		[XmlAttribute()] public string title;
		[XmlAttribute()] public string description;
		/// <summary>
		/// The getter prefers the value set through this property and falls back to the lower-case
		/// xmlurl attribute. For example, a file containing only xmlurl="x" still yields xmlUrl
		/// "x".
		/// </summary>
		[XmlAttribute()] 
		public string xmlUrl
		{
			get
			{
				if (_xmlUrl == null && xmlurl != null) 
					return xmlurl;
				else
					return _xmlUrl;
			}
			set{_xmlUrl = value;}
		}
		
		private string _xmlUrl;
		[XmlAttribute()] public string xmlurl;
		
		/// <summary>
		/// Uses the same fallback as xmlUrl, here reading the lower-case htmlurl attribute.
		/// </summary>
		[XmlAttribute()] 
		public string htmlUrl
		{
			get
			{
				if (_htmlUrl == null && htmlurl != null) 
					return htmlurl;
				else
					return _htmlUrl;
			}
			set{_htmlUrl = value;}
		}
		
		private string _htmlUrl;
		[XmlAttribute()] public string htmlurl;
		[XmlAttribute()] public string language;
		[XmlAttribute()] public string type;
		[XmlAttribute()] public string text;
		[XmlAttribute()] public string link;
		[XmlAttribute()] public string url;
		
		public OpmlOutline(){}
		
		/// <summary>
		/// Replaces any existing children with numFeeds empty slots, which the caller then fills by
		/// index.
		/// </summary>
		public void CreateFeedOutlines(int numFeeds)
		{
			this.outline = new OpmlOutline[numFeeds];
		}
	}
}
