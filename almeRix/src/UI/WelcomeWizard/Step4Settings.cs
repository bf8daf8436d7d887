/*
 * A wizard page that shows the update settings from App.Settings.Updating: whether to begin
 * checking feeds on startup, a schedule interval, and an optional age limit for downloaded items.
 * The constructor builds the controls from the class resources. Initialize then copies the stored
 * settings into the controls, and Apply writes the control values back. While the user types, the
 * two KeyPress handlers let through only digits and Backspace, and each digit calls OnValid.
 * Initialize always ends by clearing IsInitializing and setting IsValid, whether or not loading
 * succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using almeRix;

namespace almeRix.UI.WelcomeWizard
{
    /// <summary>
    /// Summary description for Step4Settings.
    /// </summary>
    internal class Step4Settings : WizControl
    {
        Label label1;
        string homeFolderEntryID;
        string homeFolderStoreID;
        Label lblBaseFolder1;
        Label lblDays;
        /// <summary>
        /// The designer limits this to 5..1000 and starts it at 60. Initialize replaces the value
        /// with the stored schedule interval.
        /// </summary>
        internal NumericUpDown updownDefaultInterval;
        /// <summary>
        /// The designer starts this checked. Initialize overwrites it with the stored startup
        /// setting.
        /// </summary>
        internal CheckBox chkDownloadOnStartup;
        Label lblDefault2;
        Label lblDefault1;
        /// <summary>
        /// The designer limits this to 1..30 days and starts it at 1. These bounds decide which
        /// stored values Initialize can load without throwing.
        /// </summary>
        NumericUpDown DownloadItemMaxAge;
        CheckBox chkDownloadItemAgeLimit;

        private System.ComponentModel.Container components = null;

        internal Step4Settings()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Step4Settings));
            this.label1 = new System.Windows.Forms.Label();
            this.lblBaseFolder1 = new System.Windows.Forms.Label();
            this.lblDays = new System.Windows.Forms.Label();
            this.updownDefaultInterval = new System.Windows.Forms.NumericUpDown();
            this.chkDownloadOnStartup = new System.Windows.Forms.CheckBox();
            this.lblDefault2 = new System.Windows.Forms.Label();
            this.lblDefault1 = new System.Windows.Forms.Label();
            this.DownloadItemMaxAge = new System.Windows.Forms.NumericUpDown();
            this.chkDownloadItemAgeLimit = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.updownDefaultInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadItemMaxAge)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // lblBaseFolder1
            // 
            this.lblBaseFolder1.AccessibleDescription = resources.GetString("lblBaseFolder1.AccessibleDescription");
            this.lblBaseFolder1.AccessibleName = resources.GetString("lblBaseFolder1.AccessibleName");
            this.lblBaseFolder1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBaseFolder1.Anchor")));
            this.lblBaseFolder1.AutoSize = ((bool)(resources.GetObject("lblBaseFolder1.AutoSize")));
            this.lblBaseFolder1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBaseFolder1.Dock")));
            this.lblBaseFolder1.Enabled = ((bool)(resources.GetObject("lblBaseFolder1.Enabled")));
            this.lblBaseFolder1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBaseFolder1.Font = ((System.Drawing.Font)(resources.GetObject("lblBaseFolder1.Font")));
            this.lblBaseFolder1.ForeColor = System.Drawing.Color.Black;
            this.lblBaseFolder1.Image = ((System.Drawing.Image)(resources.GetObject("lblBaseFolder1.Image")));
            this.lblBaseFolder1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseFolder1.ImageAlign")));
            this.lblBaseFolder1.ImageIndex = ((int)(resources.GetObject("lblBaseFolder1.ImageIndex")));
            this.lblBaseFolder1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBaseFolder1.ImeMode")));
            this.lblBaseFolder1.Location = ((System.Drawing.Point)(resources.GetObject("lblBaseFolder1.Location")));
            this.lblBaseFolder1.Name = "lblBaseFolder1";
            this.lblBaseFolder1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBaseFolder1.RightToLeft")));
            this.lblBaseFolder1.Size = ((System.Drawing.Size)(resources.GetObject("lblBaseFolder1.Size")));
            this.lblBaseFolder1.TabIndex = ((int)(resources.GetObject("lblBaseFolder1.TabIndex")));
            this.lblBaseFolder1.Tag = "";
            this.lblBaseFolder1.Text = resources.GetString("lblBaseFolder1.Text");
            this.lblBaseFolder1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseFolder1.TextAlign")));
            this.lblBaseFolder1.Visible = ((bool)(resources.GetObject("lblBaseFolder1.Visible")));
            // 
            // lblDays
            // 
            this.lblDays.AccessibleDescription = resources.GetString("lblDays.AccessibleDescription");
            this.lblDays.AccessibleName = resources.GetString("lblDays.AccessibleName");
            this.lblDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDays.Anchor")));
            this.lblDays.AutoSize = ((bool)(resources.GetObject("lblDays.AutoSize")));
            this.lblDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDays.Dock")));
            this.lblDays.Enabled = ((bool)(resources.GetObject("lblDays.Enabled")));
            this.lblDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDays.Font = ((System.Drawing.Font)(resources.GetObject("lblDays.Font")));
            this.lblDays.ForeColor = System.Drawing.Color.Black;
            this.lblDays.Image = ((System.Drawing.Image)(resources.GetObject("lblDays.Image")));
            this.lblDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDays.ImageAlign")));
            this.lblDays.ImageIndex = ((int)(resources.GetObject("lblDays.ImageIndex")));
            this.lblDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDays.ImeMode")));
            this.lblDays.Location = ((System.Drawing.Point)(resources.GetObject("lblDays.Location")));
            this.lblDays.Name = "lblDays";
            this.lblDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDays.RightToLeft")));
            this.lblDays.Size = ((System.Drawing.Size)(resources.GetObject("lblDays.Size")));
            this.lblDays.TabIndex = ((int)(resources.GetObject("lblDays.TabIndex")));
            this.lblDays.Text = resources.GetString("lblDays.Text");
            this.lblDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDays.TextAlign")));
            this.lblDays.Visible = ((bool)(resources.GetObject("lblDays.Visible")));
            // 
            // updownDefaultInterval
            // 
            this.updownDefaultInterval.AccessibleDescription = resources.GetString("updownDefaultInterval.AccessibleDescription");
            this.updownDefaultInterval.AccessibleName = resources.GetString("updownDefaultInterval.AccessibleName");
            this.updownDefaultInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("updownDefaultInterval.Anchor")));
            this.updownDefaultInterval.BackColor = System.Drawing.SystemColors.ControlLight;
            this.updownDefaultInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("updownDefaultInterval.Dock")));
            this.updownDefaultInterval.Enabled = ((bool)(resources.GetObject("updownDefaultInterval.Enabled")));
            this.updownDefaultInterval.Font = ((System.Drawing.Font)(resources.GetObject("updownDefaultInterval.Font")));
            this.updownDefaultInterval.ForeColor = System.Drawing.Color.Black;
            this.updownDefaultInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("updownDefaultInterval.ImeMode")));
            this.updownDefaultInterval.Location = ((System.Drawing.Point)(resources.GetObject("updownDefaultInterval.Location")));
            this.updownDefaultInterval.Maximum = new decimal(new int[] {
																		   1000,
																		   0,
																		   0,
																		   0});
            this.updownDefaultInterval.Minimum = new decimal(new int[] {
																		   5,
																		   0,
																		   0,
																		   0});
            this.updownDefaultInterval.Name = "updownDefaultInterval";
            this.updownDefaultInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("updownDefaultInterval.RightToLeft")));
            this.updownDefaultInterval.Size = ((System.Drawing.Size)(resources.GetObject("updownDefaultInterval.Size")));
            this.updownDefaultInterval.TabIndex = ((int)(resources.GetObject("updownDefaultInterval.TabIndex")));
            this.updownDefaultInterval.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("updownDefaultInterval.TextAlign")));
            this.updownDefaultInterval.ThousandsSeparator = ((bool)(resources.GetObject("updownDefaultInterval.ThousandsSeparator")));
            this.updownDefaultInterval.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("updownDefaultInterval.UpDownAlign")));
            this.updownDefaultInterval.Value = new decimal(new int[] {
																		 60,
																		 0,
																		 0,
																		 0});
            this.updownDefaultInterval.Visible = ((bool)(resources.GetObject("updownDefaultInterval.Visible")));
            this.updownDefaultInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.updownDefaultInterval_KeyPress);
            // 
            // chkDownloadOnStartup
            // 
            this.chkDownloadOnStartup.AccessibleDescription = resources.GetString("chkDownloadOnStartup.AccessibleDescription");
            this.chkDownloadOnStartup.AccessibleName = resources.GetString("chkDownloadOnStartup.AccessibleName");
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
            this.chkDownloadOnStartup.ForeColor = System.Drawing.Color.Black;
            this.chkDownloadOnStartup.Image = ((System.Drawing.Image)(resources.GetObject("chkDownloadOnStartup.Image")));
            this.chkDownloadOnStartup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadOnStartup.ImageAlign")));
            this.chkDownloadOnStartup.ImageIndex = ((int)(resources.GetObject("chkDownloadOnStartup.ImageIndex")));
            this.chkDownloadOnStartup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDownloadOnStartup.ImeMode")));
            this.chkDownloadOnStartup.Location = ((System.Drawing.Point)(resources.GetObject("chkDownloadOnStartup.Location")));
            this.chkDownloadOnStartup.Name = "chkDownloadOnStartup";
            this.chkDownloadOnStartup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDownloadOnStartup.RightToLeft")));
            this.chkDownloadOnStartup.Size = ((System.Drawing.Size)(resources.GetObject("chkDownloadOnStartup.Size")));
            this.chkDownloadOnStartup.TabIndex = ((int)(resources.GetObject("chkDownloadOnStartup.TabIndex")));
            this.chkDownloadOnStartup.Text = resources.GetString("chkDownloadOnStartup.Text");
            this.chkDownloadOnStartup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadOnStartup.TextAlign")));
            this.chkDownloadOnStartup.Visible = ((bool)(resources.GetObject("chkDownloadOnStartup.Visible")));
            // 
            // lblDefault2
            // 
            this.lblDefault2.AccessibleDescription = resources.GetString("lblDefault2.AccessibleDescription");
            this.lblDefault2.AccessibleName = resources.GetString("lblDefault2.AccessibleName");
            this.lblDefault2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDefault2.Anchor")));
            this.lblDefault2.AutoSize = ((bool)(resources.GetObject("lblDefault2.AutoSize")));
            this.lblDefault2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDefault2.Dock")));
            this.lblDefault2.Enabled = ((bool)(resources.GetObject("lblDefault2.Enabled")));
            this.lblDefault2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDefault2.Font = ((System.Drawing.Font)(resources.GetObject("lblDefault2.Font")));
            this.lblDefault2.ForeColor = System.Drawing.Color.Black;
            this.lblDefault2.Image = ((System.Drawing.Image)(resources.GetObject("lblDefault2.Image")));
            this.lblDefault2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault2.ImageAlign")));
            this.lblDefault2.ImageIndex = ((int)(resources.GetObject("lblDefault2.ImageIndex")));
            this.lblDefault2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDefault2.ImeMode")));
            this.lblDefault2.Location = ((System.Drawing.Point)(resources.GetObject("lblDefault2.Location")));
            this.lblDefault2.Name = "lblDefault2";
            this.lblDefault2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDefault2.RightToLeft")));
            this.lblDefault2.Size = ((System.Drawing.Size)(resources.GetObject("lblDefault2.Size")));
            this.lblDefault2.TabIndex = ((int)(resources.GetObject("lblDefault2.TabIndex")));
            this.lblDefault2.Text = resources.GetString("lblDefault2.Text");
            this.lblDefault2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault2.TextAlign")));
            this.lblDefault2.Visible = ((bool)(resources.GetObject("lblDefault2.Visible")));
            // 
            // lblDefault1
            // 
            this.lblDefault1.AccessibleDescription = resources.GetString("lblDefault1.AccessibleDescription");
            this.lblDefault1.AccessibleName = resources.GetString("lblDefault1.AccessibleName");
            this.lblDefault1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDefault1.Anchor")));
            this.lblDefault1.AutoSize = ((bool)(resources.GetObject("lblDefault1.AutoSize")));
            this.lblDefault1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDefault1.Dock")));
            this.lblDefault1.Enabled = ((bool)(resources.GetObject("lblDefault1.Enabled")));
            this.lblDefault1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDefault1.Font = ((System.Drawing.Font)(resources.GetObject("lblDefault1.Font")));
            this.lblDefault1.ForeColor = System.Drawing.Color.Black;
            this.lblDefault1.Image = ((System.Drawing.Image)(resources.GetObject("lblDefault1.Image")));
            this.lblDefault1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault1.ImageAlign")));
            this.lblDefault1.ImageIndex = ((int)(resources.GetObject("lblDefault1.ImageIndex")));
            this.lblDefault1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDefault1.ImeMode")));
            this.lblDefault1.Location = ((System.Drawing.Point)(resources.GetObject("lblDefault1.Location")));
            this.lblDefault1.Name = "lblDefault1";
            this.lblDefault1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDefault1.RightToLeft")));
            this.lblDefault1.Size = ((System.Drawing.Size)(resources.GetObject("lblDefault1.Size")));
            this.lblDefault1.TabIndex = ((int)(resources.GetObject("lblDefault1.TabIndex")));
            this.lblDefault1.Text = resources.GetString("lblDefault1.Text");
            this.lblDefault1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefault1.TextAlign")));
            this.lblDefault1.Visible = ((bool)(resources.GetObject("lblDefault1.Visible")));
            // 
            // DownloadItemMaxAge
            // 
            this.DownloadItemMaxAge.AccessibleDescription = resources.GetString("DownloadItemMaxAge.AccessibleDescription");
            this.DownloadItemMaxAge.AccessibleName = resources.GetString("DownloadItemMaxAge.AccessibleName");
            this.DownloadItemMaxAge.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DownloadItemMaxAge.Anchor")));
            this.DownloadItemMaxAge.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DownloadItemMaxAge.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DownloadItemMaxAge.Dock")));
            this.DownloadItemMaxAge.Enabled = ((bool)(resources.GetObject("DownloadItemMaxAge.Enabled")));
            this.DownloadItemMaxAge.Font = ((System.Drawing.Font)(resources.GetObject("DownloadItemMaxAge.Font")));
            this.DownloadItemMaxAge.ForeColor = System.Drawing.Color.Black;
            this.DownloadItemMaxAge.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DownloadItemMaxAge.ImeMode")));
            this.DownloadItemMaxAge.Location = ((System.Drawing.Point)(resources.GetObject("DownloadItemMaxAge.Location")));
            this.DownloadItemMaxAge.Maximum = new decimal(new int[] {
																		30,
																		0,
																		0,
																		0});
            this.DownloadItemMaxAge.Minimum = new decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
            this.DownloadItemMaxAge.Name = "DownloadItemMaxAge";
            this.DownloadItemMaxAge.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DownloadItemMaxAge.RightToLeft")));
            this.DownloadItemMaxAge.Size = ((System.Drawing.Size)(resources.GetObject("DownloadItemMaxAge.Size")));
            this.DownloadItemMaxAge.TabIndex = ((int)(resources.GetObject("DownloadItemMaxAge.TabIndex")));
            this.DownloadItemMaxAge.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("DownloadItemMaxAge.TextAlign")));
            this.DownloadItemMaxAge.ThousandsSeparator = ((bool)(resources.GetObject("DownloadItemMaxAge.ThousandsSeparator")));
            this.DownloadItemMaxAge.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("DownloadItemMaxAge.UpDownAlign")));
            this.DownloadItemMaxAge.Value = new decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
            this.DownloadItemMaxAge.Visible = ((bool)(resources.GetObject("DownloadItemMaxAge.Visible")));
            this.DownloadItemMaxAge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DownloadItemMaxAge_KeyPress);
            // 
            // chkDownloadItemAgeLimit
            // 
            this.chkDownloadItemAgeLimit.AccessibleDescription = resources.GetString("chkDownloadItemAgeLimit.AccessibleDescription");
            this.chkDownloadItemAgeLimit.AccessibleName = resources.GetString("chkDownloadItemAgeLimit.AccessibleName");
            this.chkDownloadItemAgeLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDownloadItemAgeLimit.Anchor")));
            this.chkDownloadItemAgeLimit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDownloadItemAgeLimit.Appearance")));
            this.chkDownloadItemAgeLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDownloadItemAgeLimit.BackgroundImage")));
            this.chkDownloadItemAgeLimit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadItemAgeLimit.CheckAlign")));
            this.chkDownloadItemAgeLimit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDownloadItemAgeLimit.Dock")));
            this.chkDownloadItemAgeLimit.Enabled = ((bool)(resources.GetObject("chkDownloadItemAgeLimit.Enabled")));
            this.chkDownloadItemAgeLimit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDownloadItemAgeLimit.FlatStyle")));
            this.chkDownloadItemAgeLimit.Font = ((System.Drawing.Font)(resources.GetObject("chkDownloadItemAgeLimit.Font")));
            this.chkDownloadItemAgeLimit.ForeColor = System.Drawing.Color.Black;
            this.chkDownloadItemAgeLimit.Image = ((System.Drawing.Image)(resources.GetObject("chkDownloadItemAgeLimit.Image")));
            this.chkDownloadItemAgeLimit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadItemAgeLimit.ImageAlign")));
            this.chkDownloadItemAgeLimit.ImageIndex = ((int)(resources.GetObject("chkDownloadItemAgeLimit.ImageIndex")));
            this.chkDownloadItemAgeLimit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDownloadItemAgeLimit.ImeMode")));
            this.chkDownloadItemAgeLimit.Location = ((System.Drawing.Point)(resources.GetObject("chkDownloadItemAgeLimit.Location")));
            this.chkDownloadItemAgeLimit.Name = "chkDownloadItemAgeLimit";
            this.chkDownloadItemAgeLimit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDownloadItemAgeLimit.RightToLeft")));
            this.chkDownloadItemAgeLimit.Size = ((System.Drawing.Size)(resources.GetObject("chkDownloadItemAgeLimit.Size")));
            this.chkDownloadItemAgeLimit.TabIndex = ((int)(resources.GetObject("chkDownloadItemAgeLimit.TabIndex")));
            this.chkDownloadItemAgeLimit.Text = resources.GetString("chkDownloadItemAgeLimit.Text");
            this.chkDownloadItemAgeLimit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDownloadItemAgeLimit.TextAlign")));
            this.chkDownloadItemAgeLimit.Visible = ((bool)(resources.GetObject("chkDownloadItemAgeLimit.Visible")));
            // 
            // Step4Settings
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.updownDefaultInterval);
            this.Controls.Add(this.chkDownloadOnStartup);
            this.Controls.Add(this.lblDefault2);
            this.Controls.Add(this.lblDefault1);
            this.Controls.Add(this.DownloadItemMaxAge);
            this.Controls.Add(this.chkDownloadItemAgeLimit);
            this.Controls.Add(this.lblBaseFolder1);
            this.Controls.Add(this.label1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Step4Settings";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.updownDefaultInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadItemMaxAge)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        internal override void Initialize()
        {
            // The base class runs first, and then this page fills in its own controls.
            base.Initialize ();
            try
            {
                // Updating
                chkDownloadItemAgeLimit.Checked = App.Settings.Updating.DownloadItemsAgeLimit;
                try
                {
                    // Value outside 1..30 throws here. The inner catch only logs it, so the
                    // interval and startup settings below still load, and lblDays keeps its
                    // designer text.
                    DownloadItemMaxAge.Value = App.Settings.Updating.DownloadItemsMaxage;

                    // Only exactly one day takes the singular label.
                    if ((int) DownloadItemMaxAge.Value == 1)
                    {
                        // The day label is only changed after the Value assignment above succeeds.
                        // The text comes from the application's resource strings.
                        lblDays.Text = App.GetResourceString("day");
                    }
                    else
                    {
                        lblDays.Text = App.GetResourceString("days");
                    }
                }
                catch(Exception exc)
                {
                    Util.SimpleLogger.Log("Error: " + exc.Message, "Updating.Initialize", Util.SimpleLogger.LogMessageTypes.WARNING);
                }
                // Values outside 5..1000 throw here. This is not caught by the inner handler, so
                // the exception leaves Initialize after the finally block runs.
                updownDefaultInterval.Value = App.Settings.Updating.ScheduleInterval;

                chkDownloadOnStartup.Checked = App.Settings.Updating.BeginCheckingFeedsOnStartup;
            }
            catch (Exception)
            {
                // The rethrow keeps the original exception for the caller. The finally block below
                // still runs before the exception leaves the method.
                throw;
            }
            finally
            {
                // We aren't doing any form of initializing anymore
                IsInitializing = false;

                // This runs even when loading failed, so the page is always valid after
                // Initialize.
                IsValid = true;
            }
        }

        /// <summary>
        /// Write the page's values back to the application settings
        /// </summary>
        internal override bool Apply()
        {
            // The return value of base.Apply is not used, so this method's result depends only on
            // the writes below.
            base.Apply ();

            try
            {
                // Updating
                App.Settings.Updating.BeginCheckingFeedsOnStartup = chkDownloadOnStartup.Checked;
                App.Settings.Updating.DownloadItemsAgeLimit = chkDownloadItemAgeLimit.Checked;
                // The cast drops any fraction. Values are whole because the control shows no
                // decimal places.
                App.Settings.Updating.DownloadItemsMaxage = (int) DownloadItemMaxAge.Value;
                // Convert.ToInt32 rounds a decimal to the nearest whole number, while the cast
                // above truncates. For whole values both give the same result, so 60 stays 60.
                App.Settings.Updating.ScheduleInterval = Convert.ToInt32(updownDefaultInterval.Value);
                return true;
            }
            catch (Exception)
            {
                // Settings assigned before the failing line stay written, so a false result can
                // mean a partial apply.
                return false;
            }
        }

        void DownloadItemMaxAge_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws for any key that is not a digit. Such keys other than
                // Backspace, minus among them, are swallowed below, while a digit marks the
                // page valid.
                System.Convert.ToInt32(e.KeyChar.ToString());
                this.OnValid();
            }
            catch
            {
                // Backspace leaves Handled false, so it still reaches the control and the user can
                // delete digits. A letter such as 'a' sets Handled to true, and the character is
                // dropped. The spin buttons do not raise KeyPress, so they skip this filter and
                // never call OnValid.
                e.Handled = e.KeyChar != '\b';
            }
        }

        void updownDefaultInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-only filter as DownloadItemMaxAge_KeyPress. A non-digit key is
                // swallowed, and a digit marks the page valid.
                System.Convert.ToInt32(e.KeyChar.ToString());
                this.OnValid();
            }
            catch
            {
                // Same rule as above: Backspace passes through and every other non-digit key is
                // discarded.
                e.Handled = e.KeyChar != '\b';
            }
        }
    }
}
