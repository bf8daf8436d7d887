/*
 * Builds and drives the add-in's Outlook command bar for one explorer window, identified by the ID
 * string. Init finds or creates the bar. UpdateActivityState then relabels the Refresh button as
 * the scheduler state changes, while ResetPublishingButtons rebuilds the per-blog publish buttons
 * and Save stores the bar's layout in settings. UnInit releases the COM objects and nulls the
 * fields, and the other methods check those fields, so calls made after UnInit do nothing. A
 * static lock, the publish popup and the publish-button list are shared by every Toolbar instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using almeRix.Settings;
using almeRix.Util;
using Exception = System.Exception;

namespace almeRix
{
    /// <summary>
    /// Summary description for Toolbar.
    /// </summary>
    internal partial class Toolbar
    {
        /// <summary>
        /// A static lock that serializes command-bar access across all Toolbar instances.
        /// UpdateActivityState holds it while UpdateCommandBarButton takes it again; Monitor locks
        /// are reentrant, so the same thread does not deadlock.
        /// </summary>
        private static object padLock = new object();

        /// <summary>
        /// Each value is cast to int and assigned as a button's FaceId in UpdateCommandBarButton.
        /// </summary>
        internal enum ButtonIcons : int
        {
            World = 610,
            WorldArrows = 5644,
            Schedule = 126,
            Home = 1016,
            Catchup = 329,
            About = 487,
            DeleteRead = 323,
            MainUI = 938,
            FeedError = 463,
            ConfigureBlogs = 629,
            NewBlogPost = 3995,
            PublishAll = 3903,
            ResetFeeds = 5596,
            SubscribeFeed = 4385,
            Preferences = 548
        }

        #region Class-Level Variables
        // UI Controls
        // Main Button
        private CommandBarPopup btnAlmeRixPopup;
        /// <summary>
        /// The one button whose caption, icon and enabled state follow the activity state.
        /// </summary>
        private CommandBarButton btnRefresh;
        // Menu items (children of popup button)
        private CommandBarButton btnSearchOnline;
        private CommandBarButton btnSubscribeFeed;
        private CommandBarButton btnCheckNow;
        private CommandBarButton btnPreferences;
        private CommandBarButton btnAbout;
        private CommandBarButton btnHome;
        private CommandBarButton btnConfigFeeds;
        private CommandBarButton btnPublishAll;
        /// <summary>
        /// Static, like publishButtons below, so creating, clearing or releasing it from one window
        /// affects the others.
        /// </summary>
        private static CommandBarPopup btnPublish;
        private static ArrayList publishButtons = new ArrayList();
        private CommandBar menuBar;
        // Activity state
        private iVnActivityState activityState;
        // Outlook Application
        private Microsoft.Office.Interop.Outlook.Explorer explorer;
        /// <summary>
        /// Appended to the localized "Refresh" text to form the tag that UpdateActivityState
        /// searches for, so each explorer finds its own button.
        /// </summary>
        private string id;
        #endregion // Class-Level Variables
        #region Constructors
        /// <summary>
        /// Only stores the explorer and ID; no Office object is touched until Init.
        /// </summary>
        internal Toolbar(Microsoft.Office.Interop.Outlook.Explorer ex, string ID)
        {
            SimpleLogger.Log("Creating Toolbar Wrapper", "Toolbar.ctor", SimpleLogger.LogMessageTypes.INFO);
            this.explorer = ex;
            this.id = ID;
        }
        #endregion //Constructors

        #region Initialization
        internal void Init()
        {
            // Pauses for 100 ms before taking the lock and querying command bars.
            System.Threading.Thread.Sleep(100);
            lock(padLock)
            {
                // Get our commandbar if it exists.
                try
                {
                    // The CommandBars indexer throws when no bar has this name; the empty catch
                    // leaves menuBar null, which triggers creation below.
                    menuBar = this.explorer.CommandBars[App.AppName];
                }
                catch { }


                if (!App.DontRunInThisProfile)
                {
                    try
                    {
                        // A bar that exists but has no controls is rebuilt as well as a missing
                        // one.
                        if (menuBar == null || (menuBar != null && menuBar.Controls.Count == 0))
                        {
                            this.CreateCommandBar(this.explorer);
                            this.CreatePublishingButtons();
                        }
                    }
                    catch (Exception ex)
                    {
                        SimpleLogger.Log("Error initializing toolbar: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
                else if (this.menuBar != null)
                {
                    // In a profile where the add-in must not run, an existing bar is only hidden,
                    // not deleted.
                    this.menuBar.Visible = false;
                }
            }
        }

        internal void UnInit()
        {
            SimpleLogger.Log("Uninitializing Toolbar Wrapper ", "Toolbar.UnInit", SimpleLogger.LogMessageTypes.INFO);
            // publishButtons is static, so clearing it here empties the list for every window.
            if (publishButtons != null)
            {
                publishButtons.Clear();
            }
            Utility.ReleaseComObject(this.btnRefresh);
            Utility.ReleaseComObject(this.btnSearchOnline);
            Utility.ReleaseComObject(this.btnSubscribeFeed);
            Utility.ReleaseComObject(this.btnCheckNow);
            Utility.ReleaseComObject(this.btnPreferences);
            Utility.ReleaseComObject(this.btnHome);
            Utility.ReleaseComObject(this.btnAbout);
            Utility.ReleaseComObject(this.btnConfigFeeds);
            Utility.ReleaseComObject(this.btnAlmeRixPopup);
            Utility.ReleaseComObject(btnPublish);
            Utility.ReleaseComObject(this.menuBar);
            Utility.ReleaseComObject(this.explorer);

            // Nulling the fields makes the null guards in UpdateCommandBarButton, Save and the
            // Make*Buttons methods turn later calls into no-ops.
            btnRefresh = null;
            btnSearchOnline = null;
            btnSubscribeFeed = null;
            btnCheckNow = null;
            btnPreferences = null;
            btnHome = null;
            btnAbout = null;
            btnConfigFeeds = null;
            btnAlmeRixPopup = null;
            btnPublish = null;
            btnPublishAll = null;
            explorer = null;
            menuBar = null;
        }
        #endregion // Initialization

        #region Button Management
        /// <summary>
        /// Finds this window's Refresh button and hands it to UpdateActivityStateButtons.
        /// FindControl's third argument is the tag, the localized "Refresh" text plus this.id, and
        /// the final true searches nested controls too. Any lookup failure leaves btn null, and the
        /// method returns without change.
        /// </summary>
        internal void UpdateActivityState(iVnActivityState newState, Microsoft.Office.Interop.Outlook.Explorer ex)
        {
            if (App.Quitting) return;
            CommandBarButton btn = null;
            object missing = Missing.Value;
            lock (padLock)
            {
                if (menuBar != null)
                {
                    //Find the menu by caption instead of index
                    // Refresh button
                    try
                    {
                        string btnText = App.GetResourceString("Refresh");
                        btn = (CommandBarButton)menuBar.FindControl(missing, missing, btnText + this.id, missing, true);
                    }
                    catch { }
                }
                if (btn == null) return;

                UpdateActivityStateButtons(newState, btn);
            }
        }

        /// <summary>
        /// Maps each activity state to a caption and tooltip from resources, an icon and an enabled
        /// flag. Only OnlineReady and ScheduleActive leave the button clickable. For example,
        /// StartingManualUpdate shows the WorldArrows icon disabled, so a second manual update
        /// cannot be started from it. Initializing and Quitting leave the button as it was. All
        /// exceptions are swallowed.
        /// </summary>
        private void UpdateActivityStateButtons(iVnActivityState newState, CommandBarButton btnRefresh)
        {
            string caption = null;
            string tooltiptext = null;
            try
            {
                if (App.Quitting) return;
                iVnActivityState state = newState;
                switch (state)
                {
                    case iVnActivityState.Offline:
                        caption = App.GetResourceString("btnOffline");
                        tooltiptext = App.GetResourceString("tooltipOffline");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.World, caption, tooltiptext, false);
                        break;

                    case iVnActivityState.OnlineReady:
                        caption = App.GetResourceString("btnStart");
                        tooltiptext = App.GetResourceString("tooltipStart");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.World, caption, tooltiptext, true);
                        // Forces the button to the unpressed look when it returns to the ready
                        // state.
                        btnRefresh.State = MsoButtonState.msoButtonUp;
                        break;

                    case iVnActivityState.StartingScheduler:
                        caption = App.GetResourceString("btnStarting");
                        tooltiptext = App.GetResourceString("tooltipStarting");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.Schedule, caption, tooltiptext, false);
                        break;

                    case iVnActivityState.ScheduleActive:
                        caption = App.GetResourceString("btnActive");
                        tooltiptext = App.GetResourceString("tooltipActive");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.Schedule, caption, tooltiptext, true);
                        break;

                    case iVnActivityState.StoppingScheduler:
                        caption = App.GetResourceString("btnStopping");
                        tooltiptext = App.GetResourceString("tooltipStopping");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.Schedule, caption, tooltiptext, false);
                        break;

                    case iVnActivityState.StartingManualUpdate:
                        caption = App.GetResourceString("btnStartingManual");
                        tooltiptext = App.GetResourceString("tooltipStartingManual");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.WorldArrows, caption, tooltiptext, false);
                        break;

                    case iVnActivityState.UpdatingFeedsManually:
                        caption = App.GetResourceString("btnUpdatingManual");
                        tooltiptext = App.GetResourceString("tooltipUpdatingManual");
                        this.UpdateCommandBarButton(btnRefresh, ButtonIcons.WorldArrows, caption, tooltiptext, false);
                        break;

                    case iVnActivityState.Initializing:
                        break;

                    case iVnActivityState.Quitting:
                        break;

                }

            }
            catch { }
        }

        /// <summary>
        /// Sets icon, tooltip, caption and enabled state together under the shared lock, so another
        /// thread does not interleave a partial update. It does nothing while quitting, after
        /// UnInit, or for a null button. ExecutionEngineException is logged as an error and any
        /// other failure as a warning.
        /// </summary>
        private void UpdateCommandBarButton(CommandBarButton Btn, ButtonIcons FaceID, 
            string Caption, string ToolTipText, bool Enabled)
        {
            try
            {
                if (App.Quitting) return;
                if (this.explorer == null) return;
                if (Btn != null)
                {
                    lock (padLock)
                    {
                        Btn.FaceId = (int)FaceID;
                        Btn.TooltipText = ToolTipText;
                        Btn.Caption = Caption;
                        Btn.Enabled = Enabled;
                    }
                }
            }
            catch (System.ExecutionEngineException eEx)
            {
                SimpleLogger.Log("Couldn't update commandbar button for explorer due to: " + eEx.Message,
                    eEx.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't update commandbar button for explorer due to: " + ex.Message
                    , ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
            }
        }
        #endregion //Button Management
        #region Other Button and Menu Management
        private delegate void PublishingButtonResetHandler();

        /// <summary>
        /// Deletes and re-creates the publishing buttons in the command button
        /// </summary>
        internal void ResetPublishingButtons()
        {
            SimpleLogger.Log("Resetting Publishing Buttons", "Toolbar.ResetPublishingButtons", SimpleLogger.LogMessageTypes.INFO);
            object missing = Missing.Value;
            CommandBarControl ctrl = null;
            try
            {
                try
                {
                    // This return leaves the whole method, skipping the delete and re-create
                    // below.
                    if (App.Quitting) return;
                    // Find the main toolbar
                    ctrl = this.menuBar.FindControl(MsoControlType.msoControlPopup, missing, App.AppName, missing, missing);
                    // Just reconstruct it in this case
                }
                catch (Exception)
                { }
                // Existing publishing buttons are deleted before new ones are created, so each
                // blog has one button after a reset.
                this.DeletePublishingButtons();
                this.CreatePublishingButtons();
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not reset publishing buttons due to: " + ex.Message
                    , ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Copies the bar's docking position, row, bounds and visibility into the toolbar settings.
        /// It marks them as configured and persists all settings, and does nothing while quitting
        /// or without a bar.
        /// </summary>
        internal void Save()
        {
            try
            {
                if (App.Quitting) return;
                if (this.menuBar != null)
                {
                    // Position is an Office enum value, stored as a 64-bit number.
                    App.Settings.Toolbar.Position = Convert.ToInt64(this.menuBar.Position);
                    App.Settings.Toolbar.RowIndex = this.menuBar.RowIndex;
                    App.Settings.Toolbar.Left = this.menuBar.Left;
                    App.Settings.Toolbar.Top = this.menuBar.Top;
                    App.Settings.Toolbar.Width = this.menuBar.Width;
                    App.Settings.Toolbar.Height = this.menuBar.Height;
                    App.Settings.Toolbar.Visible = this.menuBar.Visible;
                    App.Settings.Toolbar.Configured = true;
                    App.Settings.Save();
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not save command bar due to: " + ex.Message
                    , ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Switches every button to icon-only style, while MakeLargeButtons restores
        /// icon-and-caption. Popups and other control types are left as they are. A failure on one
        /// control is ignored, so the rest are still updated, and each enumerated control is
        /// released after its visit.
        /// </summary>
        internal void MakeSmallButtons()
        {
            try
            {
                if (App.Quitting) return;
                if (this.menuBar != null)
                {
                    foreach (CommandBarControl ctrl in this.menuBar.Controls)
                    {
                        try
                        {
                            if (ctrl is CommandBarButton)
                            {
                                ((CommandBarButton)ctrl).Style = MsoButtonStyle.msoButtonIcon;
                            }
                        }
                        catch (Exception) { }
                        Utility.ReleaseComObject(ctrl);
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not make buttons small due to: " + ex.Message
                    , ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Mirror of MakeSmallButtons with the icon-and-caption style.
        /// </summary>
        internal void MakeLargeButtons()
        {
            try
            {
                if (App.Quitting) return;
                if (this.menuBar != null)
                {
                    foreach (CommandBarControl ctrl in this.menuBar.Controls)
                    {
                        try
                        {
                            if (ctrl is CommandBarButton)
                            {
                                ((CommandBarButton)ctrl).Style = MsoButtonStyle.msoButtonIconAndCaption;
                            }
                        }
                        catch (Exception) { }
                        // The enumeration hands out a new COM reference per control, so each is
                        // released once it has been visited.
                        Utility.ReleaseComObject(ctrl);
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not make buttons large due to: " + ex.Message
                    , ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }
        #endregion //Other Button and Menu Management
    }
}
