namespace almeRix.UI
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Web;
	using System.Windows.Forms;

	using almeRix.Schedule;
	using almeRix.Util;

	/// <summary>
	/// Main Form class
	/// </summary>
	internal partial class MainUI : Form
	{
		#region Types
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
		#endregion // Delegates

		/// <summary>
		/// Clears single-feed details when several feeds are selected; shared check boxes go to
		/// Indeterminate so no one feed's value is shown as the common one.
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
				// Schedule detail controls are disabled and neither schedule option is checked,
				// since the selected feeds may use different schedules.
				updateUseCustomSchedule(false);
				this.optUseIVNSchedule.Checked = false;
				this.optUseCustomSchedule.Checked = false;

				this.lblFolderDetailsFolderName.ResetText();

				// Cleanup and security settings stay disabled during multiple selection.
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
		/// Enables or disables only the controls that describe a custom schedule; exceptions are
		/// swallowed.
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
			// A panel height of zero marks the hidden state; showing it again restores the last
			// stored height.
			if (this.panelTabs.Height == 0)
			{
				this.panelTabs.Height = App.Settings.TabsHeight;
				App.Settings.TabsHidden = false;
				App.Settings.TabsHeight = this.panelTabs.Height;
			}
			else
			{
				// The stored height is overwritten with zero here, so the next show relies on the
				// stored value being nonzero.
				this.panelTabs.Height = 0;
				App.Settings.TabsHidden = true;
				App.Settings.TabsHeight = this.panelTabs.Height;
			}
		}

		private void splitter1_MouseUp(object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the height after the splitter is dragged so that showing the tabs again
			// restores it.
			App.Settings.TabsHeight = this.panelTabs.Height;
		}

		private void picHideTabs_Click(object sender, System.EventArgs e)
		{
			if (this.panelTabs.Height == 0)
			{
				// A stored height of zero, as written when the panel is hidden, would reopen the
				// panel at zero height, so 232 is used as the fallback.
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

		/// <summary>
		/// Returns null when the embedded resource cannot be read, so the button image may be
		/// cleared.
		/// </summary>
		private System.Drawing.Bitmap getDownImage()
		{
			try
			{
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
		/// Every mouse or key event on the schedule controls reapplies the schedule, so it is
		/// applied on each interaction, not only on a change of value.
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
			launchXMLInDefaultBrowser(lblFeedURL.Text);
		}

		private void mnuSubscriptions_Popup(object sender, System.EventArgs e)
		{
			// Syncs the check mark with the setting each time the menu opens, since the setting
			// can change elsewhere.
			mnuWorkOffline.Checked = App.Settings.WorkOffline;
		}

		/// <summary>
		/// Turning offline off while auto-detect is on needs a Yes first; No leaves both settings
		/// unchanged, and Yes also turns auto-detect off before working offline is switched off.
		/// </summary>
		private void mnuWorkOffline_Click(object sender, System.EventArgs e)
		{
			// Only the case of leaving offline mode with auto-detect on asks the user; every other
			// case toggles straight away.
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

	}
}
