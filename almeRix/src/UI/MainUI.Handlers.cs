/*
 * Event handlers of the main window turn menu, context-menu, list and tab-control events into
 * calls on form helpers, and write the feed settings edited on the tabs back into the
 * subscriptions. Edits that apply to all selected feeds go through changeSelectedFeeds. It finds
 * each selected row's feed by the title in its second column, runs a delegate on it under the
 * subscription lock, and saves once. Handlers that updateTab would also trigger by setting control
 * values check the control's Focused state, so only edits made by the user are written. The tabs
 * panel's height and hidden state are kept in App.Settings, where a height of zero means hidden.
 */
namespace almeRix.UI
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Web;
	using System.Windows.Forms;

	using almeRix.Util;

	/// <summary>
	/// Main Form class
	/// </summary>
	internal partial class MainUI : Form
	{
		#region Types
		/// <summary>
		/// Selects which feeds unsubscribeErrorFeeds removes; the three unsubscribe menu handlers
		/// pass All, AllExeptXML and Orphaned. The numbers are given explicitly, so reordering the
		/// members does not change them.
		/// </summary>
		private enum ErrorType
		{
			All = 0,
			AllExeptXML = 1,
			Orphaned = 2
		}
		#endregion // Types

		#region Delegates
		private delegate	void	resetImageHandler();
		private delegate	void	updateImageHandler(System.Drawing.Image img);
		private delegate	void	updateFeedDelegate(FeedUpdatedEventArgs args);
		private delegate	void	updateActivityStateDelegate(iVnActivityState 
			state);
		private delegate	void	selectFeedDelegate(string feedName);
		/// <summary>
		/// Signature of the per-feed edit that changeSelectedFeeds runs; it receives both the feed
		/// found by title and its list row, so one delegate can change the stored setting and the
		/// visible column together.
		/// </summary>
		private delegate	void	feedAction(almeRix.Feeds.Subscriptions.Feed f, ListViewItem it);
		#endregion // Delegates

		/// <summary>
		/// Clears the single-feed display and puts the shared setting controls into a mixed state,
		/// so no one feed's values appear to apply to the whole selection. The five check boxes
		/// become Indeterminate, both schedule options are unchecked and the schedule inputs are
		/// disabled. Any exception is logged, and the steps after the failing one are skipped.
		/// </summary>
		private void resetControlsMultupleSelection()
		{
			try
			{
				this.lblFeedURL.ResetText();
				this.lblTitle.ResetText();
				this.picFeedIcon.Visible = true;
				this.lvFeedProperties.Items.Clear();
				this.FeedOverviewDescriptionText.ResetText();
				this.FeedOverviewStatusText.ResetText();
				this.txtLastModified.ResetText();
				this.txtLastChecked.ResetText();
				this.FeedOverviewStatusPicture.Visible = false;
				this.FeedOverviewImage.Image = null;
				this.FeedOverviewImage.Visible = false;
	                
				// The content, duplicate and schedule controls stay enabled because their edits
				// are written to every selected feed through changeSelectedFeeds.
				this.grpContent.Enabled = true;
		    
				this.lblComparePreviouslyDownloadedItems.Enabled = true;
				this.grpDuplicates.Enabled = true;
				this.chkDownloadHTML.Enabled = true;
				this.chkDescriptionChanged.Enabled = true;
				this.chkLinkChanged.Enabled = true;
				this.optStrict.Enabled = true;
				this.optRelaxed.Enabled = true;
				this.chkTitleChanged.Enabled = true;
				this.lblMatch.Enabled = true;
				this.chkFeedDeactivated.Enabled = true;
				this.chkDownloadHTML.CheckState = CheckState.Indeterminate;
				this.chkDescriptionChanged.CheckState = CheckState.Indeterminate;
				this.chkLinkChanged.CheckState = CheckState.Indeterminate;
				this.chkTitleChanged.CheckState = CheckState.Indeterminate;
				this.chkFeedDeactivated.CheckState = CheckState.Indeterminate;
	                
				this.grpCustomSchedule.Enabled = true;
				this.optUseIVNSchedule.Enabled = true;
				this.optUseCustomSchedule.Enabled = true;
				// Disables the day, frequency and start-time inputs, since with neither schedule
				// option checked no custom schedule is shown as in force.
				updateUseCustomSchedule(false);
				this.optUseIVNSchedule.Checked = false;
				this.optUseCustomSchedule.Checked = false;

				this.lblFolderDetailsFolderName.ResetText();

				// Cleanup and the security Apply button are disabled here, because setDontCleanup
				// and btnApplySecuritySettings_Click act on selectedFeed alone.
				this.chkDontCleanup.Enabled = false;
				this.btnApplySecuritySettings.Enabled = false;

			}
			catch (Exception e)
			{
				SimpleLogger.Log(
					"An error happened while resetting tab controls: "
					+ e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Enables or disables the custom-schedule inputs and their labels as one group; any
		/// exception is swallowed without logging.
		/// </summary>
		private void updateUseCustomSchedule(bool enabled)
		{
			try
			{
				this.comboCustomUpdateDays.Enabled = enabled;
				this.comboCustomUpdateFrequency.Enabled = enabled;
				this.pickCustomStartTime.Enabled = enabled;
				this.lblUpdateOn.Enabled = enabled;
				this.lblStartingAt.Enabled = enabled;
			}
			catch
			{
			}
		}

		private void tabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateTab();
		}

		private void btnHideTabs_Click(object sender, System.EventArgs e)
		{
			// A panel height of zero is the hidden state. When showing, a stored height of zero
			// falls back to 232: after a hide has stored 0, showing sets Height to 232 and stores
			// 232.
			if (this.panelTabs.Height == 0)
			{
				if (App.Settings.TabsHeight == 0)
				{
					App.Settings.TabsHeight = 232;
				}
				this.panelTabs.Height = App.Settings.TabsHeight;
				App.Settings.TabsHidden = false;
				App.Settings.TabsHeight = this.panelTabs.Height;
			}
			else
			{
				// The stored height is overwritten with zero here, so the next show falls back to
				// 232 when the stored value is zero.
				this.panelTabs.Height = 0;
				App.Settings.TabsHidden = true;
				App.Settings.TabsHeight = this.panelTabs.Height;
			}
		}

		private void splitter1_MouseUp(object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			// Keeps the height the user dragged the splitter to, for use on the next show; a hide
			// in between overwrites it with zero.
			App.Settings.TabsHeight = this.panelTabs.Height;
		}

		private void picHideTabs_Click(object sender, System.EventArgs e)
		{
			// Same toggle as btnHideTabs_Click, but it also swaps the arrow picture, up when the
			// tabs are shown and down when they are hidden. On show it does not write the height
			// back to TabsHeight. splitter1_DoubleClick also routes here.
			if (this.panelTabs.Height == 0)
			{
				if (App.Settings.TabsHeight == 0)
				{
					App.Settings.TabsHeight = 232;
				}
				this.panelTabs.Height = App.Settings.TabsHeight;
				App.Settings.TabsHidden = false;
				picHideTabs.Image = getUpImage();
			}
			else
			{
				this.panelTabs.Height = 0;
				App.Settings.TabsHidden = true;
				App.Settings.TabsHeight = this.panelTabs.Height;
				picHideTabs.Image = getDownImage();
			}
		}

		private System.Drawing.Bitmap getDownImage()
		{
			try
			{
				// Reads the image from a resource embedded in the running assembly. If the
				// resource is missing, the stream is null and the Bitmap constructor throws; the
				// error is logged and null is returned, which leaves the picture box without an
				// image.
				Stream s = Assembly.GetExecutingAssembly()
					.GetManifestResourceStream("almeRix.bmp.down.gif");

				System.Drawing.Bitmap bm = new System.Drawing.Bitmap(s);
				return bm;
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Could not obtain icon: " + e.Message,
					e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return null;
		}

		private System.Drawing.Bitmap getUpImage()
		{
			try
			{
				// Same as getDownImage, for the up arrow resource; on failure it logs and returns
				// null.
				Stream s = Assembly.GetExecutingAssembly()
					.GetManifestResourceStream("almeRix.bmp.up.gif");

				System.Drawing.Bitmap bm = new System.Drawing.Bitmap(s);
				return bm;
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Could not obtain icon: " + e.Message,
					e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return null;
		}

		/// <summary>
		/// Each of these mouse and key handlers writes the schedule controls to all selected feeds.
		/// applyCustomSchedule reads the controls at the moment the event fires, so the Focused
		/// change handlers further down also write the value as it stands after the change.
		/// </summary>
		private void comboCustomUpdateDays_Click(object sender, System.EventArgs e)
		{
			applyCustomSchedule();
		}

		private void comboCustomUpdateDays_MouseUp(object sender,
			System.Windows.Forms.MouseEventArgs e)
		{
			applyCustomSchedule();
		}

		private void comboCustomUpdateDays_KeyPress(object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			applyCustomSchedule();
		}

		private void comboCustomUpdateFrequency_KeyPress(object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			applyCustomSchedule();
		}

		private void comboCustomUpdateFrequency_MouseUp(object sender,
			System.Windows.Forms.MouseEventArgs e)
		{
			applyCustomSchedule();
		}

		private void pickCustomStartTime_MouseUp(object sender,
			System.Windows.Forms.MouseEventArgs e)
		{
			applyCustomSchedule();
		}

		private void pickCustomStartTime_KeyPress(object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			applyCustomSchedule();
		}

		private void optUseCustomSchedule_KeyPress(object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			// Pressing a key on either option button also writes UseCustom from
			// optUseCustomSchedule.Checked to every selected feed.
			applyCustomSchedule();
		}

		private void optUseIVNSchedule_KeyPress(object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			applyCustomSchedule();
		}

		private void lblFeedURL_LinkClicked(object sender,
			System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the address shown in the label, which is the selected feed's link.
			launchXMLInDefaultBrowser(lblFeedURL.Text);
		}

		private void mnuSubscriptions_Popup(object sender, System.EventArgs e)
		{
			// Sets the check mark from the setting each time the menu opens, so it shows the state
			// as it is then rather than at the last click.
			mnuWorkOffline.Checked = App.Settings.WorkOffline;
		}

		private void mnuWorkOffline_Click(object sender, System.EventArgs e)
		{
			// Leaving offline mode while auto-detection is on first asks the user. Yes turns
			// auto-detection off and the toggle proceeds. No returns without changing either
			// setting.
			if (App.Settings.AutoDetectOffline && App.Settings.WorkOffline)
			{
				string txt = string.Format(App.GetResourceString(
					"MsgBoxAutoDetectOffline"), Environment.NewLine);

				if ((DialogResult.No == MessageBox.Show(this as IWin32Window, 
					txt, "almeRix", MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question)))
				{
					return;
				}
				else
				{
					App.Settings.AutoDetectOffline = false;
				}
			}

			App.Settings.WorkOffline = !App.Settings.WorkOffline;
			this.mnuWorkOffline.Checked = App.Settings.WorkOffline;
		}

		#region Menu and control handlers

		private void mnuAddNewSubscription_Click(object sender, System.EventArgs e)
		{
			quickSubscribe(null);
		}

		private void cxmnuAddNewSubscription_Click(object sender, System.EventArgs e)
		{
			quickSubscribe(null);
		}

		private void mnuAddFeed_Click(object sender, System.EventArgs e)
		{
			subscribeToFeed();
		}

		private void cxmnuSearchFeeds_Click(object sender, System.EventArgs e)
		{
			subscribeToFeed();
		}

		/// <summary>
		/// A custom database set by group policy is one of the databases AddFeeds offers.
		/// </summary>
		private void mnuSearchCustomFeedDatabase_Click(object sender, System.EventArgs e)
		{
			subscribeToFeed();
		}

		private void mnuFeedsUnsubscribe_Click(object sender, System.EventArgs e)
		{
			unsubscribeSelectedFeeds();
		}

		private void mnuUnsubscribeFeedsWithErrors_Click(object sender, System.EventArgs e)
		{
			unsubscribeErrorFeeds(ErrorType.All);
		}

		private void mnuUnsubscribeErrorExceptXML_Click(object sender, System.EventArgs e)
		{
			unsubscribeErrorFeeds(ErrorType.AllExeptXML);
		}

		private void mnuUnsubscribeOrphanedFeeds_Click(object sender, System.EventArgs e)
		{
			unsubscribeErrorFeeds(ErrorType.Orphaned);
		}

		private void mnuImportOPML_Click(object sender, System.EventArgs e)
		{
			importOPML(null);
		}

		private void mnuExportOPML_Click(object sender, System.EventArgs e)
		{
			// The main menu passes false and the context menu passes true to exportFeeds.
			exportFeeds(false);
		}

		private void cxmnuExportOPML_Click(object sender, System.EventArgs e)
		{
			exportFeeds(true);
		}

		private void mnuRefreshFeeds_Click(object sender, System.EventArgs e)
		{
			App.OutlookProcess.RefreshAllFeeds();
		}

		private void mnuRefreshFeedList_Click(object sender, System.EventArgs e)
		{
			loadFeeds();
		}

		private void mnuSelectAll_Click(object sender, System.EventArgs e)
		{
			selectAllFeeds();
		}

		private void mnuChangeLocation_Click(object sender, System.EventArgs e)
		{
			// Passes whether more than one feed is selected; the folder button on the tab passes
			// false and true instead.
			chooseBaseFolder(lvFeeds.SelectedItems.Count > 1, false);
		}

		private void cxmnuChangeLocation_Click(object sender, System.EventArgs e)
		{
			chooseBaseFolder(lvFeeds.SelectedItems.Count > 1, false);
		}

		private void btnPickFolder_Click(object sender, System.EventArgs e)
		{
			chooseBaseFolder(false, true);
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnuFeedsCategory_Click(object sender, System.EventArgs e)
		{
			// Categories are saved only when the picker reports changes. The chosen category is
			// then written to each selected feed and to its list column at index 5, and
			// changeSelectedFeeds saves the subscriptions. Cancel changes nothing.
			CategoryPicker picker = new CategoryPicker();
			if (picker.ShowDialog(this) == DialogResult.OK)
			{
				if (picker.IsDirty)
				{
					picker.SaveCategories();
				}
				changeSelectedFeeds(delegate(almeRix.Feeds.Subscriptions.Feed f, ListViewItem it)
				{
					f.Category = picker.SelectedCategory;
					it.SubItems[5].Text = f.Category;
				});
			}
		}

		private void mnuCopyUrl_Click(object sender, System.EventArgs e)
		{
			if (selectedFeed != null)
			{
				// Copies the channel link of selectedFeed, and nothing when no feed is selected;
				// passing true keeps the data on the clipboard after the program exits.
				Clipboard.SetDataObject(selectedFeed.Channel.Link, true);
			}
		}

		private void cxmnuCopyUrl_Click(object sender, System.EventArgs e)
		{
			mnuCopyUrl_Click(sender, e);
		}

		private void cxmnuCopy_Click(object sender, System.EventArgs e)
		{
			if (lvFeedProperties.SelectedItems.Count > 0)
			{
				// Copies the value column, index 1, of the first selected property row.
				Clipboard.SetDataObject(lvFeedProperties.SelectedItems[0].SubItems[1].Text, true);
			}
		}

		private void lvFeedProperties_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Copy is enabled only while a property row is selected.
			cxmnuCopy.Enabled = (lvFeedProperties.SelectedItems.Count > 0);
		}

		/// <summary>
		/// A right click on the address offers the feed's context menu.
		/// </summary>
		private void lblFeedURL_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				contextMenu1.Show(lblFeedURL, new System.Drawing.Point(e.X, e.Y));
			}
		}

		private void mnuEditUrl_Click(object sender, System.EventArgs e)
		{
			EditFeedUrl();
		}

		private void cxmnuEditUrl_Click(object sender, System.EventArgs e)
		{
			EditFeedUrl();
		}

		private void mnuViewSource_Click(object sender, System.EventArgs e)
		{
			viewInBrowser();
		}

		private void cxmnuViewInBrowser_Click(object sender, System.EventArgs e)
		{
			viewInBrowser();
		}

		private void mnuDontCleanup_Click(object sender, System.EventArgs e)
		{
			if (selectedFeed != null)
			{
				// Inverts the stored flag of selectedFeed; setDontCleanup keeps the menu, the
				// context menu and the check box in step.
				setDontCleanup(!selectedFeed.DontCleanupItems);
			}
		}

		private void cxmnuDontCleanup_Click(object sender, System.EventArgs e)
		{
			mnuDontCleanup_Click(sender, e);
		}

		/// <summary>
		/// updateTab sets the box to the feed's own value, which changes nothing.
		/// </summary>
		private void chkDontCleanup_CheckedChanged(object sender, System.EventArgs e)
		{
			if (selectedFeed != null && selectedFeed.DontCleanupItems != chkDontCleanup.Checked)
			{
				setDontCleanup(chkDontCleanup.Checked);
			}
		}

		/// <summary>
		/// Saves the subscriptions at once, then updates both menu checks and the box. Setting
		/// chkDontCleanup.Checked raises its CheckedChanged handler again. By then the feed's flag
		/// already equals the new value, so that handler does not call back in. Callers must ensure
		/// selectedFeed is not null.
		/// </summary>
		private void setDontCleanup(bool dontCleanup)
		{
			selectedFeed.DontCleanupItems = dontCleanup;
			App.MySubscriptions.Save();
			mnuDontCleanup.Checked = dontCleanup;
			cxmnuDontCleanup.Checked = dontCleanup;
			chkDontCleanup.Checked = dontCleanup;
		}

		private void mnuFeedsResetSchedule_Click(object sender, System.EventArgs e)
		{
			resetSchedule();
		}

		private void mnuResetFeed_Click(object sender, System.EventArgs e)
		{
			resetSelectedFeeds();
		}

		private void cxmnuSelectInOutlook_Click(object sender, System.EventArgs e)
		{
			if (selectedFeed != null)
			{
				// Opens the Outlook folder of selectedFeed; double-clicking a row in the list does
				// the same.
				App.OutlookProcess.NavigateFeedFolder(selectedFeed);
			}
		}

		private void lvFeeds_DoubleClick(object sender, System.EventArgs e)
		{
			cxmnuSelectInOutlook_Click(sender, e);
		}

		private void lvFeeds_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The keys of the list are the shortcuts of the menu items.
		}

		private void MainUI_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The keys of the window are the shortcuts of the menu items.
		}

		private void lvFeeds_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepts dropped files or text as a copy; for other data, Effect is left unchanged.
			if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void feedSettings_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			lvFeeds_DragEnter(sender, e);
		}

		private void lvFeeds_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			handleDragDrop(e.Data);
		}

		private void feedSettings_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			handleDragDrop(e.Data);
		}

		private void MainUI_SizeChanged(object sender, System.EventArgs e)
		{
			// Resizing, moving and location changes all store the window position.
			storeWindowLocation();
		}

		private void feedSettings_Move(object sender, System.EventArgs e)
		{
			storeWindowLocation();
		}

		private void feedSettings_LocationChanged(object sender, System.EventArgs e)
		{
			storeWindowLocation();
		}

		private void splitter1_DoubleClick(object sender, System.EventArgs e)
		{
			picHideTabs_Click(sender, e);
		}

		private void mnuToolsOptions_Click(object sender, System.EventArgs e)
		{
			App.OutlookProcess.ShowPreferences(this, null);
		}

		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, App.LibraryPath() + "almeRix.chm");
		}

		private void mnuFAQ_Click(object sender, System.EventArgs e)
		{
			// Opens the same help file at its keyword index on the FAQ entry.
			Help.ShowHelp(this, App.LibraryPath() + "almeRix.chm", HelpNavigator.KeywordIndex, "FAQ");
		}

		private void menuCheckProgramUpdates_Click(object sender, System.EventArgs e)
		{
			// No update check exists to call.
		}

		private void mnuCorpLicensing_Click(object sender, System.EventArgs e)
		{
			Activation.DisplayCorpDialog(this, true, false);
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			App.OutlookProcess.ShowAbout();
		}

		#endregion

		#region Feed settings of the tabs

		/// <summary>
		/// Runs the action on every selected feed under the subscription lock, then saves.
		/// </summary>
		private void changeSelectedFeeds(feedAction action)
		{
			try
			{
				App.MySubscriptions.GetLock();
				try
				{
					foreach (ListViewItem it in lvFeeds.SelectedItems)
					{
						// Feeds are looked up by the title in column index 1, so a row's title
						// must match its stored feed's title.
						action(App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text), it);
					}
					// Saved while the lock is still held, once after all rows, so the edits are
					// written together.
					App.MySubscriptions.SaveWithLock();
				}
				finally
				{
					// Released in finally, so a failing action or save does not leave the lock
					// held. The exception then reaches the outer catch and is logged, and edits
					// already made to earlier rows stay in memory unsaved.
					App.MySubscriptions.ReleaseLock();
				}
			}
			catch (Exception e)
			{
				SimpleLogger.Log("An error happened updating the selected feeds: " + e.Message,
					e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Writes the schedule controls into the selected feeds; FeedWorker.reschedule reads them.
		/// </summary>
		private void applyCustomSchedule()
		{
			changeSelectedFeeds(delegate(almeRix.Feeds.Subscriptions.Feed f, ListViewItem it)
			{
				// UpdateDays and UpdateFrequency store combo indexes, not the displayed text; with
				// no item chosen, SelectedIndex is -1. The start time passes through
				// Utility.StoreDateTimeUTC before it is stored.
				f.Schedule.UseCustom = optUseCustomSchedule.Checked;
				f.Schedule.UpdateDays = comboCustomUpdateDays.SelectedIndex;
				f.Schedule.UpdateFrequency = comboCustomUpdateFrequency.SelectedIndex;
				f.Schedule.UpdateStartTime = Utility.StoreDateTimeUTC(pickCustomStartTime.Value);
			});
		}

		/// <summary>
		/// updateTab also sets these values; only a change made in the control itself is applied.
		/// </summary>
		private void comboCustomUpdateDays_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboCustomUpdateDays.Focused)
			{
				applyCustomSchedule();
			}
		}

		private void comboCustomUpdateFrequency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboCustomUpdateFrequency.Focused)
			{
				applyCustomSchedule();
			}
		}

		private void pickCustomStartTime_ValueChanged(object sender, System.EventArgs e)
		{
			if (pickCustomStartTime.Focused)
			{
				applyCustomSchedule();
			}
		}

		private void optUseCustomSchedule_CheckedChanged(object sender, System.EventArgs e)
		{
			updateUseCustomSchedule(optUseCustomSchedule.Checked);
		}

		/// <summary>
		/// Both option handlers use optUseCustomSchedule's state, so the inputs are enabled only
		/// while the custom option is checked.
		/// </summary>
		private void optUseIVNSchedule_CheckedChanged(object sender, System.EventArgs e)
		{
			updateUseCustomSchedule(optUseCustomSchedule.Checked);
		}

		private void chkDownloadHTML_Click(object sender, System.EventArgs e)
		{
			// Click is used rather than CheckedChanged, so programmatic changes, such as the
			// Indeterminate state set for a multiple selection, write nothing.
			changeSelectedFeeds(delegate(almeRix.Feeds.Subscriptions.Feed f, ListViewItem it)
			{
				f.Schedule.AlwaysDownloadHTML = chkDownloadHTML.Checked;
			});
		}

		/// <summary>
		/// A deactivated feed carries the "not active" status that the list, resetSchedule and the
		/// error menus test; reactivating resets the feed so it is checked at once.
		/// </summary>
		private void chkFeedDeactivated_Click(object sender, System.EventArgs e)
		{
			changeSelectedFeeds(delegate(almeRix.Feeds.Subscriptions.Feed f, ListViewItem it)
			{
				if (chkFeedDeactivated.Checked)
				{
					// Deactivating sets LinkInactive and writes the localized status to the list
					// column at index 6 and the inactive icon to the row.
					f.LinkInactive = true;
					f.LastHTTPStatusCode = App.GetResourceString("MainFeedStatusNotActive");
					f.FeedIcon = (int)FeedIcons.Inactive;
					it.SubItems[6].Text = f.LastHTTPStatusCode;
					it.ImageIndex = f.FeedIcon;
				}
				else
				{
					resetFeed(f, it);
				}
			});
		}

		private void btnReactivateLink_Click(object sender, System.EventArgs e)
		{
			// Unchecks the box first because the click handler reads its Checked state; updateTab
			// then refreshes the tab from the changed feed.
			chkFeedDeactivated.Checked = false;
			chkFeedDeactivated_Click(sender, e);
			updateTab();
		}

		private void chkSecureFeed_CheckedChanged(object sender, System.EventArgs e)
		{
			// The credentials group follows the box in every case, but Apply is enabled only when
			// the user toggled it, not when updateTab loads a feed.
			grpSecureFeed.Enabled = chkSecureFeed.Checked;
			if (chkSecureFeed.Focused)
			{
				btnApplySecuritySettings.Enabled = true;
			}
		}

		private void optWindowsAuth_Click(object sender, System.EventArgs e)
		{
			btnApplySecuritySettings.Enabled = true;
		}

		private void optBasicDigestAuth_Click(object sender, System.EventArgs e)
		{
			btnApplySecuritySettings.Enabled = true;
		}

		private void txtUserName_TextChanged(object sender, System.EventArgs e)
		{
			if (txtUserName.Focused)
			{
				btnApplySecuritySettings.Enabled = true;
			}
		}

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			if (txtPassword.Focused)
			{
				btnApplySecuritySettings.Enabled = true;
			}
		}

		/// <summary>
		/// User name and password are encrypted with the key that updateTab and
		/// Getter.SetCredentials decrypt them with.
		/// </summary>
		private void btnApplySecuritySettings_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With the box off, Authentication becomes empty, yet the user name and password
				// are still encrypted from the text boxes and saved.
				if (!chkSecureFeed.Checked)
				{
					selectedFeed.Authentication = "";
				}
				else if (optWindowsAuth.Checked)
				{
					selectedFeed.Authentication = "Windows";
				}
				else
				{
					selectedFeed.Authentication = "Basic/Digest";
				}
				selectedFeed.User = EncDec.Encrypt(txtUserName.Text, "ENCRYPTION_KEY_PLACEHOLDER");
				selectedFeed.Pwd = EncDec.Encrypt(txtPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER");
				App.MySubscriptions.Save();
				// Disabled only after a successful save; after a logged error it stays enabled, so
				// Apply can be pressed again.
				btnApplySecuritySettings.Enabled = false;
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Couldn't save the feed's credentials due to: " + ex.Message,
					ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		#endregion

	}
}
