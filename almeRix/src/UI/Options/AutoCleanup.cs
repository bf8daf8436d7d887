/*
 * An options page for automatic cleanup. The user chooses between no cleanup and automatic
 * cleanup, sets an age threshold as a number plus a unit, picks which date to compare against, and
 * can limit runs to a start and end time. Initialize copies App.Settings.Cleanup into the controls
 * and sets IsInitializing to false when it finishes. Apply writes the controls back and returns
 * false if any step throws. The unit combo holds localized strings, so both directions translate
 * through App.GetResourceString by comparing against the names of the four hourDayUnits members.
 */
namespace almeRix.UI.Options
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	internal class AutoCleanup : almeRix.UI.Options.OptionsControl
	{
		private System.Windows.Forms.GroupBox grpCleanupSchedule;
		/// <summary>
		/// Both time pickers use the custom "HH:mm:ss" format with up-down buttons, so only the
		/// time part of the designer-set date is shown.
		/// </summary>
		internal System.Windows.Forms.DateTimePicker AutoCleanEndTime;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.DateTimePicker AutoCleanStartTime;
		private System.Windows.Forms.RadioButton optCleanAnytime;
		internal System.Windows.Forms.RadioButton optCleanOnSchedule;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblIWillUse;
		internal System.Windows.Forms.RadioButton optDontCleanup;
		private System.Windows.Forms.GroupBox grpCleanupCriteria;
		/// <summary>
		/// The designer first fills this from resources with 31 strings. updateNumHoursDaysCombo
		/// replaces those with integers whenever the unit selection changes.
		/// </summary>
		internal System.Windows.Forms.ComboBox comboNumHoursDays;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.RadioButton optUsePubdate;
		internal System.Windows.Forms.RadioButton optUseReceivedDate;
		internal System.Windows.Forms.ComboBox comboHourDayUnits;
		internal System.Windows.Forms.RadioButton optAutoCleanup;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// The unit items are added in the order hours, days, weeks, months. Apply and
		/// updateNumHoursDaysCombo recognise a selection only by comparing it with these same
		/// localized strings, so the three places must stay in step.
		/// </summary>
		internal AutoCleanup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			comboHourDayUnits.Items.Clear();
			this.comboHourDayUnits.Items.Add(App.GetResourceString(hourDayUnits.hours.ToString()));
			this.comboHourDayUnits.Items.Add(App.GetResourceString(hourDayUnits.days.ToString()));
			this.comboHourDayUnits.Items.Add(App.GetResourceString(hourDayUnits.weeks.ToString()));
			this.comboHourDayUnits.Items.Add(App.GetResourceString(hourDayUnits.months.ToString()));
		} //AutoCleanup

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AutoCleanup));
			this.grpCleanupSchedule = new System.Windows.Forms.GroupBox();
			this.AutoCleanEndTime = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.AutoCleanStartTime = new System.Windows.Forms.DateTimePicker();
			this.optCleanAnytime = new System.Windows.Forms.RadioButton();
			this.optCleanOnSchedule = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lblIWillUse = new System.Windows.Forms.Label();
			this.optDontCleanup = new System.Windows.Forms.RadioButton();
			this.grpCleanupCriteria = new System.Windows.Forms.GroupBox();
			this.comboNumHoursDays = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.optUsePubdate = new System.Windows.Forms.RadioButton();
			this.optUseReceivedDate = new System.Windows.Forms.RadioButton();
			this.comboHourDayUnits = new System.Windows.Forms.ComboBox();
			this.optAutoCleanup = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.grpCleanupSchedule.SuspendLayout();
			this.grpCleanupCriteria.SuspendLayout();
			this.SuspendLayout();
			// grpCleanupSchedule
			//
			this.grpCleanupSchedule.AccessibleDescription = resources.GetString("grpCleanupSchedule.AccessibleDescription");
			this.grpCleanupSchedule.AccessibleName = resources.GetString("grpCleanupSchedule.AccessibleName");
			this.grpCleanupSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpCleanupSchedule.Anchor")));
			this.grpCleanupSchedule.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpCleanupSchedule.BackgroundImage")));
			this.grpCleanupSchedule.Controls.Add(this.AutoCleanEndTime);
			this.grpCleanupSchedule.Controls.Add(this.label3);
			this.grpCleanupSchedule.Controls.Add(this.AutoCleanStartTime);
			this.grpCleanupSchedule.Controls.Add(this.optCleanAnytime);
			this.grpCleanupSchedule.Controls.Add(this.optCleanOnSchedule);
			this.grpCleanupSchedule.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpCleanupSchedule.Dock")));
			this.grpCleanupSchedule.Enabled = ((bool)(resources.GetObject("grpCleanupSchedule.Enabled")));
			this.grpCleanupSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCleanupSchedule.Font = ((System.Drawing.Font)(resources.GetObject("grpCleanupSchedule.Font")));
			this.helpProvider1.SetHelpKeyword(this.grpCleanupSchedule, resources.GetString("grpCleanupSchedule.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.grpCleanupSchedule, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("grpCleanupSchedule.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.grpCleanupSchedule, resources.GetString("grpCleanupSchedule.HelpString"));
			this.grpCleanupSchedule.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpCleanupSchedule.ImeMode")));
			this.grpCleanupSchedule.Location = ((System.Drawing.Point)(resources.GetObject("grpCleanupSchedule.Location")));
			this.grpCleanupSchedule.Name = "grpCleanupSchedule";
			this.grpCleanupSchedule.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpCleanupSchedule.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.grpCleanupSchedule, ((bool)(resources.GetObject("grpCleanupSchedule.ShowHelp"))));
			this.grpCleanupSchedule.Size = ((System.Drawing.Size)(resources.GetObject("grpCleanupSchedule.Size")));
			this.grpCleanupSchedule.TabIndex = ((int)(resources.GetObject("grpCleanupSchedule.TabIndex")));
			this.grpCleanupSchedule.TabStop = false;
			this.grpCleanupSchedule.Text = resources.GetString("grpCleanupSchedule.Text");
			this.grpCleanupSchedule.Visible = ((bool)(resources.GetObject("grpCleanupSchedule.Visible")));
			// AutoCleanEndTime
			//
			this.AutoCleanEndTime.AccessibleDescription = resources.GetString("AutoCleanEndTime.AccessibleDescription");
			this.AutoCleanEndTime.AccessibleName = resources.GetString("AutoCleanEndTime.AccessibleName");
			this.AutoCleanEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AutoCleanEndTime.Anchor")));
			this.AutoCleanEndTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AutoCleanEndTime.BackgroundImage")));
			this.AutoCleanEndTime.CalendarFont = ((System.Drawing.Font)(resources.GetObject("AutoCleanEndTime.CalendarFont")));
			this.AutoCleanEndTime.CustomFormat = "HH:mm:ss";
			this.AutoCleanEndTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AutoCleanEndTime.Dock")));
			this.AutoCleanEndTime.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("AutoCleanEndTime.DropDownAlign")));
			this.AutoCleanEndTime.Enabled = ((bool)(resources.GetObject("AutoCleanEndTime.Enabled")));
			this.AutoCleanEndTime.Font = ((System.Drawing.Font)(resources.GetObject("AutoCleanEndTime.Font")));
			this.AutoCleanEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.helpProvider1.SetHelpKeyword(this.AutoCleanEndTime, resources.GetString("AutoCleanEndTime.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.AutoCleanEndTime, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("AutoCleanEndTime.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.AutoCleanEndTime, resources.GetString("AutoCleanEndTime.HelpString"));
			this.AutoCleanEndTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AutoCleanEndTime.ImeMode")));
			this.AutoCleanEndTime.Location = ((System.Drawing.Point)(resources.GetObject("AutoCleanEndTime.Location")));
			this.AutoCleanEndTime.Name = "AutoCleanEndTime";
			this.AutoCleanEndTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AutoCleanEndTime.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.AutoCleanEndTime, ((bool)(resources.GetObject("AutoCleanEndTime.ShowHelp"))));
			this.AutoCleanEndTime.ShowUpDown = true;
			this.AutoCleanEndTime.Size = ((System.Drawing.Size)(resources.GetObject("AutoCleanEndTime.Size")));
			this.AutoCleanEndTime.TabIndex = ((int)(resources.GetObject("AutoCleanEndTime.TabIndex")));
			this.AutoCleanEndTime.Value = new System.DateTime(2003, 10, 24, 0, 0, 0, 0);
			this.AutoCleanEndTime.Visible = ((bool)(resources.GetObject("AutoCleanEndTime.Visible")));
			this.AutoCleanEndTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AutoCleanEndTime_KeyDown);
			// label3
			//
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.helpProvider1.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// AutoCleanStartTime
			//
			this.AutoCleanStartTime.AccessibleDescription = resources.GetString("AutoCleanStartTime.AccessibleDescription");
			this.AutoCleanStartTime.AccessibleName = resources.GetString("AutoCleanStartTime.AccessibleName");
			this.AutoCleanStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AutoCleanStartTime.Anchor")));
			this.AutoCleanStartTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AutoCleanStartTime.BackgroundImage")));
			this.AutoCleanStartTime.CalendarFont = ((System.Drawing.Font)(resources.GetObject("AutoCleanStartTime.CalendarFont")));
			this.AutoCleanStartTime.Checked = false;
			this.AutoCleanStartTime.CustomFormat = "HH:mm:ss";
			this.AutoCleanStartTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AutoCleanStartTime.Dock")));
			this.AutoCleanStartTime.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("AutoCleanStartTime.DropDownAlign")));
			this.AutoCleanStartTime.Enabled = ((bool)(resources.GetObject("AutoCleanStartTime.Enabled")));
			this.AutoCleanStartTime.Font = ((System.Drawing.Font)(resources.GetObject("AutoCleanStartTime.Font")));
			this.AutoCleanStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.helpProvider1.SetHelpKeyword(this.AutoCleanStartTime, resources.GetString("AutoCleanStartTime.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.AutoCleanStartTime, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("AutoCleanStartTime.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.AutoCleanStartTime, resources.GetString("AutoCleanStartTime.HelpString"));
			this.AutoCleanStartTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AutoCleanStartTime.ImeMode")));
			this.AutoCleanStartTime.Location = ((System.Drawing.Point)(resources.GetObject("AutoCleanStartTime.Location")));
			this.AutoCleanStartTime.Name = "AutoCleanStartTime";
			this.AutoCleanStartTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AutoCleanStartTime.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.AutoCleanStartTime, ((bool)(resources.GetObject("AutoCleanStartTime.ShowHelp"))));
			this.AutoCleanStartTime.ShowUpDown = true;
			this.AutoCleanStartTime.Size = ((System.Drawing.Size)(resources.GetObject("AutoCleanStartTime.Size")));
			this.AutoCleanStartTime.TabIndex = ((int)(resources.GetObject("AutoCleanStartTime.TabIndex")));
			this.AutoCleanStartTime.Value = new System.DateTime(2003, 10, 24, 0, 0, 0, 0);
			this.AutoCleanStartTime.Visible = ((bool)(resources.GetObject("AutoCleanStartTime.Visible")));
			this.AutoCleanStartTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AutoCleanStartTime_KeyDown);
			// optCleanAnytime
			//
			this.optCleanAnytime.AccessibleDescription = resources.GetString("optCleanAnytime.AccessibleDescription");
			this.optCleanAnytime.AccessibleName = resources.GetString("optCleanAnytime.AccessibleName");
			this.optCleanAnytime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optCleanAnytime.Anchor")));
			this.optCleanAnytime.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optCleanAnytime.Appearance")));
			this.optCleanAnytime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optCleanAnytime.BackgroundImage")));
			this.optCleanAnytime.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optCleanAnytime.CheckAlign")));
			this.optCleanAnytime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optCleanAnytime.Dock")));
			this.optCleanAnytime.Enabled = ((bool)(resources.GetObject("optCleanAnytime.Enabled")));
			this.optCleanAnytime.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optCleanAnytime.FlatStyle")));
			this.optCleanAnytime.Font = ((System.Drawing.Font)(resources.GetObject("optCleanAnytime.Font")));
			this.helpProvider1.SetHelpKeyword(this.optCleanAnytime, resources.GetString("optCleanAnytime.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optCleanAnytime, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optCleanAnytime.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.optCleanAnytime, resources.GetString("optCleanAnytime.HelpString"));
			this.optCleanAnytime.Image = ((System.Drawing.Image)(resources.GetObject("optCleanAnytime.Image")));
			this.optCleanAnytime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optCleanAnytime.ImageAlign")));
			this.optCleanAnytime.ImageIndex = ((int)(resources.GetObject("optCleanAnytime.ImageIndex")));
			this.optCleanAnytime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optCleanAnytime.ImeMode")));
			this.optCleanAnytime.Location = ((System.Drawing.Point)(resources.GetObject("optCleanAnytime.Location")));
			this.optCleanAnytime.Name = "optCleanAnytime";
			this.optCleanAnytime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optCleanAnytime.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.optCleanAnytime, ((bool)(resources.GetObject("optCleanAnytime.ShowHelp"))));
			this.optCleanAnytime.Size = ((System.Drawing.Size)(resources.GetObject("optCleanAnytime.Size")));
			this.optCleanAnytime.TabIndex = ((int)(resources.GetObject("optCleanAnytime.TabIndex")));
			this.optCleanAnytime.Text = resources.GetString("optCleanAnytime.Text");
			this.optCleanAnytime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optCleanAnytime.TextAlign")));
			this.optCleanAnytime.Visible = ((bool)(resources.GetObject("optCleanAnytime.Visible")));
			this.optCleanAnytime.CheckedChanged += new System.EventHandler(this.optCleanAnytime_CheckedChanged);
			// optCleanOnSchedule
			//
			this.optCleanOnSchedule.AccessibleDescription = resources.GetString("optCleanOnSchedule.AccessibleDescription");
			this.optCleanOnSchedule.AccessibleName = resources.GetString("optCleanOnSchedule.AccessibleName");
			this.optCleanOnSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optCleanOnSchedule.Anchor")));
			this.optCleanOnSchedule.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optCleanOnSchedule.Appearance")));
			this.optCleanOnSchedule.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optCleanOnSchedule.BackgroundImage")));
			this.optCleanOnSchedule.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optCleanOnSchedule.CheckAlign")));
			this.optCleanOnSchedule.Checked = true;
			this.optCleanOnSchedule.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optCleanOnSchedule.Dock")));
			this.optCleanOnSchedule.Enabled = ((bool)(resources.GetObject("optCleanOnSchedule.Enabled")));
			this.optCleanOnSchedule.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optCleanOnSchedule.FlatStyle")));
			this.optCleanOnSchedule.Font = ((System.Drawing.Font)(resources.GetObject("optCleanOnSchedule.Font")));
			this.helpProvider1.SetHelpKeyword(this.optCleanOnSchedule, resources.GetString("optCleanOnSchedule.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optCleanOnSchedule, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optCleanOnSchedule.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.optCleanOnSchedule, resources.GetString("optCleanOnSchedule.HelpString"));
			this.optCleanOnSchedule.Image = ((System.Drawing.Image)(resources.GetObject("optCleanOnSchedule.Image")));
			this.optCleanOnSchedule.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optCleanOnSchedule.ImageAlign")));
			this.optCleanOnSchedule.ImageIndex = ((int)(resources.GetObject("optCleanOnSchedule.ImageIndex")));
			this.optCleanOnSchedule.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optCleanOnSchedule.ImeMode")));
			this.optCleanOnSchedule.Location = ((System.Drawing.Point)(resources.GetObject("optCleanOnSchedule.Location")));
			this.optCleanOnSchedule.Name = "optCleanOnSchedule";
			this.optCleanOnSchedule.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optCleanOnSchedule.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.optCleanOnSchedule, ((bool)(resources.GetObject("optCleanOnSchedule.ShowHelp"))));
			this.optCleanOnSchedule.Size = ((System.Drawing.Size)(resources.GetObject("optCleanOnSchedule.Size")));
			this.optCleanOnSchedule.TabIndex = ((int)(resources.GetObject("optCleanOnSchedule.TabIndex")));
			this.optCleanOnSchedule.TabStop = true;
			this.optCleanOnSchedule.Text = resources.GetString("optCleanOnSchedule.Text");
			this.optCleanOnSchedule.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optCleanOnSchedule.TextAlign")));
			this.optCleanOnSchedule.Visible = ((bool)(resources.GetObject("optCleanOnSchedule.Visible")));
			this.optCleanOnSchedule.CheckedChanged += new System.EventHandler(this.optCleanOnSchedule_CheckedChanged);
			// label1
			//
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = System.Drawing.Color.DimGray;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// lblIWillUse
			//
			this.lblIWillUse.AccessibleDescription = resources.GetString("lblIWillUse.AccessibleDescription");
			this.lblIWillUse.AccessibleName = resources.GetString("lblIWillUse.AccessibleName");
			this.lblIWillUse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblIWillUse.Anchor")));
			this.lblIWillUse.AutoSize = ((bool)(resources.GetObject("lblIWillUse.AutoSize")));
			this.lblIWillUse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblIWillUse.Dock")));
			this.lblIWillUse.Enabled = ((bool)(resources.GetObject("lblIWillUse.Enabled")));
			this.lblIWillUse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblIWillUse.Font = ((System.Drawing.Font)(resources.GetObject("lblIWillUse.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblIWillUse, resources.GetString("lblIWillUse.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblIWillUse, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblIWillUse.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblIWillUse, resources.GetString("lblIWillUse.HelpString"));
			this.lblIWillUse.Image = ((System.Drawing.Image)(resources.GetObject("lblIWillUse.Image")));
			this.lblIWillUse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIWillUse.ImageAlign")));
			this.lblIWillUse.ImageIndex = ((int)(resources.GetObject("lblIWillUse.ImageIndex")));
			this.lblIWillUse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblIWillUse.ImeMode")));
			this.lblIWillUse.Location = ((System.Drawing.Point)(resources.GetObject("lblIWillUse.Location")));
			this.lblIWillUse.Name = "lblIWillUse";
			this.lblIWillUse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblIWillUse.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblIWillUse, ((bool)(resources.GetObject("lblIWillUse.ShowHelp"))));
			this.lblIWillUse.Size = ((System.Drawing.Size)(resources.GetObject("lblIWillUse.Size")));
			this.lblIWillUse.TabIndex = ((int)(resources.GetObject("lblIWillUse.TabIndex")));
			this.lblIWillUse.Text = resources.GetString("lblIWillUse.Text");
			this.lblIWillUse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIWillUse.TextAlign")));
			this.lblIWillUse.Visible = ((bool)(resources.GetObject("lblIWillUse.Visible")));
			// optDontCleanup
			//
			this.optDontCleanup.AccessibleDescription = resources.GetString("optDontCleanup.AccessibleDescription");
			this.optDontCleanup.AccessibleName = resources.GetString("optDontCleanup.AccessibleName");
			this.optDontCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optDontCleanup.Anchor")));
			this.optDontCleanup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optDontCleanup.Appearance")));
			this.optDontCleanup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optDontCleanup.BackgroundImage")));
			this.optDontCleanup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optDontCleanup.CheckAlign")));
			this.optDontCleanup.Checked = true;
			this.optDontCleanup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optDontCleanup.Dock")));
			this.optDontCleanup.Enabled = ((bool)(resources.GetObject("optDontCleanup.Enabled")));
			this.optDontCleanup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optDontCleanup.FlatStyle")));
			this.optDontCleanup.Font = ((System.Drawing.Font)(resources.GetObject("optDontCleanup.Font")));
			this.helpProvider1.SetHelpKeyword(this.optDontCleanup, resources.GetString("optDontCleanup.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optDontCleanup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optDontCleanup.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.optDontCleanup, resources.GetString("optDontCleanup.HelpString"));
			this.optDontCleanup.Image = ((System.Drawing.Image)(resources.GetObject("optDontCleanup.Image")));
			this.optDontCleanup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optDontCleanup.ImageAlign")));
			this.optDontCleanup.ImageIndex = ((int)(resources.GetObject("optDontCleanup.ImageIndex")));
			this.optDontCleanup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optDontCleanup.ImeMode")));
			this.optDontCleanup.Location = ((System.Drawing.Point)(resources.GetObject("optDontCleanup.Location")));
			this.optDontCleanup.Name = "optDontCleanup";
			this.optDontCleanup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optDontCleanup.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.optDontCleanup, ((bool)(resources.GetObject("optDontCleanup.ShowHelp"))));
			this.optDontCleanup.Size = ((System.Drawing.Size)(resources.GetObject("optDontCleanup.Size")));
			this.optDontCleanup.TabIndex = ((int)(resources.GetObject("optDontCleanup.TabIndex")));
			this.optDontCleanup.TabStop = true;
			this.optDontCleanup.Text = resources.GetString("optDontCleanup.Text");
			this.optDontCleanup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optDontCleanup.TextAlign")));
			this.optDontCleanup.Visible = ((bool)(resources.GetObject("optDontCleanup.Visible")));
			this.optDontCleanup.CheckedChanged += new System.EventHandler(this.optDontCleanup_CheckedChanged);
			// grpCleanupCriteria
			//
			this.grpCleanupCriteria.AccessibleDescription = resources.GetString("grpCleanupCriteria.AccessibleDescription");
			this.grpCleanupCriteria.AccessibleName = resources.GetString("grpCleanupCriteria.AccessibleName");
			this.grpCleanupCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpCleanupCriteria.Anchor")));
			this.grpCleanupCriteria.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpCleanupCriteria.BackgroundImage")));
			this.grpCleanupCriteria.Controls.Add(this.comboNumHoursDays);
			this.grpCleanupCriteria.Controls.Add(this.label5);
			this.grpCleanupCriteria.Controls.Add(this.optUsePubdate);
			this.grpCleanupCriteria.Controls.Add(this.optUseReceivedDate);
			this.grpCleanupCriteria.Controls.Add(this.comboHourDayUnits);
			this.grpCleanupCriteria.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpCleanupCriteria.Dock")));
			this.grpCleanupCriteria.Enabled = ((bool)(resources.GetObject("grpCleanupCriteria.Enabled")));
			this.grpCleanupCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCleanupCriteria.Font = ((System.Drawing.Font)(resources.GetObject("grpCleanupCriteria.Font")));
			this.helpProvider1.SetHelpKeyword(this.grpCleanupCriteria, resources.GetString("grpCleanupCriteria.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.grpCleanupCriteria, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("grpCleanupCriteria.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.grpCleanupCriteria, resources.GetString("grpCleanupCriteria.HelpString"));
			this.grpCleanupCriteria.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpCleanupCriteria.ImeMode")));
			this.grpCleanupCriteria.Location = ((System.Drawing.Point)(resources.GetObject("grpCleanupCriteria.Location")));
			this.grpCleanupCriteria.Name = "grpCleanupCriteria";
			this.grpCleanupCriteria.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpCleanupCriteria.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.grpCleanupCriteria, ((bool)(resources.GetObject("grpCleanupCriteria.ShowHelp"))));
			this.grpCleanupCriteria.Size = ((System.Drawing.Size)(resources.GetObject("grpCleanupCriteria.Size")));
			this.grpCleanupCriteria.TabIndex = ((int)(resources.GetObject("grpCleanupCriteria.TabIndex")));
			this.grpCleanupCriteria.TabStop = false;
			this.grpCleanupCriteria.Text = resources.GetString("grpCleanupCriteria.Text");
			this.grpCleanupCriteria.Visible = ((bool)(resources.GetObject("grpCleanupCriteria.Visible")));
			// comboNumHoursDays
			//
			this.comboNumHoursDays.AccessibleDescription = resources.GetString("comboNumHoursDays.AccessibleDescription");
			this.comboNumHoursDays.AccessibleName = resources.GetString("comboNumHoursDays.AccessibleName");
			this.comboNumHoursDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboNumHoursDays.Anchor")));
			this.comboNumHoursDays.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboNumHoursDays.BackgroundImage")));
			this.comboNumHoursDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboNumHoursDays.Dock")));
			this.comboNumHoursDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboNumHoursDays.Enabled = ((bool)(resources.GetObject("comboNumHoursDays.Enabled")));
			this.comboNumHoursDays.Font = ((System.Drawing.Font)(resources.GetObject("comboNumHoursDays.Font")));
			this.helpProvider1.SetHelpKeyword(this.comboNumHoursDays, resources.GetString("comboNumHoursDays.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.comboNumHoursDays, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboNumHoursDays.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.comboNumHoursDays, resources.GetString("comboNumHoursDays.HelpString"));
			this.comboNumHoursDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboNumHoursDays.ImeMode")));
			this.comboNumHoursDays.IntegralHeight = ((bool)(resources.GetObject("comboNumHoursDays.IntegralHeight")));
			this.comboNumHoursDays.ItemHeight = ((int)(resources.GetObject("comboNumHoursDays.ItemHeight")));
			this.comboNumHoursDays.Items.AddRange(new object[] {
																	resources.GetString("comboNumHoursDays.Items"),
																	resources.GetString("comboNumHoursDays.Items1"),
																	resources.GetString("comboNumHoursDays.Items2"),
																	resources.GetString("comboNumHoursDays.Items3"),
																	resources.GetString("comboNumHoursDays.Items4"),
																	resources.GetString("comboNumHoursDays.Items5"),
																	resources.GetString("comboNumHoursDays.Items6"),
																	resources.GetString("comboNumHoursDays.Items7"),
																	resources.GetString("comboNumHoursDays.Items8"),
																	resources.GetString("comboNumHoursDays.Items9"),
																	resources.GetString("comboNumHoursDays.Items10"),
																	resources.GetString("comboNumHoursDays.Items11"),
																	resources.GetString("comboNumHoursDays.Items12"),
																	resources.GetString("comboNumHoursDays.Items13"),
																	resources.GetString("comboNumHoursDays.Items14"),
																	resources.GetString("comboNumHoursDays.Items15"),
																	resources.GetString("comboNumHoursDays.Items16"),
																	resources.GetString("comboNumHoursDays.Items17"),
																	resources.GetString("comboNumHoursDays.Items18"),
																	resources.GetString("comboNumHoursDays.Items19"),
																	resources.GetString("comboNumHoursDays.Items20"),
																	resources.GetString("comboNumHoursDays.Items21"),
																	resources.GetString("comboNumHoursDays.Items22"),
																	resources.GetString("comboNumHoursDays.Items23"),
																	resources.GetString("comboNumHoursDays.Items24"),
																	resources.GetString("comboNumHoursDays.Items25"),
																	resources.GetString("comboNumHoursDays.Items26"),
																	resources.GetString("comboNumHoursDays.Items27"),
																	resources.GetString("comboNumHoursDays.Items28"),
																	resources.GetString("comboNumHoursDays.Items29"),
																	resources.GetString("comboNumHoursDays.Items30")});
			this.comboNumHoursDays.Location = ((System.Drawing.Point)(resources.GetObject("comboNumHoursDays.Location")));
			this.comboNumHoursDays.MaxDropDownItems = ((int)(resources.GetObject("comboNumHoursDays.MaxDropDownItems")));
			this.comboNumHoursDays.MaxLength = ((int)(resources.GetObject("comboNumHoursDays.MaxLength")));
			this.comboNumHoursDays.Name = "comboNumHoursDays";
			this.comboNumHoursDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboNumHoursDays.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.comboNumHoursDays, ((bool)(resources.GetObject("comboNumHoursDays.ShowHelp"))));
			this.comboNumHoursDays.Size = ((System.Drawing.Size)(resources.GetObject("comboNumHoursDays.Size")));
			this.comboNumHoursDays.TabIndex = ((int)(resources.GetObject("comboNumHoursDays.TabIndex")));
			this.comboNumHoursDays.Text = resources.GetString("comboNumHoursDays.Text");
			this.comboNumHoursDays.Visible = ((bool)(resources.GetObject("comboNumHoursDays.Visible")));
			this.comboNumHoursDays.SelectedIndexChanged += new System.EventHandler(this.comboNumHoursDays_SelectedIndexChanged);
			// label5
			//
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.helpProvider1.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// optUsePubdate
			//
			this.optUsePubdate.AccessibleDescription = resources.GetString("optUsePubdate.AccessibleDescription");
			this.optUsePubdate.AccessibleName = resources.GetString("optUsePubdate.AccessibleName");
			this.optUsePubdate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optUsePubdate.Anchor")));
			this.optUsePubdate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optUsePubdate.Appearance")));
			this.optUsePubdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optUsePubdate.BackgroundImage")));
			this.optUsePubdate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optUsePubdate.CheckAlign")));
			this.optUsePubdate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optUsePubdate.Dock")));
			this.optUsePubdate.Enabled = ((bool)(resources.GetObject("optUsePubdate.Enabled")));
			this.optUsePubdate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optUsePubdate.FlatStyle")));
			this.optUsePubdate.Font = ((System.Drawing.Font)(resources.GetObject("optUsePubdate.Font")));
			this.helpProvider1.SetHelpKeyword(this.optUsePubdate, resources.GetString("optUsePubdate.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optUsePubdate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optUsePubdate.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.optUsePubdate, resources.GetString("optUsePubdate.HelpString"));
			this.optUsePubdate.Image = ((System.Drawing.Image)(resources.GetObject("optUsePubdate.Image")));
			this.optUsePubdate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optUsePubdate.ImageAlign")));
			this.optUsePubdate.ImageIndex = ((int)(resources.GetObject("optUsePubdate.ImageIndex")));
			this.optUsePubdate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optUsePubdate.ImeMode")));
			this.optUsePubdate.Location = ((System.Drawing.Point)(resources.GetObject("optUsePubdate.Location")));
			this.optUsePubdate.Name = "optUsePubdate";
			this.optUsePubdate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optUsePubdate.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.optUsePubdate, ((bool)(resources.GetObject("optUsePubdate.ShowHelp"))));
			this.optUsePubdate.Size = ((System.Drawing.Size)(resources.GetObject("optUsePubdate.Size")));
			this.optUsePubdate.TabIndex = ((int)(resources.GetObject("optUsePubdate.TabIndex")));
			this.optUsePubdate.Text = resources.GetString("optUsePubdate.Text");
			this.optUsePubdate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optUsePubdate.TextAlign")));
			this.optUsePubdate.Visible = ((bool)(resources.GetObject("optUsePubdate.Visible")));
			this.optUsePubdate.CheckedChanged += new System.EventHandler(this.optUsePubdate_CheckedChanged);
			// optUseReceivedDate
			//
			this.optUseReceivedDate.AccessibleDescription = resources.GetString("optUseReceivedDate.AccessibleDescription");
			this.optUseReceivedDate.AccessibleName = resources.GetString("optUseReceivedDate.AccessibleName");
			this.optUseReceivedDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optUseReceivedDate.Anchor")));
			this.optUseReceivedDate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optUseReceivedDate.Appearance")));
			this.optUseReceivedDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optUseReceivedDate.BackgroundImage")));
			this.optUseReceivedDate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optUseReceivedDate.CheckAlign")));
			this.optUseReceivedDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optUseReceivedDate.Dock")));
			this.optUseReceivedDate.Enabled = ((bool)(resources.GetObject("optUseReceivedDate.Enabled")));
			this.optUseReceivedDate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optUseReceivedDate.FlatStyle")));
			this.optUseReceivedDate.Font = ((System.Drawing.Font)(resources.GetObject("optUseReceivedDate.Font")));
			this.helpProvider1.SetHelpKeyword(this.optUseReceivedDate, resources.GetString("optUseReceivedDate.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optUseReceivedDate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optUseReceivedDate.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.optUseReceivedDate, resources.GetString("optUseReceivedDate.HelpString"));
			this.optUseReceivedDate.Image = ((System.Drawing.Image)(resources.GetObject("optUseReceivedDate.Image")));
			this.optUseReceivedDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optUseReceivedDate.ImageAlign")));
			this.optUseReceivedDate.ImageIndex = ((int)(resources.GetObject("optUseReceivedDate.ImageIndex")));
			this.optUseReceivedDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optUseReceivedDate.ImeMode")));
			this.optUseReceivedDate.Location = ((System.Drawing.Point)(resources.GetObject("optUseReceivedDate.Location")));
			this.optUseReceivedDate.Name = "optUseReceivedDate";
			this.optUseReceivedDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optUseReceivedDate.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.optUseReceivedDate, ((bool)(resources.GetObject("optUseReceivedDate.ShowHelp"))));
			this.optUseReceivedDate.Size = ((System.Drawing.Size)(resources.GetObject("optUseReceivedDate.Size")));
			this.optUseReceivedDate.TabIndex = ((int)(resources.GetObject("optUseReceivedDate.TabIndex")));
			this.optUseReceivedDate.Text = resources.GetString("optUseReceivedDate.Text");
			this.optUseReceivedDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optUseReceivedDate.TextAlign")));
			this.optUseReceivedDate.Visible = ((bool)(resources.GetObject("optUseReceivedDate.Visible")));
			this.optUseReceivedDate.CheckedChanged += new System.EventHandler(this.optUseReceivedDate_CheckedChanged);
			// comboHourDayUnits
			//
			this.comboHourDayUnits.AccessibleDescription = resources.GetString("comboHourDayUnits.AccessibleDescription");
			this.comboHourDayUnits.AccessibleName = resources.GetString("comboHourDayUnits.AccessibleName");
			this.comboHourDayUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboHourDayUnits.Anchor")));
			this.comboHourDayUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboHourDayUnits.BackgroundImage")));
			this.comboHourDayUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboHourDayUnits.Dock")));
			this.comboHourDayUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboHourDayUnits.Enabled = ((bool)(resources.GetObject("comboHourDayUnits.Enabled")));
			this.comboHourDayUnits.Font = ((System.Drawing.Font)(resources.GetObject("comboHourDayUnits.Font")));
			this.helpProvider1.SetHelpKeyword(this.comboHourDayUnits, resources.GetString("comboHourDayUnits.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.comboHourDayUnits, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboHourDayUnits.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.comboHourDayUnits, resources.GetString("comboHourDayUnits.HelpString"));
			this.comboHourDayUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboHourDayUnits.ImeMode")));
			this.comboHourDayUnits.IntegralHeight = ((bool)(resources.GetObject("comboHourDayUnits.IntegralHeight")));
			this.comboHourDayUnits.ItemHeight = ((int)(resources.GetObject("comboHourDayUnits.ItemHeight")));
			this.comboHourDayUnits.Location = ((System.Drawing.Point)(resources.GetObject("comboHourDayUnits.Location")));
			this.comboHourDayUnits.MaxDropDownItems = ((int)(resources.GetObject("comboHourDayUnits.MaxDropDownItems")));
			this.comboHourDayUnits.MaxLength = ((int)(resources.GetObject("comboHourDayUnits.MaxLength")));
			this.comboHourDayUnits.Name = "comboHourDayUnits";
			this.comboHourDayUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboHourDayUnits.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.comboHourDayUnits, ((bool)(resources.GetObject("comboHourDayUnits.ShowHelp"))));
			this.comboHourDayUnits.Size = ((System.Drawing.Size)(resources.GetObject("comboHourDayUnits.Size")));
			this.comboHourDayUnits.TabIndex = ((int)(resources.GetObject("comboHourDayUnits.TabIndex")));
			this.comboHourDayUnits.Text = resources.GetString("comboHourDayUnits.Text");
			this.comboHourDayUnits.Visible = ((bool)(resources.GetObject("comboHourDayUnits.Visible")));
			this.comboHourDayUnits.SelectedIndexChanged += new System.EventHandler(this.comboHourDayUnits_SelectedIndexChanged);
			// optAutoCleanup
			//
			this.optAutoCleanup.AccessibleDescription = resources.GetString("optAutoCleanup.AccessibleDescription");
			this.optAutoCleanup.AccessibleName = resources.GetString("optAutoCleanup.AccessibleName");
			this.optAutoCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optAutoCleanup.Anchor")));
			this.optAutoCleanup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optAutoCleanup.Appearance")));
			this.optAutoCleanup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optAutoCleanup.BackgroundImage")));
			this.optAutoCleanup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutoCleanup.CheckAlign")));
			this.optAutoCleanup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optAutoCleanup.Dock")));
			this.optAutoCleanup.Enabled = ((bool)(resources.GetObject("optAutoCleanup.Enabled")));
			this.optAutoCleanup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optAutoCleanup.FlatStyle")));
			this.optAutoCleanup.Font = ((System.Drawing.Font)(resources.GetObject("optAutoCleanup.Font")));
			this.helpProvider1.SetHelpKeyword(this.optAutoCleanup, resources.GetString("optAutoCleanup.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optAutoCleanup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optAutoCleanup.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.optAutoCleanup, resources.GetString("optAutoCleanup.HelpString"));
			this.optAutoCleanup.Image = ((System.Drawing.Image)(resources.GetObject("optAutoCleanup.Image")));
			this.optAutoCleanup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutoCleanup.ImageAlign")));
			this.optAutoCleanup.ImageIndex = ((int)(resources.GetObject("optAutoCleanup.ImageIndex")));
			this.optAutoCleanup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optAutoCleanup.ImeMode")));
			this.optAutoCleanup.Location = ((System.Drawing.Point)(resources.GetObject("optAutoCleanup.Location")));
			this.optAutoCleanup.Name = "optAutoCleanup";
			this.optAutoCleanup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optAutoCleanup.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.optAutoCleanup, ((bool)(resources.GetObject("optAutoCleanup.ShowHelp"))));
			this.optAutoCleanup.Size = ((System.Drawing.Size)(resources.GetObject("optAutoCleanup.Size")));
			this.optAutoCleanup.TabIndex = ((int)(resources.GetObject("optAutoCleanup.TabIndex")));
			this.optAutoCleanup.Text = resources.GetString("optAutoCleanup.Text");
			this.optAutoCleanup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutoCleanup.TextAlign")));
			this.optAutoCleanup.Visible = ((bool)(resources.GetObject("optAutoCleanup.Visible")));
			this.optAutoCleanup.CheckedChanged += new System.EventHandler(this.optAutoCleanup_CheckedChanged);
			// label4
			//
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.BackColor = System.Drawing.Color.DimGray;
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.helpProvider1.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// helpProvider1
			//
			this.helpProvider1.HelpNamespace = resources.GetString("helpProvider1.HelpNamespace");
			// AutoCleanup
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.grpCleanupSchedule);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblIWillUse);
			this.Controls.Add(this.optDontCleanup);
			this.Controls.Add(this.grpCleanupCriteria);
			this.Controls.Add(this.optAutoCleanup);
			this.Controls.Add(this.label4);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AutoCleanup";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.grpCleanupSchedule.ResumeLayout(false);
			this.grpCleanupCriteria.ResumeLayout(false);
			this.ResumeLayout(false);

		} //InitializeComponent
		#endregion

		private static AutoCleanup instance = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}//end of Dispose

		internal override void Initialize()
		{
			base.Initialize();
			try
			{
				// Checking optDontCleanup first unchecks its sibling optAutoCleanup, giving a
				// known starting state. If both stored settings are false, neither button ends up
				// checked.
				optDontCleanup.Checked = true;
				optDontCleanup.Checked = App.Settings.Cleanup.DontCleanup;
				optAutoCleanup.Checked	= App.Settings.Cleanup.AutoCleanup;
				// Selecting a unit raises SelectedIndexChanged, which rebuilds comboNumHoursDays
				// with integer items before the next line looks for the stored number among them.
				// The event fires only if the index actually changes.
				comboHourDayUnits.SelectedItem = App.GetResourceString(App.Settings.Cleanup.OlderThanUnit);
				// This selects an item only when the stored value equals one of the boxed integers
				// added by updateNumHoursDaysCombo. Otherwise the number combo keeps whatever the
				// rebuild selected.
				comboNumHoursDays.SelectedItem = App.Settings.Cleanup.OlderThanNumber;
				optUsePubdate.Checked = App.Settings.Cleanup.UsePublicationDate;
				optUseReceivedDate.Checked = App.Settings.Cleanup.UseReceivedDate;
				try
				{
					// Assigning Text makes the picker parse the stored string. If either string
					// fails to parse, the catch sets both pickers to the long time pattern of
					// DateTime tick 0, which is midnight shown in App.Culture.
					this.AutoCleanStartTime.Text = App.Settings.Cleanup.AutoCleanStartTime;
					this.AutoCleanEndTime.Text = App.Settings.Cleanup.AutoCleanEndTime;
				}
				catch
				{
					this.AutoCleanStartTime.Text = new DateTime(0).ToString("T",App.Culture);
					this.AutoCleanEndTime.Text = new DateTime(0).ToString("T",App.Culture);
				}
				optCleanOnSchedule.Checked = App.Settings.Cleanup.AutoCleanOnSchedule;
				// The pickers are enabled here only when scheduling is on, and inside the branch
				// flag is always true. When scheduling is off, the pickers keep their current
				// Enabled state unless the CheckedChanged handler ran.
				if (this.optCleanOnSchedule.Checked)
				{
					bool flag = this.optCleanOnSchedule.Checked;
					this.AutoCleanStartTime.Enabled = flag;
					this.AutoCleanEndTime.Enabled = flag;
				}


			}
			catch (Exception)
			{
				// The exception is rethrown unchanged, and the finally block still clears
				// IsInitializing.
				throw;
			}
			finally
			{
				IsInitializing = false;
			}
		}//end of Initialize

		internal override bool Apply()
		{
			base.Apply();
			try
			{
				App.Settings.Cleanup.DontCleanup = optDontCleanup.Checked;
				App.Settings.Cleanup.AutoCleanup = optAutoCleanup.Checked;
				// Maps the displayed localized unit back to the hourDayUnits name that is stored.
				// If the text matches none of the four, OlderThanUnit keeps its previous value.
				if (this.comboHourDayUnits.Text == App.GetResourceString(hourDayUnits.hours.ToString()))
				{
					App.Settings.Cleanup.OlderThanUnit = hourDayUnits.hours.ToString();
				}
				else if (this.comboHourDayUnits.Text == App.GetResourceString(hourDayUnits.days.ToString()))
				{
					App.Settings.Cleanup.OlderThanUnit = hourDayUnits.days.ToString();
				}
				else if (this.comboHourDayUnits.Text == App.GetResourceString(hourDayUnits.weeks.ToString()))
				{
					App.Settings.Cleanup.OlderThanUnit = hourDayUnits.weeks.ToString();
				}
				else if (this.comboHourDayUnits.Text == App.GetResourceString(hourDayUnits.months.ToString()))
				{
					App.Settings.Cleanup.OlderThanUnit = hourDayUnits.months.ToString();
				}
				// Convert.ToInt32 throws on empty or non-numeric text. The catch then returns
				// false, but settings assigned on the lines above remain assigned.
				App.Settings.Cleanup.OlderThanNumber = Convert.ToInt32(this.comboNumHoursDays.Text);
				// The stored times come from the pickers' Value through StoreDateTimeUTC, not from
				// the Text that Initialize reads them back into.
				App.Settings.Cleanup.AutoCleanStartTime = Util.Utility.StoreDateTimeUTC(this.AutoCleanStartTime.Value);
				App.Settings.Cleanup.AutoCleanEndTime = Util.Utility.StoreDateTimeUTC(this.AutoCleanEndTime.Value);
				App.Settings.Cleanup.AutoCleanOnSchedule = optCleanOnSchedule.Checked;
				App.Settings.Cleanup.UsePublicationDate = optUsePubdate.Checked;
				App.Settings.Cleanup.UseReceivedDate = optUseReceivedDate.Checked;

				// RunCleanupNow is only ever set to true here, and only when automatic cleanup is
				// on. This method never clears it.
				if (App.Settings.Cleanup.AutoCleanup)
				{
					App.Settings.Cleanup.RunCleanupNow = true;
				}

				return true;
			}
			catch
			{
				return false;
			}

		}//end of apply

		/// <summary>
		/// Enables or disables all criteria and schedule controls together. The time pickers are
		/// not touched here; their state follows optCleanOnSchedule_CheckedChanged.
		/// </summary>
		private void optAutoCleanup_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.optAutoCleanup.Checked)
			{
				this.grpCleanupCriteria.Enabled	=	true;
				this.comboNumHoursDays.Enabled	=	true;
				this.comboHourDayUnits.Enabled	=	true;
				this.grpCleanupSchedule.Enabled	=	true;
				this.optCleanOnSchedule.Enabled	=	true;
				this.optCleanAnytime.Enabled	=	true;
				this.optUsePubdate.Enabled = true;
				this.optUseReceivedDate.Enabled = true;
			}
			else
			{
				this.grpCleanupCriteria.Enabled	=	false;
				this.comboNumHoursDays.Enabled	=	false;
				this.comboHourDayUnits.Enabled	=	false;
				this.grpCleanupSchedule.Enabled	=	false;
				this.optCleanOnSchedule.Enabled	=	false;
				this.optCleanAnytime.Enabled	=	false;
				this.optUsePubdate.Enabled = false;
				this.optUseReceivedDate.Enabled = false;
			}

			OnDirty();

		}//end of optAutoCleanup_CheckedChanged

		private void optDontCleanup_CheckedChanged(object sender, System.EventArgs e)
		{
			OnDirty();
		}//end of optDontCleanup_CheckedChanged


		/// <summary>
		/// Needs comboHourDayUnits to have a selected item, because SelectedItem.ToString() is
		/// called on it. The method rebuilds the number list for the chosen unit and keeps the
		/// previous index when it still fits. Otherwise it falls back to the last item. Example:
		/// with index 20 (21 hours) selected, switching to weeks gives 20 &gt; 3, so index 3 is
		/// chosen, which is 4 weeks.
		/// </summary>
		private void updateNumHoursDaysCombo()
		{

			int previouslySelected = comboNumHoursDays.SelectedIndex;
			string selectedItem = null;

			if (this.comboHourDayUnits.SelectedItem.ToString() == App.GetResourceString(hourDayUnits.hours.ToString()))
			{
				selectedItem =  hourDayUnits.hours.ToString();
			}
			else if (this.comboHourDayUnits.SelectedItem.ToString() == App.GetResourceString(hourDayUnits.days.ToString()))
			{
				selectedItem =  hourDayUnits.days.ToString();
			}
			else if (this.comboHourDayUnits.SelectedItem.ToString() == App.GetResourceString(hourDayUnits.weeks.ToString()))
			{
				selectedItem =  hourDayUnits.weeks.ToString();
			}
			else if (this.comboHourDayUnits.SelectedItem.ToString() == App.GetResourceString(hourDayUnits.months.ToString()))
			{
				selectedItem =  hourDayUnits.months.ToString();
			}

			//Fill Number of Days and Hours Combo and keep the previous selection where possible
			switch (selectedItem)
			{
				case "hours":
					//Number	of Hours:
					this.comboNumHoursDays.Items.Clear();
					this.comboNumHoursDays.Items.AddRange(
						new object[] {	1,2,3,4,5,6,7,8,9,10,
										11,12,13,14,15,16,17,18,19,20,
										21,22,23,24});
					if (previouslySelected>23)
						this.comboNumHoursDays.SelectedIndex = this.comboNumHoursDays.Items.Count-1;
					else
						this.comboNumHoursDays.SelectedIndex = previouslySelected;
					break;
				case "days":
					//Number	of Days:
					this.comboNumHoursDays.Items.Clear();
					this.comboNumHoursDays.Items.AddRange(new object[] {1,2,3,4,5,6,7,8,9,10,11,12,13});
					if (previouslySelected>12)
						this.comboNumHoursDays.SelectedIndex = this.comboNumHoursDays.Items.Count-1;
					else
						this.comboNumHoursDays.SelectedIndex = previouslySelected;
					break;
				case "weeks":
					//Number	of Weeks:
					this.comboNumHoursDays.Items.Clear();
					this.comboNumHoursDays.Items.AddRange(new object[] {1,2,3,4});
					if (previouslySelected>3)
						this.comboNumHoursDays.SelectedIndex = this.comboNumHoursDays.Items.Count-1;
					else
						this.comboNumHoursDays.SelectedIndex = previouslySelected;
					break;
				case "months":
					//Number	of Months:
					this.comboNumHoursDays.Items.Clear();
					this.comboNumHoursDays.Items.AddRange(new object[] {1,2,3,4,5,6,7,8,9,10,11,12});
					if (previouslySelected>11)
						this.comboNumHoursDays.SelectedIndex = this.comboNumHoursDays.Items.Count-1;
					else
						this.comboNumHoursDays.SelectedIndex = previouslySelected;
					break;

			}//end of switch

			OnDirty();

		}//end of UpdateNumHoursDaysCombo

		private void comboHourDayUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateNumHoursDaysCombo();
			OnDirty();
		}//end of ComboHourDayUnits_SelectedIndexChanged

		/// <summary>
		/// optCleanAnytime is always set opposite to this button, and the start and end pickers are
		/// enabled only for scheduled cleanup.
		/// </summary>
		private void optCleanOnSchedule_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.optCleanOnSchedule.Checked)
			{
				this.optCleanAnytime.Checked = false;
				this.AutoCleanStartTime.Enabled = true;
				this.AutoCleanEndTime.Enabled = true;
			}
			else
			{
				this.optCleanAnytime.Checked = true;
				this.AutoCleanStartTime.Enabled = false;
				this.AutoCleanEndTime.Enabled = false;
			}
			OnDirty();
		}

		private void comboNumHoursDays_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnDirty();
		}

		/// <summary>
		/// Marks every key press on the picker as handled. AutoCleanEndTime_KeyDown below does the
		/// same for the end picker.
		/// </summary>
		private void AutoCleanStartTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled = true;
		}

		private void AutoCleanEndTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// This handler and the two below only flag the page as changed through OnDirty.
		/// </summary>
		private void optUsePubdate_CheckedChanged(object sender, System.EventArgs e)
		{
			OnDirty();
		}

		private void optUseReceivedDate_CheckedChanged(object sender, System.EventArgs e)
		{
			OnDirty();
		}

		private void optCleanAnytime_CheckedChanged(object sender, System.EventArgs e)
		{
			OnDirty();
		}


	}//end of class AutoCleanup

}//end of namespace
