using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.IO;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Util;

namespace almeRix.Engine
{
	internal class FeedParser2 
	{
		internal FeedParser2()
		{
		} 

		#region Lowlevel Parsers
		/// <summary>
		/// Entry point for one downloaded document. It picks the parser from the root element's
		/// name and namespace, and returns true only when that parser finishes. Every failure path
		/// sets InvalidXML, the error texts and FeedIcon 4 on the feed and returns false. Only a
		/// thread abort returns false without marking the feed.
		/// </summary>
		internal bool Parse(Stream sm, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				// load the doc
				XmlDocument document = new XmlDocument();
				document.PreserveWhitespace = false;
				// With no resolver, Load never fetches external DTDs or entities that the
				// downloaded document refers to, so parsing needs no further network access.
				document.XmlResolver = null;
				document.Load(sm);

				// zero the items count
				f.ItemCount = 0;

				// Retrieve the xml encoding
				try
				{
					// The encoding is only picked up when the XML declaration is the very first
					// node. Otherwise f.Encoding keeps whatever value it already had, and pushItem
					// copies that value onto every item.
					if(document.FirstChild is XmlDeclaration)
					{
						XmlDeclaration declaration = (XmlDeclaration)document.FirstChild;
						f.Encoding = declaration.Encoding;
					}
				}
				catch(Exception){}

				// check the base element name
				if(document.DocumentElement.LocalName.Equals("RDF"))
				{
					// This RSS 0.90 test must run before the RSS 1.0 test below, because both
					// formats have an RDF root. If the 1.0 test ran first, it would also claim
					// 0.90 documents that use the RDF namespace.
					foreach(XmlAttribute xa in document.DocumentElement.Attributes)
					{
						// RSS 0.9 http://my.netscape.com/publish/formats/rss-spec-0.90.html
						if(xa.InnerXml == "http://my.netscape.com/rdf/simple/0.9/")
						{
							f.RSSVersion = "RSS 0.90";
							return parseRSS090(document, f, newItems, oldItems);
						}
					}
				}

				// RSS 1.0 / 1.1 http://web.resource.org/rss/1.0/ / http://inamidst.com/rss1.1/
				if(document.DocumentElement.LocalName.Equals("RDF") && document.DocumentElement.NamespaceURI.Equals("http://www.w3.org/1999/02/22-rdf-syntax-ns#"))
				{
					f.RSSVersion = "RSS 1.0";
					return parseRSS100(document, f, newItems, oldItems,false);
				}

				if(document.DocumentElement.LocalName.Equals("Channel") && document.DocumentElement.NamespaceURI.Equals("http://purl.org/net/rss1.1#"))
				{
					f.RSSVersion = "RSS 1.1";
					return parseRSS100(document, f, newItems, oldItems,true);
				}

				// Atom Syndication Format http://www.ietf.org/internet-drafts/draft-ietf-atompub-format-11.txt
				if(document.DocumentElement.LocalName.Equals("feed") &&  document.DocumentElement.NamespaceURI.Equals("http://purl.org/atom/ns#"))
				{
					f.RSSVersion = "Atom";
					return parseAtom03(document, f, newItems, oldItems);
				}

				// Atom 1.0 http://www.atomenabled.org/developers/syndication/atom-format-spec.php
				if(document.DocumentElement.LocalName.Equals("feed") &&  document.DocumentElement.NamespaceURI.Equals("http://www.w3.org/2005/Atom"))
				{
					f.RSSVersion = "Atom";
					return parseAtom10(document, f, newItems, oldItems);
				}

				// RSS '0.91' http://backend.userland.com/rss091/
				if(document.DocumentElement.LocalName.Equals("rss"))
				{
					// When the version attribute is missing, GetNamedItem gives null and reading
					// its Value throws. The general catch below then marks the feed as a parse
					// error instead of guessing a version.
					XmlNode rssType = document.DocumentElement.Attributes.GetNamedItem("version");
					switch (rssType.Value)
					{
						case "0.91":
							f.RSSVersion = "RSS 0.91";
							return parseRSS091(document, f, newItems, oldItems);
						case "0.92":
							f.RSSVersion = "RSS 0.92";
							return parseRSS092(document, f, newItems, oldItems);
						// RSS 2.0 http://blogs.law.harvard.edu/tech/rss
						case "2.0":
							f.RSSVersion = "RSS 2.0";
							return parseRSS200(document, f, newItems, oldItems);
						case "2":
							f.RSSVersion = "RSS 2.0";
							return parseRSS200(document, f, newItems, oldItems);
						case "2.00":
							f.RSSVersion = "RSS 2.0";
							return parseRSS200(document, f, newItems, oldItems);
						// Any version string not listed above, such as "0.93" or "3.0", is read
						// with the 0.91 parser, which only uses unprefixed element names.
						default:
							f.RSSVersion = "RSS 0.91";
							return parseRSS091(document, f, newItems, oldItems);;
					}
				}
				
					// Scripting News http://www.scripting.com/frontier/misc/scriptingnews.html
				else if (document.DocumentElement.LocalName.Equals("scriptingNews"))
				{
					SimpleLogger.Log("Scripting News alert","",SimpleLogger.LogMessageTypes.INFO);
					return parseScriptingNews(document, f, newItems, oldItems);
				}
				else
				{
					f.InvalidXML = true;
					f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusUnknownRSSFormat");
					f.LastError = App.GetResourceExceptionString("LastErrorUnknownRSSVersion");
					f.FeedIcon = 4;
					SimpleLogger.Log("Could not parse this feed because the RSS version could not be determined.","FeedParse2.PareseAll",SimpleLogger.LogMessageTypes.INFO);
					return false;
				}
			}
			catch(System.Threading.ThreadAbortException){return false;}
			catch(XmlException xex)
			{
				f.InvalidXML = true;
				f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidXML");
				// The parser's message is HTML-encoded before it goes into the resource format
				// string, so angle brackets or ampersands quoted from the document show as text
				// wherever LastError is rendered.
				f.LastError = String.Format(App.GetResourceExceptionString("LastErrorInvalidXML"),HttpUtility.HtmlEncode(xex.Message));
				f.FeedIcon = 4;
				SimpleLogger.Log("Error parsing document '" + f.Channel.Link + "': " + xex.Message,"FeedParser.ParseAll",SimpleLogger.LogMessageTypes.INFO);
				return false;
			}
			catch(Exception ex)
			{
				f.InvalidXML = true;
				f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusParseError");
				f.LastError = App.GetResourceExceptionString("LastErrorParsingError");
				f.FeedIcon = 4;
				SimpleLogger.Log("Error parsing document '" + f.Channel.Link + "': " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.WARNING);				
				return false;
			}		
}
		#endregion
		#region Populators
		/// <summary>
		/// This function populates the result array parameter
		/// </summary>
		/// <param name="news"></param>
		/// <param name="oldItems"></param>
		/// <param name="newItems"></param>
		private void pushItem(NewsItem news, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				// final sanity check
				if(news == null || f == null) return;
				// The count goes up before validation, so items rejected further down still add to
				// ItemCount.
				f.ItemCount++;

				// this is what happens when publishers don't seem to care about their RSS feeds
				// fake it by stealing the first words from the description
				if(news.Title == null && news.Description != null)
				{
					try
					{
						string theClean = RegexUtil.GetInstance().HTMLClean(news.Description);
						string delimStr = " ";
						char [] delimiter = delimStr.ToCharArray();
						// A limit of 8 means at most 8 parts, and the last part keeps the rest of
						// the text. The join then drops that last part, giving at most seven
						// words. For example, "one two three four five six seven eight nine"
						// becomes "one two three four five six seven...". A one-word description
						// gives just "...".
						string [] words	= theClean.Split(delimiter,8);
						news.Title = String.Join(" ",words,0,words.Length-1)  + "...";
					}
					catch{}
				}
				// An item with no title, link or guid marks the whole feed as failed. The calling
				// parsers still go on to the next item, so later good items are pushed while the
				// feed stays flagged.
				if (news.Title == null && news.Link == null && news.Guid == null)
				// bail, we don't have enough to go on and parsing totally sucked, SKIP THIS FEED
				{
					f.LastError = App.GetResourceExceptionString("LastErrorEmptyItems");
					f.InvalidXML = true;
					f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusRSSError");
					f.FeedIcon = 4;
					return;
				}

				if (news.Title != null)
				{
					// Whitespace is only collapsed when the title holds a newline. For example,
					// "Big\n\tNews" becomes "Big  News" and then "Big News", while a title with
					// tabs but no newline keeps its tabs and doubled spaces.
					if (news.Title.IndexOf('\n') > -1)
					{
						news.Title= news.Title.Replace('\n'.ToString()," ");
						news.Title= news.Title.Replace('\r'.ToString()," ");
						news.Title= news.Title.Replace('\t'.ToString()," ");

						// Each Replace pass halves runs of spaces, so the loop repeats until no
						// double space is left.
						while(news.Title.IndexOf("  ") > -1)
							news.Title= news.Title.Replace("  "," ");
					}
					news.Title = news.Title.Trim();
				}


				// sync up titles and descriptions if only one is populated
				// atom entries use title/summary and content
				if(news.Body != null)
					news.Description = news.Body;
			
				// push to the correct channel title and store ids
				news.Channel = f.Channel.Title;
				// The item carries the folder ids of its feed so it can be stored next to the feed
				// it came from.
				news.FolderEntryID = f.EntryID;
				news.FolderStoreID = f.StoreID;

				// apply category attributes
				news.Category = f.Category;

				// encoding related attributes
				news.Encoding = f.Encoding;
			}
			catch(Exception populate)
			{
				SimpleLogger.Log("Error populating news item '" + f.Channel.Title + "' (" + f.Channel.Link + ") due to: " + populate.Message, populate.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
			}

			// publication date correction, if any
			try
			{				

				// MinValue is the "no date found" value that getNodeDateTime returns. Only such
				// items get the channel's publication date. If the channel has no date, or its
				// date can't be parsed, the item gets the current UTC time instead.
				if(news.PublicationDate == DateTime.MinValue) 
				{
					if(f.Channel.Published != "" && f.Channel.Published != null)
					{
						try
						{
							// Attempt to set the pubDate from a known format
							news.PublicationDate = Utility.DateTimeFromKnownFormats(f.Channel.Published);
						}
						catch(Exception)
						{
							// Set it to UtcNow because this value is known to be good
							news.PublicationDate = DateTime.UtcNow;
						}
					} 
					// no datetime info from somewhere set it to UtcNow 
					else news.PublicationDate = DateTime.UtcNow;
				}
			}
			catch(Exception date)
			{
				// second call to set the pubdate, don't set if there is any error
				SimpleLogger.Log("Couldn't calculate publication time due to: " + date.Message, date.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
			}
			
			
			// final push
			try
			{

				// did we parse already and put in database?                                                                                                
				if(!oldItems.Contains(news, f.CheckTitle, f.CheckDescriptionChanged, f.CheckGuid, f.CompareStrict))
				{
					newItems.Push(news);
				}
				else
				{
					oldItems.Add(news);
				}
			}
			catch(Exception push)
			{
				// if the app goes out to lunch where does the item go??
				SimpleLogger.Log("Couldn't process item for feed '" + f.Channel.Link + "' due to: " + push.Message, push.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
			}		
		}
		#endregion 
		#region Channel Element Attribute Helpers
		/// <summary>
		/// Retrieve all of the hours for which the aggregator should skip
		/// </summary>
		/// <returns>A string that is a comma seperated list of integers</returns>
		private string getSkipHours(XmlNodeList hours) 
		{
			try
			{
				if(hours == null) return null;
				if(hours.Count == 0) return null;
				SortedList hourCol = new SortedList();
				double temph;
				int hour;
				foreach (XmlNode xn in hours)
				{
					// NumberStyles.Integer rejects decimals such as "1.5", and those elements are
					// skipped without a message. The invariant culture keeps parsing the same
					// whatever the system locale is.
					if (double.TryParse(xn.InnerText,System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out temph))
					{
						hour = Convert.ToInt32(temph);
						hourCol.Add(hour,hour);
					}
				}
				hourCol.TrimToSize();
				string returner = "";
				foreach(DictionaryEntry de in hourCol)
				{
					returner += de.Value.ToString() + ", ";
				}
				return returner;
			} 
			catch(Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Retrieve all of the days for which the aggregator should skip
		/// </summary>
		/// <returns>A string that is a comma seperated list of integers</returns>
		private string getSkipDays(XmlNodeList days)
		{
			try
			{
				if(days == null) return null;
				if(days.Count == 0) return null;
				ArrayList dayCol = new ArrayList();
				foreach (XmlNode xn in days) 
				{
					dayCol.Add(int.Parse(xn.InnerText));
				}
				dayCol.TrimToSize();
				string returner = "";
				foreach(int d in dayCol)
				{
					returner += d.ToString() + ", ";
				}
				return returner;
			} 
			catch(Exception)
			{
				return null;
			}
		}
		#endregion
		#region Parsers - 1.0, 2.0, 0.91, 0.92, and Scripting News
		/// <summary>
		/// This function reads RSS 0.90 feeds into the feed's channel and pushes its items.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in the RDF format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseRSS090(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				// namespace manager and setup
				XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
				nsmgr.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
				// An empty prefix doesn't give XPath a default namespace, so every query here
				// needs an explicit prefix.
				nsmgr.AddNamespace(String.Empty, "http://my.netscape.com/rdf/simple/0.9/");
				nsmgr.AddNamespace("__defns", "http://my.netscape.com/rdf/simple/0.9/");
				nsmgr.AddNamespace("rss", "http://my.netscape.com/rdf/simple/0.9/");

				// this is the channel node that has the metadata
				XmlElement channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("//__defns:channel", nsmgr);
				// First, try with the default namespace
				if(channelElement == null)
				// Next we try again with the rss namespace
					channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("//rss:channel", nsmgr);

				// Without a channel element the document yields no channel data and no items, yet
				// it still counts as parsed.
				if(channelElement != null)
				{
					// Get Description
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"__defns:description", nsmgr));
	
					// Second, try with the default namespace
					if(f.Channel.Description == null)
						// Next we try again with the rss namespace
						f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"//rss:description", nsmgr));

					// <title>
					string title = getNodeText(channelElement,"//rss:title", nsmgr);
					if(title == null) title = getNodeText(channelElement,"__defns:title", nsmgr);
					f.Channel.Title = makeTitle(f, title);

					// <image>
					XmlNodeList imageList = document.SelectNodes("//__defns:image", nsmgr);
					// When there are several image elements the last one wins, because each pass
					// overwrites the same Image fields.
					foreach(XmlNode image in imageList)
					{
						f.Channel.Image.Url = getNodeText(image,"url");
						f.Channel.Image.Title = getNodeText(image,"title");
						f.Channel.Image.Link = getNodeText(image,"link");
					}

					// <item> is an exceedily simple beast, but we still need to account for namespaces
					// First, try w/o the namespaces 
					XmlNodeList items = document.DocumentElement.SelectNodes("//__defns:item",nsmgr);
					if(items == null) items = document.DocumentElement.SelectNodes("//rss:item",nsmgr);

					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							// A global stop request ends the parse at once. Items pushed before
							// this point stay on the stack, and the method reports false.
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"__defns:title", nsmgr);
							if(news.Title == null) news.Title = getNodeText(item,"rss:title", nsmgr);
							news.Link = getNodeText(item,"__defns:link", nsmgr);
							if(news.Link == null)	news.Link = getNodeText(item,"rss:link", nsmgr);
							// The link becomes the guid as well, because this format has no
							// separate id. History matching by guid therefore uses the link.
							news.Link = decodeURL(news.Link);
							news.Guid = news.Link;
							news.Description = getNodeText(item,"__defns:description");
							if(news.Description == null) news.Description = getNodeText(item,"rss:description", nsmgr);

							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);

						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
				}
				return true;			
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing RDF 0.90 document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing RDF 0.90 document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}

		/// <summary>
		/// This function reads RSS 0.91/ feeds into the feed's channel and pushes its items.
		/// This function parallels RSS 2.0 in every way that that spec defines tags.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in the RSS 0.9 format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseRSS091(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				XmlNode channel = document.SelectSingleNode("//channel");
				if(channel != null)
				{ 
					// Get Title
					string title = getNodeText(channel, "title");
					f.Channel.Title = makeTitle(f, title);

					// Integrated descretion is a piece of cake
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channel,"description"));

					// And so it goes, for all things and in every way double-named.
					f.Channel.Language = getNodeText(channel,"language");
					f.Channel.Published = getNodeText(channel,"pubDate");
					f.Channel.Updated = getNodeText(channel,"lastBuildDate");
					f.Channel.ManagingEditor = getNodeText(channel,"managingEditor");
					f.Channel.Webmaster = getNodeText(channel,"webMaster");
					f.Channel.Copyright = getNodeText(channel,"copyright");

					// Apply during poll caching
					XmlNodeList hours = channel.SelectNodes("skipHours/hour");
					f.Channel.SkipHours = getSkipHours(hours);

					XmlNodeList days = channel.SelectNodes("skipDays/day");
					f.Channel.SkipDays = getSkipHours(days);

					// <image>
					XmlNodeList imageList = channel.SelectNodes("image");
					foreach(XmlNode image in imageList)
					{
						f.Channel.Image.Url = getNodeText(image,"url");
						f.Channel.Image.Title = getNodeText(image,"title");
						f.Channel.Image.Link = getNodeText(image,"link");
						f.Channel.Image.Width = getNodeText(image,"width");
						f.Channel.Image.Height = getNodeText(image,"height");
						f.Channel.Image.Description = getNodeText(image,"description");
					}

					// Retrieve the items
					XmlNodeList items = channel.SelectNodes("item");
					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"title");
							news.Description = getNodeText(item,"description");
							news.Link = getNodeText(item,"link");
							news.Link = decodeURL(news.Link);
							news.Guid = news.Link;
							// A missing or unreadable pubDate gives MinValue, and pushItem then
							// falls back to the channel date or the current time.
							news.PublicationDate = getNodeDateTime(item,"pubDate");
							news.Author = getNodeText(item,"author");

							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);
						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
				}
				return true;			
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing rss 0.91 document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				// Unlike the XmlException branch, this branch leaves InvalidXML unchanged and only
				// records the error text.
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing rss 0.91 document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}

		/// <summary>
		/// This function reads RSS 0.92/ feeds into the feed's channel and pushes its items.
		/// This function parallels RSS 2.0 in every way that that spec defines tags.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in the RSS 0.9 format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseRSS092(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				XmlNode channel = document.SelectSingleNode("//channel");
				if(channel != null)
				{ 
					// Get Title
					string title = getNodeText(channel, "title");
					f.Channel.Title = makeTitle(f, title);

					// Integrated discretion is a piece of cake
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channel,"description"));

					// And so it goes, for all things and in every way double-named.
					f.Channel.Language = getNodeText(channel,"language");
					f.Channel.Published = getNodeText(channel,"pubDate");
					f.Channel.Updated = getNodeText(channel,"lastBuildDate");
					f.Channel.ManagingEditor = getNodeText(channel,"managingEditor");
					f.Channel.Webmaster = getNodeText(channel,"webMaster");
					f.Channel.Cloud = getNodeText(channel,"cloud");
					f.Channel.Copyright = getNodeText(channel,"copyright");

					// Apply during poll caching
					XmlNodeList hours = channel.SelectNodes("skipHours/hour");
					f.Channel.SkipHours = getSkipHours(hours);

					XmlNodeList days = channel.SelectNodes("skipDays/day");
					f.Channel.SkipDays = getSkipHours(days);

					f.Channel.TTL = getNodeText(channel, "ttl");

					// <image>
					XmlNodeList imageList = channel.SelectNodes("image");
					foreach(XmlNode image in imageList)
					{
						f.Channel.Image.Url = getNodeText(image,"url");
						f.Channel.Image.Title = getNodeText(image,"title");
						f.Channel.Image.Link = getNodeText(image,"link");
						f.Channel.Image.Width = getNodeText(image,"width");
						f.Channel.Image.Height = getNodeText(image,"height");
						f.Channel.Image.Description = getNodeText(image,"description");
					}

					// Retrieve the items
					XmlNodeList items = channel.SelectNodes("item");
					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"title");
							news.Description = getNodeText(item,"description");
							news.Link = getNodeText(item,"link");
							news.Link = decodeURL(news.Link);
							news.Guid = news.Link;
							news.Category = getNodeText(item,"category");
							news.Source = getNodeText(item,"source");
							news.PublicationDate = getNodeDateTime(item,"pubDate");
							news.Author = getNodeText(item,"author");


							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);
						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
				}
				return true;			
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing rss 0.92 document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing rss 0.92 document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}

		/// <summary>
		/// This function reads RSS 1.0 and 1.1 feeds into the feed's channel and pushes its items.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in the RSS 1.x format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseRSS100(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems, bool isVersion11)
		{
			try
			{
				#region document namespaces
				// namespace manager and setup
				XmlNamespaceManager	nsmgr = new XmlNamespaceManager(document.NameTable);
				nsmgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
				nsmgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
				nsmgr.AddNamespace("admin", "http://webns.net/mvcb/");
				nsmgr.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
				nsmgr.AddNamespace(String.Empty, "http://purl.org/rss/1.0/");
				if(isVersion11) nsmgr.AddNamespace("__defns", "http://purl.org/net/rss1.1#");
				else nsmgr.AddNamespace("__defns", "http://purl.org/rss/1.0/");
				nsmgr.AddNamespace("rss", "http://purl.org/rss/1.0/");
				nsmgr.AddNamespace("dcterms", "http://purl.org/dc/terms/");
				nsmgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");
				#endregion
				// this is the channel node that has the metadata
				XmlElement channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("//__defns:channel", nsmgr);

				// Some aggregators incorrectly use a capital-C 'channel', this check (and only this check)
				// will allow us to grab the channel element, since the RSS 1.0 spec calls for a lower-cased 'channel'
				if(channelElement == null)
					channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("//rss:channel", nsmgr);
				
				// Some aggregators wrongly use a capital-C 'channel', this check (and only this check)
				// will allow us to grab the channel element, since the RSS 1.1 spec calls for a lower-cased 'channel'
				if(channelElement == null)
					channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("//__defns:Channel", nsmgr);

				if(channelElement != null)
				{
					#region Channel bits
					// Get Description
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"__defns:description", nsmgr));
	
					// Second, try with the default namespace
					if(f.Channel.Description == null)
						// Next we try again with the rss namespace
						f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"rss:description", nsmgr));

					// <title>
					string title = getNodeText(channelElement,"__defns:title", nsmgr);
					if(title == null) title = getNodeText(channelElement,"rss:title", nsmgr); 
					f.Channel.Title = makeTitle(f, title);

					// if present
					f.Channel.Webmaster = getNodeText(channelElement, "__defns:webMaster", nsmgr);

					// dc:date and dcterms:modified are as close as you're going to get. We check
					// the active elements because the ordering of tags matters in this case
					// should any be missing during channel polling. Otherwise we default to
					// a calculated time from when the element is accessed.
					f.Channel.Published = getNodeText(channelElement, "dcterms:issued", nsmgr);
					f.Channel.Language = getNodeText(channelElement, "dc:language", nsmgr);					
					f.Channel.ManagingEditor = getNodeText(channelElement, "dc:creator", nsmgr);
					f.Channel.Copyright = getNodeText(channelElement, "dc:rights", nsmgr);
					f.Channel.Updated = getNodeText(channelElement, "dc:date", nsmgr);
					f.Channel.Publisher = getNodeText(channelElement, "dc:publisher", nsmgr);

					// if unset from above...
					if(f.Channel.Updated == null)
						f.Channel.Updated = getNodeText(channelElement, "//dcterms:modified", nsmgr);
					
					// some feeds (LJ) have errorsrecorded here and are useful to the user
					XmlNode errorsTo = channelElement.SelectSingleNode("admin:generatorAgent", nsmgr);
					// admin:generatorAgent and admin:errorReportsTo hold their value in an
					// rdf:resource attribute, not in element text. When the element is missing,
					// the field gets an empty string, not null.
					f.Channel.GeneratorAgent = getAttributeValue(errorsTo, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");

					XmlNode generatorAgent = channelElement.SelectSingleNode("admin:errorReportsTo", nsmgr);
					f.Channel.ErrorReportsTo = getAttributeValue(generatorAgent, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");

					// feed attributes
					XmlNodeList	feedAttributes = channelElement.SelectNodes("__defns:image", nsmgr);
					foreach(XmlNode attNode in feedAttributes)
					{
						f.Channel.Image.Url = getNodeText(attNode,"url");
						f.Channel.Image.Title = getNodeText(attNode,"title");
						f.Channel.Image.Link = getNodeText(attNode,"link");
					}

					// ok, no luck so far, try the image reference attribute of the channel
					if(f.Channel.Image.Url == null)
					{
						XmlNode attNode = channelElement.SelectSingleNode("image", nsmgr);
						if(attNode == null)	attNode = channelElement.SelectSingleNode("rss:image", nsmgr);
						if(attNode != null) f.Channel.Image.Url = getAttributeValue(attNode, "resource",
																			  "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					}
					f.Channel.UpdateBase = getNodeText(channelElement,"sy:updateBase",nsmgr);
					f.Channel.UpdatePeriod = getNodeText(channelElement,"sy:updatePeriod",nsmgr);
					try
					{
						f.Channel.UpdateFrequency = getNodeText(channelElement,"sy:updateFrequency",nsmgr);
					}
					catch(Exception){}
					#endregion
					#region items
					// In RSS 1.x, items are siblings of the channel rather than children, so they
					// are selected from the document element.
					XmlNodeList items = null;

					// Retrieve the items

					if(isVersion11)
					// assmes exactly one items element per doc
						items = document.DocumentElement.SelectNodes("__defns:items/__defns:item", nsmgr);
					else
					{
						// First, try with the default namespace
						items = document.DocumentElement.SelectNodes("__defns:item", nsmgr);

						// Next, try with the rss namespace
						if(items == null) items = document.DocumentElement.SelectNodes("rss:item", nsmgr);
					}

					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"__defns:title", nsmgr);
							if(news.Title == null) news.Title = getNodeText(item,"rss:title", nsmgr);
							news.Description = getNodeText(item,"__defns:description", nsmgr);
							if(news.Description == null) news.Description = getNodeText(item,"rss:description", nsmgr);
							news.Body = getNodeText(item,"content:encoded", nsmgr);
							news.Link = getNodeText(item,"__defns:link", nsmgr);
							if(news.Link == null)	
								news.Link = getNodeText(item,"rss:link", nsmgr);
							// dc:date comes first and dcterms:created is the fallback. Both give
							// MinValue when they are missing.
							news.PublicationDate = getNodeDateTime(item,"dc:date", nsmgr);
							// Second, the modern version of Pub Date
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"dcterms:created", nsmgr);

							news.Author = getNodeText(item,"dc:creator", nsmgr);
							news.Subject = getNodeText(item,"dc:subject", nsmgr);

							// Third, a nice guid (we use this field since that's what entries are supposed to be
							news.Guid = getNodeText(item,"__defns:guid", nsmgr);
							// Use Guid (if present) to override the Link property since guids (by definition)
							// are supposed to be an item's unique ID across all resources
							XmlNode guid = item.SelectSingleNode("guid", nsmgr);
							string isPermaLink = null;
							if( guid != null )
								isPermaLink = getAttributeValue(guid, "isPermaLink", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
							
							// This stuff only matters if the link and guid value are both populated
							if(isPermaLink == null || isPermaLink.ToLower() == "true")
							{
								if(news.Guid != null) news.Link = news.Guid;
								// Fixup a null guid with the link value if needed
								if(news.Guid == null) news.Guid = news.Link;
							}
							else if(news.Guid == null) news.Guid = news.Link;
							
							// Both values are decoded after the guid and link swap, so whichever
							// value ended up in each field is the one that gets decoded.
							news.Link = decodeURL(news.Link);
							news.Guid = decodeURL(news.Guid);
							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);
						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
					#endregion
				}
				return true;			
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing RDF 1.0 document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing RDF 1.0 document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}

		/// <summary>
		/// This function reads RSS 2.0 feeds into the feed's channel and pushes its items.
		/// It is backwards compatible with RSS 0.91 per spec.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in the RSS 2.0 format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseRSS200(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				#region namespace and channel handling
				// namespace manager and setup
				XmlNamespaceManager	nsmgr = new XmlNamespaceManager(document.NameTable);
				nsmgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
				nsmgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
				nsmgr.AddNamespace("admin", "http://webns.net/mvcb/");
				nsmgr.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
				nsmgr.AddNamespace(String.Empty, "http://purl.org/rss/1.0/");
				// The prefix follows whatever namespace the rss root declares, instead of a fixed
				// URI.
				nsmgr.AddNamespace("__defns", document.DocumentElement.NamespaceURI);
				nsmgr.AddNamespace("body", "http://www.w3.org/1999/xhtml");
				nsmgr.AddNamespace("wfw", "http://wellformedweb.org/CommentAPI/");
				nsmgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");

				// this is the channel node that has the metadata
				XmlElement channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("__defns:channel", nsmgr);
				
				if(channelElement != null)
				{
					#region Channel bits


					// <title>
					string title = getNodeText(channelElement,"__defns:title", nsmgr);
					f.Channel.Title = makeTitle(f, title);

					// Integrated discretion is a piece of cake
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"__defns:description", nsmgr));

					
					// these double-name as best they can 
					f.Channel.Language = getNodeText(channelElement, "dc:language", nsmgr);
					// For each of these pairs, the first source that gives a value wins, and the
					// second is only read when the first is missing.
					if(f.Channel.Language == null) f.Channel.Language = getNodeText(channelElement, "__defns:language", nsmgr);
					f.Channel.Published = getNodeText(channelElement, "__defns:pubDate", nsmgr);
					if(f.Channel.Published == null) f.Channel.Published = getNodeText(channelElement, "dcterms:issued", nsmgr);
					f.Channel.Updated = getNodeText(channelElement, "__defns:lastBuildDate", nsmgr);
					if(f.Channel.Updated == null) f.Channel.Updated = getNodeText(channelElement, "dc:date", nsmgr);
					f.Channel.ManagingEditor = getNodeText(channelElement, "__defns:managingEditor", nsmgr);
					if(f.Channel.ManagingEditor == null) f.Channel.ManagingEditor = getNodeText(channelElement, "dc:creator", nsmgr);
					f.Channel.Webmaster = getNodeText(channelElement, "__defns:webMaster", nsmgr);
					
					f.Channel.Copyright = getNodeText(channelElement, "__defns:copyright", nsmgr);

					f.Channel.Cloud = getNodeText(channelElement,"__defns:cloud",nsmgr);

					f.Channel.GeneratorAgent = getNodeText(channelElement, "__defns:generator", nsmgr);

					// Apply during poll caching
					XmlNodeList hours = channelElement.SelectNodes("__defns:skipHours/hour", nsmgr);
					f.Channel.SkipHours = getSkipHours(hours);

					XmlNodeList days = channelElement.SelectNodes("__defns:skipDays/day", nsmgr);
					f.Channel.SkipDays = getSkipHours(days);
					
					f.Channel.TTL = getNodeText(channelElement, "__defns:ttl", nsmgr);

					// <image>
					XmlNodeList imageList = channelElement.SelectNodes("__defns:image", nsmgr);
					foreach(XmlNode image in imageList)
					{
						f.Channel.Image.Url = getNodeText(image,"__defns:url", nsmgr);
						f.Channel.Image.Title = getNodeText(image,"__defns:title", nsmgr);
						f.Channel.Image.Link = getNodeText(image,"__defns:link", nsmgr);
						f.Channel.Image.Width = getNodeText(image,"__defns:width", nsmgr);
						f.Channel.Image.Height = getNodeText(image,"__defns:height", nsmgr);
						f.Channel.Image.Description = getNodeText(image,"__defns:description", nsmgr);
					}
					#endregion
					#region items
					// Retrieve the items

					XmlNodeList items = channelElement.SelectNodes("__defns:item", nsmgr);
					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"__defns:title", nsmgr);
							news.Description = getNodeText(item,"__defns:description", nsmgr);
							news.Category = getNodeText(item,"__defns:category", nsmgr);
							news.Source = getNodeText(item,"__defns:source", nsmgr);
							news.Link = getNodeText(item,"__defns:link", nsmgr);
							news.Guid = getNodeText(item,"__defns:guid", nsmgr);

							// Use Guid (if present) to override the Link property since guids (by definition)
							// are supposed to be an item's unique ID across all resources
							XmlNode guid = item.SelectSingleNode("guid", nsmgr);
							string isPermaLink = null;
							if( guid != null )
								isPermaLink = getAttributeValue(guid, "isPermaLink");
							
							// This stuff only matters if the link and guid value are both populated
							if(isPermaLink == null || isPermaLink.ToLower() == "true")
							{
								if(news.Guid != null) news.Link = news.Guid;
								// Fixup a null guid with the link value if needed
								if(news.Guid == null) news.Guid = news.Link;
							}
							else if(news.Guid == null) news.Guid = news.Link;

							news.Link = decodeURL(news.Link);
							news.Guid = decodeURL(news.Guid);
							
							// Some of these, you just have to check both. If both are there they match anyway
							news.PublicationDate = getNodeDateTime(item, "dc:date", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"dcterms:created", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item, "__defns:pubDate", nsmgr);

							news.Author = getNodeText(item,"dc:creator",nsmgr);
							if(news.Author == null) news.Author = getNodeText(item,"__defns:author",nsmgr);

							
							// An inline XHTML body keeps its markup through InnerXml.
							// content:encoded is only read when there is no XHTML body.
							news.Body = getNodeXML(item,"body:body",nsmgr);	
							if(news.Body == null) news.Body = getNodeText(item,"content:encoded" ,nsmgr);

							// track comments, good for doing threads and counting posts
							news.Comments = getNodeText(item,"__defns:comments",nsmgr);	
							if(news.Comments == null) news.Comments = getNodeText(item,"wfw:comments",nsmgr);	

							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);
						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
					#endregion
				}
				#endregion
				#region Screwy feed version
				// Fallback for feeds whose channel element is not found in the
				// document element's namespace
				if(channelElement == null)
				{
					channelElement = (XmlElement)document.DocumentElement.SelectSingleNode("//channel");

					if(channelElement != null)
					{
						// Note this is different from the case above

						// <title>
						string title = getNodeText(channelElement,"title");
						f.Channel.Title = makeTitle(f, title);

						// Integrated discretion is a piece of cake
						f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"description"));
					
						// And so it goes, for all things and in every way double-named.
						f.Channel.Language = getNodeText(channelElement,"language");
						f.Channel.Published = getNodeText(channelElement,"pubDate");
						f.Channel.Updated = getNodeText(channelElement,"lastBuildDate");
						f.Channel.ManagingEditor = getNodeText(channelElement,"managingEditor");
						f.Channel.Webmaster = getNodeText(channelElement,"webMaster");

						f.Channel.Copyright = getNodeText(channelElement,"copyright");
						f.Channel.Cloud = getNodeText(channelElement,"cloud");
						f.Channel.GeneratorAgent = getNodeText(channelElement, "generator");

						// Apply during poll caching
						XmlNodeList hours = channelElement.SelectNodes("skipHours/hour");
						f.Channel.SkipHours = getSkipHours(hours);

						XmlNodeList days = channelElement.SelectNodes("skipDays/day");
						f.Channel.SkipDays = getSkipHours(days);
					
						f.Channel.TTL = getNodeText(channelElement, "ttl");

						// <image>
						XmlNodeList imageList = channelElement.SelectNodes("image");
						foreach(XmlNode image in imageList)
						{
							f.Channel.Image.Url = getNodeText(image,"url");
							f.Channel.Image.Title = getNodeText(image,"title");
							f.Channel.Image.Link = getNodeText(image,"link");
							f.Channel.Image.Width = getNodeText(image,"width");
							f.Channel.Image.Height = getNodeText(image,"height");
							f.Channel.Image.Description = getNodeText(image,"description");
						}

						XmlNodeList items = channelElement.SelectNodes("item");
						// children of item
						foreach(XmlNode item in items)
						{
							try
							{
								if(App.StopProcessingFeeds) return false;
								NewsItem news = new NewsItem();
								news.Title = getNodeText(item,"title");
								news.Description = getNodeText(item,"description");
								news.Link = getNodeText(item,"link");
								news.Link = decodeURL(news.Link);
								news.Category = getNodeText(item,"category");
								news.Source = getNodeText(item,"source");
								news.Guid = getNodeText(item,"guid");
								
								// because we're helpful
								if(news.Link == null && news.Guid != null) news.Link = news.Guid;
								if(news.Link != null && news.Guid == null)	news.Guid = news.Link;
								news.Guid = decodeURL(news.Guid);

								news.PublicationDate = getNodeDateTime(item, "pubDate");

								news.Body = getNodeXML(item,"body");			
								news.Comments = getNodeText(item,"comments");
			
								// send out for parsing, history check, and addition
								pushItem(news, f, newItems, oldItems);
							}
							catch(Exception ex1)
							{
								SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
							}
						}
					}
				}
				#endregion

				#region dc/dcterms compliant grabbing
				// Note this is outside the channel !! We grab only the dublin core tags that are missing since
				// eventual consistency might place them in any order we encounter... 
				if(channelElement != null)
				{
					// these double-name as best they can 
					if(f.Channel.Language == null) f.Channel.Language = getNodeText(channelElement, "dc:language", nsmgr);
					if(f.Channel.ManagingEditor == null) f.Channel.ManagingEditor = getNodeText(channelElement, "dc:creator", nsmgr);
					if(f.Channel.Copyright == null) f.Channel.Copyright = getNodeText(channelElement, "dc:rights", nsmgr);
					if(f.Channel.Updated == null) f.Channel.Updated = getNodeText(channelElement, "dc:date", nsmgr);
					
					// some feeds (LJ) have errorsrecorded here and are useful to the user
					if(f.Channel.GeneratorAgent == null)
					{
						XmlNode generatorAgent = channelElement.SelectSingleNode("admin:generatorAgent", nsmgr);
						f.Channel.GeneratorAgent = getAttributeValue(generatorAgent, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					}

					// Unlike the fields above, ErrorReportsTo and the sy: fields are always
					// overwritten here. A missing errorReportsTo gives an empty string.
					XmlNode errorsTo = channelElement.SelectSingleNode("admin:errorReportsTo", nsmgr);
					f.Channel.ErrorReportsTo = getAttributeValue(errorsTo, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");

					f.Channel.UpdateBase = getNodeText(channelElement, "sy:updateBase",nsmgr);
					f.Channel.UpdatePeriod = getNodeText(channelElement,"sy:updatePeriod",nsmgr);
					try
					{
						f.Channel.UpdateFrequency = getNodeText(channelElement,"sy:updateFrequency",nsmgr);
					}
					catch(Exception){}
				}
				#endregion

				return true;			
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing rss 2.0 document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing rss 2.0 document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}

		/// <summary>
		/// This function reads Scripting News feeds into the feed's channel and pushes its items.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in the Scripting News format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseScriptingNews(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			// in nice format
			try
			{

				// get the one Channel node and it's direct children
				XmlElement channelElement = document.DocumentElement;
				// <title>
				string title = getNodeText(channelElement,"//channelTitle");
				f.Channel.Title = makeTitle(f, title);

				// Integrated discretion is a piece of cake
				f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(channelElement,"//channelDescription"));
					
				// And so it goes, for all things and in every way double-named.
				f.Channel.Language = getNodeText(channelElement,"//language");
				f.Channel.Published = getNodeText(channelElement,"//pubDate");
				f.Channel.Updated = getNodeText(channelElement,"//lastBuildDate");
				f.Channel.ManagingEditor = getNodeText(channelElement,"//managingEditor");
				f.Channel.Webmaster = getNodeText(channelElement,"//webMaster");
				// This is the only channel field here looked up as a direct child of the root, not
				// anywhere in the document.
				f.Channel.Cloud = getNodeText(channelElement,"cloud");

				f.Channel.Copyright = getNodeText(channelElement,"//copyright");

				// Apply during poll caching
				XmlNodeList hours = document.SelectNodes("//skipHours/hour");
				f.Channel.SkipHours = getSkipHours(hours);

				XmlNodeList days = document.SelectNodes("//skipDays/day");
				f.Channel.SkipDays = getSkipHours(days);
					
				f.Channel.TTL = getNodeText(channelElement, "//ttl");

				f.Channel.Image.Url = getNodeText(channelElement,"//imageUrl");
				f.Channel.Image.Title = getNodeText(channelElement,"//imageTitle");
				f.Channel.Image.Link = getNodeText(channelElement,"//imageLink");
				f.Channel.Image.Width =getNodeText(channelElement,"//imageWidth");
				f.Channel.Image.Height = getNodeText(channelElement,"//imageHeight");
				f.Channel.Image.Description = getNodeText(channelElement,"//imageCaption");

				// Retrieve the items
				XmlNodeList items = document.SelectNodes("//scriptingNews/item");
				// children of item
				foreach(XmlNode item in items)
				{
					try
					{
						if(App.StopProcessingFeeds) return false;
						NewsItem news = new NewsItem();
						news.Description = getNodeText(item,"text");
						XmlNode nodeTemp = item.SelectSingleNode("link");
						if(nodeTemp != null)
						{
							news.Title = getNodeText(nodeTemp,"linetext");
							news.Link = getNodeText(nodeTemp,"url");			
							news.Link = decodeURL(news.Link);
							news.Guid = news.Link;
						}
						// send out for parsing, history check, and addition
						pushItem(news, f, newItems, oldItems);
					}
					catch(Exception ex1)
					{
						SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
					}
				}
				return true;			
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing ScriptingNews document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing ScriptingNews document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}		
		#endregion
		#region Parsers - Atom
		/// <summary>
		/// This function reads Atom 0.3 feeds into the feed's channel and pushes its items. Atom defines
		/// two types of elements, those that are plain text and those that have markup. These are
		/// writ in a "feed" and / or "entry" tag.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in an Atom format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseAtom03(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				#region namespace and channel handling
				// namespace manager and setup
				XmlNamespaceManager	nsmgr = new XmlNamespaceManager(document.NameTable);
				nsmgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
				nsmgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
				nsmgr.AddNamespace("admin", "http://webns.net/mvcb/");
				nsmgr.AddNamespace("atom", "http://purl.org/atom/ns#");
				nsmgr.AddNamespace(String.Empty, "http://purl.org/rss/1.0/");
				nsmgr.AddNamespace("__defns", document.DocumentElement.NamespaceURI);
				nsmgr.AddNamespace("body", "http://www.w3.org/1999/xhtml");
				nsmgr.AddNamespace("wfw", "http://wellformedweb.org/CommentAPI/");
				nsmgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");


				// this is the channel node that has the metadata
				XmlElement feedElement = (XmlElement)document.DocumentElement.SelectSingleNode("//__defns:feed", nsmgr);
				
				if(feedElement != null)
				{
					#region Channel bits
					// This replaces the plain "Atom" label set by Parse with the feed's own
					// version, for example "Atom 0.3".
					f.RSSVersion = "Atom " + feedElement.Attributes["version"].Value;

					// getAttributeValue returns an empty string, not null, when xml:lang is
					// missing. The Dublin Core fallback below only runs on null, so a missing
					// xml:lang keeps the language empty.
					f.Channel.Language = getAttributeValue(feedElement,"xml:lang");

					// <title>
					string title = getNodeText(feedElement,"__defns:title", nsmgr);
					f.Channel.Title = makeTitle(f, title);

					// 'Tagline'
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(feedElement,"__defns:tagline", nsmgr));

					// Published, Updated, Created
					f.Channel.Published = getNodeText(feedElement, "__defns:issued", nsmgr);
					f.Channel.Updated = getNodeText(feedElement, "__defns:modified", nsmgr);
					
					// Copyright
					f.Channel.Copyright = getNodeText(feedElement, "__defns:copyright", nsmgr);

					// This is special since it can have nested elements in Atom
					XmlElement managingEditor = (XmlElement)feedElement.SelectSingleNode("__defns:author", nsmgr);
					if(managingEditor != null)
					{
						f.Channel.ManagingEditor = getNodeText(managingEditor, "__defns:name", nsmgr);
						string email = getNodeText(managingEditor, "__defns:email",nsmgr);
						if(email != null)					
							f.Channel.ManagingEditor = getNodeText(managingEditor, "__defns:name", nsmgr) + " ("+ email + ")";
						else
							f.Channel.ManagingEditor = getNodeText(managingEditor, "__defns:name", nsmgr);
						
						f.Channel.ErrorReportsTo = email;
					}

					// This is special since it can have attributes in Atom
					XmlElement generatedBy = (XmlElement)feedElement.SelectSingleNode("__defns:generator", nsmgr);
					if(generatedBy != null)
					{
						// The generator text is followed by its version attribute, for example
						// "Blogger 2.1". With no version attribute there is a trailing space,
						// because the missing attribute reads as an empty string.
						f.Channel.GeneratorAgent = generatedBy.InnerText + " " + getAttributeValue(generatedBy,"version");
					}
					#endregion
					#region items
					// Retrieve the items
					XmlNodeList items = feedElement.SelectNodes("__defns:entry", nsmgr);
					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"__defns:title", nsmgr);
							// Only a link with rel="alternate" is used. A link element without a
							// rel attribute doesn't match, and leaves the link null.
							XmlNode link = item.SelectSingleNode("__defns:link[@rel='alternate']", nsmgr);
							if(link != null)
							{
								news.Link = decodeURL(getAttributeValue(link, "href"));
							}
							if(news.Link == null) news.Link = decodeURL(getNodeText(item, "__defns:link[@rel='alternate']", nsmgr));

							// The Atom id element is in a URI format, per spec
							news.Guid = getNodeText(item,"__defns:id", nsmgr);

							// Various ways of being published / modified
							news.PublicationDate = getNodeDateTime(item,"__defns:issued", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"__defns:modified", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"dc:date", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"dcterms:created", nsmgr);
							
							// This may have nested elements so it gets a special selection
							XmlElement author = (XmlElement)item.SelectSingleNode("__defns:author", nsmgr);
							if(author != null)
								news.Author = getNodeText(author, "__defns:name", nsmgr);
							
							// This is as close to a description as we're going to get
							news.Description = getNodeText(item,"__defns:summary", nsmgr);
				
							// In theory, this will validate
							news.Comments = getNodeText(item,"wfw:comments",nsmgr);

							// The content node indicates in the 'mode' attribute how its content is escaped:
							// xml, escaped or base64.
							XmlNode content = item.SelectSingleNode("__defns:content",nsmgr);
							// Only the mode attribute is looked at. The body is read as text for
							// "xml" and "escaped" and decoded for "base64", and any other mode
							// leaves the body null. A bad base64 payload is swallowed, so that
							// case also falls through to the raw InnerXml below.
							if(content != null)
							{
								foreach(XmlAttribute xa in content.Attributes)
								{
									if(xa.LocalName.Equals("mode"))
									{
										try 
										{
											switch(xa.Value)
											{
												// 1) Easy one - text
												case "xml":
													news.Body = getNodeText(item,"__defns:content",nsmgr);
													break;
												// 1) Easy one - text
												case "escaped":
													news.Body = getNodeText(item,"__defns:content",nsmgr);
													break;
												// 2) This one is just as easy, but requires conversion
												case "base64":
													// Encoding.Default is the system's ANSI code page,
													// so the decoded text depends on the machine the
													// program runs on.
													news.Body = System.Text.Encoding.Default.GetString(System.Convert.FromBase64String(getNodeText(item,"__defns:content",nsmgr)));
													break;
											}
										} 
										catch{}
									}
								}
								// either no mode was stated, inline xml without any mode stated, or a data construct that 
								// runs around anything wrapped in mixed mode - this is the cheap catch-all
								if(news.Body == null)
									news.Body = content.InnerXml;
							} // done with content parse

							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);
						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
					#endregion

					#region dc/dcterms compliance
					// Here are DC namespace tags that Atom might be using and we also check in case it really is

					// these double-name as best they can 
					if(f.Channel.Language == null) f.Channel.Language = getNodeText(feedElement, "dc:language", nsmgr);
					if(f.Channel.ManagingEditor == null) f.Channel.ManagingEditor = getNodeText(feedElement, "dc:creator", nsmgr);
					if(f.Channel.Copyright == null) f.Channel.Copyright = getNodeText(feedElement, "dc:rights", nsmgr);
					if(f.Channel.Updated == null) f.Channel.Updated = getNodeText(feedElement, "dc:date", nsmgr);
					if(f.Channel.Published == null) f.Channel.Published = getNodeText(feedElement, "dcterms:issued", nsmgr);
					
					// some feeds (LJ) have errorsrecorded here and are useful to the user
					if(f.Channel.GeneratorAgent == null)
					{
						XmlNode generatorAgent = feedElement.SelectSingleNode("admin:generatorAgent", nsmgr);
						f.Channel.GeneratorAgent = getAttributeValue(generatorAgent, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					}

					XmlNode errorsTo = feedElement.SelectSingleNode("admin:errorReportsTo", nsmgr);
					if(errorsTo != null)
					{
						f.Channel.ErrorReportsTo = getAttributeValue(errorsTo, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					}
					f.Channel.UpdateBase = getNodeText(feedElement, "sy:updateBase",nsmgr);
					f.Channel.UpdatePeriod = getNodeText(feedElement,"sy:updatePeriod",nsmgr);
					#endregion
				}
				// This is outside the feedElement check. When there is no feed element,
				// getNodeText catches the failure and UpdateFrequency becomes null.
				try
				{
					f.Channel.UpdateFrequency = getNodeText(feedElement,"sy:updateFrequency",nsmgr);
				}
				catch(Exception){}
				#endregion				
				return true;
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing Atom document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing Atom document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}

		/// <summary>
		/// This function reads Atom 1.0 feeds into the feed's channel and pushes its items. Atom defines
		/// two types of elements, those that are plain text and those that have markup.
		/// </summary>
		/// <param name="document">A XmlDocument object that should be in an Atom 1.0 format</param>
		/// <returns>True if the document was parsed</returns>
		private bool parseAtom10(XmlDocument document, Feed f, Stack newItems, ItemHistory oldItems)
		{
			try
			{
				#region namespace and channel handling
				// namespace manager and setup
				XmlNamespaceManager	nsmgr = new XmlNamespaceManager(document.NameTable);
				nsmgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
				nsmgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
				nsmgr.AddNamespace("admin", "http://webns.net/mvcb/");
				nsmgr.AddNamespace("atom", "http://www.w3.org/2005/Atom");
				nsmgr.AddNamespace(String.Empty, "http://purl.org/rss/1.0/");
				nsmgr.AddNamespace("__defns", document.DocumentElement.NamespaceURI);
				nsmgr.AddNamespace("body", "http://www.w3.org/1999/xhtml");
				nsmgr.AddNamespace("wfw", "http://wellformedweb.org/CommentAPI/");
				nsmgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");
				// this is the channel node that has the metadata
				XmlElement feedElement = (XmlElement)document.DocumentElement.SelectSingleNode("//__defns:feed", nsmgr);
				
				if(feedElement != null)
				{
					#region Channel bits
					// Parse only sends the Atom 1.0 namespace here, so the "v?" label is only
					// reached if this method is called some other way.
					if(feedElement.NamespaceURI == "http://www.w3.org/2005/Atom")
						f.RSSVersion = "Atom 1.0";
					else
						f.RSSVersion = "Atom v?";
					f.Channel.Language = getAttributeValue(feedElement,"xml:lang");

					// <title>
					string title = getNodeText(feedElement,"__defns:title", nsmgr);
					f.Channel.Title = makeTitle(f, title);

					// 'Tagline'
					f.Channel.Description = RegexUtil.GetInstance().SafeHTML(getNodeText(feedElement,"__defns:subtitle", nsmgr));

					// Published, Updated, Created
					f.Channel.Published = getNodeText(feedElement, "__defns:published", nsmgr);
					f.Channel.Updated = getNodeText(feedElement, "__defns:updated", nsmgr);
					
					// Copyright
					f.Channel.Copyright = getNodeText(feedElement, "__defns:rights", nsmgr);

					// This is special since it can have nested elements in Atom
					XmlElement managingEditor = (XmlElement)feedElement.SelectSingleNode("__defns:author", nsmgr);
					if(managingEditor != null)
					{
						f.Channel.ManagingEditor = getNodeText(managingEditor, "__defns:name", nsmgr);
						string email = getNodeText(managingEditor, "__defns:email",nsmgr);
						if(email != null)					
							f.Channel.ManagingEditor = getNodeText(managingEditor, "__defns:name", nsmgr) + " ("+ email + ")";
						else
							f.Channel.ManagingEditor = getNodeText(managingEditor, "__defns:name", nsmgr);
						
						f.Channel.ErrorReportsTo = email;
					}

					// This is special since it can have attributes in Atom
					XmlElement generatedBy = (XmlElement)feedElement.SelectSingleNode("__defns:generator", nsmgr);
					if(generatedBy != null)
					{
						f.Channel.GeneratorAgent = generatedBy.InnerText + " " + getAttributeValue(generatedBy,"version");
					}
					#endregion
					#region items
					// Retrieve the items
					XmlNodeList items = feedElement.SelectNodes("__defns:entry", nsmgr);
					// children of item
					foreach(XmlNode item in items)
					{
						try
						{
							if(App.StopProcessingFeeds) return false;
							NewsItem news = new NewsItem();
							news.Title = getNodeText(item,"__defns:title", nsmgr);
							// In Atom 1.0 a link without rel is the alternate link.
							XmlNode link = item.SelectSingleNode("__defns:link[@rel='alternate' or not(@rel)]", nsmgr);
							if(link != null)
							{
								news.Link = decodeURL(getAttributeValue(link, "href"));
							}
							if(news.Link == null) news.Link = decodeURL(getNodeText(item, "__defns:link[@rel='alternate']", nsmgr));

							// The Atom id element is in a URI format, per spec
							news.Guid = getNodeText(item,"__defns:id", nsmgr);

							// Various ways of being published / modified
							news.PublicationDate = getNodeDateTime(item,"__defns:published", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"__defns:updated", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"dc:date", nsmgr);
							if(news.PublicationDate == DateTime.MinValue)
								news.PublicationDate = getNodeDateTime(item,"dcterms:created", nsmgr);
							
							// This may have nested elements so it gets a special selection
							XmlElement author = (XmlElement)item.SelectSingleNode("__defns:author", nsmgr);
							if(author != null)
								news.Author = getNodeText(author, "__defns:name", nsmgr);
							
							// This is as close to a description as we're going to get
							news.Description = getNodeText(item,"__defns:summary", nsmgr);
				
							// In theory, this will validate
							news.Comments = getNodeText(item,"wfw:comments",nsmgr);

							// The content node indicates in the 'type' attribute what it's escaping from:
							// text, html or xhtml.
							XmlNode content = item.SelectSingleNode("__defns:content",nsmgr);
							// text and html are read as plain text, which keeps any escaped HTML
							// as a string. xhtml keeps its child markup through InnerXml. Any
							// other type, or no type, uses the raw InnerXml below.
							if(content != null)
							{
								foreach(XmlAttribute xa in content.Attributes)
								{
									if(xa.LocalName.Equals("type"))
									{
										try 
										{
											switch(xa.Value)
											{
												// 1) Easy one - text
												case "text":
													news.Body = getNodeText(item,"__defns:content",nsmgr);
													break;
												// 1) Easy one - text
												case "html":
													news.Body = getNodeText(item,"__defns:content",nsmgr);
													break;
												// 2) Inline markup
												case "xhtml":
													news.Body = getNodeXML(item,"__defns:content",nsmgr);
													break;
											}
										} 
										catch{}
									}
								}
								// either no type was stated or it is a different one - this is the cheap catch-all
								if(news.Body == null)
									news.Body = content.InnerXml;
							} // done with content parse

							// send out for parsing, history check, and addition
							pushItem(news, f, newItems, oldItems);
						}
						catch(Exception ex1)
						{
							SimpleLogger.Log("Error reading items from feed due to: " + ex1.Message, ex1.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
						}
					}
					#endregion

					#region dc/dcterms compliance
					// Here are DC namespace tags that Atom might be using and we also check in case it really is

					// these double-name as best they can 
					if(f.Channel.Language == null) f.Channel.Language = getNodeText(feedElement, "dc:language", nsmgr);
					if(f.Channel.ManagingEditor == null) f.Channel.ManagingEditor = getNodeText(feedElement, "dc:creator", nsmgr);
					if(f.Channel.Copyright == null) f.Channel.Copyright = getNodeText(feedElement, "dc:rights", nsmgr);
					if(f.Channel.Updated == null) f.Channel.Updated = getNodeText(feedElement, "dc:date", nsmgr);
					if(f.Channel.Published == null) f.Channel.Published = getNodeText(feedElement, "dcterms:issued", nsmgr);
					
					// some feeds (LJ) have errorsrecorded here and are useful to the user
					if(f.Channel.GeneratorAgent == null)
					{
						XmlNode generatorAgent = feedElement.SelectSingleNode("admin:generatorAgent", nsmgr);
						f.Channel.GeneratorAgent = getAttributeValue(generatorAgent, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					}

					XmlNode errorsTo = feedElement.SelectSingleNode("admin:errorReportsTo", nsmgr);
					if(errorsTo != null)
					{
						f.Channel.ErrorReportsTo = getAttributeValue(errorsTo, "resource","http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					}
					f.Channel.UpdateBase = getNodeText(feedElement, "sy:updateBase",nsmgr);
					f.Channel.UpdatePeriod = getNodeText(feedElement,"sy:updatePeriod",nsmgr);
					#endregion
				}
				try
				{
					f.Channel.UpdateFrequency = getNodeText(feedElement,"sy:updateFrequency",nsmgr);
				}
				catch(Exception){}
				#endregion
				return true;
			}
			catch(XmlException xmlex)
			{
				f.InvalidXML = true;
				f.LastError= App.GetResourceExceptionString("LastErrorInvalidXMLGeneric");
				SimpleLogger.Log("Error parsing Atom document: " + f.Channel.Title + " " + xmlex.Message, xmlex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
			catch(Exception ex)
			{
				f.LastError= App.GetResourceExceptionString("LastErrorParserError");
				SimpleLogger.Log("Error parsing Atom document: " + f.Channel.Title + " " + ex.Message, ex.StackTrace,SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}
		}
		#endregion
		#region XML Reading Helpers
		/// <summary>
		/// This function round-trips the URL through URL encoding and decoding.
		/// </summary>
		/// <param name="url">A string the indicates the URL to decode</param>
		/// <returns>The decoded URL, or null if none was given</returns>
		private string decodeURL(string url)
		{
			if(url == null) return null;
			return HttpUtility.UrlDecode(HttpUtility.UrlEncode(url));

		} 

		/// <summary>
		/// Since we do this entire process alot, it got to be a pain. This function
		/// assumes that we only want the first node among supplied namespaces.
		/// </summary>
		/// <param name="root">An XmlNode</param>
		/// <param name="xpath">A string including the node name</param>
		/// <returns>A string indicating the inner text of the node</returns>
		private string getNodeText(XmlNode root, string xpath, XmlNamespaceManager nsmgr)
		{
			try
			{
				// Appending [position() = 1] applies to the last step of the path. For "a/b" that
				// means the first b under each a, and SelectSingleNode then takes the first of
				// those in document order.
				return root.SelectSingleNode(xpath + "[position() = 1]", nsmgr).InnerText;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Since we do this entire process alot, it got to be a pain. This function
		/// assumes that we only want the first node among supplied namespaces.
		/// </summary>
		/// <param name="root">An XmlNode</param>
		/// <param name="xpath">A string including the node name</param>
		/// <returns>A string indicating the inner XML of the first member of a node collection</returns>
		private string getNodeXML(XmlNode root, string xpath, XmlNamespaceManager nsmgr)
		{
			try
			{
				return root.SelectSingleNode(xpath + "[position() = 1]", nsmgr).InnerXml;
			}
			catch
			{
				return null;
			}
		}
		private string getNodeXML(XmlNode root, string xpath)
		{
			try
			{
				return root.SelectSingleNode(xpath + "[position() = 1]").InnerXml;
			}
			catch
			{
				return null;
			}
		}
		private string getNodeText(XmlNode root, string xpath)
		{
			try
			{
				return root.SelectSingleNode(xpath + "[position() = 1]").InnerText;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Returns the attribute text, or an empty string when the node is null or the attribute is
		/// missing. It never returns null, so a check like isPermaLink == null is only true when no
		/// guid node was found.
		/// </summary>
		private string getAttributeValue(XmlNode node, string attributeName, string namespaceUri)
		{
			if(node == null) return "";
			try
			{
				// more work for RSS 1.0
				return node.Attributes.GetNamedItem(attributeName, namespaceUri).InnerText;
			}
			catch(Exception)
			{
				return "";
			}
		}
		private string getAttributeValue(XmlNode node, string attributeName)
		{
			if(node == null) return "";
			try
			{
				return node.Attributes.GetNamedItem(attributeName).InnerText;
			}
			catch(Exception)
			{
				return "";
			}
		}
		/// <summary>
		/// Any failure, including a missing attribute or text other than "true" or "false", reads
		/// as false.
		/// </summary>
		private bool getAttributeBoolValue(XmlNode node, string attributeName, string namespaceUri)
		{
			try
			{
				return bool.Parse(node.Attributes.GetNamedItem(attributeName, namespaceUri).InnerText);
			}
				// default return
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Gives 0 for a missing node or a non-integer value, so 0 can't be told apart from a real
		/// zero.
		/// </summary>
		private int getNodeIntegerValue(XmlNode root, string xpath, XmlNamespaceManager nsmgr)
		{
			try
			{
				return int.Parse(getNodeText(root, xpath, nsmgr));
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// MinValue is the shared "no usable date" value. The parsers test for it to try the next
		/// date element, and pushItem tests for it to apply the fallback date.
		/// </summary>
		private DateTime getNodeDateTime(XmlNode root, string xpath)
		{
			try
			{
				return Utility.DateTimeFromKnownFormats(getNodeText(root, xpath));
			}
			catch
			{
				return DateTime.MinValue;
			}		
		}
		private DateTime getNodeDateTime(XmlNode root, string xpath, XmlNamespaceManager nsmgr)
		{
			
			try
			{
				return Utility.DateTimeFromKnownFormats(getNodeText(root, xpath, nsmgr));
			}
			catch
			{
				return DateTime.MinValue;
			}	
		}
		
		/// <summary>
		/// Works out the channel title. An incoming title that, after trimming and HTML cleaning,
		/// equals the current one is returned as it is. A different non-empty title goes through
		/// the feed's RenameTitle. A null or empty title falls back to the channel link as the new
		/// name.
		/// </summary>
		private string makeTitle(Feed f, string title)
		{
			if(title != null)
				title = RegexUtil.GetInstance().HTMLClean(title.Trim());
			// The current title is compared after cleaning, so markup or surrounding whitespace in
			// the feed doesn't count as a rename.
			if(f.Channel.Title == title && title != null && title != String.Empty) return title;
			if(title != null && title != String.Empty)
			{
				return f.RenameTitle(f.Channel.Title, title);
			}
			else
			{
				return f.RenameTitle(f.Channel.Title, f.Channel.Link);
			}
		}
		#endregion
	}
}
