/*
 * Runs a search-and-subscribe window. The database picked in the combo supplies a primary and a
 * backup URL, and the search text is sent to one of them through Getter. The reply is read as XML,
 * and each title and link field pair becomes a checkable row in the results list. Checked rows are
 * copied into the subscribe list, and selected ones can be moved back. subscribeNow hands a copy
 * of the subscribe list to SubscriptionMgr, after optionally creating a category through
 * CategoryMgr. There is no central refresh: each handler that changes a list also sets the buttons
 * and labels that depend on it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Net;
using almeRix.Settings;
using almeRix.Util;
using System.Xml;
using System.Web;

namespace almeRix.UI
{
    /// <summary>
    /// This is a non-modal dialog for searching a feed directory and moving results into a
    /// subscribe list, which is then subscribed in one step.
    /// </summary>
    internal class AddFeeds : Form
    {
        /// <summary>
        /// The shared form handed out by Instance. It is static, so every caller gets the same
        /// window and the same list contents until DestroyInstance clears it.
        /// </summary>
        private static AddFeeds instance = null;
        private ColumnHeader ch_feed_name;
        private ColumnHeader ch_link;
        private ColumnHeader colFeed;
        private ColumnHeader colLink;
        private Button btnSearchFeeds;
        private TextBox txtSearchFeeds;
        /// <summary>
        /// Result rows hold the title as item text, the link as subitem 1 and an empty subitem 2.
        /// Other handlers read SubItems[1] without checking that it exists.
        /// </summary>
        internal ListView lvSearchResults;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btnRemoveFromSubscribe;
        private Button btnAddToSubscribe;
        private GroupBox groupSubscribeTo;
        private CheckBox chkCreateCategory;
        private TextBox txtCategory;
        private Button btnSubscribeNow;
        /// <summary>
        /// Subscribe rows carry only the title and the link. The designer declares five columns, so
        /// the remaining three stay blank for rows added here.
        /// </summary>
        private ListView lvSubscribeTo;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button btnClose;
        private Label label4;
        private Button btnChooseCategory;
        private Button btnSelectAll;
        
        private System.ComponentModel.IContainer components;

        private ToolTip toolTip;
        private Label lblNumFeedsFound;
        private GroupBox grpSearchList;
        private GroupBox grpSearch;
        private Label lblNumFeedsToSubscribe;
        private GroupBox grpSubscribe;
        /// <summary>
        /// One sorter is kept for the life of the form, so its column and order survive between
        /// searches and column clicks. That is what lets sortSearchFeedsColumn toggle the order.
        /// </summary>
        private ListViewSorter2 searchSorter = new ListViewSorter2();
        /// <summary>
        /// The subscribe list's sorter is attached on the first add and then reused. Its Column
        /// value decides whether the next header click flips the order or starts a new ascending
        /// sort.
        /// </summary>
        private ListViewSorter2 subscribeToSorter = new ListViewSorter2();
        private ColumnHeader uid;
        private ColumnHeader pwd;
        private ColumnHeader AuthMode;
        /// <summary>
        /// The designer sets this combo to DropDownList, so its Text can only be one of the added
        /// database names. btnSearchFeeds_Click matches on that text to find the URLs.
        /// </summary>
        private ComboBox lstDatabases;
        private Label label1;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Builds the controls, then fills the database combo from App.DatabaseSettings in
        /// collection order and preselects the default entry.
        /// </summary>
        internal AddFeeds()
        {
            // Must come first, because every control field is null until the designer code creates
            // it.
            InitializeComponent();
            // This is assigned after InitializeComponent, so it overrides the HelpNamespace loaded
            // from resources.
            helpProvider1.HelpNamespace = App.LibraryPath() + "\\almeRix.chm";
            string lDefaultDb = null;
           
            // When several databases are marked default, the last one wins. If none is, the combo
            // starts with nothing selected and searches find no URL.
            foreach (Database lDb in App.DatabaseSettings.Databases)
            {
                // Names are added as they are. Two databases with the same name give two identical
                // entries, and the search then uses the later database's URLs.
                lstDatabases.Items.Add(lDb.Name);
                if (lDb.IsDefault)
                    lDefaultDb = lDb.Name;
            }

            // Setting Text on a DropDownList combo selects the item whose text matches, so this
            // picks the default database in the list.
            if (lDefaultDb != null)
                lstDatabases.Text = lDefaultDb;
  
        }

        /// <summary>
        /// The form is created lazily on first access and the same one is reused until
        /// DestroyInstance clears it.
        /// </summary>
        internal static AddFeeds Instance
        {
            // Not created until first asked for, so the designer and resource loading cost is paid
            // only when the window is needed.
            get
            {
                if (instance == null)
                {
                    instance = new AddFeeds();
                }
                return instance;
            }
        }

        /// <summary>
        /// Close errors are swallowed, including calling this with no instance, in which case the
        /// field simply stays null.
        /// </summary>
        internal static void DestroyInstance()
        {
            try
            {
                instance.Close();
                // Runs only after Close returns. If Close throws, the old reference stays in the
                // field and Instance keeps returning that form.
                instance = null;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The designer container owns the tooltip (it was built with this.components), so
        /// disposing the container releases it before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Nearly every property is read from the form's resources, so
        /// text, sizes and positions come from the resource file. The event handlers used below are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddFeeds));
			this.components = new System.ComponentModel.Container();
			this.ch_feed_name = new System.Windows.Forms.ColumnHeader();
			this.ch_link = new System.Windows.Forms.ColumnHeader();
			this.colFeed = new System.Windows.Forms.ColumnHeader();
			this.colLink = new System.Windows.Forms.ColumnHeader();
			this.btnSearchFeeds = new System.Windows.Forms.Button();
			this.txtSearchFeeds = new System.Windows.Forms.TextBox();
			this.lvSearchResults = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnRemoveFromSubscribe = new System.Windows.Forms.Button();
			this.btnAddToSubscribe = new System.Windows.Forms.Button();
			this.groupSubscribeTo = new System.Windows.Forms.GroupBox();
			this.lvSubscribeTo = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.uid = new System.Windows.Forms.ColumnHeader();
			this.pwd = new System.Windows.Forms.ColumnHeader();
			this.AuthMode = new System.Windows.Forms.ColumnHeader();
			this.chkCreateCategory = new System.Windows.Forms.CheckBox();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.btnSubscribeNow = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpSearchList = new System.Windows.Forms.GroupBox();
			this.btnChooseCategory = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.grpSearch = new System.Windows.Forms.GroupBox();
			this.lstDatabases = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblNumFeedsFound = new System.Windows.Forms.Label();
			this.grpSubscribe = new System.Windows.Forms.GroupBox();
			this.lblNumFeedsToSubscribe = new System.Windows.Forms.Label();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupSubscribeTo.SuspendLayout();
			this.grpSearchList.SuspendLayout();
			this.grpSearch.SuspendLayout();
			this.grpSubscribe.SuspendLayout();
			this.SuspendLayout();
			// 
			// ch_feed_name
			// 
			this.ch_feed_name.Text = resources.GetString("ch_feed_name.Text");
			this.ch_feed_name.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ch_feed_name.TextAlign")));
			this.ch_feed_name.Width = ((int)(resources.GetObject("ch_feed_name.Width")));
			// 
			// ch_link
			// 
			this.ch_link.Text = resources.GetString("ch_link.Text");
			this.ch_link.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ch_link.TextAlign")));
			this.ch_link.Width = ((int)(resources.GetObject("ch_link.Width")));
			// 
			// colFeed
			// 
			this.colFeed.Text = resources.GetString("colFeed.Text");
			this.colFeed.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colFeed.TextAlign")));
			this.colFeed.Width = ((int)(resources.GetObject("colFeed.Width")));
			// 
			// colLink
			// 
			this.colLink.Text = resources.GetString("colLink.Text");
			this.colLink.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colLink.TextAlign")));
			this.colLink.Width = ((int)(resources.GetObject("colLink.Width")));
			// 
			// btnSearchFeeds
			// 
			this.btnSearchFeeds.AccessibleDescription = resources.GetString("btnSearchFeeds.AccessibleDescription");
			this.btnSearchFeeds.AccessibleName = resources.GetString("btnSearchFeeds.AccessibleName");
			this.btnSearchFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSearchFeeds.Anchor")));
			this.btnSearchFeeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearchFeeds.BackgroundImage")));
			this.btnSearchFeeds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSearchFeeds.Dock")));
			this.btnSearchFeeds.Enabled = ((bool)(resources.GetObject("btnSearchFeeds.Enabled")));
			this.btnSearchFeeds.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSearchFeeds.FlatStyle")));
			this.btnSearchFeeds.Font = ((System.Drawing.Font)(resources.GetObject("btnSearchFeeds.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnSearchFeeds, resources.GetString("btnSearchFeeds.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnSearchFeeds, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSearchFeeds.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnSearchFeeds, resources.GetString("btnSearchFeeds.HelpString"));
			this.btnSearchFeeds.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchFeeds.Image")));
			this.btnSearchFeeds.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSearchFeeds.ImageAlign")));
			this.btnSearchFeeds.ImageIndex = ((int)(resources.GetObject("btnSearchFeeds.ImageIndex")));
			this.btnSearchFeeds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSearchFeeds.ImeMode")));
			this.btnSearchFeeds.Location = ((System.Drawing.Point)(resources.GetObject("btnSearchFeeds.Location")));
			this.btnSearchFeeds.Name = "btnSearchFeeds";
			this.btnSearchFeeds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSearchFeeds.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnSearchFeeds, ((bool)(resources.GetObject("btnSearchFeeds.ShowHelp"))));
			this.btnSearchFeeds.Size = ((System.Drawing.Size)(resources.GetObject("btnSearchFeeds.Size")));
			this.btnSearchFeeds.TabIndex = ((int)(resources.GetObject("btnSearchFeeds.TabIndex")));
			this.btnSearchFeeds.Text = resources.GetString("btnSearchFeeds.Text");
			this.btnSearchFeeds.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSearchFeeds.TextAlign")));
			this.toolTip.SetToolTip(this.btnSearchFeeds, resources.GetString("btnSearchFeeds.ToolTip"));
			this.btnSearchFeeds.Visible = ((bool)(resources.GetObject("btnSearchFeeds.Visible")));
			this.btnSearchFeeds.Click += new System.EventHandler(this.btnSearchFeeds_Click);
			// 
			// txtSearchFeeds
			// 
			this.txtSearchFeeds.AccessibleDescription = resources.GetString("txtSearchFeeds.AccessibleDescription");
			this.txtSearchFeeds.AccessibleName = resources.GetString("txtSearchFeeds.AccessibleName");
			this.txtSearchFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSearchFeeds.Anchor")));
			this.txtSearchFeeds.AutoSize = ((bool)(resources.GetObject("txtSearchFeeds.AutoSize")));
			this.txtSearchFeeds.BackColor = System.Drawing.SystemColors.Window;
			this.txtSearchFeeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSearchFeeds.BackgroundImage")));
			this.txtSearchFeeds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSearchFeeds.Dock")));
			this.txtSearchFeeds.Enabled = ((bool)(resources.GetObject("txtSearchFeeds.Enabled")));
			this.txtSearchFeeds.Font = ((System.Drawing.Font)(resources.GetObject("txtSearchFeeds.Font")));
			this.helpProvider1.SetHelpKeyword(this.txtSearchFeeds, resources.GetString("txtSearchFeeds.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.txtSearchFeeds, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtSearchFeeds.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtSearchFeeds, resources.GetString("txtSearchFeeds.HelpString"));
			this.txtSearchFeeds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSearchFeeds.ImeMode")));
			this.txtSearchFeeds.Location = ((System.Drawing.Point)(resources.GetObject("txtSearchFeeds.Location")));
			this.txtSearchFeeds.MaxLength = ((int)(resources.GetObject("txtSearchFeeds.MaxLength")));
			this.txtSearchFeeds.Multiline = ((bool)(resources.GetObject("txtSearchFeeds.Multiline")));
			this.txtSearchFeeds.Name = "txtSearchFeeds";
			this.txtSearchFeeds.PasswordChar = ((char)(resources.GetObject("txtSearchFeeds.PasswordChar")));
			this.txtSearchFeeds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSearchFeeds.RightToLeft")));
			this.txtSearchFeeds.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSearchFeeds.ScrollBars")));
			this.helpProvider1.SetShowHelp(this.txtSearchFeeds, ((bool)(resources.GetObject("txtSearchFeeds.ShowHelp"))));
			this.txtSearchFeeds.Size = ((System.Drawing.Size)(resources.GetObject("txtSearchFeeds.Size")));
			this.txtSearchFeeds.TabIndex = ((int)(resources.GetObject("txtSearchFeeds.TabIndex")));
			this.txtSearchFeeds.Text = resources.GetString("txtSearchFeeds.Text");
			this.txtSearchFeeds.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSearchFeeds.TextAlign")));
			this.toolTip.SetToolTip(this.txtSearchFeeds, resources.GetString("txtSearchFeeds.ToolTip"));
			this.txtSearchFeeds.Visible = ((bool)(resources.GetObject("txtSearchFeeds.Visible")));
			this.txtSearchFeeds.WordWrap = ((bool)(resources.GetObject("txtSearchFeeds.WordWrap")));
			this.txtSearchFeeds.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchFeeds_KeyPress);
			this.txtSearchFeeds.TextChanged += new System.EventHandler(this.txtSearchFeeds_TextChanged);
			// 
			// lvSearchResults
			// 
			this.lvSearchResults.AccessibleDescription = resources.GetString("lvSearchResults.AccessibleDescription");
			this.lvSearchResults.AccessibleName = resources.GetString("lvSearchResults.AccessibleName");
			this.lvSearchResults.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvSearchResults.Alignment")));
			this.lvSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvSearchResults.Anchor")));
			this.lvSearchResults.BackColor = System.Drawing.SystemColors.Window;
			this.lvSearchResults.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvSearchResults.BackgroundImage")));
			this.lvSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvSearchResults.CheckBoxes = true;
			this.lvSearchResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvSearchResults.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvSearchResults.Dock")));
			this.lvSearchResults.Enabled = ((bool)(resources.GetObject("lvSearchResults.Enabled")));
			this.lvSearchResults.Font = ((System.Drawing.Font)(resources.GetObject("lvSearchResults.Font")));
			this.lvSearchResults.FullRowSelect = true;
			this.helpProvider1.SetHelpKeyword(this.lvSearchResults, resources.GetString("lvSearchResults.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lvSearchResults, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lvSearchResults.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lvSearchResults, resources.GetString("lvSearchResults.HelpString"));
			this.lvSearchResults.HideSelection = false;
			this.lvSearchResults.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvSearchResults.ImeMode")));
			this.lvSearchResults.LabelWrap = ((bool)(resources.GetObject("lvSearchResults.LabelWrap")));
			this.lvSearchResults.Location = ((System.Drawing.Point)(resources.GetObject("lvSearchResults.Location")));
			this.lvSearchResults.Name = "lvSearchResults";
			this.lvSearchResults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvSearchResults.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lvSearchResults, ((bool)(resources.GetObject("lvSearchResults.ShowHelp"))));
			this.lvSearchResults.Size = ((System.Drawing.Size)(resources.GetObject("lvSearchResults.Size")));
			this.lvSearchResults.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvSearchResults.TabIndex = ((int)(resources.GetObject("lvSearchResults.TabIndex")));
			this.lvSearchResults.Text = resources.GetString("lvSearchResults.Text");
			this.toolTip.SetToolTip(this.lvSearchResults, resources.GetString("lvSearchResults.ToolTip"));
			this.lvSearchResults.View = System.Windows.Forms.View.Details;
			this.lvSearchResults.Visible = ((bool)(resources.GetObject("lvSearchResults.Visible")));
			this.lvSearchResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvSearchResults_KeyDown);
			this.lvSearchResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSearchResults_ColumnClick);
			this.lvSearchResults.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvSearchResults_MouseMove);
			this.lvSearchResults.SelectedIndexChanged += new System.EventHandler(this.lvSearchResults_SelectedIndexChanged);
			this.lvSearchResults.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSearchResults_ItemCheck);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// btnRemoveFromSubscribe
			// 
			this.btnRemoveFromSubscribe.AccessibleDescription = resources.GetString("btnRemoveFromSubscribe.AccessibleDescription");
			this.btnRemoveFromSubscribe.AccessibleName = resources.GetString("btnRemoveFromSubscribe.AccessibleName");
			this.btnRemoveFromSubscribe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRemoveFromSubscribe.Anchor")));
			this.btnRemoveFromSubscribe.BackColor = System.Drawing.SystemColors.Control;
			this.btnRemoveFromSubscribe.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveFromSubscribe.BackgroundImage")));
			this.btnRemoveFromSubscribe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRemoveFromSubscribe.Dock")));
			this.btnRemoveFromSubscribe.Enabled = ((bool)(resources.GetObject("btnRemoveFromSubscribe.Enabled")));
			this.btnRemoveFromSubscribe.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRemoveFromSubscribe.FlatStyle")));
			this.btnRemoveFromSubscribe.Font = ((System.Drawing.Font)(resources.GetObject("btnRemoveFromSubscribe.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnRemoveFromSubscribe, resources.GetString("btnRemoveFromSubscribe.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnRemoveFromSubscribe, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnRemoveFromSubscribe.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnRemoveFromSubscribe, resources.GetString("btnRemoveFromSubscribe.HelpString"));
			this.btnRemoveFromSubscribe.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveFromSubscribe.Image")));
			this.btnRemoveFromSubscribe.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveFromSubscribe.ImageAlign")));
			this.btnRemoveFromSubscribe.ImageIndex = ((int)(resources.GetObject("btnRemoveFromSubscribe.ImageIndex")));
			this.btnRemoveFromSubscribe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRemoveFromSubscribe.ImeMode")));
			this.btnRemoveFromSubscribe.Location = ((System.Drawing.Point)(resources.GetObject("btnRemoveFromSubscribe.Location")));
			this.btnRemoveFromSubscribe.Name = "btnRemoveFromSubscribe";
			this.btnRemoveFromSubscribe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRemoveFromSubscribe.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnRemoveFromSubscribe, ((bool)(resources.GetObject("btnRemoveFromSubscribe.ShowHelp"))));
			this.btnRemoveFromSubscribe.Size = ((System.Drawing.Size)(resources.GetObject("btnRemoveFromSubscribe.Size")));
			this.btnRemoveFromSubscribe.TabIndex = ((int)(resources.GetObject("btnRemoveFromSubscribe.TabIndex")));
			this.btnRemoveFromSubscribe.Text = resources.GetString("btnRemoveFromSubscribe.Text");
			this.btnRemoveFromSubscribe.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveFromSubscribe.TextAlign")));
			this.toolTip.SetToolTip(this.btnRemoveFromSubscribe, resources.GetString("btnRemoveFromSubscribe.ToolTip"));
			this.btnRemoveFromSubscribe.Visible = ((bool)(resources.GetObject("btnRemoveFromSubscribe.Visible")));
			this.btnRemoveFromSubscribe.Click += new System.EventHandler(this.btnRemoveFromSubscribe_Click);
			// 
			// btnAddToSubscribe
			// 
			this.btnAddToSubscribe.AccessibleDescription = resources.GetString("btnAddToSubscribe.AccessibleDescription");
			this.btnAddToSubscribe.AccessibleName = resources.GetString("btnAddToSubscribe.AccessibleName");
			this.btnAddToSubscribe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAddToSubscribe.Anchor")));
			this.btnAddToSubscribe.BackColor = System.Drawing.SystemColors.Control;
			this.btnAddToSubscribe.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddToSubscribe.BackgroundImage")));
			this.btnAddToSubscribe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAddToSubscribe.Dock")));
			this.btnAddToSubscribe.Enabled = ((bool)(resources.GetObject("btnAddToSubscribe.Enabled")));
			this.btnAddToSubscribe.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAddToSubscribe.FlatStyle")));
			this.btnAddToSubscribe.Font = ((System.Drawing.Font)(resources.GetObject("btnAddToSubscribe.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnAddToSubscribe, resources.GetString("btnAddToSubscribe.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnAddToSubscribe, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnAddToSubscribe.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnAddToSubscribe, resources.GetString("btnAddToSubscribe.HelpString"));
			this.btnAddToSubscribe.Image = ((System.Drawing.Image)(resources.GetObject("btnAddToSubscribe.Image")));
			this.btnAddToSubscribe.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddToSubscribe.ImageAlign")));
			this.btnAddToSubscribe.ImageIndex = ((int)(resources.GetObject("btnAddToSubscribe.ImageIndex")));
			this.btnAddToSubscribe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAddToSubscribe.ImeMode")));
			this.btnAddToSubscribe.Location = ((System.Drawing.Point)(resources.GetObject("btnAddToSubscribe.Location")));
			this.btnAddToSubscribe.Name = "btnAddToSubscribe";
			this.btnAddToSubscribe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAddToSubscribe.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnAddToSubscribe, ((bool)(resources.GetObject("btnAddToSubscribe.ShowHelp"))));
			this.btnAddToSubscribe.Size = ((System.Drawing.Size)(resources.GetObject("btnAddToSubscribe.Size")));
			this.btnAddToSubscribe.TabIndex = ((int)(resources.GetObject("btnAddToSubscribe.TabIndex")));
			this.btnAddToSubscribe.Text = resources.GetString("btnAddToSubscribe.Text");
			this.btnAddToSubscribe.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddToSubscribe.TextAlign")));
			this.toolTip.SetToolTip(this.btnAddToSubscribe, resources.GetString("btnAddToSubscribe.ToolTip"));
			this.btnAddToSubscribe.Visible = ((bool)(resources.GetObject("btnAddToSubscribe.Visible")));
			this.btnAddToSubscribe.Click += new System.EventHandler(this.btnAddToSubscribe_Click);
			// 
			// groupSubscribeTo
			// 
			this.groupSubscribeTo.AccessibleDescription = resources.GetString("groupSubscribeTo.AccessibleDescription");
			this.groupSubscribeTo.AccessibleName = resources.GetString("groupSubscribeTo.AccessibleName");
			this.groupSubscribeTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupSubscribeTo.Anchor")));
			this.groupSubscribeTo.BackColor = System.Drawing.SystemColors.Control;
			this.groupSubscribeTo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupSubscribeTo.BackgroundImage")));
			this.groupSubscribeTo.Controls.Add(this.lvSubscribeTo);
			this.groupSubscribeTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupSubscribeTo.Dock")));
			this.groupSubscribeTo.Enabled = ((bool)(resources.GetObject("groupSubscribeTo.Enabled")));
			this.groupSubscribeTo.Font = ((System.Drawing.Font)(resources.GetObject("groupSubscribeTo.Font")));
			this.helpProvider1.SetHelpKeyword(this.groupSubscribeTo, resources.GetString("groupSubscribeTo.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.groupSubscribeTo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupSubscribeTo.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.groupSubscribeTo, resources.GetString("groupSubscribeTo.HelpString"));
			this.groupSubscribeTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupSubscribeTo.ImeMode")));
			this.groupSubscribeTo.Location = ((System.Drawing.Point)(resources.GetObject("groupSubscribeTo.Location")));
			this.groupSubscribeTo.Name = "groupSubscribeTo";
			this.groupSubscribeTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupSubscribeTo.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.groupSubscribeTo, ((bool)(resources.GetObject("groupSubscribeTo.ShowHelp"))));
			this.groupSubscribeTo.Size = ((System.Drawing.Size)(resources.GetObject("groupSubscribeTo.Size")));
			this.groupSubscribeTo.TabIndex = ((int)(resources.GetObject("groupSubscribeTo.TabIndex")));
			this.groupSubscribeTo.TabStop = false;
			this.groupSubscribeTo.Text = resources.GetString("groupSubscribeTo.Text");
			this.toolTip.SetToolTip(this.groupSubscribeTo, resources.GetString("groupSubscribeTo.ToolTip"));
			this.groupSubscribeTo.Visible = ((bool)(resources.GetObject("groupSubscribeTo.Visible")));
			// 
			// lvSubscribeTo
			// 
			this.lvSubscribeTo.AccessibleDescription = resources.GetString("lvSubscribeTo.AccessibleDescription");
			this.lvSubscribeTo.AccessibleName = resources.GetString("lvSubscribeTo.AccessibleName");
			this.lvSubscribeTo.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvSubscribeTo.Alignment")));
			this.lvSubscribeTo.AllowColumnReorder = true;
			this.lvSubscribeTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvSubscribeTo.Anchor")));
			this.lvSubscribeTo.BackColor = System.Drawing.SystemColors.Window;
			this.lvSubscribeTo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvSubscribeTo.BackgroundImage")));
			this.lvSubscribeTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvSubscribeTo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.uid,
            this.pwd,
            this.AuthMode});
			this.lvSubscribeTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvSubscribeTo.Dock")));
			this.lvSubscribeTo.Enabled = ((bool)(resources.GetObject("lvSubscribeTo.Enabled")));
			this.lvSubscribeTo.Font = ((System.Drawing.Font)(resources.GetObject("lvSubscribeTo.Font")));
			this.lvSubscribeTo.FullRowSelect = true;
			this.helpProvider1.SetHelpKeyword(this.lvSubscribeTo, resources.GetString("lvSubscribeTo.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lvSubscribeTo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lvSubscribeTo.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lvSubscribeTo, resources.GetString("lvSubscribeTo.HelpString"));
			this.lvSubscribeTo.HideSelection = false;
			this.lvSubscribeTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvSubscribeTo.ImeMode")));
			this.lvSubscribeTo.LabelWrap = ((bool)(resources.GetObject("lvSubscribeTo.LabelWrap")));
			this.lvSubscribeTo.Location = ((System.Drawing.Point)(resources.GetObject("lvSubscribeTo.Location")));
			this.lvSubscribeTo.Name = "lvSubscribeTo";
			this.lvSubscribeTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvSubscribeTo.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lvSubscribeTo, ((bool)(resources.GetObject("lvSubscribeTo.ShowHelp"))));
			this.lvSubscribeTo.Size = ((System.Drawing.Size)(resources.GetObject("lvSubscribeTo.Size")));
			this.lvSubscribeTo.TabIndex = ((int)(resources.GetObject("lvSubscribeTo.TabIndex")));
			this.lvSubscribeTo.Text = resources.GetString("lvSubscribeTo.Text");
			this.toolTip.SetToolTip(this.lvSubscribeTo, resources.GetString("lvSubscribeTo.ToolTip"));
			this.lvSubscribeTo.View = System.Windows.Forms.View.Details;
			this.lvSubscribeTo.Visible = ((bool)(resources.GetObject("lvSubscribeTo.Visible")));
			this.lvSubscribeTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvSubscribeTo_KeyDown);
			this.lvSubscribeTo.DoubleClick += new System.EventHandler(this.lvSubscribeTo_DoubleClick);
			this.lvSubscribeTo.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSubscribeTo_ColumnClick);
			this.lvSubscribeTo.SelectedIndexChanged += new System.EventHandler(this.lvSubscribeTo_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
			this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
			this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = resources.GetString("columnHeader4.Text");
			this.columnHeader4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader4.TextAlign")));
			this.columnHeader4.Width = ((int)(resources.GetObject("columnHeader4.Width")));
			// 
			// uid
			// 
			this.uid.Text = resources.GetString("uid.Text");
			this.uid.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("uid.TextAlign")));
			this.uid.Width = ((int)(resources.GetObject("uid.Width")));
			// 
			// pwd
			// 
			this.pwd.Text = resources.GetString("pwd.Text");
			this.pwd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("pwd.TextAlign")));
			this.pwd.Width = ((int)(resources.GetObject("pwd.Width")));
			// 
			// AuthMode
			// 
			this.AuthMode.Text = resources.GetString("AuthMode.Text");
			this.AuthMode.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("AuthMode.TextAlign")));
			this.AuthMode.Width = ((int)(resources.GetObject("AuthMode.Width")));
			// 
			// chkCreateCategory
			// 
			this.chkCreateCategory.AccessibleDescription = resources.GetString("chkCreateCategory.AccessibleDescription");
			this.chkCreateCategory.AccessibleName = resources.GetString("chkCreateCategory.AccessibleName");
			this.chkCreateCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCreateCategory.Anchor")));
			this.chkCreateCategory.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCreateCategory.Appearance")));
			this.chkCreateCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCreateCategory.BackgroundImage")));
			this.chkCreateCategory.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCreateCategory.CheckAlign")));
			this.chkCreateCategory.Checked = true;
			this.chkCreateCategory.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCreateCategory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCreateCategory.Dock")));
			this.chkCreateCategory.Enabled = ((bool)(resources.GetObject("chkCreateCategory.Enabled")));
			this.chkCreateCategory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCreateCategory.FlatStyle")));
			this.chkCreateCategory.Font = ((System.Drawing.Font)(resources.GetObject("chkCreateCategory.Font")));
			this.helpProvider1.SetHelpKeyword(this.chkCreateCategory, resources.GetString("chkCreateCategory.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.chkCreateCategory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkCreateCategory.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkCreateCategory, resources.GetString("chkCreateCategory.HelpString"));
			this.chkCreateCategory.Image = ((System.Drawing.Image)(resources.GetObject("chkCreateCategory.Image")));
			this.chkCreateCategory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCreateCategory.ImageAlign")));
			this.chkCreateCategory.ImageIndex = ((int)(resources.GetObject("chkCreateCategory.ImageIndex")));
			this.chkCreateCategory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCreateCategory.ImeMode")));
			this.chkCreateCategory.Location = ((System.Drawing.Point)(resources.GetObject("chkCreateCategory.Location")));
			this.chkCreateCategory.Name = "chkCreateCategory";
			this.chkCreateCategory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCreateCategory.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.chkCreateCategory, ((bool)(resources.GetObject("chkCreateCategory.ShowHelp"))));
			this.chkCreateCategory.Size = ((System.Drawing.Size)(resources.GetObject("chkCreateCategory.Size")));
			this.chkCreateCategory.TabIndex = ((int)(resources.GetObject("chkCreateCategory.TabIndex")));
			this.chkCreateCategory.Text = resources.GetString("chkCreateCategory.Text");
			this.chkCreateCategory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCreateCategory.TextAlign")));
			this.toolTip.SetToolTip(this.chkCreateCategory, resources.GetString("chkCreateCategory.ToolTip"));
			this.chkCreateCategory.Visible = ((bool)(resources.GetObject("chkCreateCategory.Visible")));
			this.chkCreateCategory.CheckedChanged += new System.EventHandler(this.chkCreateCategory_CheckedChanged);
			// 
			// txtCategory
			// 
			this.txtCategory.AccessibleDescription = resources.GetString("txtCategory.AccessibleDescription");
			this.txtCategory.AccessibleName = resources.GetString("txtCategory.AccessibleName");
			this.txtCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCategory.Anchor")));
			this.txtCategory.AutoSize = ((bool)(resources.GetObject("txtCategory.AutoSize")));
			this.txtCategory.BackColor = System.Drawing.SystemColors.Window;
			this.txtCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCategory.BackgroundImage")));
			this.txtCategory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCategory.Dock")));
			this.txtCategory.Enabled = ((bool)(resources.GetObject("txtCategory.Enabled")));
			this.txtCategory.Font = ((System.Drawing.Font)(resources.GetObject("txtCategory.Font")));
			this.helpProvider1.SetHelpKeyword(this.txtCategory, resources.GetString("txtCategory.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.txtCategory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtCategory.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtCategory, resources.GetString("txtCategory.HelpString"));
			this.txtCategory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCategory.ImeMode")));
			this.txtCategory.Location = ((System.Drawing.Point)(resources.GetObject("txtCategory.Location")));
			this.txtCategory.MaxLength = ((int)(resources.GetObject("txtCategory.MaxLength")));
			this.txtCategory.Multiline = ((bool)(resources.GetObject("txtCategory.Multiline")));
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.PasswordChar = ((char)(resources.GetObject("txtCategory.PasswordChar")));
			this.txtCategory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCategory.RightToLeft")));
			this.txtCategory.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCategory.ScrollBars")));
			this.helpProvider1.SetShowHelp(this.txtCategory, ((bool)(resources.GetObject("txtCategory.ShowHelp"))));
			this.txtCategory.Size = ((System.Drawing.Size)(resources.GetObject("txtCategory.Size")));
			this.txtCategory.TabIndex = ((int)(resources.GetObject("txtCategory.TabIndex")));
			this.txtCategory.Text = resources.GetString("txtCategory.Text");
			this.txtCategory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCategory.TextAlign")));
			this.toolTip.SetToolTip(this.txtCategory, resources.GetString("txtCategory.ToolTip"));
			this.txtCategory.Visible = ((bool)(resources.GetObject("txtCategory.Visible")));
			this.txtCategory.WordWrap = ((bool)(resources.GetObject("txtCategory.WordWrap")));
			this.txtCategory.TextChanged += new System.EventHandler(this.txtCategory_TextChanged);
			this.txtCategory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCategory_KeyUp);
			// 
			// btnSubscribeNow
			// 
			this.btnSubscribeNow.AccessibleDescription = resources.GetString("btnSubscribeNow.AccessibleDescription");
			this.btnSubscribeNow.AccessibleName = resources.GetString("btnSubscribeNow.AccessibleName");
			this.btnSubscribeNow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSubscribeNow.Anchor")));
			this.btnSubscribeNow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubscribeNow.BackgroundImage")));
			this.btnSubscribeNow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSubscribeNow.Dock")));
			this.btnSubscribeNow.Enabled = ((bool)(resources.GetObject("btnSubscribeNow.Enabled")));
			this.btnSubscribeNow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSubscribeNow.FlatStyle")));
			this.btnSubscribeNow.Font = ((System.Drawing.Font)(resources.GetObject("btnSubscribeNow.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnSubscribeNow, resources.GetString("btnSubscribeNow.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnSubscribeNow, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSubscribeNow.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnSubscribeNow, resources.GetString("btnSubscribeNow.HelpString"));
			this.btnSubscribeNow.Image = ((System.Drawing.Image)(resources.GetObject("btnSubscribeNow.Image")));
			this.btnSubscribeNow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSubscribeNow.ImageAlign")));
			this.btnSubscribeNow.ImageIndex = ((int)(resources.GetObject("btnSubscribeNow.ImageIndex")));
			this.btnSubscribeNow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSubscribeNow.ImeMode")));
			this.btnSubscribeNow.Location = ((System.Drawing.Point)(resources.GetObject("btnSubscribeNow.Location")));
			this.btnSubscribeNow.Name = "btnSubscribeNow";
			this.btnSubscribeNow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSubscribeNow.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnSubscribeNow, ((bool)(resources.GetObject("btnSubscribeNow.ShowHelp"))));
			this.btnSubscribeNow.Size = ((System.Drawing.Size)(resources.GetObject("btnSubscribeNow.Size")));
			this.btnSubscribeNow.TabIndex = ((int)(resources.GetObject("btnSubscribeNow.TabIndex")));
			this.btnSubscribeNow.Text = resources.GetString("btnSubscribeNow.Text");
			this.btnSubscribeNow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSubscribeNow.TextAlign")));
			this.toolTip.SetToolTip(this.btnSubscribeNow, resources.GetString("btnSubscribeNow.ToolTip"));
			this.btnSubscribeNow.Visible = ((bool)(resources.GetObject("btnSubscribeNow.Visible")));
			this.btnSubscribeNow.Click += new System.EventHandler(this.btnSubscribeNow_Click);
			// 
			// btnClose
			// 
			this.btnClose.AccessibleDescription = resources.GetString("btnClose.AccessibleDescription");
			this.btnClose.AccessibleName = resources.GetString("btnClose.AccessibleName");
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnClose.Anchor")));
			this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnClose.Dock")));
			this.btnClose.Enabled = ((bool)(resources.GetObject("btnClose.Enabled")));
			this.btnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnClose.FlatStyle")));
			this.btnClose.Font = ((System.Drawing.Font)(resources.GetObject("btnClose.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnClose, resources.GetString("btnClose.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnClose, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnClose.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnClose, resources.GetString("btnClose.HelpString"));
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.ImageAlign")));
			this.btnClose.ImageIndex = ((int)(resources.GetObject("btnClose.ImageIndex")));
			this.btnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnClose.ImeMode")));
			this.btnClose.Location = ((System.Drawing.Point)(resources.GetObject("btnClose.Location")));
			this.btnClose.Name = "btnClose";
			this.btnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnClose.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
			this.btnClose.Size = ((System.Drawing.Size)(resources.GetObject("btnClose.Size")));
			this.btnClose.TabIndex = ((int)(resources.GetObject("btnClose.TabIndex")));
			this.btnClose.Text = resources.GetString("btnClose.Text");
			this.btnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.TextAlign")));
			this.toolTip.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
			this.btnClose.Visible = ((bool)(resources.GetObject("btnClose.Visible")));
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// grpSearchList
			// 
			this.grpSearchList.AccessibleDescription = resources.GetString("grpSearchList.AccessibleDescription");
			this.grpSearchList.AccessibleName = resources.GetString("grpSearchList.AccessibleName");
			this.grpSearchList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSearchList.Anchor")));
			this.grpSearchList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSearchList.BackgroundImage")));
			this.grpSearchList.Controls.Add(this.lvSearchResults);
			this.grpSearchList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSearchList.Dock")));
			this.grpSearchList.Enabled = ((bool)(resources.GetObject("grpSearchList.Enabled")));
			this.grpSearchList.Font = ((System.Drawing.Font)(resources.GetObject("grpSearchList.Font")));
			this.helpProvider1.SetHelpKeyword(this.grpSearchList, resources.GetString("grpSearchList.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.grpSearchList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("grpSearchList.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.grpSearchList, resources.GetString("grpSearchList.HelpString"));
			this.grpSearchList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSearchList.ImeMode")));
			this.grpSearchList.Location = ((System.Drawing.Point)(resources.GetObject("grpSearchList.Location")));
			this.grpSearchList.Name = "grpSearchList";
			this.grpSearchList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSearchList.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.grpSearchList, ((bool)(resources.GetObject("grpSearchList.ShowHelp"))));
			this.grpSearchList.Size = ((System.Drawing.Size)(resources.GetObject("grpSearchList.Size")));
			this.grpSearchList.TabIndex = ((int)(resources.GetObject("grpSearchList.TabIndex")));
			this.grpSearchList.TabStop = false;
			this.grpSearchList.Text = resources.GetString("grpSearchList.Text");
			this.toolTip.SetToolTip(this.grpSearchList, resources.GetString("grpSearchList.ToolTip"));
			this.grpSearchList.Visible = ((bool)(resources.GetObject("grpSearchList.Visible")));
			// 
			// btnChooseCategory
			// 
			this.btnChooseCategory.AccessibleDescription = resources.GetString("btnChooseCategory.AccessibleDescription");
			this.btnChooseCategory.AccessibleName = resources.GetString("btnChooseCategory.AccessibleName");
			this.btnChooseCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnChooseCategory.Anchor")));
			this.btnChooseCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnChooseCategory.BackgroundImage")));
			this.btnChooseCategory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnChooseCategory.Dock")));
			this.btnChooseCategory.Enabled = ((bool)(resources.GetObject("btnChooseCategory.Enabled")));
			this.btnChooseCategory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnChooseCategory.FlatStyle")));
			this.btnChooseCategory.Font = ((System.Drawing.Font)(resources.GetObject("btnChooseCategory.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnChooseCategory, resources.GetString("btnChooseCategory.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnChooseCategory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnChooseCategory.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnChooseCategory, resources.GetString("btnChooseCategory.HelpString"));
			this.btnChooseCategory.Image = ((System.Drawing.Image)(resources.GetObject("btnChooseCategory.Image")));
			this.btnChooseCategory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnChooseCategory.ImageAlign")));
			this.btnChooseCategory.ImageIndex = ((int)(resources.GetObject("btnChooseCategory.ImageIndex")));
			this.btnChooseCategory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnChooseCategory.ImeMode")));
			this.btnChooseCategory.Location = ((System.Drawing.Point)(resources.GetObject("btnChooseCategory.Location")));
			this.btnChooseCategory.Name = "btnChooseCategory";
			this.btnChooseCategory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnChooseCategory.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnChooseCategory, ((bool)(resources.GetObject("btnChooseCategory.ShowHelp"))));
			this.btnChooseCategory.Size = ((System.Drawing.Size)(resources.GetObject("btnChooseCategory.Size")));
			this.btnChooseCategory.TabIndex = ((int)(resources.GetObject("btnChooseCategory.TabIndex")));
			this.btnChooseCategory.Text = resources.GetString("btnChooseCategory.Text");
			this.btnChooseCategory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnChooseCategory.TextAlign")));
			this.toolTip.SetToolTip(this.btnChooseCategory, resources.GetString("btnChooseCategory.ToolTip"));
			this.btnChooseCategory.Visible = ((bool)(resources.GetObject("btnChooseCategory.Visible")));
			this.btnChooseCategory.Click += new System.EventHandler(this.btnChooseCategory_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.helpProvider1.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// grpSearch
			// 
			this.grpSearch.AccessibleDescription = resources.GetString("grpSearch.AccessibleDescription");
			this.grpSearch.AccessibleName = resources.GetString("grpSearch.AccessibleName");
			this.grpSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSearch.Anchor")));
			this.grpSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSearch.BackgroundImage")));
			this.grpSearch.Controls.Add(this.lstDatabases);
			this.grpSearch.Controls.Add(this.label1);
			this.grpSearch.Controls.Add(this.lblNumFeedsFound);
			this.grpSearch.Controls.Add(this.label4);
			this.grpSearch.Controls.Add(this.txtSearchFeeds);
			this.grpSearch.Controls.Add(this.btnSearchFeeds);
			this.grpSearch.Controls.Add(this.grpSearchList);
			this.grpSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSearch.Dock")));
			this.grpSearch.Enabled = ((bool)(resources.GetObject("grpSearch.Enabled")));
			this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSearch.Font = ((System.Drawing.Font)(resources.GetObject("grpSearch.Font")));
			this.helpProvider1.SetHelpKeyword(this.grpSearch, resources.GetString("grpSearch.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.grpSearch, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("grpSearch.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.grpSearch, resources.GetString("grpSearch.HelpString"));
			this.grpSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSearch.ImeMode")));
			this.grpSearch.Location = ((System.Drawing.Point)(resources.GetObject("grpSearch.Location")));
			this.grpSearch.Name = "grpSearch";
			this.grpSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSearch.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.grpSearch, ((bool)(resources.GetObject("grpSearch.ShowHelp"))));
			this.grpSearch.Size = ((System.Drawing.Size)(resources.GetObject("grpSearch.Size")));
			this.grpSearch.TabIndex = ((int)(resources.GetObject("grpSearch.TabIndex")));
			this.grpSearch.TabStop = false;
			this.grpSearch.Text = resources.GetString("grpSearch.Text");
			this.toolTip.SetToolTip(this.grpSearch, resources.GetString("grpSearch.ToolTip"));
			this.grpSearch.Visible = ((bool)(resources.GetObject("grpSearch.Visible")));
			// 
			// lstDatabases
			// 
			this.lstDatabases.AccessibleDescription = resources.GetString("lstDatabases.AccessibleDescription");
			this.lstDatabases.AccessibleName = resources.GetString("lstDatabases.AccessibleName");
			this.lstDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstDatabases.Anchor")));
			this.lstDatabases.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstDatabases.BackgroundImage")));
			this.lstDatabases.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstDatabases.Dock")));
			this.lstDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstDatabases.Enabled = ((bool)(resources.GetObject("lstDatabases.Enabled")));
			this.lstDatabases.Font = ((System.Drawing.Font)(resources.GetObject("lstDatabases.Font")));
			this.helpProvider1.SetHelpKeyword(this.lstDatabases, resources.GetString("lstDatabases.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lstDatabases, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstDatabases.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lstDatabases, resources.GetString("lstDatabases.HelpString"));
			this.lstDatabases.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstDatabases.ImeMode")));
			this.lstDatabases.IntegralHeight = ((bool)(resources.GetObject("lstDatabases.IntegralHeight")));
			this.lstDatabases.ItemHeight = ((int)(resources.GetObject("lstDatabases.ItemHeight")));
			this.lstDatabases.Location = ((System.Drawing.Point)(resources.GetObject("lstDatabases.Location")));
			this.lstDatabases.MaxDropDownItems = ((int)(resources.GetObject("lstDatabases.MaxDropDownItems")));
			this.lstDatabases.MaxLength = ((int)(resources.GetObject("lstDatabases.MaxLength")));
			this.lstDatabases.Name = "lstDatabases";
			this.lstDatabases.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstDatabases.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lstDatabases, ((bool)(resources.GetObject("lstDatabases.ShowHelp"))));
			this.lstDatabases.Size = ((System.Drawing.Size)(resources.GetObject("lstDatabases.Size")));
			this.lstDatabases.TabIndex = ((int)(resources.GetObject("lstDatabases.TabIndex")));
			this.lstDatabases.Text = resources.GetString("lstDatabases.Text");
			this.toolTip.SetToolTip(this.lstDatabases, resources.GetString("lstDatabases.ToolTip"));
			this.lstDatabases.Visible = ((bool)(resources.GetObject("lstDatabases.Visible")));
			this.lstDatabases.SelectedValueChanged += new System.EventHandler(this.lstDatabases_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// lblNumFeedsFound
			// 
			this.lblNumFeedsFound.AccessibleDescription = resources.GetString("lblNumFeedsFound.AccessibleDescription");
			this.lblNumFeedsFound.AccessibleName = resources.GetString("lblNumFeedsFound.AccessibleName");
			this.lblNumFeedsFound.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNumFeedsFound.Anchor")));
			this.lblNumFeedsFound.AutoSize = ((bool)(resources.GetObject("lblNumFeedsFound.AutoSize")));
			this.lblNumFeedsFound.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNumFeedsFound.Dock")));
			this.lblNumFeedsFound.Enabled = ((bool)(resources.GetObject("lblNumFeedsFound.Enabled")));
			this.lblNumFeedsFound.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNumFeedsFound.Font = ((System.Drawing.Font)(resources.GetObject("lblNumFeedsFound.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblNumFeedsFound, resources.GetString("lblNumFeedsFound.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblNumFeedsFound, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNumFeedsFound.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblNumFeedsFound, resources.GetString("lblNumFeedsFound.HelpString"));
			this.lblNumFeedsFound.Image = ((System.Drawing.Image)(resources.GetObject("lblNumFeedsFound.Image")));
			this.lblNumFeedsFound.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumFeedsFound.ImageAlign")));
			this.lblNumFeedsFound.ImageIndex = ((int)(resources.GetObject("lblNumFeedsFound.ImageIndex")));
			this.lblNumFeedsFound.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNumFeedsFound.ImeMode")));
			this.lblNumFeedsFound.Location = ((System.Drawing.Point)(resources.GetObject("lblNumFeedsFound.Location")));
			this.lblNumFeedsFound.Name = "lblNumFeedsFound";
			this.lblNumFeedsFound.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNumFeedsFound.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblNumFeedsFound, ((bool)(resources.GetObject("lblNumFeedsFound.ShowHelp"))));
			this.lblNumFeedsFound.Size = ((System.Drawing.Size)(resources.GetObject("lblNumFeedsFound.Size")));
			this.lblNumFeedsFound.TabIndex = ((int)(resources.GetObject("lblNumFeedsFound.TabIndex")));
			this.lblNumFeedsFound.Text = resources.GetString("lblNumFeedsFound.Text");
			this.lblNumFeedsFound.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumFeedsFound.TextAlign")));
			this.toolTip.SetToolTip(this.lblNumFeedsFound, resources.GetString("lblNumFeedsFound.ToolTip"));
			this.lblNumFeedsFound.Visible = ((bool)(resources.GetObject("lblNumFeedsFound.Visible")));
			// 
			// grpSubscribe
			// 
			this.grpSubscribe.AccessibleDescription = resources.GetString("grpSubscribe.AccessibleDescription");
			this.grpSubscribe.AccessibleName = resources.GetString("grpSubscribe.AccessibleName");
			this.grpSubscribe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSubscribe.Anchor")));
			this.grpSubscribe.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSubscribe.BackgroundImage")));
			this.grpSubscribe.Controls.Add(this.lblNumFeedsToSubscribe);
			this.grpSubscribe.Controls.Add(this.btnChooseCategory);
			this.grpSubscribe.Controls.Add(this.groupSubscribeTo);
			this.grpSubscribe.Controls.Add(this.chkCreateCategory);
			this.grpSubscribe.Controls.Add(this.txtCategory);
			this.grpSubscribe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSubscribe.Dock")));
			this.grpSubscribe.Enabled = ((bool)(resources.GetObject("grpSubscribe.Enabled")));
			this.grpSubscribe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSubscribe.Font = ((System.Drawing.Font)(resources.GetObject("grpSubscribe.Font")));
			this.helpProvider1.SetHelpKeyword(this.grpSubscribe, resources.GetString("grpSubscribe.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.grpSubscribe, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("grpSubscribe.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.grpSubscribe, resources.GetString("grpSubscribe.HelpString"));
			this.grpSubscribe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSubscribe.ImeMode")));
			this.grpSubscribe.Location = ((System.Drawing.Point)(resources.GetObject("grpSubscribe.Location")));
			this.grpSubscribe.Name = "grpSubscribe";
			this.grpSubscribe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSubscribe.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.grpSubscribe, ((bool)(resources.GetObject("grpSubscribe.ShowHelp"))));
			this.grpSubscribe.Size = ((System.Drawing.Size)(resources.GetObject("grpSubscribe.Size")));
			this.grpSubscribe.TabIndex = ((int)(resources.GetObject("grpSubscribe.TabIndex")));
			this.grpSubscribe.TabStop = false;
			this.grpSubscribe.Text = resources.GetString("grpSubscribe.Text");
			this.toolTip.SetToolTip(this.grpSubscribe, resources.GetString("grpSubscribe.ToolTip"));
			this.grpSubscribe.Visible = ((bool)(resources.GetObject("grpSubscribe.Visible")));
			// 
			// lblNumFeedsToSubscribe
			// 
			this.lblNumFeedsToSubscribe.AccessibleDescription = resources.GetString("lblNumFeedsToSubscribe.AccessibleDescription");
			this.lblNumFeedsToSubscribe.AccessibleName = resources.GetString("lblNumFeedsToSubscribe.AccessibleName");
			this.lblNumFeedsToSubscribe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNumFeedsToSubscribe.Anchor")));
			this.lblNumFeedsToSubscribe.AutoSize = ((bool)(resources.GetObject("lblNumFeedsToSubscribe.AutoSize")));
			this.lblNumFeedsToSubscribe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNumFeedsToSubscribe.Dock")));
			this.lblNumFeedsToSubscribe.Enabled = ((bool)(resources.GetObject("lblNumFeedsToSubscribe.Enabled")));
			this.lblNumFeedsToSubscribe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNumFeedsToSubscribe.Font = ((System.Drawing.Font)(resources.GetObject("lblNumFeedsToSubscribe.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblNumFeedsToSubscribe, resources.GetString("lblNumFeedsToSubscribe.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblNumFeedsToSubscribe, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNumFeedsToSubscribe.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblNumFeedsToSubscribe, resources.GetString("lblNumFeedsToSubscribe.HelpString"));
			this.lblNumFeedsToSubscribe.Image = ((System.Drawing.Image)(resources.GetObject("lblNumFeedsToSubscribe.Image")));
			this.lblNumFeedsToSubscribe.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumFeedsToSubscribe.ImageAlign")));
			this.lblNumFeedsToSubscribe.ImageIndex = ((int)(resources.GetObject("lblNumFeedsToSubscribe.ImageIndex")));
			this.lblNumFeedsToSubscribe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNumFeedsToSubscribe.ImeMode")));
			this.lblNumFeedsToSubscribe.Location = ((System.Drawing.Point)(resources.GetObject("lblNumFeedsToSubscribe.Location")));
			this.lblNumFeedsToSubscribe.Name = "lblNumFeedsToSubscribe";
			this.lblNumFeedsToSubscribe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNumFeedsToSubscribe.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblNumFeedsToSubscribe, ((bool)(resources.GetObject("lblNumFeedsToSubscribe.ShowHelp"))));
			this.lblNumFeedsToSubscribe.Size = ((System.Drawing.Size)(resources.GetObject("lblNumFeedsToSubscribe.Size")));
			this.lblNumFeedsToSubscribe.TabIndex = ((int)(resources.GetObject("lblNumFeedsToSubscribe.TabIndex")));
			this.lblNumFeedsToSubscribe.Text = resources.GetString("lblNumFeedsToSubscribe.Text");
			this.lblNumFeedsToSubscribe.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumFeedsToSubscribe.TextAlign")));
			this.toolTip.SetToolTip(this.lblNumFeedsToSubscribe, resources.GetString("lblNumFeedsToSubscribe.ToolTip"));
			this.lblNumFeedsToSubscribe.Visible = ((bool)(resources.GetObject("lblNumFeedsToSubscribe.Visible")));
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.AccessibleDescription = resources.GetString("btnSelectAll.AccessibleDescription");
			this.btnSelectAll.AccessibleName = resources.GetString("btnSelectAll.AccessibleName");
			this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSelectAll.Anchor")));
			this.btnSelectAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.BackgroundImage")));
			this.btnSelectAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSelectAll.Dock")));
			this.btnSelectAll.Enabled = ((bool)(resources.GetObject("btnSelectAll.Enabled")));
			this.btnSelectAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSelectAll.FlatStyle")));
			this.btnSelectAll.Font = ((System.Drawing.Font)(resources.GetObject("btnSelectAll.Font")));
			this.helpProvider1.SetHelpKeyword(this.btnSelectAll, resources.GetString("btnSelectAll.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.btnSelectAll, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSelectAll.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnSelectAll, resources.GetString("btnSelectAll.HelpString"));
			this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
			this.btnSelectAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectAll.ImageAlign")));
			this.btnSelectAll.ImageIndex = ((int)(resources.GetObject("btnSelectAll.ImageIndex")));
			this.btnSelectAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSelectAll.ImeMode")));
			this.btnSelectAll.Location = ((System.Drawing.Point)(resources.GetObject("btnSelectAll.Location")));
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSelectAll.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.btnSelectAll, ((bool)(resources.GetObject("btnSelectAll.ShowHelp"))));
			this.btnSelectAll.Size = ((System.Drawing.Size)(resources.GetObject("btnSelectAll.Size")));
			this.btnSelectAll.TabIndex = ((int)(resources.GetObject("btnSelectAll.TabIndex")));
			this.btnSelectAll.Text = resources.GetString("btnSelectAll.Text");
			this.btnSelectAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectAll.TextAlign")));
			this.toolTip.SetToolTip(this.btnSelectAll, resources.GetString("btnSelectAll.ToolTip"));
			this.btnSelectAll.Visible = ((bool)(resources.GetObject("btnSelectAll.Visible")));
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutomaticDelay = 1000;
			this.toolTip.AutoPopDelay = 10000;
			this.toolTip.InitialDelay = 1000;
			this.toolTip.ReshowDelay = 1000;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = resources.GetString("helpProvider1.HelpNamespace");
			// 
			// AddFeeds
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.grpSubscribe);
			this.Controls.Add(this.grpSearch);
			this.Controls.Add(this.btnRemoveFromSubscribe);
			this.Controls.Add(this.btnAddToSubscribe);
			this.Controls.Add(this.btnSubscribeNow);
			this.Controls.Add(this.btnClose);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AddFeeds";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.addFeeds_Load);
			this.groupSubscribeTo.ResumeLayout(false);
			this.grpSearchList.ResumeLayout(false);
			this.grpSearch.ResumeLayout(false);
			this.grpSubscribe.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs once when the form first loads. It focuses the search box, fixes the minimum size
        /// and widens the first column of both lists.
        /// </summary>
        private void addFeeds_Load(object sender, System.EventArgs e)
        {
            // Runs outside the try, so keyboard focus is set even if the sizing below fails.
            this.txtSearchFeeds.Focus();
            try
            {
                // The window cannot shrink below the size it first loads at.
                this.MinimumSize = new Size(this.Width, this.Height);
                // The first column fills the list less 20 pixels; for example, a 400-pixel list
                // gives a 380-pixel column.
                this.lvSearchResults.Columns[0].Width = this.lvSearchResults.Width - 20;
                this.lvSubscribeTo.Columns[0].Width = this.lvSubscribeTo.Width - 20;
            }
            catch (Exception ex)
            {
                // Sizing failures are only logged, and the form still opens at its designer size.
                SimpleLogger.Log("Error during load Add Feed due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void txtSearchFeeds_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // At least two characters are needed to search. The category text follows the
                // first word with its first letter upper-cased, so "linux news" gives "Linux".
                string strSearch = this.txtSearchFeeds.Text.Trim();
                if (strSearch.Length > 1)
                {
                    btnSearchFeeds.Enabled = true;
                    int intIndex = strSearch.IndexOf(" ");

                    if (intIndex < 0)
                    {
                        // Programmatic changes to txtCategory do not raise its KeyUp, so the
                        // create-category box keeps whatever enabled state it had.
                        this.txtCategory.Text = strSearch;
                    }
                    else
                    {
                        // The text was trimmed, so a space cannot be at index 0. intIndex is
                        // therefore at least 1 and the substring is never empty.
                        this.txtCategory.Text = strSearch.Substring(0, intIndex);
                    }
                    // Text is non-empty here by the checks above, so indexing [0] is in range. For
                    // example, "rss" becomes "Rss".
                    this.txtCategory.Text = Char.ToUpper(this.txtCategory.Text[0]) + this.txtCategory.Text.Substring(1);
                }
                else
                {
                    btnSearchFeeds.Enabled = false;
                    // Clearing the text does not disable chkCreateCategory, because only a key
                    // release in txtCategory does that.
                    this.txtCategory.Text = "";
                }
            }
            catch
            {
                // Any failure while deriving the category leaves searching disabled.
                btnSearchFeeds.Enabled = false;

            }
        }

        //Events
        private void btnSearchFeeds_Click(object sender, System.EventArgs e)
        {
            // The outer try exists for its finally block. That block restores the list drawing,
            // the text box, the count label and the cursor whatever happens inside.
            try
            {
                string strSearchFeds;
                string strSearchUrl;
                string strBackupSearchUrl;
                
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Paired with EndUpdate in the finally, so the list redraws once after all
                    // rows are added instead of once per row.
                    lvSearchResults.BeginUpdate();

                    //Use a Sorter object to preserve sorting after load
                    searchSorter.Column = 0;
                    searchSorter.Sorting = SortOrder.Ascending;
                    // Two sort columns, matching the title and link columns of the results list.
                    searchSorter.Columns.Count = 2;
                    searchSorter.Columns[0].SortType = SortTypes.SortText;
                    searchSorter.Columns[1].SortType = SortTypes.SortText;
                    // With a sorter attached, rows are placed in sorted order as they are added
                    // during parsing.
                    lvSearchResults.ListViewItemSorter = searchSorter;
                    // Rows from an earlier search are discarded, including any checked rows that
                    // were never moved to the subscribe list.
                    lvSearchResults.Items.Clear();

                    // Input is locked for the duration of the search. The finally block re-enables
                    // only the text box, so the search button stays off until the text changes or
                    // a database is chosen again.
                    this.txtSearchFeeds.Select();
                    this.btnSearchFeeds.Enabled = false;
                    this.txtSearchFeeds.Enabled = false;
                    // The cleared list has no checked rows, so adding is off until ItemCheck turns
                    // it back on.
                    this.btnAddToSubscribe.Enabled = false;

                    // Its text is also compared in lvSearchResults_MouseMove to suppress tooltips
                    // while a search runs.
                    lblNumFeedsFound.Text = App.GetResourceString("FormAddFeedsSearching");
                    lblNumFeedsFound.Visible = true;
                    // The fetch below runs on the UI thread, so the label is repainted now or
                    // "searching" would never show.
                    lblNumFeedsFound.Refresh();
                    // Reset on every click, so a stale URL from an earlier search cannot be
                    // reused.
                    strSearchUrl = null;
                    strBackupSearchUrl = null;

                    // The database whose name matches the combo text supplies both URLs, and the
                    // last match wins. With no match both URLs stay null, no request is made, and
                    // the warning message appears.
                    foreach (Database lDb in App.DatabaseSettings.Databases)
                    {
                        if (lstDatabases.Text == lDb.Name)
                        {
                            strSearchUrl = lDb.Location;
                            strBackupSearchUrl = lDb.BackupLocation;
                        }
                    }

                    strSearchFeds = null;
                    bool bError = false;

                    try
                    {
                        if (strSearchUrl != null)
                        {
                            // The trimmed search text is appended as it stands after "?" on the
                            // database location.
                            strSearchFeds = Getter.getSearchResults(strSearchUrl + "?" + txtSearchFeeds.Text.Trim());
                            bError = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failure of the primary request is only a warning, because the backup
                        // location is tried next.
                        SimpleLogger.Log("Error retrieving search results on URL: " + strSearchUrl + "?" + txtSearchFeeds.Text.Trim() + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                        bError = true;
                    }

                    // The backup location is tried only when the primary gave nothing or threw. If
                    // there is no backup URL, bError keeps the primary's outcome.
                    if (strSearchFeds == null || bError)
                    {
                        try
                        {
                            if (strBackupSearchUrl != null)
                            {
                                strSearchFeds = Getter.getSearchResults(strBackupSearchUrl + "?" + txtSearchFeeds.Text.Trim());
                                bError = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            SimpleLogger.Log("Error retrieving search results on URL: " + strBackupSearchUrl + "?" + txtSearchFeeds.Text.Trim() + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                            bError = true;
                        }
                    }
                    // Parser state. strTitle carries over from field to field until a link
                    // consumes it.
                    string strNode = "";
                    string strField = "";
                    string strTitle = "";
                    string strLink = "";

                    // Results are parsed only when the response is non-null, non-empty and neither
                    // request ended in an exception; otherwise the warning box below is shown
                    // instead.
                    if ((strSearchFeds != null & strSearchFeds != "") && bError == false)
                    {
                        // Only a response that begins exactly with "feed_search" is cleaned up:
                        // the html and body wrapper tags are stripped, each tag starts a new line,
                        // tabs become spaces and runs of spaces shrink to one.
                        if (strSearchFeds.IndexOf("feed_search") == 0)
                        {
                            strSearchFeds = strSearchFeds.Replace("<html>", "");
                            strSearchFeds = strSearchFeds.Replace("</html>", "");
                            strSearchFeds = strSearchFeds.Replace("<body>", "");
                            strSearchFeds = strSearchFeds.Replace("</body>", "");
                            strSearchFeds = strSearchFeds.Replace("><", ">\n<");
                            strSearchFeds = strSearchFeds.Replace('\t', Convert.ToChar(" "));
                            // A single Replace pass only halves a run of spaces, so it repeats
                            // until none are left; for example, four spaces become two and then
                            // one.
                            while (strSearchFeds.IndexOf("  ") > -1)
                            {
                                strSearchFeds = strSearchFeds.Replace("  ", " ");
                            }
                        }

                        // Reads the (possibly cleaned) reply from a string, so nothing is fetched
                        // beyond the request already made.
                        XmlTextReader xdoc = new XmlTextReader(new StringReader(strSearchFeds));
                        // With no resolver, the reader does not fetch DTDs or external entities
                        // that the response refers to.
                        xdoc.XmlResolver = null;
                        // Whitespace-only nodes are skipped, so each Text node the loop sees
                        // carries real content.
                        xdoc.WhitespaceHandling = WhitespaceHandling.None;
                        // The reader works as a small state machine. A "field" element's first
                        // attribute names the field, the text inside it is taken as that field's
                        // value, and every end tag clears the field so stray text after it is
                        // ignored.
                        while (xdoc.Read())
                        {
                            switch (xdoc.NodeType)
                            {
                                case XmlNodeType.Element:
                                    strNode = xdoc.Name;
                                    if (strNode == "field")
                                    {
                                        // The attribute is taken by position, not by name. A
                                        // "field" element with no attributes throws here. The
                                        // outer catch then shows the warning, and the rows added
                                        // so far stay in the list.
                                        strField = xdoc.GetAttribute(0).ToString();
                                    }
                                    break;

                                case XmlNodeType.Text:
                                    // Only the "title" and "link" field names are acted on. Text
                                    // in any other field is read and ignored.
                                    switch (strField)
                                    {
                                        case "title":
                                            // Titles are HTML-decoded for display, but links are
                                            // kept as received apart from turning tabs into
                                            // spaces.
                                            strTitle = HttpUtility.HtmlDecode(xdoc.Value.Replace('\t', Convert.ToChar(" ")));
                                            break;

                                        // A row is added only when a link arrives after a
                                        // non-empty title. A link with no title before it is
                                        // dropped, and a title is held until the next link
                                        // arrives.
                                        case "link":
                                            strLink = xdoc.Value.Replace('\t', Convert.ToChar(" "));
                                            if (strLink != "" && strTitle != "")
                                            {
                                                // Because the sorter is attached, the new row lands
                                                // in its sorted position rather than at the end.
                                                ListViewItem lItem = lvSearchResults.Items.Add(strTitle);
                                                lItem.SubItems.Add(strLink);
                                                // An empty third subitem is added to every result
                                                // row.
                                                lItem.SubItems.Add("");
                                                // Both are cleared so the next pair starts fresh. A
                                                // second link with no new title is therefore
                                                // dropped.
                                                strTitle = "";
                                                strLink = "";
                                            }
                                            break;
                                    }
                                    break;

                                case XmlNodeType.EndElement:
                                    // Clearing on every end tag means text that follows a closing
                                    // tag cannot be mistaken for a field value.
                                    strNode = "";
                                    strField = "";
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A failure while showing the warning is ignored, so the finally block
                        // still restores the form.
                        try
                        {
                            string strMessage = App.GetResourceString("MsgBoxSearchResults");
                            // The form is passed as owner, so the box stays in front of this
                            // window.
                            MessageBox.Show(this, strMessage, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (ThreadAbortException)
                        {
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure in the search shows the same warning as an empty reply,
                    // then logs the error.
                    try
                    {
                        string strMessage = App.GetResourceString("MsgBoxSearchResults");
                        MessageBox.Show(this, strMessage, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        SimpleLogger.Log("Error obtaining search results due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // Balances BeginUpdate even when parsing threw part-way.
                lvSearchResults.EndUpdate();
                // Only the text box is re-enabled here, as the comment on the earlier lock
                // describes.
                this.txtSearchFeeds.Enabled = true;
                // The found count is set in finally, so it reflects whatever rows were added
                // before any failure.
                if (lvSearchResults.Items.Count > 0)
                {
                    // Select-all is not turned off here when the list is empty.
                    // btnAddToSubscribe_Click disables it once the results list runs out.
                    this.btnSelectAll.Enabled = true;
                    // The resource string is a format string that receives the row count, so a
                    // reply with three valid pairs shows a count of 3.
                    lblNumFeedsFound.Text = string.Format(App.GetResourceString("FormAddFeedsFound"), lvSearchResults.Items.Count);
                }
                else
                {
                    lblNumFeedsFound.Text = App.GetResourceString("FormAddFeedsNotFound");
                }
                // Restored last, so the wait cursor stays for the whole search, including the
                // result count.
                Cursor.Current = Cursors.Default;
            }
        }

        private void txtSearchFeeds_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter (char 13) starts a search under the same two-character rule as the button.
            if ((e.KeyChar == (char)(13)) && this.txtSearchFeeds.Text.Length > 1)
            {
                // Calls the handler directly, so Enter searches even while the button is disabled.
                // The length test here uses the untrimmed text: " a" has length 2 and searches,
                // while TextChanged keeps the button off for it.
                btnSearchFeeds_Click(sender, e);
            }
        }

        /// <summary>
        /// Every header click starts at ascending. Clicking the current sort column flips it
        /// instead.
        /// </summary>
        private void lvSearchResults_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            try
            {
                this.sortSearchFeedsColumn(e.Column, SortOrder.Ascending);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't sort column due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void lvSearchResults_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem li = this.lvSearchResults.FocusedItem;

            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't select item due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedItems still includes the row
        /// being unchecked. A count of 1 means it is the last checked row. With two checked rows,
        /// unchecking one sees 2, and the add button stays on.
        /// </summary>
        private void lvSearchResults_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                if (e.NewValue == CheckState.Checked)
                {
                    this.btnAddToSubscribe.Enabled = true;
                }
                else if (this.lvSearchResults.CheckedItems.Count == 1 && e.NewValue == CheckState.Unchecked)
                {
                    this.btnAddToSubscribe.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the hovered row's link as the list's tooltip, and clears the tooltip when the
        /// pointer is over no row or over a row without a link.
        /// </summary>
        private void lvSearchResults_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Tooltips are skipped while the label still shows the searching text; the comparison
            // is against the same resource string.
            if (this.lblNumFeedsFound.Text != App.GetResourceString("FormAddFeedsSearching"))
            {
                ListViewItem lvwItem = lvSearchResults.GetItemAt(e.X, e.Y);

                if (lvwItem != null)
                {
                    // Rows added by the search and by removeFromSubscribe both have a link
                    // subitem, so SubItems[1] exists for every row in this list.
                    if (lvwItem.SubItems[1].Text != "" && lvwItem.SubItems[1].Text != null)
                    {
                        // The tooltip is reset only when the hovered link differs, so it does not
                        // restart on every mouse move.
                        if (lvwItem.SubItems[1].Text != this.toolTip.GetToolTip(this.lvSearchResults))
                            this.toolTip.SetToolTip(this.lvSearchResults, lvwItem.SubItems[1].Text);
                    }

                    else
                        this.toolTip.SetToolTip(this.lvSearchResults, "");
                }

                else
                    this.toolTip.SetToolTip(this.lvSearchResults, "");

                // Set again on each move while not searching, with the same value the designer
                // gives.
                this.toolTip.ReshowDelay = 1000;
            }
        }

        /// <summary>
        /// Ctrl+A highlights every row but does not check it. Only checked rows are moved by the
        /// add button; checking them all is btnSelectAll's job.
        /// </summary>
        private void lvSearchResults_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                foreach (ListViewItem lItem in lvSearchResults.Items)
                {
                    lItem.Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves every checked result row into the subscribe list and enables the subscribe,
        /// category and remove controls for the new contents.
        /// </summary>
        private void btnAddToSubscribe_Click(object sender, System.EventArgs e)
        {
            try
            {
                subscribeToSorter.Column = 0;
                subscribeToSorter.Sorting = SortOrder.Ascending;
                // The subscribe list sorts as text on any of its five columns.
                subscribeToSorter.Columns.Count = 5;
                // Only column 0's sort type is set explicitly. The other four keep whatever
                // default ListViewSorter2 gives them.
                subscribeToSorter.Columns[0].SortType = SortTypes.SortText;
                lvSubscribeTo.ListViewItemSorter = subscribeToSorter;

                Cursor.Current = Cursors.WaitCursor;

                // Only the title and link are copied; the empty third subitem is left behind. No
                // check is made for a link already in the subscribe list, so the same feed can be
                // listed twice.
                foreach (ListViewItem lviddItem in this.lvSearchResults.CheckedItems)
                {
                    ListViewItem li = this.lvSubscribeTo.Items.Add(lviddItem.Text);
                    li.SubItems.Add(lviddItem.SubItems[1].Text);
                    // Each moved row leaves the search results, so a feed is in only one of the
                    // two lists at a time.
                    lviddItem.Remove();
                }
                Cursor.Current = Cursors.Default;

                // Shows the total now waiting in the subscribe list, not the number just added.
                lblNumFeedsToSubscribe.Text = string.Format(App.GetResourceString("FormAddFeedsSelected"), lvSubscribeTo.Items.Count);
                lblNumFeedsToSubscribe.Visible = true;

                // The column is set to 1 without re-sorting. A later click on column 1 therefore
                // flips the order instead of starting ascending.
                subscribeToSorter.Column = 1;
                subscribeToSorter.Sorting = SortOrder.Ascending;

                btnSubscribeNow.Enabled = true;
                this.btnChooseCategory.Enabled = true;
                this.btnAddToSubscribe.Enabled = false;
                this.btnChooseCategory.Enabled = true;
                this.chkCreateCategory.Enabled = true;
                this.txtCategory.Enabled = true;

                // Select-all stays on while any result rows remain to be checked.
                if (lvSearchResults.Items.Count == 0)
                {
                    this.btnSelectAll.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't add item to Subscribe To list due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void btnRemoveFromSubscribe_Click(object sender, System.EventArgs e)
        {
            this.removeFromSubscribe();
        }

        /// <summary>
        /// Closing with feeds still pending asks first whether to subscribe them.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            if (lvSubscribeTo.Items.Count > 0)
            {
                string strMsg = App.GetResourceString("FormAddFeedsConfirm");

                // Answering Yes subscribes the pending list before closing; No closes and leaves
                // those feeds unsubscribed.
                if (DialogResult.Yes == MessageBox.Show(strMsg, "almeRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // subscribeNow catches its own errors, so the form closes even if subscribing
                    // failed.
                    subscribeNow();
                }
            }
            this.Close();
        }

        /// <summary>
        /// Checks every row, not just highlights it. Each check raises ItemCheck, which turns on
        /// the add button.
        /// </summary>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            lvSearchResults.BeginUpdate();
            foreach (ListViewItem lItem in lvSearchResults.Items)
            {
                lItem.Checked = true;
            }
            // Focus moves to the list so the checked rows are visible and reachable from the
            // keyboard.
            lvSearchResults.Focus();
            lvSearchResults.EndUpdate();

        }

        /// <summary>
        /// Lets the user pick an existing category, or add new ones, for the subscribe batch
        /// through a modal picker.
        /// </summary>
        private void btnChooseCategory_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new picker is built on each click, so it reflects the categories as they are
                // stored at that moment.
                CategoryPicker lCatPicker = new CategoryPicker();

                //Displays CategoryPicker
                DialogResult lResult = lCatPicker.ShowDialog();

                // Cancel leaves both the saved categories and the category text untouched.
                if (lResult == DialogResult.OK)
                {
                    if (lCatPicker.IsDirty)
                    {
                        //Save if categories have been added
                        lCatPicker.SaveCategories();
                    }

                    // Filling the text this way does not raise txtCategory's KeyUp, so
                    // chkCreateCategory's enabled state is not updated from it.
                    this.txtCategory.Text = lCatPicker.SelectedCategory;
                }
            }
            catch (ThreadAbortException)
            {
                // Cancels the thread abort so the thread that owns the dialog keeps running after
                // the picker fails.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                // Other failures are only logged. The category text keeps its previous value.
                SimpleLogger.Log("Could not edit or save categories due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void btnSubscribeNow_Click(object sender, System.EventArgs e)
        {
            this.subscribeNow();
        }

        /// <summary>
        /// Subscribes every row in the subscribe list in one call, then empties the list. Both the
        /// Subscribe button and the Close prompt come through here.
        /// </summary>
        private void subscribeNow()
        {
            try
            {
                // The category is created before subscribing. It is saved only when Insert returns
                // true, and errors here are swallowed so the subscription still goes ahead.
                if (this.chkCreateCategory.Checked)
                {
                    //Creates a category if the checkbox has been checked
                    CategoryMgr categoryManager = new CategoryMgr();

                    // Stored categories are loaded first, so Insert and Save work on the full set
                    // rather than on an empty manager.
                    categoryManager.Load();
                    try
                    {
                        if (this.txtCategory.Text.Trim().Length > 0)
                        {
                            if (categoryManager.Insert(this.txtCategory.Text))
                            {
                                categoryManager.Save();
                            }
                        }
                    }
                    catch { }
                }

                // Only this form's cursor is changed, not the application-wide one used during
                // searching.
                this.Cursor = Cursors.WaitCursor;

                // Disables the add button when no result rows are checked, so it matches the
                // results list.
                if (lvSearchResults.CheckedItems.Count == 0)
                {
                    this.btnAddToSubscribe.Enabled = false;
                }

                this.btnRemoveFromSubscribe.Enabled = false;
                // Close is disabled so the window cannot be closed while the subscription call
                // runs.
                this.btnClose.Enabled = false;
                // The items are copied into an array before the list is cleared below, so the
                // subscription call works from that copy.
                ListViewItem[] itemsToSubscribe = new ListViewItem[lvSubscribeTo.Items.Count];
                // CopyTo fills the array in the list's current display order.
                lvSubscribeTo.Items.CopyTo(itemsToSubscribe, 0);
                // The category is passed only when the box is checked and the text is not blank;
                // otherwise null is passed.
                if (this.chkCreateCategory.Checked && this.txtCategory.Text != "" && this.txtCategory.Text.Trim().Length > 0)
                {
                    SubscriptionMgr.SubscribeMultipleFeedsSMART(itemsToSubscribe, this.txtCategory.Text, true, true, false);
                }
                else
                {
                    SubscriptionMgr.SubscribeMultipleFeedsSMART(itemsToSubscribe, null, true, true, false);
                }

                // Runs only if the subscription call returned. If that call throws, the rows stay
                // listed so they can be tried again.
                this.lvSubscribeTo.Items.Clear();

                // The subscribe and category controls are not reset here. Only the count label is
                // hidden.
                this.lblNumFeedsToSubscribe.Text = "";
                this.lblNumFeedsToSubscribe.Visible = false;
                this.btnClose.Enabled = true;

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not subscribe to feeds due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                // The Close button and cursor are restored even when subscribing throws, since
                // Close was disabled above.
                this.btnClose.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Moves the selected subscribe rows back into the search results, then updates the
        /// subscribe-side controls for what remains.
        /// </summary>
        private void removeFromSubscribe()
        {
            try
            {
                ListViewItem lItem;
                // Selected items are collected first and removed after the loop, because removing
                // them while enumerating SelectedItems would change the collection being walked.
                Stack lStack = new Stack();

                foreach (ListViewItem lvwItem in lvSubscribeTo.SelectedItems)
                {
                    // Rows moved back get only the title and link, without the empty third subitem
                    // that search results have. With a sorter attached to the results list, they
                    // are placed in sorted order.
                    lItem = lvSearchResults.Items.Add(lvwItem.Text);
                    lItem.SubItems.Add(lvwItem.SubItems[1].Text);
                    lStack.Push(lvwItem);
                }

                // Items are popped in reverse order of selection. Order does not matter here,
                // because each is removed by reference.
                while (lStack.Count > 0)
                    lvSubscribeTo.Items.Remove((ListViewItem)(lStack.Pop()));
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not remove item from subscribeto list due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            // The button and label update runs even when the move above failed part-way, so the
            // controls match whatever is left in the list.
            try
            {
                // An empty subscribe list disables everything that acts on it.
                if (lvSubscribeTo.Items.Count == 0)
                {
                    this.btnRemoveFromSubscribe.Enabled = false;
                    this.btnSubscribeNow.Enabled = false;
                    this.btnChooseCategory.Enabled = false;
                    this.lblNumFeedsToSubscribe.Text = "";
                    this.lblNumFeedsToSubscribe.Visible = false;
                    this.btnChooseCategory.Enabled = false;
                    this.chkCreateCategory.Enabled = false;
                    this.txtCategory.Enabled = false;
                }

                else
                    lblNumFeedsToSubscribe.Text = string.Format(App.GetResourceString("FormAddFeedsSelected"), lvSubscribeTo.Items.Count);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not update buttons after clearing list: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Same toggle rule as the search list, applied through the subscribe list's own sorter.
        /// </summary>
        private void lvSubscribeTo_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            try
            {
                this.sortSubscribeToColumn(e.Column, SortOrder.Ascending);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't sort column due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Remove is enabled only while at least one subscribe row is selected.
        /// </summary>
        private void lvSubscribeTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem li = this.lvSubscribeTo.FocusedItem;

                if (lvSubscribeTo.SelectedItems.Count > 0)
                    this.btnRemoveFromSubscribe.Enabled = true;
                else
                    this.btnRemoveFromSubscribe.Enabled = false;
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Highlights every subscribe row, so one Remove click or a double-click can move them all
        /// back.
        /// </summary>
        private void lvSubscribeTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                foreach (ListViewItem lItem in lvSubscribeTo.Items)
                {
                    lItem.Selected = true;
                }
            }
        }

        /// <summary>
        /// The double-clicked row is selected by the click, so removeFromSubscribe moves it back
        /// along with any others already selected.
        /// </summary>
        private void lvSubscribeTo_DoubleClick(object sender, System.EventArgs e)
        {
            this.removeFromSubscribe();
        }

        private void sortSearchFeedsColumn(int Column, SortOrder order)
        {
            try
            {
                // Clicking the current sort column flips its order; clicking another column starts
                // it at the given order.
                if (Column == this.searchSorter.Column)
                {
                    this.searchSorter.SwitchSortOrder();
                }
                else
                {
                    this.searchSorter.Column = Column;
                    this.searchSorter.Sorting = order;
                }
                // Re-sorts every row with the sorter's updated column and order.
                this.lvSearchResults.Sort();
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not sort column due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void sortSubscribeToColumn(int Column, SortOrder order)
        {
            try
            {
                if (Column == this.subscribeToSorter.Column)
                {
                    this.subscribeToSorter.SwitchSortOrder();
                }
                else
                {
                    this.subscribeToSorter.Column = Column;
                    this.subscribeToSorter.Sorting = order;
                }
                // Re-sorts every row with the sorter's updated column and order.
                this.lvSubscribeTo.Sort();
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not sort column due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// The category text box can be edited only while the create-category box is ticked.
        /// </summary>
        private void chkCreateCategory_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkCreateCategory.Checked)
            {
                this.txtCategory.Enabled = true;
            }
            else
            {
                this.txtCategory.Enabled = false;
            }
        }

        private void txtCategory_TextChanged(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// The create-category box can only be ticked while there is category text.
        /// </summary>
        private void txtCategory_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The test is on the untrimmed text, so a category of only spaces keeps the box
            // enabled. subscribeNow then neither creates nor passes that blank category.
            if (this.txtCategory.Text == "")
            {
                this.chkCreateCategory.Enabled = false;
            }
            else
            {
                this.chkCreateCategory.Enabled = true;
            }
        }

        /// <summary>
        /// Choosing a database again turns the search back on after a search has disabled it, under
        /// the same two-character rule on the trimmed text.
        /// </summary>
        private void lstDatabases_SelectedValueChanged(object sender, EventArgs e)
        {
            if (txtSearchFeeds.Text.Trim().Length > 1)
            {
                btnSearchFeeds.Enabled = true;
            }
        }
    }
}
