/*
 * Shows a fixed-size dialog holding a heading, the settings step and two buttons. The constructor
 * titles it from App.AppName and prepares the step, logging a failure as a warning so the dialog
 * still opens.
 */
using System;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.UI.WelcomeWizard
{
	/// <summary>
	/// The first-start wizard: Finish applies its step and returns DialogResult.OK, Cancel returns
	/// DialogResult.Cancel. App.Welcome records and saves the outcome.
	/// </summary>
	internal class WizWelcome : Form
	{
		private Label lblWelcome;
		private Step4Settings step4Settings;
		private Button btnFinish;
		private Button btnCancel;

		internal WizWelcome()
		{
			InitializeComponent();
			this.Text = "Welcome to " + App.AppName;
			this.lblWelcome.Text = "Welcome to " + App.AppName;
			try
			{
				this.step4Settings.Initialize();
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Couldn't load the settings step: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
		}

		private void InitializeComponent()
		{
			this.lblWelcome = new Label();
			this.step4Settings = new Step4Settings();
			this.btnFinish = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lblWelcome
			// 
			this.lblWelcome.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblWelcome.Location = new System.Drawing.Point(8, 8);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(420, 26);
			this.lblWelcome.TabIndex = 0;
			// 
			// step4Settings
			// 
			this.step4Settings.Location = new System.Drawing.Point(8, 40);
			this.step4Settings.Name = "step4Settings";
			this.step4Settings.TabIndex = 1;
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(272, 280);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.TabIndex = 2;
			this.btnFinish.Text = "Finish";
			this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(353, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// WizWelcome
			// 
			this.AcceptButton = this.btnFinish;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(436, 312);
			this.Controls.Add(this.lblWelcome);
			this.Controls.Add(this.step4Settings);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizWelcome";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			// IsValid is checked first, so Apply runs only on valid input; if either is false,
			// DialogResult stays unset and the dialog stays open.
			if (this.step4Settings.IsValid && this.step4Settings.Apply())
			{
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
