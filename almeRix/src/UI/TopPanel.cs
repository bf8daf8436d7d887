/*
 * Builds a toolbar panel hosted in Outlook through Add-in Express that offers feed-folder actions
 * and, in a taller Twitter mode, a tweet composer. The constructor subscribes to static
 * AddinModule and UIHelper events, so folder and item selections flowing from the add-in update
 * the unread checkbox, the panel caption and Key, and account changes rebuild the screen-name
 * menu. Button handlers read the active explorer's current folder and hand its EntryID and StoreID
 * to OL, releasing the COM references afterwards. Mode changes all run through ChangeMode, which
 * resizes the panel and shows or hides the Twitter controls. Reply and retweet fill txtTweet from
 * the active post item, and the send button posts its text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AddinExpress.OL;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Outlook;
using almeRix.Services.Twitter;

namespace almeRix.UI 
{
    public class TopPanel 
        : ADXOlForm 
    {
        #region Member Variables
        
        /// <summary>
        /// Anchor template for ShortenUrls: {0} is a scheme prefix added when the match has none,
        /// {1} is the matched text and {2} is the shortened URL used as the link text.
        /// </summary>
        private const string link = "<a href=\"{0}{1}\">{2}</a>";

        Button btnConfigureFeed;
        ToolTip toolTip1;
        FlowLayoutPanel flowLayoutPanel1;
        Button btnCatchUp;
        Button btnModeTweet;
        Button btnRefresh;
        Button btnCleanUpFolder;
        Button btnNewsPaper;
        TextBox txtTweet;
        Button btnSendTweet;
        Button btnModeTagCloud;
        Button btnRetweet;
        Button btnReply;
        Panel pnlTwitter;
        CheckBox chkUnread;
        /// <summary>
        /// Tracks whether the unread-only filter is applied to the current view;
        /// chkUnread_CheckedChanged uses it to decide between resetting and setting the filter.
        /// </summary>
        private bool _unreadFilterActive;
        Label lblTweetLength;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem shortenURLsToolStripMenuItem;
        TextBox txtLongUrl;
        Button btnShortenUrl;
        ImageList imageList1;
        Button btnScreenName;
        ContextMenuStrip contextMenuAccountList;
        private PictureBox picDelete;
        /// <summary>
        /// Set while AddinModule_FolderSelected changes chkUnread.Checked in code, so that
        /// chkUnread_CheckedChanged returns early instead of applying or removing the filter a
        /// second time.
        /// </summary>
        private bool _loading;
        private Button btnTools;
        private ContextMenuStrip contextMenuTools;
        private ToolStripMenuItem optionsToolStripMenuItem1;
        private ToolStripMenuItem findNewFeedsToolStripMenuItem1;
        private ToolStripMenuItem manageFeedsToolStripMenuItem1;


        /// <summary>
        /// Status id captured by btnReply_Click; when not empty, btnSendTweet_Click sends it as
        /// in_reply_to_status_id.
        /// </summary>
        private string _selectedItemStatusId;

        private string feedName;
        /// <summary>
        /// Current layout mode; ChangeMode writes it, and the mode buttons read it through Mode to
        /// toggle back to Default.
        /// </summary>
        private TopPanelModeEnum _mode;
        private string fa;

        /// <summary>
        /// Container that owns the designer components (image list, tooltip, context menus) and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        
        #region Constructor(s)
        
        /// <summary>
        /// Enables visual styles before the controls are created, builds them, subscribes to the
        /// add-in's static selection and account events, then colours the panel for the current
        /// Office theme.
        /// </summary>
        public TopPanel()
        {
            Application.EnableVisualStyles();
            InitializeComponent();

            AddinModule.ItemSelected += new EventHandler<ItemSelectedEventArgs>(AddinModule_ItemSelected);
            AddinModule.FolderSelected += new EventHandler<FolderSelectedEventArgs>(AddinModule_FolderSelected);
            UIHelper.TwitterAccountUpdated += new EventHandler(UIHelper_TwitterAccountUpdated);

            // Theme colour is read once at construction; the panel is not repainted if the theme
            // changes later.
            DoPaint(AddinModule.OfficeColor());
        }

 

        /// <summary>
        /// Maps the Office colour scheme to a fixed background colour; any scheme not listed falls
        /// to default and leaves BackColor unchanged.
        /// </summary>
        private void DoPaint(AddinExpress.MSO.OfficeColorScheme theme)
        {
            switch (theme)
            {
                case AddinExpress.MSO.OfficeColorScheme.Blue: 
                    this.BackColor = Color.FromArgb(213, 228, 242); 
                    break;
                case AddinExpress.MSO.OfficeColorScheme.Silver: 
                    this.BackColor = Color.FromArgb(238, 238, 244); 
                    break;
                case AddinExpress.MSO.OfficeColorScheme.Black: 
                    this.BackColor = Color.FromArgb(235, 235, 235); 
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// TwitterAccountUpdated may be raised off the UI thread, so the button update is
        /// marshalled with BeginInvoke when InvokeRequired; otherwise it runs directly.
        /// </summary>
        void UIHelper_TwitterAccountUpdated(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)(() => UpdateScreenNameButton()));
            else 
                UpdateScreenNameButton();
        }

        #endregion

        #region "clean up"
        
        /// <summary>
        /// On an explicit dispose, unsubscribes the ItemSelected handler from the static
        /// AddinModule event before disposing the designer container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AddinModule.ItemSelected -= new EventHandler<ItemSelectedEventArgs>(AddinModule_ItemSelected);
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopPanel));
            this.btnConfigureFeed = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkUnread = new System.Windows.Forms.CheckBox();
            this.btnCatchUp = new System.Windows.Forms.Button();
            this.btnCleanUpFolder = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnNewsPaper = new System.Windows.Forms.Button();
            this.btnModeTweet = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnModeTagCloud = new System.Windows.Forms.Button();
            this.btnRetweet = new System.Windows.Forms.Button();
            this.btnReply = new System.Windows.Forms.Button();
            this.lblTweetLength = new System.Windows.Forms.Label();
            this.txtTweet = new System.Windows.Forms.TextBox();
            this.btnSendTweet = new System.Windows.Forms.Button();
            this.pnlTwitter = new System.Windows.Forms.Panel();
            this.picDelete = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.shortenURLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtLongUrl = new System.Windows.Forms.TextBox();
            this.btnShortenUrl = new System.Windows.Forms.Button();
            this.btnScreenName = new System.Windows.Forms.Button();
            this.contextMenuAccountList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnTools = new System.Windows.Forms.Button();
            this.contextMenuTools = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.findNewFeedsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.manageFeedsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlTwitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfigureFeed
            // 
            resources.ApplyResources(this.btnConfigureFeed, "btnConfigureFeed");
            this.btnConfigureFeed.FlatAppearance.BorderSize = 0;
            this.btnConfigureFeed.ImageList = this.imageList1;
            this.btnConfigureFeed.Name = "btnConfigureFeed";
            this.toolTip1.SetToolTip(this.btnConfigureFeed, resources.GetString("btnConfigureFeed.ToolTip"));
            this.btnConfigureFeed.UseVisualStyleBackColor = true;
            this.btnConfigureFeed.Click += new System.EventHandler(this.btnConfigureFeed_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "news.ico");
            this.imageList1.Images.SetKeyName(1, "button_blue_last.ico");
            this.imageList1.Images.SetKeyName(2, "recycle_bin.ico");
            this.imageList1.Images.SetKeyName(3, "rss_blue.ico");
            this.imageList1.Images.SetKeyName(4, "button_blue_repeat.ico");
            this.imageList1.Images.SetKeyName(5, "tools.ico");
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.chkUnread);
            this.flowLayoutPanel1.Controls.Add(this.btnCatchUp);
            this.flowLayoutPanel1.Controls.Add(this.btnCleanUpFolder);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Controls.Add(this.btnConfigureFeed);
            this.flowLayoutPanel1.Controls.Add(this.btnNewsPaper);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // chkUnread
            // 
            resources.ApplyResources(this.chkUnread, "chkUnread");
            this.chkUnread.FlatAppearance.BorderSize = 0;
            this.chkUnread.ImageList = this.imageList1;
            this.chkUnread.Name = "chkUnread";
            this.toolTip1.SetToolTip(this.chkUnread, resources.GetString("chkUnread.ToolTip"));
            this.chkUnread.UseVisualStyleBackColor = true;
            this.chkUnread.CheckedChanged += new System.EventHandler(this.chkUnread_CheckedChanged);
            // 
            // btnCatchUp
            // 
            this.btnCatchUp.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnCatchUp, "btnCatchUp");
            this.btnCatchUp.ImageList = this.imageList1;
            this.btnCatchUp.Name = "btnCatchUp";
            this.toolTip1.SetToolTip(this.btnCatchUp, resources.GetString("btnCatchUp.ToolTip"));
            this.btnCatchUp.UseVisualStyleBackColor = true;
            this.btnCatchUp.Click += new System.EventHandler(this.btnCatchUp_Click);
            // 
            // btnCleanUpFolder
            // 
            resources.ApplyResources(this.btnCleanUpFolder, "btnCleanUpFolder");
            this.btnCleanUpFolder.FlatAppearance.BorderSize = 0;
            this.btnCleanUpFolder.ImageList = this.imageList1;
            this.btnCleanUpFolder.Name = "btnCleanUpFolder";
            this.toolTip1.SetToolTip(this.btnCleanUpFolder, resources.GetString("btnCleanUpFolder.ToolTip"));
            this.btnCleanUpFolder.UseVisualStyleBackColor = true;
            this.btnCleanUpFolder.Click += new System.EventHandler(this.btnCleanUpFolder_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.ImageList = this.imageList1;
            this.btnRefresh.Name = "btnRefresh";
            this.toolTip1.SetToolTip(this.btnRefresh, resources.GetString("btnRefresh.ToolTip"));
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnNewsPaper
            // 
            resources.ApplyResources(this.btnNewsPaper, "btnNewsPaper");
            this.btnNewsPaper.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnNewsPaper.FlatAppearance.BorderSize = 0;
            this.btnNewsPaper.Name = "btnNewsPaper";
            this.toolTip1.SetToolTip(this.btnNewsPaper, resources.GetString("btnNewsPaper.ToolTip"));
            this.btnNewsPaper.UseVisualStyleBackColor = true;
            this.btnNewsPaper.Click += new System.EventHandler(this.btnNewsPaper_Click);
            // 
            // btnModeTweet
            // 
            this.btnModeTweet.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnModeTweet.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnModeTweet, "btnModeTweet");
            this.btnModeTweet.Name = "btnModeTweet";
            this.toolTip1.SetToolTip(this.btnModeTweet, resources.GetString("btnModeTweet.ToolTip"));
            this.btnModeTweet.UseVisualStyleBackColor = true;
            this.btnModeTweet.Click += new System.EventHandler(this.btnModeTweet_Click);
            // 
            // btnModeTagCloud
            // 
            this.btnModeTagCloud.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnModeTagCloud.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnModeTagCloud, "btnModeTagCloud");
            this.btnModeTagCloud.Name = "btnModeTagCloud";
            this.toolTip1.SetToolTip(this.btnModeTagCloud, resources.GetString("btnModeTagCloud.ToolTip"));
            this.btnModeTagCloud.UseVisualStyleBackColor = true;
            this.btnModeTagCloud.Click += new System.EventHandler(this.btnModeTagCloud_Click);
            // 
            // btnRetweet
            // 
            this.btnRetweet.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnRetweet, "btnRetweet");
            this.btnRetweet.Name = "btnRetweet";
            this.toolTip1.SetToolTip(this.btnRetweet, resources.GetString("btnRetweet.ToolTip"));
            this.btnRetweet.UseVisualStyleBackColor = true;
            this.btnRetweet.Click += new System.EventHandler(this.btnRetweet_Click);
            // 
            // btnReply
            // 
            resources.ApplyResources(this.btnReply, "btnReply");
            this.btnReply.FlatAppearance.BorderSize = 0;
            this.btnReply.Name = "btnReply";
            this.toolTip1.SetToolTip(this.btnReply, resources.GetString("btnReply.ToolTip"));
            this.btnReply.UseVisualStyleBackColor = true;
            this.btnReply.Click += new System.EventHandler(this.btnReply_Click);
            // 
            // lblTweetLength
            // 
            resources.ApplyResources(this.lblTweetLength, "lblTweetLength");
            this.lblTweetLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTweetLength.Name = "lblTweetLength";
            this.toolTip1.SetToolTip(this.lblTweetLength, resources.GetString("lblTweetLength.ToolTip"));
            // 
            // txtTweet
            // 
            this.txtTweet.AcceptsReturn = true;
            resources.ApplyResources(this.txtTweet, "txtTweet");
            this.txtTweet.Name = "txtTweet";
            this.txtTweet.TextChanged += new System.EventHandler(this.txtTweet_TextChanged);
            // 
            // btnSendTweet
            // 
            resources.ApplyResources(this.btnSendTweet, "btnSendTweet");
            this.btnSendTweet.Name = "btnSendTweet";
            this.btnSendTweet.UseVisualStyleBackColor = true;
            this.btnSendTweet.Click += new System.EventHandler(this.btnSendTweet_Click);
            // 
            // pnlTwitter
            // 
            resources.ApplyResources(this.pnlTwitter, "pnlTwitter");
            this.pnlTwitter.Controls.Add(this.txtTweet);
            this.pnlTwitter.Controls.Add(this.lblTweetLength);
            this.pnlTwitter.Controls.Add(this.btnReply);
            this.pnlTwitter.Controls.Add(this.btnRetweet);
            this.pnlTwitter.Controls.Add(this.btnSendTweet);
            this.pnlTwitter.Controls.Add(this.picDelete);
            this.pnlTwitter.Name = "pnlTwitter";
            // 
            // picDelete
            // 
            this.picDelete.Image = global::almeRix.Properties.Resources.sub_blue_delete;
            resources.ApplyResources(this.picDelete, "picDelete");
            this.picDelete.Name = "picDelete";
            this.picDelete.TabStop = false;
            this.picDelete.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shortenURLsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // shortenURLsToolStripMenuItem
            // 
            this.shortenURLsToolStripMenuItem.Name = "shortenURLsToolStripMenuItem";
            resources.ApplyResources(this.shortenURLsToolStripMenuItem, "shortenURLsToolStripMenuItem");
            this.shortenURLsToolStripMenuItem.Click += new System.EventHandler(this.shortenURLsToolStripMenuItem_Click);
            // 
            // txtLongUrl
            // 
            resources.ApplyResources(this.txtLongUrl, "txtLongUrl");
            this.txtLongUrl.ForeColor = System.Drawing.Color.Silver;
            this.txtLongUrl.Name = "txtLongUrl";
            this.txtLongUrl.TextChanged += new System.EventHandler(this.txtLongUrl_TextChanged);
            this.txtLongUrl.Enter += new System.EventHandler(this.txtLongUrl_Enter);
            // 
            // btnShortenUrl
            // 
            resources.ApplyResources(this.btnShortenUrl, "btnShortenUrl");
            this.btnShortenUrl.Name = "btnShortenUrl";
            this.btnShortenUrl.UseVisualStyleBackColor = true;
            this.btnShortenUrl.Click += new System.EventHandler(this.btnShortenUrl_Click);
            // 
            // btnScreenName
            // 
            resources.ApplyResources(this.btnScreenName, "btnScreenName");
            this.btnScreenName.ContextMenuStrip = this.contextMenuAccountList;
            this.btnScreenName.FlatAppearance.BorderSize = 0;
            this.btnScreenName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnScreenName.Name = "btnScreenName";
            this.btnScreenName.UseVisualStyleBackColor = true;
            this.btnScreenName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnScreenName_MouseUp);
            // 
            // contextMenuAccountList
            // 
            this.contextMenuAccountList.Name = "contextMenuAccountList";
            resources.ApplyResources(this.contextMenuAccountList, "contextMenuAccountList");
            this.contextMenuAccountList.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuAccountList_ItemClicked);
            // 
            // btnTools
            // 
            resources.ApplyResources(this.btnTools, "btnTools");
            this.btnTools.FlatAppearance.BorderSize = 0;
            this.btnTools.Name = "btnTools";
            this.btnTools.UseVisualStyleBackColor = true;
            this.btnTools.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTools_MouseUp);
            // 
            // contextMenuTools
            // 
            this.contextMenuTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem1,
            this.findNewFeedsToolStripMenuItem1,
            this.manageFeedsToolStripMenuItem1});
            this.contextMenuTools.Name = "contextMenuTools";
            resources.ApplyResources(this.contextMenuTools, "contextMenuTools");
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.Image = global::almeRix.Properties.Resources.tools;
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            resources.ApplyResources(this.optionsToolStripMenuItem1, "optionsToolStripMenuItem1");
            this.optionsToolStripMenuItem1.Click += new System.EventHandler(this.optionsToolStripMenuItem1_Click);
            // 
            // findNewFeedsToolStripMenuItem1
            // 
            this.findNewFeedsToolStripMenuItem1.Image = global::almeRix.Properties.Resources.search;
            this.findNewFeedsToolStripMenuItem1.Name = "findNewFeedsToolStripMenuItem1";
            resources.ApplyResources(this.findNewFeedsToolStripMenuItem1, "findNewFeedsToolStripMenuItem1");
            this.findNewFeedsToolStripMenuItem1.Click += new System.EventHandler(this.findNewFeedsToolStripMenuItem1_Click);
            // 
            // manageFeedsToolStripMenuItem1
            // 
            this.manageFeedsToolStripMenuItem1.Name = "manageFeedsToolStripMenuItem1";
            resources.ApplyResources(this.manageFeedsToolStripMenuItem1, "manageFeedsToolStripMenuItem1");
            this.manageFeedsToolStripMenuItem1.Click += new System.EventHandler(this.manageFeedsToolStripMenuItem1_Click);
            // 
            // TopPanel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnShortenUrl);
            this.Controls.Add(this.pnlTwitter);
            this.Controls.Add(this.btnTools);
            this.Controls.Add(this.btnModeTweet);
            this.Controls.Add(this.btnModeTagCloud);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.txtLongUrl);
            this.Controls.Add(this.btnScreenName);
            this.Name = "TopPanel";
            this.ADXBeforeFormShow += new AddinExpress.OL.ADXOlForm.BeforeFormShow_EventHandler(this.TopPanel_ADXBeforeFormShow);
            this.Load += new System.EventHandler(this.ADXOlForm1_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlTwitter.ResumeLayout(false);
            this.pnlTwitter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuTools.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion 
        #endregion

        #region Eventhandlers

        #region "UI"
        /// <summary>
        /// Syncs the unread checkbox with the filter state reported for the newly selected folder;
        /// errors are logged, not thrown.
        /// </summary>
        private void AddinModule_FolderSelected(object sender, FolderSelectedEventArgs e)
        {
            try
            {
                _unreadFilterActive = e.UnreadFilter;

                // Guarding with _loading keeps the programmatic Checked change from firing the
                // filter toggle in chkUnread_CheckedChanged.
                _loading = true;
                chkUnread.Checked = _unreadFilterActive;
                _loading = false;
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error selecting folder: " + ex.Message,
                    "TopPanel.FolderSelected",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Looks up the selected item's feed by key, shows the channel title as the panel caption
        /// and remembers the key for the feed-manager buttons; any exception, such as one from the
        /// lookup, is logged and leaves the previous values in place.
        /// </summary>
        private void AddinModule_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            try
            {
                Feed selectedFeed = App.MySubscriptions.GetFeedByKey(e.Key);
                FeedName = selectedFeed.Channel.Title;
                Key = e.Key;

                // The reply button is only updated in Twitter mode, where it is enabled according
                // to OL.IsTwitter().
                if (_mode == TopPanelModeEnum.Twitter)
                    btnReply.Enabled = OL.IsTwitter();

            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error selecting item: " + ex.Message,
                    "TopPanel.ItemSelected",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }
        #endregion

        /// <summary>
        /// Setting FeedName also sets the form's Text, so the caption always follows the selected
        /// feed.
        /// </summary>
        internal string FeedName 
        {
            get { return this.feedName; }
            set
            {
                this.feedName = value;
                this.Text = value;
            }
        }
        /// <summary>
        /// Assigning Mode stores the value and then runs ChangeMode, which stores it again while
        /// applying the layout.
        /// </summary>
        internal TopPanelModeEnum Mode
        {
            get { return this._mode; }
            set { this._mode = value;
            ChangeMode(value);
            }
        }

        /// <summary>
        /// Feed key last reported by AddinModule_ItemSelected; passed to UIHelper.ShowFeedManager2
        /// by the configure and manage buttons.
        /// </summary>
        internal string Key
        {
            get { return this.fa; }
            set { this.fa = value; }
        }
        /// <summary>
        /// The panel always starts in Default mode, which gives it a height of 40 and hides the
        /// Twitter controls.
        /// </summary>
        private void ADXOlForm1_Load(object sender, EventArgs e)
        {
            try
            {
                ChangeMode(TopPanelModeEnum.Default);
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    string.Format("ADXTopPanel_Load: {0}", ex.Message),
                    "TopPanel",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }

        }

        /// <summary>
        /// Refreshes the account menu and screen-name button each time the form is about to be
        /// shown; failures are logged.
        /// </summary>
        private void TopPanel_ADXBeforeFormShow()
        {
            try
            {
                UpdateScreenNameButton();
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    string.Format("ADXBeforeFormShow: {0}", ex.Message),
                    "TopPanel",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Rebuilds the account context menu from the configured Twitter accounts, one item per
        /// ScreenName, and shows the screen-name button only when at least one account exists;
        /// nothing happens while App.Preferences is null.
        /// </summary>
        private void UpdateScreenNameButton()
        {
            if (App.Preferences == null) return;

            // Clearing first prevents duplicate entries when this runs repeatedly, for example
            // after each account change.
            contextMenuAccountList.Items.Clear();
            foreach (almeRix.Settings.Preferences.Twitter.Account a in App.Preferences.Twitter.Accounts)
            {
                contextMenuAccountList.Items.Add(a.ScreenName);
            }

            bool showButton = App.Preferences.Twitter.Accounts.Count > 0;

            btnScreenName.Visible = showButton;
            btnScreenName.Text = App.Preferences.Twitter.LoggedInScreenName;
        }

        #region "Events"

        /// <summary>
        /// Single place where the mode changes the layout: Default is 40 high with the Twitter
        /// panel and screen-name button hidden; Twitter and TagCloud are both 127 high, but only
        /// Twitter shows the panel and the logged-in screen name.
        /// </summary>
        private void ChangeMode(TopPanelModeEnum mode)
        {
            switch (mode)
            {
                case TopPanelModeEnum.Default:
                    _mode = TopPanelModeEnum.Default;
                    this.Height = 40;
                    pnlTwitter.Visible = false;
                    btnScreenName.Visible = false;
                    break;

                case TopPanelModeEnum.Twitter:
                    _mode = TopPanelModeEnum.Twitter;
                    this.Height = 127;
                    pnlTwitter.Visible = true;
                    btnScreenName.Visible = true;
                    btnScreenName.Text = App.Preferences.Twitter.LoggedInScreenName;
                    break;
                case TopPanelModeEnum.TagCloud:
                    _mode = TopPanelModeEnum.TagCloud;
                    this.Height = 127;
                    pnlTwitter.Visible = false;
                    btnScreenName.Visible = false;
                    break;
            }
        }
        
        /// <summary>
        /// With no Twitter accounts configured, opens preferences on the Twitter page and leaves
        /// the mode unchanged; otherwise toggles between Twitter and Default.
        /// </summary>
        private void btnModeTweet_Click(object sender, EventArgs e)
        {
            try
            {
                if (App.Preferences.Twitter.Accounts.Count == 0)
                {
                    UIHelper.ShowPreferences(null, Options.Pages.Twitter);
                    return;
                }

                if (this.Mode == TopPanelModeEnum.Twitter)
                {
                    ChangeMode(TopPanelModeEnum.Default);
                    return;
                }
                this.ChangeMode(TopPanelModeEnum.Twitter);
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    string.Format("ADXBeforeFormShow: {0}", ex.Message),
                    "TopPanel.btnModeTweet_Click",
                     Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Toggles between TagCloud and Default; clicking while in TagCloud returns to Default.
        /// </summary>
        private void btnModeTagCloud_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Mode == TopPanelModeEnum.TagCloud)
                {
                    ChangeMode(TopPanelModeEnum.Default);
                    return;
                }
                this.ChangeMode(TopPanelModeEnum.TagCloud);
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    string.Format("ADXBeforeFormShow: {0}", ex.Message),
                    "TopPanel.btnModeTagCloud_Click",
                     Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        #endregion

        #region "Feed Actions"
        /// <summary>
        /// Passes the current folder's EntryID and StoreID to OL.CatchUp under a wait cursor;
        /// errors are logged.
        /// </summary>
        private void btnCatchUp_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Outlook.Explorer activeExplorer = null;
            Microsoft.Office.Interop.Outlook.MAPIFolder currentFolder = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                activeExplorer = OL.GetActiveExplorer();
                currentFolder = activeExplorer.CurrentFolder;

                OL.CatchUp(currentFolder.EntryID, currentFolder.StoreID);

            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error catching up: " + ex.Message,
                    "TopPanel.CatchUp",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                // The finally block restores the cursor and releases the folder and explorer COM
                // references; the null checks cover a failure before either was obtained.
                Cursor.Current = Cursors.Default;
                if (currentFolder != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(currentFolder);
                if (activeExplorer != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(activeExplorer);
            }

        }

        /// <summary>
        /// Asks for confirmation with No as the default button, then passes the current folder's
        /// EntryID and StoreID to OL.CleanUp; answering No returns before any COM object is
        /// obtained.
        /// </summary>
        private void btnCleanUpFolder_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Outlook.Explorer activeExplorer = null;
            Microsoft.Office.Interop.Outlook.MAPIFolder currentFolder = null;
            try
            {
                if (DialogResult.No == MessageBox.Show(
                    "Delete all messages in this folder?",
                    "almeRix",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2))
                    return;

                Cursor.Current = Cursors.WaitCursor;

                activeExplorer = OL.GetActiveExplorer();
                currentFolder = activeExplorer.CurrentFolder;
                
                OL.CleanUp(currentFolder.EntryID, currentFolder.StoreID);
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error cleaning up folder: " + ex.Message,
                    "TopPanel.CleanupFolder",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                if (currentFolder != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(currentFolder);
                if (activeExplorer != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(activeExplorer);
            }
        }

        private void btnNewsPaper_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the feed manager for the current Key; any exception is swallowed without logging.
        /// </summary>
        private void btnConfigureFeed_Click(object sender, EventArgs e)
        {
            try
            {
                UIHelper.ShowFeedManager2(Key);
            }
            catch { }
        }

        /// <summary>
        /// Delegates to OL.RefreshFeedForSelectedItem and logs any failure.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                OL.RefreshFeedForSelectedItem();
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error refreshing feed: " + ex.Message,
                    "TopPanel.Refresh",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Opens preferences on the Defaults page; exceptions are swallowed.
        /// </summary>
        private void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                UIHelper.ShowPreferences(null , Options.Pages.Defaults);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calls UIHelper.FindFeeds with null; exceptions are swallowed.
        /// </summary>
        private void findNewFeedsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                UIHelper.FindFeeds(null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same action as btnConfigureFeed_Click: opens the feed manager for the current Key and
        /// swallows exceptions.
        /// </summary>
        private void manageFeedsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                UIHelper.ShowFeedManager2(Key);
            }
            catch { }
        }


        /// <summary>
        /// Toggles the unread-only filter on the current view. When _unreadFilterActive is true,
        /// the view's filters are reset; otherwise a filter is set whose condition selects items
        /// with urn:schemas:httpmail:read equal to 0. The flag is then copied from
        /// chkUnread.Checked.
        /// </summary>
        private void chkUnread_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading) return;

            Microsoft.Office.Interop.Outlook.Explorer activeExplorer = null;
            Microsoft.Office.Interop.Outlook.MAPIFolder currentFolder = null;
            
            try
            {
                activeExplorer = OL.GetActiveExplorer();
                currentFolder = activeExplorer.CurrentFolder;

                //toggle filter
                if (_unreadFilterActive)
                    OL.ResetFiltersOnCurrentView(currentFolder);
                else
                {
                    // The property name in the condition is wrapped in &quot; entities rather than
                    // literal quote characters.
                    OL.SetFilterOnCurrentView(currentFolder, new List<string>() { "&quot;urn:schemas:httpmail:read&quot; = 0" });
                }

                // Updated only after the OL call returns, so a thrown exception leaves the flag at
                // its old value while the checkbox keeps its new state.
                _unreadFilterActive = chkUnread.Checked;
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error applying unread items filter: " + ex.Message,
                    "TopPanel.FilterUnreadOnly",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                // Releases the folder and explorer COM references even when the filter call fails.
                if (currentFolder != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(currentFolder);
                if (activeExplorer != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(activeExplorer);
            }
        }

        #endregion

        #region Twitter

        /// <summary>
        /// Posts txtTweet as a status using the current account's token and token secret,
        /// requesting an XML response, and clears the box only when the call returns without
        /// throwing.
        /// </summary>
        private void btnSendTweet_Click(object sender, EventArgs e)
        {
            try
            {
                oAuthTwitter oAuth = new oAuthTwitter { Token = App.Preferences.Twitter.CurrentToken, TokenSecret = App.Preferences.Twitter.CurrentTokenSecret };
                Tweets tweet = new Tweets(oAuth);

                // When btnReply_Click has stored a status id, it is sent as in_reply_to_status_id
                // so the post is threaded as a reply.
                string extraOptions = null;
                if (!string.IsNullOrEmpty(_selectedItemStatusId))
                    extraOptions = "in_reply_to_status_id=" + _selectedItemStatusId;

                string status = tweet.UpdateStatus(Tweets.ResponseFormat.XML, txtTweet.Text, extraOptions);
                txtTweet.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error sending Tweet: " + ex.Message,
                    "TopPanel.SendTweet",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Shows the characters left out of 140 and turns the counter red past 130 characters. For
        /// example, 135 characters shows 5 in red, and 150 characters shows -10.
        /// </summary>
        private void txtTweet_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string txt = txtTweet.Text;
                int length = txt.Length;

                if (length > 130)
                    lblTweetLength.ForeColor = Color.Red;
                else
                    lblTweetLength.ForeColor = Color.Black;

                lblTweetLength.Text = (140 - length).ToString();
            }
            catch (Exception)
            {
                Util.SimpleLogger.Log(
                    "Error writing tweet",
                    "TopPanel.TextChanged",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private static readonly Regex regex =
                  new Regex(@"((http://|www\.)([A-Z0-9.-:]{1,})\.[0-9A-Z?;~&#=\-_\./]{2,})",
                    RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Counts the regex matches in body, for example 2 for text containing two links.
        /// </summary>
        private static int CountUrls(string body)
        {
            int cnt = 0;
            foreach (Match m in regex.Matches(body))
            {
                cnt += 1;
            }

            return cnt;
        }

        /// <summary>
        /// Sums the lengths of all matches; two matches of 20 and 25 characters give 45.
        /// </summary>
        private static int TotalUrlLength(string body)
        {
            int cnt = 0;
            foreach (Match m in regex.Matches(body))
            {
                cnt += m.Value.Length;
            }

            return cnt;
        }

        private string ShortenUrls(string body)
        {
            foreach (Match match in regex.Matches(txtTweet.Text))
            {
                if (match.Value.Length < 30)
                    continue;

                if (!match.Value.Contains("://"))
                {
                    // String.Replace swaps every occurrence of the matched text, so a URL repeated
                    // in the body is replaced each time.
                    body = body.Replace(
                        match.Value,
                    string.Format(link, @"http://", match.Value, API.ShortenUrl(match.Value)));
                }
                else
                {
                    body = body.Replace(
                        match.Value,
                        string.Format(link, string.Empty, match.Value, API.ShortenUrl(match.Value)));
                }
            }

            return body;
        }


        /// <summary>
        /// Rewrites the tweet text in place with long URLs turned into shortened anchors.
        /// </summary>
        private void shortenURLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            txtTweet.Text = ShortenUrls(txtTweet.Text);
        }

        /// <summary>
        /// Appends a space and the shortened form of txtLongUrl to the tweet, then focuses the
        /// tweet box with the caret at the end; errors are logged.
        /// </summary>
        private void btnShortenUrl_Click(object sender, EventArgs e)
        {
            try
            {
                txtTweet.Text = string.Format(
                    "{0} {1}", 
                    txtTweet.Text,
                    API.ShortenUrl(txtLongUrl.Text));
                txtTweet.Focus();
                txtTweet.Select(txtTweet.TextLength, 0);
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error shortening URL: " + ex.Message,
                    "btnShortenUrl",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Silver foreground marks placeholder text; on the first entry the box is cleared and
        /// switched to the normal text colour, so later entries keep what the user typed.
        /// </summary>
        private void txtLongUrl_Enter(object sender, EventArgs e)
        {
            try
            {
                if (txtLongUrl.ForeColor != SystemColors.ControlText)
                {
                    txtLongUrl.Text = string.Empty;
                    txtLongUrl.ForeColor = SystemColors.ControlText;
                }

                btnShortenUrl.Enabled = txtLongUrl.Text.Length > 1;
                
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error shortening URL: " + ex.Message,
                    "btnShortenUrl",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Enables the shorten button whenever the URL box holds at least one character.
        /// </summary>
        private void txtLongUrl_TextChanged(object sender, EventArgs e)
        {
            btnShortenUrl.Enabled = txtLongUrl.Text.Length > 0;
        }

        /// <summary>
        /// Menu items carry the screen name as their text, so the clicked text selects the account
        /// to activate before the menu and button are rebuilt.
        /// </summary>
        private void contextMenuAccountList_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            App.Preferences.Twitter.ActivateAccount(e.ClickedItem.Text);
            UpdateScreenNameButton();
        }

        /// <summary>
        /// The account menu opens at the cursor only on a right-button release.
        /// </summary>
        private void btnScreenName_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                contextMenuAccountList.Show(Cursor.Position);
        }

        /// <summary>
        /// Prefills the tweet box with a retweet of the active post item, asking first (default No)
        /// before overwriting existing text.
        /// </summary>
        private void btnRetweet_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtTweet.TextLength > 0)
                {
                    if (DialogResult.No == MessageBox.Show(
                    "Discard changes?",
                    "almeRix",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2))
                        return;
                }

                string screenName = OL.GetTwitterScreenNameFromActivePostItem();
                string body = OL.GetXmlBodyFromActivePostItem();

                // Strips a leading "name: " prefix by cutting after the first ": ". For example,
                // "user: hello" from user becomes "hello", then "RT @user: hello".
                if (body.Contains(screenName + ": "))
                    body = body.Substring(body.IndexOf(": ") + 2);

                // Bodies already starting with "RT" are used as is, so RT is not prefixed twice.
                if (body.StartsWith("RT"))
                    txtTweet.Text = body;
                else
                {
                    txtTweet.Text = string.Format("RT @{0}: {1}", screenName, body);
                }

                // Places the caret at the end so typing continues after the quoted text.
                txtTweet.Select(txtTweet.TextLength, 0);
                txtTweet.Focus();
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error retweeting: " + ex.Message,
                    "btnShortenUrl",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void btnReply_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtTweet.TextLength > 0)
                {
                    if (DialogResult.No == MessageBox.Show(
                    "Discard changes?",
                    "almeRix",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2))
                        return;
                }

                txtTweet.Text = string.Format("@{0} ", OL.GetTwitterScreenNameFromActivePostItem());
                txtTweet.Select(txtTweet.TextLength, 0);

                _selectedItemStatusId = OL.GetTwitterItemStatusIdFromActivePostItem();
                txtTweet.Focus();
            }
            catch (Exception ex)
            {
                Util.SimpleLogger.Log(
                    "Error replying: " + ex.Message,
                    "btnShortenUrl",
                    Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Clears the tweet text, which also resets the character counter through
        /// txtTweet_TextChanged.
        /// </summary>
        private void picDelete_Click(object sender, System.EventArgs e)
        {
            txtTweet.Text = string.Empty;
        }
        #endregion

        #region "main buttons"

        /// <summary>
        /// Shows the tools menu at the cursor on any mouse-button release over the button.
        /// </summary>
        private void btnTools_MouseUp(object sender, MouseEventArgs e)
        {
            contextMenuTools.Show(Cursor.Position);
        }
        #endregion
        #endregion
    }

    #region "ENUMS"

    /// <summary>
    /// Layout modes handled by ChangeMode; Default is the compact toolbar, while Twitter and
    /// TagCloud use the taller panel.
    /// </summary>
    internal enum TopPanelModeEnum
    {
        Default,
        Twitter,
        TagCloud
    }


    #endregion
}
