/*
 * Supplies Twitter feed definitions as Feed objects with title and link columns. Fixed timeline
 * and direct-message feeds come from two static tables, and search feeds are built from a user
 * query. MakeFeedFromQuery picks one or five search feeds by the query's leading prefix, and
 * makeQuery builds each search link. MakeTinyUrl shortens long links through the TinyURL service
 * and falls back to the input.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;

using almeRix.Services.Twitter.Exceptions;
using almeRix.Settings;
using almeRix.UI;
using almeRix.XMLRSS;
namespace almeRix.Services.Twitter
{
	internal class API
	{
		/// <summary>
		/// The tables are static, so they are filled only while they are still empty.
		/// </summary>
		internal API()
		{
			if (_timeLineFeeds.Count == 0)
				SetupTwitterTimeLineFeeds();
			if (_directMessageFeeds.Count == 0)
				SetupTwitterDirectMessageFeeds();
		}

		/// <summary>
		/// All instances share these tables. Hashtable does not keep insertion order, so the feed
		/// lists below need not come out in the order the entries were added.
		/// </summary>
		private static readonly Hashtable _timeLineFeeds = new Hashtable();
		private static readonly Hashtable _directMessageFeeds = new Hashtable();

		private static void SetupTwitterTimeLineFeeds()
		{
			_timeLineFeeds.Add("Twitter: Public Timeline", "http://api.twitter.com/1/statuses/public_timeline.rss");
			_timeLineFeeds.Add("Twitter: Home Timeline", "http://api.twitter.com/1/statuses/home_timeline.rss");
			_timeLineFeeds.Add("Twitter: Friends Timeline", "http://api.twitter.com/1/statuses/friends_timeline.rss");
			_timeLineFeeds.Add("Twitter: User Timeline", "http://api.twitter.com/1/statuses/user_timeline.rss");
			_timeLineFeeds.Add("Twitter: Mentions", "http://api.twitter.com/1/statuses/mentions.rss");
			_timeLineFeeds.Add("Twitter: Retweeted by me", "http://api.twitter.com/1/statuses/retweeted_by_me.atom");
			_timeLineFeeds.Add("Twitter: Retweeted to me", "http://api.twitter.com/1/statuses/retweeted_to_me.atom");
			_timeLineFeeds.Add("Twitter: Retweets of me", "http://api.twitter.com/1/statuses/retweets_of_me.atom");
		}

		private static void SetupTwitterDirectMessageFeeds()
		{
			_directMessageFeeds.Add("Twiter: DM Received", "http://api.twitter.com/1/direct_messages.rss");
			_directMessageFeeds.Add("Twiter: DM Sent", "http://api.twitter.com/1/direct_messages/sent.rss");
		}

		internal static FeedList<Feed> GetTimeLineFeeds()
		{
			// The table is refilled only when empty, because running Add twice would throw on the
			// duplicate keys.
			if (_timeLineFeeds.Count == 0)
				SetupTwitterTimeLineFeeds();
				
			FeedList<Feed> customFeedList = new FeedList<Feed>();
			Feed customFeed;
			foreach (DictionaryEntry d in _timeLineFeeds)
			{
				customFeed = new Feed();
				#pragma warning disable 612,618
				customFeed.Columns.Add("title", d.Key.ToString());
				customFeed.Columns.Add("link", d.Value.ToString());
				#pragma warning restore 612,618
				customFeedList.Add(customFeed);
			}
			return customFeedList;
		}
		
		internal static FeedList<Feed> GetDirectMessageFeeds()
		{
			if(_directMessageFeeds.Count == 0)
				SetupTwitterDirectMessageFeeds();
				
			FeedList<Feed> customFeedList = new FeedList<Feed>();
			Feed customFeed;
			foreach (DictionaryEntry d in _directMessageFeeds)
			{
				customFeed = new Feed();
				#pragma warning disable 612,618
				customFeed.Columns.Add("title", d.Key.ToString());
				customFeed.Columns.Add("link", d.Value.ToString());
				#pragma warning restore 612,618
				customFeedList.Add(customFeed);
			}
			return customFeedList;
		}

		internal static FeedList<Feed> MakeFeedFromQuery(string query)
		{
			FeedList<Feed> customFeedList = new FeedList<Feed>();
			// The first matching prefix wins and yields a single feed, and query must not be null.
			// For example, "#news" gives one feed titled "Twitter Search: #news" whose link ends
			// in q=%23news.
			if (query.StartsWith("@"))
			{
				customFeedList.Add(makeQuery("@", query, "Tweets mentioning "));
				return customFeedList;
			}
			
			if (query.StartsWith("#"))
			{
				customFeedList.Add(makeQuery("#", query, "Hashtag: "));
				return customFeedList;
			}
			
			if (query.StartsWith("from:"))
			{
				customFeedList.Add(makeQuery("from:", query, "Tweets from "));
				return customFeedList;
			}
			
			if (query.StartsWith("to:"))
			{
				// The prefix passed is "to", so makeQuery's Contains check finds it in "to:bob"
				// and leaves the query unchanged.
				customFeedList.Add(makeQuery("to", query, "Tweets to: "));
				return customFeedList;
			}
			
			// A query with a space gets one plain search. Every string contains the empty prefix,
			// so the text is searched as given.
			if (query.Contains(" "))
			{
				customFeedList.Add(makeQuery("", query, "Tweets containing "));
				return customFeedList;
			}
			
			// A single bare word fans out into five searches. For "bob" these are "bob", "#bob",
			// "from:bob", "to:bob" and "@bob".
			customFeedList.Add(makeQuery(String.Empty, query, "Tweets containing "));
			customFeedList.Add(makeQuery("#", query, "Hashtag: #"));
			customFeedList.Add(makeQuery("from:", query, "Tweets from "));
			customFeedList.Add(makeQuery("to:", query, "Tweets to "));
			customFeedList.Add(makeQuery("@", query, "Tweets mentioning @"));
			return customFeedList;
		}
		
		private static Feed makeQuery(string prefix, string q, string description)
		{
			string querystring = q;
			
			// Only "#" is tested at the start. Other prefixes are added only if they appear
			// nowhere in the query, so "me@x" with prefix "@" stays "me@x".
			if (prefix == "#")
			{
				if (!q.StartsWith("#")) querystring = prefix + q;
			}
			else
				if (!q.Contains(prefix)) querystring = prefix + q;
				
			Feed f = new Feed();
			#pragma warning disable 612,618
			f.Columns.Add("title","Twitter Search: " + querystring);
			#pragma warning restore 612,618
			// UrlEncode turns "#" into %23 and a space into "+", so the query travels as one
			// parameter value.
			string link = "http://search.twitter.com/search.atom?q=" + HttpUtility.UrlEncode(querystring);
			#pragma warning disable 612,618
			f.Columns.Add("link", link);
			// The description uses the original query, not querystring. For "bob" with prefix "#"
			// it reads "Hashtag: #bob".
			f.Columns.Add("description", description + q);
			#pragma warning restore 612,618
			return f;
		}
		
		public static string ShortenUrl(string url)
		{
			return MakeTinyUrl(url);
		}

		#region "URL Shorteners"
		public static string MakeTinyUrl(string url)
		{
			try
			{
				// Links of 30 characters or fewer are returned untouched, with no network call.
				if (url.Length <= 30)
				{
					return url;
				}

				if (!url.ToLower().StartsWith("http") && !url.ToLower().StartsWith("ftp"))
				{
					url = "http://" + url;
				}

				System.Net.WebRequest request = System.Net.WebRequest.Create("http://tinyurl.com/api-create.php?url=" + HttpUtility.UrlEncode(url));
				System.Net.WebResponse response = request.GetResponse();
				using (StreamReader sr = new StreamReader(response.GetResponseStream()))
				{
					// The whole response body is returned as the short link.
					return sr.ReadToEnd();
				}
			}
			catch (System.Exception)
			{
				return url;
			}
		}
		#endregion
	}
}
