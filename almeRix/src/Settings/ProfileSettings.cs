/*
 * Keeps a list of profiles, each a name with a default flag and a run flag, and writes it as XML
 * to a file in the user's application data folder. Save first copies the existing file to a
 * backup, then deletes the file and writes it fresh. If writing fails, Save copies the backup back
 * over the file. Save returns normally whether or not the write worked, and any failure shows only
 * in the log.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using almeRix.Util;

namespace almeRix.Settings
{
    [ComVisible(false)]
    [XmlRootAttribute(ElementName = "profileSettings")]
    public class ProfileSettings
    {
        /// <summary>
        /// The lock is static, so every instance in the process shares it, and two saves cannot
        /// interleave their copy, delete and write steps.
        /// </summary>
        private static Object padlock = new Object();
        /// <summary>
        /// The path is built by joining strings with a backslash under the folder named by
        /// App.AppDataFolder.
        /// </summary>
        private string profileSettingsPath = Environment.GetFolderPath(
                                        Environment.SpecialFolder.ApplicationData) + "\\"
                                         + App.AppDataFolder + "\\profiles.xml";
        /// <summary>
        /// The backup has its own file name, so copying to it never overwrites profiles.xml.
        /// </summary>
        private string profileSettingsBackupPath = Environment.GetFolderPath(
                                        Environment.SpecialFolder.ApplicationData) + "\\"
                                        + App.AppDataFolder + "\\~profilesettings.xml";
        /// <summary>
        /// typeof(Profile) tells XmlSerializer what type the untyped ArrayList entries have.
        /// Entries of any other type fall outside this mapping.
        /// </summary>
        [XmlArrayAttribute("Profiles")]//This renames the list of profiles as "Profiles"
        [XmlArrayItemAttribute("profile",typeof(Profile))]//This renames the entries in the list as "profile"                                        
        public ArrayList Profiles;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Starting with an empty list
        /// means a new instance never has a null Profiles.
        /// </summary>
        public ProfileSettings()
        {
            this.Profiles = new ArrayList();
        }

        /// <summary>
        /// Serializes our profileSettings class to an xml file
        /// </summary>
        public void Save()
        {
            //we will only restore the backup if the current profiles.xml cannot be saved
            bool saveOK = false;
            lock (padlock)
            {
                //only try and make a backup if there is a current settings file
                if (File.Exists(this.profileSettingsPath))
                {
                    // A failed copy is ignored and the save goes ahead. Any backup left from an
                    // earlier run stays in place.
                    try
                    {
                        File.Copy(this.profileSettingsPath, this.profileSettingsBackupPath, true);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    if (File.Exists(this.profileSettingsPath))
                    {
                        // Deleting before writing means a failed PersistSettings can leave
                        // profiles.xml missing or partial, which is why the restore step below
                        // exists.
                        File.Delete(this.profileSettingsPath);
                    }
                    ProfileSettingsSerializer.PersistSettings(this, this.profileSettingsPath);
                    try
                    {
                        // The backup is removed only once the new file exists. A failure to delete
                        // it is logged but still counts as a successful save, because it is caught
                        // by this inner block.
                        if (File.Exists(this.profileSettingsPath) &&
                                File.Exists(this.profileSettingsBackupPath))
                        {
                           File.Delete(this.profileSettingsBackupPath);
                        }
                    }
                    catch (Exception ex1) 
                    {
                        SimpleLogger.Log("Could not delete profileSettings backup file "
                                + this.profileSettingsBackupPath + "due to: " + ex1.Message
                                , ex1.StackTrace
                                , SimpleLogger.LogMessageTypes.ERROR);
                    }
                    //if we get this far then all file handling was successful
                    saveOK = true;
                }
                catch (Exception)
                {
                    //we will only restore it if the serialization completely failed
                    saveOK = false;
                }

                // Example: the delete succeeded, then PersistSettings threw. saveOK is false, so
                // the backup taken earlier is copied back and then removed.
                if (!saveOK)
                {
                    try
                    {
                        // A partly written profiles.xml is replaced by the backup.
                        if (File.Exists(this.profileSettingsBackupPath))
                        {
                            File.Copy(this.profileSettingsBackupPath,
                                      this.profileSettingsPath, true);
                            File.Delete(this.profileSettingsBackupPath);
                            SimpleLogger.Log("Settings backup was restored.", "SubscriptionMgr.SubscribeFeed", SimpleLogger.LogMessageTypes.INFO);
                        }
                        else
                        {
                            // With no backup, profiles.xml may now be absent, since it was deleted
                            // before the write.
                            SimpleLogger.Log("Settings file not found. Subscriptions not restored.", "SubscriptionMgr.SubscribeFeed", SimpleLogger.LogMessageTypes.INFO);
                        }
                    }
                    catch (Exception ex) 
                    {
                        // Errors here are logged and not rethrown, so the caller never sees that
                        // the settings may be lost.
                        SimpleLogger.Log("Errors occurred while saving settings and a backup could not be restored."
                            + this.profileSettingsPath + "due to: " + ex.Message
                            , ex.StackTrace
                            , SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Describes one profile entry. Each property maps to its own XML element, and a missing
    /// element leaves Name null or a flag false after loading.
    /// </summary>
    [ComVisible(false)]
    public class Profile
    {
        private string name;
        private bool isDefault;
        private bool runAlmeRix;

        public Profile()
        {
        }
        [XmlElementAttribute("name")]
        public string Name
        {
            set { name = value; }
            get { return name; }
        }
        [XmlElementAttribute("isDefault")]
        public bool IsDefault
        {
            set { isDefault = value; }
            get { return isDefault; }
        }
        [XmlElementAttribute("runAlmeRix")]
        public bool RunAlmeRix
        {
            set { runAlmeRix = value; }
            get { return runAlmeRix; }
        }

    }

}
