/*
 * Loads layout, help text and event handlers for settings controls from resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace almeRix
{
	namespace UI
	{
		internal partial class MainUI : System.Windows.Forms.Form
		{
			/// <summary>
			/// Nearly every property value comes from the form's resource set, not from code.
			/// </summary>
			void InitializeComponentPart4()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainUI));
				//
				// chkDontCleanup
				//
				this.chkDontCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDontCleanup.Anchor")));
				this.chkDontCleanup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDontCleanup.Appearance")));
				this.chkDontCleanup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDontCleanup.BackgroundImage")));
				this.chkDontCleanup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDontCleanup.CheckAlign")));
				this.chkDontCleanup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDontCleanup.Dock")));
				this.chkDontCleanup.Enabled = ((bool)(resources.GetObject("chkDontCleanup.Enabled")));
				this.chkDontCleanup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDontCleanup.FlatStyle")));
				this.chkDontCleanup.Font = ((System.Drawing.Font)(resources.GetObject("chkDontCleanup.Font")));
				this.helpProvider1.SetHelpKeyword(this.chkDontCleanup, resources.GetString("chkDontCleanup.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.chkDontCleanup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkDontCleanup.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.chkDontCleanup, resources.GetString("chkDontCleanup.HelpString"));
				this.chkDontCleanup.Image = ((System.Drawing.Image)(resources.GetObject("chkDontCleanup.Image")));
				this.chkDontCleanup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDontCleanup.ImageAlign")));
				this.chkDontCleanup.ImageIndex = ((int)(resources.GetObject("chkDontCleanup.ImageIndex")));
				this.chkDontCleanup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDontCleanup.ImeMode")));
				this.chkDontCleanup.Location = ((System.Drawing.Point)(resources.GetObject("chkDontCleanup.Location")));
				this.chkDontCleanup.Name = "chkDontCleanup";
				this.chkDontCleanup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDontCleanup.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.chkDontCleanup, ((bool)(resources.GetObject("chkDontCleanup.ShowHelp"))));
				this.chkDontCleanup.Size = ((System.Drawing.Size)(resources.GetObject("chkDontCleanup.Size")));
				this.chkDontCleanup.TabIndex = ((int)(resources.GetObject("chkDontCleanup.TabIndex")));
				this.chkDontCleanup.Text = resources.GetString("chkDontCleanup.Text");
				this.chkDontCleanup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDontCleanup.TextAlign")));
				this.chkDontCleanup.Visible = ((bool)(resources.GetObject("chkDontCleanup.Visible")));
				this.chkDontCleanup.CheckedChanged += new System.EventHandler(this.chkDontCleanup_CheckedChanged);
				//
				// pictureBox5
				//
				this.pictureBox5.AccessibleDescription = resources.GetString("pictureBox5.AccessibleDescription");
				this.pictureBox5.AccessibleName = resources.GetString("pictureBox5.AccessibleName");
				this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox5.Anchor")));
				this.pictureBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.BackgroundImage")));
				this.pictureBox5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox5.Dock")));
				this.pictureBox5.Enabled = ((bool)(resources.GetObject("pictureBox5.Enabled")));
				this.pictureBox5.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox5.Font")));
				this.helpProvider1.SetHelpKeyword(this.pictureBox5, resources.GetString("pictureBox5.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.pictureBox5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox5.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.pictureBox5, resources.GetString("pictureBox5.HelpString"));
				this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
				this.pictureBox5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox5.ImeMode")));
				this.pictureBox5.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox5.Location")));
				this.pictureBox5.Name = "pictureBox5";
				this.pictureBox5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox5.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.pictureBox5, ((bool)(resources.GetObject("pictureBox5.ShowHelp"))));
				this.pictureBox5.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox5.Size")));
				this.pictureBox5.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox5.SizeMode")));
				this.pictureBox5.TabIndex = ((int)(resources.GetObject("pictureBox5.TabIndex")));
				this.pictureBox5.TabStop = false;
				this.pictureBox5.Text = resources.GetString("pictureBox5.Text");
				this.pictureBox5.Visible = ((bool)(resources.GetObject("pictureBox5.Visible")));

				//
				// pnlFolderName
				//
				this.pnlFolderName.AccessibleDescription = resources.GetString("pnlFolderName.AccessibleDescription");
				this.pnlFolderName.AccessibleName = resources.GetString("pnlFolderName.AccessibleName");
				this.pnlFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlFolderName.Anchor")));
				this.pnlFolderName.AutoScroll = ((bool)(resources.GetObject("pnlFolderName.AutoScroll")));
				this.pnlFolderName.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlFolderName.AutoScrollMargin")));
				this.pnlFolderName.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlFolderName.AutoScrollMinSize")));
				this.pnlFolderName.BackColor = System.Drawing.SystemColors.Window;
				this.pnlFolderName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlFolderName.BackgroundImage")));
				this.pnlFolderName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.pnlFolderName.Controls.Add(this.lblFolderDetailsFolderName);
				this.pnlFolderName.Controls.Add(this.pictureBox1);
				this.pnlFolderName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlFolderName.Dock")));
				this.pnlFolderName.Enabled = ((bool)(resources.GetObject("pnlFolderName.Enabled")));
				this.pnlFolderName.Font = ((System.Drawing.Font)(resources.GetObject("pnlFolderName.Font")));
				this.helpProvider1.SetHelpKeyword(this.pnlFolderName, resources.GetString("pnlFolderName.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.pnlFolderName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pnlFolderName.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.pnlFolderName, resources.GetString("pnlFolderName.HelpString"));
				this.pnlFolderName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlFolderName.ImeMode")));
				this.pnlFolderName.Location = ((System.Drawing.Point)(resources.GetObject("pnlFolderName.Location")));
				this.pnlFolderName.Name = "pnlFolderName";
				this.pnlFolderName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlFolderName.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.pnlFolderName, ((bool)(resources.GetObject("pnlFolderName.ShowHelp"))));
				this.pnlFolderName.Size = ((System.Drawing.Size)(resources.GetObject("pnlFolderName.Size")));
				this.pnlFolderName.TabIndex = ((int)(resources.GetObject("pnlFolderName.TabIndex")));
				this.pnlFolderName.Text = resources.GetString("pnlFolderName.Text");
				this.pnlFolderName.Visible = ((bool)(resources.GetObject("pnlFolderName.Visible")));
				//
				// lblFolderDetailsFolderName
				//
				this.lblFolderDetailsFolderName.AccessibleDescription = resources.GetString("lblFolderDetailsFolderName.AccessibleDescription");
				this.lblFolderDetailsFolderName.AccessibleName = resources.GetString("lblFolderDetailsFolderName.AccessibleName");
				this.lblFolderDetailsFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFolderDetailsFolderName.Anchor")));
				this.lblFolderDetailsFolderName.AutoSize = ((bool)(resources.GetObject("lblFolderDetailsFolderName.AutoSize")));
				this.lblFolderDetailsFolderName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFolderDetailsFolderName.Dock")));
				this.lblFolderDetailsFolderName.Enabled = ((bool)(resources.GetObject("lblFolderDetailsFolderName.Enabled")));
				this.lblFolderDetailsFolderName.Font = ((System.Drawing.Font)(resources.GetObject("lblFolderDetailsFolderName.Font")));
				this.helpProvider1.SetHelpKeyword(this.lblFolderDetailsFolderName, resources.GetString("lblFolderDetailsFolderName.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.lblFolderDetailsFolderName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblFolderDetailsFolderName.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.lblFolderDetailsFolderName, resources.GetString("lblFolderDetailsFolderName.HelpString"));
				this.lblFolderDetailsFolderName.Image = ((System.Drawing.Image)(resources.GetObject("lblFolderDetailsFolderName.Image")));
				this.lblFolderDetailsFolderName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFolderDetailsFolderName.ImageAlign")));
				this.lblFolderDetailsFolderName.ImageIndex = ((int)(resources.GetObject("lblFolderDetailsFolderName.ImageIndex")));
				this.lblFolderDetailsFolderName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFolderDetailsFolderName.ImeMode")));
				this.lblFolderDetailsFolderName.Location = ((System.Drawing.Point)(resources.GetObject("lblFolderDetailsFolderName.Location")));
				this.lblFolderDetailsFolderName.Name = "lblFolderDetailsFolderName";
				this.lblFolderDetailsFolderName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFolderDetailsFolderName.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.lblFolderDetailsFolderName, ((bool)(resources.GetObject("lblFolderDetailsFolderName.ShowHelp"))));
				this.lblFolderDetailsFolderName.Size = ((System.Drawing.Size)(resources.GetObject("lblFolderDetailsFolderName.Size")));
				this.lblFolderDetailsFolderName.TabIndex = ((int)(resources.GetObject("lblFolderDetailsFolderName.TabIndex")));
				this.lblFolderDetailsFolderName.Text = resources.GetString("lblFolderDetailsFolderName.Text");
				this.lblFolderDetailsFolderName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFolderDetailsFolderName.TextAlign")));
				this.lblFolderDetailsFolderName.Visible = ((bool)(resources.GetObject("lblFolderDetailsFolderName.Visible")));
				//
				// pictureBox1
				//
				this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
				this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
				this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
				this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
				this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
				this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
				this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
				this.helpProvider1.SetHelpKeyword(this.pictureBox1, resources.GetString("pictureBox1.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.pictureBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.pictureBox1, resources.GetString("pictureBox1.HelpString"));
				this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
				this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
				this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
				this.pictureBox1.Name = "pictureBox1";
				this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
				this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
				this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
				this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
				this.pictureBox1.TabStop = false;
				this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
				this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
				//
				// tabSecurity
				//
				this.tabSecurity.AccessibleDescription = resources.GetString("tabSecurity.AccessibleDescription");
				this.tabSecurity.AccessibleName = resources.GetString("tabSecurity.AccessibleName");
				this.tabSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabSecurity.Anchor")));
				this.tabSecurity.AutoScroll = ((bool)(resources.GetObject("tabSecurity.AutoScroll")));
				this.tabSecurity.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabSecurity.AutoScrollMargin")));
				this.tabSecurity.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabSecurity.AutoScrollMinSize")));
				this.tabSecurity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabSecurity.BackgroundImage")));
				this.tabSecurity.Controls.Add(this.groupBox2);
				this.tabSecurity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabSecurity.Dock")));
				this.tabSecurity.Enabled = ((bool)(resources.GetObject("tabSecurity.Enabled")));
				this.tabSecurity.Font = ((System.Drawing.Font)(resources.GetObject("tabSecurity.Font")));
				this.helpProvider1.SetHelpKeyword(this.tabSecurity, resources.GetString("tabSecurity.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.tabSecurity, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabSecurity.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.tabSecurity, resources.GetString("tabSecurity.HelpString"));
				this.tabSecurity.ImageIndex = ((int)(resources.GetObject("tabSecurity.ImageIndex")));
				this.tabSecurity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabSecurity.ImeMode")));
				this.tabSecurity.Location = ((System.Drawing.Point)(resources.GetObject("tabSecurity.Location")));
				this.tabSecurity.Name = "tabSecurity";
				this.tabSecurity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabSecurity.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.tabSecurity, ((bool)(resources.GetObject("tabSecurity.ShowHelp"))));
				this.tabSecurity.Size = ((System.Drawing.Size)(resources.GetObject("tabSecurity.Size")));
				this.tabSecurity.TabIndex = ((int)(resources.GetObject("tabSecurity.TabIndex")));
				this.tabSecurity.Text = resources.GetString("tabSecurity.Text");
				this.tabSecurity.ToolTipText = resources.GetString("tabSecurity.ToolTipText");
				this.tabSecurity.Visible = ((bool)(resources.GetObject("tabSecurity.Visible")));
				//
				// groupBox2
				//
				this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
				this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
				this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
				this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
				this.groupBox2.Controls.Add(this.grpSecureFeed);
				this.groupBox2.Controls.Add(this.chkSecureFeed);
				this.groupBox2.Controls.Add(this.pictureBox2);
				this.groupBox2.Controls.Add(this.btnApplySecuritySettings);
				this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
				this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
				this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
				this.helpProvider1.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
				this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
				this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
				this.groupBox2.Name = "groupBox2";
				this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
				this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
				this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
				this.groupBox2.TabStop = false;
				this.groupBox2.Text = resources.GetString("groupBox2.Text");
				this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
				//
				// grpSecureFeed
				//
				this.grpSecureFeed.AccessibleDescription = resources.GetString("grpSecureFeed.AccessibleDescription");
				this.grpSecureFeed.AccessibleName = resources.GetString("grpSecureFeed.AccessibleName");
				this.grpSecureFeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSecureFeed.Anchor")));
				this.grpSecureFeed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSecureFeed.BackgroundImage")));
				this.grpSecureFeed.Controls.Add(this.txtPassword);
				this.grpSecureFeed.Controls.Add(this.optWindowsAuth);
				this.grpSecureFeed.Controls.Add(this.optBasicDigestAuth);
				this.grpSecureFeed.Controls.Add(this.lblUID);
				this.grpSecureFeed.Controls.Add(this.txtUserName);
				this.grpSecureFeed.Controls.Add(this.lblPwd);
				this.grpSecureFeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSecureFeed.Dock")));
				this.grpSecureFeed.Enabled = ((bool)(resources.GetObject("grpSecureFeed.Enabled")));
				this.grpSecureFeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.grpSecureFeed.Font = ((System.Drawing.Font)(resources.GetObject("grpSecureFeed.Font")));
				this.helpProvider1.SetHelpKeyword(this.grpSecureFeed, resources.GetString("grpSecureFeed.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.grpSecureFeed, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("grpSecureFeed.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.grpSecureFeed, resources.GetString("grpSecureFeed.HelpString"));
				this.grpSecureFeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSecureFeed.ImeMode")));
				this.grpSecureFeed.Location = ((System.Drawing.Point)(resources.GetObject("grpSecureFeed.Location")));
				this.grpSecureFeed.Name = "grpSecureFeed";
				this.grpSecureFeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSecureFeed.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.grpSecureFeed, ((bool)(resources.GetObject("grpSecureFeed.ShowHelp"))));
				this.grpSecureFeed.Size = ((System.Drawing.Size)(resources.GetObject("grpSecureFeed.Size")));
				this.grpSecureFeed.TabIndex = ((int)(resources.GetObject("grpSecureFeed.TabIndex")));
				this.grpSecureFeed.TabStop = false;
				this.grpSecureFeed.Text = resources.GetString("grpSecureFeed.Text");
				this.grpSecureFeed.Visible = ((bool)(resources.GetObject("grpSecureFeed.Visible")));
				//
				// txtPassword
				//
				this.txtPassword.AccessibleDescription = resources.GetString("txtPassword.AccessibleDescription");
				this.txtPassword.AccessibleName = resources.GetString("txtPassword.AccessibleName");
				this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
				this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
				this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
				this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
				this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
				this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
				this.helpProvider1.SetHelpKeyword(this.txtPassword, resources.GetString("txtPassword.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.txtPassword, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtPassword.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.txtPassword, resources.GetString("txtPassword.HelpString"));
				this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
				this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
				this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
				this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
				this.txtPassword.Name = "txtPassword";
				this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
				this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
				this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
				this.helpProvider1.SetShowHelp(this.txtPassword, ((bool)(resources.GetObject("txtPassword.ShowHelp"))));
				this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
				this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
				this.txtPassword.Text = resources.GetString("txtPassword.Text");
				this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
				this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
				this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
				this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
				//
				// optWindowsAuth
				//
				this.optWindowsAuth.AccessibleDescription = resources.GetString("optWindowsAuth.AccessibleDescription");
				this.optWindowsAuth.AccessibleName = resources.GetString("optWindowsAuth.AccessibleName");
				this.optWindowsAuth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optWindowsAuth.Anchor")));
				this.optWindowsAuth.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optWindowsAuth.Appearance")));
				this.optWindowsAuth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optWindowsAuth.BackgroundImage")));
				this.optWindowsAuth.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWindowsAuth.CheckAlign")));
				this.optWindowsAuth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optWindowsAuth.Dock")));
				this.optWindowsAuth.Enabled = ((bool)(resources.GetObject("optWindowsAuth.Enabled")));
				this.optWindowsAuth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optWindowsAuth.FlatStyle")));
				this.optWindowsAuth.Font = ((System.Drawing.Font)(resources.GetObject("optWindowsAuth.Font")));
				this.helpProvider1.SetHelpKeyword(this.optWindowsAuth, resources.GetString("optWindowsAuth.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.optWindowsAuth, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optWindowsAuth.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.optWindowsAuth, resources.GetString("optWindowsAuth.HelpString"));
				this.optWindowsAuth.Image = ((System.Drawing.Image)(resources.GetObject("optWindowsAuth.Image")));
				this.optWindowsAuth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWindowsAuth.ImageAlign")));
				this.optWindowsAuth.ImageIndex = ((int)(resources.GetObject("optWindowsAuth.ImageIndex")));
				this.optWindowsAuth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optWindowsAuth.ImeMode")));
				this.optWindowsAuth.Location = ((System.Drawing.Point)(resources.GetObject("optWindowsAuth.Location")));
				this.optWindowsAuth.Name = "optWindowsAuth";
				this.optWindowsAuth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optWindowsAuth.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.optWindowsAuth, ((bool)(resources.GetObject("optWindowsAuth.ShowHelp"))));
				this.optWindowsAuth.Size = ((System.Drawing.Size)(resources.GetObject("optWindowsAuth.Size")));
				this.optWindowsAuth.TabIndex = ((int)(resources.GetObject("optWindowsAuth.TabIndex")));
				this.optWindowsAuth.Text = resources.GetString("optWindowsAuth.Text");
				this.optWindowsAuth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWindowsAuth.TextAlign")));
				this.optWindowsAuth.Visible = ((bool)(resources.GetObject("optWindowsAuth.Visible")));
				this.optWindowsAuth.Click += new System.EventHandler(this.optWindowsAuth_Click);
				//
				// optBasicDigestAuth
				//
				this.optBasicDigestAuth.AccessibleDescription = resources.GetString("optBasicDigestAuth.AccessibleDescription");
				this.optBasicDigestAuth.AccessibleName = resources.GetString("optBasicDigestAuth.AccessibleName");
				this.optBasicDigestAuth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optBasicDigestAuth.Anchor")));
				this.optBasicDigestAuth.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optBasicDigestAuth.Appearance")));
				this.optBasicDigestAuth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optBasicDigestAuth.BackgroundImage")));
				this.optBasicDigestAuth.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBasicDigestAuth.CheckAlign")));
				this.optBasicDigestAuth.Checked = true;
				this.optBasicDigestAuth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optBasicDigestAuth.Dock")));
				this.optBasicDigestAuth.Enabled = ((bool)(resources.GetObject("optBasicDigestAuth.Enabled")));
				this.optBasicDigestAuth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optBasicDigestAuth.FlatStyle")));
				this.optBasicDigestAuth.Font = ((System.Drawing.Font)(resources.GetObject("optBasicDigestAuth.Font")));
				this.helpProvider1.SetHelpKeyword(this.optBasicDigestAuth, resources.GetString("optBasicDigestAuth.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.optBasicDigestAuth, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optBasicDigestAuth.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.optBasicDigestAuth, resources.GetString("optBasicDigestAuth.HelpString"));
				this.optBasicDigestAuth.Image = ((System.Drawing.Image)(resources.GetObject("optBasicDigestAuth.Image")));
				this.optBasicDigestAuth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBasicDigestAuth.ImageAlign")));
				this.optBasicDigestAuth.ImageIndex = ((int)(resources.GetObject("optBasicDigestAuth.ImageIndex")));
				this.optBasicDigestAuth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optBasicDigestAuth.ImeMode")));
				this.optBasicDigestAuth.Location = ((System.Drawing.Point)(resources.GetObject("optBasicDigestAuth.Location")));
				this.optBasicDigestAuth.Name = "optBasicDigestAuth";
				this.optBasicDigestAuth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optBasicDigestAuth.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.optBasicDigestAuth, ((bool)(resources.GetObject("optBasicDigestAuth.ShowHelp"))));
				this.optBasicDigestAuth.Size = ((System.Drawing.Size)(resources.GetObject("optBasicDigestAuth.Size")));
				this.optBasicDigestAuth.TabIndex = ((int)(resources.GetObject("optBasicDigestAuth.TabIndex")));
				this.optBasicDigestAuth.TabStop = true;
				this.optBasicDigestAuth.Text = resources.GetString("optBasicDigestAuth.Text");
				this.optBasicDigestAuth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBasicDigestAuth.TextAlign")));
				this.optBasicDigestAuth.Visible = ((bool)(resources.GetObject("optBasicDigestAuth.Visible")));
				this.optBasicDigestAuth.Click += new System.EventHandler(this.optBasicDigestAuth_Click);
				//
				// lblUID
				//
				this.lblUID.AccessibleDescription = resources.GetString("lblUID.AccessibleDescription");
				this.lblUID.AccessibleName = resources.GetString("lblUID.AccessibleName");
				this.lblUID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUID.Anchor")));
				this.lblUID.AutoSize = ((bool)(resources.GetObject("lblUID.AutoSize")));
				this.lblUID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUID.Dock")));
				this.lblUID.Enabled = ((bool)(resources.GetObject("lblUID.Enabled")));
				this.lblUID.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblUID.Font = ((System.Drawing.Font)(resources.GetObject("lblUID.Font")));
				this.helpProvider1.SetHelpKeyword(this.lblUID, resources.GetString("lblUID.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.lblUID, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblUID.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.lblUID, resources.GetString("lblUID.HelpString"));
				this.lblUID.Image = ((System.Drawing.Image)(resources.GetObject("lblUID.Image")));
				this.lblUID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUID.ImageAlign")));
				this.lblUID.ImageIndex = ((int)(resources.GetObject("lblUID.ImageIndex")));
				this.lblUID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUID.ImeMode")));
				this.lblUID.Location = ((System.Drawing.Point)(resources.GetObject("lblUID.Location")));
				this.lblUID.Name = "lblUID";
				this.lblUID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUID.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.lblUID, ((bool)(resources.GetObject("lblUID.ShowHelp"))));
				this.lblUID.Size = ((System.Drawing.Size)(resources.GetObject("lblUID.Size")));
				this.lblUID.TabIndex = ((int)(resources.GetObject("lblUID.TabIndex")));
				this.lblUID.Text = resources.GetString("lblUID.Text");
				this.lblUID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUID.TextAlign")));
				this.lblUID.Visible = ((bool)(resources.GetObject("lblUID.Visible")));
				//
				// txtUserName
				//
				this.txtUserName.AccessibleDescription = resources.GetString("txtUserName.AccessibleDescription");
				this.txtUserName.AccessibleName = resources.GetString("txtUserName.AccessibleName");
				this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtUserName.Anchor")));
				this.txtUserName.AutoSize = ((bool)(resources.GetObject("txtUserName.AutoSize")));
				this.txtUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtUserName.BackgroundImage")));
				this.txtUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtUserName.Dock")));
				this.txtUserName.Enabled = ((bool)(resources.GetObject("txtUserName.Enabled")));
				this.txtUserName.Font = ((System.Drawing.Font)(resources.GetObject("txtUserName.Font")));
				this.helpProvider1.SetHelpKeyword(this.txtUserName, resources.GetString("txtUserName.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.txtUserName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtUserName.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.txtUserName, resources.GetString("txtUserName.HelpString"));
				this.txtUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtUserName.ImeMode")));
				this.txtUserName.Location = ((System.Drawing.Point)(resources.GetObject("txtUserName.Location")));
				this.txtUserName.MaxLength = ((int)(resources.GetObject("txtUserName.MaxLength")));
				this.txtUserName.Multiline = ((bool)(resources.GetObject("txtUserName.Multiline")));
				this.txtUserName.Name = "txtUserName";
				this.txtUserName.PasswordChar = ((char)(resources.GetObject("txtUserName.PasswordChar")));
				this.txtUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtUserName.RightToLeft")));
				this.txtUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtUserName.ScrollBars")));
				this.helpProvider1.SetShowHelp(this.txtUserName, ((bool)(resources.GetObject("txtUserName.ShowHelp"))));
				this.txtUserName.Size = ((System.Drawing.Size)(resources.GetObject("txtUserName.Size")));
				this.txtUserName.TabIndex = ((int)(resources.GetObject("txtUserName.TabIndex")));
				this.txtUserName.Text = resources.GetString("txtUserName.Text");
				this.txtUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtUserName.TextAlign")));
				this.txtUserName.Visible = ((bool)(resources.GetObject("txtUserName.Visible")));
				this.txtUserName.WordWrap = ((bool)(resources.GetObject("txtUserName.WordWrap")));
				this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
				//
				// lblPwd
				//
				this.lblPwd.AccessibleDescription = resources.GetString("lblPwd.AccessibleDescription");
				this.lblPwd.AccessibleName = resources.GetString("lblPwd.AccessibleName");
				this.lblPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPwd.Anchor")));
				this.lblPwd.AutoSize = ((bool)(resources.GetObject("lblPwd.AutoSize")));
				this.lblPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPwd.Dock")));
				this.lblPwd.Enabled = ((bool)(resources.GetObject("lblPwd.Enabled")));
				this.lblPwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblPwd.Font = ((System.Drawing.Font)(resources.GetObject("lblPwd.Font")));
				this.helpProvider1.SetHelpKeyword(this.lblPwd, resources.GetString("lblPwd.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.lblPwd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblPwd.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.lblPwd, resources.GetString("lblPwd.HelpString"));
				this.lblPwd.Image = ((System.Drawing.Image)(resources.GetObject("lblPwd.Image")));
				this.lblPwd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPwd.ImageAlign")));
				this.lblPwd.ImageIndex = ((int)(resources.GetObject("lblPwd.ImageIndex")));
				this.lblPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPwd.ImeMode")));
				this.lblPwd.Location = ((System.Drawing.Point)(resources.GetObject("lblPwd.Location")));
				this.lblPwd.Name = "lblPwd";
				this.lblPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPwd.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.lblPwd, ((bool)(resources.GetObject("lblPwd.ShowHelp"))));
				this.lblPwd.Size = ((System.Drawing.Size)(resources.GetObject("lblPwd.Size")));
				this.lblPwd.TabIndex = ((int)(resources.GetObject("lblPwd.TabIndex")));
				this.lblPwd.Text = resources.GetString("lblPwd.Text");
				this.lblPwd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPwd.TextAlign")));
				this.lblPwd.Visible = ((bool)(resources.GetObject("lblPwd.Visible")));
				//
				// chkSecureFeed
				//
				this.chkSecureFeed.AccessibleDescription = resources.GetString("chkSecureFeed.AccessibleDescription");
				this.chkSecureFeed.AccessibleName = resources.GetString("chkSecureFeed.AccessibleName");
				this.chkSecureFeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSecureFeed.Anchor")));
				this.chkSecureFeed.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSecureFeed.Appearance")));
				this.chkSecureFeed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSecureFeed.BackgroundImage")));
				this.chkSecureFeed.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSecureFeed.CheckAlign")));
				this.chkSecureFeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSecureFeed.Dock")));
				this.chkSecureFeed.Enabled = ((bool)(resources.GetObject("chkSecureFeed.Enabled")));
				this.chkSecureFeed.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSecureFeed.FlatStyle")));
				this.chkSecureFeed.Font = ((System.Drawing.Font)(resources.GetObject("chkSecureFeed.Font")));
				this.helpProvider1.SetHelpKeyword(this.chkSecureFeed, resources.GetString("chkSecureFeed.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.chkSecureFeed, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkSecureFeed.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.chkSecureFeed, resources.GetString("chkSecureFeed.HelpString"));
				this.chkSecureFeed.Image = ((System.Drawing.Image)(resources.GetObject("chkSecureFeed.Image")));
				this.chkSecureFeed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSecureFeed.ImageAlign")));
				this.chkSecureFeed.ImageIndex = ((int)(resources.GetObject("chkSecureFeed.ImageIndex")));
				this.chkSecureFeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSecureFeed.ImeMode")));
				this.chkSecureFeed.Location = ((System.Drawing.Point)(resources.GetObject("chkSecureFeed.Location")));
				this.chkSecureFeed.Name = "chkSecureFeed";
				this.chkSecureFeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSecureFeed.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.chkSecureFeed, ((bool)(resources.GetObject("chkSecureFeed.ShowHelp"))));
				this.chkSecureFeed.Size = ((System.Drawing.Size)(resources.GetObject("chkSecureFeed.Size")));
				this.chkSecureFeed.TabIndex = ((int)(resources.GetObject("chkSecureFeed.TabIndex")));
				this.chkSecureFeed.Text = resources.GetString("chkSecureFeed.Text");
				this.chkSecureFeed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSecureFeed.TextAlign")));
				this.chkSecureFeed.Visible = ((bool)(resources.GetObject("chkSecureFeed.Visible")));
				this.chkSecureFeed.CheckedChanged += new System.EventHandler(this.chkSecureFeed_CheckedChanged);
				//
				// pictureBox2
				//
				this.pictureBox2.AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
				this.pictureBox2.AccessibleName = resources.GetString("pictureBox2.AccessibleName");
				this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor")));
				this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
				this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
				this.pictureBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock")));
				this.pictureBox2.Enabled = ((bool)(resources.GetObject("pictureBox2.Enabled")));
				this.pictureBox2.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox2.Font")));
				this.helpProvider1.SetHelpKeyword(this.pictureBox2, resources.GetString("pictureBox2.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.pictureBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox2.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.pictureBox2, resources.GetString("pictureBox2.HelpString"));
				this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
				this.pictureBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode")));
				this.pictureBox2.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox2.Location")));
				this.pictureBox2.Name = "pictureBox2";
				this.pictureBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.pictureBox2, ((bool)(resources.GetObject("pictureBox2.ShowHelp"))));
				this.pictureBox2.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox2.Size")));
				this.pictureBox2.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode")));
				this.pictureBox2.TabIndex = ((int)(resources.GetObject("pictureBox2.TabIndex")));
				this.pictureBox2.TabStop = false;
				this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
				this.pictureBox2.Visible = ((bool)(resources.GetObject("pictureBox2.Visible")));
				//
				// btnApplySecuritySettings
				//
				this.btnApplySecuritySettings.AccessibleDescription = resources.GetString("btnApplySecuritySettings.AccessibleDescription");
				this.btnApplySecuritySettings.AccessibleName = resources.GetString("btnApplySecuritySettings.AccessibleName");
				this.btnApplySecuritySettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnApplySecuritySettings.Anchor")));
				this.btnApplySecuritySettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnApplySecuritySettings.BackgroundImage")));
				this.btnApplySecuritySettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnApplySecuritySettings.Dock")));
				this.btnApplySecuritySettings.Enabled = ((bool)(resources.GetObject("btnApplySecuritySettings.Enabled")));
				this.btnApplySecuritySettings.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnApplySecuritySettings.FlatStyle")));
				this.btnApplySecuritySettings.Font = ((System.Drawing.Font)(resources.GetObject("btnApplySecuritySettings.Font")));
				this.helpProvider1.SetHelpKeyword(this.btnApplySecuritySettings, resources.GetString("btnApplySecuritySettings.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.btnApplySecuritySettings, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnApplySecuritySettings.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.btnApplySecuritySettings, resources.GetString("btnApplySecuritySettings.HelpString"));
				this.btnApplySecuritySettings.Image = ((System.Drawing.Image)(resources.GetObject("btnApplySecuritySettings.Image")));
				this.btnApplySecuritySettings.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnApplySecuritySettings.ImageAlign")));
				this.btnApplySecuritySettings.ImageIndex = ((int)(resources.GetObject("btnApplySecuritySettings.ImageIndex")));
				this.btnApplySecuritySettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnApplySecuritySettings.ImeMode")));
				this.btnApplySecuritySettings.Location = ((System.Drawing.Point)(resources.GetObject("btnApplySecuritySettings.Location")));
				this.btnApplySecuritySettings.Name = "btnApplySecuritySettings";
				this.btnApplySecuritySettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnApplySecuritySettings.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.btnApplySecuritySettings, ((bool)(resources.GetObject("btnApplySecuritySettings.ShowHelp"))));
				this.btnApplySecuritySettings.Size = ((System.Drawing.Size)(resources.GetObject("btnApplySecuritySettings.Size")));
				this.btnApplySecuritySettings.TabIndex = ((int)(resources.GetObject("btnApplySecuritySettings.TabIndex")));
				this.btnApplySecuritySettings.Text = resources.GetString("btnApplySecuritySettings.Text");
				this.btnApplySecuritySettings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnApplySecuritySettings.TextAlign")));
				this.btnApplySecuritySettings.Visible = ((bool)(resources.GetObject("btnApplySecuritySettings.Visible")));
				this.btnApplySecuritySettings.Click += new System.EventHandler(this.btnApplySecuritySettings_Click);
				//
				// panelFeeds
				//
				this.panelFeeds.AccessibleDescription = resources.GetString("panelFeeds.AccessibleDescription");
				this.panelFeeds.AccessibleName = resources.GetString("panelFeeds.AccessibleName");
				this.panelFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFeeds.Anchor")));
				this.panelFeeds.AutoScroll = ((bool)(resources.GetObject("panelFeeds.AutoScroll")));
				this.panelFeeds.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFeeds.AutoScrollMargin")));
				this.panelFeeds.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFeeds.AutoScrollMinSize")));
				this.panelFeeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFeeds.BackgroundImage")));
				this.panelFeeds.Controls.Add(this.panelFeedsListbox);
				this.panelFeeds.Controls.Add(this.panelFeedsHeader);
				this.panelFeeds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFeeds.Dock")));
				this.panelFeeds.Enabled = ((bool)(resources.GetObject("panelFeeds.Enabled")));
				this.panelFeeds.Font = ((System.Drawing.Font)(resources.GetObject("panelFeeds.Font")));
				this.helpProvider1.SetHelpKeyword(this.panelFeeds, resources.GetString("panelFeeds.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.panelFeeds, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelFeeds.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.panelFeeds, resources.GetString("panelFeeds.HelpString"));
				this.panelFeeds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFeeds.ImeMode")));
				this.panelFeeds.Location = ((System.Drawing.Point)(resources.GetObject("panelFeeds.Location")));
				this.panelFeeds.Name = "panelFeeds";
				this.panelFeeds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFeeds.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.panelFeeds, ((bool)(resources.GetObject("panelFeeds.ShowHelp"))));
				this.panelFeeds.Size = ((System.Drawing.Size)(resources.GetObject("panelFeeds.Size")));
				this.panelFeeds.TabIndex = ((int)(resources.GetObject("panelFeeds.TabIndex")));
				this.panelFeeds.Text = resources.GetString("panelFeeds.Text");
				this.panelFeeds.Visible = ((bool)(resources.GetObject("panelFeeds.Visible")));
				//
				// panelFeedsListbox
				//
				this.panelFeedsListbox.AccessibleDescription = resources.GetString("panelFeedsListbox.AccessibleDescription");
				this.panelFeedsListbox.AccessibleName = resources.GetString("panelFeedsListbox.AccessibleName");
				this.panelFeedsListbox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFeedsListbox.Anchor")));
				this.panelFeedsListbox.AutoScroll = ((bool)(resources.GetObject("panelFeedsListbox.AutoScroll")));
				this.panelFeedsListbox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFeedsListbox.AutoScrollMargin")));
				this.panelFeedsListbox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFeedsListbox.AutoScrollMinSize")));
				this.panelFeedsListbox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFeedsListbox.BackgroundImage")));
				this.panelFeedsListbox.Controls.Add(this.lvFeeds);
				this.panelFeedsListbox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFeedsListbox.Dock")));
				this.panelFeedsListbox.Enabled = ((bool)(resources.GetObject("panelFeedsListbox.Enabled")));
				this.panelFeedsListbox.Font = ((System.Drawing.Font)(resources.GetObject("panelFeedsListbox.Font")));
				this.helpProvider1.SetHelpKeyword(this.panelFeedsListbox, resources.GetString("panelFeedsListbox.HelpKeyword"));
				this.helpProvider1.SetHelpNavigator(this.panelFeedsListbox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelFeedsListbox.HelpNavigator"))));
				this.helpProvider1.SetHelpString(this.panelFeedsListbox, resources.GetString("panelFeedsListbox.HelpString"));
				this.panelFeedsListbox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFeedsListbox.ImeMode")));
				this.panelFeedsListbox.Location = ((System.Drawing.Point)(resources.GetObject("panelFeedsListbox.Location")));
				this.panelFeedsListbox.Name = "panelFeedsListbox";
				this.panelFeedsListbox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFeedsListbox.RightToLeft")));
				this.helpProvider1.SetShowHelp(this.panelFeedsListbox, ((bool)(resources.GetObject("panelFeedsListbox.ShowHelp"))));
				this.panelFeedsListbox.Size = ((System.Drawing.Size)(resources.GetObject("panelFeedsListbox.Size")));
				this.panelFeedsListbox.TabIndex = ((int)(resources.GetObject("panelFeedsListbox.TabIndex")));
				this.panelFeedsListbox.Text = resources.GetString("panelFeedsListbox.Text");
				this.panelFeedsListbox.Visible = ((bool)(resources.GetObject("panelFeedsListbox.Visible")));
				//
				// lvFeeds
				//
				this.lvFeeds.AccessibleDescription = resources.GetString("lvFeeds.AccessibleDescription");
				this.lvFeeds.AccessibleName = resources.GetString("lvFeeds.AccessibleName");
				this.lvFeeds.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvFeeds.Alignment")));
				this.lvFeeds.AllowDrop = true;
				this.lvFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvFeeds.Anchor")));
				this.lvFeeds.BackColor = System.Drawing.SystemColors.Window;
				this.lvFeeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvFeeds.BackgroundImage")));
			}
		}
	}
}
