/*
 * A partial Windows Forms window that lists feed subscriptions and shows settings for the selected
 * feed. Either constructor builds the controls, attaches UpdateActivityState to
 * App.ActivityStateChanged and applies the current App.ActivityState once. The three-argument
 * constructor also stores in feedToSelect the key of a feed to preselect. On load, a
 * ListViewSorter2 is seeded from the stored sort column and order, and the saved window placement
 * and tabs-pane height are applied before loadFeeds runs. Dispose detaches the activity handler
 * that both constructors attach.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

using ICSharpCode.SharpZipLib.Zip;
using System.Web;

using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Util;


namespace almeRix.UI
{
    internal partial class MainUI : System.Windows.Forms.Form
    {
        #region members

        private almeRix.Feeds.Subscriptions.Subscriptions subscriptions;
        private ListViewItem feedHit;
        int feedPropsfirstVisibleIndex = 0;
        string selectedData = "";
        int numErrors = 0;
        ListViewSorter2 sorter;
        System.Windows.Forms.Panel panelHeader;
        System.Windows.Forms.PictureBox picFeedIcon;
        System.Windows.Forms.Label lblTitle;
        System.Windows.Forms.LinkLabel lblFeedURL;
        System.Windows.Forms.TextBox FeedOverviewDescriptionText;
        System.Windows.Forms.Label lblImageBackgrounds;
        System.Windows.Forms.Panel panelStatus;
        Label label1;
        System.Windows.Forms.Panel panelTabs;
        System.Windows.Forms.Panel panelFeeds;
        System.Windows.Forms.Splitter splitter1;
        System.Windows.Forms.TabControl tabs;
        System.Windows.Forms.TabPage tabFeedDetails;
        System.Windows.Forms.ListView lvFeedProperties;
        System.Windows.Forms.PictureBox pictureBox4;
        System.Windows.Forms.Button btnReactivateLink;
        System.Windows.Forms.Label lblStatusText;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.TextBox FeedOverviewStatusText;
        System.Windows.Forms.PictureBox FeedOverviewStatusPicture;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label label13;
        System.Windows.Forms.CheckBox chkDescriptionChanged;
        System.Windows.Forms.CheckBox chkFeedDeactivated;
        System.Windows.Forms.CheckBox chkDownloadHTML;
        System.Windows.Forms.GroupBox grpCustomSchedule;
        System.Windows.Forms.DateTimePicker pickCustomStartTime;

        System.Windows.Forms.Label lblStartingAt;
        System.Windows.Forms.ComboBox comboCustomUpdateFrequency;
        System.Windows.Forms.ComboBox comboCustomUpdateDays;
        System.Windows.Forms.Label lblUpdateOn;
        System.Windows.Forms.RadioButton optUseCustomSchedule;
        System.Windows.Forms.RadioButton optUseIVNSchedule;
        System.Windows.Forms.Label lblFolderNote;
        System.Windows.Forms.Button btnPickFolder;
        protected System.Windows.Forms.CheckBox chkDontCleanup;
        System.Windows.Forms.PictureBox pictureBox5;
        System.Windows.Forms.Panel pnlFolderName;
        System.Windows.Forms.Label lblFolderDetailsFolderName;
        System.Windows.Forms.PictureBox pictureBox1;
        System.Windows.Forms.TabPage tabSecurity;
        System.Windows.Forms.RadioButton optWindowsAuth;
        System.Windows.Forms.RadioButton optBasicDigestAuth;
        System.Windows.Forms.Label lblPwd;
        System.Windows.Forms.Label lblUID;
        System.Windows.Forms.TextBox txtPassword;
        System.Windows.Forms.TextBox txtUserName;
        System.Windows.Forms.CheckBox chkSecureFeed;
        System.Windows.Forms.PictureBox pictureBox2;
        System.Windows.Forms.Button btnApplySecuritySettings;

        System.Windows.Forms.ColumnHeader element;
        System.Windows.Forms.ColumnHeader value;
        System.Windows.Forms.Label lblCounter;
        System.Windows.Forms.ListView lvFeeds;
        System.Windows.Forms.ColumnHeader colStatus;
        System.Windows.Forms.ColumnHeader colTitle;
        System.Windows.Forms.ColumnHeader colLink;
        System.Windows.Forms.ColumnHeader colNextUpdate;
        System.Windows.Forms.ColumnHeader colLastChecked;
        System.Windows.Forms.ColumnHeader colCategory;
        System.Windows.Forms.ColumnHeader colHTTPStatus;
        System.Windows.Forms.ColumnHeader colVersion;
        System.Windows.Forms.Panel panelFeedsHeader;
        System.Windows.Forms.Panel panelFeedsListbox;
        System.Windows.Forms.StatusBar statusBar1;
        System.Windows.Forms.StatusBarPanel pnlStatus;
        System.Windows.Forms.StatusBarPanel pnlCounter;
        System.Windows.Forms.ImageList imageList1;
        System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem cxmnuSelectInOutlook;
        private System.Windows.Forms.MenuItem cxmnuChangeLocation;
        private System.Windows.Forms.MenuItem cxmnuCopyUrl;
        private System.Windows.Forms.MenuItem cxmnuEditUrl;
        private System.Windows.Forms.MenuItem cxmnuViewInBrowser;
        private System.Windows.Forms.MenuItem cxmnuExportOPML;
        private System.Windows.Forms.MenuItem cxmnuFeedsCategory;
        private System.Windows.Forms.MenuItem cxmnuDontCleanup;
        private System.Windows.Forms.MenuItem cxmnuResetFeedSchedule;
        private System.Windows.Forms.MenuItem cxmnuResetFeed;
        private System.Windows.Forms.MenuItem cxmnuUnsubscribeFeed;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuChangeLocation;
        private System.Windows.Forms.MenuItem mnuSelectAll;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem mnuImportOPML;
        private System.Windows.Forms.MenuItem mnuExportOPML;
        private System.Windows.Forms.MenuItem mnuRefreshFeedList;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem mnuUnsubscribeAllInvalidFeeds;
        private System.Windows.Forms.MenuItem mnuUnsubscribeFeedsWithErrors;
        private System.Windows.Forms.MenuItem mnuUnsubscribeErrorExceptXML;
        private System.Windows.Forms.MenuItem mnuUnsubscribeOrphanedFeeds;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem mnuExit;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuCopyUrl;
        private System.Windows.Forms.MenuItem mnuEditUrl;
        private System.Windows.Forms.MenuItem mnuViewSource;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem mnuGroup;
        private System.Windows.Forms.MenuItem mnuDontCleanup;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem mnuResetSchedule;
        private System.Windows.Forms.MenuItem mnuResetFeed;
        private System.Windows.Forms.MenuItem mnuUnsubscribeFeed;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mnuToolsOptions;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuHelpContents;
        private System.Windows.Forms.MenuItem mnuFAQ;
        private System.Windows.Forms.MenuItem mnuAbout;
        private System.Windows.Forms.ContextMenu contextMenu2;
        private System.Windows.Forms.MenuItem cxmnuCopy;
        private System.Windows.Forms.PictureBox FeedOverviewImage;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabPage tabFeedStatus;
        private System.Windows.Forms.TabPage tabDownload;
        private System.Windows.Forms.TabPage tabFolderSettings;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.MenuItem cxmnuAddNewSubscription;
        private System.Windows.Forms.MenuItem mnuSearchFeeds;
        private System.Windows.Forms.MenuItem mnuAddNewSubscription;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem mnuCorpLicensing;
        private System.Windows.Forms.MenuItem mnuRefreshFeeds;
        private System.Windows.Forms.MenuItem cxmnuSearchFeeds;
        private System.Windows.Forms.MenuItem cxmnuSeparator0;
        private System.Windows.Forms.MenuItem cxmnuSeparator1;
        private System.Windows.Forms.MenuItem cxmnuSeparator2;
        private System.Windows.Forms.MenuItem cxmnuSeparator3;
        private System.Windows.Forms.MenuItem menuCheckProgramUpdates;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtLastChecked;
        private System.Windows.Forms.TextBox txtLastModified;
        private System.Windows.Forms.MenuItem mnuSearchCustomFeedDatabase;
        private System.Windows.Forms.CheckBox chkLinkChanged;
        private System.Windows.Forms.PictureBox picHideTabs;
        private System.Windows.Forms.CheckBox chkTitleChanged;
        private System.Windows.Forms.RadioButton optStrict;
        private System.Windows.Forms.RadioButton optRelaxed;


        private System.Windows.Forms.Label lblMatch;

        private System.Windows.Forms.GroupBox grpSecureFeed;
        private System.Windows.Forms.GroupBox grpDuplicates;
        private System.Windows.Forms.Label lblComparePreviouslyDownloadedItems;
        private System.Windows.Forms.GroupBox grpContent;

        /// <summary>
        /// Column index and order copied into the sorter on every load, so a fresh window sorts by
        /// column index 1, ascending.
        /// </summary>
        private int lastColumSorted = 1;
        private SortOrder lastSortOrderUsed = SortOrder.Ascending;

        /// <summary>
        /// Starts as null, meaning no feed is selected until the code assigns one.
        /// </summary>
        almeRix.Feeds.Subscriptions.Feed selectedFeed = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// An empty string means no feed should be preselected. Only the three-argument constructor
        /// assigns it, so a window built with the parameterless constructor keeps it empty.
        /// </summary>
        string feedToSelect = "";
        private System.Windows.Forms.MenuItem mnuSubscriptions;
        private System.Windows.Forms.MenuItem mnuWorkOffline;
        private System.Windows.Forms.MenuItem menuItem2;

        #endregion

        #region constructors

        /// <summary>
        /// The thread culture is set before InitializeComponent, so the controls are built under
        /// the culture App chooses. The three-argument constructor skips both this call and the
        /// help-file assignment. A failure anywhere in the try is logged and construction goes on
        /// with a possibly half-built form. If InitializeComponent throws, the help namespace is
        /// never set.
        /// </summary>
        internal MainUI()
        {
            try
            {
                App.SetCurrentCultureForThread();
                InitializeComponent();
                // Points helpProvider1 at the almeRix.chm file in the folder returned by
                // App.LibraryPath(), so help requests on the form open that compiled help file.
                this.helpProvider1.HelpNamespace = App.LibraryPath() + "\\almeRix.chm";
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't initialize FeedSettings due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            App.ActivityStateChanged += new ActivityStateChangedDelegate(UpdateActivityState);
            // Calling the handler directly with a null sender brings the form in line with the
            // current state right away, instead of waiting for the next ActivityStateChanged
            // event.
            UpdateActivityState(null, App.ActivityState);
        }

        private void MainUI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Resolves the feed to preselect in priority order: title first, then Outlook folder name,
        /// then the raw key. Each step sits in its own try with an empty catch. A lookup that
        /// throws, including from reading .Key on a null result, leaves feedToSelect unchanged and
        /// lets the next source be tried. Example: if the title lookup throws and the folder lookup
        /// finds a feed, that feed's key is used and FeedKey is ignored.
        /// </summary>
        internal MainUI(string outlookFolderName, string feedTitle, string FeedKey)
        {
            try
            {
                if (feedTitle != null)
                {
                    feedToSelect = App.MySubscriptions.GetFeedByTitle(feedTitle).Key;
                }
            }
            catch { }
            try
            {
                // IsNullOrEmpty lets an earlier match win. It also treats an empty key from the
                // title lookup as no match.
                if (string.IsNullOrEmpty(feedToSelect) && outlookFolderName != null)
                {
                    feedToSelect = App.MySubscriptions.GetFeedByOutlookFolderName(outlookFolderName).Key;
                }
            }
            catch { }
            try
            {
                // FeedKey is taken as given and is not checked against the subscriptions here.
                if (string.IsNullOrEmpty(feedToSelect) && FeedKey != null)
                {
                    feedToSelect = FeedKey;
                }
            }
            catch { }
            try
            {
                // Unlike the parameterless constructor, this one neither calls
                // App.SetCurrentCultureForThread nor sets helpProvider1.HelpNamespace.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't initialize FeedSettings due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            // This sits outside the try, so the handler is attached even when InitializeComponent
            // failed. The static App event keeps a reference to this form until Dispose detaches
            // the handler.
            App.ActivityStateChanged += new ActivityStateChangedDelegate(UpdateActivityState);
            UpdateActivityState(null, App.ActivityState);
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event. Dropping this call would stop every Load handler
            // from running.
            base.OnLoad (e);
        }

        /// <summary>
        /// Creates the sorter, restores the stored placement (a zero width means none was stored)
        /// and the tabs pane, then fills the list, which preselects feedToSelect.
        /// </summary>
        private void MainUI_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A new sorter is built on each load, sized to the list's current column count so
                // it covers every column of lvFeeds.
                sorter = new ListViewSorter2();
                sorter.Columns.Count = lvFeeds.Columns.Count;
                sorter.Column = lastColumSorted;
                sorter.Sorting = lastSortOrderUsed;
                // A stored width of zero means no placement was saved, so the form keeps its
                // designer size. For example, with width 0 SetBounds is skipped. With width 800
                // all four stored values are applied together.
                if (App.Settings.IvnWindowWidth > 0)
                {
                    this.SetBounds(App.Settings.IvnWindowLeft, App.Settings.IvnWindowTop, App.Settings.IvnWindowWidth, App.Settings.IvnWindowHeight);
                }
                // A height of 0 collapses the tabs pane when it is marked hidden. The arrow image
                // on picHideTabs is chosen from the same flag, so the picture and the pane stay
                // consistent.
                this.panelTabs.Height = App.Settings.TabsHidden ? 0 : App.Settings.TabsHeight;
                this.picHideTabs.Image = App.Settings.TabsHidden ? getDownImage() : getUpImage();
            }
            catch (Exception ex)
            {
                // The whole restore is one try. If an early step fails, such as the sorter setup,
                // the later placement and tabs steps are skipped as well.
                SimpleLogger.Log("Couldn't restore the feed window due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            // Called outside the try, so the list still loads when restoring the placement failed.
            // An exception from loadFeeds is not caught here.
            this.loadFeeds();
        }


        internal void CleanUp()
        {

        }

        #endregion

        #region dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with a fresh delegate instance works because delegate equality compares
                // target and method, and each constructor attaches exactly one handler. Without
                // this line the static event would keep calling UpdateActivityState on a disposed
                // form. It runs only when disposing is true, so finalization never touches App.
                App.ActivityStateChanged -= new ActivityStateChangedDelegate(UpdateActivityState);
                // components stays null when the designer registers nothing with the container.
                // When it is set, disposing it also disposes every component registered with it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs for both the disposing and the finalizing paths, so the base form always
            // releases its own window resources.
            base.Dispose( disposing );
        }
        #endregion

    }
}
