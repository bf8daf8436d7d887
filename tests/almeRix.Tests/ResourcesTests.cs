/*
 * Checks App's settings and resource handling. Settings loaded into an empty folder write defaults
 * that survive a save and reload, and a damaged settings file is restored from its backup.
 * Resource strings take their format arguments, and the library path is the assembly's folder,
 * with the install files in the build output. The settings test points XDG_CONFIG_HOME and App's
 * private path fields at a temp folder and restores all of them in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using almeRix.Util;
using Xunit;

namespace almeRix.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void LoadSettingsOnFreshFolderWritesDefaultsThatReadBack()
        {
            string root = Path.Combine(Path.GetTempPath(), "almeRix-res-" + Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // App's private path fields and cached settings, saved so that finally can put them
            // back for later tests.
            FieldInfo[] fields = new[] { "appFolderPath", "appSettingsPath", "appSettingsBackupPath", "appSettings" }
                .Select(n => typeof(App).GetField(n, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();
            object[] oldValues = fields.Select(f => f.GetValue(null)).ToArray();
            try
            {
                // AppSettings saves beside ApplicationData (XDG_CONFIG_HOME under Mono); App reads the same folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
                // Built the same way App builds its folder: ApplicationData, the app folder name
                // and the current profile.
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\" + App.AppDataFolder + @"\" + MAPIUtil.GetCurrentProfile() + @"\";
                fields[0].SetValue(null, folder);
                fields[1].SetValue(null, folder + "appsettings.xml");
                fields[2].SetValue(null, folder + "~appsettings.xml");

                App.LoadSettings();
                Assert.True(File.Exists(folder + "appsettings.xml"));
                Assert.Equal(App.GetResourceString("weeks"), App.Settings.Cleanup.OlderThanUnit);

                App.Settings.Cleanup.OlderThanUnit = App.GetResourceString("months");
                App.Settings.Save();
                App.LoadSettings();
                Assert.Equal(App.GetResourceString("months"), App.Settings.Cleanup.OlderThanUnit);
                Assert.Equal(4, App.Settings.Updating.NumRefreshThreads);

                // a damaged settings file is restored from the backup
                File.Copy(folder + "appsettings.xml", folder + "~appsettings.xml");
                File.WriteAllText(folder + "appsettings.xml", "<AppSettings>");
                App.LoadSettings();
                Assert.Equal(App.GetResourceString("months"), App.Settings.Cleanup.OlderThanUnit);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, oldValues[i]);
                // Removes everything the test wrote under the temp root.
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ResourceStringsTakeTheirFormatArguments()
        {
            Assert.Equal("3 feeds subscribed, 1 with errors", string.Format(App.GetResourceString("MainStatusBar"), 3, 1));
            Assert.Equal("The server returned an error: ProtocolError (Gone)",
                string.Format(App.GetResourceExceptionString("LastErrorResponse"), "ProtocolError", "Gone"));
            // The cleanup page maps the unit text back to its unit.
            string[] units = { "hours", "days", "weeks", "months" };
            // Four distinct texts, so mapping a text back to its unit is never ambiguous.
            Assert.Equal(4, units.Select(App.GetResourceString).Distinct().Count());
        }

        [Fact]
        public void LibraryPathIsTheAssemblyFolderHoldingTheInstallFiles()
        {
            Assembly asm = typeof(App).Assembly;
            // LibraryPath ends with the directory separator.
            Assert.Equal(Path.GetDirectoryName(asm.Location) + Path.DirectorySeparatorChar, App.LibraryPath());
            // The runner may shadow-copy the dll alone: the build output is where CodeBase points.
            string built = Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath) + Path.DirectorySeparatorChar;
            foreach (string file in new[] { "license.rtf", "ivn_view.xml", "ivn_view_single.xml", "itemstyles.css", "almeRix.ico" })
                Assert.True(File.Exists(built + file), file);
        }
    }
}
