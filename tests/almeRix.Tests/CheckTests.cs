using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using almeRix.Feeds.Subscriptions;
using almeRix.Settings;
using almeRix.UI;
using almeRix.Util;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace almeRix.Tests
{
    /// <summary>
    /// Feeds served on 127.0.0.1: each request is answered by the page set for its path (404 when none is),
    /// and its path and headers are kept.
    /// </summary>
    internal sealed class FeedServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by absolute path without the query, such as "/news". It is guarded by the requests
        /// lock, so a page set while a check runs is seen by the next request.
        /// </summary>
        private readonly Dictionary<string, Action<HttpListenerContext>> pages = new Dictionary<string, Action<HttpListenerContext>>();
        /// <summary>
        /// Kept in arrival order. The headers are copied into a new collection, so they can still
        /// be read after the response is closed.
        /// </summary>
        private readonly List<KeyValuePair<string, NameValueCollection>> requests = new List<KeyValuePair<string, NameValueCollection>>();
        /// <summary>
        /// Always ends in "/", as HttpListener prefixes require. Subscribe appends feed paths to it
        /// after trimming their leading slash.
        /// </summary>
        internal readonly string Root;

        internal FeedServer()
        {
            // Port 0 makes the system pick a free port. The probe only reads that number and frees
            // the port so the listener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Root);
            listener.Start();
            // answered on pool threads: a thread waiting in GetContext would outlive Close on Mono
            listener.BeginGetContext(Answer, null);
        }

        /// <summary>
        /// Re-arms BeginGetContext before handling this request, so the next request can be
        /// accepted while this one is answered. Once Dispose stops the listener, EndGetContext
        /// throws, and returning there ends the chain.
        /// </summary>
        private void Answer(IAsyncResult asked)
        {
            HttpListenerContext c;
            try
            {
                c = listener.EndGetContext(asked);
                listener.BeginGetContext(Answer, null);
            }
            catch (Exception)
            {
                return;
            }
            Action<HttpListenerContext> page;
            // The request is logged before its page runs, so a page that never answers, like
            // /slow, still counts as asked for.
            lock (requests)
            {
                requests.Add(new KeyValuePair<string, NameValueCollection>(c.Request.Url.AbsolutePath, new NameValueCollection(c.Request.Headers)));
                pages.TryGetValue(c.Request.Url.AbsolutePath, out page);
            }
            try
            {
                if (page == null)
                    Send(c, 404, "");
                else
                    page(c);
            }
            catch (Exception)
            {
                // the client went away
            }
        }

        /// <summary>
        /// Replaces any earlier page for the same path. It may be called while the server already
        /// runs.
        /// </summary>
        internal void Serve(string path, Action<HttpListenerContext> page)
        {
            lock (requests) pages[path] = page;
        }

        /// <summary>The headers of each request made for the path, in order.</summary>
        internal NameValueCollection[] Requests(string path)
        {
            lock (requests) return requests.Where(r => r.Key == path).Select(r => r.Value).ToArray();
        }

        /// <summary>
        /// Close with a byte array writes the body and ends the response. A null body goes out
        /// empty, as the 304 answer passes it.
        /// </summary>
        internal static void Send(HttpListenerContext c, int status, string body)
        {
            c.Response.StatusCode = status;
            c.Response.Close(Encoding.UTF8.GetBytes(body ?? ""), false);
        }

        /// <summary>
        /// Stopping the listener also ends responses that were never sent, such as those of /slow.
        /// </summary>
        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }

        /// <summary>
        /// The title goes in unescaped, so callers pass plain text.
        /// </summary>
        internal static string Rss(string title, params string[] items)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel><title>" + title
                + "</title><link>http://127.0.0.1/</link>" + string.Concat(items) + "</channel></rss>";
        }

        internal static string Item(string title, string guid, DateTime published)
        {
            // The description carries escaped HTML, so the posted body holds "<p>About First</p>",
            // as the first test checks. The date is converted to UTC and written with "r":
            // 2024-05-01 10:00 UTC becomes "Wed, 01 May 2024 10:00:00 GMT".
            return "<item><title>" + title + "</title><link>http://127.0.0.1/" + guid + "</link><guid>" + guid + "</guid>"
                + "<description>&lt;p&gt;About " + title + "&lt;/p&gt;</description><author>ann@127.0.0.1</author>"
                + "<pubDate>" + published.ToUniversalTime().ToString("r") + "</pubDate></item>";
        }

        /// <summary>Waits until done says so, for at most the given time.</summary>
        internal static void WaitFor(Func<bool> done, int seconds)
        {
            // done is tested before the deadline, so a condition that is already true returns at
            // once. Otherwise it polls every 100 ms, and the assertion fails the test once the
            // time has run out.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// Check Now on feeds served on 127.0.0.1, through the scheduler, the feed workers and the posting of items
    /// into an Outlook stand-in store, in the state a licensed start leaves. Each test has its own settings,
    /// subscriptions, store and server, and ends the scheduler's threads.
    /// </summary>
    public class CheckTests : IDisposable
    {
        /// <summary>
        /// Looked up by reflection because these fields are private. The constructor relies on this
        /// order: index 0 takes the settings and index 1 the subscriptions.
        /// </summary>
        private static readonly FieldInfo[] statics = new[] { "appSettings", "mySubscriptions", "frogger", "bork", "borked" }
            .Select(n => typeof(App).GetField(n, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();
        /// <summary>
        /// Field initializers run before the constructor body, so these are the values from before
        /// the test. Dispose restores them by the same index.
        /// </summary>
        private readonly object[] oldStatics = statics.Select(f => f.GetValue(null)).ToArray();
        private readonly OLProcess oldProcess = App.OutlookProcess;
        private readonly bool oldStop = App.StopProcessingFeeds;
        private readonly bool oldQuitting = App.Quitting;
        private readonly System.Globalization.CultureInfo oldCulture = App.Culture;
        /// <summary>
        /// The trailing separator matters, because file names are concatenated straight onto it
        /// ("outlook", "feeds.xml", history files).
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "almeRix-check-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly FeedServer server = new FeedServer();
        private readonly Outlook.ApplicationClass outlook;
        private readonly OLProcess process;

        public CheckTests()
        {
            Directory.CreateDirectory(folder);
            AppSettings settings = new AppSettings();
            settings.SetDefaultSettings(null, null);
            // History files and feeds.xml go to the test folder, where the first test looks for
            // them.
            settings.AppFolderPath = folder;
            // only the first test looks at the balloon
            settings.DisplayBalloon = false;
            statics[0].SetValue(null, settings);
            statics[1].SetValue(null, new Subscriptions());
            // the state App.CheckFrog leaves on an activated key
            App.Frogger = 0;
            App.bork = false;
            App.StopProcessingFeeds = false;
            App.Quitting = false;
            // as App.Initialize sets it at the start
            App.Culture = System.Globalization.CultureInfo.CurrentCulture;

            outlook = new Outlook.ApplicationClass(folder + "outlook");
            process = new OLProcess(outlook, null);
            App.OutlookProcess = process;
            // Feed folders are made under this one, as work folder\category\feed title; the first
            // test expects the path to end in \Home\News\Local.
            process.WorkFolder = outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Folders.Add("Home");
        }

        /// <summary>
        /// Order matters: the scheduler is told to stop and Quitting is set before each thread is
        /// joined, and the explorer is closed last. Each join may take up to 20 s.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // the scheduler's stop, then Outlook's end, which ends the background process too
                process.StopWorking();
                App.Quitting = true;
                Join(process, "feedstasksBackgroundThread");
                Join(process, "tasksBackgroundThread");
                // workProcess is private, so it is read by reflection; Join does nothing when it
                // is null.
                Join(typeof(OLProcess).GetField("workProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(process), "smartworker");
                if (Balloon.Available)
                {
                    // the balloon's own thread, which ends once the balloon is gone
                    Thread balloon = (Thread)Balloon.Instance.Invoke(new Func<Thread>(() => Thread.CurrentThread));
                    Balloon.DestroyInstance();
                    // Mono posts Application.ExitThread's quit to the thread of the first window made (the
                    // stand-in explorer's, this one), so the balloon's loop never ends by itself here, and the
                    // quit waiting here would end the next dialog shown on this thread
                    if (!balloon.Join(2000))
                        balloon.Abort();
                    Assert.True(balloon.Join(10000), "the balloon's thread still runs");
                    // Handles messages still queued for this thread before the explorer is closed.
                    Application.DoEvents();
                }
                ((Outlook._Explorer)outlook.ActiveExplorer()).Close();
            }
            finally
            {
                // Runs even when a join assertion fails, so the next test starts from restored
                // statics.
                server.Dispose();
                App.OutlookProcess = oldProcess;
                App.StopProcessingFeeds = oldStop;
                App.Quitting = oldQuitting;
                App.Culture = oldCulture;
                for (int i = 0; i < statics.Length; i++)
                    statics[i].SetValue(null, oldStatics[i]);
                Directory.Delete(folder, true);
            }
        }

        private static void Join(object owner, string thread)
        {
            // A null owner or a thread field that is still null means there is nothing to wait
            // for.
            Thread t = owner == null ? null : (Thread)owner.GetType().GetField(thread, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            if (t != null)
                Assert.True(t.Join(20000), thread + " still runs");
        }

        /// <summary>Subscribes as the feed window does, with the credentials encrypted as it keeps them.</summary>
        private Feed Subscribe(string title, string path, string category, string user = null, string password = null)
        {
            // "/news" becomes Root + "news". Basic authentication is chosen only when a user is
            // given.
            SubscriptionMgr.SubscribeFeedSMART(title, server.Root + path.TrimStart('/'), category,
                user == null ? null : EncDec.Encrypt(user, "ENCRYPTION_KEY_PLACEHOLDER"),
                password == null ? null : EncDec.Encrypt(password, "ENCRYPTION_KEY_PLACEHOLDER"),
                user == null ? ivnFeedAuthenticationMode.None : ivnFeedAuthenticationMode.Basic, null, null);
            // Found again by title, so titles must differ within a test.
            return App.MySubscriptions.GetFeedByTitle(title);
        }

        /// <summary>
        /// Presses Check Now and waits until each feed has been asked for once more and is done, and the server
        /// has been quiet for a moment: when the scheduler starts, both its own pass and Check Now queue the feeds,
        /// so a feed may be checked twice.
        /// </summary>
        private void CheckNow(params Feed[] feeds)
        {
            // The link's absolute path is the key the server logs requests under.
            string[] paths = feeds.Select(f => new Uri(f.Channel.Link).AbsolutePath).ToArray();
            // Counts from before the press: each feed must get past its own count.
            int[] asked = paths.Select(p => server.Requests(p).Length).ToArray();
            bool cancel = false;
            // Called the way the toolbar's click handler is called, with no control and a cancel
            // flag.
            process.btnCheckNow_Click(null, ref cancel);
            for (int i = 0; i < feeds.Length; i++)
            {
                Feed f = feeds[i];
                string path = paths[i];
                // The lambda only runs inside this iteration's WaitFor, so reading i gives the
                // current index.
                FeedServer.WaitFor(() => server.Requests(path).Length > asked[i] && !f.Busy, 90);
            }
            // Repeats 1.5 s windows until one passes with no new request and no busy feed. That
            // catches a second check queued by the scheduler's own pass.
            int seen;
            do
            {
                seen = paths.Sum(p => server.Requests(p).Length);
                Thread.Sleep(1500);
            }
            while (seen != paths.Sum(p => server.Requests(p).Length) || feeds.Any(f => f.Busy));
        }

        private Outlook.PostItem[] Posts(Feed feed)
        {
            // Sorted by subject, so the assertions don't depend on the order of posting.
            return process.GetFeedFolderByID(feed.EntryID, feed.StoreID).Items.Cast<Outlook.PostItem>().OrderBy(p => p.Subject).ToArray();
        }

        [Fact]
        public void CheckNowFilesTheItemsInTheFeedsFolderAndASecondCheckNothing()
        {
            // The quotes are part of the value, as in an ETag header.
            string etag = "\"v1\"";
            server.Serve("/news", delegate(HttpListenerContext c)
            {
                // Anything but "Basic " plus base64 of "ann:secret" gets a 401 and a challenge, so
                // the client has to send back the credentials Subscribe stored encrypted.
                if (c.Request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("ann:secret")))
                {
                    c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"feeds\"");
                    FeedServer.Send(c, 401, "");
                }
                else if (c.Request.Headers["If-None-Match"] == etag)
                {
                    FeedServer.Send(c, 304, null);
                }
                else
                {
                    c.Response.AddHeader("ETag", etag);
                    c.Response.AddHeader("Last-Modified", "Wed, 01 May 2024 12:00:00 GMT");
                    c.Response.AddHeader("Content-Encoding", "gzip");
                    MemoryStream zipped = new MemoryStream();
                    // The using block must end before ToArray, so the GZip stream writes its last
                    // block into the buffer.
                    using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
                    {
                        byte[] rss = Encoding.UTF8.GetBytes(FeedServer.Rss("Local",
                            FeedServer.Item("First", "g1", new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc)),
                            FeedServer.Item("Second", "g2", new DateTime(2024, 5, 1, 11, 0, 0, DateTimeKind.Utc))));
                        zip.Write(rss, 0, rss.Length);
                    }
                    c.Response.Close(zipped.ToArray(), false);
                }
            });
            Feed feed = Subscribe("Local", "/news", "News", "ann", "secret");
            // Set here only, after the constructor turned the balloon off.
            App.Settings.DisplayBalloon = true;

            CheckNow(feed);

            Outlook.MAPIFolder feedFolder = process.GetFeedFolderByID(feed.EntryID, feed.StoreID);
            Assert.EndsWith(@"\Home\News\Local", feedFolder.FullFolderPath);
            Outlook.PostItem[] posts = Posts(feed);
            Assert.Equal(new[] { "First", "Second" }, posts.Select(p => p.Subject));
            Outlook.PostItem first = posts[0];
            Assert.Equal("IPM.Post.almeRix", first.MessageClass);
            Assert.Equal(Outlook.OlBodyFormat.olFormatHTML, first.BodyFormat);
            Assert.Contains("<p>About First</p>", first.HTMLBody);
            Assert.True(first.UnRead);
            Assert.Equal("Local", first.UserProperties["Feed"].Value);
            // Compared in UTC, since the stored date may come back in local time.
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc), ((DateTime)first.UserProperties["PublicationDate"].Value).ToUniversalTime());
            Assert.Equal("News", first.UserProperties["Group"].Value);
            Assert.Equal("ann@127.0.0.1", first.UserProperties["Creator"].Value);
            Assert.Equal((int)Net.ivnTooltipAndHomeIcon.Ready, feed.FeedIcon);
            // the history is on disk
            Assert.True(File.Exists(folder + Utility.MakeLegalFileName(feed.Key) + ".dat"));
            // and the balloon lists the new items
            ListBox balloon = (ListBox)typeof(Balloon).GetField("lstItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Balloon.Instance);
            // The balloon fills its list on its own thread, so this waits up to 10 s instead of
            // reading it at once.
            FeedServer.WaitFor(() => balloon.Items.Count == 2, 10);

            CheckNow(feed);

            // Still two posts, because the second answer was 304 Not Modified.
            Assert.Equal(2, Posts(feed).Length);
            // The last request must carry both validators learnt from the first response.
            NameValueCollection asked = server.Requests("/news").Last();
            Assert.Equal(etag, asked["If-None-Match"]);
            Assert.Equal("Wed, 01 May 2024 12:00:00 GMT", asked["If-Modified-Since"]);
            Assert.Equal(App.GetResourceExceptionString("HTTPStatusNotModified"), feed.LastHTTPStatusCode);
            // Check Now saved the subscriptions with what the first check learnt
            Assert.Equal(etag, SubscriptionSerialization.LoadSubscriptions(folder + "feeds.xml").GetFeedByKey(feed.Key).ETag);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 2)]
        public void AChangedItemIsFiledAgainOnlyUnderRelaxedRules(bool strict, int filed)
        {
            string title = "Draft";
            // The page reads the captured title at each request, so after the title changes the
            // second check gets the changed item with the same guid and link.
            server.Serve("/changing", c => FeedServer.Send(c, 200, FeedServer.Rss("Changing", FeedServer.Item(title, "g1", DateTime.Now))));
            // the duplicate rules of the Updating options: title and link checked, differences ignored or not
            App.Settings.Updating.DupMatchDifference = !strict;
            Feed feed = Subscribe("Changing", "/changing", null);
            CheckNow(feed);

            title = "Final";
            CheckNow(feed);

            Assert.Equal(filed, Posts(feed).Length);
        }

        /// <summary>
        /// A status that starts with "HTTPStatus" is a resource key, looked up at the assertion.
        /// /missing has no page and gets 404. /moved answers 302 to /feed, so one item is filed
        /// from there.
        /// </summary>
        [Theory]
        [InlineData("/missing", "Not Found", 7, 0)]
        [InlineData("/failing", "Internal Server Error", 6, 0)]
        [InlineData("/moved", "OK", 8, 1)]
        [InlineData("/broken", "HTTPStatusInvalidXML", 4, 0)]
        [InlineData("/slow", "HTTPStatusTimeout", 5, 0)]
        public void EachAnswerShowsInTheFeedsStatusAndIcon(string path, string status, int icon, int filed)
        {
            server.Serve("/failing", c => FeedServer.Send(c, 500, ""));
            server.Serve("/moved", delegate(HttpListenerContext c)
            {
                c.Response.AddHeader("Location", "/feed");
                FeedServer.Send(c, 302, "");
            });
            server.Serve("/feed", c => FeedServer.Send(c, 200, FeedServer.Rss("Elsewhere", FeedServer.Item("Moved", "m1", DateTime.Now))));
            server.Serve("/broken", c => FeedServer.Send(c, 200, "<rss version=\"2.0\"><channel><title>Broken</title><item>"));
            // never answered: the request times out
            server.Serve("/slow", delegate(HttpListenerContext c) { });
            Feed feed = Subscribe("Feed", path, null);

            CheckNow(feed);

            Assert.Equal(status.StartsWith("HTTPStatus") ? App.GetResourceExceptionString(status) : status, feed.LastHTTPStatusCode);
            Assert.Equal(icon, feed.FeedIcon);
            Assert.Equal(filed, Posts(feed).Length);
        }

        [Fact]
        public void CleanupRemovesOldItemsExceptThoseOfAFeedMarkedDontCleanupItems()
        {
            server.Serve("/old", c => FeedServer.Send(c, 200, FeedServer.Rss("Old",
                FeedServer.Item("Old news", "o1", new DateTime(2018, 1, 1)), FeedServer.Item("Fresh news", "o2", DateTime.Now))));
            server.Serve("/kept", c => FeedServer.Send(c, 200, FeedServer.Rss("Kept", FeedServer.Item("Kept news", "k1", new DateTime(2018, 1, 1)))));
            Feed old = Subscribe("Old", "/old", null);
            Feed kept = Subscribe("Kept", "/kept", null);
            // Set on the feed after subscribing and before the check.
            kept.DontCleanupItems = true;
            CheckNow(old, kept);
            Assert.Equal(2, Posts(old).Length);

            // an age of 0 keeps every item
            App.Settings.Cleanup.AutoCleanup = true;
            App.Settings.Cleanup.OlderThanNumber = 0;
            // Called directly and synchronously, so the assertion after it sees the result at
            // once.
            new Engine.BackgroundTasks().CleanupItems4();
            Assert.Equal(2, Posts(old).Length);

            // items older than the default week, by publication date
            App.Settings.Cleanup.OlderThanNumber = 1;
            // Here cleanup runs on the background process's own thread, so the test waits up to 40
            // s for the old item to go.
            process.StartBackgroundProcess();

            FeedServer.WaitFor(() => Posts(old).Length == 1, 40);
            Assert.Equal("Fresh news", Posts(old)[0].Subject);
            // The 2018 item of the kept feed survives, since that feed is marked DontCleanupItems.
            Assert.Single(Posts(kept));
        }
    }

    /// <summary>
    /// The toolbar's Check Now and Refresh of the add-in started through Connect (see OutlookStart), in the trial
    /// state the start leaves.
    /// </summary>
    [Collection("Outlook start")]
    public class CheckFromTheStartTests
    {
        /// <summary>
        /// The start may change this private static, so each run puts it back.
        /// </summary>
        private static readonly FieldInfo borked = typeof(App).GetField("borked", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>Starts the add-in with one feed served on 127.0.0.1, runs the job, and ends the add-in.</summary>
        private static void WithAFeed(Action<FeedServer, Feed> job)
        {
            // The steps in finally run even when the job fails: the feed is unsubscribed before
            // the add-in ends, and LastUpdated and borked are restored afterwards.
            object wasBorked = borked.GetValue(null);
            using (FeedServer server = new FeedServer())
            {
                server.Serve("/start", c => FeedServer.Send(c, 200, FeedServer.Rss("Started", FeedServer.Item("Hello", "s1", DateTime.Now))));
                OutlookStart.Start();
                int lastUpdated = App.Settings.Updating.LastUpdated;
                SubscriptionMgr.SubscribeFeedSMART("Started", server.Root + "start", null, null, null, ivnFeedAuthenticationMode.None, null, null);
                Feed feed = App.MySubscriptions.GetFeedByTitle("Started");
                try
                {
                    job(server, feed);
                }
                finally
                {
                    SubscriptionMgr.UnSubscribeFeedSMART(feed, true);
                    // the licence check may have marked the trial's end for today: the next start begins as this one did
                    App.Settings.Updating.LastUpdated = lastUpdated;
                    OutlookStart.End();
                    borked.SetValue(null, wasBorked);
                }
            }
        }

        [Fact]
        public void CheckNowChecksTheSubscribedFeedsAsTheLicenceAllows()
        {
            WithAFeed(delegate(FeedServer server, Feed feed)
            {
                OutlookStart.Button("CheckNow").Execute();
                // Done when the feed was turned off, or when it was asked for once and is no
                // longer busy.
                FeedServer.WaitFor(() => feed.LinkInactive || (server.Requests("/start").Length > 0 && !feed.Busy), 30);

                Outlook.MAPIFolder feedFolder = App.OutlookProcess.GetFeedFolderByID(feed.EntryID, feed.StoreID);
                // Which result applies depends on App.bork as the licence check at start left it.
                if (App.bork)
                {
                    // past the trial the licence check turns the feeds off, and none is asked for
                    Assert.True(feed.LinkInactive);
                    Assert.Empty(server.Requests("/start"));
                    Assert.Equal(0, feedFolder.Items.Count);
                }
                else
                {
                    // Outlook collections count from 1, so this is the first item.
                    Assert.Equal("Hello", ((Outlook.PostItem)feedFolder.Items[1]).Subject);
                }
            });
        }

        [Fact]
        public void RefreshStartsTheSchedulerAndOffersToStopItWhileItRuns()
        {
            WithAFeed(delegate(FeedServer server, Feed feed)
            {
                Microsoft.Office.Core.CommandBarButton refresh = OutlookStart.Button(App.GetResourceString("Refresh"));
                refresh.Execute();
                // The caption switches to btnActive once the scheduler runs.
                FeedServer.WaitFor(() => refresh.Caption == App.GetResourceString("btnActive"), 15);

                // The timer ticks on this thread, so while a modal form's loop runs here its ticks
                // answer every modal form Yes. The second Execute then returns after that form has
                // closed.
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer())
                {
                    answer.Interval = 50;
                    answer.Tick += delegate
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            box.DialogResult = DialogResult.Yes;
                    };
                    answer.Start();
                    refresh.Execute();
                }
                // After the stop the caption goes back to btnStart.
                FeedServer.WaitFor(() => refresh.Caption == App.GetResourceString("btnStart"), 20);
            });
        }
    }
}
