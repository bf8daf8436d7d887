/*
 * Drives the feed manager window through its own menus and controls against a throw-away Outlook
 * store in the temp folder, then checks subscriptions, folders, schedules, credentials and logos.
 * The constructor saves the App statics and the setting it overwrites, and Dispose puts them back
 * for the next test. Each test builds feeds with NewFeed, then Open installs a fresh subscription
 * list and shows the window. Get reaches the window's private controls by reflection. Answering
 * runs a menu job while a timer answers each modal dialog it opens, in turn, usually with Press or
 * Answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using almeRix.Feeds.Subscriptions;
using almeRix.Net;
using almeRix.UI;
using almeRix.Util;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace almeRix.Tests
{
    /// <summary>
    /// The feed manager window on feeds of App.MySubscriptions whose folders live in an Outlook
    /// stand-in store; each job is started from the window's menus and controls.
    /// </summary>
    public class MainUITests : IDisposable
    {
        /// <summary>
        /// Private App statics the tests overwrite, looked up once by name; the order matters
        /// because the constructor sets index 3 and Dispose restores by index.
        /// </summary>
        private static readonly FieldInfo[] statics = new[] { "mySubscriptions", "frogger", "bork", "borked" }
            .Select(n => typeof(App).GetField(n, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();
        /// <summary>
        /// Field initializers run before the constructor body, so these are the values from before
        /// this test touched anything.
        /// </summary>
        private readonly object[] oldStatics = statics.Select(f => f.GetValue(null)).ToArray();
        private readonly OLProcess oldProcess = App.OutlookProcess;
        private readonly Outlook.MAPIFolder news;
        private readonly bool oldSeparate;
        private MainUI window;

        public MainUITests()
        {
            // Settings are loaded only if nothing loaded them earlier; the lines below write
            // ItemsInSeparateFolders, which needs Settings to be non-null.
            if (App.Settings == null)
            {
                App.LoadSettings();
            }
            // the state App.CheckFrog leaves on an activated key: a start in the trial asks for the licence first
            App.Frogger = 0;
            App.bork = false;
            // Index 3 is borked, set by reflection next to the bork field above.
            statics[3].SetValue(null, false);
            oldSeparate = App.Settings.ItemsInSeparateFolders;
            // Each test instance gets its own store under a fresh GUID-named temp folder, so
            // folders added by one test are not shared with another.
            Outlook.ApplicationClass outlook = new Outlook.ApplicationClass(
                Path.Combine(Path.GetTempPath(), "almeRix-mainui-" + Guid.NewGuid().ToString("N")));
            App.OutlookProcess = new OLProcess(outlook, null);
            // News becomes the work folder; NewFeed adds per-feed folders beneath it, and the
            // tests look for them there.
            news = outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Folders.Add("News");
            App.OutlookProcess.WorkFolder = news;
            // Most tests expect this on; the OPML import test turns it off.
            App.Settings.ItemsInSeparateFolders = true;
        }

        public void Dispose()
        {
            // Open sets window through FeedWindow's ref argument, and every test here calls Open,
            // so window is set by now.
            window.Dispose();
            App.OutlookProcess = oldProcess;
            App.Settings.ItemsInSeparateFolders = oldSeparate;
            // Restores the statics in the order they were captured, including mySubscriptions,
            // which Open replaced.
            for (int i = 0; i < statics.Length; i++)
                statics[i].SetValue(null, oldStatics[i]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UnsubscribeRemovesTheFeedAndItsFolderOnlyWhenAsked(bool deleteFolder)
        {
            // Both feeds get their own folders under News, and the window opens with A selected,
            // so the unsubscribe acts on A.
            MainUI ui = Open(NewFeed("A", true), NewFeed("B", true));

            // The first answer confirms the unsubscribe; the second decides whether A's folder is
            // deleted, which the last assertion checks.
            Answering(() => Get<MenuItem>(ui, "mnuUnsubscribeFeed").PerformClick(),
                Answer(DialogResult.Yes), Answer(deleteFolder ? DialogResult.Yes : DialogResult.No));

            Assert.Null(App.MySubscriptions.GetFeedByTitle("A"));
            Assert.NotNull(App.MySubscriptions.GetFeedByTitle("B"));
            Assert.Equal(1, Get<ListView>(ui, "lvFeeds").Items.Count);
            Assert.Equal(!deleteFolder, news.Folders.Cast<Outlook.MAPIFolder>().Any(f => f.Name == "A"));
        }

        [Fact]
        public void ImportOpmlSubscribesTheListedFeedsInTheirCategories()
        {
            // With this off, imported feeds point at the work folder itself, which the EntryID
            // check on C relies on.
            App.Settings.ItemsInSeparateFolders = false;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".opml");
            // Two feeds: C at the top level and D nested in a Science outline, whose text becomes
            // D's category.
            File.WriteAllText(path, "<opml version=\"1.1\"><head><title>t</title></head><body>"
                + "<outline text=\"C\" title=\"C\" type=\"rss\" xmlUrl=\"http://127.0.0.1:8000/c.xml\"/>"
                + "<outline text=\"Science\"><outline text=\"D\" title=\"D\" type=\"rss\" xmlUrl=\"http://127.0.0.1:8000/d.xml\"/></outline>"
                + "</body></opml>");
            MainUI ui = Open(NewFeed("A", false));

            // The import dialog is driven directly: setting the file, then Read parses it and
            // Import subscribes the listed feeds.
            Answering(() => Get<MenuItem>(ui, "mnuImportOPML").PerformClick(), delegate(Form dialog)
            {
                ((ImportOPML)dialog).txtFileName.Text = path;
                Press(dialog, "Read");
                Press(dialog, "Import");
            });

            // The one existing feed plus two imported gives three, in both the subscriptions and
            // the list view.
            Assert.Equal(3, App.MySubscriptions.Count());
            Assert.Equal("Science", App.MySubscriptions.GetFeedByTitle("D").Category);
            Assert.Equal(news.EntryID, App.MySubscriptions.GetFeedByTitle("C").EntryID);
            Assert.Equal(3, Get<ListView>(ui, "lvFeeds").Items.Count);
        }

        [Fact]
        public void ExportOpmlWritesEveryFeedUnderTheGivenHead()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".opml");
            Feed a = NewFeed("A", false), b = NewFeed("B", false);
            MainUI ui = Open(a, b);

            // The export dialog is filled in and confirmed; the second answer closes the next
            // modal window with OK.
            Answering(() => Get<MenuItem>(ui, "mnuExportOPML").PerformClick(), delegate(Form dialog)
            {
                OPMLExport export = (OPMLExport)dialog;
                export.txtPath.Text = path;
                export.txtTitle.Text = "My feeds";
                export.txtUserName.Text = "Ann";
                export.txtEmail.Text = "ann@example.org";
                Press(dialog, "OK");
            }, Answer(DialogResult.OK));

            Opml opml = Opml.ReadXml(path);
            Assert.Equal("My feeds", opml.head.Title);
            Assert.Equal("Ann", opml.head.OwnerName);
            Assert.Equal("ann@example.org", opml.head.OwnerEmail);
            // Both sides are sorted because the outline order is not asserted; each feed's Link is
            // what the export writes as xmlUrl.
            Assert.Equal(new[] { a.Channel.Link, b.Channel.Link }.OrderBy(l => l), opml.body.outline.Select(o => o.xmlUrl).OrderBy(l => l));
        }

        [Fact]
        public void ChangeLocationGivesTheFeedItsOwnFolderUnderThePickedOne()
        {
            // Archive is created under News before the feed, so it appears in the picker tree.
            Outlook.MAPIFolder archive = news.Folders.Add("Archive");
            Feed a = NewFeed("A", true);
            MainUI ui = Open(a);

            // Three modal windows in order: a prompt answered OK, the folder picker where Archive
            // is chosen, and a folder-mode dialog accepted with btnOK.
            Answering(() => Get<MenuItem>(ui, "mnuChangeLocation").PerformClick(),
                Answer(DialogResult.OK),
                delegate(Form picker)
                {
                    TreeView tree = All(picker).OfType<TreeView>().First();
                    // Nodes flattens the whole tree because Archive lies below the store, the
                    // inbox and News, not at the root.
                    tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == "Archive");
                    Press(picker, "OK");
                },
                delegate(Form folderMode) { Press(folderMode, "btnOK"); });

            // The feed ends up in a new folder named after its title under Archive, in the same
            // store.
            Assert.Equal(archive.Folders["A"].EntryID, a.EntryID);
            Assert.Equal(archive.StoreID, a.StoreID);
        }

        [Fact]
        public void CustomScheduleIsStoredForTheSelectedFeedAndShownAgain()
        {
            Feed a = NewFeed("A", false), b = NewFeed("B", false);
            MainUI ui = Open(a, b);
            // The schedule and deactivation controls are used with the third tab selected.
            Get<TabControl>(ui, "tabs").SelectedIndex = 2;

            // The indexes are expected back unchanged as UpdateDays 4 and UpdateFrequency 8.
            Get<ComboBox>(ui, "comboCustomUpdateDays").SelectedIndex = 4;
            Get<ComboBox>(ui, "comboCustomUpdateFrequency").SelectedIndex = 8;
            // Midnight plus 7.5 hours is 07:30, the time of day expected from the stored UTC
            // string.
            Get<DateTimePicker>(ui, "pickCustomStartTime").Value = DateTime.Today.AddHours(7.5);
            // Click raises the option's handler the way a mouse click does; after it, A holds the
            // custom schedule.
            Click(Get<RadioButton>(ui, "optUseCustomSchedule"));
            // showing B sets the controls to B's schedule, which must not be stored anywhere
            ui.SelectFeed(null, "B", null);

            Assert.True(a.Schedule.UseCustom);
            Assert.Equal(4, a.Schedule.UpdateDays);
            Assert.Equal(8, a.Schedule.UpdateFrequency);
            Assert.Equal(new TimeSpan(7, 30, 0), Utility.ReadDateTimeUTC(a.Schedule.UpdateStartTime).TimeOfDay);
            // B's start time stays null, so loading B's values into the controls wrote nothing
            // back.
            Assert.Null(b.Schedule.UpdateStartTime);
            ui.SelectFeed(null, "A", null);
            // Selecting A again refills the controls from A's stored schedule.
            Assert.Equal(4, Get<ComboBox>(ui, "comboCustomUpdateDays").SelectedIndex);
        }

        [Fact]
        public void DeactivatedFeedStaysNotActiveUntilReactivated()
        {
            Feed a = NewFeed("A", false);
            // An error recorded beforehand, which reactivating must clear.
            a.LastError = "timed out";
            MainUI ui = Open(a);
            Get<TabControl>(ui, "tabs").SelectedIndex = 2;
            CheckBox deactivated = Get<CheckBox>(ui, "chkFeedDeactivated");
            string notActive = App.GetResourceString("MainFeedStatusNotActive");

            // The first click checks the box, so A is marked inactive and column 6 of its row
            // shows the not-active status text.
            Click(deactivated);
            Assert.True(a.LinkInactive);
            Assert.Equal(notActive, Get<ListView>(ui, "lvFeeds").Items[0].SubItems[6].Text);

            // The second click unchecks it, which also clears the last status code and error.
            Click(deactivated);
            Assert.False(a.LinkInactive);
            Assert.Equal("", a.LastHTTPStatusCode);
            Assert.Equal("", a.LastError);
        }

        [Fact]
        public void CredentialsAreStoredEncryptedAndReadBack()
        {
            Feed a = NewFeed("A", false), b = NewFeed("B", false);
            MainUI ui = Open(a, b);
            // The security controls are used with the fifth tab selected.
            Get<TabControl>(ui, "tabs").SelectedIndex = 4;

            Get<CheckBox>(ui, "chkSecureFeed").Checked = true;
            Get<TextBox>(ui, "txtUserName").Text = "ann";
            Get<TextBox>(ui, "txtPassword").Text = "secret";
            Click(Get<RadioButton>(ui, "optBasicDigestAuth"));
            // Apply stores user, password and mode on the selected feed, A.
            Get<Button>(ui, "btnApplySecuritySettings").PerformClick();

            Assert.Equal("Basic/Digest", a.Authentication);
            // Pwd holds a transformed form, not the plain password.
            Assert.NotEqual("secret", a.Pwd);
            Uri uri = new Uri(a.Channel.Link);
            // SetCredentials turns the stored User and Pwd into a credential; getting "secret"
            // back shows the stored form round-trips.
            NetworkCredential credential = Getter.SetCredentials(uri, ivnFeedAuthenticationMode.Basic, a.User, a.Pwd).GetCredential(uri, "Basic");
            Assert.Equal("ann", credential.UserName);
            Assert.Equal("secret", credential.Password);
            // Switching to B and back makes the window reload A's settings, and the box shows the
            // plain password again.
            ui.SelectFeed(null, "B", null);
            ui.SelectFeed(null, "A", null);
            Assert.Equal("secret", Get<TextBox>(ui, "txtPassword").Text);
        }

        [Fact]
        public void AChangeThatFailsReleasesTheSubscriptionLock()
        {
            MainUI ui = Open(NewFeed("A", false));
            // the row's title no longer names a feed, so the change fails half-way
            Get<ListView>(ui, "lvFeeds").Items[0].SubItems[1].Text = "renamed";

            // The click starts a change on the row's feed by its title, which no longer finds a
            // feed.
            Click(Get<CheckBox>(ui, "chkTitleChanged"));

            // GetLock on another thread blocks while the lock is held, so finishing within 2
            // seconds shows the failed change released it.
            Assert.True(Task.Run(delegate { App.MySubscriptions.GetLock(); App.MySubscriptions.ReleaseLock(); }).Wait(2000));
        }

        [Fact]
        public void EachSelectedFeedShowsItsLogo()
        {
            using (FeedServer server = new FeedServer())
            using (MemoryStream png = new MemoryStream())
            {
                // A blank 40 by 20 bitmap saved as PNG is enough to give the PictureBox an image.
                using (System.Drawing.Bitmap logo = new System.Drawing.Bitmap(40, 20))
                {
                    logo.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                }
                // All three feeds use this one URL, so the requests go to the same server one
                // after another.
                server.Serve("/logo.png", c => c.Response.Close(png.ToArray(), false));
                Feed[] feeds = new[] { "A", "B", "C" }.Select(t => NewFeed(t, false)).ToArray();
                foreach (Feed f in feeds)
                {
                    f.Channel.Image.Url = server.Root + "logo.png";
                }
                MainUI ui = Open(feeds);
                PictureBox picture = Get<PictureBox>(ui, "FeedOverviewImage");

                // one logo after another from the same server: none waits for a connection an earlier one kept
                foreach (Feed f in feeds)
                {
                    // Open has already selected the first feed; the others are selected by title
                    // after clearing the picture, so only a new logo ends the wait.
                    if (f != feeds[0])
                    {
                        picture.Image = null;
                        ui.SelectFeed(null, f.Channel.Title, null);
                    }
                    // the logo reaches the window through its message queue
                    FeedServer.WaitFor(() => { Application.DoEvents(); return picture.Image != null; }, 10);
                }
            }
        }

        /// <summary>
        /// Builds an unsubscribed feed with a unique link; with ownFolder it gets a new folder
        /// under News named after the title, otherwise it points at News itself.
        /// </summary>
        private Feed NewFeed(string title, bool ownFolder)
        {
            Feed f = new Feed();
            f.Channel.Title = title;
            f.Channel.Link = "http://127.0.0.1:8000/" + Guid.NewGuid().ToString("N") + ".xml";
            Outlook.MAPIFolder folder = ownFolder ? news.Folders.Add(title) : news;
            f.EntryID = folder.EntryID;
            f.StoreID = folder.StoreID;
            return f;
        }

        /// <summary>
        /// Shows the feed manager as the tray icon does, asking for the first feed by its title.
        /// </summary>
        private MainUI Open(params Feed[] feeds)
        {
            // A fresh list replaces App's, so feeds from earlier tests are not shown.
            Subscriptions subscriptions = new Subscriptions();
            foreach (Feed f in feeds)
            {
                subscriptions.AddItem(f);
            }
            typeof(App).GetField("mySubscriptions", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, subscriptions);
            // FeedWindow creates the MainUI and hands it back through window; feeds[0] is read, so
            // Open needs at least one feed.
            new FeedWindow(feeds[0].Channel.Title, ref window);
            window.Show();
            return window;
        }

        private static T Get<T>(MainUI ui, string field)
        {
            // Reads a private instance field of MainUI by name and casts it to the control type
            // the caller expects.
            return (T)typeof(MainUI).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ui);
        }

        /// <summary>
        /// A mouse click: check boxes and radio buttons change their state, then Click is raised.
        /// </summary>
        private static void Click(Control control)
        {
            // Calls the protected OnClick; check boxes and radio buttons toggle or check
            // themselves there before raising Click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Press(Form dialog, string button)
        {
            // Matches by control name, or by caption with the access-key ampersands removed, so
            // "&Import" matches "Import"; the first match in depth-first order wins.
            All(dialog).OfType<Button>().First(b => b.Name == button || b.Text.Replace("&", "") == button).PerformClick();
        }

        private static Action<Form> Answer(DialogResult result)
        {
            return delegate(Form dialog) { dialog.DialogResult = result; };
        }

        /// <summary>
        /// Runs the job and gives each modal window it opens the next answer, in order.
        /// </summary>
        private static void Answering(Action job, params Action<Form>[] answers)
        {
            // Answers are used strictly in order, one per modal window.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms timer ticks on this thread's message loop, which a modal dialog's own
            // loop keeps pumping while job waits in ShowDialog.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // Takes the newest visible modal form not answered yet, so a dialog still open
                    // after its answer is not answered twice.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    // Once the answers run out, further dialogs are left alone.
                    if (dialog != null && queue.Count > 0)
                    {
                        answered.Add(dialog);
                        queue.Dequeue()(dialog);
                    }
                };
                timer.Start();
                job();
            }
            // Every answer must have been used, so a dialog that never appeared fails the test.
            Assert.Empty(queue);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each control, then all of its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }
    }
}
