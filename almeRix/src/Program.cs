/*
 * Holds the add-in's process-wide static state: resource lookup, file paths under the user's
 * application data folder, run flags, the activity state and a connection timestamp, plus the
 * loading of application, profile and feed-database settings. LoadProfiles points appFolderPath
 * and the two appsettings paths at a subfolder named after the current mail profile, after
 * MigrateToProfile has moved the older root-level files there. So whether LoadSettings reads the
 * root or the profile's appsettings.xml depends on whether LoadProfiles ran first. The profiles,
 * databases and error-report paths are never redirected and stay in the root folder. Each loader
 * falls back to a backup or to defaults when its file is missing or unreadable.
 */
#region Using Directives

using almeRix.UI;
using almeRix.Feeds.Subscriptions;
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Xml;
using almeRix.Settings;
using Microsoft.Win32;
using almeRix.Util;

#endregion

namespace almeRix
{
    /// <summary>
    /// App class that holds values to specify the current state of the application, access to shared
    /// system resources and access to shared expensive-to-instantiate objects.
    /// </summary>
    ///
    internal partial class App
    {
        /// <summary>
        /// Passed to every resource lookup and applied to threads by SetCurrentCultureForThread.
        /// </summary>
        internal static CultureInfo Culture;
        /// <summary>
        /// Created on the first call to GetResourceString; rmExceptions is created the same way by
        /// GetResourceExceptionString.
        /// </summary>
        internal static ResourceManager rmGlobal;
        internal static ResourceManager rmExceptions;

        internal static string AppName = "almeRix";
        internal static string AppVersion = "1.12";
        /// <summary>
        /// Built once when the type is initialised, from the AppVersion above it; a later change to
        /// AppVersion does not reach this string.
        /// </summary>
        internal static string UserAgent = String.Format("almeRix/{0} (http://www.newsreader.example/)", AppVersion);
        internal static string AppDataFolder = AppName;
        /// <summary>
        /// Ends with a backslash, so file and folder names are appended directly. LoadProfiles
        /// reassigns it to the profile subfolder.
        /// </summary>
        private static string appFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + AppDataFolder + @"\";
        /// <summary>
        /// This path and the backup path below are reassigned by LoadProfiles; those below them
        /// keep their root-folder value.
        /// </summary>
        private static string appSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + AppDataFolder + @"\appsettings.xml";
        private static string appSettingsBackupPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + AppDataFolder + @"\~appsettings.xml";
        /// <summary>
        /// Stays in the root folder, so one profiles.xml lists every mail profile.
        /// </summary>
        private static string profileSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + AppDataFolder + @"\profiles.xml";
        private static string databaseSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + AppDataFolder + @"\databases.xml";
        internal static string ErrorReportsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + AppDataFolder + @"\errorreports.xml";
        internal static string ErrorReportsBackupPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + AppDataFolder + @"\~errorreports.xml";
        internal static int MajorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
        internal static OLProcess OutlookProcess;
        internal static iVnActivityState ActivityState;
        /// <summary>
        /// Quitting is read by ExplorerColl.UpdateActivityState, which queues no work while it is
        /// set.
        /// </summary>
        internal static bool StopProcessingFeeds = false;
        internal static bool Quitting = false;
        internal static bool BalloonTemporarilyHidden = false;
        internal static long BalloonHiddenTicks = 0;
        internal static System.Net.CredentialCache MyCredentialCache = new System.Net.CredentialCache();
        /// <summary>
        /// In milliseconds; LoadSettings overwrites it from the stored startup interval in seconds.
        /// </summary>
        internal static int StartCheckingFeedsDelay = 20000;

        /// <summary>
        /// This event is raised whenever almeRix' activity state changes
        /// </summary>
        internal static event ActivityStateChangedDelegate ActivityStateChanged;

        internal static bool InstallSampleFeeds = false;
        /// <summary>
        /// Whole minutes counted from tick zero at the last ConnectionAlive assignment; -1 means
        /// never assigned, which the getter reports as Unknown.
        /// </summary>
        internal static int connectionAlive = -1;
        /// <summary>
        /// Set by LoadProfiles when profiles.xml lists the current profile with RunAlmeRix off.
        /// </summary>
        internal static bool DontRunInThisProfile = false;
        internal static bool Invalid301Behavior = false;
        internal static bool CorpDisplayed = false;

        private static AppSettings appSettings;
        private static ProfileSettings profileSettings;
        private static DatabaseSettings databaseSettings;
        private static string currentProfile;
        private static Subscriptions mySubscriptions;
        internal static UI.Options.Options optionsDialog = null;

        /// <summary>
        /// Culture is per thread, so each thread that formats text or loads resources needs this
        /// call; UI culture drives resource lookup and CurrentCulture drives number and date
        /// formatting.
        /// </summary>
        internal static void SetCurrentCultureForThread()
        {
            Thread.CurrentThread.CurrentUICulture = App.Culture;
            Thread.CurrentThread.CurrentCulture = App.Culture;
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a name the resources lack, so callers can
        /// receive null.
        /// </summary>
        internal static string GetResourceString(string name)
        {
            if (rmGlobal == null)
            {
                rmGlobal = new ResourceManager("almeRix.Resources.Global", System.Reflection.Assembly.GetExecutingAssembly());
            }
            return rmGlobal.GetString(name, App.Culture);
        }

        internal static string GetResourceExceptionString(string name)
        {
            if (rmExceptions == null)
            {
                rmExceptions = new ResourceManager("almeRix.Resources.Exceptions", System.Reflection.Assembly.GetExecutingAssembly());
            }
            return rmExceptions.GetString(name, App.Culture);
        }

        /// <summary>
        /// Getter for current network connection status
        /// </summary>
        internal static ivnConnectionState ConnectionAlive
        {
            // Compares the current minute count with the stored one: under 15 minutes gives
            // Recent, otherwise Stale. Example: stored 1000, read at 1010 gives 10, Recent; read
            // at 1020 gives 20, Stale.
            get
            {
                try
                {
                    if (connectionAlive < 0)
                    {
                        return ivnConnectionState.Unknown;
                    }
                    int now = (int)new TimeSpan(DateTime.Now.Ticks).TotalMinutes;
                    if (now - connectionAlive < 15)
                    {
                        return ivnConnectionState.Recent;
                    }
                    else
                    {
                        return ivnConnectionState.Stale;
                    }
                }
                catch (Exception err)
                {
                    return ivnConnectionState.Unknown;
                }
            }
            // The assigned value is ignored; any assignment records the current minute as the time
            // the connection was last seen alive.
            set
            {
                App.connectionAlive = (int)new TimeSpan(DateTime.Now.Ticks).TotalMinutes;
            }
        }

        /// <summary>
        /// Handlers run before ActivityState is stored, so a handler reading App.ActivityState
        /// still sees the previous state. With no subscriber the event field is null and the call
        /// throws, which is caught and logged; the new state is stored either way.
        /// </summary>
        internal static void OnActivityStateChanged(iVnActivityState newState)
        {
            // raise the ActivityStateChanged event
            try
            {
                ActivityStateChanged(null, newState);
            }
            catch (System.Exception err)
            {
                SimpleLogger.Log("Activity State event error: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            // store this value
            App.ActivityState = newState;
        }

        /// <summary>
        /// Create the folder where the application stores the file that stores app/user settings at the path 
        /// specified by Settings.AppDataFolder property (if it doesn't already exist).
        /// </summary>
        internal static void CreateAppFolder()
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(App.appFolderPath))
            {
                Directory.CreateDirectory(App.appFolderPath);
            }
        }

        /// <summary>
        /// Load the user settings from file if the file exists, other create default settings. If the user settings XML file becomes 
        /// corrupted or is manually deleted, the program will try to restore the user settings from a backup 
        /// of those settings stored in that same folder.
        /// </summary>
        internal static void LoadSettings()
        {
            // Settings come from the main file, or from the backup when the main file is missing,
            // or else from new defaults that are saved at once.
            if (!Directory.Exists(App.appFolderPath))
            {
                Directory.CreateDirectory(App.appFolderPath);
            }

            try
            {
                // Any exception here leaves appSettings null, and the finally block then tries the
                // backup and, failing that, defaults.
                if (!System.IO.File.Exists(appSettingsPath))
                {
                    if (!System.IO.File.Exists(App.appSettingsBackupPath))
                    {
                        App.appSettings = new AppSettings();
                        appSettings.SetDefaultSettings();
                        appSettings.Save();
                    }
                    else
                    {
                        // A settings object loaded from the backup is not written back to the main
                        // path here.
                        App.appSettings = AppSettingsSerializer.LoadSettings(App.appSettingsBackupPath);
                    }
                }
                else
                {
                    App.appSettings = AppSettingsSerializer.LoadSettings(App.appSettingsPath);
                }
            }
            catch (XmlException e)
            {
                App.appSettings = null;
            }
            catch (Exception e)
            {
                App.appSettings = null;
            }
            finally
            {
                // A damaged settings file is restored from the backup, when there is one.
                if (App.appSettings == null && System.IO.File.Exists(App.appSettingsBackupPath))
                {
                    try
                    {
                        App.appSettings = AppSettingsSerializer.LoadSettings(App.appSettingsBackupPath);
                    }
                    catch (Exception)
                    {
                        // a damaged backup leaves the defaults below
                    }
                }
                // If even the defaults cannot be created or saved, the wrapped exception leaves
                // the finally block and LoadSettings fails.
                if (App.appSettings == null)
                {
                    // most likely a XML Serialization error, settings become null, therefore create new objects with
                    // default settings
                    try
                    {
                        App.appSettings = new AppSettings();
                        appSettings.SetDefaultSettings();
                        appSettings.Save();
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Couldn't initialize application settings", e);
                    }
                }
            }

            // A missing balloon background also resets the startup interval to 20 seconds and
            // turns on content-and-description display unless description-only is set; none of
            // these changes is saved here.
            if (App.appSettings.BalloonBackground == null)
            {
                App.appSettings.BalloonBackground = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.SkyBlue);
                App.appSettings.Updating.StartupInterval = 20;
                if (!App.appSettings.Updating.OnlyDisplayDescription)
                {
                    App.appSettings.Updating.DisplayContentAndDescription = true;
                }
            }
            if (App.appSettings.BalloonText == null)
            {
                App.appSettings.BalloonText = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.Black);
            }

            // Example: a StartupInterval of 20 gives 20000 milliseconds, the same as the field's
            // initial value.
            App.StartCheckingFeedsDelay = App.appSettings.Updating.StartupInterval * 1000;
        }

        /// <summary>
        /// Runs once per profile: an existing profile folder means migration is done. A null
        /// profile name throws and ends up logged, with nothing moved.
        /// </summary>
        private static void MigrateToProfile()
        {
            try
            {
                App.currentProfile = MAPIUtil.GetCurrentProfile();

                if (App.currentProfile == null)
                {
                    throw new Exception(App.GetResourceExceptionString("ErrorProfileName"));
                }

                string profileFolderPath = App.appFolderPath + App.currentProfile;

                if (Directory.Exists(profileFolderPath))
                {
                    return;
                }

                Directory.CreateDirectory(profileFolderPath);

                // Files are moved only when the root still holds appsettings.xml; subfolders are
                // not touched, since GetFiles lists files only.
                if (Directory.Exists(App.appFolderPath) && File.Exists(App.appSettingsPath))
                {
                    DirectoryInfo di = new DirectoryInfo(App.appFolderPath);
                    FileInfo[] rgFiles = di.GetFiles();
                    foreach (FileInfo fi in rgFiles)
                    {
                        // Names are lowered before comparing, so profiles.xml and the two logs
                        // stay in the root whatever their case.
                        if (fi.Name.ToLower() != "profiles.xml" && fi.Name.ToLower() != "log.txt" && fi.Name.ToLower() != "log_backup.txt")
                        {
                            fi.MoveTo(profileFolderPath + @"\" + fi.Name);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                SimpleLogger.Log("Could not migrate profiles due to: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Load the user profile settings from file if the file exists, other create a default profile.
        /// </summary>
        internal static void LoadProfiles()
        {
            try
            {
                // A second call finds the profile name already in appFolderPath and returns,
                // skipping registration too. Example: profile "Home" and path ending in
                // "\almeRix\Home\" contains "\Home".
                if (App.currentProfile != null && App.appFolderPath.IndexOf(@"\" + App.currentProfile) > -1)
                {
                    SimpleLogger.Log("Loading profiles for the second time.", "App.LoadProfiles", SimpleLogger.LogMessageTypes.WARNING);
                    return;
                }
                MigrateToProfile();
                // Only the folder and the two appsettings paths move to the profile subfolder.
                App.appFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\" + AppDataFolder + @"\" + App.currentProfile + @"\";
                App.appSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\" + AppDataFolder + @"\" + App.currentProfile + @"\appsettings.xml";
                App.appSettingsBackupPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\" + AppDataFolder + @"\" + App.currentProfile + @"\~appsettings.xml";
                if (!Directory.Exists(App.appFolderPath))
                {
                    Directory.CreateDirectory(App.appFolderPath);
                }
            }
            catch (Exception err)
            {
                SimpleLogger.Log("Problem migrating profile: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            try
            {
                // Any read failure leaves profileSettings null, which the last block treats as a
                // missing file.
                App.profileSettings = ProfileSettingsSerializer.LoadSettings(App.profileSettingsPath);
            }
            catch (XmlException e)
            {
                App.profileSettings = null;
            }
            catch (Exception e)
            {
                App.profileSettings = null;
            }

            try
            {
                // A profile absent from the list leaves DontRunInThisProfile false, so the add-in
                // runs there.
                string currentProfile = MAPIUtil.GetCurrentProfile();

                if (App.profileSettings != null)
                {
                    foreach (Profile profile in profileSettings.Profiles)
                    {
                        if (profile.Name == currentProfile && !profile.RunAlmeRix)
                        {
                            DontRunInThisProfile = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                SimpleLogger.Log("Could not determine if we should run in this profile: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            if (App.profileSettings != null)
            {
                try
                {
                    // The break leaves the loop right after a removal, so at most one profile that
                    // no longer exists is dropped per call; any others go on later runs.
                    string[] rgProfiles = MAPIUtil.GetProfiles();
                    foreach (Profile profile in profileSettings.Profiles)
                    {
                        bool bFound = false;
                        foreach (string name in rgProfiles)
                        {
                            if (name == profile.Name)
                            {
                                bFound = true;
                                break;
                            }
                        }

                        if (!bFound)
                        {
                            profileSettings.Profiles.Remove(profile);
                            SimpleLogger.Log("Unregistering profile: " + profile.Name);
                            break;
                        }
                    }
                }
                catch (Exception err)
                {
                    SimpleLogger.Log("A profile was removed, but almeRix could not unregister it: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            if (App.profileSettings != null)
            {
                try
                {
                    string[] rgProfiles = MAPIUtil.GetProfiles();
                    foreach (string name in rgProfiles)
                    {
                        // bFound stays true when the name is not yet listed. The break adds at
                        // most one newly found profile per call, set to run the add-in.
                        bool bFound = true;
                        foreach (Profile profile in profileSettings.Profiles)
                        {
                            if (name == profile.Name)
                            {
                                bFound = false;
                                break;
                            }
                        }
                        if (bFound)
                        {
                            Profile newProfile = new Profile();
                            newProfile.Name = name;
                            newProfile.RunAlmeRix = true;
                            profileSettings.Profiles.Add(newProfile);
                            SimpleLogger.Log("Registering profile: " + newProfile.Name);
                            break;
                        }
                    }
                }
                catch (Exception err)
                {
                    SimpleLogger.Log("A new profile was found, but almeRix could not register it: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }

            }

            if (profileSettings != null)
            {
                try
                {
                    // Saved after both passes whether or not either changed the list.
                    profileSettings.Save();
                }
                catch (Exception err)
                {
                    SimpleLogger.Log("Could not save profile settings: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            // Rebuilt from every known profile, the first marked as default and all set to run.
            // DontRunInThisProfile stays false on this path.
            if (App.profileSettings == null)
            {
                // the profile settings XML file is missing or could not be read; create the profile settings
                // from all known profiles with the first profile as the default profile
                try
                {
                    string[] rgProfiles = MAPIUtil.GetProfiles();
                    App.profileSettings = new ProfileSettings();

                    for (int i = 0; i < rgProfiles.Length; i++)
                    {
                        Profile profile = new Profile();
                        profile.Name = rgProfiles[i];

                        if (i == 0)
                        {
                            profile.IsDefault = true;
                        }
                        else
                        {
                            profile.IsDefault = false;
                        }
                        profile.RunAlmeRix = true;
                        profileSettings.Profiles.Add(profile);
                    }
                    profileSettings.Save();
                }
                catch (Exception e)
                {
                    throw new Exception("Couldn't initialize profile settings", e);
                }
            }
        }

        internal static void LoadFeedDatabaseSettings()
        {
            try
            {
                // Failures leave null, replaced below by an empty DatabaseSettings.
                App.databaseSettings = DatabaseSettingsSerializer.LoadSettings(App.databaseSettingsPath);
            }
            catch (XmlException e)
            {
                App.databaseSettings = null;
            }
            catch (Exception e)
            {
                App.databaseSettings = null;
            }

            if (App.databaseSettings == null)
            {
                App.databaseSettings = new DatabaseSettings();
            }

            try
            {
                // A non-null name from ReadCustomDatabase adds a custom database entry, replacing
                // any entry with the same name, and the settings are saved.
                string name = ReadCustomDatabase("Name");
                if (name != null)
                {
                    Database newDb = null;

                    for (int i = 0; i < App.databaseSettings.Databases.Count; i++)
                    {
                        newDb = (Database)DatabaseSettings.Databases[i];
                        if (newDb.Name == name)
                        {
                            DatabaseSettings.Databases.Remove(newDb);
                            break;
                        }
                    }

                    newDb = new Database();
                    newDb.Name = name;
                    newDb.Location = ReadCustomDatabase("Location");
                    newDb.BackupLocation = ReadCustomDatabase("Backup location");

                    try
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any case and gives false
                        // for null; other text throws, which is caught and also skips the
                        // UseOnlyCustomDatabases read.
                        newDb.IsDefault = Convert.ToBoolean(ReadCustomDatabase("isDefault"));

                        // Only one entry should be the default, so every other name loses the
                        // flag.
                        if (newDb.IsDefault)
                        {
                            foreach (Database db in App.databaseSettings.Databases)
                            {
                                if (newDb.Name != db.Name)
                                {
                                    db.IsDefault = false;
                                }
                            }
                        }

                        App.databaseSettings.DisablealmeRixDatabase = Convert.ToBoolean(ReadCustomDatabase("UseOnlyCustomDatabases"));
                    }
                    catch
                    {
                        // this exception will be thrown if the boolean settings specified by the administrator aren't set properly (non-fatal)
                    }

                    App.databaseSettings.Databases.Add(newDb);

                    App.databaseSettings.Save();
                }
            }
            catch (Exception e)
            {
                // The original exception is not kept; callers get only the resource message.
                throw new Exception(App.GetResourceExceptionString("ErrorCustomDbSettings"));
            }

            try
            {
                // With the built-in database disabled, the first entry bearing its name is removed
                // and the settings saved.
                if (App.databaseSettings.DisablealmeRixDatabase)
                {
                    for (int i = 0; i < App.databaseSettings.Databases.Count; i++)
                    {
                        Database db = (Database)App.databaseSettings.Databases[i];
                        if (db.Name == "almeRix Online Feeds Database")
                        {
                            DatabaseSettings.Databases.Remove(db);
                            App.databaseSettings.Save();
                            break;
                        }
                    }
                }
                else
                {
                    bool bFound = false;
                    int count = 0;
                    // Walks backwards so a removal does not shift entries not yet visited. The
                    // first match found, the one furthest down the list, is kept and earlier
                    // duplicates are removed. Example: matches at 1 and 4 keep 4 and remove 1.
                    for (int i = App.databaseSettings.Databases.Count - 1; i >= 0; i--)
                    {
                        Database db = (Database)App.databaseSettings.Databases[i];
                        if (db.Name == "almeRix Online Feeds Database")
                        {
                            bFound = true;
                            count++;
                            if (count > 1)
                            {
                                DatabaseSettings.Databases.Remove(db);
                            }
                        }
                    }

                    // Saved even when no duplicate was removed.
                    App.databaseSettings.Save();

                    if (!bFound)
                    {
                        // Added as the default when absent; the IsDefault flags of other entries
                        // are left as they are.
                        Database db = new Database();
                        db.Name = "almeRix Online Feeds Database";
                        db.IsDefault = true;
                        db.Location = "http://www.feedsearch.example/feed_search.asp";
                        db.BackupLocation = "http://www.newsreader.example/dBase/feeds/feed_search.asp";
                        App.databaseSettings.Databases.Add(db);
                        App.databaseSettings.Save();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(App.GetResourceExceptionString("ErrorCustomDbSettings"));
            }
        }
    }
}
