/*
 * Connects the add-in to Outlook through Add-in Express. It builds a classic explorer command bar
 * and, for newer Outlook versions, a ribbon tab, and it forwards their clicks to UIHelper, OL and
 * App. At startup the constructor hooks global error handlers, and AddinInitialize chooses between
 * command bar and ribbon from the host's major version, sets the UI culture, starts the logger and
 * hooks NewExplorer. AddinStartupComplete or the first NewExplorer then calls App.RunAlmeRix, and
 * App's activity-state changes later restyle the scheduler button. Folder switches and selection
 * changes raise the static FolderSelected and ItemSelected events. Shutdown sets
 * StopProcessingFeeds, Quit calls App.CleanUp, and AddinFinalize unhooks the handlers and forces
 * garbage collection.
 */
namespace almeRix
{
    using System;
    using Microsoft.Win32;
    using OutlookInterop = Microsoft.Office.Interop.Outlook;
    using Microsoft.Office.Core;
    using AddinExpress.MSO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using almeRix.Util;
    using System.Threading;
    using System.Globalization;
    using AddinExpress.OL;

    /// <summary>
    ///   The object for implementing an Add-in.
    /// </summary>
    [Guid("1ABA01F6-04D0-4c0c-9509-15EC8AA710C6"), ProgId("almeRix.AddinModule")]
    public class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Any exception from the process-wide setup is swallowed, so that InitializeComponent
        /// below still runs and the module can load.
        /// </summary>
        public AddinModule()
        {
            try
            {
                // Names the thread that constructs the module, so it can be told apart in a
                // debugger.
                System.Threading.Thread.CurrentThread.Name = "almeRix.AddinModule";

                // set exceptionmode prior to entering the message loop so we can be notified when things go bad via our own handler
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

                // App.Application_ThreadExit runs when a Windows Forms thread exits.
                Application.ThreadExit += new EventHandler(almeRix.App.Application_ThreadExit);

                // Add handler for exception mode
                AppDomain domain = AppDomain.CurrentDomain;

                // GlobalErrorHandler receives exceptions that no code in this application domain
                // has caught, whatever thread they were thrown on.
                domain.UnhandledException += new UnhandledExceptionEventHandler(almeRix.App.GlobalErrorHandler);

                // Visual styles must be enabled before any Windows Forms control exists, so this
                // step comes before InitializeComponent.
                Application.EnableVisualStyles();
                // This call throws InvalidOperationException once a window has been created; the
                // catch below absorbs that case.
                Application.SetCompatibleTextRenderingDefault(false);				
			}
			catch (System.Exception)
			{
				
				
			}

            // This call sits outside the try, so a failure while building the designer components
            // propagates to the caller.
            InitializeComponent();


        }

        /// <summary>
        /// Raised by the selection-change handler with the feed key of the selected item. It is
        /// static, so listeners can subscribe without holding the module instance.
        /// </summary>
        internal static event EventHandler<ItemSelectedEventArgs> ItemSelected;
        /// <summary>
        /// Raised on a folder switch and reports whether the destination view is filtered to unread
        /// items.
        /// </summary>
        internal static event EventHandler<FolderSelectedEventArgs> FolderSelected;

        /// <summary>
        /// This is the classic explorer toolbar. AddinInitialize and the CommandBarsUpdate handler
        /// toggle its visibility.
        /// </summary>
        private AddinExpress.MSO.ADXOlExplorerCommandBar adxCommandBar;
        private AddinExpress.MSO.ADXOutlookAppEvents adxOutlookEvents;
        private AddinExpress.MSO.ADXCommandBarButton btnAbout;
        private AddinExpress.MSO.ADXCommandBarButton btnRefreshAllFeeds;
        private AddinExpress.MSO.ADXCommandBarButton btnConfigFeeds;
        private AddinExpress.MSO.ADXCommandBarButton btnHome;
        private AddinExpress.MSO.ADXCommandBarPopup btnAlmeRixPopup;
        private AddinExpress.MSO.ADXCommandBarButton btnPreferences;
        /// <summary>
        /// This is the only button whose caption, tooltip and image follow App's activity state,
        /// through UpdateActivityState.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton btnScheduler;
        private AddinExpress.MSO.ADXCommandBarButton btnSearchOnline;
        private AddinExpress.MSO.ADXCommandBarButton btnSubscribeFeed;
        /// <summary>
        /// Hosts the TopPanel form region above items of message class IPM.Post.Rss. One cached
        /// instance serves all folders.
        /// </summary>
        private AddinExpress.OL.ADXOlFormsManager adxOlFormsManager1;
        private AddinExpress.OL.ADXOlFormsCollectionItem adxOlFormsCollectionItem1;
        private AddinExpress.MSO.ADXRibbonTab adxRibbonTab1;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonFindFeeds;
        /// <summary>
        /// Holds the icons of the command bar buttons, which pick them by index.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddFeed;
        private AddinExpress.MSO.ADXRibbonSeparator adxRibbonSeparator1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonCheckFeeds;
        private AddinExpress.MSO.ADXRibbonSeparator adxRibbonSeparator2;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonManageFeeds;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOptions;
        /// <summary>
        /// Holds the icons of the ribbon buttons, which pick them by index.
        /// </summary>
        private System.Windows.Forms.ImageList imageList2;

        #region Component Designer generated code
        /// <summary>
        /// Each Image value is an index into the list assigned to that control, so it must match
        /// the order set by SetKeyName. For example, btnScheduler starts at 8
        /// ("button_blue_play.bmp"), and UpdateActivityStateButtons later switches it to 7 or 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxCommandBar = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.btnAlmeRixPopup = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.btnSearchOnline = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSubscribeFeed = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnRefreshAllFeeds = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnPreferences = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnAbout = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnHome = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnScheduler = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnConfigFeeds = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.adxOlFormsManager1 = new AddinExpress.OL.ADXOlFormsManager(this.components);
            this.adxOlFormsCollectionItem1 = new AddinExpress.OL.ADXOlFormsCollectionItem(this.components);
            this.adxRibbonTab1 = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButtonFindFeeds = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonAddFeed = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxRibbonButtonCheckFeeds = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparator2 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxRibbonButtonManageFeeds = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonOptions = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            // 
            // adxCommandBar
            // 
            resources.ApplyResources(this.adxCommandBar, "adxCommandBar");
            this.adxCommandBar.CommandBarTag = "6b09a55c-7982-4fe1-a00a-102ac9c2dc3c";
            this.adxCommandBar.Controls.Add(this.btnAlmeRixPopup);
            this.adxCommandBar.Controls.Add(this.btnHome);
            this.adxCommandBar.Controls.Add(this.btnScheduler);
            this.adxCommandBar.Controls.Add(this.btnConfigFeeds);
            this.adxCommandBar.ItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.adxCommandBar.Temporary = true;
            this.adxCommandBar.UpdateCounter = 10;
            // 
            // btnAlmeRixPopup
            // 
            resources.ApplyResources(this.btnAlmeRixPopup, "btnAlmeRixPopup");
            this.btnAlmeRixPopup.Controls.Add(this.btnSearchOnline);
            this.btnAlmeRixPopup.Controls.Add(this.btnSubscribeFeed);
            this.btnAlmeRixPopup.Controls.Add(this.btnRefreshAllFeeds);
            this.btnAlmeRixPopup.Controls.Add(this.btnPreferences);
            this.btnAlmeRixPopup.Controls.Add(this.btnAbout);
            this.btnAlmeRixPopup.ControlTag = "9dd646fe-2b88-4d32-8cd1-48d7df7ba441";
            this.btnAlmeRixPopup.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.btnAlmeRixPopup.OlInspectorItemTypes = AddinExpress.MSO.ADXOlInspectorItemTypes.olUnknown;
            this.btnAlmeRixPopup.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnAlmeRixPopup.Temporary = true;
            this.btnAlmeRixPopup.UpdateCounter = 5;
            // 
            // btnSearchOnline
            // 
            resources.ApplyResources(this.btnSearchOnline, "btnSearchOnline");
            this.btnSearchOnline.ControlTag = "abb70628-3938-42fd-ba27-fa881623a57f";
            this.btnSearchOnline.Image = 2;
            this.btnSearchOnline.ImageList = this.imageList1;
            this.btnSearchOnline.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnSearchOnline.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.btnSearchOnline.OlInspectorItemTypes = AddinExpress.MSO.ADXOlInspectorItemTypes.olUnknown;
            this.btnSearchOnline.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnSearchOnline.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnSearchOnline.Temporary = true;
            this.btnSearchOnline.UpdateCounter = 49;
            this.btnSearchOnline.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnSearchOnline_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "almerix.ico");
            this.imageList1.Images.SetKeyName(1, "feed16.ico");
            this.imageList1.Images.SetKeyName(2, "search_16.bmp");
            this.imageList1.Images.SetKeyName(3, "blog_add.bmp");
            this.imageList1.Images.SetKeyName(4, "sub_blue_rotate.bmp");
            this.imageList1.Images.SetKeyName(5, "tools.bmp");
            this.imageList1.Images.SetKeyName(6, "home.bmp");
            this.imageList1.Images.SetKeyName(7, "button_blue_pause.bmp");
            this.imageList1.Images.SetKeyName(8, "button_blue_play.bmp");
            // 
            // btnSubscribeFeed
            // 
            resources.ApplyResources(this.btnSubscribeFeed, "btnSubscribeFeed");
            this.btnSubscribeFeed.ControlTag = "39a53f40-2850-4af7-a375-3a15813640dd";
            this.btnSubscribeFeed.Image = 3;
            this.btnSubscribeFeed.ImageList = this.imageList1;
            this.btnSubscribeFeed.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnSubscribeFeed.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.btnSubscribeFeed.OlInspectorItemTypes = AddinExpress.MSO.ADXOlInspectorItemTypes.olUnknown;
            this.btnSubscribeFeed.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnSubscribeFeed.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnSubscribeFeed.Temporary = true;
            this.btnSubscribeFeed.UpdateCounter = 20;
            this.btnSubscribeFeed.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnSubscribeFeed_Click);
            // 
            // btnRefreshAllFeeds
            // 
            resources.ApplyResources(this.btnRefreshAllFeeds, "btnRefreshAllFeeds");
            this.btnRefreshAllFeeds.ControlTag = "31cd9a52-c216-4425-b161-6936cbc506de";
            this.btnRefreshAllFeeds.Image = 4;
            this.btnRefreshAllFeeds.ImageList = this.imageList1;
            this.btnRefreshAllFeeds.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnRefreshAllFeeds.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnRefreshAllFeeds.Temporary = true;
            this.btnRefreshAllFeeds.UpdateCounter = 17;
            this.btnRefreshAllFeeds.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnRefreshAllFeeds_Click);
            // 
            // btnPreferences
            // 
            this.btnPreferences.BeginGroup = true;
            resources.ApplyResources(this.btnPreferences, "btnPreferences");
            this.btnPreferences.ControlTag = "c7c4f5ba-fabb-49b7-877d-e777a11d0339";
            this.btnPreferences.Image = 5;
            this.btnPreferences.ImageList = this.imageList1;
            this.btnPreferences.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnPreferences.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnPreferences.Temporary = true;
            this.btnPreferences.UpdateCounter = 16;
            this.btnPreferences.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnPreferences_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.BeginGroup = true;
            resources.ApplyResources(this.btnAbout, "btnAbout");
            this.btnAbout.ControlTag = "9a91218f-acc9-4fcc-b3c4-29f860257bc0";
            this.btnAbout.Image = 0;
            this.btnAbout.ImageList = this.imageList1;
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnAbout.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnAbout.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnAbout.Temporary = true;
            this.btnAbout.UpdateCounter = 18;
            this.btnAbout.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnAbout_Click);
            // 
            // btnHome
            // 
            resources.ApplyResources(this.btnHome, "btnHome");
            this.btnHome.ControlTag = "cb8e4db7-746e-4105-b681-14ee6a88e0de";
            this.btnHome.Image = 6;
            this.btnHome.ImageList = this.imageList1;
            this.btnHome.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnHome.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.btnHome.OlInspectorItemTypes = AddinExpress.MSO.ADXOlInspectorItemTypes.olUnknown;
            this.btnHome.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnHome.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnHome.Temporary = true;
            this.btnHome.UpdateCounter = 27;
            this.btnHome.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnHome_Click);
            // 
            // btnScheduler
            // 
            resources.ApplyResources(this.btnScheduler, "btnScheduler");
            this.btnScheduler.ControlTag = "e43b0461-69bb-43da-8819-afd7ea8bc40f";
            this.btnScheduler.Image = 8;
            this.btnScheduler.ImageList = this.imageList1;
            this.btnScheduler.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnScheduler.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.btnScheduler.OlInspectorItemTypes = AddinExpress.MSO.ADXOlInspectorItemTypes.olUnknown;
            this.btnScheduler.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnScheduler.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnScheduler.Temporary = true;
            this.btnScheduler.UpdateCounter = 18;
            this.btnScheduler.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnScheduler_Click);
            // 
            // btnConfigFeeds
            // 
            resources.ApplyResources(this.btnConfigFeeds, "btnConfigFeeds");
            this.btnConfigFeeds.ControlTag = "52240338-7953-4488-a680-f167ee52d445";
            this.btnConfigFeeds.Image = 1;
            this.btnConfigFeeds.ImageList = this.imageList1;
            this.btnConfigFeeds.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnConfigFeeds.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
                | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
            this.btnConfigFeeds.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.Hide;
            this.btnConfigFeeds.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnConfigFeeds.Temporary = true;
            this.btnConfigFeeds.UpdateCounter = 20;
            this.btnConfigFeeds.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnConfigFeeds_Click);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.Quit += new System.EventHandler(this.adxOutlookEvents_Quit);
            this.adxOutlookEvents.ExplorerActivate += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerActivate);
            this.adxOutlookEvents.ExplorerSelectionChange += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerSelectionChange);
            this.adxOutlookEvents.CommandBarsUpdate += new System.EventHandler(this.adxOutlookEvents_CommandBarsUpdate);
            // 
            // adxOlFormsManager1
            // 
            this.adxOlFormsManager1.Items.Add(this.adxOlFormsCollectionItem1);
            this.adxOlFormsManager1.ADXFolderSwitch += new AddinExpress.OL.ADXOlFormsManager.FolderSwitch_EventHandler(this.adxOlFormsManager1_ADXFolderSwitch);
            this.adxOlFormsManager1.ADXNavigationPaneShow += new AddinExpress.OL.ADXOlFormsManager.NavigationPaneShow_EventHandler(this.adxOlFormsManager1_ADXNavigationPaneShow);
            this.adxOlFormsManager1.SetOwner(this);
            // 
            // adxOlFormsCollectionItem1
            // 
            this.adxOlFormsCollectionItem1.Cached = AddinExpress.OL.ADXOlCachingStrategy.OneInstanceForAllFolders;
            this.adxOlFormsCollectionItem1.ExplorerAllowedDropRegions = ((AddinExpress.OL.ADXOlExplorerAllowedDropRegions)(131071));
            this.adxOlFormsCollectionItem1.ExplorerItemTypes = AddinExpress.OL.ADXOlExplorerItemTypes.olMailItem;
            this.adxOlFormsCollectionItem1.ExplorerLayout = AddinExpress.OL.ADXOlExplorerLayout.TopSubpane;
            this.adxOlFormsCollectionItem1.ExplorerMessageClass = "IPM.Post.Rss";
            this.adxOlFormsCollectionItem1.ExplorerMessageClasses.AddRange(new string[] { "IPM.Post.Rss" });
            this.adxOlFormsCollectionItem1.FormClassName = "almeRix.UI.TopPanel";
            this.adxOlFormsCollectionItem1.RegionBorder = AddinExpress.OL.ADXRegionBorderStyle.None;
            this.adxOlFormsCollectionItem1.UseOfficeThemeForBackground = true;
            // 
            // adxRibbonTab1
            // 
            resources.ApplyResources(this.adxRibbonTab1, "adxRibbonTab1");
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup1);
            this.adxRibbonTab1.Id = "adxRibbonTab_e9cb82a26efa4c5b9777b066e1191114";
            this.adxRibbonTab1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroup1
            // 
            resources.ApplyResources(this.adxRibbonGroup1, "adxRibbonGroup1");
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonFindFeeds);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonAddFeed);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonSeparator1);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonCheckFeeds);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonSeparator2);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonOptions);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonManageFeeds);
            this.adxRibbonGroup1.Id = "adxRibbonGroup_1e9337f81e4d4911ae9c78639df72b07";
            this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButtonFindFeeds
            // 
            resources.ApplyResources(this.adxRibbonButtonFindFeeds, "adxRibbonButtonFindFeeds");
            this.adxRibbonButtonFindFeeds.Id = "adxRibbonButton_f349af08ea6e438a87b31156a4c7fe2b";
            this.adxRibbonButtonFindFeeds.Image = 0;
            this.adxRibbonButtonFindFeeds.ImageList = this.imageList2;
            this.adxRibbonButtonFindFeeds.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonFindFeeds.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonFindFeeds.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonFindFeeds.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFindFeeds_OnClick);
            // 
            // adxRibbonButtonAddFeed
            // 
            resources.ApplyResources(this.adxRibbonButtonAddFeed, "adxRibbonButtonAddFeed");
            this.adxRibbonButtonAddFeed.Id = "adxRibbonButton_61bdb4f681a94e8badb51e2d83b6047e";
            this.adxRibbonButtonAddFeed.Image = 1;
            this.adxRibbonButtonAddFeed.ImageList = this.imageList2;
            this.adxRibbonButtonAddFeed.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddFeed.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonAddFeed.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonAddFeed.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddFeed_OnClick);
            // 
            // adxRibbonSeparator1
            // 
            this.adxRibbonSeparator1.Id = "adxRibbonSeparator_3a2bc5659595437bb94f1c93c89b04c6";
            this.adxRibbonSeparator1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButtonCheckFeeds
            // 
            resources.ApplyResources(this.adxRibbonButtonCheckFeeds, "adxRibbonButtonCheckFeeds");
            this.adxRibbonButtonCheckFeeds.Id = "adxRibbonButton_f30424db5ecd400882d6a15c5c331c4c";
            this.adxRibbonButtonCheckFeeds.Image = 2;
            this.adxRibbonButtonCheckFeeds.ImageList = this.imageList2;
            this.adxRibbonButtonCheckFeeds.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonCheckFeeds.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonCheckFeeds.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonCheckFeeds.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonCheckFeeds_OnClick);
            // 
            // adxRibbonSeparator2
            // 
            this.adxRibbonSeparator2.Id = "adxRibbonSeparator_4330c6b52fd14ed68e0c3c7b105dc99b";
            this.adxRibbonSeparator2.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButtonManageFeeds
            // 
            resources.ApplyResources(this.adxRibbonButtonManageFeeds, "adxRibbonButtonManageFeeds");
            this.adxRibbonButtonManageFeeds.Id = "adxRibbonButton_bff426fa13d149159a11be1e401e62d9";
            this.adxRibbonButtonManageFeeds.Image = 3;
            this.adxRibbonButtonManageFeeds.ImageList = this.imageList2;
            this.adxRibbonButtonManageFeeds.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonManageFeeds.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonManageFeeds.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonManageFeeds.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonManageFeeds_OnClick);
            // 
            // adxRibbonButtonOptions
            // 
            resources.ApplyResources(this.adxRibbonButtonOptions, "adxRibbonButtonOptions");
            this.adxRibbonButtonOptions.Id = "adxRibbonButton_829f01d75687461ba8b513e3d7c1581b";
            this.adxRibbonButtonOptions.Image = 4;
            this.adxRibbonButtonOptions.ImageList = this.imageList2;
            this.adxRibbonButtonOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOptions.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonOptions.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonOptions.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOptions_OnClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "search.png");
            this.imageList2.Images.SetKeyName(1, "blog_add.png");
            this.imageList2.Images.SetKeyName(2, "sub_blue_rotate_cw.png");
            this.imageList2.Images.SetKeyName(3, "almerix.ico");
            this.imageList2.Images.SetKeyName(4, "tools.png");
            // 
            // AddinModule
            // 
            resources.ApplyResources(this, "$this");
            this.RegisterForAllUsers = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinFinalize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinFinalize);
            this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
        }
        #endregion

        /// <summary>
        /// Called during COM registration of the assembly and delegates to Add-in Express.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        /// <summary>
        /// Called during COM unregistration and delegates to Add-in Express.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        /// <summary>
        /// Overrides the base method but only calls it.
        /// </summary>
        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Returns null when there is no current module instance or no host. Because of the "as"
        /// cast, a host that is not Outlook also yields null.
        /// </summary>
        [System.CLSCompliant(false)]
        public static OutlookInterop._Application OutlookApp
        {
            get
            {
                if (CurrentInstance != null)
                {
                    if (CurrentInstance.HostApplication != null)
                    {
                        return (CurrentInstance.HostApplication as OutlookInterop._Application);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the host's version string, or null when no host is attached.
        /// </summary>
        public static string OutlookVersion
        {
            get
            {
                if (CurrentInstance.HostApplication != null)
                    return CurrentInstance.HostVersion;
                else
                    return null;
            }
        }

        /// <summary>
        /// Takes the text before the first dot as an integer; for example, "14.0.4760.1000" gives
        /// 14. A version that is not numeric or is null throws, and every caller wraps this call in
        /// a try.
        /// </summary>
        private int OutlookMajorVersion()
        {
            string v = this.HostVersion;
            return System.Int32.Parse(v.Split(".".ToCharArray())[0]);
        }

        /// <summary>
        /// Exposes the colour scheme of the host Office application.
        /// </summary>
        public static OfficeColorScheme OfficeColor()
        {
            return ADXAddinModule.CurrentInstance.OfficeColorScheme;
        }

        /// <summary>
        /// Uses three independent try blocks, so a failure in the UI and culture step does not stop
        /// the logger from starting or NewExplorer from being hooked.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            try
            {
                // In profiles flagged DontRunInThisProfile, the command bar is hidden.
                if (App.DontRunInThisProfile)
                {
                  adxCommandBar.Visible = false;
                  adxCommandBar.Enabled = true;
                }

                // Major versions above 12 use the ribbon tab; for example, 14 shows adxRibbonTab1
                // and hides the command bar, while 12 keeps the command bar.
                if (this.OutlookMajorVersion() > 12)
                {
                    this.adxCommandBar.Visible = false;
                    adxRibbonTab1.Visible = true;
                    this.adxCommandBar.UseForRibbon = false;
                }
                else
                {
                    this.adxCommandBar.Visible = true;
                    this.adxRibbonTab1.Visible = false;
                }

				// Reads Outlook's UI language ID and builds a CultureInfo from it; for example,
				// 1031 gives de-DE.
				OutlookInterop.Application oApp = OutlookApp.Application;
                int lcid = oApp.LanguageSettings.get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI);
                CultureInfo ci = new System.Globalization.CultureInfo(lcid);
                // Storing the culture on App, and applying it to this thread, lets later resource
                // lookups such as GetResourceString follow Outlook's UI language.
                almeRix.App.Culture = ci;
                almeRix.App.SetCurrentCultureForThread();

            }
            catch (System.Exception eex)
            {
               
            }

            try
            {
				// The logger starts after the culture is set, so the failure message below is read
				// from resources in the chosen language.
				almeRix.Util.SimpleLogger.Initialize(almeRix.App.AppDataLocation);
				almeRix.Util.SimpleLogger.OnlyLogErrors = false;

                almeRix.Util.SimpleLogger.Log("Outlook: " + OutlookApp.Version, "almeRix.Connect", SimpleLogger.LogMessageTypes.INFO);
                almeRix.Util.SimpleLogger.Log("SimpleLogger Initialized", "almeRix.Connect", SimpleLogger.LogMessageTypes.INFO);
            }
            catch (Exception ex)
            {
                // The resource string "ConnectNoLog" is formatted with the exception message as
                // argument {0}.
                string msg = string.Format(App.GetResourceString("ConnectNoLog"), ex.Message);
                MessageBox.Show(msg, "almeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                // NewExplorer is hooked here instead of in InitializeComponent, and AddinFinalize
                // removes it again.
                adxOutlookEvents.NewExplorer += new ADXOlExplorer_EventHandler(adxOutlookEvents_NewExplorer);
            }
            catch (System.Exception)
            {
                
                
            }
        }

        /// <summary>
        /// Creates the container on first request when InitializeComponent has not run yet.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()
        {
            if (components == null)
                components = new System.ComponentModel.Container();

            return components;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by the NewExplorer handler, after it has called RunAlmeRix.
        /// </summary>
        private bool startedAlmeRix;

        /// <summary>
        /// When Outlook runs with no explorer and no active explorer, for example when it is
        /// started by automation, RunAlmeRix is skipped. If that check itself throws, startup is
        /// also skipped.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            try
            {
                if (OutlookApp.Explorers.Count == 0 && OutlookApp.ActiveExplorer() == null)
                {
                    SimpleLogger.Log("Outlook was started without a user interface. Quitting almeRix", "AddinModule.AddinStartupComplete", SimpleLogger.LogMessageTypes.INFO);
                    return;
                }
            }
            catch (Exception)
            {

                return;
            }

            try
            {
                almeRix.App.RunAlmeRix(OutlookApp.Application);
            }
            catch (System.Exception)
            {
                
                
            }
        }
        /// <summary>
        /// Runs before AddinFinalize and asks feed processing to stop through a flag on App.
        /// </summary>
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            almeRix.App.StopProcessingFeeds = true;
            SimpleLogger.Log("Unloading almeRix", "AddinModule_AddinBeginShutdown", SimpleLogger.LogMessageTypes.INFO);
        }

        /// <summary>
        /// Unhooks three handlers and then runs two rounds of collection plus finalization. Objects
        /// freed by finalizers in the first round, such as COM wrappers, are reclaimed in the
        /// second round before the host unloads.
        /// </summary>
        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            try
            {
				adxOutlookEvents.CommandBarsUpdate -= new EventHandler(this.adxOutlookEvents_CommandBarsUpdate);
				adxOutlookEvents.ExplorerActivate -= new ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerActivate);
                adxOutlookEvents.NewExplorer -= new ADXOlExplorer_EventHandler(this.adxOutlookEvents_NewExplorer);

                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SimpleLogger.Log("Unloading almeRix", "AddinModule_AddinFinalize", SimpleLogger.LogMessageTypes.INFO);
            }
            catch (Exception)
            {
            }
        }

        private void adxOutlookEvents_NewExplorer(object sender, object explorer)
        {
            // The add-in starts at most once per session; the flag is set only after RunAlmeRix
            // is called. The second check of startedAlmeRix below cannot be reached, because
            // this check returns first.
            if (this.startedAlmeRix ||
                almeRix.App.DontRunInThisProfile)
                return;
            SimpleLogger.Log("NewExplorer called", "Connect.NewExplorer", SimpleLogger.LogMessageTypes.INFO);
            if (this.startedAlmeRix)
            {
                SimpleLogger.Log("almeRix already started.", "Connect.NewExplorer", SimpleLogger.LogMessageTypes.INFO);
                return;
            }

            try
            {
                // Outlook collections are 1-based, so indexing with Count returns the last
                // explorer opened.
                OutlookInterop.Application app = (explorer as OutlookInterop.Explorer).Application;
                OutlookInterop.Explorer foundExplorer =
                    app.Explorers[app.Explorers.Count] as OutlookInterop.Explorer;
                
                // Starts only while App.Outlook is still null, so the add-in does not start twice
                // when AddinStartupComplete has already run it.
                if (foundExplorer != null && App.Outlook == null)
                {
                    App.RunAlmeRix(OutlookApp.Application);
                    this.startedAlmeRix = true;
                }

                if (!App.DontRunInThisProfile)
                {
                    // Joining the current thread with a zero timeout returns at once and does not
                    // block.
                    Thread.CurrentThread.Join(0);
                    // From now on, App's state changes restyle the scheduler button.
                    almeRix.App.ActivityStateChanged += UpdateActivityState;
                    Thread.CurrentThread.Join(0);
                }
            }
            catch (System.Exception)
            {
            }
        }

		/// <summary>
		/// Each command bar handler logs its exception instead of letting it escape into Outlook.
		/// The ribbon handlers at the end repeat the same calls.
		/// </summary>
		private void btnSearchOnline_Click(object sender)
		{
			try
			{
				almeRix.UI.UIHelper.ManageSubscriptionsSMART();
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Error with Search Online: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

		}

		private void btnSubscribeFeed_Click(object sender)
		{
			try
			{
				almeRix.UI.UIHelper.QuickSubscribe();
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Could not subscribe: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

		}

		private void btnRefreshAllFeeds_Click(object sender)
		{
			try
			{
				almeRix.UI.UIHelper.RefreshAllFeeds();
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Could not reset schedule due to: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		private void btnPreferences_Click(object sender)
		{
			try
			{
				// A null owner is passed, and the dialog opens on the Defaults page.
				almeRix.UI.UIHelper.ShowPreferences(null, almeRix.UI.Options.Pages.Defaults);
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Could not show preferences dialog: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		private void btnAbout_Click(object sender)
		{
			try
			{
				almeRix.UI.UIHelper.ShowAbout(null);
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Error showing About dialog: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

		}

		private void btnHome_Click(object sender)
		{
			try
			{
				// Relies on App.Outlook being set; an exception here is logged.
				App.Outlook.NavigateHome();
				
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Error navigating to Home folder: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		private void btnScheduler_Click(object sender)
		{
			try
			{
				// Passes the command bar button through as the sender.
				almeRix.App.Outlook.btnStartScheduler_Click(sender);

			}
			catch
			{
			}
		}

		private void btnConfigFeeds_Click(object sender)
		{
			try
			{
				almeRix.Outlook.OL.ConfigureFeeds();
			}
			catch (System.Exception exc)
			{
				// Logs only the message, without a stack trace or a level.
				almeRix.Util.SimpleLogger.Log("Error showing main UI: " + exc.Message);
			}

		}

		/// <summary>
		/// Runs whenever Outlook refreshes its command bars and reapplies the bar's visibility
		/// according to DontRunInThisProfile.
		/// </summary>
		private void adxOutlookEvents_CommandBarsUpdate(object sender, EventArgs e)
		{
			try
			{
                if (this.OutlookMajorVersion() > 10)
                {
                    adxCommandBar.Visible = false;
                }

                if (almeRix.App.DontRunInThisProfile)
                {
                    adxCommandBar.Visible = false;
                    adxCommandBar.Enabled = true;
                }
                else
                {
                    adxCommandBar.Visible = true;
                    adxCommandBar.Enabled = true; 
                }
			}
            catch (Exception exc2)
            {
                almeRix.Util.SimpleLogger.Log("AddinStartupComplete: " + exc2.Message, exc2.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }

		}		

        /// <summary>
        /// Reapplies the current App.ActivityState to the button, so a window that becomes active
        /// shows the state even if it changed while the window was inactive.
        /// </summary>
        private void adxOutlookEvents_ExplorerActivate(object sender, object explorer)
        {
			try
			{
				UpdateActivityState(this, new ActivityStateChangedEventArgs(App.ActivityState));
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Error with UpdateActivityState: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Calls App.CleanUp when Outlook quits and logs any exception it throws.
		/// </summary>
		private void adxOutlookEvents_Quit(object sender, EventArgs e)
		{

			try
			{
				almeRix.App.CleanUp();
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Error with App.Cleanup: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

		}
        /// <summary>
        /// Serves both as the App.ActivityStateChanged handler and as a direct call from
        /// ExplorerActivate. It does nothing while App is quitting or before the scheduler button
        /// exists.
        /// </summary>
        internal void UpdateActivityState(object sender, ActivityStateChangedEventArgs args)
        {
			try
			{
				if (App.Quitting)
					return;


                if (btnScheduler == null)
                {
                    return;
                }

                UpdateActivityStateButtons(args.ActivityState, btnScheduler);
			}
			catch (System.Exception exc)
			{
				almeRix.Util.SimpleLogger.Log("Error updating activity state: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}		
        }

        /// <summary>
        /// Maps each state to a resource caption, a resource tooltip and an image index; for
        /// example, ScheduleActive gives "btnActive", "tooltipActive" and image 7. The states
        /// Initializing, StoppingManualUpdate and Quitting leave the button unchanged, and nothing
        /// changes on major version 14.
        /// </summary>
        private void UpdateActivityStateButtons(iVnActivityState newState, ADXCommandBarButton btn)
        {
            try
            {
                if (OutlookMajorVersion() == 14)
                    return;
                if (App.Quitting)
                    return;


                string caption = string.Empty;
                string tooltip = string.Empty;

                switch (newState)
                {
                    case iVnActivityState.Initializing:
                        break;
                    case iVnActivityState.Offline:
                        caption  = App.GetResourceString("btnOffline");
                        tooltip = App.GetResourceString("tooltipOffline");
                        UpdateCommandBarButton(btn, ButtonIcons.World, caption, tooltip, false, 8);
                        break;
                    case iVnActivityState.OnlineReady:

                        caption = App.GetResourceString("btnStart");
                        tooltip = App.GetResourceString("tooltipStart");
                        UpdateCommandBarButton(btn, ButtonIcons.World, caption, tooltip, true, 8);
                        // Only the OnlineReady state also resets the pressed state of the button
                        // to up.
                        btn.State = AddinExpress.MSO.ADXMsoButtonState.adxMsoButtonUp;
                        break;
                    case iVnActivityState.StartingScheduler:

                        caption = App.GetResourceString("btnStarting");
                        tooltip = App.GetResourceString("tooltipStarting");
                        UpdateCommandBarButton(btn, ButtonIcons.Schedule, caption, tooltip, false, 7);
                        break;
                    case iVnActivityState.ScheduleActive:

                        caption = App.GetResourceString("btnActive");
                        tooltip = App.GetResourceString("tooltipActive");
                        UpdateCommandBarButton(btn, ButtonIcons.Schedule, caption, tooltip, true, 7);
                        break;
                    case iVnActivityState.StoppingScheduler:

                        caption = App.GetResourceString("btnStopping");
                        tooltip = App.GetResourceString("tooltipStopping");
                        UpdateCommandBarButton(btn, ButtonIcons.Schedule, caption, tooltip, false, 7);
                        break;
                    case iVnActivityState.StartingManualUpdate:

                        caption = App.GetResourceString("btnStartingManual");
                        tooltip = App.GetResourceString("tooltipStartingManual");
                        UpdateCommandBarButton(btn, ButtonIcons.WorldArrows, caption, tooltip, false, 4);
                        break;
                    case iVnActivityState.UpdatingFeedsManually:

                        caption = App.GetResourceString("btnUpdatingManual");
                        tooltip = App.GetResourceString("tooltipUpdatingManual");
                        UpdateCommandBarButton(btn, ButtonIcons.WorldArrows, caption, tooltip, false, 4);
                        break;
                    case iVnActivityState.StoppingManualUpdate:
                        break;
                    case iVnActivityState.Quitting:
                        break;
                }
            }
            catch
            {
            }       
        }

        /// <summary>
        /// Named constants that are passed as the FaceID argument of UpdateCommandBarButton.
        /// </summary>
        internal enum ButtonIcons
        {
            World = 610,
            WorldArrows = 5644,
            Schedule = 126,

            Home = 1016,

            Catchup = 329,

            About = 487,

            DeleteRead = 323,

            MainUI = 938,

            FeedError = 463,

            ConfigureBlogs = 629,

            NewBlogPost = 3995,

            PublishAll = 3903,
            ResetFeeds = 5596,

            SubscribeFeed = 4385,
            Preferences = 548
        }

        /// <summary>
        /// Serializes the property writes on a button, so concurrent callers cannot interleave the
        /// image, tooltip and caption updates.
        /// </summary>
        private readonly object UpdateButtonLock = new object();

        /// <summary>
        /// Does nothing while App is quitting or when the button is null. Failures are logged:
        /// ExecutionEngineException as an error, any other exception as a warning.
        /// </summary>
        private void UpdateCommandBarButton(ADXCommandBarButton Btn, ButtonIcons FaceID, string Caption, string ToolTipText, bool Enabled, int imageIndex)
        {
            try {
                if (App.Quitting)
                    return;
                if (Btn != null) lock (UpdateButtonLock)
                {
                    Btn.Image = imageIndex;
                    Btn.TooltipText = ToolTipText;
                    Btn.Caption = Caption;
                    Btn.Enabled = true;

                }
            }
            catch (System.ExecutionEngineException eex1)
            {
                almeRix.Util.SimpleLogger.Log("Couldn't update commandbar button for explorer due to: " + eex1.Message, eex1.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }
            catch (System.Exception ex1)
            {
                almeRix.Util.SimpleLogger.Log("Couldn't update commandbar button for explorer due to: " + ex1.Message, ex1.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
            }
        }

        private void adxOlFormsManager1_ADXNavigationPaneShow(object sender, AddinExpress.OL.NavigationPaneShowEventArgs args)
        {
            try
            {

            }
            catch (System.Exception)
            {
                
            }
        }        
        
        /// <summary>
        /// Shows the top form only for feed folders or folders that contain feed folders.
        /// FolderSelected is raised only when the destination view's filter list is not null.
        /// </summary>
        private void adxOlFormsManager1_ADXFolderSwitch(object sender, AddinExpress.OL.FolderSwitchEventArgs args)
        {
            try
            {
                args.ShowForm = almeRix.Outlook.OL.IsFeedFolder(args.DstFolder) || almeRix.Outlook.OL.ContainsFeedFolders(args.DstFolder);
                System.Collections.Generic.List<string> filters = almeRix.Outlook.OL.GetFiltersOnCurrentView(args.DstFolder);
                if (filters != null)
                {
                    // HtmlDecode turns the entity form into the filter text
                    // "urn:schemas:httpmail:read" = 0 in quotes, and a view containing exactly
                    // that filter counts as unread-only.
                    bool unreadonly = filters.Contains(System.Web.HttpUtility.HtmlDecode("&quot;urn:schemas:httpmail:read&quot; = 0"));
                    if (FolderSelected != null)
                    {
                        FolderSelected(this, new FolderSelectedEventArgs(unreadonly));
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void adxOutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            // The folder's COM wrapper is released in the finally block right after it is
            // obtained.
            Microsoft.Office.Interop.Outlook.MAPIFolder folder = (explorer as OutlookInterop.Explorer).CurrentFolder;
            try
            {
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
            }

            try
            {
                // A null key means the selection is not a feed item, so no event is raised.
                string key = almeRix.Outlook.OL.GetSelectedItemFeedKey(explorer as OutlookInterop.Explorer);
                if (key == null)
                    return;
                if (ItemSelected != null)
                    ItemSelected(this, new ItemSelectedEventArgs(key));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The ribbon handlers make the same calls, with the same logging, as the matching command
        /// bar buttons; this one opens Preferences on the Defaults page.
        /// </summary>
        private void adxRibbonButtonOptions_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            try
            {
                almeRix.UI.UIHelper.ShowPreferences(null, almeRix.UI.Options.Pages.Defaults);
            }
            catch (System.Exception exc)
            {
                almeRix.Util.SimpleLogger.Log("Could not show preferences dialog: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void adxRibbonButtonManageFeeds_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            try
            {
                almeRix.Outlook.OL.ConfigureFeeds();
            }
            catch (System.Exception exc)
            {
                almeRix.Util.SimpleLogger.Log("Error showing main UI: " + exc.Message);
            }
        }

        private void adxRibbonButtonFindFeeds_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            try
            {
                almeRix.UI.UIHelper.ManageSubscriptionsSMART();
            }
            catch (System.Exception exc)
            {
                almeRix.Util.SimpleLogger.Log("Error with Search Online: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }
     
        }

        private void adxRibbonButtonCheckFeeds_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            try
            {
                almeRix.UI.UIHelper.RefreshAllFeeds();
            }
            catch (System.Exception exc)
            {
                almeRix.Util.SimpleLogger.Log("Could not reset schedule due to: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void adxRibbonButtonAddFeed_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            try
            {
                almeRix.UI.UIHelper.QuickSubscribe();
            }
            catch (System.Exception exc)
            {
                almeRix.Util.SimpleLogger.Log("Could not subscribe: " + exc.Message, exc.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }
    }
}
