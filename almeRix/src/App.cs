#region Using Directives

using almeRix.UI;
using almeRix.Feeds.Subscriptions;
using System;
using System.IO;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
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
	partial class App
	{
        private static int frogger;
        internal static bool frog;
        internal static bool bork;
        private static bool borked = false;

		internal static bool Borked
		{
			get
			{
		        if (App.bork)
		        {
		            int ms = (int)DateTime.Now.ToOADate() - Settings.Updating.LastUpdated;
		            if (ms == 0)
		            {
		                // still on the same day as the last recorded date
		                return true;
		            }
		        }


		        if (App.borked)
		        {
		            return true;
		        }

		        return false;
		    }
			set
			{
		        if (App.bork && !App.borked)
		        {
		            Settings.Updating.LastUpdated = (int)DateTime.Now.ToOADate();
		        }
		        App.borked = value;
			}
		}

		internal static int Frogger
		{
			get
			{
		        DateTime dtInstalled = DateTime.MinValue;
		        try
		        {
		            if ((App.frogger >= 0) && (App.frogger < 31))
		            {
		                App.bork = false;
		                return App.frogger;
		            }

                    string strInstallDate = Activation.ReadInstallDate();              

		            if (strInstallDate != null)
		            {
		                dtInstalled = Convert.ToDateTime(EncDec.Decrypt(strInstallDate, ""));
		            }
		        }
		        catch (Exception err)
		        {
		            SimpleLogger.Log("Error reading date: " + err.Message, "App", SimpleLogger.LogMessageTypes.ERROR);
		        }

		        if (dtInstalled == DateTime.MinValue)
		        {
		            App.frogger = 31;
		            App.bork = true;
		        }
		        else
		        {
		            App.frogger = Convert.ToInt32((int)DateTime.Now.ToOADate() - (int)dtInstalled.ToOADate());
		        }


		        if (App.frogger > 30)
		        {
		            App.frogger = 31;
		        }


		        if (App.frogger < 0)
		        {
		            App.frogger = 31;
		        }


		        if ((App.frogger >= 0) && (App.frogger < 31))
		        {
		            App.bork = false;
		        }
		        else
		        {
		            App.bork = true;
		        }

		        return App.frogger;
			}
			set { App.frogger = value; }
		}

        /// <summary>
        /// Shows the welcome wizard unless it has already been completed.
        /// </summary>
        internal static void Welcome()
        {
            try
            {
                if (Settings.Welcome)
                {
                    return;
                }

                UI.WelcomeWizard.WizWelcome wizard = new UI.WelcomeWizard.WizWelcome();
                DialogResult result = wizard.ShowDialog();

                if (result == DialogResult.OK)
                {
                    Settings.Welcome = true;
                }
                else
                {
                    App.LoadSettings();
                    Settings.Welcome = false;
                    App.OutlookProcess.HideCommandBar();
                    SimpleLogger.Log("Welcome Wizard cancelled", "App.Welcome", SimpleLogger.LogMessageTypes.INFO);
                }

                Settings.Save();
            }
            catch (System.Threading.ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (Exception)
            {
                // ignore
            }
        }

		/// <summary>
		/// The initialization method that checks activation, loads subscriptions, plugins and custom feed database settings
		/// and shows the system notification icon.
		/// </summary>
        internal static void Initialize()
        {
            // check to see if we're activated
            CheckFrog();

            App.Culture = CultureInfo.CurrentCulture;

            InitializeMySubscriptions();

            // load plugins AFTER we know that our subscriptions have successfully loaded/been created... ok?
            try
            {
                Plugins.Initialize();
            }
            catch (System.Exception err)
            {
                SimpleLogger.Log("Could not load plugins due to: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            // load custom feed database settings (if set)
            try
            {
                App.LoadFeedDatabaseSettings();
            }
            catch (Exception e)
            {
                SimpleLogger.Log("Error reading custom database settings: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            // start the UI controller
            try
            {
                if (Settings.ShowTaskbarIcon)
                {
                    UI.TrayIcon.Show();
                }
            }
            catch (System.Exception err)
            {
                SimpleLogger.Log("Could not show system notification icon: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }            
        }

        private static int CheckFrog()
        {
            // we're going to check one or more values and throw a flag if they don't match what we know
            // to be the activation algorithm

            App.frog = true;
            App.bork = true;
            Frogger = 99; // this could cause a race condition issue with getSubscribeForm, but that's OK. The code in the Frogger getter
            // automatically reconciles this value to something more appropriate.

            try
            {
                // get our usual values
                string keyFile = Activation.ReadKeyFile();
                string checkB = Activation.CheckB();
                string checkA = Activation.CheckA();
                string appInfo = Settings.ActivationInfo;

                if ((keyFile == null) && (appInfo != null) && (checkB != null))
                {
                    // user is missing the key.txt file but has appInfo and a checkB value; the key file is put back.
                    Activation.SaveKey(Settings.AppFolderRoot + "key.txt");

                    keyFile = Activation.ReadKeyFile();
                }

                if (keyFile != null)
                {
                    if ((checkB != null) || (checkA != null))
                    {
                        if ((appInfo != null) && (appInfo != "") && almeRix.Util.Utility.MD5Hash(keyFile) == checkB && checkB == almeRix.Util.Utility.MD5Hash(appInfo))
                        {
                            // key.txt, appInfo and checkB match; update the stored activation info if a new version was installed
                            int oldFrogger = Frogger;

                            ActivationInfo ai = null;
                            ai = Activation.GetActivationInfoFromSettings();

                            if (ai != null)
                            {
                                string installedVersion = ai.InstalledVersion;
                                string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                                if (ai.Activated)
                                {
                                    Frogger = 0;
                                    App.bork = false;

                                    if (installedVersion != currentVersion)
                                    {
                                        // new version has been installed, update profile and appInfo as needed...                                    
                                        ai.InstalledVersion = currentVersion;
                                        Settings.ActivationInfo = Activation.MakeEncryptedBase64StringFromActivationInfo(ai);
                                        Settings.Save();
                                        Activation.Save(Settings.ActivationInfo);
                                        Activation.SaveKey(Settings.AppFolderRoot +"key.txt");
                                        Activation.SaveInstallDate(EncDec.Encrypt(ai.InstallDate.ToShortDateString(), "ENCRYPTION-KEY-PLACEHOLDER"));
                                    }
                                }
                            }
                            return 31;
                        }
                    }
                }

                if (((keyFile == null) && (appInfo == null)) || (checkA != null))
                {
                    // the activation info is recreated from what we know
                    DateTime dtInstalled = DateTime.MinValue;

                    // key.txt and appInfo are missing but there is a checkB value: restore the stored install date
                    if ((keyFile == null) && (appInfo == null) && (checkB != null))
                    {                        
                        string chkValue = Activation.ReadInstallDate();
                        if (chkValue != null)
                        {
                            chkValue = EncDec.Decrypt(chkValue, "");
                        }
                        try
                        {
                            dtInstalled = Convert.ToDateTime(chkValue);
                        }
                        catch
                        {
                            dtInstalled = DateTime.Now;
                        }                       
                    }

                    // key.txt, appInfo and checkA all exist: both must match checkA
                    if ((keyFile != null) && (appInfo != null) && (checkA != null))
                    {
                        if (almeRix.Util.Utility.MD5Hash(appInfo) != checkA)
                        {
                            return 0;
                        }
                        if (almeRix.Util.Utility.MD5Hash(keyFile) != checkA)
                        {
                            return 0;
                        }

                        dtInstalled = DateTime.Now;
                    }

                    // if they don't have anything and there's no checkA, it's likely a new install.
                    if ((keyFile == null) && (appInfo == null) && (checkB == null) && (checkA == null))
                    {
                        dtInstalled = DateTime.Now;
                    }
                    
                    genAI(dtInstalled);
                    return 0;
                }

                
                // if we have a key.txt and checkB from the OLD algorithm, save key.txt as appInfo as well.
                if ((keyFile != null) && (checkB != null))
                {
                    if (almeRix.Util.Utility.MD5Hash(keyFile) == checkB)
                    {
                        Settings.ActivationInfo = keyFile;
                        Settings.Save();
                        int test = Frogger;
                        return 99;
                    }
                }

                return 30;
            }
            catch (System.Exception err)
            {
                SimpleLogger.Log("Licensing or activation error.", "almeRix", SimpleLogger.LogMessageTypes.ERROR);
            }
            return 0;
        }

        private static int genAI(DateTime installDT)
        {
            // update checkA and recreate appinfo as needed                
            ActivationInfo newAI = new ActivationInfo();
            newAI.Activated = false;
            newAI.Paid = false;
            newAI.InstalledVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            newAI.InstallDate = installDT;
            Settings.ActivationInfo = Activation.MakeEncryptedBase64StringFromActivationInfo(newAI);
            Settings.Save();
            Activation.Save(Settings.ActivationInfo);
            Activation.SaveKey(Settings.AppFolderRoot + "key.txt");
            Activation.SaveInstallDate(EncDec.Encrypt(installDT.ToShortDateString(), "ENCRYPTION-KEY-PLACEHOLDER"));
            frogger = 99;
            int testAgain = Frogger;
            return testAgain;
        }


        /// <summary>
        /// Get reference to the user settings at the time of its invocation.
        /// </summary>
        internal static void ReloadSettings()
        {
            App.appSettings = AppSettingsSerializer.LoadSettings(App.appSettingsPath);
        }

        /// <summary>
        /// Getter for AppSettings
        /// </summary>
        internal static AppSettings Settings
        {
            get
            {
                return App.appSettings;
            }
        }

        /// <summary>
        /// The same settings under the name the Twitter options and controls use
        /// </summary>
        internal static AppSettings Preferences
        {
            get
            {
                return App.appSettings;
            }
        }

        /// <summary>
        /// Getter for ProfileSettings
        /// </summary>
        internal static ProfileSettings ProfileSettings
        {
            get
            {
                return App.profileSettings;
            }
        }

        internal static DatabaseSettings DatabaseSettings
        {
            get
            {
                return App.databaseSettings;
            }
        }

        /// <summary>
        /// Getter for MySubscriptions
        /// </summary>
        internal static Subscriptions MySubscriptions
        {
            get
            {
                return App.mySubscriptions;
            }
        }

        /// <summary>
        /// Get reference to the subscriptions collection at the time of its invocation.
        /// </summary>
        private static void InitializeMySubscriptions()
        {
            if (File.Exists(App.appSettings.AppFolderPath + App.appSettings.SubscribedFeedsFileName))
            {
                try
                {
                    App.mySubscriptions = SubscriptionSerialization.LoadSubscriptions(App.appSettings.AppFolderPath + App.appSettings.SubscribedFeedsFileName);
                    SimpleLogger.Log("Subscriptions loaded from 'feeds.xml'", "Settings.Initialize", SimpleLogger.LogMessageTypes.INFO);
                }
                catch (Exception err)
                {
                    SimpleLogger.Log("Couldn't load MySubscriptions (feeds.xml) due to: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            if (App.mySubscriptions == null
                && File.Exists(App.appSettings.AppFolderPath + App.appSettings.SubscribedFeedsBackupFileName))
            {
                try
                {
                    // we have to restore our back-up...
                    App.mySubscriptions = SubscriptionSerialization.LoadSubscriptions(App.appSettings.AppFolderPath + App.appSettings.SubscribedFeedsBackupFileName);
                    SimpleLogger.Log("Restored MySubscriptions from backup", "Settings.Initialize", SimpleLogger.LogMessageTypes.INFO);
                    string msg = App.GetResourceString("UsingBackup");
                    MessageBox.Show(msg, "Subscriptions restored", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // do nothing
                }
                catch (Exception err)
                {
                    SimpleLogger.Log("Couldn't load MySubscriptions backup (feeds_backup.xml) due to: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            if (App.mySubscriptions == null)
            {
                try
                {
                    App.mySubscriptions = new Subscriptions();
                    SimpleLogger.Log("New subscriptions object created.", "Settings.Initialize", SimpleLogger.LogMessageTypes.INFO);
                }
                catch (Exception err)
                {
                    SimpleLogger.Log("Couldn't create new subscriptions object due to: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            if (!Settings.UpgradedFeedsTo112)
            {
                Settings.ShowTaskbarIcon = true;

                Settings.Updating.DupMatchTitle = true;
                Settings.Updating.DupMatchLink = true;
                Settings.Updating.DupMatchDescription = false;
                Settings.Updating.DupMatchDifference = true;

                bool bProblem = false;

                foreach (Feed feed in App.mySubscriptions.Feeds)
                {
                    try
                    {
                        feed.CheckTitle = true;
                        feed.CheckGuid = true;
                        feed.CompareStrict = true;

                        if (File.Exists(Settings.AppFolderPath + Utility.MakeLegalFileName(feed.Channel.Title) + ".dat"))
                        {
                            File.Move(Settings.AppFolderPath + Utility.MakeLegalFileName(feed.Channel.Title) + ".dat",
                                Settings.AppFolderPath + Utility.MakeLegalFileName(feed.Key) + ".dat");
                        }
                    }
                    catch (Exception e)
                    {
                        bProblem = true;
                    }
                }

                if (!bProblem)
                {
                    Settings.UpgradedFeedsTo112 = true;
                }
            }

            try
            {
                App.mySubscriptions.Save();
            }
            catch (Exception err)
            {
                SimpleLogger.Log("Couldn't save MySubscriptions to feeds.xml due to: " + err.Message, err.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        internal static string LibraryPath()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            return Path.GetDirectoryName(a.Location) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Reads key=value pairs from the 'Database' key under HKCU (typically the result of a Group Policy Object)
        /// that specify a custom database to be used in place of or in conjunction with the almeRix database.
        /// </summary>
        /// <param name="valueName">a string that represents the name of the key (e.g., 'Name')</param>
        /// <returns>a string that represents the key's value (e.g., 'Custom Actuality Database')</returns>
        internal static string ReadCustomDatabase(string valueName)
        {
            object valueObj = null;

            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\PrideTia\Database");
                if (key != null)
                {
                    valueObj = key.GetValue(valueName);
                }

                if (valueObj != null)
                {
                    return valueObj.ToString();
                }
            }
            catch (Exception e)
            {
                SimpleLogger.Log("Error: " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            return null;
        }
    }
}
