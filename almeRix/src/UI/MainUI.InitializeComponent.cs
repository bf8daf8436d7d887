/*
 * Builds the main window's control tree, reading most layout and help settings from the form's
 * resources and wiring event handlers to its controls.
 */
namespace almeRix.UI
{
    /// <summary>
    /// The main UI window.
    /// </summary>
    internal partial class MainUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates and suspends every control first, so the part methods called at the end can
        /// configure controls that already exist.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainUI));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblFeedURL = new System.Windows.Forms.LinkLabel();
            this.picFeedIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.FeedOverviewDescriptionText = new System.Windows.Forms.TextBox();
            this.lblImageBackgrounds = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.pnlStatus = new System.Windows.Forms.StatusBarPanel();
            this.pnlCounter = new System.Windows.Forms.StatusBarPanel();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabFeedDetails = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lvFeedProperties = new System.Windows.Forms.ListView();
            this.element = new System.Windows.Forms.ColumnHeader();
            this.value = new System.Windows.Forms.ColumnHeader();
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.cxmnuCopy = new System.Windows.Forms.MenuItem();
            this.tabFeedStatus = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLastModified = new System.Windows.Forms.TextBox();
            this.txtLastChecked = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btnReactivateLink = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.FeedOverviewStatusPicture = new System.Windows.Forms.PictureBox();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.FeedOverviewStatusText = new System.Windows.Forms.TextBox();
            this.tabDownload = new System.Windows.Forms.TabPage();
            this.grpDuplicates = new System.Windows.Forms.GroupBox();
            this.lblComparePreviouslyDownloadedItems = new System.Windows.Forms.Label();
            this.optStrict = new System.Windows.Forms.RadioButton();
            this.optRelaxed = new System.Windows.Forms.RadioButton();
            this.chkTitleChanged = new System.Windows.Forms.CheckBox();
            this.chkLinkChanged = new System.Windows.Forms.CheckBox();
            this.chkDescriptionChanged = new System.Windows.Forms.CheckBox();
            this.lblMatch = new System.Windows.Forms.Label();
            this.grpCustomSchedule = new System.Windows.Forms.GroupBox();
            this.pickCustomStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblStartingAt = new System.Windows.Forms.Label();
            this.comboCustomUpdateFrequency = new System.Windows.Forms.ComboBox();
            this.comboCustomUpdateDays = new System.Windows.Forms.ComboBox();
            this.lblUpdateOn = new System.Windows.Forms.Label();
            this.optUseCustomSchedule = new System.Windows.Forms.RadioButton();
            this.optUseIVNSchedule = new System.Windows.Forms.RadioButton();
            this.grpContent = new System.Windows.Forms.GroupBox();
            this.chkDownloadHTML = new System.Windows.Forms.CheckBox();
            this.chkFeedDeactivated = new System.Windows.Forms.CheckBox();
            this.tabFolderSettings = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFolderNote = new System.Windows.Forms.Label();
            this.btnPickFolder = new System.Windows.Forms.Button();
            this.chkDontCleanup = new System.Windows.Forms.CheckBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pnlFolderName = new System.Windows.Forms.Panel();
            this.lblFolderDetailsFolderName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabSecurity = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grpSecureFeed = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.optWindowsAuth = new System.Windows.Forms.RadioButton();
            this.optBasicDigestAuth = new System.Windows.Forms.RadioButton();
            this.lblUID = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.chkSecureFeed = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnApplySecuritySettings = new System.Windows.Forms.Button();
            this.panelFeeds = new System.Windows.Forms.Panel();
            this.panelFeedsListbox = new System.Windows.Forms.Panel();
            this.lvFeeds = new System.Windows.Forms.ListView();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colLink = new System.Windows.Forms.ColumnHeader();
            this.colNextUpdate = new System.Windows.Forms.ColumnHeader();
            this.colLastChecked = new System.Windows.Forms.ColumnHeader();
            this.colCategory = new System.Windows.Forms.ColumnHeader();
            this.colHTTPStatus = new System.Windows.Forms.ColumnHeader();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.cxmnuSelectInOutlook = new System.Windows.Forms.MenuItem();
            this.cxmnuChangeLocation = new System.Windows.Forms.MenuItem();
            this.cxmnuSeparator0 = new System.Windows.Forms.MenuItem();
            this.cxmnuAddNewSubscription = new System.Windows.Forms.MenuItem();
            this.cxmnuSearchFeeds = new System.Windows.Forms.MenuItem();
            this.cxmnuFeedsCategory = new System.Windows.Forms.MenuItem();
            this.cxmnuExportOPML = new System.Windows.Forms.MenuItem();
            this.cxmnuUnsubscribeFeed = new System.Windows.Forms.MenuItem();
            this.cxmnuSeparator1 = new System.Windows.Forms.MenuItem();
            this.cxmnuCopyUrl = new System.Windows.Forms.MenuItem();
            this.cxmnuEditUrl = new System.Windows.Forms.MenuItem();
            this.cxmnuViewInBrowser = new System.Windows.Forms.MenuItem();
            this.cxmnuSeparator2 = new System.Windows.Forms.MenuItem();
            this.cxmnuDontCleanup = new System.Windows.Forms.MenuItem();
            this.cxmnuSeparator3 = new System.Windows.Forms.MenuItem();
            this.cxmnuResetFeedSchedule = new System.Windows.Forms.MenuItem();
            this.cxmnuResetFeed = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelFeedsHeader = new System.Windows.Forms.Panel();
            this.picHideTabs = new System.Windows.Forms.PictureBox();
            this.lblCounter = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuSubscriptions = new System.Windows.Forms.MenuItem();
            this.mnuAddNewSubscription = new System.Windows.Forms.MenuItem();
            this.mnuSearchFeeds = new System.Windows.Forms.MenuItem();
            this.mnuSearchCustomFeedDatabase = new System.Windows.Forms.MenuItem();
            this.mnuUnsubscribeAllInvalidFeeds = new System.Windows.Forms.MenuItem();
            this.mnuUnsubscribeFeedsWithErrors = new System.Windows.Forms.MenuItem();
            this.mnuUnsubscribeErrorExceptXML = new System.Windows.Forms.MenuItem();
            this.mnuUnsubscribeOrphanedFeeds = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.mnuImportOPML = new System.Windows.Forms.MenuItem();
            this.mnuExportOPML = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.mnuRefreshFeeds = new System.Windows.Forms.MenuItem();
            this.mnuWorkOffline = new System.Windows.Forms.MenuItem();
            this.mnuRefreshFeedList = new System.Windows.Forms.MenuItem();
            this.mnuSelectAll = new System.Windows.Forms.MenuItem();
            this.mnuChangeLocation = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuGroup = new System.Windows.Forms.MenuItem();
            this.mnuUnsubscribeFeed = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuCopyUrl = new System.Windows.Forms.MenuItem();
            this.mnuEditUrl = new System.Windows.Forms.MenuItem();
            this.mnuViewSource = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mnuDontCleanup = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.mnuResetSchedule = new System.Windows.Forms.MenuItem();
            this.mnuResetFeed = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuToolsOptions = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuHelpContents = new System.Windows.Forms.MenuItem();
            this.mnuFAQ = new System.Windows.Forms.MenuItem();
            this.mnuCorpLicensing = new System.Windows.Forms.MenuItem();
            this.menuCheckProgramUpdates = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.FeedOverviewImage = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.panelHeader.SuspendLayout();
            this.panelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCounter)).BeginInit();
            this.panelTabs.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabFeedDetails.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabFeedStatus.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabDownload.SuspendLayout();
            this.grpDuplicates.SuspendLayout();
            this.grpCustomSchedule.SuspendLayout();
            this.grpContent.SuspendLayout();
            this.tabFolderSettings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlFolderName.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpSecureFeed.SuspendLayout();
            this.panelFeeds.SuspendLayout();
            this.panelFeedsListbox.SuspendLayout();
            this.panelFeedsHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.AccessibleDescription = ((string)(resources.GetObject("panelHeader.AccessibleDescription")));
            this.panelHeader.AccessibleName = ((string)(resources.GetObject("panelHeader.AccessibleName")));
            this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelHeader.Anchor")));
            this.panelHeader.AutoScroll = ((bool)(resources.GetObject("panelHeader.AutoScroll")));
            this.panelHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelHeader.AutoScrollMargin")));
            this.panelHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelHeader.AutoScrollMinSize")));
            this.panelHeader.BackColor = System.Drawing.Color.White;
            this.panelHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelHeader.BackgroundImage")));
            this.panelHeader.Controls.Add(this.lblFeedURL);
            this.panelHeader.Controls.Add(this.picFeedIcon);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Controls.Add(this.FeedOverviewDescriptionText);
            this.panelHeader.Controls.Add(this.lblImageBackgrounds);
            this.panelHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelHeader.Dock")));
            this.panelHeader.Enabled = ((bool)(resources.GetObject("panelHeader.Enabled")));
            this.panelHeader.Font = ((System.Drawing.Font)(resources.GetObject("panelHeader.Font")));
            this.helpProvider1.SetHelpKeyword(this.panelHeader, resources.GetString("panelHeader.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.panelHeader, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelHeader.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panelHeader, resources.GetString("panelHeader.HelpString"));
            this.panelHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelHeader.ImeMode")));
            this.panelHeader.Location = ((System.Drawing.Point)(resources.GetObject("panelHeader.Location")));
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelHeader.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.panelHeader, ((bool)(resources.GetObject("panelHeader.ShowHelp"))));
            this.panelHeader.Size = ((System.Drawing.Size)(resources.GetObject("panelHeader.Size")));
            this.panelHeader.TabIndex = ((int)(resources.GetObject("panelHeader.TabIndex")));
            this.panelHeader.Text = resources.GetString("panelHeader.Text");
            this.panelHeader.Visible = ((bool)(resources.GetObject("panelHeader.Visible")));
            // 
            // lblFeedURL
            // 
            this.lblFeedURL.AccessibleDescription = ((string)(resources.GetObject("lblFeedURL.AccessibleDescription")));
            this.lblFeedURL.AccessibleName = ((string)(resources.GetObject("lblFeedURL.AccessibleName")));
            this.lblFeedURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFeedURL.Anchor")));
            this.lblFeedURL.AutoSize = ((bool)(resources.GetObject("lblFeedURL.AutoSize")));
            this.lblFeedURL.BackColor = System.Drawing.Color.White;
            this.lblFeedURL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFeedURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFeedURL.Dock")));
            this.lblFeedURL.Enabled = ((bool)(resources.GetObject("lblFeedURL.Enabled")));
            this.lblFeedURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFeedURL.Font = ((System.Drawing.Font)(resources.GetObject("lblFeedURL.Font")));
            this.lblFeedURL.ForeColor = System.Drawing.Color.Black;
            this.helpProvider1.SetHelpKeyword(this.lblFeedURL, resources.GetString("lblFeedURL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblFeedURL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblFeedURL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblFeedURL, resources.GetString("lblFeedURL.HelpString"));
            this.lblFeedURL.Image = ((System.Drawing.Image)(resources.GetObject("lblFeedURL.Image")));
            this.lblFeedURL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeedURL.ImageAlign")));
            this.lblFeedURL.ImageIndex = ((int)(resources.GetObject("lblFeedURL.ImageIndex")));
            this.lblFeedURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFeedURL.ImeMode")));
            this.lblFeedURL.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lblFeedURL.LinkArea")));
            this.lblFeedURL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblFeedURL.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lblFeedURL.Location = ((System.Drawing.Point)(resources.GetObject("lblFeedURL.Location")));
            this.lblFeedURL.Name = "lblFeedURL";
            this.lblFeedURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFeedURL.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.lblFeedURL, ((bool)(resources.GetObject("lblFeedURL.ShowHelp"))));
            this.lblFeedURL.Size = ((System.Drawing.Size)(resources.GetObject("lblFeedURL.Size")));
            this.lblFeedURL.TabIndex = ((int)(resources.GetObject("lblFeedURL.TabIndex")));
            this.lblFeedURL.Text = resources.GetString("lblFeedURL.Text");
            this.lblFeedURL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeedURL.TextAlign")));
            this.lblFeedURL.Visible = ((bool)(resources.GetObject("lblFeedURL.Visible")));
            this.lblFeedURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFeedURL_LinkClicked);
            this.lblFeedURL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblFeedURL_MouseUp);
            // 
            // picFeedIcon
            // 
            this.picFeedIcon.AccessibleDescription = ((string)(resources.GetObject("picFeedIcon.AccessibleDescription")));
            this.picFeedIcon.AccessibleName = ((string)(resources.GetObject("picFeedIcon.AccessibleName")));
            this.picFeedIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picFeedIcon.Anchor")));
            this.picFeedIcon.BackColor = System.Drawing.Color.White;
            this.picFeedIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFeedIcon.BackgroundImage")));
            this.picFeedIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picFeedIcon.Dock")));
            this.picFeedIcon.Enabled = ((bool)(resources.GetObject("picFeedIcon.Enabled")));
            this.picFeedIcon.Font = ((System.Drawing.Font)(resources.GetObject("picFeedIcon.Font")));
            this.helpProvider1.SetHelpKeyword(this.picFeedIcon, resources.GetString("picFeedIcon.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.picFeedIcon, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("picFeedIcon.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.picFeedIcon, resources.GetString("picFeedIcon.HelpString"));
            this.picFeedIcon.Image = ((System.Drawing.Image)(resources.GetObject("picFeedIcon.Image")));
            this.picFeedIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picFeedIcon.ImeMode")));
            this.picFeedIcon.Location = ((System.Drawing.Point)(resources.GetObject("picFeedIcon.Location")));
            this.picFeedIcon.Name = "picFeedIcon";
            this.picFeedIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picFeedIcon.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.picFeedIcon, ((bool)(resources.GetObject("picFeedIcon.ShowHelp"))));
            this.picFeedIcon.Size = ((System.Drawing.Size)(resources.GetObject("picFeedIcon.Size")));
            this.picFeedIcon.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picFeedIcon.SizeMode")));
            this.picFeedIcon.TabIndex = ((int)(resources.GetObject("picFeedIcon.TabIndex")));
            this.picFeedIcon.TabStop = false;
            this.picFeedIcon.Text = resources.GetString("picFeedIcon.Text");
            this.picFeedIcon.Visible = ((bool)(resources.GetObject("picFeedIcon.Visible")));
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = ((string)(resources.GetObject("lblTitle.AccessibleDescription")));
            this.lblTitle.AccessibleName = ((string)(resources.GetObject("lblTitle.AccessibleName")));
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTitle.Anchor")));
            this.lblTitle.AutoSize = ((bool)(resources.GetObject("lblTitle.AutoSize")));
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTitle.Dock")));
            this.lblTitle.Enabled = ((bool)(resources.GetObject("lblTitle.Enabled")));
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblTitle.Font")));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.helpProvider1.SetHelpKeyword(this.lblTitle, resources.GetString("lblTitle.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblTitle.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblTitle, resources.GetString("lblTitle.HelpString"));
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTitle.ImageAlign")));
            this.lblTitle.ImageIndex = ((int)(resources.GetObject("lblTitle.ImageIndex")));
            this.lblTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTitle.ImeMode")));
            this.lblTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblTitle.Location")));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTitle.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.lblTitle, ((bool)(resources.GetObject("lblTitle.ShowHelp"))));
            this.lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
            this.lblTitle.TabIndex = ((int)(resources.GetObject("lblTitle.TabIndex")));
            this.lblTitle.Text = resources.GetString("lblTitle.Text");
            this.lblTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTitle.TextAlign")));
            this.lblTitle.Visible = ((bool)(resources.GetObject("lblTitle.Visible")));
            // 
            // FeedOverviewDescriptionText
            // 
            this.FeedOverviewDescriptionText.AccessibleDescription = ((string)(resources.GetObject("FeedOverviewDescriptionText.AccessibleDescription")));
            this.FeedOverviewDescriptionText.AccessibleName = ((string)(resources.GetObject("FeedOverviewDescriptionText.AccessibleName")));
            this.FeedOverviewDescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FeedOverviewDescriptionText.Anchor")));
            this.FeedOverviewDescriptionText.AutoSize = ((bool)(resources.GetObject("FeedOverviewDescriptionText.AutoSize")));
            this.FeedOverviewDescriptionText.BackColor = System.Drawing.Color.White;
            this.FeedOverviewDescriptionText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FeedOverviewDescriptionText.BackgroundImage")));
            this.FeedOverviewDescriptionText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FeedOverviewDescriptionText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FeedOverviewDescriptionText.Dock")));
            this.FeedOverviewDescriptionText.Enabled = ((bool)(resources.GetObject("FeedOverviewDescriptionText.Enabled")));
            this.FeedOverviewDescriptionText.Font = ((System.Drawing.Font)(resources.GetObject("FeedOverviewDescriptionText.Font")));
            this.FeedOverviewDescriptionText.ForeColor = System.Drawing.Color.Black;
            this.helpProvider1.SetHelpKeyword(this.FeedOverviewDescriptionText, resources.GetString("FeedOverviewDescriptionText.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.FeedOverviewDescriptionText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FeedOverviewDescriptionText.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.FeedOverviewDescriptionText, resources.GetString("FeedOverviewDescriptionText.HelpString"));
            this.FeedOverviewDescriptionText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FeedOverviewDescriptionText.ImeMode")));
            this.FeedOverviewDescriptionText.Location = ((System.Drawing.Point)(resources.GetObject("FeedOverviewDescriptionText.Location")));
            this.FeedOverviewDescriptionText.MaxLength = ((int)(resources.GetObject("FeedOverviewDescriptionText.MaxLength")));
            this.FeedOverviewDescriptionText.Multiline = ((bool)(resources.GetObject("FeedOverviewDescriptionText.Multiline")));
            this.FeedOverviewDescriptionText.Name = "FeedOverviewDescriptionText";
            this.FeedOverviewDescriptionText.PasswordChar = ((char)(resources.GetObject("FeedOverviewDescriptionText.PasswordChar")));
            this.FeedOverviewDescriptionText.ReadOnly = true;
            this.FeedOverviewDescriptionText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FeedOverviewDescriptionText.RightToLeft")));
            this.FeedOverviewDescriptionText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("FeedOverviewDescriptionText.ScrollBars")));
            this.helpProvider1.SetShowHelp(this.FeedOverviewDescriptionText, ((bool)(resources.GetObject("FeedOverviewDescriptionText.ShowHelp"))));
            this.FeedOverviewDescriptionText.Size = ((System.Drawing.Size)(resources.GetObject("FeedOverviewDescriptionText.Size")));
            this.FeedOverviewDescriptionText.TabIndex = ((int)(resources.GetObject("FeedOverviewDescriptionText.TabIndex")));
            this.FeedOverviewDescriptionText.TabStop = false;
            this.FeedOverviewDescriptionText.Text = resources.GetString("FeedOverviewDescriptionText.Text");
            this.FeedOverviewDescriptionText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("FeedOverviewDescriptionText.TextAlign")));
            this.FeedOverviewDescriptionText.Visible = ((bool)(resources.GetObject("FeedOverviewDescriptionText.Visible")));
            this.FeedOverviewDescriptionText.WordWrap = ((bool)(resources.GetObject("FeedOverviewDescriptionText.WordWrap")));
            // 
            // lblImageBackgrounds
            // 
            this.lblImageBackgrounds.AccessibleDescription = ((string)(resources.GetObject("lblImageBackgrounds.AccessibleDescription")));
            this.lblImageBackgrounds.AccessibleName = ((string)(resources.GetObject("lblImageBackgrounds.AccessibleName")));
            this.lblImageBackgrounds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImageBackgrounds.Anchor")));
            this.lblImageBackgrounds.AutoSize = ((bool)(resources.GetObject("lblImageBackgrounds.AutoSize")));
            this.lblImageBackgrounds.BackColor = System.Drawing.Color.White;
            this.lblImageBackgrounds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImageBackgrounds.Dock")));
            this.lblImageBackgrounds.Enabled = ((bool)(resources.GetObject("lblImageBackgrounds.Enabled")));
            this.lblImageBackgrounds.Font = ((System.Drawing.Font)(resources.GetObject("lblImageBackgrounds.Font")));
            this.helpProvider1.SetHelpKeyword(this.lblImageBackgrounds, resources.GetString("lblImageBackgrounds.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblImageBackgrounds, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblImageBackgrounds.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblImageBackgrounds, resources.GetString("lblImageBackgrounds.HelpString"));
            this.lblImageBackgrounds.Image = ((System.Drawing.Image)(resources.GetObject("lblImageBackgrounds.Image")));
            this.lblImageBackgrounds.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageBackgrounds.ImageAlign")));
            this.lblImageBackgrounds.ImageIndex = ((int)(resources.GetObject("lblImageBackgrounds.ImageIndex")));
            this.lblImageBackgrounds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImageBackgrounds.ImeMode")));
            this.lblImageBackgrounds.Location = ((System.Drawing.Point)(resources.GetObject("lblImageBackgrounds.Location")));
            this.lblImageBackgrounds.Name = "lblImageBackgrounds";
            this.lblImageBackgrounds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImageBackgrounds.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.lblImageBackgrounds, ((bool)(resources.GetObject("lblImageBackgrounds.ShowHelp"))));
            this.lblImageBackgrounds.Size = ((System.Drawing.Size)(resources.GetObject("lblImageBackgrounds.Size")));
            this.lblImageBackgrounds.TabIndex = ((int)(resources.GetObject("lblImageBackgrounds.TabIndex")));
            this.lblImageBackgrounds.Text = resources.GetString("lblImageBackgrounds.Text");
            this.lblImageBackgrounds.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageBackgrounds.TextAlign")));
            this.lblImageBackgrounds.Visible = ((bool)(resources.GetObject("lblImageBackgrounds.Visible")));
            // 
            // panelStatus
            // 
            this.panelStatus.AccessibleDescription = ((string)(resources.GetObject("panelStatus.AccessibleDescription")));
            this.panelStatus.AccessibleName = ((string)(resources.GetObject("panelStatus.AccessibleName")));
            this.panelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelStatus.Anchor")));
            this.panelStatus.AutoScroll = ((bool)(resources.GetObject("panelStatus.AutoScroll")));
            this.panelStatus.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelStatus.AutoScrollMargin")));
            this.panelStatus.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelStatus.AutoScrollMinSize")));
            this.panelStatus.BackColor = System.Drawing.Color.Silver;
            this.panelStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelStatus.BackgroundImage")));
            this.panelStatus.Controls.Add(this.statusBar1);
            this.panelStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelStatus.Dock")));
            this.panelStatus.Enabled = ((bool)(resources.GetObject("panelStatus.Enabled")));
            this.panelStatus.Font = ((System.Drawing.Font)(resources.GetObject("panelStatus.Font")));
            this.helpProvider1.SetHelpKeyword(this.panelStatus, resources.GetString("panelStatus.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.panelStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelStatus.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panelStatus, resources.GetString("panelStatus.HelpString"));
            this.panelStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelStatus.ImeMode")));
            this.panelStatus.Location = ((System.Drawing.Point)(resources.GetObject("panelStatus.Location")));
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelStatus.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.panelStatus, ((bool)(resources.GetObject("panelStatus.ShowHelp"))));
            this.panelStatus.Size = ((System.Drawing.Size)(resources.GetObject("panelStatus.Size")));
            this.panelStatus.TabIndex = ((int)(resources.GetObject("panelStatus.TabIndex")));
            this.panelStatus.Text = resources.GetString("panelStatus.Text");
            this.panelStatus.Visible = ((bool)(resources.GetObject("panelStatus.Visible")));
            // 
            // statusBar1
            // 
            this.statusBar1.AccessibleDescription = ((string)(resources.GetObject("statusBar1.AccessibleDescription")));
            this.statusBar1.AccessibleName = ((string)(resources.GetObject("statusBar1.AccessibleName")));
            this.statusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar1.Anchor")));
            this.statusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar1.BackgroundImage")));
            this.statusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar1.Dock")));
            this.statusBar1.Enabled = ((bool)(resources.GetObject("statusBar1.Enabled")));
            this.statusBar1.Font = ((System.Drawing.Font)(resources.GetObject("statusBar1.Font")));
            this.helpProvider1.SetHelpKeyword(this.statusBar1, resources.GetString("statusBar1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.statusBar1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusBar1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.statusBar1, resources.GetString("statusBar1.HelpString"));
            this.statusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar1.ImeMode")));
            this.statusBar1.Location = ((System.Drawing.Point)(resources.GetObject("statusBar1.Location")));
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                           this.pnlStatus,
                                                                                           this.pnlCounter});
            this.statusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar1.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = ((System.Drawing.Size)(resources.GetObject("statusBar1.Size")));
            this.statusBar1.TabIndex = ((int)(resources.GetObject("statusBar1.TabIndex")));
            this.statusBar1.Text = resources.GetString("statusBar1.Text");
            this.statusBar1.Visible = ((bool)(resources.GetObject("statusBar1.Visible")));
            // 
            // pnlStatus
            // 
            this.pnlStatus.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("pnlStatus.Alignment")));
            this.pnlStatus.Icon = ((System.Drawing.Icon)(resources.GetObject("pnlStatus.Icon")));
            this.pnlStatus.MinWidth = ((int)(resources.GetObject("pnlStatus.MinWidth")));
            this.pnlStatus.Text = resources.GetString("pnlStatus.Text");
            this.pnlStatus.ToolTipText = resources.GetString("pnlStatus.ToolTipText");
            this.pnlStatus.Width = ((int)(resources.GetObject("pnlStatus.Width")));
            // 
            // pnlCounter
            // 
            this.pnlCounter.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("pnlCounter.Alignment")));
            this.pnlCounter.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.pnlCounter.Icon = ((System.Drawing.Icon)(resources.GetObject("pnlCounter.Icon")));
            this.pnlCounter.MinWidth = ((int)(resources.GetObject("pnlCounter.MinWidth")));
            this.pnlCounter.Text = resources.GetString("pnlCounter.Text");
            this.pnlCounter.ToolTipText = resources.GetString("pnlCounter.ToolTipText");
            this.pnlCounter.Width = ((int)(resources.GetObject("pnlCounter.Width")));
            // 
            // panelTabs
            // 
            this.panelTabs.AccessibleDescription = ((string)(resources.GetObject("panelTabs.AccessibleDescription")));
            this.panelTabs.AccessibleName = ((string)(resources.GetObject("panelTabs.AccessibleName")));
            this.panelTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelTabs.Anchor")));
            this.panelTabs.AutoScroll = ((bool)(resources.GetObject("panelTabs.AutoScroll")));
            this.panelTabs.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelTabs.AutoScrollMargin")));
            this.panelTabs.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelTabs.AutoScrollMinSize")));
            this.panelTabs.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelTabs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTabs.BackgroundImage")));
            this.panelTabs.Controls.Add(this.tabs);
            this.panelTabs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelTabs.Dock")));
            this.panelTabs.Enabled = ((bool)(resources.GetObject("panelTabs.Enabled")));
            this.panelTabs.Font = ((System.Drawing.Font)(resources.GetObject("panelTabs.Font")));
            this.helpProvider1.SetHelpKeyword(this.panelTabs, resources.GetString("panelTabs.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.panelTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelTabs.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panelTabs, resources.GetString("panelTabs.HelpString"));
            this.panelTabs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelTabs.ImeMode")));
            this.panelTabs.Location = ((System.Drawing.Point)(resources.GetObject("panelTabs.Location")));
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelTabs.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.panelTabs, ((bool)(resources.GetObject("panelTabs.ShowHelp"))));
            this.panelTabs.Size = ((System.Drawing.Size)(resources.GetObject("panelTabs.Size")));
            this.panelTabs.TabIndex = ((int)(resources.GetObject("panelTabs.TabIndex")));
            this.panelTabs.Text = resources.GetString("panelTabs.Text");
            this.panelTabs.Visible = ((bool)(resources.GetObject("panelTabs.Visible")));
            // 
            // tabs
            // 
            this.tabs.AccessibleDescription = ((string)(resources.GetObject("tabs.AccessibleDescription")));
            this.tabs.AccessibleName = ((string)(resources.GetObject("tabs.AccessibleName")));
            this.tabs.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabs.Alignment")));
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabs.Anchor")));
            this.tabs.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabs.Appearance")));
            this.tabs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabs.BackgroundImage")));
            this.tabs.Controls.Add(this.tabFeedDetails);
            this.tabs.Controls.Add(this.tabFeedStatus);
            this.tabs.Controls.Add(this.tabDownload);
            this.tabs.Controls.Add(this.tabFolderSettings);
            this.tabs.Controls.Add(this.tabSecurity);
            this.tabs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabs.Dock")));
            this.tabs.Enabled = ((bool)(resources.GetObject("tabs.Enabled")));
            this.tabs.Font = ((System.Drawing.Font)(resources.GetObject("tabs.Font")));
            this.helpProvider1.SetHelpKeyword(this.tabs, resources.GetString("tabs.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabs.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabs, resources.GetString("tabs.HelpString"));
            this.tabs.HotTrack = true;
            this.tabs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabs.ImeMode")));
            this.tabs.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabs.ItemSize")));
            this.tabs.Location = ((System.Drawing.Point)(resources.GetObject("tabs.Location")));
            this.tabs.Name = "tabs";
            this.tabs.Padding = ((System.Drawing.Point)(resources.GetObject("tabs.Padding")));
            this.tabs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabs.RightToLeft")));
            this.tabs.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabs, ((bool)(resources.GetObject("tabs.ShowHelp"))));
            this.tabs.ShowToolTips = ((bool)(resources.GetObject("tabs.ShowToolTips")));
            this.tabs.Size = ((System.Drawing.Size)(resources.GetObject("tabs.Size")));
            this.tabs.TabIndex = ((int)(resources.GetObject("tabs.TabIndex")));
            this.tabs.Text = resources.GetString("tabs.Text");
            this.tabs.Visible = ((bool)(resources.GetObject("tabs.Visible")));
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
            // 
            // tabFeedDetails
            // 
            this.tabFeedDetails.AccessibleDescription = ((string)(resources.GetObject("tabFeedDetails.AccessibleDescription")));
            this.tabFeedDetails.AccessibleName = ((string)(resources.GetObject("tabFeedDetails.AccessibleName")));
            this.tabFeedDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabFeedDetails.Anchor")));
            this.tabFeedDetails.AutoScroll = ((bool)(resources.GetObject("tabFeedDetails.AutoScroll")));
            this.tabFeedDetails.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabFeedDetails.AutoScrollMargin")));
            this.tabFeedDetails.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabFeedDetails.AutoScrollMinSize")));
            this.tabFeedDetails.BackColor = System.Drawing.SystemColors.Control;
            this.tabFeedDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabFeedDetails.BackgroundImage")));
            this.tabFeedDetails.Controls.Add(this.groupBox4);
            this.tabFeedDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabFeedDetails.Dock")));
            this.tabFeedDetails.Enabled = ((bool)(resources.GetObject("tabFeedDetails.Enabled")));
            this.tabFeedDetails.Font = ((System.Drawing.Font)(resources.GetObject("tabFeedDetails.Font")));
            this.helpProvider1.SetHelpKeyword(this.tabFeedDetails, resources.GetString("tabFeedDetails.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabFeedDetails, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabFeedDetails.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabFeedDetails, resources.GetString("tabFeedDetails.HelpString"));
            this.tabFeedDetails.ImageIndex = ((int)(resources.GetObject("tabFeedDetails.ImageIndex")));
            this.tabFeedDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabFeedDetails.ImeMode")));
            this.tabFeedDetails.Location = ((System.Drawing.Point)(resources.GetObject("tabFeedDetails.Location")));
            this.tabFeedDetails.Name = "tabFeedDetails";
            this.tabFeedDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabFeedDetails.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.tabFeedDetails, ((bool)(resources.GetObject("tabFeedDetails.ShowHelp"))));
            this.tabFeedDetails.Size = ((System.Drawing.Size)(resources.GetObject("tabFeedDetails.Size")));
            this.tabFeedDetails.TabIndex = ((int)(resources.GetObject("tabFeedDetails.TabIndex")));
            this.tabFeedDetails.Text = resources.GetString("tabFeedDetails.Text");
            this.tabFeedDetails.ToolTipText = resources.GetString("tabFeedDetails.ToolTipText");
            this.tabFeedDetails.Visible = ((bool)(resources.GetObject("tabFeedDetails.Visible")));
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = ((string)(resources.GetObject("groupBox4.AccessibleDescription")));
            this.groupBox4.AccessibleName = ((string)(resources.GetObject("groupBox4.AccessibleName")));
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox4.Anchor")));
            this.groupBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox4.BackgroundImage")));
            this.groupBox4.Controls.Add(this.lvFeedProperties);
            this.groupBox4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox4.Dock")));
            this.groupBox4.Enabled = ((bool)(resources.GetObject("groupBox4.Enabled")));
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Font = ((System.Drawing.Font)(resources.GetObject("groupBox4.Font")));
            this.helpProvider1.SetHelpKeyword(this.groupBox4, resources.GetString("groupBox4.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.groupBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBox4, resources.GetString("groupBox4.HelpString"));
            this.groupBox4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox4.ImeMode")));
            this.groupBox4.Location = ((System.Drawing.Point)(resources.GetObject("groupBox4.Location")));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox4.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
            this.groupBox4.Size = ((System.Drawing.Size)(resources.GetObject("groupBox4.Size")));
            this.groupBox4.TabIndex = ((int)(resources.GetObject("groupBox4.TabIndex")));
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = resources.GetString("groupBox4.Text");
            this.groupBox4.Visible = ((bool)(resources.GetObject("groupBox4.Visible")));
            // 
            // lvFeedProperties
            // 
            this.lvFeedProperties.AccessibleDescription = ((string)(resources.GetObject("lvFeedProperties.AccessibleDescription")));
            this.lvFeedProperties.AccessibleName = ((string)(resources.GetObject("lvFeedProperties.AccessibleName")));
            this.lvFeedProperties.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvFeedProperties.Alignment")));
            this.lvFeedProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvFeedProperties.Anchor")));
            this.lvFeedProperties.BackColor = System.Drawing.SystemColors.Window;
            this.lvFeedProperties.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvFeedProperties.BackgroundImage")));
            this.lvFeedProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                               this.element,
                                                                                               this.value});
            this.lvFeedProperties.ContextMenu = this.contextMenu2;
            this.lvFeedProperties.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvFeedProperties.Dock")));
            this.lvFeedProperties.Enabled = ((bool)(resources.GetObject("lvFeedProperties.Enabled")));
            this.lvFeedProperties.Font = ((System.Drawing.Font)(resources.GetObject("lvFeedProperties.Font")));
            this.lvFeedProperties.FullRowSelect = true;
            this.lvFeedProperties.GridLines = true;
            this.lvFeedProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider1.SetHelpKeyword(this.lvFeedProperties, resources.GetString("lvFeedProperties.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lvFeedProperties, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lvFeedProperties.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lvFeedProperties, resources.GetString("lvFeedProperties.HelpString"));
            this.lvFeedProperties.HideSelection = false;
            this.lvFeedProperties.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvFeedProperties.ImeMode")));
            this.lvFeedProperties.LabelWrap = ((bool)(resources.GetObject("lvFeedProperties.LabelWrap")));
            this.lvFeedProperties.Location = ((System.Drawing.Point)(resources.GetObject("lvFeedProperties.Location")));
            this.lvFeedProperties.MultiSelect = false;
            this.lvFeedProperties.Name = "lvFeedProperties";
            this.lvFeedProperties.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvFeedProperties.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.lvFeedProperties, ((bool)(resources.GetObject("lvFeedProperties.ShowHelp"))));
            this.lvFeedProperties.Size = ((System.Drawing.Size)(resources.GetObject("lvFeedProperties.Size")));
            this.lvFeedProperties.TabIndex = ((int)(resources.GetObject("lvFeedProperties.TabIndex")));
            this.lvFeedProperties.Text = resources.GetString("lvFeedProperties.Text");
            this.lvFeedProperties.View = System.Windows.Forms.View.Details;
            this.lvFeedProperties.Visible = ((bool)(resources.GetObject("lvFeedProperties.Visible")));
            this.lvFeedProperties.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvFeedProperties_MouseUp);
            // 
            // element
            // 
            this.element.Text = resources.GetString("element.Text");
            this.element.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("element.TextAlign")));
            this.element.Width = ((int)(resources.GetObject("element.Width")));
            // 
            // value
            // 
            this.value.Text = resources.GetString("value.Text");
            this.value.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("value.TextAlign")));
            this.value.Width = ((int)(resources.GetObject("value.Width")));
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.cxmnuCopy});
            this.contextMenu2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu2.RightToLeft")));
            // 
            // cxmnuCopy
            // 
            this.cxmnuCopy.Enabled = ((bool)(resources.GetObject("cxmnuCopy.Enabled")));
            this.cxmnuCopy.Index = 0;
            this.cxmnuCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuCopy.Shortcut")));
            this.cxmnuCopy.ShowShortcut = ((bool)(resources.GetObject("cxmnuCopy.ShowShortcut")));
            this.cxmnuCopy.Text = resources.GetString("cxmnuCopy.Text");
            this.cxmnuCopy.Visible = ((bool)(resources.GetObject("cxmnuCopy.Visible")));
            this.cxmnuCopy.Click += new System.EventHandler(this.cxmnuCopy_Click);
            // 
            // tabFeedStatus
            // 
            this.tabFeedStatus.AccessibleDescription = ((string)(resources.GetObject("tabFeedStatus.AccessibleDescription")));
            this.tabFeedStatus.AccessibleName = ((string)(resources.GetObject("tabFeedStatus.AccessibleName")));
            this.tabFeedStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabFeedStatus.Anchor")));
            this.tabFeedStatus.AutoScroll = ((bool)(resources.GetObject("tabFeedStatus.AutoScroll")));
            this.tabFeedStatus.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabFeedStatus.AutoScrollMargin")));
            this.tabFeedStatus.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabFeedStatus.AutoScrollMinSize")));
            this.tabFeedStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tabFeedStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabFeedStatus.BackgroundImage")));
            this.tabFeedStatus.Controls.Add(this.groupBox5);
            this.tabFeedStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabFeedStatus.Dock")));
            this.tabFeedStatus.Enabled = ((bool)(resources.GetObject("tabFeedStatus.Enabled")));
            this.tabFeedStatus.Font = ((System.Drawing.Font)(resources.GetObject("tabFeedStatus.Font")));
            this.helpProvider1.SetHelpKeyword(this.tabFeedStatus, resources.GetString("tabFeedStatus.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabFeedStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabFeedStatus.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabFeedStatus, resources.GetString("tabFeedStatus.HelpString"));
            this.tabFeedStatus.ImageIndex = ((int)(resources.GetObject("tabFeedStatus.ImageIndex")));
            this.tabFeedStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabFeedStatus.ImeMode")));
            this.tabFeedStatus.Location = ((System.Drawing.Point)(resources.GetObject("tabFeedStatus.Location")));
            this.tabFeedStatus.Name = "tabFeedStatus";
            this.tabFeedStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabFeedStatus.RightToLeft")));
            this.helpProvider1.SetShowHelp(this.tabFeedStatus, ((bool)(resources.GetObject("tabFeedStatus.ShowHelp"))));
            this.tabFeedStatus.Size = ((System.Drawing.Size)(resources.GetObject("tabFeedStatus.Size")));
            this.tabFeedStatus.TabIndex = ((int)(resources.GetObject("tabFeedStatus.TabIndex")));
            this.tabFeedStatus.Text = resources.GetString("tabFeedStatus.Text");
            this.tabFeedStatus.ToolTipText = resources.GetString("tabFeedStatus.ToolTipText");
            this.tabFeedStatus.Visible = ((bool)(resources.GetObject("tabFeedStatus.Visible")));
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = ((string)(resources.GetObject("groupBox5.AccessibleDescription")));
            this.groupBox5.AccessibleName = ((string)(resources.GetObject("groupBox5.AccessibleName")));
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox5.Anchor")));
            this.groupBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox5.BackgroundImage")));
            this.groupBox5.Controls.Add(this.txtLastModified);
            this.groupBox5.Controls.Add(this.txtLastChecked);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label13);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        /// <summary>
        /// The rest of the Status tab, the Download tab and the duplicate-detection controls. Unlike
        /// the other parts, values are set here directly instead of being read from resources.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.groupBox5.Controls.Add(this.pictureBox4);
            this.groupBox5.Controls.Add(this.btnReactivateLink);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.FeedOverviewStatusPicture);
            this.groupBox5.Controls.Add(this.lblStatusText);
            this.groupBox5.Controls.Add(this.FeedOverviewStatusText);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Status";
            // 
            // txtLastModified
            // 
            this.txtLastModified.Location = new System.Drawing.Point(130, 48);
            this.txtLastModified.Name = "txtLastModified";
            this.txtLastModified.ReadOnly = true;
            this.txtLastModified.Size = new System.Drawing.Size(200, 20);
            this.txtLastModified.TabIndex = 3;
            // 
            // txtLastChecked
            // 
            this.txtLastChecked.Location = new System.Drawing.Point(130, 22);
            this.txtLastChecked.Name = "txtLastChecked";
            this.txtLastChecked.ReadOnly = true;
            this.txtLastChecked.Size = new System.Drawing.Size(200, 20);
            this.txtLastChecked.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 18);
            this.label6.TabIndex = 0;
            this.label6.Text = "Last checked:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(12, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 18);
            this.label13.TabIndex = 2;
            this.label13.Text = "Last modified:";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(12, 126);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 6;
            this.pictureBox4.TabStop = false;
            // 
            // btnReactivateLink
            // 
            this.btnReactivateLink.Location = new System.Drawing.Point(34, 150);
            this.btnReactivateLink.Name = "btnReactivateLink";
            this.btnReactivateLink.Size = new System.Drawing.Size(130, 24);
            this.btnReactivateLink.TabIndex = 8;
            this.btnReactivateLink.Text = "Reactivate feed";
            this.btnReactivateLink.Visible = false;
            this.btnReactivateLink.Click += new System.EventHandler(this.btnReactivateLink_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 18);
            this.label4.TabIndex = 4;
            this.label4.Text = "Status:";
            // 
            // FeedOverviewStatusPicture
            // 
            this.FeedOverviewStatusPicture.Location = new System.Drawing.Point(130, 76);
            this.FeedOverviewStatusPicture.Name = "FeedOverviewStatusPicture";
            this.FeedOverviewStatusPicture.Size = new System.Drawing.Size(16, 16);
            this.FeedOverviewStatusPicture.TabIndex = 9;
            this.FeedOverviewStatusPicture.TabStop = false;
            this.FeedOverviewStatusPicture.Visible = false;
            // 
            // lblStatusText
            // 
            this.lblStatusText.Location = new System.Drawing.Point(34, 126);
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(500, 18);
            this.lblStatusText.TabIndex = 7;
            this.lblStatusText.Visible = false;
            // 
            // FeedOverviewStatusText
            // 
            this.FeedOverviewStatusText.Location = new System.Drawing.Point(150, 74);
            this.FeedOverviewStatusText.Multiline = true;
            this.FeedOverviewStatusText.Name = "FeedOverviewStatusText";
            this.FeedOverviewStatusText.ReadOnly = true;
            this.FeedOverviewStatusText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.FeedOverviewStatusText.Size = new System.Drawing.Size(580, 44);
            this.FeedOverviewStatusText.TabIndex = 5;
            // 
            // tabDownload
            // 
            this.tabDownload.BackColor = System.Drawing.SystemColors.Control;
            this.tabDownload.Controls.Add(this.grpDuplicates);
            this.tabDownload.Controls.Add(this.grpCustomSchedule);
            this.tabDownload.Controls.Add(this.grpContent);
            this.tabDownload.Controls.Add(this.chkFeedDeactivated);
            this.tabDownload.Location = new System.Drawing.Point(4, 22);
            this.tabDownload.Name = "tabDownload";
            this.tabDownload.Size = new System.Drawing.Size(772, 206);
            this.tabDownload.TabIndex = 2;
            this.tabDownload.Text = "Download";
            // 
            // grpDuplicates
            // 
            this.grpDuplicates.Controls.Add(this.lblComparePreviouslyDownloadedItems);
            this.grpDuplicates.Controls.Add(this.optStrict);
            this.grpDuplicates.Controls.Add(this.optRelaxed);
            this.grpDuplicates.Controls.Add(this.chkTitleChanged);
            this.grpDuplicates.Controls.Add(this.chkLinkChanged);
            this.grpDuplicates.Controls.Add(this.chkDescriptionChanged);
            this.grpDuplicates.Controls.Add(this.lblMatch);
            this.grpDuplicates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDuplicates.Location = new System.Drawing.Point(376, 4);
            this.grpDuplicates.Name = "grpDuplicates";
            this.grpDuplicates.Size = new System.Drawing.Size(364, 196);
            this.grpDuplicates.TabIndex = 3;
            this.grpDuplicates.TabStop = false;
            this.grpDuplicates.Text = "Duplicate items";
            // 
            // lblComparePreviouslyDownloadedItems
            // 
            this.lblComparePreviouslyDownloadedItems.Location = new System.Drawing.Point(12, 18);
            this.lblComparePreviouslyDownloadedItems.Name = "lblComparePreviouslyDownloadedItems";
            this.lblComparePreviouslyDownloadedItems.Size = new System.Drawing.Size(340, 18);
            this.lblComparePreviouslyDownloadedItems.TabIndex = 0;
            this.lblComparePreviouslyDownloadedItems.Text = "Compare with the items downloaded before by:";
            // 
            // optStrict
            // 
            this.optStrict.Location = new System.Drawing.Point(24, 134);
            this.optStrict.Name = "optStrict";
            this.optStrict.Size = new System.Drawing.Size(320, 20);
            this.optStrict.TabIndex = 5;
            this.optStrict.Text = "any checked part matches";
            this.optStrict.Click += new System.EventHandler(this.optStrict_Click);
            // 
            // optRelaxed
            // 
            this.optRelaxed.Location = new System.Drawing.Point(24, 156);
            this.optRelaxed.Name = "optRelaxed";
            this.optRelaxed.Size = new System.Drawing.Size(320, 20);
            this.optRelaxed.TabIndex = 6;
            this.optRelaxed.Text = "all checked parts match";
            this.optRelaxed.Click += new System.EventHandler(this.optRelaxed_Click);
            // 
            // chkTitleChanged
            // 
            this.chkTitleChanged.Location = new System.Drawing.Point(24, 40);
            this.chkTitleChanged.Name = "chkTitleChanged";
            this.chkTitleChanged.Size = new System.Drawing.Size(320, 20);
            this.chkTitleChanged.TabIndex = 1;
            this.chkTitleChanged.Text = "Title";
            this.chkTitleChanged.Click += new System.EventHandler(this.chkTitleChanged_Click);
            // 
            // chkLinkChanged
            // 
            this.chkLinkChanged.Location = new System.Drawing.Point(24, 62);
            this.chkLinkChanged.Name = "chkLinkChanged";
            this.chkLinkChanged.Size = new System.Drawing.Size(320, 20);
            this.chkLinkChanged.TabIndex = 2;
            this.chkLinkChanged.Text = "Link (GUID)";
            this.chkLinkChanged.Click += new System.EventHandler(this.chkLinkChanged_Click);
        }
    }
}
