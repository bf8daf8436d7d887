/*
 * Holds one configuration snapshot as plain fields with matching properties, filled by
 * Configuration.readPolicySettings from the registry and read back through Configuration's
 * getters. No property checks its input, and each field stays at false, 0 or null until a read
 * assigns it. Two read-only properties return fixed cleanup times instead of stored values.
 */
namespace almeRix.Settings
{
  /// <summary>
  /// In-memory representation of Group Policy settings
  /// </summary>
  class PolicySettings
  {
    #region local_variables
    /// <summary>
    /// These flags are filled from registry values of matching names, except firstRunCompleted,
    /// which readPolicySettings does not assign; the per-user completion flag is read through
    /// Policies.ApplyPolicyDefaultsCompleted instead.
    /// </summary>
    bool firstRunCompleted,
    showWelcomeWizard,
    showLicense,
    disableLicensingDialog,
    installSampleFeeds,
    useExchange,
    schedulerRunOnStartup;

    /// <summary>
    /// Raw Policy registry integer; Policies reads the same value and casts it to ActivePolicy,
    /// where 1 means ApplyPolicies and 2 ApplyDefaults.
    /// </summary>
    private int policy;
    /// <summary>
    /// When filled from the registry these strings are empty rather than null for absent values,
    /// because Convert.ToString turns a null object into an empty string.
    /// </summary>
    private string alternativeSampleFeedsUrl,
    homeFolder,
    folderMode;
    /// <summary>
    /// Reads as 0 when the registry value is absent or not numeric.
    /// </summary>
    private int schedulerInterval;
    private bool downloadFullHtml;
    /// <summary>
    /// Read independently of downloadFullHtml; nothing in this class ties the two flags together.
    /// </summary>
    private bool downloadFullHtmlNotAllowed;
    private bool connectionAlwaysOn;
    private bool autoCleanupEnabled;
    private bool autoCleanupUsePubDate;
    private bool autoCleanupBySchedule;
    private string autoCleanupScheduleInterval;
    /// <summary>
    /// Paired with autoCleanupItemAgeUnit; the number and its unit come from two separate registry
    /// values, and the number is 0 when absent.
    /// </summary>
    private int autoCleanupItemAge;
    private string autoCleanupItemAgeUnit;

    #region proxy
    /// <summary>
    /// Each proxy value is read on its own from the registry; proxyPort is 0 when absent, and the
    /// credential strings hold whatever text the registry value contains.
    /// </summary>
    private bool proxyEnabled;
    private bool proxyUseIeSettings;
    private bool proxyBypassOnLocal;
    private string proxyAuthenticationMode;
    private string proxyCredentialsUsername;
    private string proxyCredentialsPassword;
    private string proxyCredentialsDomain;
    private int proxyPort;
    private string proxyServer;
    #endregion proxy

    bool roamingProfile;

    /// <summary>
    /// The explicit null initializers match the default these fields would get anyway; after a
    /// registry read they hold empty strings for absent values.
    /// </summary>
    private string activationKey = null;
    private string supportEmail = null;
    private string companyUrl = null;
    private string supportUrl = null;
    private string supportPhone = null;

    bool ccPrideTiaOnSendLog;
    /// <summary>
    /// readPolicySettings does not fill this field; it changes only through its setter.
    /// </summary>
    private string sendErrorReportsAutomatically;
    #endregion

    #region Properties 

    internal bool FirstRunCompleted
    {
      get { return firstRunCompleted; }
      set { firstRunCompleted = value; }
    }


    internal int Policy
    {
      get { return policy; }
      set { policy = value; }
    }

    internal bool ShowWelcomeWizard
    {
      get { return showWelcomeWizard; }
      set { showWelcomeWizard = value; }
    }

    internal bool ShowLicense
    {
      get { return showLicense; }
      set { showLicense = value; }
    }

    internal bool DisableLicensingDialog
    {
      get { return disableLicensingDialog; }
      set { disableLicensingDialog = value; }
    }

    internal bool InstallSampleFeeds
    {
      get { return installSampleFeeds; }
      set { installSampleFeeds = value; }
    }

    internal string AlternativeSampleFeedsUrl
    {
      get { return alternativeSampleFeedsUrl; }
      set { alternativeSampleFeedsUrl = value; }
    }

    internal string HomeFolder
    {
      get { return homeFolder; }
      set { homeFolder = value; }
    }

    internal bool UseExchange
    {
      get { return useExchange; }
      set { useExchange = value; }
    }

    internal string FolderMode
    {
      get { return folderMode; }
      set { folderMode = value; }
    }

    internal bool SchedulerRunOnStartup
    {
      get { return schedulerRunOnStartup; }
      set { schedulerRunOnStartup = value; }
    }

    internal int SchedulerInterval
    {
      get { return schedulerInterval; }
      set { schedulerInterval = value; }
    }

    internal bool DownloadFullHtml
    {
      get { return downloadFullHtml; }
      set { downloadFullHtml = value; }
    }

    internal bool DownloadFullHtmlNotAllowed
    {
      get { return downloadFullHtmlNotAllowed; }
      set { downloadFullHtmlNotAllowed = value; }
    }

    internal bool ConnectionAlwaysOn
    {
      get { return connectionAlwaysOn; }
      set { connectionAlwaysOn = value; }
    }

    internal bool AutoCleanupEnabled
    {
      get { return autoCleanupEnabled; }
      set { autoCleanupEnabled = value; }
    }

    internal bool AutoCleanupUsePubDate
    {
      get { return autoCleanupUsePubDate; }
      set { autoCleanupUsePubDate = value; }
    }

    internal bool AutoCleanupBySchedule
    {
      get { return autoCleanupBySchedule; }
      set { autoCleanupBySchedule = value; }
    }

    internal string AutoCleanupScheduleInterval
    {
      get { return autoCleanupScheduleInterval; }
      set { autoCleanupScheduleInterval = value; }
    }

    internal int AutoCleanupItemAge
    {
      get { return autoCleanupItemAge; }
      set { autoCleanupItemAge = value; }
    }

    internal string AutoCleanupItemAgeUnit
    {
      get { return autoCleanupItemAgeUnit; }
      set { autoCleanupItemAgeUnit = value; }
    }




    internal bool ProxyEnabled
    {
      get { return proxyEnabled; }
      set { proxyEnabled = value; }
    }

    internal bool ProxyUseIeSettings
    {
      get { return proxyUseIeSettings; }
      set { proxyUseIeSettings = value; }
    }

    internal bool ProxyBypassOnLocal
    {
      get { return proxyBypassOnLocal; }
      set { proxyBypassOnLocal = value; }
    }

    internal string ProxyAuthenticationMode
    {
      get { return proxyAuthenticationMode; }
      set { proxyAuthenticationMode = value; }
    }

    internal string ProxyCredentialsUsername
    {
      get { return proxyCredentialsUsername; }
      set { proxyCredentialsUsername = value; }
    }

    internal string ProxyCredentialsPassword
    {
      get { return proxyCredentialsPassword; }
      set { proxyCredentialsPassword = value; }
    }

    internal string ProxyCredentialsDomain
    {
      get { return proxyCredentialsDomain; }
      set { proxyCredentialsDomain = value; }
    }

    internal int ProxyPort
    {
      get { return proxyPort; }
      set { proxyPort = value; }
    }

    internal string ProxyServer
    {
      get { return proxyServer; }
      set { proxyServer = value; }
    }




    internal bool RoamingProfile
    {
      get { return roamingProfile; }
      set { roamingProfile = value; }
    }

    internal string ActivationKey
    {
      get { return activationKey; }
      set { activationKey = value; }
    }

    internal string SupportEmail
    {
      get { return supportEmail; }
      set { supportEmail = value; }
    }

    internal string CompanyUrl
    {
      get { return companyUrl; }
      set { companyUrl = value; }
    }

    internal string SupportUrl
    {
      get { return supportUrl; }
      set { supportUrl = value; }
    }

    internal string SupportPhone
    {
      get { return supportPhone; }
      set { supportPhone = value; }
    }

    internal bool CcPrideTiaOnSendLog
    {
      get { return ccPrideTiaOnSendLog; }
      set { ccPrideTiaOnSendLog = value; }
    }


    internal string AutoCleanupStartTime
    {
      // Fixed value with no setter and no registry source.
      get { return "0:00"; }
    }


    internal string AutoCleanupEndTime
    {
      // Fixed counterpart to AutoCleanupStartTime, likewise not configurable through the registry.
      get { return "23:59"; }
    }

    /// <summary>
    /// Indicates how error reports should be handled
    /// </summary>
    internal string SendErrorReportsAutomatically
    {
      get { return sendErrorReportsAutomatically; }
      set { sendErrorReportsAutomatically = value; }
    }


    #endregion Properties

    /// <summary>
    /// Configuration.readPolicySettings creates an instance with this constructor when it is handed
    /// null, which happens on the first machine-hive read.
    /// </summary>
    public PolicySettings() { }

  }
}
