/*
 * Turns a feed NewsItem into the HTML shown for it, optionally fetching the linked web page first.
 * MakeContents3 tries the fetch only when the item has a link, allows HTML download and the link
 * does not end in .pdf; a failed fetch leaves the content null. With no usable page it builds a
 * standalone document from the item's own fields. Otherwise it either returns the fetched page
 * with its relative references fixed, or builds a header block of the item's fields and passes it
 * with the page to InjectDescriptionIntoBody. The encoding is passed by reference through to the
 * fetch, so the caller sees any value the fetch sets.
 */
using System;
using System.Net;
using System.Text;
using almeRix.Feeds;
using almeRix.Util;
namespace almeRix.Outlook
{
    static class ItemsProcessor
    {
        /// <summary>
        /// Returns null for a null item and a page string otherwise, except that it returns an
        /// empty string when fixing or injecting the fetched page throws.
        /// </summary>
        internal static String MakeContents3(NewsItem news, ref String encoding)
        {
            if (news == null)
                return null;

            string content = null;
            // This is filled by the fetch through its ref argument. It can stay null when no fetch
            // ran or the fetch threw, and it is then written into BASE href and used for reference
            // fixing.
            string url = null;
            if (!String.IsNullOrEmpty(news.Link) && news.DownloadHTML)
            {
                try
                {
                    // EndsWith is case-sensitive here, so a link ending in .PDF is still fetched.
                    if (news.Link != "" && !news.Link.EndsWith(".pdf"))
                    {
                        try
                        {
                            content = Net.Getter.GetHtml(news.Link, ref encoding, ref url, 30);
                        }
                        catch (Exception exception)
                        {
                            // This failure is logged only as INFO and then swallowed, which leaves
                            // content null so the item falls back to its own text.
                            SimpleLogger.Log("Couldn't retrieve content from url: " + news.Link + " due to: " + exception.Message,
                                    exception.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                            content = null;
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    SimpleLogger.Log("Couldn't retrieve item: " + news.Link + " due to: " + ex.Message, ex.StackTrace,
                                SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            StringBuilder cont = new StringBuilder();

            #region *** HTML preprocessing ***
            // A page that contains a frameset is thrown away, which sends the item down the
            // fallback path below.
            if (content != null && RegexUtil.GetInstance().ContainsFrameset(content))
                content = null;
            #endregion

            // The fallback is a complete HTML document built from the item's fields, headed by a
            // guid comment, a BASE element and the style preferences, so relative links and
            // styling still resolve.
            if (String.IsNullOrEmpty(content))
            {
                cont.Append("<!-- guid: ");
                cont.Append(news.Guid);
                cont.Append("-->");
                cont.Append("<html><head><BASE href=\"");
                cont.Append(WebUtility.HtmlEncode(url));
                cont.Append("\"/>");
                cont.Append("<STYLE TYPE=\"text/css\">");
                cont.Append(App.Preferences.ItemStyles);
                cont.Append("</STYLE></head><body><div id=\"ivn\">");

                // The title paragraph is added here only when OL.OutlookMajorVersion() is below
                // 12, while the header block further down adds it at 12 or lower.
                if (OL.OutlookMajorVersion() < 12)
                    if (!String.IsNullOrEmpty(news.Title))
                    {
                        cont.Append("<p class=\"ivnh1\">");
                        cont.Append(WebUtility.HtmlEncode(news.Title));
                        cont.Append("</p>");
                    }
                if (!String.IsNullOrEmpty(news.Description))
                {
                    cont.Append("<p class=\"ivndescription\">");
                    // The description is appended without encoding, so its markup is rendered,
                    // whereas the title, link and comments are HTML-encoded.
                    cont.Append(news.Description);
                    cont.Append("</p>");
                }
                if (!String.IsNullOrEmpty(news.Link))
                {
                    // Setting target to _top makes the link open outside any frame the page is
                    // shown in.
                    cont.Append("<p class=\"ivnsource\"><a href=");
                    cont.Append('"');
                    cont.Append(WebUtility.HtmlEncode(news.Link));
                    cont.Append('"');
                    cont.Append(" target=");
                    cont.Append('"');
                    cont.Append("_top");
                    cont.Append('"');
                    cont.Append(">");
                    cont.Append("Full article...");
                    cont.Append("</a></p>");
                }
                if (!String.IsNullOrEmpty(news.Comments))
                {
                    cont.Append("<p class=\"ivncomment\">Comment: <a href=");
                    cont.Append('"');
                    cont.Append(WebUtility.HtmlEncode(news.Comments));
                    cont.Append('"');
                    cont.Append(" target=");
                    cont.Append('"');
                    cont.Append("_top");
                    cont.Append('"');
                    cont.Append(">");
                    cont.Append(WebUtility.HtmlEncode(news.Comments));
                    cont.Append("</a></p>");
                }               
                cont.Append("<p></p></div></body></html>");
                return cont.ToString();
            }
            else if (App.Preferences.Updating.OnlyDisplayContent || App.Preferences.Updating.DownloadFullHTMLNotAllowed)
            {
                return cont.Append(RegexUtil.GetInstance().FixHTMLRelativeReferences(content, url, false)).ToString();
            }
            else
            {
                // Here only a header fragment is built, with no html, head or body tags, and it is
                // then passed together with the page to InjectDescriptionIntoBody.
                cont.Append("<!-- guid: ");
                cont.Append(news.Guid);
                cont.Append("-->");
                cont.Append("<div id=\"ivn\">");

                if (OL.OutlookMajorVersion() <= 12)
                    if (!String.IsNullOrEmpty(news.Title))
                    {
                        cont.Append("<p class=\"ivnh1\">");
                        cont.Append(WebUtility.HtmlEncode(news.Title));
                        cont.Append("</p>");
                    }
                if (!String.IsNullOrEmpty(news.Description))
                {
                    cont.Append("<p class=\"ivndescription\">");
                    cont.Append(news.Description);
                    cont.Append("</p>");
                }
                if (!String.IsNullOrEmpty(news.Link))
                {
                    cont.Append("<p class=\"ivnsource\"><a href=");
                    cont.Append('"');
                    cont.Append(WebUtility.HtmlEncode(news.Link));
                    cont.Append('"');
                    cont.Append(" target=");
                    cont.Append('"');
                    cont.Append("_top");
                    cont.Append('"');
                    cont.Append(">");
                    cont.Append("Full article...");
                    cont.Append("</a></p>");
                }
                if (!String.IsNullOrEmpty(news.Comments))
                {
                    cont.Append("<p class=\"ivncomment\">Comment: <a href=");
                    cont.Append('"');
                    cont.Append(WebUtility.HtmlEncode(news.Comments));
                    cont.Append('"');
                    cont.Append(" target=");
                    cont.Append('"');
                    cont.Append("_top");
                    cont.Append('"');
                    cont.Append(">");
                    cont.Append(WebUtility.HtmlEncode(news.Comments));
                    cont.Append("</a></p>");
                }               
                cont.Append("<p></p></div>");

                // Any exception in these two steps is logged as INFO, and the method then ends
                // with an empty string rather than the fallback document.
                try
                {
                    content = RegexUtil.GetInstance().FixHTMLRelativeReferences(content, url, true);
                    return RegexUtil.GetInstance().InjectDescriptionIntoBody(cont.ToString(), content);
                }
                catch (Exception exception)
                {
                    SimpleLogger.Log("Couldn't retrieve content from url: " + news.Link + " due to: " + exception.Message,
                            exception.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                }
            }

            // This line is reached only after the fix or inject step throws, because every other
            // path returns earlier.
            return "";
        }
    }
}
