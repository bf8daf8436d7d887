/*
 * Tests for the feed side of the add-in: saving and reloading the subscription list, falling back
 * on a backup when the list file is broken, RSS and Atom parsing, redirect handling, the item
 * history and the HTML rules. Each test instance points App.Settings.AppFolderPath at a fresh
 * temporary folder, and Dispose restores it. Subscribe and LoadSubscriptions reach the private
 * static subscription list through reflection: Subscribe replaces it with a one-feed list, and
 * LoadSubscriptions clears it and runs App's private initializer so the list comes back from the
 * folder's files. Dispose then puts the earlier list back and deletes the folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using almeRix.Engine;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Net;
using almeRix.Util;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace almeRix.Tests
{
    /// <summary>
    /// The subscription store, the download's redirects, the parser, the item history and the
    /// HTML rules, each in an application folder of its own.
    /// </summary>
    public class FeedsTests : IDisposable
    {
        /// <summary>
        /// Handle on App's private static list, read and replaced directly instead of going through
        /// App's own start-up.
        /// </summary>
        private static readonly FieldInfo subscriptionsField =
            typeof(App).GetField("mySubscriptions", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Ends with a separator because the tests join file names by plain concatenation, as in
        /// folder + "feeds.xml".
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "almeRix-feeds-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly string oldFolder;
        /// <summary>
        /// Field initializers run before the constructor, so this captures the list that was in
        /// place before the test, for Dispose to restore.
        /// </summary>
        private readonly object oldSubscriptions = subscriptionsField.GetValue(null);

        public FeedsTests()
        {
            // Settings are loaded only if none exist yet; an existing settings object is reused
            // and only its folder is swapped.
            if (App.Settings == null)
            {
                App.LoadSettings();
            }
            oldFolder = App.Settings.AppFolderPath;
            Directory.CreateDirectory(folder);
            App.Settings.AppFolderPath = folder;
            App.Settings.UpgradedFeedsTo112 = true;
        }

        public void Dispose()
        {
            App.Settings.AppFolderPath = oldFolder;
            subscriptionsField.SetValue(null, oldSubscriptions);
            // The recursive delete also removes the feeds.xml and feeds_backup.xml the tests
            // write.
            Directory.Delete(folder, true);
        }

        private static Feed Subscribe(string title)
        {
            Feed feed = new Feed();
            feed.Channel.Title = title;
            feed.Channel.Link = "http://127.0.0.1/" + title + ".xml";
            Subscriptions subscriptions = new Subscriptions();
            subscriptions.AddItem(feed);
            subscriptionsField.SetValue(null, subscriptions);
            return feed;
        }

        private static void LoadSubscriptions()
        {
            // The field is cleared before the initializer is invoked, so any list found there
            // afterwards was put there by that call.
            subscriptionsField.SetValue(null, null);
            typeof(App).GetMethod("InitializeMySubscriptions", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void SubscriptionsAreSavedAndLoadedBack()
        {
            Feed feed = Subscribe("News");
            // The time is stored through StoreDateTimeUTC, and the check on reload converts it
            // back with ToUniversalTime.
            feed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc));
            // The feed is saved while marked busy, and the reloaded feed is expected to be not
            // busy.
            feed.Busy = true;
            App.MySubscriptions.Save();

            LoadSubscriptions();

            Feed loaded = App.MySubscriptions.GetFeedByKey(feed.Key);
            Assert.Equal(1, App.MySubscriptions.Count());
            Assert.Equal("http://127.0.0.1/News.xml", loaded.Channel.Link);
            Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc), loaded.Schedule.ScheduleTimeUTC.ToUniversalTime());
            Assert.False(loaded.Busy);
        }

        [Fact]
        public void DamagedFeedsFileFallsBackOnTheBackup()
        {
            Feed feed = Subscribe("News");
            // The good list is written as the backup first, then feeds.xml is overwritten with
            // truncated XML.
            SubscriptionSerialization.PersistSubscriptions(App.MySubscriptions, folder + "feeds_backup.xml");
            File.WriteAllText(folder + "feeds.xml", "<subscriptions><feeds><feed>");

            // the user is told that the backup is used
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                // A modal dialog runs its own message loop, so this Tick still fires while the
                // load waits on a message box, and closing the box lets the load return.
                timer.Tick += delegate
                {
                    // A snapshot is taken because closing a form changes Application.OpenForms
                    // during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        box.Close();
                };
                timer.Start();
                LoadSubscriptions();
            }

            Assert.NotNull(App.MySubscriptions.GetFeedByKey(feed.Key));
            // and the restored list is written back as feeds.xml
            Assert.Equal(feed.Key, SubscriptionSerialization.LoadSubscriptions(folder + "feeds.xml").GetFeedByTitle("News").Key);
        }

        /// <summary>
        /// Feeds the text to the parser as a UTF-8 stream with an empty history for the feed's key,
        /// fails the test if Parse returns false, and returns the collected items.
        /// </summary>
        private static Stack Parse(Feed feed, string document)
        {
            Stack items = new Stack();
            Assert.True(new FeedParser2().Parse(new MemoryStream(Encoding.UTF8.GetBytes(document)), feed, items, new ItemHistory(feed.Key)));
            return items;
        }

        [Fact]
        public void Rss20DocumentBecomesItems()
        {
            Feed feed = Subscribe("Local");
            // The title mixes an entity and markup; the expected "Daily & News" shows the tags
            // stripped and &amp; decoded.
            Stack items = Parse(feed, "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel>"
                + "<title>Daily &amp; <b>News</b></title><link>http://127.0.0.1/</link><ttl>30</ttl>"
                + "<item><title>First</title><link>http://127.0.0.1/1</link><guid>g1</guid><description>&lt;p&gt;One&lt;/p&gt;</description>"
                + "<pubDate>Wed, 01 May 2024 10:00:00 GMT</pubDate></item>"
                + "<item><title>Second</title><link>http://127.0.0.1/2</link><guid>g2</guid></item></channel></rss>");

            Assert.Equal("RSS 2.0", feed.RSSVersion);
            Assert.Equal("Daily & News", feed.Channel.Title);
            Assert.Equal("30", feed.Channel.TTL);
            // A Stack enumerates in reverse push order, so the items are sorted by title before
            // indexing.
            NewsItem[] news = items.Cast<NewsItem>().OrderBy(n => n.Title).ToArray();
            Assert.Equal(new[] { "First", "Second" }, news.Select(n => n.Title));
            Assert.Equal("g1", news[0].Guid);
            Assert.Equal("<p>One</p>", news[0].Description);
            Assert.Equal("Daily & News", news[0].Channel);
            // DateTime equality compares ticks only, so the Unspecified-kind expected value
            // matches the converted UTC time.
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), news[0].PublicationDate.ToUniversalTime());
        }

        [Fact]
        public void AtomDocumentBecomesItems()
        {
            Feed feed = Subscribe("Local");
            // The entry has both summary and content, and both published and updated; the checks
            // expect content as the description and published as the date.
            Stack items = Parse(feed, "<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Atom News</title>"
                + "<entry><title>Entry</title><id>urn:e1</id><link href=\"http://127.0.0.1/e1\"/><summary>Short</summary>"
                + "<content type=\"html\">&lt;b&gt;Long&lt;/b&gt;</content><published>2024-04-30T08:00:00Z</published><updated>2024-05-01T10:00:00Z</updated></entry></feed>");

            Assert.Equal("Atom 1.0", feed.RSSVersion);
            Assert.Equal("Atom News", feed.Channel.Title);
            NewsItem news = (NewsItem)Assert.Single(items.ToArray());
            Assert.Equal("Entry", news.Title);
            Assert.Equal("http://127.0.0.1/e1", news.Link);
            Assert.Equal("urn:e1", news.Guid);
            Assert.Equal("<b>Long</b>", news.Description);
            Assert.Equal(new DateTime(2024, 4, 30, 8, 0, 0), news.PublicationDate.ToUniversalTime());
        }

        [Fact]
        public void RenamedChannelTitleStaysUnique()
        {
            // A second subscribed feed already has the title "News", so the parsed title "News"
            // becomes "News1".
            Feed feed = Subscribe("Local");
            Feed other = new Feed();
            other.Channel.Title = "News";
            App.MySubscriptions.AddItem(other);

            Parse(feed, "<rss version=\"2.0\"><channel><title>News</title></channel></rss>");

            Assert.Equal("News1", feed.Channel.Title);
        }

        [Fact]
        public void RedirectsAreFollowedAndOnlyAMovedFeedChangesItsAddress()
        {
            // answered on pool threads: a thread waiting in GetContext would outlive Close on Mono
            FeedServer server = new FeedServer();
            string root = server.Root;
            Action<HttpListenerContext> page = delegate(HttpListenerContext c)
            {
                string path = c.Request.Url.AbsolutePath;
                // /moved answers 301, /temp 302, /kept 307 and any other path 200; /kept redirects
                // to the absolute root + "temp", the others to the relative "/feed".
                c.Response.StatusCode = path == "/moved" ? 301 : path == "/temp" ? 302 : path == "/kept" ? 307 : 200;
                if (c.Response.StatusCode != 200)
                    c.Response.Headers["Location"] = path == "/kept" ? root + "temp" : "/feed";
                c.Response.Close(Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel/></rss>"), false);
            };
            server.Serve("/moved", page);
            server.Serve("/temp", page);
            server.Serve("/feed", page);
            server.Serve("/kept", page);
            // Cleared before downloading, since this static flag may be left set.
            App.StopProcessingFeeds = false;
            FeedResponse response;
            try
            {
                Feed moved = Subscribe("Moved");
                moved.Channel.Link = root + "moved";
                Assert.NotNull(Getter2.getXml2(moved, out response));
                // A 301 rewrites the stored link, while the 302 below leaves it unchanged.
                Assert.Equal(root + "feed", moved.Channel.Link);

                // each redirect's response is let go, or the host's connections run out
                for (int i = 0; i < 3; i++)
                {
                    // Repeated three times, so a redirect response left open would show up as the
                    // host's connections running out.
                    Feed temp = new Feed();
                    temp.Channel.Link = root + "temp";
                    Assert.NotNull(Getter2.getXml2(temp, out response));
                    Assert.Equal(root + "temp", temp.Channel.Link);
                }

                // a redirect met after a 307 is followed, not the 307's target asked again
                Feed kept = new Feed();
                kept.Channel.Link = root + "kept";
                // The chain is 307 to /temp, 302 to /feed, so /temp must be asked exactly once
                // more.
                int asked = server.Requests("/temp").Length;
                Assert.NotNull(Getter2.getXml2(kept, out response));
                Assert.Equal(asked + 1, server.Requests("/temp").Length);
            }
            finally
            {
                // Disposed in finally so the listener stops even when an assertion fails.
                server.Dispose();
            }
        }

        [Fact]
        public void HistoryTellsNewItemsFromSeenOnesUnderStrictAndRelaxedRules()
        {
            // Saved and then reopened under the same key, so the checks run against what Save
            // stored.
            ItemHistory history = new ItemHistory("key");
            history.Add(Item("Title", "guid-1", "Text"));
            history.Save(10);
            history = new ItemHistory("key");

            NewsItem sameTitleNewGuid = Item("Title", "guid-2", "Text");
            // strict: any checked field seen makes the item seen
            Assert.True(history.Contains(sameTitleNewGuid, true, false, true, true));
            // relaxed: every checked field must have been seen
            Assert.False(history.Contains(sameTitleNewGuid, true, false, true, false));
            // With the relaxed arguments, a changed description alone doesn't make an item with a
            // seen title and guid new.
            Assert.True(history.Contains(Item("Title", "guid-1", "Changed"), true, false, true, false));
            // Nothing matches here, so the item counts as new even under the strict rule.
            Assert.False(history.Contains(Item("Other", "guid-3", "Text"), true, false, true, true));
        }

        /// <summary>
        /// Only title, guid and description are set; every other field keeps its default.
        /// </summary>
        private static NewsItem Item(string title, string guid, string description)
        {
            NewsItem item = new NewsItem();
            item.Title = title;
            item.Guid = guid;
            item.Description = description;
            return item;
        }

        [Fact]
        public void PageIsJoinedToTheItemHeaderUnderItsOwnBase()
        {
            RegexUtil rules = RegexUtil.GetInstance();
            string page = "<!DOCTYPE html><html><HEAD><title>T</title></HEAD><BODY class=\"x\"><img src=\"a.png\"></BODY></html>";

            // The base becomes a BASE tag placed first in HEAD, and the header goes right after
            // BODY's opening tag, which keeps its attributes; the image's relative src is left as
            // it is.
            string html = rules.InjectDescriptionIntoBody("<div id=\"ivn\">Header</div>",
                rules.FixHTMLRelativeReferences(page, "http://127.0.0.1/dir/", false));

            Assert.Equal("<!DOCTYPE html><html><HEAD><BASE href=\"http://127.0.0.1/dir/\"/><title>T</title></HEAD>"
                + "<BODY class=\"x\"><div id=\"ivn\">Header</div><img src=\"a.png\"></BODY></html>", html);
            // With true, the result also contains a STYLE element.
            Assert.Contains("<STYLE", rules.FixHTMLRelativeReferences(page, "http://127.0.0.1/", true));
            Assert.True(rules.ContainsFrameset("<html><FRAMESET cols=\"50%\">"));
            // Only the content between the BODY tags is returned.
            Assert.Equal("<img src=\"a.png\">", rules.GetBodyFromHTML(page));
        }

        [Fact]
        public void FeedTextIsCleanedAndMadeSafe()
        {
            RegexUtil rules = RegexUtil.GetInstance();

            // Tags are removed and entities decoded.
            Assert.Equal("Tom & Jerry", rules.HTMLClean("<b>Tom</b> &amp; Jerry"));
            // The event-handler attributes and the script element with its contents are dropped,
            // while the other tags and href are kept.
            Assert.Equal("<p>Hi <a href=\"x\">there</a></p>",
                rules.SafeHTML("<p onclick=\"evil()\">Hi <script>evil()</script><a href=\"x\" onmouseover='evil()'>there</a></p>"));
            // The header ends in a stray quote that stays out of the charset; a header without a
            // charset gives the empty string.
            Assert.Equal("iso-8859-1", rules.GetCharSetFromHeader("text/html; charset=iso-8859-1\""));
            Assert.Equal("", rules.GetCharSetFromHeader("text/xml\""));
            Assert.Equal("windows-1252", rules.GetXmlEncodingFromHeader("<?xml version=\"1.0\" encoding=\"windows-1252\"?><rss/>"));
            // The DOCTYPE is removed and the XML declaration kept.
            Assert.Equal("<?xml version=\"1.0\"?><rss/>",
                rules.RemoveDocTypeFromXML("<?xml version=\"1.0\"?><!DOCTYPE rss PUBLIC \"-//Netscape//DTD RSS 0.91//EN\" \"http://127.0.0.1/rss.dtd\"><rss/>"));
        }
    }
}
