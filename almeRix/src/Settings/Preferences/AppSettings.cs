/*
 * Holds the per-profile application preferences as one object graph mapped to XML by attributes.
 * The constructor creates the nested Updating, Cleanup, ProxyServer, Publishing, Twitter and
 * Toolbar objects and fixes the settings file paths. Many getters return a group policy value
 * instead of the stored field whenever Policies.ApplyPolicies is set, while the setters always
 * write the field. Save writes the file through AppSettingsSerializer under a lock. It keeps a
 * copy of the previous file as a backup until the new one exists, and restores that copy if the
 * write throws. SetDefaultSettings fills the fields with starting values, and its parameterless
 * form then saves them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
	/// <summary>
	/// The XmlRoot attribute names the root element appSettings, and each XmlElement attribute
	/// below gives the element name of one property; members marked XmlIgnore are left out of that
	/// mapping.
	/// </summary>
	[ComVisible(false)]
	[XmlRoot(ElementName="appSettings")]
	public class AppSettings
	{
		/// <summary>
		/// These are bare file names for the subscription list and its backup, not full paths, and
		/// XmlIgnore keeps both out of the settings XML.
		/// </summary>
		[XmlIgnore] public string SubscribedFeedsFileName = "feeds.xml";
		[XmlIgnore] public string SubscribedFeedsBackupFileName = "feeds_backup.xml";

		#region Program-specific settings
		/// <summary>
		/// Full paths of the settings file and its backup copy, fixed in the constructor from
		/// App.CurrentProfilePath; Save and SaveWithLock write only to these.
		/// </summary>
		private string appSettingsPath;
		private string appSettingsBackupPath;
		/// <summary>
		/// This is an instance field, so the lock orders Save and SaveWithLock calls on the same
		/// AppSettings object only, not across separate instances.
		/// </summary>
		private object s_lock = new object();

		public AppSettings()
		{
			// The nested objects are created first so SetDefaultSettings, which writes straight
			// into updating, cleanup and proxy, never dereferences a null.
			updating = new Updating();
			cleanup = new Cleanup();
			proxy = new ProxyServer();
            Publishing = new Publishing();
			PluginFolders = new ArrayList();
			Toolbar = new Toolbar();
            Twitter = new Twitter();

			//from config files - not persisted here
			itemStyles = Util.Utility.ReadStyles();

			string profileName = Util.MAPIUtil.GetCurrentProfile();

			// The tilde-prefixed name in the same folder is the backup file that Save creates and
			// later removes.
			appSettingsPath = Path.Combine(App.CurrentProfilePath, "appsettings.xml");
			appSettingsBackupPath = Path.Combine(App.CurrentProfilePath, "~appsettings.xml");
		}

		#region xml serializable settings

		private Updating updating;
		[XmlElement("updating")]
		public Updating Updating
		{
			get { return updating;}
			set { updating = value;}
		}

		private ProxyServer proxy;
		[XmlElement("proxyServer")]
		public ProxyServer ProxyServer
		{
			get { return proxy;}
			set { proxy = value;}
		}

		private Cleanup cleanup;
		[XmlElement("cleanup")]
		public Cleanup Cleanup
		{
			get { return cleanup;}
			set { cleanup = value;}
		}

        private Publishing _publishing;
        [XmlElement("publishing")]
        public Publishing Publishing
        {
            get { return _publishing; }
            set { _publishing = value; }
        }

        private Twitter _twitter;
        [XmlElement("twitter")]
        public Twitter Twitter
        {
            get { return _twitter; }
            set { _twitter = value; }
        }

        /// <summary>
        /// Serialized as a PluginFolders wrapper element holding one pluginFolder element per item,
        /// each mapped to a PluginFolder.
        /// </summary>
        [XmlArray("PluginFolders"), XmlArrayItem("pluginFolder", typeof(PluginFolder))]
		public ArrayList PluginFolders;

		private Toolbar _toolbar;
		[XmlElement("toolbar")]
		public Toolbar Toolbar
		{
			get { return _toolbar; }
			set { _toolbar = value; }
		}

		private bool upgradedFeedsTo112;
		[XmlElement("upgradedFeedsTo112")]
		public bool UpgradedFeedsTo112
		{
			get {return upgradedFeedsTo112;}
			set {upgradedFeedsTo112 = value;}
		}	

		/// <summary>
		/// Starts true on a newly constructed object, unlike the other flags, and
		/// SetDefaultSettings leaves it unchanged.
		/// </summary>
		private bool _upgradeFolders = true;
		[XmlElement("upgradeFolders")]
		public bool UpgradeFolders
		{
			get {return _upgradeFolders;}
			set {_upgradeFolders = value;}
		}	

		private bool defaultFeedsInstalled;
		[XmlElement("defaultFeedsInstalled")]
		public bool DefaultFeedsInstalled
		{
			get {return defaultFeedsInstalled;}
			set {defaultFeedsInstalled = value;}
		}	

		private bool welcome;
		[XmlElement("welcome")]
		public bool Welcome
		{
			get {return welcome;}
			set {welcome = value;}
		}

		private bool dontDisplayLicense;
		[XmlElement("dontDisplayLicense")]
		public bool DontDisplayLicense
		{
			get
			{
                // The policy stores the opposite sense: ShowLicense true means the license is
                // shown, so this getter returns false.
                if (Policies.ApplyPolicies)
                    return !Configuration.GroupPolicySettings.ShowLicense;
                else
                    return dontDisplayLicense;
			}
			set 
            {
                dontDisplayLicense = value;
            }
		}

		private bool dontDisplayCorpDialog;
		[XmlElement("dontDisplayCorpDialog")]
		public bool DontDisplayCorpDialog
		{
			get
			{
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.DisableLicensingDialog;
                else
                    return dontDisplayCorpDialog;
			}
			set {dontDisplayCorpDialog = value;}
		}

		private bool itemsInSeparateFolders;
		[XmlElement("itemsInSeparateFolders")]
		public bool ItemsInSeparateFolders
		{
			get
			{
                // FolderMode is lowercased before the compare, so "Separate" or "SEPARATE" gives
                // true and any other mode gives false; the stored field is ignored while policies
                // apply.
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.FolderMode.ToLower() == "separate";
                else
                    return itemsInSeparateFolders;
			}
			set {this.itemsInSeparateFolders = value;}
		}

		private bool displayBalloon;
		[XmlElement("displayBalloon")]
		public bool DisplayBalloon
		{
			get { return displayBalloon; }
			set { displayBalloon = value; }
		}

		[XmlElement("balloonOnPrimaryDisplay")]
		public bool BalloonOnPrimaryDisplay { get; set; } = false;

		private string balloonBackground;
		[XmlElement("balloonBackground")]
		public string BalloonBackground
		{
			get { return this.balloonBackground; }
			set { balloonBackground = value; }
		}

		private int balloonThrottleMs;
		[XmlElement("balloonThrottleMs")]
		public int BalloonThrottleMs
		{
			get
			{
				// Zero is read as unset: the getter writes 500 into the field and returns it, so a
				// stored 0 is never returned; SetDefaultSettings uses the same 500.
				if (balloonThrottleMs == 0) this.balloonThrottleMs = 500;
				return this.balloonThrottleMs;
			}
			set { balloonThrottleMs = value; }
		}

		private string balloonText;
		[XmlElement("balloonText")]
		public string BalloonText
		{
			get { return this.balloonText; }
			set { balloonText = value; }
		}

		private int balloonHideMinutes;
		[XmlElement("balloonHideMinutes")]
		public int BalloonHideMinutes
		{
			get
			{
				// Same rule as BalloonThrottleMs with a default of 1, so a stored 0 comes back as
				// 1.
				if (this.balloonHideMinutes == 0) this.balloonHideMinutes = 1;//default
				return balloonHideMinutes;
			}
			set { balloonHideMinutes = value; }
		}

		private bool smallToolbar;
		[XmlElement("smallToolbar")]
		public bool SmallToolbar
		{
			get {return smallToolbar;}
			set {smallToolbar = value;}
		}

		private bool showTaskbarIcon = false;
		[XmlElement("showTaskbarIcon")]
		public bool ShowTaskbarIcon
		{
			get {return showTaskbarIcon;}
			set {showTaskbarIcon =value;}
		}

		private int tabsHeight;
		[XmlElement("tabsHeight")]
		public int TabsHeight
		{
			get
			{
				return tabsHeight;
			}
			set {tabsHeight = value;}
		}

		private bool tabsHidden;
		[XmlElement("tabsHidden")]
		public bool TabsHidden
		{
			get { return tabsHidden; }
			set { tabsHidden = value; }
		}

		private bool autodetectOffline = false;
		[XmlElement("autodetectOffline")]
		public bool AutoDetectOffline
		{
			get {return autodetectOffline;}
			set {autodetectOffline = value;}
		}

		private bool workOffline;
		/// <summary>
		/// Not written to XML, so the value lasts only for the life of this object.
		/// </summary>
		[XmlIgnore]
		public bool WorkOffline
		{
			get
			{
				// With autodetection on, Outlook's online state decides and its negation is also
				// stored in workOffline, so after autodetection is switched off the getter keeps
				// returning the last detected value until the setter changes it.
				if (autodetectOffline)
				{
					workOffline = !App.Outlook.IsOutlookOnline();
					return !App.Outlook.IsOutlookOnline();
				}
				else
					return workOffline;
			}
			set
			{
				workOffline = value;
			}
		}

		private bool onlyLogErrors;
		[XmlElement("onlyLogErrors")]
		public bool OnlyLogErrors
		{
			get { return onlyLogErrors;}
			set {onlyLogErrors = value;}
		}

		private bool sendErrorReportsAutomatically;
		[XmlElement("sendErrorReportsAutomatically")]
		public bool SendErrorReportsAutomatically
		{
			get { return sendErrorReportsAutomatically;}
			set {sendErrorReportsAutomatically = value;}
		}

		private string workFolderEntryID;
		[XmlElement("workFolderEntryID")]
		public string WorkFolderEntryID
		{
			get {return workFolderEntryID;}
			set {workFolderEntryID = value;}
		}

		private string workFolderStoreID;
		[XmlElement("workFolderStoreID")]
		public string WorkFolderStoreID
		{
			get {return workFolderStoreID;}
			set {workFolderStoreID = value;}
		}
		private int ivnWindowLeft;
		[XmlElement("ivnWindowLeft")]
		public int IvnWindowLeft
		{
			get {return ivnWindowLeft;}
			set {ivnWindowLeft = value;}
		}

		private int ivnWindowTop;
		[XmlElement("ivnWindowTop")]
		public int IvnWindowTop
		{
			get {return ivnWindowTop;}
			set {ivnWindowTop = value;}
		}

		private int ivnWindowHeight;
		[XmlElement("ivnWindowHeight")]
		public int IvnWindowHeight
		{
			get {return ivnWindowHeight;}
			set {ivnWindowHeight = value;}
		}

		private int ivnWindowWidth;
		[XmlElement("ivnWindowWidth")]
		public int IvnWindowWidth
		{
			get {return ivnWindowWidth;}
			set {ivnWindowWidth = value;}
		}

		private string columnSizes;
		[XmlElement("columnSizes")]
		public string ColumnSizes
		{
			get {return columnSizes;}
			set {columnSizes = value;}
		}

		private string activationInfo;
		[XmlElement("activationInfo")]
		public string ActivationInfo
		{
			get { return activationInfo;}
			set {activationInfo = value;}
		}

		private string itemStyles;
		[XmlIgnore]
		public string ItemStyles
		{
			// There is no setter, so the value read by the constructor is the only one an instance
			// ever holds.
			get 
			{
				return itemStyles;
			}
		}

		private string userName;
		/// <summary>
		/// Not persisted, and SetDefaultSettings leaves it untouched.
		/// </summary>
		[XmlIgnore]
		public string UserName
		{
			get {return userName;}
			set {userName = value;}
		}

		private bool dialup = false;
		[XmlElement("dialup")]
		public bool Dialup
		{
			get {return dialup;}
			set {dialup = value;}
		}

		private string supportEmail;
		[XmlElement("supportEmail")]
		public string SupportEmail { 
			get {
                // Policy wins over the stored address; SupportURL, CompanyURL and SupportPhone
                // below follow the same pattern, while CcSupportEmail has no policy override.
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.SupportEmail;
                else
				return supportEmail;
			}
			set {supportEmail = value;} 
		}

		private string ccSupportEmail;
		[XmlElement("ccSupportEmail")]
		public string CcSupportEmail
		{
			get {return ccSupportEmail;}
			set {ccSupportEmail = value;}
		}

		private string supportURL;
		[XmlElement("supportURL")]
		public string SupportURL { 
			get {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.SupportUrl;
                else
				return supportURL;
			}
			set {supportURL = value;} 
		}

		private string companyURL;
		[XmlElement("companyURL")]
		public string CompanyURL { 
			get {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.CompanyUrl;
                else
				return companyURL;
			}
			set {companyURL = value;} 
		}

		private string supportPhone;
		[XmlElement("supportPhone")]
		public string SupportPhone
		{
			get {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.SupportPhone;
                else
				return supportPhone;
			}
			set {supportPhone = value;}
		}

		/// <summary>
		/// The existing file is copied to the backup path and deleted, the serializer writes a new
		/// file, and the backup is deleted only once both files exist. If any of these steps
		/// throws, the second block copies the backup back over the main path. Example: with an
		/// existing file and a serializer that throws, the old content is restored from
		/// ~appsettings.xml. On a first save with no file, no backup exists and only a log line is
		/// written.
		/// </summary>
		public void Save()
		{
			// The flag starts true and the catch sets it to false, so the restore block below runs
			// only when the first block threw.
			bool errorOccurred = true;
			DateTime lastModified = DateTime.MaxValue;

			lock (s_lock)
			{
				try 
				{
					App.CreateAppFolder();

					//save current settings backup first
					if (File.Exists(appSettingsPath))
					{
						lastModified = File.GetLastWriteTime(appSettingsPath);
						// Overwrite is allowed, so a backup left by an earlier save is replaced by
						// the current file; deleting the main file afterwards means the main path
						// holds only what PersistSettings writes.
						File.Copy(appSettingsPath, appSettingsBackupPath, true);
						File.Delete(appSettingsPath);
					}

					AppSettingsSerializer.PersistSettings(this, appSettingsPath);

					// If PersistSettings returned without producing a file, the backup stays on
					// disk instead of being deleted.
					if (File.Exists(appSettingsPath) && File.Exists(appSettingsBackupPath)) 
					{
						File.Delete(appSettingsBackupPath);
					}
				}
				catch (Exception)
				{
					errorOccurred = false;

					// there were errors saving the file
					Util.SimpleLogger.Log("Error asaving settings:", "AppSettings.Save", Util.SimpleLogger.LogMessageTypes.ERROR);
				}

				//check for errors on the saved file and restore
				//it from backup if necessary
				try 
				{
					//we have an error and a backup exists, restore backup
					if (!errorOccurred)
					{
						// Restore whenever a backup exists; a partial main file left by the
						// failed write is overwritten by the copy.
						if (File.Exists(appSettingsBackupPath))
						{
							File.Copy(appSettingsBackupPath, appSettingsPath, true);
							// Removing the backup after the copy leaves the same single-file state
							// as a successful save.
							File.Delete(appSettingsBackupPath);

							Util.SimpleLogger.Log("Settings backup was restored.", "AppSettings.Save", Util.SimpleLogger.LogMessageTypes.INFO);
						}
						else
						{
							Util.SimpleLogger.Log("Settings file not found. Subscriptions not restored.", "AppSettings.Save", Util.SimpleLogger.LogMessageTypes.INFO);
						}
					}
				}
				catch (Exception ex)
				{
					// Failures of the restore itself are logged here and not rethrown.
					Util.SimpleLogger.Log("Errors occurred while saving settings and a backup could not be restored." + appSettingsPath + "due to: " + ex.Message, ex.StackTrace, Util.SimpleLogger.LogMessageTypes.ERROR);
				}
			}
		}

		/// <summary>
		/// Writes straight to appSettingsPath under the same lock, with no backup copy and no
		/// catch, so any exception from PersistSettings reaches the caller.
		/// </summary>
		public void SaveWithLock()
		{
			lock (s_lock)
			{
				AppSettingsSerializer.PersistSettings(this, appSettingsPath);
			}
		}
		/// <summary>
		/// Resets with no work folder IDs and then goes through Save, so the backup and restore
		/// handling applies to the defaults as well.
		/// </summary>
		public void SetDefaultSettings()
		{
			SetDefaultSettings(null, null);
			Save();
		}

		/// <summary>
		/// Mostly writes the backing fields directly; the few property assignments
		/// (BalloonOnPrimaryDisplay, CompanyURL, StartupInterval) go through setters that only
		/// store the value. Members not named here keep their current values, such as Toolbar,
		/// Publishing, Twitter, PluginFolders, TabsHidden, AutoDetectOffline, UpgradeFolders, the
		/// window bounds and ColumnSizes. Nothing is saved by this overload.
		/// </summary>
		public void SetDefaultSettings(string baseFolderentryID, string baseFolderStoreID)
		{
			defaultFeedsInstalled = false;
			welcome = false;

			dontDisplayLicense = false;
			dontDisplayCorpDialog = false;

			itemsInSeparateFolders = true;

			displayBalloon = true;
            BalloonOnPrimaryDisplay = false;
			// Colors are stored as HTML color strings from ColorTranslator.ToHtml, not as Color
			// values.
			balloonBackground = ColorTranslator.ToHtml(Color.SkyBlue);
			balloonText = ColorTranslator.ToHtml(Color.Black);
			balloonHideMinutes = 1;
			balloonThrottleMs = 500;

			smallToolbar = false;
			upgradedFeedsTo112 = false;

			showTaskbarIcon = false;

			tabsHeight = 232;

			//advanced
			onlyLogErrors = true;
			sendErrorReportsAutomatically = true;

			workFolderEntryID = baseFolderentryID;
			workFolderStoreID = baseFolderStoreID;

			dialup = false;

			supportEmail = "support@vendor.example";
			CompanyURL = "http://www.newsreader.example";
			supportURL = "http://www.newsreader.example/support.aspx";
			ccSupportEmail = null;

			updating.AutoMarkRead = false;
			updating.BeginCheckingFeedsOnStartup = true;
			updating.NumRefreshThreads = 1;
			// Of the three display-mode flags only OnlyDisplayDescription starts true; under
			// policy the first two follow DownloadFullHtml instead of these values.
			updating.OnlyDisplayDescription = true;
            updating.DisplayContentAndDescription = false;
			updating.OnlyDisplayContent = false;
			updating.DownloadFullHTMLNotAllowed = false;

			updating.ScheduleEnabled = true;
			updating.ScheduleInterval = 60;
			updating.DownloadItemsAgeLimit = false;
			updating.DownloadItemsMaxage = 7;
			Updating.StartupInterval = 20;

			updating.DupMatchTitle = true;
			updating.DupMatchLink = true;
			updating.DupMatchDescription = false;
			updating.DupMatchDifference = true;

			cleanup.AutoCleanup = false; //false by default
			// DontCleanup true and AutoCleanup false agree here; under policy both are derived
			// from the single AutoCleanupEnabled flag.
			cleanup.DontCleanup = true;
			cleanup.CleanOldItems = true;
			cleanup.UsePublicationDate = true;
			cleanup.UseReceivedDate = false;
			cleanup.AutoCleanOnSchedule = false;
			// new DateTime(0) is midnight of 1 January year 1, formatted as a long time string in
			// App.Culture. Start and end are equal, so without policy IsScheduleStarted returns
			// false at every time of day until one of them is changed.
			cleanup.AutoCleanStartTime = new DateTime(0).ToString("T", App.Culture);
			cleanup.AutoCleanEndTime = new DateTime(0).ToString("T", App.Culture);
			cleanup.OlderThanNumber = 1;
			// The unit is stored as text and pairs with OlderThanNumber, giving one week here.
			cleanup.OlderThanUnit = "weeks";
			cleanup.MarkReadInsteadOfDeleting = false;

			proxy.UseProxy = false;
			proxy.UseIESettings = true;
			// The authentication mode is held as a string name, not an enum.
			proxy.ProxyAuthenticationMode = "None";
			proxy.BypassOnLocal = false;
		}
		#endregion

		#endregion
	}
}
