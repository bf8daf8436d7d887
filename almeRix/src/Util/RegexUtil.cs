using System;
using System.Text.RegularExpressions;
using System.Web;

namespace almeRix.Util
{
	/// <summary>
	/// The text rules for feed documents, their text and the HTML of the items. One shared
	/// instance, used from every worker thread.
	/// </summary>
	internal class RegexUtil
	{
		private static RegexUtil instance = new RegexUtil();
		private const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled;

		private Regex tag = new Regex("<[^>]*>", options);
		private Regex unsafeElement = new Regex(@"<(script|iframe|object|embed|applet)\b.*?(</\1\s*>|$)", options);
		private Regex eventHandler = new Regex(@"\son\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", options);
		private Regex docType = new Regex(@"<!DOCTYPE[^>\[]*(\[[^\]]*\])?[^>]*>", options);
		private Regex charSet = new Regex(@"charset\s*=\s*[""']?\s*([^""'\s;>]+)", options);
		private Regex xmlEncoding = new Regex(@"<\?xml[^>]*encoding\s*=\s*[""']([^""']+)[""']", options);
		private Regex frameset = new Regex(@"<frameset\b", options);
		private Regex headTag = new Regex(@"<head\b[^>]*>", options);
		private Regex bodyTag = new Regex(@"<body\b[^>]*>", options);
		private Regex body = new Regex(@"<body\b[^>]*>(.*?)(</body\s*>|$)", options);
		private Regex link = new Regex(@"href\s*=\s*[""']?([^""'\s>]+)", options);
		private Regex newLines = new Regex(@"[\r\n]+", options);
		private Regex spaces = new Regex(@"\s{2,}", options);

		private RegexUtil() {}

		internal static RegexUtil GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// Plain text: tags dropped, entities decoded.
		/// </summary>
		internal string HTMLClean(string html)
		{
			if (html == null)
				return null;
			return HttpUtility.HtmlDecode(tag.Replace(html, ""));
		}

		/// <summary>
		/// Markup kept, but without scripts, frames, plug-ins and event handlers.
		/// </summary>
		internal string SafeHTML(string html)
		{
			if (html == null)
				return null;
			return eventHandler.Replace(unsafeElement.Replace(html, ""), "");
		}

		/// <summary>
		/// The charset named in a Content-Type header or meta tag; "" when none.
		/// </summary>
		internal string GetCharSetFromHeader(string text)
		{
			Match m = charSet.Match(text);
			return m.Success ? m.Groups[1].Value : "";
		}

		/// <summary>
		/// The encoding of the XML declaration; "" when none.
		/// </summary>
		internal string GetXmlEncodingFromHeader(string xml)
		{
			Match m = xmlEncoding.Match(xml);
			return m.Success ? m.Groups[1].Value : "";
		}

		/// <summary>
		/// Drops every DOCTYPE, so the parser never fetches a DTD or trips over a duplicate.
		/// </summary>
		internal string RemoveDocTypeFromXML(string xml)
		{
			return docType.Replace(xml, "");
		}

		/// <summary>
		/// Keeps the first DOCTYPE of a page and drops the duplicates after it.
		/// </summary>
		internal string FixDoctypeInHTML(string html)
		{
			int count = 0;
			return docType.Replace(html, delegate(Match m) { return count++ == 0 ? m.Value : ""; });
		}

		internal bool ContainsFrameset(string html)
		{
			return frameset.IsMatch(html);
		}

		/// <summary>
		/// Puts a BASE tag for baseUrl (and, with addStyles, the item styles) at the start of the
		/// page's head, so the page's relative links and images resolve against where it came from.
		/// </summary>
		internal string FixHTMLRelativeReferences(string html, string baseUrl, bool addStyles)
		{
			string head = "<BASE href=\"" + baseUrl + "\"/>";
			if (addStyles)
				head += "<STYLE TYPE=\"text/css\">" + App.Settings.ItemStyles + "</STYLE>";
			Match m = headTag.Match(html);
			if (m.Success)
				return html.Insert(m.Index + m.Length, head);
			return head + html;
		}

		/// <summary>
		/// Puts the item's header at the start of the page's body.
		/// </summary>
		internal string InjectDescriptionIntoBody(string header, string html)
		{
			Match m = bodyTag.Match(html);
			if (m.Success)
				return html.Insert(m.Index + m.Length, header);
			return header + html;
		}

		/// <summary>
		/// What lies inside the body tag; the whole text when there is none.
		/// </summary>
		internal string GetBodyFromHTML(string html)
		{
			Match m = body.Match(html);
			return m.Success ? m.Groups[1].Value : html;
		}

		/// <summary>
		/// The target of the first link; "" when there is none.
		/// </summary>
		internal string GetFirstLink(string html)
		{
			Match m = link.Match(html);
			return m.Success ? m.Groups[1].Value : "";
		}

		internal string StripNewLines(string text)
		{
			return newLines.Replace(text, " ");
		}

		internal string CompressSpaces(string text)
		{
			return spaces.Replace(text, " ");
		}
	}
}
