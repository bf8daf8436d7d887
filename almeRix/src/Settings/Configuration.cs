/*
 * Reads the application's deployment settings from the registry into a PolicySettings object,
 * first from HKEY_LOCAL_MACHINE and then from HKEY_CURRENT_USER, so per-user values are written
 * over machine-wide ones field by field. PolicyType picks the base key: a first-run key under
 * Software or the policy key under Software\Policies. Once any load has run, both getters hand
 * back one cached object. The typed readers turn registry objects into bool, int or string,
 * falling back to false, 0 or null when conversion throws.
 */
using System;


namespace almeRix.Settings
{
  internal class Configuration 
  {

    internal Configuration() { }

    /// <summary>
    /// After a load both fields point to the same instance, because loadPolicySettings passes
    /// allUsersSettings into the user read, which fills and returns that object.
    /// </summary>
    private static PolicySettings allUsersSettings;
    private static PolicySettings combinedSettings;

    #region FirstRun Policies

    /// <summary>
    /// Retrieve the desired settings for initial local configuration
    /// </summary>
    internal static PolicySettings FirstRunSettings
    {
      get 
      {
        // The cache is shared with GroupPolicySettings, so after any load this returns whatever
        // was read last, even if it was read with the group policy key.
        if (combinedSettings != null)
        {
          return combinedSettings;
        }
        else
        {
          return GetFirstRunSettings();
        }
      }
    }

    /// <summary>
    /// Retrieve the desired settings for initial local configuration
    /// </summary>
    /// <returns>A class containing all valid policenies and settings</returns>
    private static PolicySettings GetFirstRunSettings()
    {
      return loadPolicySettings(PolicyType.FirstRunClassic);
    }
    #endregion

    #region Group Policies
    /// <summary>
    /// Refresh the policy
    /// </summary>
    internal static PolicySettings GroupPolicySettings
    {
      get 
      {
        // Once any load has run this no longer touches the registry; only RefreshPolicySettings
        // forces a reread.
        if (combinedSettings != null)
        {
          return combinedSettings;
        }
        else
        {
          return RefreshPolicySettings();
        }
      }
    }

    /// <summary>
    /// Refresh the policy
    /// </summary>
    internal static PolicySettings RefreshPolicySettings()
    {
      // Rereads both hives with the policy key and replaces the cached object that both getters
      // return.
      return loadPolicySettings(PolicyType.GroupPolicy);
    }
    #endregion

    /// <summary>
    /// Load settings from registry (all users, then current user)
    /// </summary>
    private static PolicySettings loadPolicySettings(PolicyType p)
    {
      // Machine values are read first so the user read that follows can overwrite them; swapping
      // the two lines would let machine values win.
      allUsersSettings = readPolicySettings(registryHive.HKLM, allUsersSettings, p);
      combinedSettings = readPolicySettings(registryHive.HKCU, allUsersSettings, p);
      return combinedSettings;
    }
   
    /// <summary>
    /// Read policy/settings from Registry
    /// </summary>
    /// <returns>A class containing all valid policenies and settings</returns>
    private static PolicySettings readPolicySettings(registryHive hive, PolicySettings settings, PolicyType policyType)
    {

      // A null input only happens on the first machine read; every later read updates the existing
      // object in place.
      if (settings == null)
        settings = new PolicySettings();

      try
      {

        string policyBaseKey = (policyType == PolicyType.FirstRunClassic) ? "Software\\PrideTia\\almeRix\\FirstRun" : "Software\\Policies\\PrideTia\\almeRix";
        switch (hive)
        {
          case registryHive.HKLM:
            Microsoft.Win32.RegistryKey clsid1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(policyBaseKey);
            // When the key is absent in this hive the object comes back untouched, so a
            // machine-only configuration keeps its machine values instead of being reset by the
            // user read.
            if (clsid1 == null) return settings;
            break;

          case registryHive.HKCU:
            Microsoft.Win32.RegistryKey clsid2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(policyBaseKey);
            if (clsid2 == null) return settings;
            break;
          default:
            break;
        }

        // Every property is assigned on each read, so a value missing from this hive converts to
        // false, 0 or an empty string and replaces what the previous hive supplied.
        settings.Policy = readIntegerSetting(hive, policyBaseKey, "Policy");
        settings.ActivationKey = readStringSetting(hive, policyBaseKey, "activationKey");
        settings.AlternativeSampleFeedsUrl = readStringSetting(hive, policyBaseKey, "alternativeSampleFeedsURL");
        settings.AutoCleanupBySchedule = readBoolSetting(hive, policyBaseKey, "autoCleanupBySchedule");
        settings.AutoCleanupEnabled = readBoolSetting(hive, policyBaseKey, "autoCleanupEnabled");
        settings.AutoCleanupItemAge = readIntegerSetting(hive, policyBaseKey, "autoCleanupItemAge");
        settings.AutoCleanupItemAgeUnit = readStringSetting(hive, policyBaseKey, "autoCleanupItemAgeUnit");
        settings.AutoCleanupScheduleInterval = readStringSetting(hive, policyBaseKey, "autoCleanupScheduleInterval");
        settings.AutoCleanupUsePubDate = readBoolSetting(hive, policyBaseKey, "autoCleanupUsePubDate");
        settings.CcPrideTiaOnSendLog = readBoolSetting(hive, policyBaseKey, "CcPrideTiaOnSendLog");
        settings.ConnectionAlwaysOn = readBoolSetting(hive, policyBaseKey, "connectionAlwaysOn");
        settings.DisableLicensingDialog = readBoolSetting(hive, policyBaseKey, "disableLicensingDialog");
        settings.DownloadFullHtml = readBoolSetting(hive, policyBaseKey, "downloadFullHTML");
        settings.DownloadFullHtmlNotAllowed = readBoolSetting(hive, policyBaseKey, "downloadFullHTMLNotAllowed");
        settings.FolderMode = readStringSetting(hive, policyBaseKey, "folderMode");
        settings.HomeFolder = readStringSetting(hive, policyBaseKey, "homeFolder");
        settings.InstallSampleFeeds = readBoolSetting(hive, policyBaseKey, "installSampleFeeds");
        settings.ProxyAuthenticationMode = readStringSetting(hive, policyBaseKey, "proxyAuthenticationMode");
        settings.ProxyBypassOnLocal = readBoolSetting(hive, policyBaseKey, "proxyBypassOnLocal");
        settings.ProxyCredentialsDomain = readStringSetting(hive, policyBaseKey, "proxyCredentialsDomain");
        settings.ProxyCredentialsPassword = readStringSetting(hive, policyBaseKey, "proxyCredentialsPassword");
        settings.ProxyCredentialsUsername = readStringSetting(hive, policyBaseKey, "proxyCredentialsUsername");
        settings.ProxyEnabled = readBoolSetting(hive, policyBaseKey, "proxyEnabled");
        settings.ProxyPort = readIntegerSetting(hive, policyBaseKey, "proxyPort");
        settings.ProxyServer = readStringSetting(hive, policyBaseKey, "proxyServer");
        settings.ProxyUseIeSettings = readBoolSetting(hive, policyBaseKey, "proxyUseIESettings ");
        settings.RoamingProfile = readBoolSetting(hive, policyBaseKey, "roamingProfile");
        settings.SchedulerInterval = readIntegerSetting(hive, policyBaseKey, "schedulerInterval");
        settings.SchedulerRunOnStartup = readBoolSetting(hive, policyBaseKey, "schedulerRunOnStartup");
        settings.ShowLicense = readBoolSetting(hive, policyBaseKey, "showLicense");
        settings.ShowWelcomeWizard = readBoolSetting(hive, policyBaseKey, "showWelcomeWizard");
        settings.SupportEmail = readStringSetting(hive, policyBaseKey, "supportEmail");
        settings.CompanyUrl = readStringSetting(hive, policyBaseKey, "companyURL");
        settings.SupportUrl = readStringSetting(hive, policyBaseKey, "supportURL");
        settings.SupportPhone = readStringSetting(hive, policyBaseKey, "supportPhone");
        settings.UseExchange = readBoolSetting(hive, policyBaseKey, "useExchange");


      }

      catch (Exception e)
      {
        // A failure partway through is logged and the partly filled object is still returned.
        Util.SimpleLogger.Log("Error: " + e.Message + ".", e.StackTrace, Util.SimpleLogger.LogMessageTypes.ERROR);
      }

      return settings;
    }

    /// <summary>
    /// Conversion goes through Convert.ToBoolean: a DWORD 1 or a string "True" gives true, a
    /// missing value gives false, and a string "1" throws and falls back to false.
    /// </summary>
    internal static bool readBoolSetting(registryHive hive, string key, string value)
    {

      bool retValue;
      try
      {
        retValue = Convert.ToBoolean(readSetting(hive, key, value));
      }
      catch
      {
        retValue = false;
      }
      return retValue;
    }

    private static int readIntegerSetting(registryHive hive, string key, string value)
    {

      int retValue;
      try
      {
        // A DWORD or a numeric string such as "8080" converts to 8080; a missing value gives 0,
        // and a non-numeric string throws and also ends as 0.
        retValue = Convert.ToInt32(readSetting(hive, key, value));
      }
      catch
      {
        retValue = 0;
      }
      return retValue;
    }

    private static string readStringSetting(registryHive hive, string key, string value)
    {

      string retValue;
      try
      {
        // Any value type is turned into text, so a DWORD 5 becomes "5"; a missing value comes back
        // as an empty string, not null, so the null fallback is reached only when conversion
        // throws.
        retValue = Convert.ToString(readSetting(hive, key, value));
      }
      catch
      {
        retValue = null;
      }
      return retValue;
    }

    private static object readSetting(registryHive hive, string key, string value)
    {
      try


      {
        // An empty or null value name returns null at once instead of reading the key's default
        // value.
        if (string.IsNullOrEmpty(value))
          return null;
        object retVal = null;
        Microsoft.Win32.RegistryKey clsid1 = null;
        // The key is reopened on every call, so each typed read touches the registry; a hive
        // outside the two cases leaves the key null and yields null.
        switch (hive)
        {
          case registryHive.HKLM:
            clsid1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key);
            break;

          case registryHive.HKCU:
            clsid1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key);
            break;
        }

        if (clsid1 != null)
          retVal = clsid1.GetValue(value);

        return retVal;
      }
      catch (Exception e)
      {
        // Access errors are logged and reported as a missing value, which the typed readers turn
        // into their defaults.
        Util.SimpleLogger.Log("Error reading firstrun registry setting: " + e.ToString());
      }

      return null;
    }


    /// <summary>
    /// Selects Registry.LocalMachine or Registry.CurrentUser in the readers.
    /// </summary>
    internal enum registryHive
    {
      HKLM,
      HKCU
    }

    /// <summary>
    /// Decides which base key readPolicySettings reads from.
    /// </summary>
    internal enum PolicyType
    {
      FirstRunClassic,
      GroupPolicy
    }
    
  }
}
