/*
 * Options page that copies feed-refresh settings from App.Settings into its controls and back.
 * Initialize fills each control and Apply writes each value back, returning false if any step
 * throws; edit handlers call OnDirty. The slider's thread count reaches the global feed processor
 * through the PerformanceChanged event, whose handler is attached either in Initialize or on the
 * first slider move after loading. Apply then raises that event with the slider value. The
 * IsInitializing flag tells the slider handler whether it is running during loading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace almeRix.UI.Options {
	/// <summary>
	/// Options page for feed refreshing. It loads from App.Settings in Initialize, writes back in
	/// Apply, and marks itself dirty on every edit.
	/// </summary>
	internal class Updating : OptionsControl {
		#region Controls variables
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// The designer sets a range of 5 to 1000 and a starting value of 60; Initialize replaces
		/// the value with ScheduleInterval.
		/// </summary>
		internal System.Windows.Forms.NumericUpDown updownDefaultInterval;
		internal System.Windows.Forms.CheckBox chkDownloadOnStartup;
		private System.Windows.Forms.Label lblDefault2;
		private System.Windows.Forms.Label lblDefault1;
		private System.Windows.Forms.Label lblDays;
		/// <summary>
		/// The designer sets a range of 1 to 30 and a starting value of 1, which is why an
		/// out-of-range stored age throws in Initialize.
		/// </summary>
		private System.Windows.Forms.NumericUpDown DownloadItemMaxAge;
		private System.Windows.Forms.CheckBox chkDownloadItemAgeLimit;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Minimum is left at the NumericUpDown default of 0, so the range is 0 to 600 in steps of
		/// 10, starting at 20.
		/// </summary>
		internal System.Windows.Forms.NumericUpDown numStartupInterval;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lblSlower;
		private System.Windows.Forms.Label lblFaster;
		/// <summary>
		/// The range is 1 to 10 with a starting value of 4. Apply stores the value as
		/// NumRefreshThreads and sends it to the feed processor.
		/// </summary>
		internal System.Windows.Forms.TrackBar performanceSlider;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkAutoMarkRead;
		private System.Windows.Forms.CheckBox chkDetectOffline;
		#endregion
		/// <summary>
		/// InitializeComponent never assigns this, so Dispose finds it null and only the base
		/// disposal runs.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Constructors
		internal Updating() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Updating));
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.updownDefaultInterval = new System.Windows.Forms.NumericUpDown();
			this.chkDownloadOnStartup = new System.Windows.Forms.CheckBox();
			this.lblDefault2 = new System.Windows.Forms.Label();
			this.lblDefault1 = new System.Windows.Forms.Label();
			this.lblDays = new System.Windows.Forms.Label();
			this.DownloadItemMaxAge = new System.Windows.Forms.NumericUpDown();
			this.chkDownloadItemAgeLimit = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkDetectOffline = new System.Windows.Forms.CheckBox();
			this.chkAutoMarkRead = new System.Windows.Forms.CheckBox();
			this.numStartupInterval = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblSlower = new System.Windows.Forms.Label();
			this.lblFaster = new System.Windows.Forms.Label();
			this.performanceSlider = new System.Windows.Forms.TrackBar();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.updownDefaultInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DownloadItemMaxAge)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStartupInterval)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.performanceSlider)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = System.Drawing.Color.DimGray;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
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
			// 
			// label4
			// 
			this.label4.AccessibleDescription = ((string)(resources.GetObject("label4.AccessibleDescription")));
			this.label4.AccessibleName = ((string)(resources.GetObject("label4.AccessibleName")));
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
			// 
			// updownDefaultInterval
			// 
			this.updownDefaultInterval.AccessibleDescription = ((string)(resources.GetObject("updownDefaultInterval.AccessibleDescription")));
			this.updownDefaultInterval.AccessibleName = ((string)(resources.GetObject("updownDefaultInterval.AccessibleName")));
			this.updownDefaultInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("updownDefaultInterval.Anchor")));
			this.updownDefaultInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("updownDefaultInterval.Dock")));
			this.updownDefaultInterval.Enabled = ((bool)(resources.GetObject("updownDefaultInterval.Enabled")));
			this.updownDefaultInterval.Font = ((System.Drawing.Font)(resources.GetObject("updownDefaultInterval.Font")));
			this.helpProvider1.SetHelpKeyword(this.updownDefaultInterval, resources.GetString("updownDefaultInterval.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.updownDefaultInterval, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("updownDefaultInterval.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.updownDefaultInterval, resources.GetString("updownDefaultInterval.HelpString"));
			this.updownDefaultInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("updownDefaultInterval.ImeMode")));
			this.updownDefaultInterval.Location = ((System.Drawing.Point)(resources.GetObject("updownDefaultInterval.Location")));
			this.updownDefaultInterval.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.updownDefaultInterval.Minimum = new System.Decimal(new int[] {
																				  5,
																				  0,
																				  0,
																				  0});
			this.updownDefaultInterval.Name = "updownDefaultInterval";
			this.updownDefaultInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("updownDefaultInterval.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.updownDefaultInterval, ((bool)(resources.GetObject("updownDefaultInterval.ShowHelp"))));
			this.updownDefaultInterval.Size = ((System.Drawing.Size)(resources.GetObject("updownDefaultInterval.Size")));
			this.updownDefaultInterval.TabIndex = ((int)(resources.GetObject("updownDefaultInterval.TabIndex")));
			this.updownDefaultInterval.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("updownDefaultInterval.TextAlign")));
			this.updownDefaultInterval.ThousandsSeparator = ((bool)(resources.GetObject("updownDefaultInterval.ThousandsSeparator")));
			this.updownDefaultInterval.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("updownDefaultInterval.UpDownAlign")));
			this.updownDefaultInterval.Value = new System.Decimal(new int[] {
																				60,
																				0,
																				0,
																				0});
			this.updownDefaultInterval.Visible = ((bool)(resources.GetObject("updownDefaultInterval.Visible")));
			this.updownDefaultInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.updownDefaultInterval_KeyPress);
			this.updownDefaultInterval.ValueChanged += new System.EventHandler(this.updownDefaultInterval_ValueChanged);
			// 
			// chkDownloadOnStartup
			// 
			this.chkDownloadOnStartup.AccessibleDescription = ((string)(resources.GetObject("chkDownloadOnStartup.AccessibleDescription")));
			this.chkDownloadOnStartup.AccessibleName = ((string)(resources.GetObject("chkDownloadOnStartup.AccessibleName")));
			this.chkDownloadOnStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDownloadOnStartup.Anchor")));
			this.chkDownloadOnStartup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDownloadOnStartup.Appearance")));
			this.chkDownloadOnStartup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDownloadOnStartup.BackgroundImage")));
			this.chkDownloadOnStartup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadOnStartup.CheckAlign")));
			this.chkDownloadOnStartup.Checked = true;
			this.chkDownloadOnStartup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDownloadOnStartup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDownloadOnStartup.Dock")));
			this.chkDownloadOnStartup.Enabled = ((bool)(resources.GetObject("chkDownloadOnStartup.Enabled")));
			this.chkDownloadOnStartup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDownloadOnStartup.FlatStyle")));
			this.chkDownloadOnStartup.Font = ((System.Drawing.Font)(resources.GetObject("chkDownloadOnStartup.Font")));
			this.helpProvider1.SetHelpKeyword(this.chkDownloadOnStartup, resources.GetString("chkDownloadOnStartup.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.chkDownloadOnStartup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkDownloadOnStartup.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkDownloadOnStartup, resources.GetString("chkDownloadOnStartup.HelpString"));
			this.chkDownloadOnStartup.Image = ((System.Drawing.Image)(resources.GetObject("chkDownloadOnStartup.Image")));
			this.chkDownloadOnStartup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadOnStartup.ImageAlign")));
			this.chkDownloadOnStartup.ImageIndex = ((int)(resources.GetObject("chkDownloadOnStartup.ImageIndex")));
			this.chkDownloadOnStartup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDownloadOnStartup.ImeMode")));
			this.chkDownloadOnStartup.Location = ((System.Drawing.Point)(resources.GetObject("chkDownloadOnStartup.Location")));
			this.chkDownloadOnStartup.Name = "chkDownloadOnStartup";
			this.chkDownloadOnStartup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDownloadOnStartup.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.chkDownloadOnStartup, ((bool)(resources.GetObject("chkDownloadOnStartup.ShowHelp"))));
			this.chkDownloadOnStartup.Size = ((System.Drawing.Size)(resources.GetObject("chkDownloadOnStartup.Size")));
			this.chkDownloadOnStartup.TabIndex = ((int)(resources.GetObject("chkDownloadOnStartup.TabIndex")));
			this.chkDownloadOnStartup.Text = resources.GetString("chkDownloadOnStartup.Text");
			this.chkDownloadOnStartup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadOnStartup.TextAlign")));
			this.chkDownloadOnStartup.Visible = ((bool)(resources.GetObject("chkDownloadOnStartup.Visible")));
			this.chkDownloadOnStartup.CheckedChanged += new System.EventHandler(this.chkDownloadOnStartup_CheckedChanged);
			// 
			// lblDefault2
			// 
			this.lblDefault2.AccessibleDescription = ((string)(resources.GetObject("lblDefault2.AccessibleDescription")));
			this.lblDefault2.AccessibleName = ((string)(resources.GetObject("lblDefault2.AccessibleName")));
			this.lblDefault2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDefault2.Anchor")));
			this.lblDefault2.AutoSize = ((bool)(resources.GetObject("lblDefault2.AutoSize")));
			this.lblDefault2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDefault2.Dock")));
			this.lblDefault2.Enabled = ((bool)(resources.GetObject("lblDefault2.Enabled")));
			this.lblDefault2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDefault2.Font = ((System.Drawing.Font)(resources.GetObject("lblDefault2.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblDefault2, resources.GetString("lblDefault2.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblDefault2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDefault2.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblDefault2, resources.GetString("lblDefault2.HelpString"));
			this.lblDefault2.Image = ((System.Drawing.Image)(resources.GetObject("lblDefault2.Image")));
			this.lblDefault2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault2.ImageAlign")));
			this.lblDefault2.ImageIndex = ((int)(resources.GetObject("lblDefault2.ImageIndex")));
			this.lblDefault2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDefault2.ImeMode")));
			this.lblDefault2.Location = ((System.Drawing.Point)(resources.GetObject("lblDefault2.Location")));
			this.lblDefault2.Name = "lblDefault2";
			this.lblDefault2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDefault2.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblDefault2, ((bool)(resources.GetObject("lblDefault2.ShowHelp"))));
			this.lblDefault2.Size = ((System.Drawing.Size)(resources.GetObject("lblDefault2.Size")));
			this.lblDefault2.TabIndex = ((int)(resources.GetObject("lblDefault2.TabIndex")));
			this.lblDefault2.Text = resources.GetString("lblDefault2.Text");
			this.lblDefault2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault2.TextAlign")));
			this.lblDefault2.Visible = ((bool)(resources.GetObject("lblDefault2.Visible")));
			// 
			// lblDefault1
			// 
			this.lblDefault1.AccessibleDescription = ((string)(resources.GetObject("lblDefault1.AccessibleDescription")));
			this.lblDefault1.AccessibleName = ((string)(resources.GetObject("lblDefault1.AccessibleName")));
			this.lblDefault1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDefault1.Anchor")));
			this.lblDefault1.AutoSize = ((bool)(resources.GetObject("lblDefault1.AutoSize")));
			this.lblDefault1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDefault1.Dock")));
			this.lblDefault1.Enabled = ((bool)(resources.GetObject("lblDefault1.Enabled")));
			this.lblDefault1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDefault1.Font = ((System.Drawing.Font)(resources.GetObject("lblDefault1.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblDefault1, resources.GetString("lblDefault1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblDefault1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDefault1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblDefault1, resources.GetString("lblDefault1.HelpString"));
			this.lblDefault1.Image = ((System.Drawing.Image)(resources.GetObject("lblDefault1.Image")));
			this.lblDefault1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault1.ImageAlign")));
			this.lblDefault1.ImageIndex = ((int)(resources.GetObject("lblDefault1.ImageIndex")));
			this.lblDefault1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDefault1.ImeMode")));
			this.lblDefault1.Location = ((System.Drawing.Point)(resources.GetObject("lblDefault1.Location")));
			this.lblDefault1.Name = "lblDefault1";
			this.lblDefault1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDefault1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblDefault1, ((bool)(resources.GetObject("lblDefault1.ShowHelp"))));
			this.lblDefault1.Size = ((System.Drawing.Size)(resources.GetObject("lblDefault1.Size")));
			this.lblDefault1.TabIndex = ((int)(resources.GetObject("lblDefault1.TabIndex")));
			this.lblDefault1.Text = resources.GetString("lblDefault1.Text");
			this.lblDefault1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault1.TextAlign")));
			this.lblDefault1.Visible = ((bool)(resources.GetObject("lblDefault1.Visible")));
			// 
			// lblDays
			// 
			this.lblDays.AccessibleDescription = ((string)(resources.GetObject("lblDays.AccessibleDescription")));
			this.lblDays.AccessibleName = ((string)(resources.GetObject("lblDays.AccessibleName")));
			this.lblDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDays.Anchor")));
			this.lblDays.AutoSize = ((bool)(resources.GetObject("lblDays.AutoSize")));
			this.lblDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDays.Dock")));
			this.lblDays.Enabled = ((bool)(resources.GetObject("lblDays.Enabled")));
			this.lblDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDays.Font = ((System.Drawing.Font)(resources.GetObject("lblDays.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblDays, resources.GetString("lblDays.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblDays, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDays.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblDays, resources.GetString("lblDays.HelpString"));
			this.lblDays.Image = ((System.Drawing.Image)(resources.GetObject("lblDays.Image")));
			this.lblDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDays.ImageAlign")));
			this.lblDays.ImageIndex = ((int)(resources.GetObject("lblDays.ImageIndex")));
			this.lblDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDays.ImeMode")));
			this.lblDays.Location = ((System.Drawing.Point)(resources.GetObject("lblDays.Location")));
			this.lblDays.Name = "lblDays";
			this.lblDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDays.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblDays, ((bool)(resources.GetObject("lblDays.ShowHelp"))));
			this.lblDays.Size = ((System.Drawing.Size)(resources.GetObject("lblDays.Size")));
			this.lblDays.TabIndex = ((int)(resources.GetObject("lblDays.TabIndex")));
			this.lblDays.Text = resources.GetString("lblDays.Text");
			this.lblDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDays.TextAlign")));
			this.lblDays.Visible = ((bool)(resources.GetObject("lblDays.Visible")));
			// 
			// DownloadItemMaxAge
			// 
			this.DownloadItemMaxAge.AccessibleDescription = ((string)(resources.GetObject("DownloadItemMaxAge.AccessibleDescription")));
			this.DownloadItemMaxAge.AccessibleName = ((string)(resources.GetObject("DownloadItemMaxAge.AccessibleName")));
			this.DownloadItemMaxAge.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DownloadItemMaxAge.Anchor")));
			this.DownloadItemMaxAge.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DownloadItemMaxAge.Dock")));
			this.DownloadItemMaxAge.Enabled = ((bool)(resources.GetObject("DownloadItemMaxAge.Enabled")));
			this.DownloadItemMaxAge.Font = ((System.Drawing.Font)(resources.GetObject("DownloadItemMaxAge.Font")));
			this.helpProvider1.SetHelpKeyword(this.DownloadItemMaxAge, resources.GetString("DownloadItemMaxAge.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.DownloadItemMaxAge, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DownloadItemMaxAge.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.DownloadItemMaxAge, resources.GetString("DownloadItemMaxAge.HelpString"));
			this.DownloadItemMaxAge.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DownloadItemMaxAge.ImeMode")));
			this.DownloadItemMaxAge.Location = ((System.Drawing.Point)(resources.GetObject("DownloadItemMaxAge.Location")));
			this.DownloadItemMaxAge.Maximum = new System.Decimal(new int[] {
																			   30,
																			   0,
																			   0,
																			   0});
			this.DownloadItemMaxAge.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.DownloadItemMaxAge.Name = "DownloadItemMaxAge";
			this.DownloadItemMaxAge.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DownloadItemMaxAge.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.DownloadItemMaxAge, ((bool)(resources.GetObject("DownloadItemMaxAge.ShowHelp"))));
			this.DownloadItemMaxAge.Size = ((System.Drawing.Size)(resources.GetObject("DownloadItemMaxAge.Size")));
			this.DownloadItemMaxAge.TabIndex = ((int)(resources.GetObject("DownloadItemMaxAge.TabIndex")));
			this.DownloadItemMaxAge.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("DownloadItemMaxAge.TextAlign")));
			this.DownloadItemMaxAge.ThousandsSeparator = ((bool)(resources.GetObject("DownloadItemMaxAge.ThousandsSeparator")));
			this.DownloadItemMaxAge.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("DownloadItemMaxAge.UpDownAlign")));
			this.DownloadItemMaxAge.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.DownloadItemMaxAge.Visible = ((bool)(resources.GetObject("DownloadItemMaxAge.Visible")));
			this.DownloadItemMaxAge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DownloadItemMaxAge_KeyPress);
			this.DownloadItemMaxAge.ValueChanged += new System.EventHandler(this.DownloadItemMaxAge_ValueChanged);
			// 
			// chkDownloadItemAgeLimit
			// 
			this.chkDownloadItemAgeLimit.AccessibleDescription = ((string)(resources.GetObject("chkDownloadItemAgeLimit.AccessibleDescription")));
			this.chkDownloadItemAgeLimit.AccessibleName = ((string)(resources.GetObject("chkDownloadItemAgeLimit.AccessibleName")));
			this.chkDownloadItemAgeLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDownloadItemAgeLimit.Anchor")));
			this.chkDownloadItemAgeLimit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDownloadItemAgeLimit.Appearance")));
			this.chkDownloadItemAgeLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDownloadItemAgeLimit.BackgroundImage")));
			this.chkDownloadItemAgeLimit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadItemAgeLimit.CheckAlign")));
			this.chkDownloadItemAgeLimit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDownloadItemAgeLimit.Dock")));
			this.chkDownloadItemAgeLimit.Enabled = ((bool)(resources.GetObject("chkDownloadItemAgeLimit.Enabled")));
			this.chkDownloadItemAgeLimit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDownloadItemAgeLimit.FlatStyle")));
			this.chkDownloadItemAgeLimit.Font = ((System.Drawing.Font)(resources.GetObject("chkDownloadItemAgeLimit.Font")));
			this.helpProvider1.SetHelpKeyword(this.chkDownloadItemAgeLimit, resources.GetString("chkDownloadItemAgeLimit.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.chkDownloadItemAgeLimit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkDownloadItemAgeLimit.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkDownloadItemAgeLimit, resources.GetString("chkDownloadItemAgeLimit.HelpString"));
			this.chkDownloadItemAgeLimit.Image = ((System.Drawing.Image)(resources.GetObject("chkDownloadItemAgeLimit.Image")));
			this.chkDownloadItemAgeLimit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadItemAgeLimit.ImageAlign")));
			this.chkDownloadItemAgeLimit.ImageIndex = ((int)(resources.GetObject("chkDownloadItemAgeLimit.ImageIndex")));
			this.chkDownloadItemAgeLimit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDownloadItemAgeLimit.ImeMode")));
			this.chkDownloadItemAgeLimit.Location = ((System.Drawing.Point)(resources.GetObject("chkDownloadItemAgeLimit.Location")));
			this.chkDownloadItemAgeLimit.Name = "chkDownloadItemAgeLimit";
			this.chkDownloadItemAgeLimit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDownloadItemAgeLimit.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.chkDownloadItemAgeLimit, ((bool)(resources.GetObject("chkDownloadItemAgeLimit.ShowHelp"))));
			this.chkDownloadItemAgeLimit.Size = ((System.Drawing.Size)(resources.GetObject("chkDownloadItemAgeLimit.Size")));
			this.chkDownloadItemAgeLimit.TabIndex = ((int)(resources.GetObject("chkDownloadItemAgeLimit.TabIndex")));
			this.chkDownloadItemAgeLimit.Text = resources.GetString("chkDownloadItemAgeLimit.Text");
			this.chkDownloadItemAgeLimit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadItemAgeLimit.TextAlign")));
			this.chkDownloadItemAgeLimit.Visible = ((bool)(resources.GetObject("chkDownloadItemAgeLimit.Visible")));
			this.chkDownloadItemAgeLimit.CheckedChanged += new System.EventHandler(this.chkDownloadItemAgeLimit_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = ((string)(resources.GetObject("groupBox1.AccessibleDescription")));
			this.groupBox1.AccessibleName = ((string)(resources.GetObject("groupBox1.AccessibleName")));
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.chkDetectOffline);
			this.groupBox1.Controls.Add(this.chkAutoMarkRead);
			this.groupBox1.Controls.Add(this.numStartupInterval);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.lblDays);
			this.groupBox1.Controls.Add(this.updownDefaultInterval);
			this.groupBox1.Controls.Add(this.chkDownloadOnStartup);
			this.groupBox1.Controls.Add(this.lblDefault2);
			this.groupBox1.Controls.Add(this.lblDefault1);
			this.groupBox1.Controls.Add(this.DownloadItemMaxAge);
			this.groupBox1.Controls.Add(this.chkDownloadItemAgeLimit);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.helpProvider1.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// chkDetectOffline
			// 
			this.chkDetectOffline.AccessibleDescription = ((string)(resources.GetObject("chkDetectOffline.AccessibleDescription")));
			this.chkDetectOffline.AccessibleName = ((string)(resources.GetObject("chkDetectOffline.AccessibleName")));
			this.chkDetectOffline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDetectOffline.Anchor")));
			this.chkDetectOffline.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDetectOffline.Appearance")));
			this.chkDetectOffline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDetectOffline.BackgroundImage")));
			this.chkDetectOffline.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDetectOffline.CheckAlign")));
			this.chkDetectOffline.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDetectOffline.Dock")));
			this.chkDetectOffline.Enabled = ((bool)(resources.GetObject("chkDetectOffline.Enabled")));
			this.chkDetectOffline.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDetectOffline.FlatStyle")));
			this.chkDetectOffline.Font = ((System.Drawing.Font)(resources.GetObject("chkDetectOffline.Font")));
			this.helpProvider1.SetHelpKeyword(this.chkDetectOffline, resources.GetString("chkDetectOffline.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.chkDetectOffline, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkDetectOffline.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkDetectOffline, resources.GetString("chkDetectOffline.HelpString"));
			this.chkDetectOffline.Image = ((System.Drawing.Image)(resources.GetObject("chkDetectOffline.Image")));
			this.chkDetectOffline.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDetectOffline.ImageAlign")));
			this.chkDetectOffline.ImageIndex = ((int)(resources.GetObject("chkDetectOffline.ImageIndex")));
			this.chkDetectOffline.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDetectOffline.ImeMode")));
			this.chkDetectOffline.Location = ((System.Drawing.Point)(resources.GetObject("chkDetectOffline.Location")));
			this.chkDetectOffline.Name = "chkDetectOffline";
			this.chkDetectOffline.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDetectOffline.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.chkDetectOffline, ((bool)(resources.GetObject("chkDetectOffline.ShowHelp"))));
			this.chkDetectOffline.Size = ((System.Drawing.Size)(resources.GetObject("chkDetectOffline.Size")));
			this.chkDetectOffline.TabIndex = ((int)(resources.GetObject("chkDetectOffline.TabIndex")));
			this.chkDetectOffline.Text = resources.GetString("chkDetectOffline.Text");
			this.chkDetectOffline.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDetectOffline.TextAlign")));
			this.chkDetectOffline.Visible = ((bool)(resources.GetObject("chkDetectOffline.Visible")));
			this.chkDetectOffline.CheckedChanged += new System.EventHandler(this.chkDetectOffline_CheckedChanged);
			// 
			// chkAutoMarkRead
			// 
			this.chkAutoMarkRead.AccessibleDescription = ((string)(resources.GetObject("chkAutoMarkRead.AccessibleDescription")));
			this.chkAutoMarkRead.AccessibleName = ((string)(resources.GetObject("chkAutoMarkRead.AccessibleName")));
			this.chkAutoMarkRead.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoMarkRead.Anchor")));
			this.chkAutoMarkRead.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoMarkRead.Appearance")));
			this.chkAutoMarkRead.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoMarkRead.BackgroundImage")));
			this.chkAutoMarkRead.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoMarkRead.CheckAlign")));
			this.chkAutoMarkRead.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoMarkRead.Dock")));
			this.chkAutoMarkRead.Enabled = ((bool)(resources.GetObject("chkAutoMarkRead.Enabled")));
			this.chkAutoMarkRead.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoMarkRead.FlatStyle")));
			this.chkAutoMarkRead.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoMarkRead.Font")));
			this.helpProvider1.SetHelpKeyword(this.chkAutoMarkRead, resources.GetString("chkAutoMarkRead.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.chkAutoMarkRead, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkAutoMarkRead.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkAutoMarkRead, resources.GetString("chkAutoMarkRead.HelpString"));
			this.chkAutoMarkRead.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoMarkRead.Image")));
			this.chkAutoMarkRead.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoMarkRead.ImageAlign")));
			this.chkAutoMarkRead.ImageIndex = ((int)(resources.GetObject("chkAutoMarkRead.ImageIndex")));
			this.chkAutoMarkRead.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoMarkRead.ImeMode")));
			this.chkAutoMarkRead.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoMarkRead.Location")));
			this.chkAutoMarkRead.Name = "chkAutoMarkRead";
			this.chkAutoMarkRead.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoMarkRead.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.chkAutoMarkRead, ((bool)(resources.GetObject("chkAutoMarkRead.ShowHelp"))));
			this.chkAutoMarkRead.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoMarkRead.Size")));
			this.chkAutoMarkRead.TabIndex = ((int)(resources.GetObject("chkAutoMarkRead.TabIndex")));
			this.chkAutoMarkRead.Text = resources.GetString("chkAutoMarkRead.Text");
			this.chkAutoMarkRead.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoMarkRead.TextAlign")));
			this.chkAutoMarkRead.Visible = ((bool)(resources.GetObject("chkAutoMarkRead.Visible")));
			this.chkAutoMarkRead.CheckedChanged += new System.EventHandler(this.chkAutoMarkRead_CheckedChanged);
			// 
			// numStartupInterval
			// 
			this.numStartupInterval.AccessibleDescription = ((string)(resources.GetObject("numStartupInterval.AccessibleDescription")));
			this.numStartupInterval.AccessibleName = ((string)(resources.GetObject("numStartupInterval.AccessibleName")));
			this.numStartupInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numStartupInterval.Anchor")));
			this.numStartupInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numStartupInterval.Dock")));
			this.numStartupInterval.Enabled = ((bool)(resources.GetObject("numStartupInterval.Enabled")));
			this.numStartupInterval.Font = ((System.Drawing.Font)(resources.GetObject("numStartupInterval.Font")));
			this.helpProvider1.SetHelpKeyword(this.numStartupInterval, resources.GetString("numStartupInterval.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.numStartupInterval, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numStartupInterval.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.numStartupInterval, resources.GetString("numStartupInterval.HelpString"));
			this.numStartupInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numStartupInterval.ImeMode")));
			this.numStartupInterval.Increment = new System.Decimal(new int[] {
																				 10,
																				 0,
																				 0,
																				 0});
			this.numStartupInterval.Location = ((System.Drawing.Point)(resources.GetObject("numStartupInterval.Location")));
			this.numStartupInterval.Maximum = new System.Decimal(new int[] {
																			   600,
																			   0,
																			   0,
																			   0});
			this.numStartupInterval.Name = "numStartupInterval";
			this.numStartupInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numStartupInterval.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.numStartupInterval, ((bool)(resources.GetObject("numStartupInterval.ShowHelp"))));
			this.numStartupInterval.Size = ((System.Drawing.Size)(resources.GetObject("numStartupInterval.Size")));
			this.numStartupInterval.TabIndex = ((int)(resources.GetObject("numStartupInterval.TabIndex")));
			this.numStartupInterval.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numStartupInterval.TextAlign")));
			this.numStartupInterval.ThousandsSeparator = ((bool)(resources.GetObject("numStartupInterval.ThousandsSeparator")));
			this.numStartupInterval.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numStartupInterval.UpDownAlign")));
			this.numStartupInterval.Value = new System.Decimal(new int[] {
																			 20,
																			 0,
																			 0,
																			 0});
			this.numStartupInterval.Visible = ((bool)(resources.GetObject("numStartupInterval.Visible")));
			this.numStartupInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numStartupInterval_KeyPress);
			this.numStartupInterval.ValueChanged += new System.EventHandler(this.numStartupInterval_ValueChanged);
			// 
			// label6
			// 
			this.label6.AccessibleDescription = ((string)(resources.GetObject("label6.AccessibleDescription")));
			this.label6.AccessibleName = ((string)(resources.GetObject("label6.AccessibleName")));
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.helpProvider1.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = resources.GetString("helpProvider1.HelpNamespace");
			// 
			// groupBox4
			// 
			this.groupBox4.AccessibleDescription = ((string)(resources.GetObject("groupBox4.AccessibleDescription")));
			this.groupBox4.AccessibleName = ((string)(resources.GetObject("groupBox4.AccessibleName")));
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox4.Anchor")));
			this.groupBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox4.BackgroundImage")));
			this.groupBox4.Controls.Add(this.lblSlower);
			this.groupBox4.Controls.Add(this.lblFaster);
			this.groupBox4.Controls.Add(this.performanceSlider);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox4.Dock")));
			this.groupBox4.Enabled = ((bool)(resources.GetObject("groupBox4.Enabled")));
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Font = ((System.Drawing.Font)(resources.GetObject("groupBox4.Font")));
			this.helpProvider1.SetHelpKeyword(this.groupBox4, resources.GetString("groupBox4.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.groupBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox4.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.groupBox4, resources.GetString("groupBox4.HelpString"));
			this.groupBox4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox4.ImeMode")));
			this.groupBox4.Location = ((System.Drawing.Point)(resources.GetObject("groupBox4.Location")));
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox4.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
			this.groupBox4.Size = ((System.Drawing.Size)(resources.GetObject("groupBox4.Size")));
			this.groupBox4.TabIndex = ((int)(resources.GetObject("groupBox4.TabIndex")));
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = resources.GetString("groupBox4.Text");
			this.groupBox4.Visible = ((bool)(resources.GetObject("groupBox4.Visible")));
			// 
			// lblSlower
			// 
			this.lblSlower.AccessibleDescription = ((string)(resources.GetObject("lblSlower.AccessibleDescription")));
			this.lblSlower.AccessibleName = ((string)(resources.GetObject("lblSlower.AccessibleName")));
			this.lblSlower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSlower.Anchor")));
			this.lblSlower.AutoSize = ((bool)(resources.GetObject("lblSlower.AutoSize")));
			this.lblSlower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSlower.Dock")));
			this.lblSlower.Enabled = ((bool)(resources.GetObject("lblSlower.Enabled")));
			this.lblSlower.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSlower.Font = ((System.Drawing.Font)(resources.GetObject("lblSlower.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblSlower, resources.GetString("lblSlower.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblSlower, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblSlower.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblSlower, resources.GetString("lblSlower.HelpString"));
			this.lblSlower.Image = ((System.Drawing.Image)(resources.GetObject("lblSlower.Image")));
			this.lblSlower.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSlower.ImageAlign")));
			this.lblSlower.ImageIndex = ((int)(resources.GetObject("lblSlower.ImageIndex")));
			this.lblSlower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSlower.ImeMode")));
			this.lblSlower.Location = ((System.Drawing.Point)(resources.GetObject("lblSlower.Location")));
			this.lblSlower.Name = "lblSlower";
			this.lblSlower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSlower.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblSlower, ((bool)(resources.GetObject("lblSlower.ShowHelp"))));
			this.lblSlower.Size = ((System.Drawing.Size)(resources.GetObject("lblSlower.Size")));
			this.lblSlower.TabIndex = ((int)(resources.GetObject("lblSlower.TabIndex")));
			this.lblSlower.Text = resources.GetString("lblSlower.Text");
			this.lblSlower.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSlower.TextAlign")));
			this.lblSlower.Visible = ((bool)(resources.GetObject("lblSlower.Visible")));
			// 
			// lblFaster
			// 
			this.lblFaster.AccessibleDescription = ((string)(resources.GetObject("lblFaster.AccessibleDescription")));
			this.lblFaster.AccessibleName = ((string)(resources.GetObject("lblFaster.AccessibleName")));
			this.lblFaster.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFaster.Anchor")));
			this.lblFaster.AutoSize = ((bool)(resources.GetObject("lblFaster.AutoSize")));
			this.lblFaster.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFaster.Dock")));
			this.lblFaster.Enabled = ((bool)(resources.GetObject("lblFaster.Enabled")));
			this.lblFaster.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFaster.Font = ((System.Drawing.Font)(resources.GetObject("lblFaster.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblFaster, resources.GetString("lblFaster.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblFaster, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblFaster.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblFaster, resources.GetString("lblFaster.HelpString"));
			this.lblFaster.Image = ((System.Drawing.Image)(resources.GetObject("lblFaster.Image")));
			this.lblFaster.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFaster.ImageAlign")));
			this.lblFaster.ImageIndex = ((int)(resources.GetObject("lblFaster.ImageIndex")));
			this.lblFaster.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFaster.ImeMode")));
			this.lblFaster.Location = ((System.Drawing.Point)(resources.GetObject("lblFaster.Location")));
			this.lblFaster.Name = "lblFaster";
			this.lblFaster.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFaster.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblFaster, ((bool)(resources.GetObject("lblFaster.ShowHelp"))));
			this.lblFaster.Size = ((System.Drawing.Size)(resources.GetObject("lblFaster.Size")));
			this.lblFaster.TabIndex = ((int)(resources.GetObject("lblFaster.TabIndex")));
			this.lblFaster.Text = resources.GetString("lblFaster.Text");
			this.lblFaster.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFaster.TextAlign")));
			this.lblFaster.Visible = ((bool)(resources.GetObject("lblFaster.Visible")));
			// 
			// performanceSlider
			// 
			this.performanceSlider.AccessibleDescription = ((string)(resources.GetObject("performanceSlider.AccessibleDescription")));
			this.performanceSlider.AccessibleName = ((string)(resources.GetObject("performanceSlider.AccessibleName")));
			this.performanceSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("performanceSlider.Anchor")));
			this.performanceSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("performanceSlider.BackgroundImage")));
			this.performanceSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("performanceSlider.Dock")));
			this.performanceSlider.Enabled = ((bool)(resources.GetObject("performanceSlider.Enabled")));
			this.performanceSlider.Font = ((System.Drawing.Font)(resources.GetObject("performanceSlider.Font")));
			this.helpProvider1.SetHelpKeyword(this.performanceSlider, resources.GetString("performanceSlider.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.performanceSlider, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("performanceSlider.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.performanceSlider, resources.GetString("performanceSlider.HelpString"));
			this.performanceSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("performanceSlider.ImeMode")));
			this.performanceSlider.Location = ((System.Drawing.Point)(resources.GetObject("performanceSlider.Location")));
			this.performanceSlider.Minimum = 1;
			this.performanceSlider.Name = "performanceSlider";
			this.performanceSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("performanceSlider.Orientation")));
			this.performanceSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("performanceSlider.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.performanceSlider, ((bool)(resources.GetObject("performanceSlider.ShowHelp"))));
			this.performanceSlider.Size = ((System.Drawing.Size)(resources.GetObject("performanceSlider.Size")));
			this.performanceSlider.TabIndex = ((int)(resources.GetObject("performanceSlider.TabIndex")));
			this.performanceSlider.Text = resources.GetString("performanceSlider.Text");
			this.performanceSlider.TickStyle = System.Windows.Forms.TickStyle.None;
			this.performanceSlider.Value = 4;
			this.performanceSlider.Visible = ((bool)(resources.GetObject("performanceSlider.Visible")));
			this.performanceSlider.ValueChanged += new System.EventHandler(this.performanceSlider_ValueChanged);
			// 
			// label7
			// 
			this.label7.AccessibleDescription = ((string)(resources.GetObject("label7.AccessibleDescription")));
			this.label7.AccessibleName = ((string)(resources.GetObject("label7.AccessibleName")));
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.helpProvider1.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// Updating
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Updating";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.updownDefaultInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DownloadItemMaxAge)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numStartupInterval)).EndInit();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.performanceSlider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Initialize/Apply/Help/Cancel/Undo
		internal override void Initialize() {
			base.Initialize();
			try {
				this.chkDownloadItemAgeLimit.Checked = App.Settings.Updating.DownloadItemsAgeLimit;
				this.chkAutoMarkRead.Checked = App.Settings.Updating.AutoMarkRead;
				try {
					// NumericUpDown throws when a stored age falls outside 1..30. That failure is
					// logged as a warning and the remaining settings still load.
					this.DownloadItemMaxAge.Value = (decimal)App.Settings.Updating.DownloadItemsMaxage;
					// The value is a whole number from 1 to 30, so the int cast is exact. Only 1
					// takes the singular label.
					if ((int)this.DownloadItemMaxAge.Value == 1) {
						this.lblDays.Text = App.GetResourceString("day");
					}
					else {
						this.lblDays.Text = App.GetResourceString("days");
					}
				} catch(Exception e) {
					almeRix.Util.SimpleLogger.Log("Error: " + e.Message, "Updating.Initialize", almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}
				// A stored interval outside 5..1000 throws here. Unlike the age above, it is
				// rethrown to the caller.
				this.updownDefaultInterval.Value = (decimal)App.Settings.Updating.ScheduleInterval;
				this.chkDownloadOnStartup.Checked = App.Settings.Updating.BeginCheckingFeedsOnStartup;
				// A stored StartupInterval outside 0..600 throws and is rethrown, like the
				// schedule interval above it.
				this.numStartupInterval.Value = (decimal)App.Settings.Updating.StartupInterval;
				this.chkDetectOffline.Checked = App.Settings.AutoDetectOffline;
				// The slider minimum is 1 and its maximum is the TrackBar default of 10. A stored
				// thread count outside that range throws.
				this.performanceSlider.Value = App.Settings.Updating.NumRefreshThreads;
				// With no global feed processor, nothing subscribes here. The first slider move
				// after loading tries again in performanceSlider_ValueChanged.
				if (App.OutlookProcess.FeedProcessorGlobal != null) {
					this.PerformanceChanged += new almeRix.SetNumThreadDelegate(App.OutlookProcess.FeedProcessorGlobal.ProcessPerformanceChangedEvent);
				}
			} catch(Exception) {
				throw;
			} finally {
				// This is cleared even when loading fails, so later slider moves take the
				// subscribing path in performanceSlider_ValueChanged.
				this.IsInitializing = false;
			}
		}

		/// <summary>
		/// The result of base.Apply is ignored; only an exception from the assignments below makes
		/// this return false.
		/// </summary>
		internal override bool Apply() {
			base.Apply();
			try {
				App.Settings.Updating.BeginCheckingFeedsOnStartup = this.chkDownloadOnStartup.Checked;
				// DecimalPlaces is left at zero, so these values are whole numbers. The (int) cast
				// and Convert.ToInt32 therefore give the same result, for example 60 for an
				// interval of 60.
				App.Settings.Updating.StartupInterval = (int)this.numStartupInterval.Value;
				App.Settings.Updating.DownloadItemsAgeLimit = this.chkDownloadItemAgeLimit.Checked;
				App.Settings.Updating.DownloadItemsMaxage = (int)this.DownloadItemMaxAge.Value;
				App.Settings.Updating.ScheduleInterval = Convert.ToInt32(this.updownDefaultInterval.Value);
				App.Settings.Updating.AutoMarkRead = this.chkAutoMarkRead.Checked;
				App.Settings.AutoDetectOffline = this.chkDetectOffline.Checked;
				App.Settings.Updating.NumRefreshThreads = this.performanceSlider.Value;
				// OnPerformanceSliderValueChanged raises the event without a null check, so it may
				// only be called once a handler is attached.
				if (this.PerformanceChanged != null) {
					this.OnPerformanceSliderValueChanged(this, new almeRix.PerformanceChangedEventArgs(this.performanceSlider.Value));
				}
				// Settings assigned before a failing line stay changed even though false is
				// returned.
				return true;
			} catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// Uses the same rule as Initialize: 1 gets the singular label, and 2 to 30 get the plural.
		/// </summary>
		private void ChangeDownloadItemMaxAge() {
			if ((int)this.DownloadItemMaxAge.Value == 1) {
				this.lblDays.Text = App.GetResourceString("day");
			}
			else {
				this.lblDays.Text = App.GetResourceString("days");
			}
		}

		private void DownloadItemMaxAge_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			this.ChangeDownloadItemMaxAge();
			this.OnDirty();
		}
		#endregion

		#region Dirty events
		private void chkDownloadOnStartup_CheckedChanged(object sender, System.EventArgs e) {
			this.OnDirty();
		}

		private void chkDownloadItemAgeLimit_CheckedChanged(object sender, System.EventArgs e) {
			this.OnDirty();
		}

		private void updownDefaultInterval_ValueChanged(object sender, System.EventArgs e) {
			this.OnDirty();
		}

		private void chkNewsBalloon_CheckedChanged(object sender, System.EventArgs e) {
			this.OnDirty();
		}
	
		/// <summary>
		/// For example, with the limit box unchecked, moving the age from 3 to 4 leaves the page
		/// clean until the box itself is ticked.
		/// </summary>
		private void DownloadItemMaxAge_ValueChanged(object sender, System.EventArgs e) {
			// Edits to the age count as changes only while the age limit is switched on.
			if (chkDownloadItemAgeLimit.Checked == true)
			{
				this.OnDirty();
			}
		}

		/// <summary>
		/// Setting the slider inside Initialize runs this handler while IsInitializing is still
		/// true, so subscription is left to Initialize. OnDirty runs in both cases.
		/// </summary>
		private void performanceSlider_ValueChanged(object sender, System.EventArgs e) {

			if (!this.IsInitializing) 
			{
				try 
				{
					// The null test keeps this handler from attaching a second subscriber.
					if ((this.PerformanceChanged == null) && (App.OutlookProcess.FeedProcessorGlobal != null)) 
					{
						this.PerformanceChanged += new almeRix.SetNumThreadDelegate(App.OutlookProcess.FeedProcessorGlobal.ProcessPerformanceChangedEvent);
					}
				} 
				catch (Exception ex) 
				{
					// A failure to subscribe is only logged. The slider value is still saved by
					// Apply, but without a handler no event is raised.
					almeRix.Util.SimpleLogger.Log("Couldn't change performance due to: " + ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				}

			}
			this.OnDirty();
		}


		/// <summary>
		/// Raised only through OnPerformanceSliderValueChanged, which Apply calls after
		/// NumRefreshThreads has been saved.
		/// </summary>
		internal event almeRix.SetNumThreadDelegate PerformanceChanged;
		protected internal void OnPerformanceSliderValueChanged(object sender, almeRix.PerformanceChangedEventArgs e) {
			this.PerformanceChanged(this, e);
		}
		#endregion

		private void numStartupInterval_ValueChanged(object sender, System.EventArgs e) {
			this.OnDirty();

		}

		/// <summary>
		/// For example, '7' passes and marks the page dirty, 'x' is swallowed, and Backspace
		/// reaches the control.
		/// </summary>
		private void numStartupInterval_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				// Convert.ToInt32 throws for any character that is not a digit, and the catch then
				// swallows that key unless it is Backspace.
				Convert.ToInt32(e.KeyChar.ToString());
				this.OnDirty();
			} catch {
				e.Handled = e.KeyChar != '\b';
			}
		}

		/// <summary>
		/// Same key filter as numStartupInterval_KeyPress: digits mark the page dirty, Backspace
		/// passes through, and other keys are swallowed.
		/// </summary>
		private void DownloadItemMaxAge_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				Convert.ToInt32(e.KeyChar.ToString());
				this.OnDirty();
			} catch {
				e.Handled = e.KeyChar != '\b';
			}
		}

		/// <summary>
		/// A rejected key like 'x' is swallowed here, just as in the other two handlers.
		/// </summary>
		private void updownDefaultInterval_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				// OnDirty runs before the digit check, so a rejected key still marks the page
				// dirty.
				this.OnDirty();
				Convert.ToInt32(e.KeyChar.ToString());
			} catch {
				e.Handled = e.KeyChar != '\b';
			}
		}

		private void chkAutoMarkRead_CheckedChanged(object sender, System.EventArgs e) {
			OnDirty();
		}

		/// <summary>
		/// AutoDetectOffline sits directly on App.Settings, not under Updating, but this page loads
		/// and saves it with the other settings.
		/// </summary>
		private void chkDetectOffline_CheckedChanged(object sender, System.EventArgs e) {
			OnDirty();
		}
	}
}
