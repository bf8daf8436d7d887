/*
 * Defines the settings model that XmlSerializer writes to and reads from appsettings.xml:
 * AppSettings is the root, holding flat options plus nested Updating, Cleanup, ProxyServer,
 * Publishing, Toolbar and Twitter objects and a list of PluginFolder entries. The XmlElement and
 * XmlArray names fix the file format, so renaming a property is harmless but changing an attribute
 * name stops older files from filling that value. XmlIgnore members exist only at run time and are
 * rebuilt by the constructor, which the serializer also runs on every load. Save guards writes
 * with a process-wide mutex and keeps a backup copy that is restored if writing fails; GetLock,
 * SaveWithLock and ReleaseLock let a caller hold the same mutex around its own work.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using almeRix;
using almeRix.Util;

namespace almeRix.Settings
{
	/// <summary>
	/// Root of the settings file. Deserialization runs the parameterless constructor and does not
	/// call SetDefaultSettings, so any element missing from an older file leaves its field at the
	/// C# default (false, 0 or null), not at the default listed beside the field.
	/// </summary>
	[ComVisible(false)]
	[XmlRoot(ElementName="appSettings")]
	public class AppSettings
	{
		private bool defaultFeedsInstalled;
		private bool itemsInSeparateFolders;
		private bool displayBalloon;
        private bool balloonOnPrimaryDisplay;
        private bool onlyLogErrors; // default = true
        private string workFolderEntryID;
        private string workFolderStoreID;
        /// <summary>
        /// The window position and size fields are not touched by SetDefaultSettings, so they stay
        /// 0 until set or loaded.
        /// </summary>
        private int ivnWindowLeft;
        private int ivnWindowTop;
        private int ivnWindowHeight;
        private int ivnWindowWidth;
        private string itemStyles;
        private string activationInfo;
        private string userName;
        private bool dialup;
        private bool welcome;
        private bool dontDisplayLicense;
        
        // balloon settings
        private string balloonBackground;       // default = SkyBlue
        private string balloonText;             // default = Black
        private int balloonHideMinutes;         // default = 1
        private int balloonThrottleMs;          // default = 500

        // UI settings
        private bool smallToolbar;              // default = false;
        private bool upgradedFeedsTo112;
        private bool showTaskbarIcon;
        private int tabsHeight;                 // default = 232
        private bool tabsHidden;				// default = false
        /// <summary>
        /// Not persisted, because WorkOffline is XmlIgnore; autodetectOffline is persisted but is
        /// not reset by SetDefaultSettings.
        /// </summary>
        private bool workOffline;				// default = false
        private bool autodetectOffline;

		/// <summary>
		/// Written as a PluginFolders element with one pluginFolder child per entry; PluginFolder
		/// is the only item type declared to the serializer for this list.
		/// </summary>
		[XmlArrayItem("pluginFolder", typeof(PluginFolder))]
		[XmlArray("PluginFolders")]
		public ArrayList PluginFolders;

        private Updating updating;
        private ProxyServer proxy;
        private Cleanup cleanup;
        private Publishing publishing;
        private Toolbar toolbar;
        private Preferences.Twitter twitter;

        private string appFolderRoot;
        private string appFolderPath;
        private string appSettingsPath;
        private string appSettingsBackupPath;

        /// <summary>
        /// Static, so every AppSettings instance shares it, and unnamed, so it only coordinates
        /// threads within this process. A Mutex belongs to the thread that acquired it and must be
        /// released on that same thread.
        /// </summary>
        private static Mutex mutex = new Mutex(false);

        /// <summary>
        /// These feed file names are XmlIgnore and therefore are never read from or written to
        /// appsettings.xml.
        /// </summary>
        [XmlIgnore()]
		public string SubscribedFeedsFileName = "feeds.xml";
        [XmlIgnore()]
        public string SubscribedFeedsBackupFileName = "feeds_backup.xml";
       	
        // default ctor
        public AppSettings()
		{
			// The nested objects are created before anything else so that SetDefaultSettings, and
			// callers reaching through Updating, Cleanup or ProxyServer, never start from null; on
			// load the serializer then replaces them through the property setters wherever the
			// file has the element.
			this.updating = new Updating();
            this.cleanup = new Cleanup();
			this.proxy = new ProxyServer();
            this.publishing = new Publishing();
			this.PluginFolders = new ArrayList();
            this.Toolbar = new Toolbar();
            this.twitter = new Preferences.Twitter();

            // read Styles.xml to cache in memory - so we can write outside of Outlook process
			this.itemStyles = Utility.ReadStyles();

            // Each value of currentProfile gets its own subfolder, so each profile keeps a
            // separate settings file and backup.
            string currentProfile = MAPIUtil.GetCurrentProfile();

            // The root has no profile part and ends in a separator, so a file name can be appended
            // to it directly.
            this.appFolderRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                            + "\\" + App.AppDataFolder + "\\";

            this.appFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                            + "\\" + App.AppDataFolder + "\\" + currentProfile + "\\";

            // For example, if ApplicationData is C:\Data, AppDataFolder is A and the profile is P,
            // this yields C:\Data\A\P\appsettings.xml.
            this.appSettingsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                            + "\\" + App.AppDataFolder + "\\" + currentProfile +
                                            "\\appsettings.xml";

            // The backup sits beside the settings file with a ~ prefix,
            // C:\Data\A\P\~appsettings.xml in the example above.
            this.appSettingsBackupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                            + "\\" + App.AppDataFolder + "\\" + currentProfile +
                                            "\\~appsettings.xml";

        }

        /// <summary>
        /// Resets every option, clears both work-folder IDs to null and writes the result to disk
        /// immediately; this Save takes the mutex, so it must not run while the calling thread
        /// already holds it through GetLock.
        /// </summary>
        public void SetDefaultSettings()
        {
            this.SetDefaultSettings(null,null);
            this.Save();
        }

        /// <summary>
        /// Changes only the in-memory values; nothing reaches disk until Save or SaveWithLock runs.
        /// Window geometry, activation info, tabsHidden, autodetectOffline, plugin folders and the
        /// Publishing, Toolbar and Twitter objects are left as they are.
        /// </summary>
        public void SetDefaultSettings(string baseFolderentryID, string baseFolderStoreID)
        {
            this.defaultFeedsInstalled = false;
            this.welcome = false;
            this.dontDisplayLicense = false;
			this.itemsInSeparateFolders = true;
			this.displayBalloon = true;
			this.BalloonOnPrimaryDisplay = false;
            // The colours are stored as HTML colour strings produced by ColorTranslator rather
            // than as Color values, so they serialize as plain text.
            this.balloonBackground = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.SkyBlue);
            this.balloonText = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.Black);
            this.balloonHideMinutes = 1;
            this.balloonThrottleMs = 500;
            this.smallToolbar = false;
            this.upgradedFeedsTo112 = false;
            this.showTaskbarIcon = false;
            this.tabsHeight = 232;
            this.onlyLogErrors = true;
            this.workFolderEntryID = baseFolderentryID;
            this.workFolderStoreID = baseFolderStoreID;
            this.dialup = false;

            this.Updating.AutoMarkRead = false;
			this.Updating.AutoUnsubscribe = false;
			this.Updating.BeginCheckingFeedsOnStartup = false;
			this.Updating.NumRefreshThreads = 4;
			// These three display options are set so that exactly one is true, with
			// description-only chosen as the default.
			this.Updating.OnlyDisplayDescription = true;
            this.Updating.DisplayContentAndDescription = false;
            this.Updating.OnlyDisplayContent = false;
			this.Updating.ScheduleEnabled = true;
			this.Updating.ScheduleInterval = 60;
            this.Updating.DownloadItemsAgeLimit = false;
            this.Updating.DownloadItemsMaxage = 7;
            this.Updating.StartupInterval = 20;
            // Duplicates are matched on title and link by default, not on description.
            this.Updating.DupMatchTitle = true;
            this.Updating.DupMatchLink = true;
            this.Updating.DupMatchDescription = false;
            this.Updating.DupMatchDifference = true;

			this.Cleanup.AutoCleanup = false;
			this.Cleanup.DontCleanup = true;
            this.Cleanup.CleanOldItems = true;			this.Cleanup.UsePublicationDate = true;			this.Cleanup.UseReceivedDate = false;			this.Cleanup.AutoCleanOnSchedule = false;
			// Both times become midnight formatted with the long time pattern of App.Culture. With
			// equal start and end, IsScheduleStarted needs a time both after start and before end,
			// which none is, so the schedule window is empty until the user sets it.
			this.Cleanup.AutoCleanStartTime = new DateTime(0).ToString("T", App.Culture);
			this.Cleanup.AutoCleanEndTime = new DateTime(0).ToString("T", App.Culture);
			this.Cleanup.OlderThanNumber = 1;
			// The unit is stored as a localized resource string, so the saved text depends on the
			// language active when the defaults were written.
			this.Cleanup.OlderThanUnit = App.GetResourceString("weeks");
			
			// The default uses the system browser proxy settings with no authentication;
			// ProxyServerName, ProxyPort and the credentials stay null or 0.
			this.ProxyServer.UseProxy = false;
			this.ProxyServer.UseIESettings = true;
			this.ProxyServer.ProxyAuthenticationMode = "None";
        }

        /// <summary>
        /// The path properties are XmlIgnore, so they are never taken from the file; each load
        /// recomputes them in the constructor from the current profile.
        /// </summary>
        [XmlIgnore()]
        internal string AppFolderRoot
        {
            get
            {
                return this.appFolderRoot;
            }
            set
            {
                this.appFolderRoot = value;
            }
        }

        [XmlIgnore()]
        internal string AppFolderPath
        {
            get
            {
                return this.appFolderPath;
            }
            set
            {
                this.appFolderPath = value;
            }
        }

        /// <summary>
        /// The getter and setter of this property both use the settings path field.
        /// </summary>
        [XmlIgnore()]
        internal string AppSettingsPath
        {
            get
            {
                return this.appSettingsPath;
            }
            set
            {
                this.appSettingsPath = value;
            }
        }

        /// <summary>
        /// Despite the name, this gets and sets the backup settings file path (~appsettings.xml),
        /// not a folder.
        /// </summary>
        [XmlIgnore()]
        internal string AppFolderBackupPath
        {
            get
            {
                return this.appSettingsBackupPath;
            }
            set
            {
                this.appSettingsBackupPath = value;
            }
        }

		/// <summary>
		/// On load the serializer replaces the constructor-made object through this setter; if the
		/// element is absent the fresh Updating from the constructor stays, with all its members at
		/// C# defaults.
		/// </summary>
		[XmlElement("updating")]
		public Updating Updating
		{
			get { return this.updating; }
			set { this.updating = value; }
		}

		[XmlElement("proxyServer")]
		public ProxyServer ProxyServer
		{
			get { return this.proxy; }
			set { this.proxy = value; }
		}

		[XmlElement("cleanup")]
		public Cleanup Cleanup
		{
			get { return this.cleanup; }
			set { this.cleanup = value; }
		}

        [XmlElement("publishing")]
        public Publishing Publishing
        {
            get { return this.publishing; }
            set { this.publishing = value; }
        }

        [XmlElement("toolbar")]
        public Toolbar Toolbar
        {
            get { return this.toolbar; }
            set { this.toolbar = value; }
        }

        [XmlElement("twitter")]
        public Preferences.Twitter Twitter
        {
            get { return this.twitter; }
            set { this.twitter = value; }
        }

        [XmlElement("upgradedFeedsTo112")]
        public bool UpgradedFeedsTo112
        {
            get { return this.upgradedFeedsTo112; }
            set { this.upgradedFeedsTo112 = value; }
        }

        [XmlElement("defaultFeedsInstalled")]
        public bool DefaultFeedsInstalled
		{
			get { return this.defaultFeedsInstalled; }
			set { this.defaultFeedsInstalled = value; }
        }

        [XmlElement("welcome")]
        public bool Welcome
        {
            get { return this.welcome; }
            set { this.welcome = value; }
        }

        [XmlElement("dontDisplayLicense")]
        public bool DontDisplayLicense
        {
            get { return this.dontDisplayLicense; }
            set { this.dontDisplayLicense = value; }
        }
		
		[XmlElement("itemsInSeparateFolders")]
		public bool ItemsInSeparateFolders
		{
			get { return this.itemsInSeparateFolders; }
			set { this.itemsInSeparateFolders = value; }
		}

		[XmlElement("displayBalloon")]
		public bool DisplayBalloon
		{
			get { return this.displayBalloon; }
			set { this.displayBalloon = value; }
		}

		[XmlElement("balloonOnPrimaryDisplay")]
		public bool BalloonOnPrimaryDisplay
		{
			get { return this.balloonOnPrimaryDisplay; }
			set { this.balloonOnPrimaryDisplay = value; }
		}

		[XmlElement("balloonBackground")]
		public string BalloonBackground
		{
            get { return this.balloonBackground; }
            set { this.balloonBackground = value; }
        }

        /// <summary>
        /// A stored 0, including a file without this element, is turned into 500 and written back
        /// to the field, so 0 can never be read out and the next save writes 500.
        /// </summary>
        [XmlElement("balloonThrottleMs")]
        public int BalloonThrottleMs
        {
            get 
            {
                if (this.balloonThrottleMs == 0)
                    this.balloonThrottleMs = 500;
                return this.balloonThrottleMs; 
            }
            set { this.balloonThrottleMs = value; }
        }

        [XmlElement("balloonText")]
        public string BalloonText
		{
			get { return this.balloonText; }
			set { this.balloonText = value; }
		}

        /// <summary>
        /// Same repair as BalloonThrottleMs: 0 becomes 1 and is kept, so a hide time of 0 minutes
        /// cannot be kept.
        /// </summary>
        [XmlElement("balloonHideMinutes")]
        public int BalloonHideMinutes
		{
			get { 
                if (this.balloonHideMinutes == 0)
                    this.balloonHideMinutes = 1;
                return this.balloonHideMinutes; 
            }
			set { this.balloonHideMinutes = value; }
		}

        [XmlElement("smallToolbar")]
        public bool SmallToolbar
        {
            get { return this.smallToolbar; }
            set { this.smallToolbar = value; }
        }

        [XmlElement("showTaskbarIcon")]
        public bool ShowTaskbarIcon
        {
            get { return this.showTaskbarIcon; }
            set { this.showTaskbarIcon = value; }
        }

        /// <summary>
        /// The 232 default comes only from SetDefaultSettings; a file loaded without this element
        /// gives 0.
        /// </summary>
        [XmlElement("tabsHeight")]
        public int TabsHeight
        {
            get { return this.tabsHeight; }
            set { this.tabsHeight = value; }
        }

        [XmlElement("tabsHidden")]
        public bool TabsHidden
		{
			get { return this.tabsHidden; }
			set { this.tabsHidden = value; }
		}

		[XmlElement("autodetectOffline")]
		public bool AutoDetectOffline
		{
			get { return this.autodetectOffline; }
			set { this.autodetectOffline = value; }
		}

		/// <summary>
		/// Not persisted. With auto-detection on, the getter asks Outlook each time, caches the
		/// inverse of its online state in workOffline and returns it; otherwise it returns whatever
		/// was last set, false if nothing was.
		/// </summary>
		[XmlIgnore()]
		public bool WorkOffline
		{
			get 
			{
				if (this.autodetectOffline)
				{
					this.workOffline = !App.OutlookProcess.IsOutlookOnline();
					return !App.OutlookProcess.IsOutlookOnline();
				}
				else
					return this.workOffline; 
			}
			set { this.workOffline = value; }
		}

        [XmlElement("onlyLogErrors")]
        public bool OnlyLogErrors
        {
            get { return this.onlyLogErrors; }
            set { this.onlyLogErrors = value; }
        }

		/// <summary>
		/// The work folder is found by its entry ID and store ID together; both are null after the
		/// parameterless SetDefaultSettings.
		/// </summary>
		[XmlElement("workFolderEntryID")]
		public string WorkFolderEntryID
		{
			get { return this.workFolderEntryID; }
			set { this.workFolderEntryID = value; }
		}

		[XmlElement("workFolderStoreID")]
		public string WorkFolderStoreID
		{
			get { return this.workFolderStoreID; }
			set { this.workFolderStoreID = value; }
		}

		[XmlElement("ivnWindowLeft")]
		public int IvnWindowLeft
		{
			get { return this.ivnWindowLeft; }
			set 
			{ 
				this.ivnWindowLeft = value; 
			}
		}

		[XmlElement("ivnWindowTop")]
		public int IvnWindowTop
		{
			get { return this.ivnWindowTop; }
			set 
			{ 
				this.ivnWindowTop = value; 
			}
		}

		[XmlElement("ivnWindowHeight")]
		public int IvnWindowHeight
		{
			get { return this.ivnWindowHeight; }
			set { this.ivnWindowHeight = value; }
		}

		[XmlElement("ivnWindowWidth")]
		public int IvnWindowWidth
		{
			get { return this.ivnWindowWidth; }
			set { this.ivnWindowWidth = value; }
		}

		[XmlElement("activationInfo")]
		public string ActivationInfo
		{
			get { return this.activationInfo; }
			set { this.activationInfo = value; }
		}

		/// <summary>
		/// Read-only and XmlIgnore, so it is never saved; it holds the styles text read once by the
		/// constructor, so each instance, including each freshly loaded one, rereads it.
		/// </summary>
		[XmlIgnore()]
		public string ItemStyles
		{
			get { return this.itemStyles; }
		}

        /// <summary>
        /// Not persisted; it lasts only as long as this instance.
        /// </summary>
        [XmlIgnore()]
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        [XmlElement("dialup")]
        public bool Dialup
        {
            get { return this.dialup; }
            set { this.dialup = value; }
        }

        /// <summary>
        /// Writes the settings under the shared mutex in four steps: copy the current file to the
        /// backup, delete the current file, serialize, then delete the backup. Any failure in
        /// deleting or serializing is caught here, and the backup, if present, is copied back and
        /// removed, so Save itself does not throw for those failures.
        /// </summary>
        public void Save()
        {
            bool success = false;
            try
            {
                // WaitOne sits inside the try, so the finally releases the mutex even when
                // something later throws.
                mutex.WaitOne();

                // backup existing appsettings.xml
                if (System.IO.File.Exists(this.appSettingsPath))
                {
                    try
                    {
                        // Overwrite is true so a leftover backup from an earlier failed save is
                        // replaced; a failed copy is ignored and the save carries on with no
                        // backup.
                        System.IO.File.Copy(this.appSettingsPath, this.appSettingsBackupPath, true);
                    }
                    catch { }
                }

                try
                {
                    // The old file is removed before writing, which is why the restore step below
                    // depends on the backup made just above.
                    if (System.IO.File.Exists(this.appSettingsPath))
                        System.IO.File.Delete(this.appSettingsPath);

                    // PersistSettings logs and rethrows, so a serialization or I/O error ends up
                    // in the catch below and sets success to false.
                    AppSettingsSerializer.PersistSettings(this, this.appSettingsPath);

                    // delete backup
                    try
                    {
                        // The backup is only dropped once the new file exists; a failure here is
                        // logged but still counts as a successful save.
                        if ((System.IO.File.Exists(this.appSettingsPath)) && (System.IO.File.Exists(this.appSettingsBackupPath)))
                            System.IO.File.Delete(this.appSettingsBackupPath);
                    }
                    catch (Exception e)
                    {
                        SimpleLogger.Log("Could not delete appSettings backup file " + this.appSettingsBackupPath + "due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }

                    success = true;
                }
                catch (Exception)
                {
                    success = false;
                }

                // restore from backup, if exist
                if (!success)
                {
                    try
                    {
                        // A partially written file is overwritten by the backup.
                        if (System.IO.File.Exists(this.appSettingsBackupPath))
                        {
                            // Copy then delete, so the backup is only removed after the settings
                            // file has been replaced from it.
                            System.IO.File.Copy(this.appSettingsBackupPath, this.appSettingsPath, true);
                            System.IO.File.Delete(this.appSettingsBackupPath);
                            SimpleLogger.Log("Settings backup was restored.", "SubscriptionMgr.SubscribeFeed", SimpleLogger.LogMessageTypes.INFO);
                        }
                        else
                        {
                            SimpleLogger.Log("Settings file not found. Subscriptions not restored.", "SubscriptionMgr.SubscribeFeed", SimpleLogger.LogMessageTypes.INFO);
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLogger.Log("Errors occurred while saving settings and a backup could not be restored." + this.appSettingsPath + "due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
            }
            finally
            {
                // Released in the same thread that waited, as the mutex requires.
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Blocks until the shared mutex is free. Each call must be matched by ReleaseLock on the
        /// same thread, and Save must not be called in between, because Save would wait for the
        /// same mutex again.
        /// </summary>
        public void GetLock()
        {
            mutex.WaitOne();
        }

        /// <summary>
        /// Release errors, such as calling this from a thread that does not hold the mutex, are
        /// swallowed so callers can release unconditionally.
        /// </summary>
        public void ReleaseLock()
        {
            try
            {
                mutex.ReleaseMutex();
            }
            catch { }
        }

        /// <summary>
        /// Writes directly with no backup, no restore and no locking of its own; the caller is
        /// expected to hold the mutex through GetLock. Unlike Save, errors from PersistSettings are
        /// logged and then propagate to the caller.
        /// </summary>
        public void SaveWithLock()
        {
            AppSettingsSerializer.PersistSettings(this, this.appSettingsPath);
        }
    }

	/// <summary>
	/// Holds feed refresh, display and duplicate-matching options, serialized as the updating
	/// element of appSettings; every member is a plain field with no checks.
	/// </summary>
	[ComVisible(false)]
	public class Updating
	{
		private bool scheduleEnabled;
		private int scheduleInterval;
		private bool beginCheckingFeedsOnStartup;
		private int numRefreshThreads;
		private bool onlyDisplayDescription;
        private bool autoUnsubscribe;
        private bool autoMarkRead;
        private bool downloadItemsAgeLimit;
		private int downloadItemsMaxAge;
        private int lastUpdated;
        private int startupInterval;
        private bool onlyDisplayContent;
        private bool displayContentAndDescription;
        private bool dupMatchTitle;
        private bool dupMatchLink;
        private bool dupMatchDescription;
        private bool dupMatchDifference;

		public Updating() {}

		[XmlElement("scheduleEnabled")]
		public bool ScheduleEnabled
		{
			get { return this.scheduleEnabled; }
			set { this.scheduleEnabled = value; }
		}

		[XmlElement("scheduleInterval")]
		public int ScheduleInterval
		{
			get { return this.scheduleInterval; }
			set { this.scheduleInterval = value; }
		}

		[XmlElement("beginCheckingFeedsOnStartup")]
		public bool BeginCheckingFeedsOnStartup
		{
			get { return this.beginCheckingFeedsOnStartup; }
			set { this.beginCheckingFeedsOnStartup = value; }
        }

        [XmlElement("startupInterval")]
        public int StartupInterval
        {
            get { return this.startupInterval; }
            set { this.startupInterval = value; }
        }

		[XmlElement("numRefreshThreads")]
		public int NumRefreshThreads
		{
			get { return this.numRefreshThreads; }
			set { this.numRefreshThreads = value; }
		}

		[XmlElement("onlyDisplayDescription")]
		public bool OnlyDisplayDescription
		{
			get { return this.onlyDisplayDescription; }
			set { this.onlyDisplayDescription = value; }
        }

        [XmlElement("onlyDisplayContent")]
        public bool OnlyDisplayContent
        {
            get { return this.onlyDisplayContent; }
            set { this.onlyDisplayContent = value; }
        }

        [XmlElement("displayContentAndDescription")]
        public bool DisplayContentAndDescription
        {
            get { return this.displayContentAndDescription; }
            set { this.displayContentAndDescription = value; }
        }

        [XmlElement("autoUnsubscribe")]
        public bool AutoUnsubscribe
        {
            get { return this.autoUnsubscribe; }
            set { this.autoUnsubscribe = value; }
        }

        [XmlElement("autoMarkRead")]
        public bool AutoMarkRead
        {
            get { return this.autoMarkRead; }
            set { this.autoMarkRead = value; }
        }

        [XmlElement("downloadItemsAgeLimit")]
        public bool DownloadItemsAgeLimit
        {
            get { return this.downloadItemsAgeLimit; }
            set { this.downloadItemsAgeLimit = value; }
        }

        /// <summary>
        /// The XML element name uses Maxage with a capital A while the property does not; the file
        /// format follows the attribute.
        /// </summary>
        [XmlElement("downloadItemsMaxAge")]
        public int DownloadItemsMaxage
        {
            get { return this.downloadItemsMaxAge; }
            set { this.downloadItemsMaxAge = value; }
        }

        /// <summary>
        /// Not given a value by SetDefaultSettings, so it is 0 until set or loaded.
        /// </summary>
        [XmlElement("lastUpdated")]
        public int LastUpdated
        {
            get { return this.lastUpdated; }
            set { this.lastUpdated = value; }
        }

        [XmlElement("dupMatchTitle")]
        public bool DupMatchTitle
        {
            get { return this.dupMatchTitle; }
            set { this.dupMatchTitle = value; }
        }

        [XmlElement("dupMatchLink")]
        public bool DupMatchLink
        {
            get { return this.dupMatchLink; }
            set { this.dupMatchLink = value; }
        }

        [XmlElement("dupMatchDescription")]
        public bool DupMatchDescription
        {
            get { return this.dupMatchDescription; }
            set { this.dupMatchDescription = value; }
        }

        [XmlElement("dupMatchDifference")]
        public bool DupMatchDifference
        {
            get { return this.dupMatchDifference; }
            set { this.dupMatchDifference = value; }
        }
    }

	/// <summary>
	/// Holds the options for removing old items, serialized as the cleanup element; the schedule
	/// window is kept as two time strings and tested by IsScheduleStarted.
	/// </summary>
	[ComVisible(false)]
    public class Cleanup
    {
        private bool autoArchive;
        private bool dontCleanup;
        private bool autoCleanup;
        private bool cleanOldItems;
        private bool usePublicationDate;
        private bool useReceivedDate;
        private bool autoCleanOnSchedule;
        private string autoCleanStartTime;
        private string autoCleanEndTime;
        private int olderThanNumber;
        private string olderThanUnit;
        /// <summary>
        /// Runtime request flag: XmlIgnore, so it always starts false after a load.
        /// </summary>
        private bool runCleanupNow = false;

        public Cleanup() { }

        [XmlIgnore()]
        public bool RunCleanupNow {
            get {return this.runCleanupNow; }
            set { this.runCleanupNow = value; }
        }

        [XmlElement("autoArchive")]
        public bool AutoArchive
        {
            get { return this.autoArchive; }
            set { this.autoArchive = value; }
        }

        [XmlElement("dontCleanup")]
        public bool DontCleanup
        {
            get { return this.dontCleanup; }
            set { this.dontCleanup = value; }
        }

        [XmlElement("autoCleanup")]
        public bool AutoCleanup
        {
            get { return this.autoCleanup; }
            set { this.autoCleanup = value; }
        }

        [XmlElement("cleanOldItems")]
        public bool CleanOldItems
        {
            get { return this.cleanOldItems; }
            set { this.cleanOldItems = value; }
        }

        [XmlElement("usePublicationDate")]
        public bool UsePublicationDate
        {
            get { return this.usePublicationDate; }
            set { this.usePublicationDate = value; }
        }

        [XmlElement("useReceivedDate")]
        public bool UseReceivedDate
        {
            get { return this.useReceivedDate; }
            set { this.useReceivedDate = value; }
        }

        [XmlElement("autoCleanOnSchedule")]
        public bool AutoCleanOnSchedule
        {
            get { return this.autoCleanOnSchedule; }
            set { this.autoCleanOnSchedule = value; }
        }

        [XmlElement("autoCleanStartTime")]
        public string AutoCleanStartTime
        {
            get { return this.autoCleanStartTime; }
            set { this.autoCleanStartTime = value; }
        }

        [XmlElement("autoCleanEndTime")]
        public string AutoCleanEndTime
        {
            get { return this.autoCleanEndTime; }
            set { this.autoCleanEndTime = value; }
        }

        [XmlElement("olderThanNumber")]
        public int OlderThanNumber
        {
            get { return this.olderThanNumber; }
            set { this.olderThanNumber = value; }
        }

        [XmlElement("olderThanUnit")]
        public string OlderThanUnit
        {
            get { return this.olderThanUnit; }
            set { this.olderThanUnit = value; }
        }

        /// <summary>
        /// Reports whether the current local time lies strictly inside the start-to-end cleanup
        /// window, using time of day only. Any exception, for example from an unreadable time
        /// string, is swallowed and yields false.
        /// </summary>
        public bool IsScheduleStarted()
        {
            bool started = false;
            try
            {
                TimeSpan start;
                TimeSpan end;
                TimeSpan now;

                // Both ends of the window are converted to local time, so they are compared in
                // the same time zone.
                start = Utility.ReadDateTimeUTC(this.AutoCleanStartTime).ToLocalTime().TimeOfDay;
                end = Utility.ReadDateTimeUTC(this.AutoCleanEndTime).ToLocalTime().TimeOfDay;
                now = DateTime.Now.TimeOfDay;
                // Handles a window that wraps past midnight, for example 22:00 to 02:00. Times
                // after the start or before the end count, so 01:00 falls inside.
                if (start > end)
                {
                    // The comparisons are strict, so the exact start or end time is outside: with
                    // 22:00 to 02:00, both 22:00 and 02:00 give false.
                    if ((now > start) || (now < end))
                        started = true;
                }
                else
                {
                    // For 09:00 to 17:00, 12:00 gives true, while 08:00, 18:00 and 09:00 exactly
                    // give false.
                    if ((now > start) && (now < end))
                        started = true;
                }
            }
            catch { }
            return started;
        }
    }

	/// <summary>
	/// Holds the proxy choice and credentials, serialized as the proxyServer element; the values
	/// are stored as given, with no checks.
	/// </summary>
	[ComVisible(false)]
    public class ProxyServer
    {
        private bool useProxy;
        private bool useIESettings;
        private string proxyServer;
        private int proxyPort;
        private string proxyAuthenticationMode;
        private string proxyUser;
        private string proxyPwd;
        private string proxyDomain;

        // default ctor
        public ProxyServer() { }

        [XmlElement("useProxy")]
        public bool UseProxy
        {
            get { return this.useProxy; }
            set { this.useProxy = value; }
        }

        [XmlElement("useIESettings")]
        public bool UseIESettings
        {
            get { return this.useIESettings; }
            set { this.useIESettings = value; }
        }

        /// <summary>
        /// The element is named proxyServerName while the backing field is proxyServer; the file
        /// uses the attribute name.
        /// </summary>
        [XmlElement("proxyServerName")]
        public string ProxyServerName
        {
            get { return this.proxyServer; }
            set { this.proxyServer = value; }
        }

        [XmlElement("proxyPort")]
        public int ProxyPort
        {
            get { return this.proxyPort; }
            set { this.proxyPort = value; }
        }

        [XmlElement("proxyUser")]
        public string ProxyUser
        {
            get { return this.proxyUser; }
            set { this.proxyUser = value; }
        }

        [XmlElement("proxyPwd")]
        public string ProxyPwd
        {
            get { return this.proxyPwd; }
            set { this.proxyPwd = value; }
        }

        [XmlElement("proxyDomain")]
        public string ProxyDomain
        {
            get { return this.proxyDomain; }
            set { this.proxyDomain = value; }
        }

        [XmlElement("proxyAuthenticationMode")]
        public string ProxyAuthenticationMode
        {
            get { return this.proxyAuthenticationMode; }
            set { this.proxyAuthenticationMode = value; }
        }
    }

	/// <summary>
	/// One entry of AppSettings.PluginFolders, written as a pluginFolder element with a single name
	/// child.
	/// </summary>
	[ComVisible(false)]
	public class PluginFolder
	{
		private string name;

		public PluginFolder() {}

		[XmlElement("name")]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
	}
}
