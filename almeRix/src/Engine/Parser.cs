using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Web;

using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Util;

namespace almeRix.Engine
{
    sealed class Parser
    {

        public static void Parse(System.IO.Stream sm, Feed f, Stack newItems,
             ItemHistory oldItems)
        {
            // The whole stream is read into memory here, so every later XPath query runs against
            // this one document.
            XPathDocument document = new XPathDocument(sm);
            XPathNavigator navigator = document.CreateNavigator();

            // Move to the root of the XML document
            navigator.MoveToRoot();

            // Move to the first child, which should be an RDF, RSS, or feed element
            navigator.MoveToFirstChild();

            // The version attribute is read before the loop below moves on to the root element. If
            // the first child is not that element, for example a comment or processing
            // instruction, the version is taken from that node instead.
            string version = navigator.GetAttribute("version", "");

            // Find the root element
            while (navigator.NodeType != XPathNodeType.Element && navigator.MoveToNext())
            {
            }

            // The tag name, with its prefix, picks the format. An RDF root that uses another
            // prefix for the RDF namespace falls through to the error branch.
            switch (navigator.Name)
            {
                case "rdf:RDF":
                    f.RSSVersion = "RSS " + version + " (RDF)";
                    GetRDFData(navigator, f, newItems, oldItems);
                    break;
                case "rss":
                    f.RSSVersion = "RSS " + version;
                    GetRSSData(navigator, f, newItems, oldItems);
                    break;
                case "feed":
                    f.RSSVersion = "Atom " + version;
                    GetAtomData(navigator, f, newItems, oldItems);
                    break;
                case "scriptingNews":
                    f.RSSVersion = "Scripting News";
                    GetScriptingNewsData(navigator, f, newItems, oldItems);
                    break;
                // RSSVersion is set to "Unknown" before the throw, so the feed still records why
                // parsing failed.
                default:
                    f.RSSVersion = "Unknown";
                    throw new ApplicationException("RssFeed only works with RDF or RSS feeds.");
            }
        }

        /// <summary>
        /// Runs the history lookup using the feed's own comparison switches. The result decides
        /// whether the item is pushed and whether the caller's loop keeps reading.
        /// </summary>
        static bool addFeedItem(Stack newItems, NewsItem itm, ItemHistory oldItems,
            Feed f)
        {
            if (oldItems.Contains(itm, f.CheckTitle, f.CheckDescriptionChanged,
                f.CheckGuid, f.CompareStrict))
            {
                return false;
            }

            newItems.Push(itm);
            return true;
        }

        /// <summary>
        /// Joins the hour values into one comma-separated string. Three hour elements holding 1, 2
        /// and 3 give "1,2,3". This returns null, never an empty string, when the iterator is null
        /// or empty, or when reading it throws.
        /// </summary>
        static string getSkipHours(XPathNodeIterator hours)
        {
            try
            {
                if (hours == null)
                {
                    return null;
                }

                if (hours.Count == 0)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();

                while (hours.MoveNext())
                {
                    sb.Append(hours.Current.Value); 
                    // CurrentPosition starts at 1, so the comma is left off only after the last
                    // node.
                    if (hours.CurrentPosition < hours.Count)
                        sb.Append(",");
                }
                return sb.ToString();

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Works the same way as getSkipHours. For example, Saturday and Sunday give
        /// "Saturday,Sunday", and a null or empty iterator gives null.
        /// </summary>
        static string getSkipDays(XPathNodeIterator days)
        {
            try
            {
                if (days == null)
                {
                    return null;
                }

                if (days.Count == 0)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();

                while (days.MoveNext())
                {
                    sb.Append(days.Current.Value);
                    // Positions start at 1, so no comma is added after the final day.
                    if (days.CurrentPosition < days.Count)
                        sb.Append(",");
                }
                return sb.ToString(); 
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Settles Link and Guid for an item from its guid element. guidNav may be null when the
        /// item has no guid.
        /// </summary>
        static void GuidStuff(NewsItem entry, XPathNavigator guidNav)
        {
            string isPermalink = null;

            if (guidNav != null)
            {
                // isPermaLink is looked up without a namespace when the guid element has none, and
                // in the RDF namespace otherwise. It stays null when the element has no
                // attributes.
                if (guidNav.HasAttributes)
                    if (string.IsNullOrEmpty(guidNav.NamespaceURI))
                        isPermalink = guidNav.GetAttribute("isPermaLink", "");
                    else
                        isPermalink = guidNav.GetAttribute("isPermaLink", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            }

            // An item without a guid borrows its link, so there is always something to use as an
            // identity when a link exists.
            if (string.IsNullOrEmpty(entry.Guid))
                entry.Guid = entry.Link;

            // A missing isPermaLink counts the same as "true", compared without regard to case. In
            // either case the guid replaces the link. Only an explicit other value keeps the
            // original link.
            if (isPermalink == null || String.Compare(isPermalink, "true", true) == 0)
                if (entry.Guid != null)
                    entry.Link = entry.Guid;

            // Both values go through the same URL normalisation, so history comparisons see them
            // in one form.
            entry.Link = decodeURL(entry.Link);
            entry.Guid = decodeURL(entry.Guid);
        }

        /// <summary>
        /// Null passes through unchanged. Other values make one round trip through URL encoding and
        /// then decoding.
        /// </summary>
        static string decodeURL(string url)
        {
            if (url == null)
                return null;
            else
                return HttpUtility.UrlDecode(HttpUtility.UrlEncode(url));
        }

        /// <summary>
        /// Normalises a parsed item and fills gaps from the channel. It is split into two try
        /// blocks so that a failure in the first part still lets the publication date fallback run.
        /// </summary>
        static void cleanNewsItem(NewsItem news, Feed f)
        {
            try
            {

                // Returning here skips the date step as well, because news or f would be
                // dereferenced there.
                if (news == null || f == null) return;

                // let's use the body first as the description instead
                if (!string.IsNullOrEmpty(news.Body))
                {
                    // The body takes priority, so when it is set, any description read from the
                    // feed is thrown away.
                    news.Description = news.Body.Trim();
                }

                if (!string.IsNullOrEmpty(news.Description))
                {
                    news.Description = RegexUtil.GetInstance().SafeHTML(news.Description).Trim();
                }

                if (news.Title != null)
                {

                    // The title is stripped of HTML before the empty check below, so a title made
                    // only of markup counts as empty.
                    news.Title = RegexUtil.GetInstance().HTMLClean(news.Title).Trim(); // be sure...

                }
                //now lets get the title from the description (first few words)
                if (string.IsNullOrEmpty(news.Title) && news.Description != null)
                {
                    
                    try
                    {
                        // The title is taken from the first words of the cleaned description.
                        // Split with a count of 8 gives at most 8 parts, with the rest of the text
                        // in the last one, and that last part is dropped. So "one two three"
                        // becomes "one two...". A single word gives just "...".
                        string description = RegexUtil.GetInstance().HTMLClean(news.Description); //clean it
                        string[] words = description.Split(" ".ToCharArray(),8);
                        news.Title = string.Join(" ",words,0,words.Length-1) + "...";
                    }
                    catch { }
                }

                // An item with no title, link or guid cannot be identified. The feed is flagged as
                // invalid and shown with the error icon, and the channel, author and category
                // steps below are skipped for this item.
                if (news.Title == null && news.Link == null && news.Guid == null)
                {
                    f.LastError = App.GetResourceExceptionString("LastErrorEmptyItems");
                    f.InvalidXML = true;
                    f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusRSSError");
                    f.FeedIcon = (int)almeRix.UI.FeedIcons.Error;
                    return;
                }



                // Titles end up on a single line with runs of spaces compressed. Titles longer
                // than 255 characters are cut down to their first 254.
                if (!string.IsNullOrEmpty(news.Title))
                {
                    news.Title = RegexUtil.GetInstance().StripNewLines(news.Title).Trim();
                    news.Title = RegexUtil.GetInstance().CompressSpaces(news.Title);
                    if (news.Title.Length > 255)
                        news.Title = news.Title.Substring(0, 254);
                }

                news.Channel = f.Channel.Title;

                // The author falls back first to the channel's managing editor, then to its
                // publisher, and only while it is still empty.
                if (string.IsNullOrEmpty(news.Author))
                {
                    // use managing editor for author
                    if (!string.IsNullOrEmpty(f.Channel.ManagingEditor))
                        news.Author = f.Channel.ManagingEditor;
                }
                if (string.IsNullOrEmpty(news.Author))
                {
                    // if still not set, and no managing editor, then use the publisher
                    if (!string.IsNullOrEmpty(f.Channel.Publisher))
                        news.Author = f.Channel.Publisher;
                }

                news.Category = f.Category;
                news.Encoding = f.Encoding;

                // if news is published in the future (most probably GMT issue - let's make it now)
                if (news.PublicationDate > DateTime.Now)
                    news.PublicationDate = DateTime.Now;

            }
            catch (Exception ex)
            {
                // The exception is logged and then swallowed, so one bad item does not stop the
                // rest of the feed.
                SimpleLogger.Log("Error populating news item '" + f.Channel.Title + "' (" + f.Channel.Link + ") due to: " + ex.Message,
                    ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }  //intentional.. 

            // This only does anything when no date was set at all. The per-format parsers usually
            // set DateTime.Today when the date is missing or cannot be read.
            try
            {
                // If there's no publication time in the news item itself...
                if (news.PublicationDate == DateTime.MinValue)
                {
                    // ...use the published time of the channel.
                    if (!string.IsNullOrEmpty(f.Channel.Published))
                    {
                        try
                        {
                            // The channel's published text is used when the item has no date of
                            // its own. If it cannot be parsed, the current UTC time is used.
                            news.PublicationDate = Utility.DateTimeFromKnownFormats(f.Channel.Published);
                        }
                        catch (Exception ex)
                        {
                            news.PublicationDate = DateTime.UtcNow;
                        }
                    }
                    else
                        news.PublicationDate = DateTime.UtcNow;
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't calculate publication time due to: " + ex.Message,
                    ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Checks one item against the history. An item the history does not contain is pushed, and
        /// one it does contain is added to it. Any exception is logged as a warning and the item is
        /// neither pushed nor added.
        /// </summary>
        static void checkHistory(NewsItem news, Feed f, Stack newItems,
            ItemHistory oldItems)
        {
            try
            {
                if (oldItems == null)
                {
                    // When the caller passes no history, one is created from the feed key. The
                    // null check after a constructor cannot be true.
                    oldItems = new ItemHistory(f.Key);

                    if (oldItems == null)
                    {
                        newItems.Push(news);
                        return;
                    }
                }

                if (!oldItems.Contains(news, f.CheckTitle, f.CheckDescriptionChanged,
                    f.CheckGuid, f.CompareStrict))
                {
                    newItems.Push(news);
                }
                else
                {
                    oldItems.Add(news);
                }
            }
            catch (Exception e)
            {
                //If the history's for some reason already got an entry for this item
                //an exception might be thrown. I want to see these in the 
                //log file, though.

                SimpleLogger.Log("Couldn't process item for feed '" + f.Channel.Link +
                    "' due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
            }
        }

        /// <summary>
        /// Reads an RSS 0.9x/2.0 document. Items are read only from the first channel.
        /// </summary>
        static void GetRSSData(XPathNavigator xpNav, Feed f, Stack newItems,
            ItemHistory oldItems)
        {
            // Test to see if we need to get the feed...
            if (!string.IsNullOrEmpty(f.Channel.Updated))
            {
                // A cheap check that runs only when an earlier run recorded an update time. A stub
                // built from the first item's guid, link and title is compared with the history,
                // and a match ends parsing before any channel data is touched.
                NewsItem firstItem = new NewsItem();
                firstItem.Guid = (string)XPathCache.Evaluate("string(/rss/channel[1]/item[1]/guid/text())", xpNav);
                firstItem.Link = (string)XPathCache.Evaluate("string(/rss/channel[1]/item[1]/link/text())", xpNav);
                firstItem.Title = (string)XPathCache.Evaluate("string(/rss/channel[1]/item[1]/title/text())", xpNav);

                if (oldItems.Contains(firstItem, f.CheckTitle, f.CheckDescriptionChanged,
                    f.CheckGuid, f.CompareStrict))
                    return;
            }

            // Create a namespace resolver for this document
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xpNav.NameTable);
            // These prefixes are used only by the queries that are given nsMgr. Plain RSS elements
            // are matched with no namespace.
            nsMgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            nsMgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
            nsMgr.AddNamespace("admin", "http://webns.net/mvcb/");
            nsMgr.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            nsMgr.AddNamespace("__defns", "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace(string.Empty, "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace("rss", "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace("dcterms", "http://purl.org/dc/terms/");
            nsMgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");
            nsMgr.AddNamespace("body", "http://www.w3.org/1999/xhtml");

            // Select all of the item nodes
            XPathNodeIterator it = XPathCache.Select("/rss/channel[1]/item", xpNav);

            // Select returns an iterator even when nothing matches, so an RSS document with no
            // items reaches the loop and simply produces none.
            if (it == null)
                throw new FormatException("RSS feed is not in expected format.  See http://blogs.law.harvard.edu/tech/rss" +
                    " for the specification.");

            // This overwrites the "RSS " + version value that Parse set.
            f.RSSVersion = "RSS 2.0";
            f.Channel.Title = (string)XPathCache.Evaluate("string(/rss/channel[1]/title/text())", xpNav);
            f.Channel.Description = RegexUtil.GetInstance().SafeHTML((string)XPathCache.Evaluate("string(/rss/channel[1]/description/text())", xpNav));
            f.Channel.Language = (string)XPathCache.Evaluate("string(/rss/channel[1]/language/text())", xpNav);
            f.Channel.Published = (string)XPathCache.Evaluate("string(/rss/channel[1]/pubDate/text())", xpNav);
            f.Channel.Updated = (string)XPathCache.Evaluate("string(/rss/channel[1]/lastBuildDate/text())", xpNav);
            f.Channel.ManagingEditor = (string)XPathCache.Evaluate("string(/rss/channel[1]/managingEditor/text())", xpNav);
            f.Channel.Webmaster = (string)XPathCache.Evaluate("string(/rss/channel[1]/webMaster/text())", xpNav);
            f.Channel.Copyright = (string)XPathCache.Evaluate("string(/rss/channel[1]/copyright/text())", xpNav);
            f.Channel.TTL = (string)XPathCache.Evaluate("string(/rss/channel[1]/ttl/text())", xpNav);
            f.Channel.Title = (string)XPathCache.Evaluate("string(/rss/channel[1]/title/text())", xpNav);

            // Dublin core stuff...
            if (string.IsNullOrEmpty(f.Channel.ManagingEditor))
                f.Channel.ManagingEditor = (string)XPathCache.Evaluate("string(/rss/channel[1]/dc:creator/text())", xpNav, nsMgr);
            // The Dublin Core values fill only the fields that are still empty. Because the fields
            // are read just above, a core RSS element always wins over its dc or dcterms
            // equivalent.
            if (string.IsNullOrEmpty(f.Channel.Copyright))
                f.Channel.Copyright = (string)XPathCache.Evaluate("string(/rss/channel[1]/dc:rights/text())", xpNav, nsMgr);
            // For Updated, the order is lastBuildDate, then dc:date, then dcterms:modified.
            if (string.IsNullOrEmpty(f.Channel.Updated))
                f.Channel.Updated = (string)XPathCache.Evaluate("string(/rss/channel[1]/dc:date/text())", xpNav, nsMgr);

            if (string.IsNullOrEmpty(f.Channel.Publisher))
                f.Channel.Publisher = (string)XPathCache.Evaluate("string(/rss/channel[1]/dc:publisher/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Published))
                f.Channel.Published = (string)XPathCache.Evaluate("string(/rss/channel[1]/dcterms:issued/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Updated))
                f.Channel.Updated = (string)XPathCache.Evaluate("string(/rss/channel[1]/dcterms:modified/text())", xpNav, nsMgr);

            // SkipHours and SkipDays are null, not empty, when the channel lists none.
            XPathNodeIterator hour = XPathCache.Select("/rss/channel[1]/skipHours/hour", xpNav);
            f.Channel.SkipHours = getSkipHours(hour);

            XPathNodeIterator day = XPathCache.Select("/rss/channel[1]/skipDays/day", xpNav);
            f.Channel.SkipDays = getSkipDays(day); 


            // All image fields are strings exactly as they appear in the feed, and an absent
            // element gives an empty string.
            f.Channel.Image.Url = (string)XPathCache.Evaluate("string(/rss/channel[1]/image/url/text())", xpNav);
            f.Channel.Image.Title = (string)XPathCache.Evaluate("string(/rss/channel[1]/image/title/text())", xpNav);
            f.Channel.Image.Link = (string)XPathCache.Evaluate("string(/rss/channel[1]/image/link/text())", xpNav);
            f.Channel.Image.Width = (string)XPathCache.Evaluate("string(/rss/channel[1]/image/width/text())", xpNav);
            f.Channel.Image.Height = (string)XPathCache.Evaluate("string(/rss/channel[1]/image/height/text())", xpNav);
            f.Channel.Image.Description = (string)XPathCache.Evaluate("string(/rss/channel[1]/image/description/text())", xpNav);

            while (it.MoveNext())
            {
                NewsItem entry = new NewsItem();

                // Standard RSS Fields
                entry.Title = (string)(XPathCache.Evaluate("string(title/text())", it.Current));
                // string() on a missing element gives an empty string, not null, so later checks
                // use IsNullOrEmpty.
                entry.Link = (string)(XPathCache.Evaluate("string(link/text())", it.Current));
                entry.Guid = (string)(XPathCache.Evaluate("string(guid/text())", it.Current));
                // This is the raw guid node, not its text, so GuidStuff can read isPermaLink. It
                // is null when the item has no guid.
                XPathNavigator guid = it.Current.SelectSingleNode("guid");

                GuidStuff(entry, guid);

                // Additional modules
                entry.Body = (string)(XPathCache.Evaluate("string(body:body)", it.Current, nsMgr));
                // The body comes from an XHTML body element first, then from content:encoded.
                if (string.IsNullOrEmpty(entry.Body)) entry.Body = (string)(XPathCache.Evaluate("string(content:encoded/text())", it.Current, nsMgr));

                // Description will only be set here if the body wasn't
                if (string.IsNullOrEmpty(entry.Body))
                    entry.Description = (string)(XPathCache.Evaluate("string(description/text())", it.Current));
                entry.Author = (string)(XPathCache.Evaluate("string(author/text())", it.Current));
                entry.Category = (string)(XPathCache.Evaluate("string(category/text())", it.Current));

                string pubTime = (string)(XPathCache.Evaluate("string(pubDate/text())", it.Current));

                // dc:date is the fallback when pubDate is missing.
                if (string.IsNullOrEmpty(pubTime))
                {
                    pubTime = (string)(XPathCache.Evaluate("string(dc:date/text())", it.Current, nsMgr));
                }

                DateTime time = DateTime.MinValue;
             
            
                        try
                        {
                            // A missing or unparsable date becomes local midnight today, so the
                            // date fallback in cleanNewsItem does not apply to these items.
                            if (!string.IsNullOrEmpty(pubTime))
                                entry.PublicationDate = Utility.DateTimeFromKnownFormats(pubTime);
                            else
                                entry.PublicationDate = DateTime.Today;
                        }
                        catch
                        {
                            entry.PublicationDate = DateTime.Today;
                        }
                   
             

                cleanNewsItem(entry, f);

                // The loop stops at the first item for which addFeedItem returns false, and later
                // items in the document are not examined.
                if (!addFeedItem(newItems, entry, oldItems, f))
                    break;
            }
        }

        /// <summary>
        /// Reads an RSS 1.0 (RDF) document. Channel fields are read from defNS:channel, and items
        /// are read as direct children of the RDF root.
        /// </summary>
        static void GetRDFData(XPathNavigator xpNav, Feed f,
            Stack newItems, ItemHistory oldItems)
        {
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xpNav.NameTable);
            // The RSS 1.0 namespace is given a prefix because XPath 1.0 cannot match a default
            // namespace without one.
            nsMgr.AddNamespace("defNS", "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");

            // The same first-item shortcut as for RSS: a history match stops parsing early.
            if (!string.IsNullOrEmpty(f.Channel.Updated))
            {
                NewsItem firstItem = new NewsItem();

                firstItem.Guid = (string)XPathCache.Evaluate(
                    "string(/rdf:RDF/defNS:channel[1]/defNS:item[1]/defNS:guid/text())", xpNav, nsMgr);
                firstItem.Link = (string)XPathCache.Evaluate(
                    "string(/rdf:RDF/defNS:channel[1]/defNS:item[1]/defNS:link/text())", xpNav, nsMgr);
                firstItem.Title = (string)XPathCache.Evaluate(
                    "string(/rdf:RDF/defNS:channel[1]/defNS:item[1]/defNS:title/text())", xpNav, nsMgr);

                if (oldItems.Contains(firstItem, f.CheckTitle, f.CheckDescriptionChanged,
                    f.CheckGuid, f.CompareStrict))
                    return;
            }

            // Get a list of all item nodes
            nsMgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");
            nsMgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            nsMgr.AddNamespace("dcterms", "http://purl.org/dc/terms/");
            XPathNodeIterator il = XPathCache.Select("/rdf:RDF/defNS:item", xpNav, nsMgr);

            // An empty result is still an iterator, so this throw only catches a null return.
            if (il == null)
                throw new FormatException("RDF feed is not in expected format.  See http://web.resource.org/rss/1.0/spec" +
                    " for the specification.");

            // This overwrites the version text that Parse set.
            f.Channel.Title = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:title/text())", xpNav, nsMgr);
            f.RSSVersion = "RSS 1.0/RDF";

            f.Channel.Language = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dc:language/text())", xpNav, nsMgr);

            // Dublin core stuff...
            if (string.IsNullOrEmpty(f.Channel.ManagingEditor))
                f.Channel.ManagingEditor = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dc:creator/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Copyright))
                f.Channel.Copyright = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dc:rights/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Updated))
                f.Channel.Updated = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dc:date/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Publisher))
                f.Channel.Publisher = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dc:publisher/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Published))
                f.Channel.Published = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dcterms:issued/text())", xpNav, nsMgr);
            if (string.IsNullOrEmpty(f.Channel.Updated))
                f.Channel.Updated = (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/dcterms:modified/text())", xpNav, nsMgr);


            // hour and day have no prefix, so they match only hour and day elements in no
            // namespace under the defNS parents.
            XPathNodeIterator hour = XPathCache.Select("/rdf:RDF/defNS:channel[1]/defNS:skipHours/hour", xpNav, nsMgr);
            f.Channel.SkipHours = getSkipHours(hour);

            XPathNodeIterator day = XPathCache.Select("/rdf:RDF/defNS:channel[1]/defNS:skipDays/day", xpNav, nsMgr);
            f.Channel.SkipDays = getSkipDays(day);


            // Channel Image
            f.Channel.Image.Url =
                (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:image/defNS:url/text())", xpNav, nsMgr);
            f.Channel.Image.Title =
                (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:image/defNS:title/text())", xpNav, nsMgr);
            f.Channel.Image.Link =
                (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:image/defNS:link/text())", xpNav, nsMgr);
            f.Channel.Image.Width =
                (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:image/defNS:width/text())", xpNav, nsMgr);
            f.Channel.Image.Height =
                (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:image/defNS:height/text())", xpNav, nsMgr);
            f.Channel.Image.Description =
                (string)XPathCache.Evaluate("string(/rdf:RDF/defNS:channel[1]/defNS:image/defNS:description/text())",
                xpNav, nsMgr);

            // The same gap rules as RSS apply: a missing or bad date becomes today, and the first
            // item for which addFeedItem returns false stops the loop.
            while (il.MoveNext())
            {
                NewsItem entry = new NewsItem();
                entry.Title = (string)(XPathCache.Evaluate("string(defNS:title/text())", il.Current, nsMgr));
                entry.Link = (string)(XPathCache.Evaluate("string(defNS:link/text())", il.Current, nsMgr));
                entry.Guid = (string)(XPathCache.Evaluate("string(defNS:guid/text())", il.Current, nsMgr));
                // The guid is looked up without a prefix, so here it matches only a guid element
                // in no namespace. GuidStuff gets null when the guid is in the RSS 1.0 namespace.
                XPathNavigator guid = il.Current.SelectSingleNode("guid");

                GuidStuff(entry, guid);
                // In RDF the description is stored as the body, with content:encoded as the
                // fallback. cleanNewsItem then copies the body into Description.
                entry.Body = (string)(XPathCache.Evaluate("string(defNS:description/text())", il.Current, nsMgr));
                if (string.IsNullOrEmpty(entry.Body)) entry.Body = (string)(XPathCache.Evaluate("string(content:encoded/text())", il.Current, nsMgr));
               
                entry.Author = (string)(XPathCache.Evaluate("string(defNS:author/text())", il.Current, nsMgr));
                entry.Category = (string)(XPathCache.Evaluate("string(defNS:category/text())", il.Current, nsMgr));

                string pubTime =
                    (string)(XPathCache.Evaluate("string(defNS:pubDate/text())", il.Current, nsMgr));

                DateTime time = DateTime.MinValue;

                try
                {
                    if (!string.IsNullOrEmpty(pubTime))
                        entry.PublicationDate = Utility.DateTimeFromKnownFormats(pubTime);
                    else
                        entry.PublicationDate = DateTime.Today;
                }
                catch
                {
                    entry.PublicationDate = DateTime.Today;
                }

                cleanNewsItem(entry, f);

                if (!addFeedItem(newItems, entry, oldItems, f))
                    break;
            }
        }

        /// <summary>
        /// Reads Atom 0.3 or 1.0. The version is decided by the root element's namespace URI, and
        /// "atom" is bound to that namespace.
        /// </summary>
        static void GetAtomData(XPathNavigator xpNav, Feed f, Stack newItems, ItemHistory oldItems)
        {
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xpNav.NameTable);

            // If the root uses neither namespace, "atom" stays unbound, and the queries with that
            // prefix below throw.
            if (xpNav.NamespaceURI == "http://purl.org/atom/ns#")
            {
                f.RSSVersion = "Atom 0.3";
                nsMgr.AddNamespace("atom", "http://purl.org/atom/ns#");
            }

            if (xpNav.NamespaceURI == "http://www.w3.org/2005/Atom")
            {
                f.RSSVersion = "Atom 1.0";
                nsMgr.AddNamespace("atom", "http://www.w3.org/2005/Atom");
            }


            // The same first-item history shortcut as for the other formats. The guid goes through
            // decodeURL so it is in the same form as the stored items.
            if (!string.IsNullOrEmpty(f.Channel.Updated))
            {
                NewsItem firstItem = new NewsItem();

                firstItem.Title = (string)XPathCache.Evaluate(
                    "string(/atom:rss/atom:feed[1]/atom:entry[1]/atom:title/text())", xpNav, nsMgr);
                firstItem.Link = (string)XPathCache.Evaluate(
                    "string(/atom:rss/atom:feed[1]/atom:entry[1]/atom:link[@rel='alternate']/@href)", xpNav, nsMgr);
                firstItem.Guid = decodeURL((string)XPathCache.Evaluate(
                    "string(/atom:rss/atom:feed[1]/atom:entry[1]/atom:id/text())", xpNav, nsMgr));



                if (oldItems.Contains(firstItem, f.CheckTitle, f.CheckDescriptionChanged,
                    f.CheckGuid, f.CompareStrict))
                    return;
            }

            nsMgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            nsMgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
            nsMgr.AddNamespace("admin", "http://webns.net/mvcb/");
            // Every Atom path uses the atom prefix, so this default mapping does not affect them.
            nsMgr.AddNamespace(string.Empty, "http://purl.org/atom/ns#");
            nsMgr.AddNamespace("body", "http://www.w3.org/1999/xhtml");
            nsMgr.AddNamespace("wfw", "http://wellformedweb.org/CommentAPI/");
            nsMgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");

            // Get a list of all item nodes
            XPathNodeIterator il = XPathCache.Select("/atom:feed/atom:entry", xpNav, nsMgr);

            if (il == null)
                throw new FormatException("RDF feed is not in expected format.  See http://web.resource.org/rss/1.0/spec" +
                    " for the specification.");

            f.Channel.Title = (string)XPathCache.Evaluate(
                "string(/atom:feed/atom:title/text())", xpNav, nsMgr);

            // The subtitle is reduced to plain text, with HTML removed and spaces trimmed.
            f.Channel.Description = RegexUtil.GetInstance().HTMLClean((string)XPathCache.Evaluate(
                "string(/atom:feed/atom:subtitle/text())", xpNav, nsMgr)).Trim();

            // When there is no title, up to the first 99 characters of the description are used. A
            // 40-character description is used whole, and a 150-character one gives 99 characters.
            if (string.IsNullOrEmpty(f.Channel.Title) && !string.IsNullOrEmpty(f.Channel.Description))
            {
                f.Channel.Title = (f.Channel.Description.Length < 100)
                ? f.Channel.Description.Substring(0, f.Channel.Description.Length)
                : f.Channel.Description.Substring(0, 99);
            }

            // tagline is the Atom 0.3 name for the feed subtitle.
            if (string.IsNullOrEmpty(f.Channel.Description))
                f.Channel.Description = RegexUtil.GetInstance().HTMLClean((string)XPathCache.Evaluate("string(/atom:feed/atom:tagline/text())",
                    xpNav, nsMgr)).Trim(); ;

            f.Channel.Published = (string)XPathCache.Evaluate("string(/atom:feed/atom:published/text())", xpNav, nsMgr);
            f.Channel.Updated = (string)XPathCache.Evaluate("string(/atom:feed/atom:updated/text())", xpNav, nsMgr);
            f.Channel.Copyright = (string)XPathCache.Evaluate("string(/atom:feed/atom:rights/text())", xpNav, nsMgr);

            f.Channel.ManagingEditor = (string)XPathCache.Evaluate(
                "string(/atom:feed/atom:author/atom:name/text())", xpNav, nsMgr);

            string authorEmail = (string)XPathCache.Evaluate(
                "string(/atom:feed/atom:author/atom:email/text())", xpNav, nsMgr);

            // With both a name and an email present, the result has the form "email (name)". An
            // email without a name is dropped.
            if (!string.IsNullOrEmpty(f.Channel.ManagingEditor) && !string.IsNullOrEmpty(authorEmail))
                f.Channel.ManagingEditor = authorEmail + " (" + f.Channel.ManagingEditor + ")";

            f.Channel.GeneratorAgent = (string)XPathCache.Evaluate(
                "string(/atom:feed/atom:generator/text())", xpNav, nsMgr);

            f.Channel.Image.Url = (string)XPathCache.Evaluate("string(/atom:feed/atom:logo/text())", xpNav, nsMgr);

            while (il.MoveNext())
            {
                if (il.Current == null)
                {
                    continue;
                }

                NewsItem entry = new NewsItem();

                entry.Title = (string)(XPathCache.Evaluate("string(atom:title/text())", il.Current, nsMgr));
                entry.Link = (string)(XPathCache.Evaluate(
                    "string(atom:link[@rel='alternate']/@href)", il.Current, nsMgr));
                entry.Guid = decodeURL((string)(XPathCache.Evaluate("string(atom:id/text())", il.Current, nsMgr)));

                string pubTime = null;
                // For Atom 0.3, the date is taken from created, then modified, then updated. Atom
                // 1.0 reads only updated. dc:date is the last fallback for both.
                if (f.RSSVersion == "Atom 0.3")
                {
                    pubTime = (string)(XPathCache.Evaluate("string(atom:created/text())", il.Current, nsMgr));
                    if (string.IsNullOrEmpty(pubTime))
                        pubTime = (string)(XPathCache.Evaluate("string(atom:modified/text())", il.Current, nsMgr));
                    if (string.IsNullOrEmpty(pubTime))
                        pubTime = (string)(XPathCache.Evaluate("string(atom:updated/text())", il.Current, nsMgr));
                }
                if (f.RSSVersion == "Atom 1.0")
                    pubTime = (string)(XPathCache.Evaluate("string(atom:updated/text())", il.Current, nsMgr));

                if (string.IsNullOrEmpty(pubTime))
                {
                    pubTime = (string)(XPathCache.Evaluate("string(dc:date/text())", il.Current, nsMgr));
                }

                DateTime time = DateTime.MinValue;
               
                    try
                    {
                        // A missing or unparsable date becomes today, the same as in the other
                        // formats.
                        if (!string.IsNullOrEmpty(pubTime))
                            entry.PublicationDate = Utility.DateTimeFromKnownFormats(pubTime);
                        else
                            entry.PublicationDate = DateTime.Today;
                    }
                    catch
                    {
                        entry.PublicationDate = DateTime.Today;
                    }
                 

                try
                {
                    // InnerXml keeps any markup inside content. When content is missing,
                    // SelectSingleNode returns null and the exception sends the code to the null
                    // branch.
                    entry.Body = il.Current.SelectSingleNode("atom:content", nsMgr).InnerXml;
                }
                catch (Exception e)
                {
                    entry.Body = null;
                }

                // summary is used only when there is no content element. An empty content element
                // gives an empty string, not null, so summary is not tried.
                if (entry.Body == null)
                {
                    try
                    {
                        entry.Body = il.Current.SelectSingleNode("atom:summary", nsMgr).InnerXml;
                    }
                    catch (Exception ex)
                    {
                    }
                }

                entry.Author = (string)(XPathCache.Evaluate("string(atom:author/atom:name/text())", il.Current, nsMgr));
                // The entry author gets the same "email (name)" form as the feed author, and only
                // when a name is present.
                if (!string.IsNullOrEmpty(entry.Author))
                {
                    authorEmail = (string)(XPathCache.Evaluate(
                        "string(atom:author/atom:email/text())", il.Current, nsMgr));
                    if (!string.IsNullOrEmpty(authorEmail))
                        entry.Author = authorEmail + " (" + entry.Author + ")";
                }

                cleanNewsItem(entry, f);

                // The first entry for which addFeedItem returns false stops reading the rest of
                // the feed.
                if (!addFeedItem(newItems, entry, oldItems, f))
                    break;
            }
        }

        /// <summary>
        /// Reads a Scripting News document. Items are taken from /scriptingNews/item, while the
        /// channel fields are queried with /rss paths.
        /// </summary>
        static void GetScriptingNewsData(XPathNavigator xpNav, Feed f,
            Stack newItems, ItemHistory oldItems)
        {
            XPathNodeIterator il = xpNav.Select("/scriptingNews/item");

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xpNav.NameTable);
            nsMgr.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            nsMgr.AddNamespace("sy", "http://purl.org/rss/1.0/modules/syndication/");
            nsMgr.AddNamespace("admin", "http://webns.net/mvcb/");
            nsMgr.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            nsMgr.AddNamespace(string.Empty, "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace("__defns", "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace("rss", "http://purl.org/rss/1.0/");
            nsMgr.AddNamespace("dcterms", "http://purl.org/dc/terms/");
            nsMgr.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");

            // The expressions are compiled once and reused for each item. Only body uses the
            // namespace context.
            XPathExpression title = xpNav.Compile("string(linetext/text())");
            XPathExpression link = xpNav.Compile("string(url/text())");
            XPathExpression guid = xpNav.Compile("string(guid/text())");
            XPathExpression description = xpNav.Compile("string(text/text())");
            XPathExpression author = xpNav.Compile("string(author/text())");
            XPathExpression category = xpNav.Compile("string(category/text())");
            XPathExpression pubDate = xpNav.Compile("string(pubDate/text())");
            XPathExpression body = xpNav.Compile("string(content:encoded/text())");
            body.SetContext(nsMgr);

            if (il == null)
                throw new FormatException("RSS feed is not in expected format.  See http://blogs.law.harvard.edu/tech/rss" +
                    " for the specification.");

            // Channel Info

            f.Channel.Title = (string)xpNav.Evaluate("string(/rss/channel[1]/title/text())");
            f.Channel.Description = RegexUtil.GetInstance().SafeHTML((string)xpNav.Evaluate("string(/rss/channel[1]/description/text())"));
            f.Channel.Language = (string)xpNav.Evaluate("string(/rss/channel[1]/language/text())");
            f.Channel.Published = (string)xpNav.Evaluate("string(/rss/channel[1]/pubDate/text())");
            f.Channel.Updated = (string)xpNav.Evaluate("string(/rss/channel[1]/lastBuildDate/text())");
            f.Channel.ManagingEditor = (string)xpNav.Evaluate("string(/rss/channel[1]/managingEditor/text())");
            f.Channel.Webmaster = (string)xpNav.Evaluate("string(/rss/channel[1]/webMaster/text())");
            f.Channel.Copyright = (string)xpNav.Evaluate("string(/rss/channel[1]/copyright/text())");
            f.Channel.TTL = (string)xpNav.Evaluate("string(/rss/channel[1]/ttl/text())");

            XPathNodeIterator hour = xpNav.Select("/rss/channel[1]/skipHours/hour");
            f.Channel.SkipHours = getSkipHours(hour);

            XPathNodeIterator day = xpNav.Select("/rss/channel[1]/skipDays/day");
            f.Channel.SkipDays = getSkipDays(day); 


            f.Channel.Image.Url = (string)xpNav.Evaluate("string(/rss/channel[1]/image/url/text())");
            f.Channel.Image.Title = (string)xpNav.Evaluate("string(/rss/channel[1]/image/title/text())");
            f.Channel.Image.Link = (string)xpNav.Evaluate("string(/rss/channel[1]/image/link/text())");
            f.Channel.Image.Width = (string)xpNav.Evaluate("string(/rss/channel[1]/image/width/text())");
            f.Channel.Image.Height = (string)xpNav.Evaluate("string(/rss/channel[1]/image/height/text())");
            f.Channel.Image.Description = (string)xpNav.Evaluate("string(/rss/channel[1]/image/description/text())");

            while (il.MoveNext())
            {
                NewsItem newsItem = new NewsItem();
                newsItem.Title = (string)il.Current.Evaluate(title);
                newsItem.Link = (string)il.Current.Evaluate(link);
                newsItem.Guid = (string)il.Current.Evaluate(guid);
                // GuidStuff runs only when the current node is itself named guid. For item nodes,
                // Link and Guid are left exactly as read.
                if (il.Current.LocalName.Equals("guid"))
                    GuidStuff(newsItem, il.Current);
                newsItem.Description = (string)il.Current.Evaluate(description);
                // The text element fills both Description and Body. cleanNewsItem then uses the
                // body version.
                newsItem.Body = (string)il.Current.Evaluate(description); // Intentional
                newsItem.Author = (string)il.Current.Evaluate(author);
                newsItem.Category = (string)il.Current.Evaluate(category);

                string pubTime = (string)il.Current.Evaluate(pubDate);
                DateTime time = DateTime.MinValue;
            
                    try
                    {
                        // Unlike the other formats, an empty date here does not set today. The
                        // item keeps whatever date NewsItem starts with until cleanNewsItem looks
                        // at it. A date that cannot be parsed becomes the current local time.
                        if (pubTime.Length > 0)
                            newsItem.PublicationDate = Utility.DateTimeFromKnownFormats(pubTime);
                    }
                    catch
                    {
                        newsItem.PublicationDate = DateTime.Now;
                    }
             

                cleanNewsItem(newsItem, f);

                // Here the method returns instead of breaking. The effect is the same, because
                // nothing follows the loop.
                if (!addFeedItem(newItems, newsItem, oldItems, f))
                    return;
            }
        }
    }
}
