using System;
using System.IO;
using System.Linq;
using Extensibility;
using Interop.Redemption;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Xunit;

namespace almeRix.Tests
{
    /// <summary>
    /// The add-in started through Connect as Outlook starts it, against the Outlook stand-in. Everything lives in one
    /// folder per test run: the stand-in's stores, and the add-in's settings (XDG_CONFIG_HOME is Mono's application data).
    /// The settings are seeded with what a finished welcome wizard and licence dialog leave, and one blog, "Test Blog",
    /// on the stand-in blog plug-in (stubs/BlogPlugin), loaded from a plug-in folder of the settings.
    /// </summary>
    internal static class OutlookStart
    {
        internal static readonly string Folder = Path.Combine(Path.GetTempPath(), "almeRix-host-" + Guid.NewGuid().ToString("N"));
        internal static ApplicationClass Outlook;
        private static bool started;

        static OutlookStart()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            // the mail profile, where Outlook's setup records it (as stubs/Host does), unless recorded already
            using (RegistryKey profiles = Registry.CurrentUser.CreateSubKey(MAPIUtils.ProfilesKey))
            {
                if (profiles.GetValue("defaultProfile") == null)
                {
                    profiles.CreateSubKey("Outlook").Close();
                    profiles.SetValue("defaultProfile", profiles.GetSubKeyNames().First(n => string.Equals(n, "Outlook", StringComparison.OrdinalIgnoreCase)));
                }
            }
            Outlook = new ApplicationClass(Path.Combine(Folder, "outlook"));
            MAPIFolder blog = ((MAPIFolder)Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent).Folders.Add("Blog");
            string plugins = Directory.CreateDirectory(Path.Combine(Folder, "plugins")).FullName;
            File.Copy(typeof(BlogPlugin.FileBlog).Assembly.Location, Path.Combine(plugins, "BlogPlugin.dll"));

            App.LoadProfiles();
            App.LoadSettings();
            App.Settings.Welcome = true;
            App.Settings.DontDisplayLicense = true;
            // the start's connection check goes through a proxy on 127.0.0.1 that isn't there
            App.Settings.ProxyServer.UseProxy = true;
            App.Settings.ProxyServer.UseIESettings = false;
            App.Settings.ProxyServer.ProxyServerName = "127.0.0.1";
            App.Settings.ProxyServer.ProxyPort = 9;
            App.Settings.PluginFolders.Add(new Settings.PluginFolder { Name = plugins });
            App.Settings.Publishing.AddBlog("Test Blog", new BlogPlugin.FileBlog().DisplayName, blog.EntryID, blog.StoreID);
            App.Settings.Save();
        }

        /// <summary>
        /// Starts the add-in as Outlook does; one that runs is first closed, and the next starts as in a new process.
        /// </summary>
        internal static void Start()
        {
            End();
            if (Outlook.Explorers.Count == 0)
            {
                Outlook = new ApplicationClass(Path.Combine(Folder, "outlook"));
            }
            App.Quitting = false;
            App.StopProcessingFeeds = false;
            started = true;
            Connect addIn = new Connect();
            Array custom = new object[0];
            addIn.OnConnection(Outlook, ext_ConnectMode.ext_cm_Startup, new COMAddIn(), ref custom);
            addIn.OnAddInsUpdate(ref custom);
            addIn.OnStartupComplete(ref custom);
        }

        /// <summary>Closes the explorer window, as the user ends Outlook.</summary>
        internal static void Close()
        {
            ((_Explorer)Outlook.ActiveExplorer()).Close();
        }

        /// <summary>Closes the explorer window of an add-in that runs.</summary>
        internal static void End()
        {
            if (started && Outlook.Explorers.Count > 0)
            {
                Close();
            }
        }

        /// <summary>The explorer's button whose tag is given (tags end with the explorer's id, 1).</summary>
        internal static CommandBarButton Button(string tag)
        {
            return (CommandBarButton)Outlook.ActiveExplorer().CommandBars[App.AppName].FindControl(Type.Missing, Type.Missing, tag + "1", Type.Missing, true);
        }
    }

    /// <summary>
    /// Runs without another class's tests between its own, which change the same settings, and ends the add-in
    /// after the last one.
    /// </summary>
    [CollectionDefinition("Outlook start")]
    public class OutlookStartCollection : ICollectionFixture<OutlookStartCollection.OutlookEnd>
    {
        public class OutlookEnd : IDisposable
        {
            public void Dispose()
            {
                OutlookStart.End();
                // what follows runs as in a new process
                App.Quitting = false;
                App.StopProcessingFeeds = false;
            }
        }
    }

    [Collection("Outlook start")]
    public class HostTests
    {
        [Fact]
        public void StartMakesTheHomeFolderAndTheToolbar()
        {
            OutlookStart.Start();

            Assert.Equal("almeRix", App.OutlookProcess.WorkFolder.Name);
            Assert.True(File.Exists(Path.Combine(App.Settings.AppFolderPath, "almeRix.pst")));
            CommandBarPopup popup = (CommandBarPopup)ActiveExplorer().CommandBars[App.AppName]
                .FindControl(MsoControlType.msoControlPopup, Type.Missing, App.AppName, Type.Missing, Type.Missing);
            Assert.Equal(5, popup.Controls.Count);
            Assert.NotNull(OutlookStart.Button(App.GetResourceString("Refresh")));
            Assert.NotNull(OutlookStart.Button("Publish Test Blog@@"));

            OutlookStart.Button("Home").Execute();
            Assert.Equal(App.OutlookProcess.WorkFolder.EntryID, ActiveExplorer().CurrentFolder.EntryID);
        }

        [Fact]
        public void ClosingTheExplorerCleansUpAndTheNextStartFindsTheSameHomeFolder()
        {
            OutlookStart.Start();
            string home = App.OutlookProcess.WorkFolder.EntryID;
            File.Delete(App.Settings.AppFolderPath + App.Settings.SubscribedFeedsFileName);

            OutlookStart.Close();
            Assert.Null(OLProcess.explorersWrapper);
            Assert.True(File.Exists(App.Settings.AppFolderPath + App.Settings.SubscribedFeedsFileName));

            OutlookStart.Start();
            Assert.Equal(home, App.OutlookProcess.WorkFolder.EntryID);
        }

        [Fact]
        public void AnOpenItemWindowKeepsTheAddInRunningUntilItCloses()
        {
            OutlookStart.Start();
            PostItem post = (PostItem)App.OutlookProcess.WorkFolder.Items.Add(OlItemType.olPostItem);
            post.Post();
            post.Display();

            OutlookStart.Close();
            Assert.NotNull(OLProcess.explorersWrapper);
            ((_Inspector)OutlookStart.Outlook.Inspectors[1]).Close(OlInspectorClose.olDiscard);
            Assert.Null(OLProcess.explorersWrapper);
        }

        private static Explorer ActiveExplorer()
        {
            return OutlookStart.Outlook.ActiveExplorer();
        }
    }
}
