// Stand-in for the online feed database, the search service that the feed search dialog
// (UI/AddFeeds.cs) asks at a database's Location and BackupLocation. It listens on 127.0.0.1
// and answers "<location>?<search text>" with the <field name="title">/<field name="link">
// pairs that AddFeeds parses, taken from a feed list file: one feed a line, title TAB link.
// A feed matches when every word of the search text occurs in its title or link (case ignored).
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace FeedDatabase
{
	public static class Program
	{
		// FeedDatabase.exe FEEDLIST [PORT]
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: FeedDatabase.exe FEEDLIST [PORT]   (FEEDLIST: one feed a line, title<TAB>link)");
				return 2;
			}
			int port = args.Length > 1 ? int.Parse(args[1]) : 8321;
			Start(args[0], port);
			Console.WriteLine("Feed database at http://127.0.0.1:" + port + "/feed_search.asp (Ctrl+C stops it)");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		public static HttpListener Start(string feedList, int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread t = new Thread(delegate() { Serve(listener, feedList); });
			t.IsBackground = true;
			t.Start();
			return listener;
		}

		private static void Serve(HttpListener listener, string feedList)
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				// Non-ASCII text goes out as character references, so any code page reads it.
				byte[] body = Encoding.ASCII.GetBytes(Answer(feedList, context.Request.Url.Query));
				context.Response.ContentType = "text/xml";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		// The whole query string is the search text, as AddFeeds appends it after "?".
		private static string Answer(string feedList, string query)
		{
			string[] words = Uri.UnescapeDataString(query.TrimStart('?').Replace('+', ' ')).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?>\n<response>\n");
			foreach (string line in File.ReadAllLines(feedList))
			{
				string[] feed = line.Split('\t');
				if (feed.Length < 2 || words.Length == 0)
					continue;
				bool match = true;
				foreach (string word in words)
					match &= (feed[0] + " " + feed[1]).IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;
				if (match)
					sb.Append("<doc><field name=\"title\">" + Escape(feed[0].Trim()) + "</field><field name=\"link\">" + Escape(feed[1].Trim()) + "</field></doc>\n");
			}
			return sb.Append("</response>\n").ToString();
		}

		private static string Escape(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in SecurityElement.Escape(text))
				sb.Append(c > 127 ? "&#" + (int)c + ";" : c.ToString());
			return sb.ToString();
		}
	}
}
