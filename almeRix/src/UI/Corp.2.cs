/*
 * Runs the activation side of the Corp form. A key typed into txtKey goes to Activation.Activate,
 * and the returned ActivationInfo is checked against a chain of failure cases. On success it is
 * stored in actInfo, persisted, and the App flags are reset. updateControls then reads actInfo and
 * those flags to choose which panels show: the activated details, the evaluation countdown, or the
 * evaluation-over notice. The remaining handlers open web pages or the local license file, switch
 * tabs, tie the startup checkbox to App.Settings.DontDisplayLicense, and swap the form's
 * AcceptButton so Enter in the key box activates instead of pressing OK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using almeRix.Util;
using System.Reflection;

namespace almeRix.UI
{
	internal partial class Corp : System.Windows.Forms.Form
	{
		#region Private Methods

		private void btnActivateNow_Click(object sender, System.EventArgs e)
		{
			// The button and the Enter key in txtKey_KeyPress both run this same activation path.
			activateNow();
		}

		private void activateNow()
		{
			// The outer finally restores the default cursor on every exit, including each early
			// return below.
			try
			{
				try
				{
					// An empty key does nothing; txtKey_TextChanged also keeps the button disabled
					// while the box is empty.
					if (txtKey.Text == "")
					{
						return;
					}

					string failMsg = null;

					ActivationInfo ai = null;

					try
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						ai = almeRix.Util.Activation.Activate(txtKey.Text);

						// The key is cleared only when Activate returns normally; if it throws,
						// the typed key stays so the user can retry.
						txtKey.Text = "";
					}
					catch (Exception )
					{

						failMsg = App.GetResourceString("ActivationFailedTryAgain");
						MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

						return;
					}


					// A null result gets its own message, separate from the thrown-exception case
					// above.
					if (ai == null)
					{

						failMsg = App.GetResourceString("ActivationFailedSupport");
						MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

						return;
					}


					// The first matching check wins. For example, an Error result with a company
					// name, a matching major version and Paid false shows the payment message,
					// even if MaxExceeded is also true.
					if (ai.Error)
					{
						// A missing company name or a zero major version is handled first, so a
						// zero version never reaches the renew check below.
						if (ai.CompanyName == null || ai.MajorVersion == 0)
						{
							// The resource text is formatted with Environment.NewLine as its
							// single argument.
							failMsg = string.Format(App.GetResourceString("ActivationFailedCode"), System.Environment.NewLine);
							MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						if (ai.MajorVersion != App.MajorVersion)
						{
							failMsg = App.GetResourceString("ActivationFailedRenew");
							MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						if (!ai.Paid)
						{
							failMsg = App.GetResourceString("ActivationFailedPayment");
							MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						if (ai.MaxExceeded)
						{
							failMsg = string.Format(App.GetResourceString("ActivationFailedMax"), System.Environment.NewLine);
							MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						// None of the specific reasons matched, so the generic retry message is
						// shown.
						failMsg = App.GetResourceString("ActivationFailedTryAgain");
						MessageBox.Show(this, failMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// actInfo must be set before SaveActivationSettings, which serializes
					// this.actInfo.
					actInfo = ai;

					// set these explicitly since we no longer set them in the constructor.
					if (actInfo.InstallDate == DateTime.MinValue)
					{
						// An existing install date is kept; only the unset default
						// DateTime.MinValue is replaced.
						actInfo.InstallDate = DateTime.Now;
					}
					actInfo.InstalledVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();


					// SaveActivationSettings logs its own failures, so the key file and install
					// date below are still written if it fails.
					SaveActivationSettings();
			
					almeRix.Util.Activation.SaveKey(App.Settings.AppFolderRoot + "key.txt");

					// This saves today's date in the current culture's short format, not
					// actInfo.InstallDate, so the two can differ when an earlier date was kept.
					string encInstallDate = EncDec.Encrypt(DateTime.Now.ToShortDateString(), "INSTALL_DATE_KEY_PLACEHOLDER");
					almeRix.Util.Activation.SaveInstallDate(encInstallDate);//encrypted install date

					// Resetting these flags keeps the evaluation branches of updateControls from
					// applying if the activated branch there is not taken.
					App.bork = false;
					App.Borked = false;
					App.frog = false;
					App.Frogger = 0;
					// updateControls below sets this checkbox again from
					// App.Settings.DontDisplayLicense, so this value lasts only if that setting
					// agrees.
					chkDisplayCorpOnStartup.Checked = false;
					App.MySubscriptions.EnableFeeds(); //Enable feeds if they're disabled.

					// refresh feeds only if the schedule is active
					if (App.ActivityState == iVnActivityState.ScheduleActive)
					{
						App.OutlookProcess.RefreshAllFeeds(); 
					}

					updateControls();
			
					pnlActivated.Refresh();
				}
				catch (ThreadAbortException)
				{
				}
				catch (Exception ex)
				{
					// Other failures are only logged, so the user sees no message for them.
					SimpleLogger.Log("Could not activate: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

		}

		private void SaveActivationSettings()
		{
			try
			{
				// The encrypted base64 form is stored in settings and passed to Activation.Save,
				// and App.Settings.Save then persists the settings.
				App.Settings.ActivationInfo = Util.Activation.MakeEncryptedBase64StringFromActivationInfo(this.actInfo);
				almeRix.Util.Activation.Save(App.Settings.ActivationInfo);

				App.Settings.Save();
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Could not save activation settings: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

		}

		private void updateControls()
		{
			if (App.Settings.DontDisplayLicense)
			{
				chkDisplayCorpOnStartup.Checked = false;
			}
			else
			{
				chkDisplayCorpOnStartup.Checked = true;
			}

			// There are three branches in priority order: a valid activation, then evaluation
			// (frog true and bork false), then bork true. If none match, the panels stay as they
			// were.
			if ((actInfo != null) && actInfo.Activated && (!(actInfo.Error)))
			{

				{
					lblAdminEmail.Text = actInfo.EmailAdmin;
					lblContactName.Text = actInfo.ContactName;

					if (actInfo.CompanyName == null)
					{
						lblCompanyName.Text = App.GetResourceString("NA");
					}
					else
					{
						// When the contact and company names are equal, the company label shows
						// N/A and lblAddress gets the Address resource text.
						if (actInfo.ContactName == actInfo.CompanyName)
						{
							lblAddress.Text = App.GetResourceString("Address");
							lblCompanyName.Text = App.GetResourceString("NA");
						}
						else
						{
							lblCompanyName.Text = actInfo.CompanyName;
						}
					}


					if (actInfo.CompanyDetails == null)
					{
						txtCompanyDetails.Text = App.GetResourceString("NA");
					}
					else
					{
						// replace \n with \r\n for string replacement.
						txtCompanyDetails.Text = actInfo.CompanyDetails.Replace("\n", "\r\n");
					}
					// This runs for both branches and turns literal "%D%A" sequences into line
					// breaks. For example, "Street%D%ACity" shows on two lines.
					txtCompanyDetails.Text = txtCompanyDetails.Text.Replace("%D%A", "\r\n");

					lblActivatedOn.Text = string.Format(App.GetResourceString("ActivationDate"), actInfo.InstallDate.ToLongDateString());
					pnlActivated.Visible = true;
					pnlActivated.BringToFront();

					pnlAlreadyActivated.Visible = true;
					pnlAlreadyActivated.BringToFront();



					// remove the limitations tab
					RemoveTabLimitations();


					tabActivation.SelectedTab = tabActiveLicense;

					return;

				}
			}


			if ((App.frog) && (!(App.bork)))
			{
				// remove the limitations tab
				RemoveTabLimitations();


				pnlEvaluation.Visible = true;
				pnlEvaluation.BringToFront();

				pnlAlreadyActivated.Visible = false;
				pnlAlreadyActivated.SendToBack();

				pnlActivation.Visible = true;
				pnlActivation.BringToFront();

				// For example, Frogger 12 gives 18 days. Frogger 35 gives -5, which is clamped to
				// 0 and shown in red.
				int remainingDays = 30 - App.Frogger;
				if (remainingDays < 0)
				{
					remainingDays = 0;
				}
				lblDays.Text = remainingDays.ToString();
				if (remainingDays == 0)
				{
					lblDays.ForeColor = Color.Red;
				}


				tabActivation.SelectedTab = tabActiveLicense;


				return;

			}


			// Show the evaluation is over if it is past due and is not activated
			if (App.bork)
			{
				pnlEvaluationOver.Visible = true;
				pnlEvaluationOver.BringToFront();

				pnlActivated.Visible = false;
				pnlActivated.SendToBack();

				pnlActivation.Visible = true;
				pnlActivation.BringToFront();

				pnlAlreadyActivated.Visible = false;
				pnlAlreadyActivated.SendToBack();

				tabActivation.SelectedTab = tabActiveLicense;

			}



		}

		#endregion

		#region Event Handlers

		private void txtKey_TextChanged(object sender, System.EventArgs e)
		{
			if (txtKey.Text != "")
			{
				btnActivateNow.Enabled = true;
			}
			else
			{
				btnActivateNow.Enabled = false;
			}
		}

		private void txtCompanyDetails_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every keypress is marked handled, so typed characters never change the details box.
			e.Handled = true;
		}


		private void txtKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 13 is the carriage-return character that the Enter key produces.
			if (e.KeyChar == 13)
			{
				activateNow();
				e.Handled = true;
			}
		}


		private void linkHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example");
		}

		private void linkPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/purchase.asp");
		}

		private void linkCorpSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/licensing.aspx");
		}

		private void btnPurchaseLicense_Click(object sender, System.EventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/register.asp");
		}

		private void btnActivateAlmeRix_Click(object sender, System.EventArgs e)
		{
			// When the form is shown modally, setting DialogResult closes it and returns Yes to
			// the caller.
			this.DialogResult = DialogResult.Yes;
		}

		private void btnReadLicense_Click(object sender, System.EventArgs e)
		{

			// A local license.rtf in the library path is preferred; the web page is used only when
			// that file is absent.
			if (File.Exists(App.LibraryPath() + "\\license.rtf") == false)
			{
				almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/license112.aspx");
			}
			else
			{
				almeRix.Util.Utility.LaunchProcessVerbOpen(App.LibraryPath() + "\\license.rtf");
			}
		}

		private void SelectActivateTab()
		{
			this.tabActivation.SelectedTab = this.tabActivate;
		}

		private void chkDisplayCorpOnStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			// The stored setting is the inverse of the checkbox and is saved at once.
			App.Settings.DontDisplayLicense = !chkDisplayCorpOnStartup.Checked;
			App.Settings.Save();
		}

		private void tabActivation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Focus moves to the key box only when the activation panel is showing.
			if (tabActivation.SelectedTab == tabActivate)
			{
				if (pnlActivation.Visible)
				{
					txtKey.Focus();
				}
			}

		}

		private void lnkLimitations_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			tabActivation.SelectedTab = tabActivation.TabPages[3];
		}

		private void RemoveTabLimitations()
		{
			try
			{
				// Fewer than four pages is taken to mean the limitations tab is already gone, so
				// repeated calls from updateControls return early.
				if (tabActivation.TabPages.Count < 4)
				{
					return;
				}

				tabActivation.TabPages.Remove(tabLimitations);
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Error removing limitations tab: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

		}

		private void txtKey_Enter(object sender, System.EventArgs e)
		{
			// With no AcceptButton, Enter in the key box is not sent to a default button, and
			// txtKey_KeyPress handles it; Corp_Leave restores btnOK.
			this.AcceptButton = null;
		}

		private void Corp_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.btnOK;
		}

		private void btnReactivate_Click(object sender, System.EventArgs e)
		{
			// Shows the key entry panel over the activated panel so a new key can be entered;
			// actInfo is left unchanged until activateNow succeeds.
			pnlActivation.Visible = true;
			pnlActivation.BringToFront();

			pnlAlreadyActivated.Visible = false;
			pnlAlreadyActivated.SendToBack();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			SelectActivateTab();
		}

		private void btnPurchaseLicense_Click_1(object sender, System.EventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/purchase.asp");
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/licensing.aspx");
		}

		private void btnRequestLicense1_Click(object sender, System.EventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/register.asp");
		}




		private void btnPurchaseLicense1_Click(object sender, System.EventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/purchase.asp");
		}


		private void btnReadLicenseInfo1_Click(object sender, System.EventArgs e)
		{
			almeRix.Util.Utility.LaunchProcessVerbOpen("http://www.newsaddin-vendor.example/licensing.aspx");
		}


		#endregion

	}
}
