/*
 * Reads menu, picture box and form settings from localized resources, wires click, key, drag and
 * window handlers, then resumes layout and ends initialization of the status panels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

using Extensibility;

namespace almeRix.UI
{
	internal partial class MainUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Menu item Index values fix each item's position within its parent menu.
		/// </summary>
		private void InitializeComponentPart6()
		{
   System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainUI));
   this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
   this.mnuResetSchedule.Enabled = ((bool)(resources.GetObject("mnuResetSchedule.Enabled")));
   this.mnuResetSchedule.Index = 9;
   this.mnuResetSchedule.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuResetSchedule.Shortcut")));
   this.mnuResetSchedule.ShowShortcut = ((bool)(resources.GetObject("mnuResetSchedule.ShowShortcut")));
   this.mnuResetSchedule.Text = resources.GetString("mnuResetSchedule.Text");
   this.mnuResetSchedule.Visible = ((bool)(resources.GetObject("mnuResetSchedule.Visible")));
   this.mnuResetSchedule.Click += new System.EventHandler(this.mnuFeedsResetSchedule_Click);
   this.mnuResetFeed.Enabled = ((bool)(resources.GetObject("mnuResetFeed.Enabled")));
   this.mnuResetFeed.Index = 10;
   this.mnuResetFeed.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuResetFeed.Shortcut")));
   this.mnuResetFeed.ShowShortcut = ((bool)(resources.GetObject("mnuResetFeed.ShowShortcut")));
   this.mnuResetFeed.Text = resources.GetString("mnuResetFeed.Text");
   this.mnuResetFeed.Visible = ((bool)(resources.GetObject("mnuResetFeed.Visible")));
   this.mnuResetFeed.Click += new System.EventHandler(this.mnuResetFeed_Click);
   this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
   this.menuItem4.Index = 2;
   this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuToolsOptions});
   this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
   this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
   this.menuItem4.Text = resources.GetString("menuItem4.Text");
   this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
   this.mnuToolsOptions.Enabled = ((bool)(resources.GetObject("mnuToolsOptions.Enabled")));
   this.mnuToolsOptions.Index = 0;
   this.mnuToolsOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsOptions.Shortcut")));
   this.mnuToolsOptions.ShowShortcut = ((bool)(resources.GetObject("mnuToolsOptions.ShowShortcut")));
   this.mnuToolsOptions.Text = resources.GetString("mnuToolsOptions.Text");
   this.mnuToolsOptions.Visible = ((bool)(resources.GetObject("mnuToolsOptions.Visible")));
   this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
   this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
   this.menuItem3.Index = 3;
   this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHelpContents,
            this.mnuFAQ,
            this.mnuCorpLicensing,
            this.menuCheckProgramUpdates,
            this.menuItem13,
            this.mnuAbout});
   this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
   this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
   this.menuItem3.Text = resources.GetString("menuItem3.Text");
   this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
   this.mnuHelpContents.Enabled = ((bool)(resources.GetObject("mnuHelpContents.Enabled")));
   this.mnuHelpContents.Index = 0;
   this.mnuHelpContents.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpContents.Shortcut")));
   this.mnuHelpContents.ShowShortcut = ((bool)(resources.GetObject("mnuHelpContents.ShowShortcut")));
   this.mnuHelpContents.Text = resources.GetString("mnuHelpContents.Text");
   this.mnuHelpContents.Visible = ((bool)(resources.GetObject("mnuHelpContents.Visible")));
   this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
   this.mnuFAQ.Enabled = ((bool)(resources.GetObject("mnuFAQ.Enabled")));
   this.mnuFAQ.Index = 1;
   this.mnuFAQ.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFAQ.Shortcut")));
   this.mnuFAQ.ShowShortcut = ((bool)(resources.GetObject("mnuFAQ.ShowShortcut")));
   this.mnuFAQ.Text = resources.GetString("mnuFAQ.Text");
   this.mnuFAQ.Visible = ((bool)(resources.GetObject("mnuFAQ.Visible")));
   this.mnuFAQ.Click += new System.EventHandler(this.mnuFAQ_Click);
   this.mnuCorpLicensing.Enabled = ((bool)(resources.GetObject("mnuCorpLicensing.Enabled")));
   this.mnuCorpLicensing.Index = 2;
   this.mnuCorpLicensing.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuCorpLicensing.Shortcut")));
   this.mnuCorpLicensing.ShowShortcut = ((bool)(resources.GetObject("mnuCorpLicensing.ShowShortcut")));
   this.mnuCorpLicensing.Text = resources.GetString("mnuCorpLicensing.Text");
   this.mnuCorpLicensing.Visible = ((bool)(resources.GetObject("mnuCorpLicensing.Visible")));
   this.mnuCorpLicensing.Click += new System.EventHandler(this.mnuCorpLicensing_Click);
   this.menuCheckProgramUpdates.Enabled = ((bool)(resources.GetObject("menuCheckProgramUpdates.Enabled")));
   this.menuCheckProgramUpdates.Index = 3;
   this.menuCheckProgramUpdates.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCheckProgramUpdates.Shortcut")));
   this.menuCheckProgramUpdates.ShowShortcut = ((bool)(resources.GetObject("menuCheckProgramUpdates.ShowShortcut")));
   this.menuCheckProgramUpdates.Text = resources.GetString("menuCheckProgramUpdates.Text");
   this.menuCheckProgramUpdates.Visible = ((bool)(resources.GetObject("menuCheckProgramUpdates.Visible")));
   this.menuCheckProgramUpdates.Click += new System.EventHandler(this.menuCheckProgramUpdates_Click);
   this.menuItem13.Enabled = ((bool)(resources.GetObject("menuItem13.Enabled")));
   this.menuItem13.Index = 4;
   this.menuItem13.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem13.Shortcut")));
   this.menuItem13.ShowShortcut = ((bool)(resources.GetObject("menuItem13.ShowShortcut")));
   this.menuItem13.Text = resources.GetString("menuItem13.Text");
   this.menuItem13.Visible = ((bool)(resources.GetObject("menuItem13.Visible")));
   this.mnuAbout.Enabled = ((bool)(resources.GetObject("mnuAbout.Enabled")));
   this.mnuAbout.Index = 5;
   this.mnuAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuAbout.Shortcut")));
   this.mnuAbout.ShowShortcut = ((bool)(resources.GetObject("mnuAbout.ShowShortcut")));
   this.mnuAbout.Text = resources.GetString("mnuAbout.Text");
   this.mnuAbout.Visible = ((bool)(resources.GetObject("mnuAbout.Visible")));
   this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
   this.FeedOverviewImage.AccessibleDescription = resources.GetString("FeedOverviewImage.AccessibleDescription");
   this.FeedOverviewImage.AccessibleName = resources.GetString("FeedOverviewImage.AccessibleName");
   this.FeedOverviewImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FeedOverviewImage.Anchor")));
   this.FeedOverviewImage.BackColor = System.Drawing.Color.White;
   this.FeedOverviewImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FeedOverviewImage.BackgroundImage")));
   this.FeedOverviewImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FeedOverviewImage.Dock")));
   this.FeedOverviewImage.Enabled = ((bool)(resources.GetObject("FeedOverviewImage.Enabled")));
   this.FeedOverviewImage.Font = ((System.Drawing.Font)(resources.GetObject("FeedOverviewImage.Font")));
   this.helpProvider1.SetHelpKeyword(this.FeedOverviewImage, resources.GetString("FeedOverviewImage.HelpKeyword"));
   this.helpProvider1.SetHelpNavigator(this.FeedOverviewImage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FeedOverviewImage.HelpNavigator"))));
   this.helpProvider1.SetHelpString(this.FeedOverviewImage, resources.GetString("FeedOverviewImage.HelpString"));
   this.FeedOverviewImage.Image = ((System.Drawing.Image)(resources.GetObject("FeedOverviewImage.Image")));
   this.FeedOverviewImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FeedOverviewImage.ImeMode")));
   this.FeedOverviewImage.Location = ((System.Drawing.Point)(resources.GetObject("FeedOverviewImage.Location")));
   this.FeedOverviewImage.Name = "FeedOverviewImage";
   this.FeedOverviewImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FeedOverviewImage.RightToLeft")));
   this.helpProvider1.SetShowHelp(this.FeedOverviewImage, ((bool)(resources.GetObject("FeedOverviewImage.ShowHelp"))));
   this.FeedOverviewImage.Size = ((System.Drawing.Size)(resources.GetObject("FeedOverviewImage.Size")));
   this.FeedOverviewImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("FeedOverviewImage.SizeMode")));
   this.FeedOverviewImage.TabIndex = ((int)(resources.GetObject("FeedOverviewImage.TabIndex")));
   this.FeedOverviewImage.TabStop = false;
   this.FeedOverviewImage.Text = resources.GetString("FeedOverviewImage.Text");
   this.FeedOverviewImage.Visible = ((bool)(resources.GetObject("FeedOverviewImage.Visible")));
   this.helpProvider1.HelpNamespace = resources.GetString("helpProvider1.HelpNamespace");
   this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
   this.menuItem2.Index = 10;
   this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
   this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
   this.menuItem2.Text = resources.GetString("menuItem2.Text");
   this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
   this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
   this.AccessibleName = resources.GetString("$this.AccessibleName");
   this.AllowDrop = true;
   this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
   this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
   this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
   this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
   this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
   this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
   this.Controls.Add(this.splitter1);
   this.Controls.Add(this.FeedOverviewImage);
   this.Controls.Add(this.panelFeeds);
   this.Controls.Add(this.panelTabs);
   this.Controls.Add(this.panelStatus);
   this.Controls.Add(this.panelHeader);
   this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
   this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
   this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
   this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
   this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
   this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
   this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
   this.KeyPreview = true;
   this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
   this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
   this.Menu = this.mainMenu1;
   this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
   this.Name = "MainUI";
   this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
   this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
   this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
   this.Text = resources.GetString("$this.Text");
   this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainUI_KeyDown);
   this.Closing += new System.ComponentModel.CancelEventHandler(this.MainUI_Closing);
   this.SizeChanged += new System.EventHandler(this.MainUI_SizeChanged);
   this.Load += new System.EventHandler(this.MainUI_Load);
   this.Move += new System.EventHandler(this.feedSettings_Move);
   this.LocationChanged += new System.EventHandler(this.feedSettings_LocationChanged);
   this.DragDrop += new System.Windows.Forms.DragEventHandler(this.feedSettings_DragDrop);
   this.DragEnter += new System.Windows.Forms.DragEventHandler(this.feedSettings_DragEnter);
   this.panelHeader.ResumeLayout(false);
   this.panelStatus.ResumeLayout(false);
   ((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.pnlCounter)).EndInit();
   this.panelTabs.ResumeLayout(false);
   this.tabs.ResumeLayout(false);
   this.tabFeedDetails.ResumeLayout(false);
   this.groupBox4.ResumeLayout(false);
   this.tabFeedStatus.ResumeLayout(false);
   this.groupBox5.ResumeLayout(false);
   this.tabDownload.ResumeLayout(false);
   this.grpDuplicates.ResumeLayout(false);
   this.grpCustomSchedule.ResumeLayout(false);
   this.grpContent.ResumeLayout(false);
   this.tabFolderSettings.ResumeLayout(false);
   this.groupBox3.ResumeLayout(false);
   this.pnlFolderName.ResumeLayout(false);
   this.tabSecurity.ResumeLayout(false);
   this.groupBox2.ResumeLayout(false);
   this.grpSecureFeed.ResumeLayout(false);
   this.panelFeeds.ResumeLayout(false);
   this.panelFeedsListbox.ResumeLayout(false);
   this.panelFeedsHeader.ResumeLayout(false);
   this.ResumeLayout(false);

		}
}
}
