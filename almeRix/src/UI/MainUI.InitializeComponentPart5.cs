/*
 * Configures the feed list, its columns and context menu, the header panel, the splitter and the
 * main menus, taking most values from the form's resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;
using System.Text;
using System.Web.Mail;
using System.Security;
using System.Security.Cryptography;
using almeRix.UI;
using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook ; 
using ICSharpCode.SharpZipLib.Zip; 

namespace almeRix.UI 
{
	/// <summary>
	/// MainUI
	/// </summary>
	internal partial class MainUI  : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Each resource key is written as the control name, a dot and the property name, so every
		/// key must match an entry in the form's resources.
		/// </summary>
		private void InitializeComponentPart5(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainUI));
			this.lvFeeds.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colStatus,
																					  this.colTitle,
																					  this.colLink,
																					  this.colNextUpdate,
																					  this.colLastChecked,
																					  this.colCategory,
																					  this.colHTTPStatus,
																					  this.colVersion});
			this.lvFeeds.ContextMenu = this.contextMenu1;
			this.lvFeeds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvFeeds.Dock")));
			this.lvFeeds.Enabled = ((bool)(resources.GetObject("lvFeeds.Enabled")));
			this.lvFeeds.Font = ((System.Drawing.Font)(resources.GetObject("lvFeeds.Font")));
			this.lvFeeds.FullRowSelect = true;
			this.helpProvider1.SetHelpKeyword(this.lvFeeds, resources.GetString("lvFeeds.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lvFeeds, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lvFeeds.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lvFeeds, resources.GetString("lvFeeds.HelpString"));
			this.lvFeeds.HideSelection = false;
			this.lvFeeds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvFeeds.ImeMode")));
			this.lvFeeds.LabelWrap = ((bool)(resources.GetObject("lvFeeds.LabelWrap")));
			this.lvFeeds.LargeImageList = this.imageList1;
			this.lvFeeds.Location = ((System.Drawing.Point)(resources.GetObject("lvFeeds.Location")));
			this.lvFeeds.Name = "lvFeeds";
			this.lvFeeds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvFeeds.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lvFeeds, ((bool)(resources.GetObject("lvFeeds.ShowHelp"))));
			this.lvFeeds.Size = ((System.Drawing.Size)(resources.GetObject("lvFeeds.Size")));
			this.lvFeeds.SmallImageList = this.imageList1;
			this.lvFeeds.TabIndex = ((int)(resources.GetObject("lvFeeds.TabIndex")));
			this.lvFeeds.Text = resources.GetString("lvFeeds.Text");
			this.lvFeeds.View = System.Windows.Forms.View.Details;
			this.lvFeeds.Visible = ((bool)(resources.GetObject("lvFeeds.Visible")));
			this.lvFeeds.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvFeeds_KeyDown);
			this.lvFeeds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvFeeds_MouseDown);
			this.lvFeeds.DoubleClick += new System.EventHandler(this.lvFeeds_DoubleClick);
			this.lvFeeds.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvFeeds_MouseUp);
			this.lvFeeds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvFeeds_KeyUp);
			this.lvFeeds.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvFeeds_DragDrop);
			this.lvFeeds.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvFeeds_DragEnter);
			this.lvFeeds.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFeeds_ColumnClick);
			// 
			// colStatus
			// 
			this.colStatus.Text = resources.GetString("colStatus.Text");
			this.colStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colStatus.TextAlign")));
			this.colStatus.Width = ((int)(resources.GetObject("colStatus.Width")));
			// 
			// colTitle
			// 
			this.colTitle.Text = resources.GetString("colTitle.Text");
			this.colTitle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colTitle.TextAlign")));
			this.colTitle.Width = ((int)(resources.GetObject("colTitle.Width")));
			// 
			// colLink
			// 
			this.colLink.Text = resources.GetString("colLink.Text");
			this.colLink.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colLink.TextAlign")));
			this.colLink.Width = ((int)(resources.GetObject("colLink.Width")));
			// 
			// colNextUpdate
			// 
			this.colNextUpdate.Text = resources.GetString("colNextUpdate.Text");
			this.colNextUpdate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colNextUpdate.TextAlign")));
			this.colNextUpdate.Width = ((int)(resources.GetObject("colNextUpdate.Width")));
			// 
			// colLastChecked
			// 
			this.colLastChecked.Text = resources.GetString("colLastChecked.Text");
			this.colLastChecked.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colLastChecked.TextAlign")));
			this.colLastChecked.Width = ((int)(resources.GetObject("colLastChecked.Width")));
			// 
			// colCategory
			// 
			this.colCategory.Text = resources.GetString("colCategory.Text");
			this.colCategory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colCategory.TextAlign")));
			this.colCategory.Width = ((int)(resources.GetObject("colCategory.Width")));
			// 
			// colHTTPStatus
			// 
			this.colHTTPStatus.Text = resources.GetString("colHTTPStatus.Text");
			this.colHTTPStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colHTTPStatus.TextAlign")));
			this.colHTTPStatus.Width = ((int)(resources.GetObject("colHTTPStatus.Width")));
			// 
			// colVersion
			// 
			this.colVersion.Text = resources.GetString("colVersion.Text");
			this.colVersion.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colVersion.TextAlign")));
			this.colVersion.Width = ((int)(resources.GetObject("colVersion.Width")));
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.cxmnuSelectInOutlook,
																						 this.cxmnuChangeLocation,
																						 this.cxmnuSeparator0,
																						 this.cxmnuAddNewSubscription,
																						 this.cxmnuSearchFeeds,
																						 this.cxmnuFeedsCategory,
																						 this.cxmnuExportOPML,
																						 this.cxmnuUnsubscribeFeed,
																						 this.cxmnuSeparator1,
																						 this.cxmnuCopyUrl,
																						 this.cxmnuEditUrl,
																						 this.cxmnuViewInBrowser,
																						 this.cxmnuSeparator2,
																						 this.cxmnuDontCleanup,
																						 this.cxmnuSeparator3,
																						 this.cxmnuResetFeedSchedule,
																						 this.cxmnuResetFeed});
			this.contextMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu1.RightToLeft")));
			// 
			// cxmnuSelectInOutlook
			// 
			this.cxmnuSelectInOutlook.DefaultItem = true;
			this.cxmnuSelectInOutlook.Enabled = ((bool)(resources.GetObject("cxmnuSelectInOutlook.Enabled")));
			this.cxmnuSelectInOutlook.Index = 0;
			this.cxmnuSelectInOutlook.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuSelectInOutlook.Shortcut")));
			this.cxmnuSelectInOutlook.ShowShortcut = ((bool)(resources.GetObject("cxmnuSelectInOutlook.ShowShortcut")));
			this.cxmnuSelectInOutlook.Text = resources.GetString("cxmnuSelectInOutlook.Text");
			this.cxmnuSelectInOutlook.Visible = ((bool)(resources.GetObject("cxmnuSelectInOutlook.Visible")));
			this.cxmnuSelectInOutlook.Click += new System.EventHandler(this.cxmnuSelectInOutlook_Click);
			// 
			// cxmnuChangeLocation
			// 
			this.cxmnuChangeLocation.Enabled = ((bool)(resources.GetObject("cxmnuChangeLocation.Enabled")));
			this.cxmnuChangeLocation.Index = 1;
			this.cxmnuChangeLocation.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuChangeLocation.Shortcut")));
			this.cxmnuChangeLocation.ShowShortcut = ((bool)(resources.GetObject("cxmnuChangeLocation.ShowShortcut")));
			this.cxmnuChangeLocation.Text = resources.GetString("cxmnuChangeLocation.Text");
			this.cxmnuChangeLocation.Visible = ((bool)(resources.GetObject("cxmnuChangeLocation.Visible")));
			this.cxmnuChangeLocation.Click += new System.EventHandler(this.cxmnuChangeLocation_Click);
			// 
			// cxmnuSeparator0
			// 
			this.cxmnuSeparator0.Enabled = ((bool)(resources.GetObject("cxmnuSeparator0.Enabled")));
			this.cxmnuSeparator0.Index = 2;
			this.cxmnuSeparator0.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuSeparator0.Shortcut")));
			this.cxmnuSeparator0.ShowShortcut = ((bool)(resources.GetObject("cxmnuSeparator0.ShowShortcut")));
			this.cxmnuSeparator0.Text = resources.GetString("cxmnuSeparator0.Text");
			this.cxmnuSeparator0.Visible = ((bool)(resources.GetObject("cxmnuSeparator0.Visible")));
			// 
			// cxmnuAddNewSubscription
			// 
			this.cxmnuAddNewSubscription.Enabled = ((bool)(resources.GetObject("cxmnuAddNewSubscription.Enabled")));
			this.cxmnuAddNewSubscription.Index = 3;
			this.cxmnuAddNewSubscription.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuAddNewSubscription.Shortcut")));
			this.cxmnuAddNewSubscription.ShowShortcut = ((bool)(resources.GetObject("cxmnuAddNewSubscription.ShowShortcut")));
			this.cxmnuAddNewSubscription.Text = resources.GetString("cxmnuAddNewSubscription.Text");
			this.cxmnuAddNewSubscription.Visible = ((bool)(resources.GetObject("cxmnuAddNewSubscription.Visible")));
			this.cxmnuAddNewSubscription.Click += new System.EventHandler(this.cxmnuAddNewSubscription_Click);
			// 
			// cxmnuSearchFeeds
			// 
			this.cxmnuSearchFeeds.Enabled = ((bool)(resources.GetObject("cxmnuSearchFeeds.Enabled")));
			this.cxmnuSearchFeeds.Index = 4;
			this.cxmnuSearchFeeds.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuSearchFeeds.Shortcut")));
			this.cxmnuSearchFeeds.ShowShortcut = ((bool)(resources.GetObject("cxmnuSearchFeeds.ShowShortcut")));
			this.cxmnuSearchFeeds.Text = resources.GetString("cxmnuSearchFeeds.Text");
			this.cxmnuSearchFeeds.Visible = ((bool)(resources.GetObject("cxmnuSearchFeeds.Visible")));
			this.cxmnuSearchFeeds.Click += new System.EventHandler(this.cxmnuSearchFeeds_Click);
			// 
			// cxmnuFeedsCategory
			// 
			this.cxmnuFeedsCategory.Enabled = ((bool)(resources.GetObject("cxmnuFeedsCategory.Enabled")));
			this.cxmnuFeedsCategory.Index = 5;
			this.cxmnuFeedsCategory.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuFeedsCategory.Shortcut")));
			this.cxmnuFeedsCategory.ShowShortcut = ((bool)(resources.GetObject("cxmnuFeedsCategory.ShowShortcut")));
			this.cxmnuFeedsCategory.Text = resources.GetString("cxmnuFeedsCategory.Text");
			this.cxmnuFeedsCategory.Visible = ((bool)(resources.GetObject("cxmnuFeedsCategory.Visible")));
			this.cxmnuFeedsCategory.Click += new System.EventHandler(this.mnuFeedsCategory_Click);
			// 
			// cxmnuExportOPML
			// 
			this.cxmnuExportOPML.Enabled = ((bool)(resources.GetObject("cxmnuExportOPML.Enabled")));
			this.cxmnuExportOPML.Index = 6;
			this.cxmnuExportOPML.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuExportOPML.Shortcut")));
			this.cxmnuExportOPML.ShowShortcut = ((bool)(resources.GetObject("cxmnuExportOPML.ShowShortcut")));
			this.cxmnuExportOPML.Text = resources.GetString("cxmnuExportOPML.Text");
			this.cxmnuExportOPML.Visible = ((bool)(resources.GetObject("cxmnuExportOPML.Visible")));
			this.cxmnuExportOPML.Click += new System.EventHandler(this.cxmnuExportOPML_Click);
			// 
			// cxmnuUnsubscribeFeed
			// 
			this.cxmnuUnsubscribeFeed.Enabled = ((bool)(resources.GetObject("cxmnuUnsubscribeFeed.Enabled")));
			this.cxmnuUnsubscribeFeed.Index = 7;
			this.cxmnuUnsubscribeFeed.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuUnsubscribeFeed.Shortcut")));
			this.cxmnuUnsubscribeFeed.ShowShortcut = ((bool)(resources.GetObject("cxmnuUnsubscribeFeed.ShowShortcut")));
			this.cxmnuUnsubscribeFeed.Text = resources.GetString("cxmnuUnsubscribeFeed.Text");
			this.cxmnuUnsubscribeFeed.Visible = ((bool)(resources.GetObject("cxmnuUnsubscribeFeed.Visible")));
			this.cxmnuUnsubscribeFeed.Click += new System.EventHandler(this.mnuFeedsUnsubscribe_Click);
			// 
			// cxmnuSeparator1
			// 
			this.cxmnuSeparator1.Enabled = ((bool)(resources.GetObject("cxmnuSeparator1.Enabled")));
			this.cxmnuSeparator1.Index = 8;
			this.cxmnuSeparator1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuSeparator1.Shortcut")));
			this.cxmnuSeparator1.ShowShortcut = ((bool)(resources.GetObject("cxmnuSeparator1.ShowShortcut")));
			this.cxmnuSeparator1.Text = resources.GetString("cxmnuSeparator1.Text");
			this.cxmnuSeparator1.Visible = ((bool)(resources.GetObject("cxmnuSeparator1.Visible")));
			// 
			// cxmnuCopyUrl
			// 
			this.cxmnuCopyUrl.Enabled = ((bool)(resources.GetObject("cxmnuCopyUrl.Enabled")));
			this.cxmnuCopyUrl.Index = 9;
			this.cxmnuCopyUrl.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuCopyUrl.Shortcut")));
			this.cxmnuCopyUrl.ShowShortcut = ((bool)(resources.GetObject("cxmnuCopyUrl.ShowShortcut")));
			this.cxmnuCopyUrl.Text = resources.GetString("cxmnuCopyUrl.Text");
			this.cxmnuCopyUrl.Visible = ((bool)(resources.GetObject("cxmnuCopyUrl.Visible")));
			this.cxmnuCopyUrl.Click += new System.EventHandler(this.cxmnuCopyUrl_Click);
			// 
			// cxmnuEditUrl
			// 
			this.cxmnuEditUrl.Enabled = ((bool)(resources.GetObject("cxmnuEditUrl.Enabled")));
			this.cxmnuEditUrl.Index = 10;
			this.cxmnuEditUrl.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuEditUrl.Shortcut")));
			this.cxmnuEditUrl.ShowShortcut = ((bool)(resources.GetObject("cxmnuEditUrl.ShowShortcut")));
			this.cxmnuEditUrl.Text = resources.GetString("cxmnuEditUrl.Text");
			this.cxmnuEditUrl.Visible = ((bool)(resources.GetObject("cxmnuEditUrl.Visible")));
			this.cxmnuEditUrl.Click += new System.EventHandler(this.cxmnuEditUrl_Click);
			// 
			// cxmnuViewInBrowser
			// 
			this.cxmnuViewInBrowser.Enabled = ((bool)(resources.GetObject("cxmnuViewInBrowser.Enabled")));
			this.cxmnuViewInBrowser.Index = 11;
			this.cxmnuViewInBrowser.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuViewInBrowser.Shortcut")));
			this.cxmnuViewInBrowser.ShowShortcut = ((bool)(resources.GetObject("cxmnuViewInBrowser.ShowShortcut")));
			this.cxmnuViewInBrowser.Text = resources.GetString("cxmnuViewInBrowser.Text");
			this.cxmnuViewInBrowser.Visible = ((bool)(resources.GetObject("cxmnuViewInBrowser.Visible")));
			this.cxmnuViewInBrowser.Click += new System.EventHandler(this.cxmnuViewInBrowser_Click);
			// 
			// cxmnuSeparator2
			// 
			this.cxmnuSeparator2.Enabled = ((bool)(resources.GetObject("cxmnuSeparator2.Enabled")));
			this.cxmnuSeparator2.Index = 12;
			this.cxmnuSeparator2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuSeparator2.Shortcut")));
			this.cxmnuSeparator2.ShowShortcut = ((bool)(resources.GetObject("cxmnuSeparator2.ShowShortcut")));
			this.cxmnuSeparator2.Text = resources.GetString("cxmnuSeparator2.Text");
			this.cxmnuSeparator2.Visible = ((bool)(resources.GetObject("cxmnuSeparator2.Visible")));
			// 
			// cxmnuDontCleanup
			// 
			this.cxmnuDontCleanup.Enabled = ((bool)(resources.GetObject("cxmnuDontCleanup.Enabled")));
			this.cxmnuDontCleanup.Index = 13;
			this.cxmnuDontCleanup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuDontCleanup.Shortcut")));
			this.cxmnuDontCleanup.ShowShortcut = ((bool)(resources.GetObject("cxmnuDontCleanup.ShowShortcut")));
			this.cxmnuDontCleanup.Text = resources.GetString("cxmnuDontCleanup.Text");
			this.cxmnuDontCleanup.Visible = ((bool)(resources.GetObject("cxmnuDontCleanup.Visible")));
			this.cxmnuDontCleanup.Click += new System.EventHandler(this.cxmnuDontCleanup_Click);
			// 
			// cxmnuSeparator3
			// 
			this.cxmnuSeparator3.Enabled = ((bool)(resources.GetObject("cxmnuSeparator3.Enabled")));
			this.cxmnuSeparator3.Index = 14;
			this.cxmnuSeparator3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuSeparator3.Shortcut")));
			this.cxmnuSeparator3.ShowShortcut = ((bool)(resources.GetObject("cxmnuSeparator3.ShowShortcut")));
			this.cxmnuSeparator3.Text = resources.GetString("cxmnuSeparator3.Text");
			this.cxmnuSeparator3.Visible = ((bool)(resources.GetObject("cxmnuSeparator3.Visible")));
			// 
			// cxmnuResetFeedSchedule
			// 
			this.cxmnuResetFeedSchedule.Enabled = ((bool)(resources.GetObject("cxmnuResetFeedSchedule.Enabled")));
			this.cxmnuResetFeedSchedule.Index = 15;
			this.cxmnuResetFeedSchedule.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuResetFeedSchedule.Shortcut")));
			this.cxmnuResetFeedSchedule.ShowShortcut = ((bool)(resources.GetObject("cxmnuResetFeedSchedule.ShowShortcut")));
			this.cxmnuResetFeedSchedule.Text = resources.GetString("cxmnuResetFeedSchedule.Text");
			this.cxmnuResetFeedSchedule.Visible = ((bool)(resources.GetObject("cxmnuResetFeedSchedule.Visible")));
			this.cxmnuResetFeedSchedule.Click += new System.EventHandler(this.mnuFeedsResetSchedule_Click);
			// 
			// cxmnuResetFeed
			// 
			this.cxmnuResetFeed.Enabled = ((bool)(resources.GetObject("cxmnuResetFeed.Enabled")));
			this.cxmnuResetFeed.Index = 16;
			this.cxmnuResetFeed.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cxmnuResetFeed.Shortcut")));
			this.cxmnuResetFeed.ShowShortcut = ((bool)(resources.GetObject("cxmnuResetFeed.ShowShortcut")));
			this.cxmnuResetFeed.Text = resources.GetString("cxmnuResetFeed.Text");
			this.cxmnuResetFeed.Visible = ((bool)(resources.GetObject("cxmnuResetFeed.Visible")));
			this.cxmnuResetFeed.Click += new System.EventHandler(this.mnuResetFeed_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelFeedsHeader
			// 
			this.panelFeedsHeader.AccessibleDescription = resources.GetString("panelFeedsHeader.AccessibleDescription");
			this.panelFeedsHeader.AccessibleName = resources.GetString("panelFeedsHeader.AccessibleName");
			this.panelFeedsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFeedsHeader.Anchor")));
			this.panelFeedsHeader.AutoScroll = ((bool)(resources.GetObject("panelFeedsHeader.AutoScroll")));
			this.panelFeedsHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFeedsHeader.AutoScrollMargin")));
			this.panelFeedsHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFeedsHeader.AutoScrollMinSize")));
			this.panelFeedsHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFeedsHeader.BackgroundImage")));
			this.panelFeedsHeader.Controls.Add(this.picHideTabs);
			this.panelFeedsHeader.Controls.Add(this.lblCounter);
			this.panelFeedsHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFeedsHeader.Dock")));
			this.panelFeedsHeader.Enabled = ((bool)(resources.GetObject("panelFeedsHeader.Enabled")));
			this.panelFeedsHeader.Font = ((System.Drawing.Font)(resources.GetObject("panelFeedsHeader.Font")));
			this.helpProvider1.SetHelpKeyword(this.panelFeedsHeader, resources.GetString("panelFeedsHeader.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.panelFeedsHeader, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelFeedsHeader.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.panelFeedsHeader, resources.GetString("panelFeedsHeader.HelpString"));
			this.panelFeedsHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFeedsHeader.ImeMode")));
			this.panelFeedsHeader.Location = ((System.Drawing.Point)(resources.GetObject("panelFeedsHeader.Location")));
			this.panelFeedsHeader.Name = "panelFeedsHeader";
			this.panelFeedsHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFeedsHeader.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.panelFeedsHeader, ((bool)(resources.GetObject("panelFeedsHeader.ShowHelp"))));
			this.panelFeedsHeader.Size = ((System.Drawing.Size)(resources.GetObject("panelFeedsHeader.Size")));
			this.panelFeedsHeader.TabIndex = ((int)(resources.GetObject("panelFeedsHeader.TabIndex")));
			this.panelFeedsHeader.Text = resources.GetString("panelFeedsHeader.Text");
			this.panelFeedsHeader.Visible = ((bool)(resources.GetObject("panelFeedsHeader.Visible")));
			// 
			// picHideTabs
			// 
			this.picHideTabs.AccessibleDescription = resources.GetString("picHideTabs.AccessibleDescription");
			this.picHideTabs.AccessibleName = resources.GetString("picHideTabs.AccessibleName");
			this.picHideTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picHideTabs.Anchor")));
			this.picHideTabs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picHideTabs.BackgroundImage")));
			this.picHideTabs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picHideTabs.Dock")));
			this.picHideTabs.Enabled = ((bool)(resources.GetObject("picHideTabs.Enabled")));
			this.picHideTabs.Font = ((System.Drawing.Font)(resources.GetObject("picHideTabs.Font")));
			this.helpProvider1.SetHelpKeyword(this.picHideTabs, resources.GetString("picHideTabs.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.picHideTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("picHideTabs.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.picHideTabs, resources.GetString("picHideTabs.HelpString"));
			this.picHideTabs.Image = ((System.Drawing.Image)(resources.GetObject("picHideTabs.Image")));
			this.picHideTabs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picHideTabs.ImeMode")));
			this.picHideTabs.Location = ((System.Drawing.Point)(resources.GetObject("picHideTabs.Location")));
			this.picHideTabs.Name = "picHideTabs";
			this.picHideTabs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picHideTabs.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.picHideTabs, ((bool)(resources.GetObject("picHideTabs.ShowHelp"))));
			this.picHideTabs.Size = ((System.Drawing.Size)(resources.GetObject("picHideTabs.Size")));
			this.picHideTabs.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picHideTabs.SizeMode")));
			this.picHideTabs.TabIndex = ((int)(resources.GetObject("picHideTabs.TabIndex")));
			this.picHideTabs.TabStop = false;
			this.picHideTabs.Text = resources.GetString("picHideTabs.Text");
			this.picHideTabs.Visible = ((bool)(resources.GetObject("picHideTabs.Visible")));
			this.picHideTabs.Click += new System.EventHandler(this.picHideTabs_Click);
			// 
			// lblCounter
			// 
			this.lblCounter.AccessibleDescription = resources.GetString("lblCounter.AccessibleDescription");
			this.lblCounter.AccessibleName = resources.GetString("lblCounter.AccessibleName");
			this.lblCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCounter.Anchor")));
			this.lblCounter.AutoSize = ((bool)(resources.GetObject("lblCounter.AutoSize")));
			this.lblCounter.BackColor = System.Drawing.SystemColors.Control;
			this.lblCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCounter.Dock")));
			this.lblCounter.Enabled = ((bool)(resources.GetObject("lblCounter.Enabled")));
			this.lblCounter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCounter.Font = ((System.Drawing.Font)(resources.GetObject("lblCounter.Font")));
			this.lblCounter.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider1.SetHelpKeyword(this.lblCounter, resources.GetString("lblCounter.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblCounter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblCounter.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblCounter, resources.GetString("lblCounter.HelpString"));
			this.lblCounter.Image = ((System.Drawing.Image)(resources.GetObject("lblCounter.Image")));
			this.lblCounter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCounter.ImageAlign")));
			this.lblCounter.ImageIndex = ((int)(resources.GetObject("lblCounter.ImageIndex")));
			this.lblCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCounter.ImeMode")));
			this.lblCounter.Location = ((System.Drawing.Point)(resources.GetObject("lblCounter.Location")));
			this.lblCounter.Name = "lblCounter";
			this.lblCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCounter.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblCounter, ((bool)(resources.GetObject("lblCounter.ShowHelp"))));
			this.lblCounter.Size = ((System.Drawing.Size)(resources.GetObject("lblCounter.Size")));
			this.lblCounter.TabIndex = ((int)(resources.GetObject("lblCounter.TabIndex")));
			this.lblCounter.Text = resources.GetString("lblCounter.Text");
			this.lblCounter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCounter.TextAlign")));
			this.lblCounter.Visible = ((bool)(resources.GetObject("lblCounter.Visible")));
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
			this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
			this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
			this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
			this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
			this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
			this.helpProvider1.SetHelpKeyword(this.splitter1, resources.GetString("splitter1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.splitter1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.splitter1, resources.GetString("splitter1.HelpString"));
			this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
			this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
			this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
			this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
			this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
			this.splitter1.TabStop = false;
			this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
			this.splitter1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitter1_MouseUp);
			this.splitter1.DoubleClick += new System.EventHandler(this.splitter1_DoubleClick);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuSubscriptions,
																					  this.menuItem1,
																					  this.menuItem4,
																					  this.menuItem3});
			this.mainMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu1.RightToLeft")));
			// 
			// mnuSubscriptions
			// 
			this.mnuSubscriptions.Enabled = ((bool)(resources.GetObject("mnuSubscriptions.Enabled")));
			this.mnuSubscriptions.Index = 0;
			this.mnuSubscriptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.mnuAddNewSubscription,
																							 this.mnuSearchFeeds,
																							 this.mnuSearchCustomFeedDatabase,
																							 this.mnuUnsubscribeAllInvalidFeeds,
																							 this.menuItem10,
																							 this.mnuImportOPML,
																							 this.mnuExportOPML,
																							 this.menuItem14,
																							 this.mnuRefreshFeeds,
																							 this.mnuWorkOffline,
																							 this.menuItem2,
																							 this.mnuRefreshFeedList,
																							 this.mnuSelectAll,
																							 this.mnuChangeLocation,
																							 this.menuItem5,
																							 this.mnuExit});
			this.mnuSubscriptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSubscriptions.Shortcut")));
			this.mnuSubscriptions.ShowShortcut = ((bool)(resources.GetObject("mnuSubscriptions.ShowShortcut")));
			this.mnuSubscriptions.Text = resources.GetString("mnuSubscriptions.Text");
			this.mnuSubscriptions.Visible = ((bool)(resources.GetObject("mnuSubscriptions.Visible")));
			this.mnuSubscriptions.Popup += new System.EventHandler(this.mnuSubscriptions_Popup);
			// 
			// mnuAddNewSubscription
			// 
			this.mnuAddNewSubscription.Enabled = ((bool)(resources.GetObject("mnuAddNewSubscription.Enabled")));
			this.mnuAddNewSubscription.Index = 0;
			this.mnuAddNewSubscription.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuAddNewSubscription.Shortcut")));
			this.mnuAddNewSubscription.ShowShortcut = ((bool)(resources.GetObject("mnuAddNewSubscription.ShowShortcut")));
			this.mnuAddNewSubscription.Text = resources.GetString("mnuAddNewSubscription.Text");
			this.mnuAddNewSubscription.Visible = ((bool)(resources.GetObject("mnuAddNewSubscription.Visible")));
			this.mnuAddNewSubscription.Click += new System.EventHandler(this.mnuAddNewSubscription_Click);
			// 
			// mnuSearchFeeds
			// 
			this.mnuSearchFeeds.Enabled = ((bool)(resources.GetObject("mnuSearchFeeds.Enabled")));
			this.mnuSearchFeeds.Index = 1;
			this.mnuSearchFeeds.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSearchFeeds.Shortcut")));
			this.mnuSearchFeeds.ShowShortcut = ((bool)(resources.GetObject("mnuSearchFeeds.ShowShortcut")));
			this.mnuSearchFeeds.Text = resources.GetString("mnuSearchFeeds.Text");
			this.mnuSearchFeeds.Visible = ((bool)(resources.GetObject("mnuSearchFeeds.Visible")));
			this.mnuSearchFeeds.Click += new System.EventHandler(this.mnuAddFeed_Click);
			// 
			// mnuSearchCustomFeedDatabase
			// 
			this.mnuSearchCustomFeedDatabase.Enabled = ((bool)(resources.GetObject("mnuSearchCustomFeedDatabase.Enabled")));
			this.mnuSearchCustomFeedDatabase.Index = 2;
			this.mnuSearchCustomFeedDatabase.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSearchCustomFeedDatabase.Shortcut")));
			this.mnuSearchCustomFeedDatabase.ShowShortcut = ((bool)(resources.GetObject("mnuSearchCustomFeedDatabase.ShowShortcut")));
			this.mnuSearchCustomFeedDatabase.Text = resources.GetString("mnuSearchCustomFeedDatabase.Text");
			this.mnuSearchCustomFeedDatabase.Visible = ((bool)(resources.GetObject("mnuSearchCustomFeedDatabase.Visible")));
			this.mnuSearchCustomFeedDatabase.Click += new System.EventHandler(this.mnuSearchCustomFeedDatabase_Click);
			// 
			// mnuUnsubscribeAllInvalidFeeds
			// 
			this.mnuUnsubscribeAllInvalidFeeds.Enabled = ((bool)(resources.GetObject("mnuUnsubscribeAllInvalidFeeds.Enabled")));
			this.mnuUnsubscribeAllInvalidFeeds.Index = 3;
			this.mnuUnsubscribeAllInvalidFeeds.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										  this.mnuUnsubscribeFeedsWithErrors,
																										  this.mnuUnsubscribeErrorExceptXML,
																										  this.mnuUnsubscribeOrphanedFeeds});
			this.mnuUnsubscribeAllInvalidFeeds.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuUnsubscribeAllInvalidFeeds.Shortcut")));
			this.mnuUnsubscribeAllInvalidFeeds.ShowShortcut = ((bool)(resources.GetObject("mnuUnsubscribeAllInvalidFeeds.ShowShortcut")));
			this.mnuUnsubscribeAllInvalidFeeds.Text = resources.GetString("mnuUnsubscribeAllInvalidFeeds.Text");
			this.mnuUnsubscribeAllInvalidFeeds.Visible = ((bool)(resources.GetObject("mnuUnsubscribeAllInvalidFeeds.Visible")));
			// 
			// mnuUnsubscribeFeedsWithErrors
			// 
			this.mnuUnsubscribeFeedsWithErrors.Enabled = ((bool)(resources.GetObject("mnuUnsubscribeFeedsWithErrors.Enabled")));
			this.mnuUnsubscribeFeedsWithErrors.Index = 0;
			this.mnuUnsubscribeFeedsWithErrors.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuUnsubscribeFeedsWithErrors.Shortcut")));
			this.mnuUnsubscribeFeedsWithErrors.ShowShortcut = ((bool)(resources.GetObject("mnuUnsubscribeFeedsWithErrors.ShowShortcut")));
			this.mnuUnsubscribeFeedsWithErrors.Text = resources.GetString("mnuUnsubscribeFeedsWithErrors.Text");
			this.mnuUnsubscribeFeedsWithErrors.Visible = ((bool)(resources.GetObject("mnuUnsubscribeFeedsWithErrors.Visible")));
			this.mnuUnsubscribeFeedsWithErrors.Click += new System.EventHandler(this.mnuUnsubscribeFeedsWithErrors_Click);
			// 
			// mnuUnsubscribeErrorExceptXML
			// 
			this.mnuUnsubscribeErrorExceptXML.Enabled = ((bool)(resources.GetObject("mnuUnsubscribeErrorExceptXML.Enabled")));
			this.mnuUnsubscribeErrorExceptXML.Index = 1;
			this.mnuUnsubscribeErrorExceptXML.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuUnsubscribeErrorExceptXML.Shortcut")));
			this.mnuUnsubscribeErrorExceptXML.ShowShortcut = ((bool)(resources.GetObject("mnuUnsubscribeErrorExceptXML.ShowShortcut")));
			this.mnuUnsubscribeErrorExceptXML.Text = resources.GetString("mnuUnsubscribeErrorExceptXML.Text");
			this.mnuUnsubscribeErrorExceptXML.Visible = ((bool)(resources.GetObject("mnuUnsubscribeErrorExceptXML.Visible")));
			this.mnuUnsubscribeErrorExceptXML.Click += new System.EventHandler(this.mnuUnsubscribeErrorExceptXML_Click);
			// 
			// mnuUnsubscribeOrphanedFeeds
			// 
			this.mnuUnsubscribeOrphanedFeeds.Enabled = ((bool)(resources.GetObject("mnuUnsubscribeOrphanedFeeds.Enabled")));
			this.mnuUnsubscribeOrphanedFeeds.Index = 2;
			this.mnuUnsubscribeOrphanedFeeds.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuUnsubscribeOrphanedFeeds.Shortcut")));
			this.mnuUnsubscribeOrphanedFeeds.ShowShortcut = ((bool)(resources.GetObject("mnuUnsubscribeOrphanedFeeds.ShowShortcut")));
			this.mnuUnsubscribeOrphanedFeeds.Text = resources.GetString("mnuUnsubscribeOrphanedFeeds.Text");
			this.mnuUnsubscribeOrphanedFeeds.Visible = ((bool)(resources.GetObject("mnuUnsubscribeOrphanedFeeds.Visible")));
			this.mnuUnsubscribeOrphanedFeeds.Click += new System.EventHandler(this.mnuUnsubscribeOrphanedFeeds_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Enabled = ((bool)(resources.GetObject("menuItem10.Enabled")));
			this.menuItem10.Index = 4;
			this.menuItem10.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem10.Shortcut")));
			this.menuItem10.ShowShortcut = ((bool)(resources.GetObject("menuItem10.ShowShortcut")));
			this.menuItem10.Text = resources.GetString("menuItem10.Text");
			this.menuItem10.Visible = ((bool)(resources.GetObject("menuItem10.Visible")));
			// 
			// mnuImportOPML
			// 
			this.mnuImportOPML.Enabled = ((bool)(resources.GetObject("mnuImportOPML.Enabled")));
			this.mnuImportOPML.Index = 5;
			this.mnuImportOPML.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuImportOPML.Shortcut")));
			this.mnuImportOPML.ShowShortcut = ((bool)(resources.GetObject("mnuImportOPML.ShowShortcut")));
			this.mnuImportOPML.Text = resources.GetString("mnuImportOPML.Text");
			this.mnuImportOPML.Visible = ((bool)(resources.GetObject("mnuImportOPML.Visible")));
			this.mnuImportOPML.Click += new System.EventHandler(this.mnuImportOPML_Click);
			// 
			// mnuExportOPML
			// 
			this.mnuExportOPML.Enabled = ((bool)(resources.GetObject("mnuExportOPML.Enabled")));
			this.mnuExportOPML.Index = 6;
			this.mnuExportOPML.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuExportOPML.Shortcut")));
			this.mnuExportOPML.ShowShortcut = ((bool)(resources.GetObject("mnuExportOPML.ShowShortcut")));
			this.mnuExportOPML.Text = resources.GetString("mnuExportOPML.Text");
			this.mnuExportOPML.Visible = ((bool)(resources.GetObject("mnuExportOPML.Visible")));
			this.mnuExportOPML.Click += new System.EventHandler(this.mnuExportOPML_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Enabled = ((bool)(resources.GetObject("menuItem14.Enabled")));
			this.menuItem14.Index = 7;
			this.menuItem14.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem14.Shortcut")));
			this.menuItem14.ShowShortcut = ((bool)(resources.GetObject("menuItem14.ShowShortcut")));
			this.menuItem14.Text = resources.GetString("menuItem14.Text");
			this.menuItem14.Visible = ((bool)(resources.GetObject("menuItem14.Visible")));
			// 
			// mnuRefreshFeeds
			// 
			this.mnuRefreshFeeds.Enabled = ((bool)(resources.GetObject("mnuRefreshFeeds.Enabled")));
			this.mnuRefreshFeeds.Index = 8;
			this.mnuRefreshFeeds.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRefreshFeeds.Shortcut")));
			this.mnuRefreshFeeds.ShowShortcut = ((bool)(resources.GetObject("mnuRefreshFeeds.ShowShortcut")));
			this.mnuRefreshFeeds.Text = resources.GetString("mnuRefreshFeeds.Text");
			this.mnuRefreshFeeds.Visible = ((bool)(resources.GetObject("mnuRefreshFeeds.Visible")));
			this.mnuRefreshFeeds.Click += new System.EventHandler(this.mnuRefreshFeeds_Click);
			// 
			// mnuWorkOffline
			// 
			this.mnuWorkOffline.Enabled = ((bool)(resources.GetObject("mnuWorkOffline.Enabled")));
			this.mnuWorkOffline.Index = 9;
			this.mnuWorkOffline.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuWorkOffline.Shortcut")));
			this.mnuWorkOffline.ShowShortcut = ((bool)(resources.GetObject("mnuWorkOffline.ShowShortcut")));
			this.mnuWorkOffline.Text = resources.GetString("mnuWorkOffline.Text");
			this.mnuWorkOffline.Visible = ((bool)(resources.GetObject("mnuWorkOffline.Visible")));
			this.mnuWorkOffline.Click += new System.EventHandler(this.mnuWorkOffline_Click);
			// 
			// mnuRefreshFeedList
			// 
			this.mnuRefreshFeedList.Enabled = ((bool)(resources.GetObject("mnuRefreshFeedList.Enabled")));
			this.mnuRefreshFeedList.Index = 11;
			this.mnuRefreshFeedList.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRefreshFeedList.Shortcut")));
			this.mnuRefreshFeedList.ShowShortcut = ((bool)(resources.GetObject("mnuRefreshFeedList.ShowShortcut")));
			this.mnuRefreshFeedList.Text = resources.GetString("mnuRefreshFeedList.Text");
			this.mnuRefreshFeedList.Visible = ((bool)(resources.GetObject("mnuRefreshFeedList.Visible")));
			this.mnuRefreshFeedList.Click += new System.EventHandler(this.mnuRefreshFeedList_Click);
			// 
			// mnuSelectAll
			// 
			this.mnuSelectAll.Enabled = ((bool)(resources.GetObject("mnuSelectAll.Enabled")));
			this.mnuSelectAll.Index = 12;
			this.mnuSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSelectAll.Shortcut")));
			this.mnuSelectAll.ShowShortcut = ((bool)(resources.GetObject("mnuSelectAll.ShowShortcut")));
			this.mnuSelectAll.Text = resources.GetString("mnuSelectAll.Text");
			this.mnuSelectAll.Visible = ((bool)(resources.GetObject("mnuSelectAll.Visible")));
			this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
			// 
			// mnuChangeLocation
			// 
			this.mnuChangeLocation.Enabled = ((bool)(resources.GetObject("mnuChangeLocation.Enabled")));
			this.mnuChangeLocation.Index = 13;
			this.mnuChangeLocation.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuChangeLocation.Shortcut")));
			this.mnuChangeLocation.ShowShortcut = ((bool)(resources.GetObject("mnuChangeLocation.ShowShortcut")));
			this.mnuChangeLocation.Text = resources.GetString("mnuChangeLocation.Text");
			this.mnuChangeLocation.Visible = ((bool)(resources.GetObject("mnuChangeLocation.Visible")));
			this.mnuChangeLocation.Click += new System.EventHandler(this.mnuChangeLocation_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 14;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// mnuExit
			// 
			this.mnuExit.Enabled = ((bool)(resources.GetObject("mnuExit.Enabled")));
			this.mnuExit.Index = 15;
			this.mnuExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuExit.Shortcut")));
			this.mnuExit.ShowShortcut = ((bool)(resources.GetObject("mnuExit.ShowShortcut")));
			this.mnuExit.Text = resources.GetString("mnuExit.Text");
			this.mnuExit.Visible = ((bool)(resources.GetObject("mnuExit.Visible")));
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 1;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuGroup,
																					  this.mnuUnsubscribeFeed,
																					  this.menuItem7,
																					  this.mnuCopyUrl,
																					  this.mnuEditUrl,
																					  this.mnuViewSource,
																					  this.menuItem9,
																					  this.mnuDontCleanup,
																					  this.menuItem8,
																					  this.mnuResetSchedule,
																					  this.mnuResetFeed});
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// mnuGroup
			// 
			this.mnuGroup.Enabled = ((bool)(resources.GetObject("mnuGroup.Enabled")));
			this.mnuGroup.Index = 0;
			this.mnuGroup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGroup.Shortcut")));
			this.mnuGroup.ShowShortcut = ((bool)(resources.GetObject("mnuGroup.ShowShortcut")));
			this.mnuGroup.Text = resources.GetString("mnuGroup.Text");
			this.mnuGroup.Visible = ((bool)(resources.GetObject("mnuGroup.Visible")));
			this.mnuGroup.Click += new System.EventHandler(this.mnuFeedsCategory_Click);
			// 
			// mnuUnsubscribeFeed
			// 
			this.mnuUnsubscribeFeed.Enabled = ((bool)(resources.GetObject("mnuUnsubscribeFeed.Enabled")));
			this.mnuUnsubscribeFeed.Index = 1;
			this.mnuUnsubscribeFeed.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuUnsubscribeFeed.Shortcut")));
			this.mnuUnsubscribeFeed.ShowShortcut = ((bool)(resources.GetObject("mnuUnsubscribeFeed.ShowShortcut")));
			this.mnuUnsubscribeFeed.Text = resources.GetString("mnuUnsubscribeFeed.Text");
			this.mnuUnsubscribeFeed.Visible = ((bool)(resources.GetObject("mnuUnsubscribeFeed.Visible")));
			this.mnuUnsubscribeFeed.Click += new System.EventHandler(this.mnuFeedsUnsubscribe_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
			this.menuItem7.Index = 2;
			this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
			this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
			this.menuItem7.Text = resources.GetString("menuItem7.Text");
			this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
			// 
			// mnuCopyUrl
			// 
			this.mnuCopyUrl.Enabled = ((bool)(resources.GetObject("mnuCopyUrl.Enabled")));
			this.mnuCopyUrl.Index = 3;
			this.mnuCopyUrl.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuCopyUrl.Shortcut")));
			this.mnuCopyUrl.ShowShortcut = ((bool)(resources.GetObject("mnuCopyUrl.ShowShortcut")));
			this.mnuCopyUrl.Text = resources.GetString("mnuCopyUrl.Text");
			this.mnuCopyUrl.Visible = ((bool)(resources.GetObject("mnuCopyUrl.Visible")));
			this.mnuCopyUrl.Click += new System.EventHandler(this.mnuCopyUrl_Click);
			// 
			// mnuEditUrl
			// 
			this.mnuEditUrl.Enabled = ((bool)(resources.GetObject("mnuEditUrl.Enabled")));
			this.mnuEditUrl.Index = 4;
			this.mnuEditUrl.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditUrl.Shortcut")));
			this.mnuEditUrl.ShowShortcut = ((bool)(resources.GetObject("mnuEditUrl.ShowShortcut")));
			this.mnuEditUrl.Text = resources.GetString("mnuEditUrl.Text");
			this.mnuEditUrl.Visible = ((bool)(resources.GetObject("mnuEditUrl.Visible")));
			this.mnuEditUrl.Click += new System.EventHandler(this.mnuEditUrl_Click);
			// 
			// mnuViewSource
			// 
			this.mnuViewSource.Enabled = ((bool)(resources.GetObject("mnuViewSource.Enabled")));
			this.mnuViewSource.Index = 5;
			this.mnuViewSource.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuViewSource.Shortcut")));
			this.mnuViewSource.ShowShortcut = ((bool)(resources.GetObject("mnuViewSource.ShowShortcut")));
			this.mnuViewSource.Text = resources.GetString("mnuViewSource.Text");
			this.mnuViewSource.Visible = ((bool)(resources.GetObject("mnuViewSource.Visible")));
			this.mnuViewSource.Click += new System.EventHandler(this.mnuViewSource_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Enabled = ((bool)(resources.GetObject("menuItem9.Enabled")));
			this.menuItem9.Index = 6;
			this.menuItem9.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem9.Shortcut")));
			this.menuItem9.ShowShortcut = ((bool)(resources.GetObject("menuItem9.ShowShortcut")));
			this.menuItem9.Text = resources.GetString("menuItem9.Text");
			this.menuItem9.Visible = ((bool)(resources.GetObject("menuItem9.Visible")));
			// 
			// mnuDontCleanup
			// 
			this.mnuDontCleanup.Enabled = ((bool)(resources.GetObject("mnuDontCleanup.Enabled")));
			this.mnuDontCleanup.Index = 7;
			this.mnuDontCleanup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuDontCleanup.Shortcut")));
			this.mnuDontCleanup.ShowShortcut = ((bool)(resources.GetObject("mnuDontCleanup.ShowShortcut")));
			this.mnuDontCleanup.Text = resources.GetString("mnuDontCleanup.Text");
			this.mnuDontCleanup.Visible = ((bool)(resources.GetObject("mnuDontCleanup.Visible")));
			this.mnuDontCleanup.Click += new System.EventHandler(this.mnuDontCleanup_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.menuItem8.Index = 8;
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
		}
	}
}
