/*
 * Drives the feed subscription UI end to end. Each test instance starts a local feed database
 * server on a free port, loaded from a feeds.txt list in a temporary folder, and registers it as
 * the default search database. It also builds an Outlook session with a Home work folder. Search
 * opens AddFeeds, types the query and clicks search while a timer closes any modal window, and the
 * tests then click through the dialog by control name. The constructor swaps App's subscription
 * list and AppFolderPath for fresh ones, and Dispose puts them back and removes the server and
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using almeRix.Feeds.Subscriptions;
using almeRix.Settings;
using almeRix.UI;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace almeRix.Tests
{
    /// <summary>
    /// Subscribing: the search dialog against the feed database stand-in (stubs/FeedDatabase),
    /// with the folders in an Outlook stand-in store, and quick subscribe by address.
    /// </summary>
    public class SubscribeTests : IDisposable
    {
        /// <summary>
        /// The path ends in a separator because file names below are appended straight onto it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "almeRix-subscribe-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private static readonly FieldInfo subscriptionsField =
            typeof(App).GetField("mySubscriptions", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Field initialisers run once per instance, and xUnit builds a new instance for each test,
        /// so every test saves and later restores the list it found.
        /// </summary>
        private readonly object oldSubscriptions = subscriptionsField.GetValue(null);
        private readonly string oldFolder;
        private readonly HttpListener database;
        private readonly Database local = new Database();
        private readonly Outlook.MAPIFolder home;
        private AddFeeds dialog;

        public SubscribeTests()
        {
            // Settings are loaded only if nothing has loaded them yet, so settings already in
            // memory are kept and their folder path restored afterwards.
            if (App.Settings == null)
            {
                App.LoadSettings();
            }
            oldFolder = App.Settings.AppFolderPath;
            Directory.CreateDirectory(folder);
            App.Settings.AppFolderPath = folder;
            App.Settings.ItemsInSeparateFolders = true;
            subscriptionsField.SetValue(null, new Subscriptions());

            // Each line is a title and a feed address separated by a tab. Two titles contain
            // "Linux", so a search for it should give exactly two hits and leave BBC World out.
            File.WriteAllText(folder + "feeds.txt", "Linux Weekly News\thttp://127.0.0.1:8000/lwn.xml\n"
                + "Linux Journal\thttp://127.0.0.1:8000/lj.xml\nBBC World\thttp://127.0.0.1:8000/bbc.xml\n");
            // Binding to port 0 lets the system pick a free port, which is read back and then
            // released for the database server to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            database = FeedDatabase.Program.Start(folder + "feeds.txt", port);
            App.LoadFeedDatabaseSettings();
            local.Name = "Local";
            // The search address uses the probed port. The port-8000 addresses in feeds.txt are
            // only text the search hands back.
            local.Location = "http://127.0.0.1:" + port + "/feed_search.asp";
            local.IsDefault = true;
            App.DatabaseSettings.Databases.Add(local);

            Outlook.ApplicationClass outlook = new Outlook.ApplicationClass(folder + "outlook");
            App.OutlookProcess = new OLProcess(outlook, null);
            // Home is added under the Inbox and set as the work folder, so the subscribe test can
            // find the new feed folders by walking Home.
            home = outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Folders.Add("Home");
            App.OutlookProcess.WorkFolder = home;
        }

        public void Dispose()
        {
            if (dialog != null)
            {
                dialog.Dispose();
            }
            // Teardown undoes the constructor step by step: server, database entry, folder path
            // and subscription list, then the temp folder itself.
            database.Close();
            App.DatabaseSettings.Databases.Remove(local);
            App.Settings.AppFolderPath = oldFolder;
            subscriptionsField.SetValue(null, oldSubscriptions);
            Directory.Delete(folder, true);
        }

        private ListView Search(string text)
        {
            dialog = new AddFeeds();
            dialog.Show();
            Find<TextBox>("txtSearchFeeds").Text = text;
            // A Windows Forms timer ticks on the UI thread, so it still fires while the click sits
            // in a modal loop and can close that window. It is disposed once the click returns.
            using (Timer timer = new Timer())
            {
                // a failed search is told in a message box
                timer.Interval = 50;
                // Every modal open form is closed, not only message boxes, so any dialog the
                // search raises ends the wait.
                timer.Tick += delegate { Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close()); };
                timer.Start();
                Find<Button>("btnSearchFeeds").PerformClick();
            }
            // The dialog stays in the dialog field after this returns, so later clicks act on it
            // and Dispose disposes it.
            return dialog.lvSearchResults;
        }

        private T Find<T>(string name) where T : Control
        {
            // Controls.Find also searches nested controls. An unknown name gives an empty array,
            // and the index then throws.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SearchListsTheFeedsThatMatchAndNoOthers()
        {
            ListView results = Search("linux");

            // Hits are ordered before comparing, so the test does not depend on the order the
            // server returns them.
            Assert.Equal(new[] { "Linux Journal|http://127.0.0.1:8000/lj.xml", "Linux Weekly News|http://127.0.0.1:8000/lwn.xml" },
                results.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).OrderBy(t => t));
        }

        [Fact]
        public void SubscribingAllFoundFeedsMakesTheirSubscriptionsAndFolders()
        {
            // typed with a space before the word
            Search(" linux");
            // The clicks come in a user's order: each button acts on the list the previous one
            // filled.
            Find<Button>("btnSelectAll").PerformClick();
            Find<Button>("btnAddToSubscribe").PerformClick();
            Find<Button>("btnSubscribeNow").PerformClick();

            // Both Linux hits become subscriptions. With ItemsInSeparateFolders on from the
            // constructor, the expected tree is Home, then a Linux category folder, then one
            // folder per feed title whose EntryID the feed keeps.
            Assert.Equal(2, App.MySubscriptions.Count());
            Outlook.MAPIFolder category = home.Folders.Cast<Outlook.MAPIFolder>().Single(f => f.Name == "Linux");
            foreach (string title in new[] { "Linux Journal", "Linux Weekly News" })
            {
                Feed feed = App.MySubscriptions.GetFeedByTitle(title);
                Assert.Equal("Linux", feed.Category);
                Assert.Equal(category.Folders.Cast<Outlook.MAPIFolder>().Single(f => f.Name == title).EntryID, feed.EntryID);
            }
        }

        [Fact]
        public void SubscribeListSortsOnTheLinkColumn()
        {
            Search("linux");
            Find<Button>("btnSelectAll").PerformClick();
            Find<Button>("btnAddToSubscribe").PerformClick();
            ListView chosen = Find<ListView>("lvSubscribeTo");

            // the link column is the current one: a click turns its order round
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chosen, new object[] { new ColumnClickEventArgs(1) });

            // OnColumnClick is protected, hence the reflection call, and column 1 holds the links.
            // In ascending order lj.xml sorts before lwn.xml, so once the click reverses the
            // order, lwn.xml comes first.
            Assert.Equal("http://127.0.0.1:8000/lwn.xml", chosen.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void QuickSubscribeRefusesAnEmptyAddress()
        {
            bool refused = false;
            // QuickSubscribe shows its AddURL form modally, so the timer does the user's part from
            // inside that form's message loop.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    AddURL form = Application.OpenForms.OfType<AddURL>().FirstOrDefault(f => f.Visible);
                    if (form != null)
                    {
                        form.AcceptButton.PerformClick();
                        // A refusal shows as DialogResult still at None after the accept click.
                        // Close then lets QuickSubscribe return.
                        refused = form.DialogResult == DialogResult.None;
                        form.Close();
                    }
                };
                timer.Start();
                App.OutlookProcess.QuickSubscribe("");
            }

            Assert.True(refused);
            // The empty address must leave the fresh subscription list empty.
            Assert.Equal(0, App.MySubscriptions.Count());
        }
    }
}
