/*
 * Works out the deployment mode from the registry, using the presence of a first-run key or a
 * policy key in either hive and the Policy value under the user policy key. It also keeps a
 * per-user flag recording that first-run or policy defaults have been applied. RefreshPolicies
 * reloads Configuration's cached policy settings before raising GPChanged, so listeners can read
 * the new values.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using almeRix.Settings;

namespace almeRix.Settings
{
    /// <summary>
    /// Class to house all of the policies read from the registry
    /// </summary>
    internal class Policies
    {

        /// <summary>
        /// The numeric values match the integer stored in the Policy registry value, which
        /// GetActivePolicy casts straight to this type.
        /// </summary>
        internal enum ActivePolicy
        {
            None = 0,
            ApplyPolicies = 1,
            ApplyDefaults = 2,
            ApplyNone = 3,
            FirstRunClassic = 4
        }

        #region Events

        /// <summary>
        /// Raised by RefreshPolicies with a null sender and null arguments, so handlers get the new
        /// settings from Configuration rather than from the event.
        /// </summary>
        internal static event EventHandler GPChanged;

        #endregion Events

        /// <summary>
        /// Returns the active policy
        /// </summary>
        /// <returns>ActivePolicy</returns>
        internal static ActivePolicy GetActivePolicy()
        {
            ActivePolicy activePolicy = ActivePolicy.None;

            // A first-run key in either hive gives FirstRunClassic, but a policy key found
            // afterwards takes precedence.
            if (FirstRunKeyPresent)
                activePolicy = ActivePolicy.FirstRunClassic;

            if (PoliciesPresent)
            {
                // Presence is checked in both hives, yet the value is read only from the user key;
                // with a machine-only policy key the mode stays None or FirstRunClassic.
                RegistryKey clsid = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Policies\\PrideTia\\almeRix");

                if (clsid != null)
                    activePolicy = (ActivePolicy)Convert.ToInt32(clsid.GetValue("Policy"));
            }

            // Every call also refreshes the ApplyPolicies flag as a side effect.
            applyPolicies = (activePolicy == ActivePolicy.ApplyPolicies);
            return activePolicy;
        }


        private static bool applyPolicies;
        internal static bool ApplyPolicies
        {
            get { return applyPolicies; }
            set { applyPolicies = value; }
        }


        /// <summary>
        /// Refresh Group Policies, used when a Group Policy changed fires.
        /// </summary>
        internal static void RefreshPolicies()
        {
            // The reload comes first so GPChanged handlers already see the new values through
            // Configuration.GroupPolicySettings.
            Configuration.RefreshPolicySettings();
            if (GPChanged != null)
                GPChanged(null, null);
        }


        /// <summary>
        /// Does the current application deployment mode have a first run
        /// declaration so that policy defaults have not yet been applied?
        /// </summary>
        /// <returns>boolean</returns>
        internal static bool DoApplyPolicyDefaultsNow
        {
            get
            {
                ActivePolicy activePolicy = GetActivePolicy();

                // Example: mode ApplyDefaults with FirstRunCompleted 0 or absent gives true; once
                // the setter has stored 1 it gives false. Any other mode gives false.
                if (activePolicy == ActivePolicy.ApplyDefaults ||
                    activePolicy == ActivePolicy.FirstRunClassic)
                {
                    if (!ApplyPolicyDefaultsCompleted)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Has initial Group Policy/First Run application occurred?
        /// </summary>
        internal static bool ApplyPolicyDefaultsCompleted
        {
            get
            {
                // The flag is stored as a DWORD 1 or 0, which readBoolSetting maps to true or
                // false; an absent value reads as false.
                return Configuration.readBoolSetting(
                        Configuration.registryHive.HKCU,
                        @"\Software\PrideTia\almeRix",
                        "FirstRunCompleted");
            }

            set
            {
                setPolicyDefaultsCompleted(value ? 1 : 0);
            }
        }






        private static void setPolicyDefaultsCompleted(int value)
        {
            try
            {
                // The per-user application key is created when it does not exist yet, so the flag
                // is recorded on every profile.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\PrideTia\almeRix");
                if (key != null)
                    key.SetValue("FirstRunCompleted", value);
            }
            catch (Exception e)
            {
                // A write failure is only logged, so the flag stays unset and
                // DoApplyPolicyDefaultsNow keeps returning true on later calls.
                Util.SimpleLogger.Log("Error: " + e.Message + ".", e.StackTrace, Util.SimpleLogger.LogMessageTypes.ERROR);
            }
        }


        private static bool FirstRunKeyPresent
        {
            get
            {
                RegistryKey clsid;

                bool hasKey = false;

                try
                {
                    // Checks the machine hive first, then the user hive; any registry error is
                    // logged and counts as no key.
                    clsid = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\PrideTia\\almeRix\\FirstRun");
                    if (clsid != null)
                        return true;

                    clsid = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\PrideTia\\almeRix\\FirstRun");
                    if (clsid != null)
                        return true;

                    hasKey = false;
                }
                catch (Exception exc)
                {
                    Util.SimpleLogger.Log("Checking deployment mode: " + exc.ToString(), exc.StackTrace, Util.SimpleLogger.LogMessageTypes.ERROR);
                }

                return hasKey;
            }
        }

        private static bool PoliciesPresent
        {

            get
            {
                RegistryKey clsid;
                bool hasKey = false;

                try
                {
                    // Same two-hive check as FirstRunKeyPresent, made against the policy key.
                    clsid = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Policies\\PrideTia\\almeRix");
                    if (clsid != null)
                        return true;

                    clsid = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Policies\\PrideTia\\almeRix");
                    if (clsid != null)
                        return true;

                    hasKey = false;
                }
                catch (Exception exc)
                {
                    Util.SimpleLogger.Log("Checking deployment mode: " + exc.ToString(), exc.StackTrace, Util.SimpleLogger.LogMessageTypes.ERROR);
                }

                return hasKey;
            }
        }

    }
}
