using System;
using System.Reflection;
using Microsoft.Office.Core;
using almeRix.Settings;

namespace almeRix
{
    internal partial class Toolbar
    {
        #region Command Bar Creation
        /// <summary>
        /// Makes the temporary almeRix bar where App.Settings.Toolbar keeps it once configured: the almeRix popup
        /// (search online, subscribe, check now, preferences, about), then home, refresh and the feed manager.
        /// Tags end with the id, so Office raises each Click for this explorer's button only.
        /// </summary>
        private void CreateCommandBar(Microsoft.Office.Interop.Outlook.Explorer ex)
        {
            object missing = Missing.Value;
            OLProcess olp = App.OutlookProcess;

            // An empty bar of this name is reused; Office refuses a second bar with the same name.
            if (menuBar == null)
            {
                menuBar = ex.CommandBars.Add(App.AppName, MsoBarPosition.msoBarTop, missing, true);
            }
            if (App.Settings.Toolbar.Configured)
            {
                menuBar.Position = (MsoBarPosition)App.Settings.Toolbar.Position;
                menuBar.RowIndex = App.Settings.Toolbar.RowIndex;
                menuBar.Left = App.Settings.Toolbar.Left;
                menuBar.Top = App.Settings.Toolbar.Top;
            }
            menuBar.Visible = !App.Settings.Toolbar.Configured || App.Settings.Toolbar.Visible;

            btnAlmeRixPopup = (CommandBarPopup)menuBar.Controls.Add(MsoControlType.msoControlPopup, missing, missing, missing, true);
            btnAlmeRixPopup.Caption = App.AppName;
            btnAlmeRixPopup.Tag = App.AppName;

            btnSearchOnline = AddButton(btnAlmeRixPopup.Controls, "Search Online...", ButtonIcons.World, "SearchOnline");
            btnSearchOnline.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnSearchOnline_Click);
            btnSubscribeFeed = AddButton(btnAlmeRixPopup.Controls, "Subscribe Feed...", ButtonIcons.SubscribeFeed, "SubscribeFeed");
            btnSubscribeFeed.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnSubscribeFeed_Click);
            btnCheckNow = AddButton(btnAlmeRixPopup.Controls, "Check Now", ButtonIcons.WorldArrows, "CheckNow");
            btnCheckNow.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnCheckNow_Click);
            btnPreferences = AddButton(btnAlmeRixPopup.Controls, "Preferences...", ButtonIcons.Preferences, "Preferences");
            btnPreferences.BeginGroup = true;
            btnPreferences.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnPreferences_Click);
            btnAbout = AddButton(btnAlmeRixPopup.Controls, "About " + App.AppName, ButtonIcons.About, "About");
            btnAbout.BeginGroup = true;
            btnAbout.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnAbout_Click);

            btnHome = AddButton(menuBar.Controls, App.GetResourceString("Home"), ButtonIcons.Home, "Home");
            btnHome.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnHome_Click);
            // UpdateActivityState finds this button by its tag and sets its caption.
            btnRefresh = AddButton(menuBar.Controls, "", ButtonIcons.World, App.GetResourceString("Refresh"));
            btnRefresh.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnRefresh_Click);
            btnConfigFeeds = AddButton(menuBar.Controls, "Feeds", ButtonIcons.MainUI, "ConfigFeeds");
            btnConfigFeeds.Click += new _CommandBarButtonEvents_ClickEventHandler(olp.btnConfigFeeds_Click);

            UpdateActivityStateButtons(App.ActivityState, btnRefresh);
        }

        /// <summary>
        /// Adds the publish popup when blogs are set up: a new post button for each blog, tagged
        /// "Publish " + title + "@@" + id as Posting.Handler.btnPublishItem_Click reads it, and Publish All.
        /// </summary>
        private void CreatePublishingButtons()
        {
            if (App.Settings.Publishing.Blogs.Count == 0) return;
            object missing = Missing.Value;
            Posting.Handler handler = App.OutlookProcess.PublishingHandler;

            btnPublish = (CommandBarPopup)menuBar.Controls.Add(MsoControlType.msoControlPopup, missing, missing, missing, true);
            btnPublish.Caption = "Publish";
            btnPublish.Tag = "Publish" + this.id;

            foreach (Blog b in App.Settings.Publishing.Blogs)
            {
                CommandBarButton btn = AddButton(btnPublish.Controls, b.Title, ButtonIcons.NewBlogPost, "Publish " + b.Title + "@@");
                btn.Click += new _CommandBarButtonEvents_ClickEventHandler(handler.btnPublishItem_Click);
                publishButtons.Add(btn);
            }
            btnPublishAll = AddButton(btnPublish.Controls, "Publish All", ButtonIcons.PublishAll, "PublishAll");
            btnPublishAll.BeginGroup = true;
            btnPublishAll.Click += new _CommandBarButtonEvents_ClickEventHandler(handler.btnPublishAll_Click);
        }

        /// <summary>
        /// Deletes the publish popup with its buttons.
        /// </summary>
        private void DeletePublishingButtons()
        {
            if (btnPublish != null)
            {
                btnPublish.Delete(Missing.Value);
            }
            publishButtons.Clear();
            btnPublish = null;
            btnPublishAll = null;
        }

        /// <summary>
        /// A button with its caption, icon and style; its tag ends with this toolbar's id.
        /// </summary>
        private CommandBarButton AddButton(CommandBarControls controls, string caption, ButtonIcons faceID, string tag)
        {
            object missing = Missing.Value;
            CommandBarButton btn = (CommandBarButton)controls.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
            btn.Caption = caption;
            btn.TooltipText = caption;
            btn.FaceId = (int)faceID;
            btn.Style = App.Settings.SmallToolbar ? MsoButtonStyle.msoButtonIcon : MsoButtonStyle.msoButtonIconAndCaption;
            btn.Tag = tag + this.id;
            return btn;
        }
        #endregion // Command Bar Creation
    }
}
