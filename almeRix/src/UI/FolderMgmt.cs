/*
 * A fixed dialog lets the user choose between two folder modes, each shown as a bordered panel of
 * labels and pictures inside one group box. Both radio buttons share that group box, so checking
 * either clears the other. The base-folder option's CheckedChanged handler passes its state to
 * SetControls, which enables one panel and disables the other. The base-folder option starts
 * checked. OK and Cancel close the dialog through their DialogResult values, and the internal
 * fields let the caller read the chosen mode and the checkbox afterward.
 */
namespace almeRix.UI
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class FolderMgmt : Form
    {
        private Button btnCancel;
        private Button btnOK;
        internal Label lblMyFolder;
        internal Label lblBaseFolder;
        internal Label lblGroup;
        internal Label lblFeed;
        private Panel pnlMyFolder;
        private Panel pnlBaseFolder;
        internal Label lblBaseFolder2;
        internal CheckBox chkMakeBaseFolder;
        internal RadioButton optMyFolder;
        internal RadioButton optBaseFolder1;
        private PictureBox picFolder;
        private PictureBox picFeed;
        private PictureBox picGroup;
        private PictureBox picBase;
        internal Label lblMyFolder2;
        internal GroupBox grpFolderMode;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        internal FolderMgmt()
        {
            InitializeComponent();	   
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderMgmt));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlMyFolder = new System.Windows.Forms.Panel();
            this.lblMyFolder = new System.Windows.Forms.Label();
            this.picFolder = new System.Windows.Forms.PictureBox();
            this.pnlBaseFolder = new System.Windows.Forms.Panel();
            this.lblFeed = new System.Windows.Forms.Label();
            this.picFeed = new System.Windows.Forms.PictureBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.picGroup = new System.Windows.Forms.PictureBox();
            this.lblBaseFolder = new System.Windows.Forms.Label();
            this.picBase = new System.Windows.Forms.PictureBox();
            this.lblBaseFolder2 = new System.Windows.Forms.Label();
            this.chkMakeBaseFolder = new System.Windows.Forms.CheckBox();
            this.grpFolderMode = new System.Windows.Forms.GroupBox();
            this.lblMyFolder2 = new System.Windows.Forms.Label();
            this.optBaseFolder1 = new System.Windows.Forms.RadioButton();
            this.optMyFolder = new System.Windows.Forms.RadioButton();
            this.pnlMyFolder.SuspendLayout();
            this.pnlBaseFolder.SuspendLayout();
            this.grpFolderMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
            this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
            this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
            this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
            this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
            this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
            this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
            this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
            this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
            this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
            this.btnCancel.Text = resources.GetString("btnCancel.Text");
            this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
            this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
            this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
            this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
            this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
            this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
            this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
            this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
            this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
            this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
            this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
            this.btnOK.Text = resources.GetString("btnOK.Text");
            this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
            this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
            // 
            // pnlMyFolder
            // 
            this.pnlMyFolder.AccessibleDescription = resources.GetString("pnlMyFolder.AccessibleDescription");
            this.pnlMyFolder.AccessibleName = resources.GetString("pnlMyFolder.AccessibleName");
            this.pnlMyFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlMyFolder.Anchor")));
            this.pnlMyFolder.AutoScroll = ((bool)(resources.GetObject("pnlMyFolder.AutoScroll")));
            this.pnlMyFolder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlMyFolder.AutoScrollMargin")));
            this.pnlMyFolder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlMyFolder.AutoScrollMinSize")));
            this.pnlMyFolder.BackColor = System.Drawing.SystemColors.Window;
            this.pnlMyFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMyFolder.BackgroundImage")));
            this.pnlMyFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMyFolder.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.lblMyFolder,
                                                                                       this.picFolder});
            this.pnlMyFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlMyFolder.Dock")));
            this.pnlMyFolder.Enabled = ((bool)(resources.GetObject("pnlMyFolder.Enabled")));
            this.pnlMyFolder.Font = ((System.Drawing.Font)(resources.GetObject("pnlMyFolder.Font")));
            this.pnlMyFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlMyFolder.ImeMode")));
            this.pnlMyFolder.Location = ((System.Drawing.Point)(resources.GetObject("pnlMyFolder.Location")));
            this.pnlMyFolder.Name = "pnlMyFolder";
            this.pnlMyFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlMyFolder.RightToLeft")));
            this.pnlMyFolder.Size = ((System.Drawing.Size)(resources.GetObject("pnlMyFolder.Size")));
            this.pnlMyFolder.TabIndex = ((int)(resources.GetObject("pnlMyFolder.TabIndex")));
            this.pnlMyFolder.Text = resources.GetString("pnlMyFolder.Text");
            this.pnlMyFolder.Visible = ((bool)(resources.GetObject("pnlMyFolder.Visible")));
            // 
            // lblMyFolder
            // 
            this.lblMyFolder.AccessibleDescription = resources.GetString("lblMyFolder.AccessibleDescription");
            this.lblMyFolder.AccessibleName = resources.GetString("lblMyFolder.AccessibleName");
            this.lblMyFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMyFolder.Anchor")));
            this.lblMyFolder.AutoSize = ((bool)(resources.GetObject("lblMyFolder.AutoSize")));
            this.lblMyFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMyFolder.Dock")));
            this.lblMyFolder.Enabled = ((bool)(resources.GetObject("lblMyFolder.Enabled")));
            this.lblMyFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMyFolder.Font = ((System.Drawing.Font)(resources.GetObject("lblMyFolder.Font")));
            this.lblMyFolder.Image = ((System.Drawing.Image)(resources.GetObject("lblMyFolder.Image")));
            this.lblMyFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMyFolder.ImageAlign")));
            this.lblMyFolder.ImageIndex = ((int)(resources.GetObject("lblMyFolder.ImageIndex")));
            this.lblMyFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMyFolder.ImeMode")));
            this.lblMyFolder.Location = ((System.Drawing.Point)(resources.GetObject("lblMyFolder.Location")));
            this.lblMyFolder.Name = "lblMyFolder";
            this.lblMyFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMyFolder.RightToLeft")));
            this.lblMyFolder.Size = ((System.Drawing.Size)(resources.GetObject("lblMyFolder.Size")));
            this.lblMyFolder.TabIndex = ((int)(resources.GetObject("lblMyFolder.TabIndex")));
            this.lblMyFolder.Text = resources.GetString("lblMyFolder.Text");
            this.lblMyFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMyFolder.TextAlign")));
            this.lblMyFolder.Visible = ((bool)(resources.GetObject("lblMyFolder.Visible")));
            // 
            // picFolder
            // 
            this.picFolder.AccessibleDescription = resources.GetString("picFolder.AccessibleDescription");
            this.picFolder.AccessibleName = resources.GetString("picFolder.AccessibleName");
            this.picFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picFolder.Anchor")));
            this.picFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFolder.BackgroundImage")));
            this.picFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picFolder.Dock")));
            this.picFolder.Enabled = ((bool)(resources.GetObject("picFolder.Enabled")));
            this.picFolder.Font = ((System.Drawing.Font)(resources.GetObject("picFolder.Font")));
            this.picFolder.Image = ((System.Drawing.Image)(resources.GetObject("picFolder.Image")));
            this.picFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picFolder.ImeMode")));
            this.picFolder.Location = ((System.Drawing.Point)(resources.GetObject("picFolder.Location")));
            this.picFolder.Name = "picFolder";
            this.picFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picFolder.RightToLeft")));
            this.picFolder.Size = ((System.Drawing.Size)(resources.GetObject("picFolder.Size")));
            this.picFolder.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picFolder.SizeMode")));
            this.picFolder.TabIndex = ((int)(resources.GetObject("picFolder.TabIndex")));
            this.picFolder.TabStop = false;
            this.picFolder.Text = resources.GetString("picFolder.Text");
            this.picFolder.Visible = ((bool)(resources.GetObject("picFolder.Visible")));
            // 
            // pnlBaseFolder
            // 
            this.pnlBaseFolder.AccessibleDescription = resources.GetString("pnlBaseFolder.AccessibleDescription");
            this.pnlBaseFolder.AccessibleName = resources.GetString("pnlBaseFolder.AccessibleName");
            this.pnlBaseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBaseFolder.Anchor")));
            this.pnlBaseFolder.AutoScroll = ((bool)(resources.GetObject("pnlBaseFolder.AutoScroll")));
            this.pnlBaseFolder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBaseFolder.AutoScrollMargin")));
            this.pnlBaseFolder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBaseFolder.AutoScrollMinSize")));
            this.pnlBaseFolder.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBaseFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBaseFolder.BackgroundImage")));
            this.pnlBaseFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlBaseFolder.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.lblFeed,
                                                                                        this.picFeed,
                                                                                        this.lblGroup,
                                                                                        this.picGroup,
                                                                                        this.lblBaseFolder,
                                                                                        this.picBase});
            this.pnlBaseFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBaseFolder.Dock")));
            this.pnlBaseFolder.Enabled = ((bool)(resources.GetObject("pnlBaseFolder.Enabled")));
            this.pnlBaseFolder.Font = ((System.Drawing.Font)(resources.GetObject("pnlBaseFolder.Font")));
            this.pnlBaseFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBaseFolder.ImeMode")));
            this.pnlBaseFolder.Location = ((System.Drawing.Point)(resources.GetObject("pnlBaseFolder.Location")));
            this.pnlBaseFolder.Name = "pnlBaseFolder";
            this.pnlBaseFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBaseFolder.RightToLeft")));
            this.pnlBaseFolder.Size = ((System.Drawing.Size)(resources.GetObject("pnlBaseFolder.Size")));
            this.pnlBaseFolder.TabIndex = ((int)(resources.GetObject("pnlBaseFolder.TabIndex")));
            this.pnlBaseFolder.Text = resources.GetString("pnlBaseFolder.Text");
            this.pnlBaseFolder.Visible = ((bool)(resources.GetObject("pnlBaseFolder.Visible")));
            // 
            // lblFeed
            // 
            this.lblFeed.AccessibleDescription = resources.GetString("lblFeed.AccessibleDescription");
            this.lblFeed.AccessibleName = resources.GetString("lblFeed.AccessibleName");
            this.lblFeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFeed.Anchor")));
            this.lblFeed.AutoSize = ((bool)(resources.GetObject("lblFeed.AutoSize")));
            this.lblFeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFeed.Dock")));
            this.lblFeed.Enabled = ((bool)(resources.GetObject("lblFeed.Enabled")));
            this.lblFeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFeed.Font = ((System.Drawing.Font)(resources.GetObject("lblFeed.Font")));
            this.lblFeed.Image = ((System.Drawing.Image)(resources.GetObject("lblFeed.Image")));
            this.lblFeed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeed.ImageAlign")));
            this.lblFeed.ImageIndex = ((int)(resources.GetObject("lblFeed.ImageIndex")));
            this.lblFeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFeed.ImeMode")));
            this.lblFeed.Location = ((System.Drawing.Point)(resources.GetObject("lblFeed.Location")));
            this.lblFeed.Name = "lblFeed";
            this.lblFeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFeed.RightToLeft")));
            this.lblFeed.Size = ((System.Drawing.Size)(resources.GetObject("lblFeed.Size")));
            this.lblFeed.TabIndex = ((int)(resources.GetObject("lblFeed.TabIndex")));
            this.lblFeed.Text = resources.GetString("lblFeed.Text");
            this.lblFeed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeed.TextAlign")));
            this.lblFeed.Visible = ((bool)(resources.GetObject("lblFeed.Visible")));
            // 
            // picFeed
            // 
            this.picFeed.AccessibleDescription = resources.GetString("picFeed.AccessibleDescription");
            this.picFeed.AccessibleName = resources.GetString("picFeed.AccessibleName");
            this.picFeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picFeed.Anchor")));
            this.picFeed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picFeed.BackgroundImage")));
            this.picFeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picFeed.Dock")));
            this.picFeed.Enabled = ((bool)(resources.GetObject("picFeed.Enabled")));
            this.picFeed.Font = ((System.Drawing.Font)(resources.GetObject("picFeed.Font")));
            this.picFeed.Image = ((System.Drawing.Image)(resources.GetObject("picFeed.Image")));
            this.picFeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picFeed.ImeMode")));
            this.picFeed.Location = ((System.Drawing.Point)(resources.GetObject("picFeed.Location")));
            this.picFeed.Name = "picFeed";
            this.picFeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picFeed.RightToLeft")));
            this.picFeed.Size = ((System.Drawing.Size)(resources.GetObject("picFeed.Size")));
            this.picFeed.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picFeed.SizeMode")));
            this.picFeed.TabIndex = ((int)(resources.GetObject("picFeed.TabIndex")));
            this.picFeed.TabStop = false;
            this.picFeed.Text = resources.GetString("picFeed.Text");
            this.picFeed.Visible = ((bool)(resources.GetObject("picFeed.Visible")));
            // 
            // lblGroup
            // 
            this.lblGroup.AccessibleDescription = resources.GetString("lblGroup.AccessibleDescription");
            this.lblGroup.AccessibleName = resources.GetString("lblGroup.AccessibleName");
            this.lblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGroup.Anchor")));
            this.lblGroup.AutoSize = ((bool)(resources.GetObject("lblGroup.AutoSize")));
            this.lblGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGroup.Dock")));
            this.lblGroup.Enabled = ((bool)(resources.GetObject("lblGroup.Enabled")));
            this.lblGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGroup.Font = ((System.Drawing.Font)(resources.GetObject("lblGroup.Font")));
            this.lblGroup.Image = ((System.Drawing.Image)(resources.GetObject("lblGroup.Image")));
            this.lblGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroup.ImageAlign")));
            this.lblGroup.ImageIndex = ((int)(resources.GetObject("lblGroup.ImageIndex")));
            this.lblGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGroup.ImeMode")));
            this.lblGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblGroup.Location")));
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGroup.RightToLeft")));
            this.lblGroup.Size = ((System.Drawing.Size)(resources.GetObject("lblGroup.Size")));
            this.lblGroup.TabIndex = ((int)(resources.GetObject("lblGroup.TabIndex")));
            this.lblGroup.Text = resources.GetString("lblGroup.Text");
            this.lblGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroup.TextAlign")));
            this.lblGroup.Visible = ((bool)(resources.GetObject("lblGroup.Visible")));
            // 
            // picGroup
            // 
            this.picGroup.AccessibleDescription = resources.GetString("picGroup.AccessibleDescription");
            this.picGroup.AccessibleName = resources.GetString("picGroup.AccessibleName");
            this.picGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picGroup.Anchor")));
            this.picGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picGroup.BackgroundImage")));
            this.picGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picGroup.Dock")));
            this.picGroup.Enabled = ((bool)(resources.GetObject("picGroup.Enabled")));
            this.picGroup.Font = ((System.Drawing.Font)(resources.GetObject("picGroup.Font")));
            this.picGroup.Image = ((System.Drawing.Image)(resources.GetObject("picGroup.Image")));
            this.picGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picGroup.ImeMode")));
            this.picGroup.Location = ((System.Drawing.Point)(resources.GetObject("picGroup.Location")));
            this.picGroup.Name = "picGroup";
            this.picGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picGroup.RightToLeft")));
            this.picGroup.Size = ((System.Drawing.Size)(resources.GetObject("picGroup.Size")));
            this.picGroup.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picGroup.SizeMode")));
            this.picGroup.TabIndex = ((int)(resources.GetObject("picGroup.TabIndex")));
            this.picGroup.TabStop = false;
            this.picGroup.Text = resources.GetString("picGroup.Text");
            this.picGroup.Visible = ((bool)(resources.GetObject("picGroup.Visible")));
            // 
            // lblBaseFolder
            // 
            this.lblBaseFolder.AccessibleDescription = resources.GetString("lblBaseFolder.AccessibleDescription");
            this.lblBaseFolder.AccessibleName = resources.GetString("lblBaseFolder.AccessibleName");
            this.lblBaseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBaseFolder.Anchor")));
            this.lblBaseFolder.AutoSize = ((bool)(resources.GetObject("lblBaseFolder.AutoSize")));
            this.lblBaseFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBaseFolder.Dock")));
            this.lblBaseFolder.Enabled = ((bool)(resources.GetObject("lblBaseFolder.Enabled")));
            this.lblBaseFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBaseFolder.Font = ((System.Drawing.Font)(resources.GetObject("lblBaseFolder.Font")));
            this.lblBaseFolder.Image = ((System.Drawing.Image)(resources.GetObject("lblBaseFolder.Image")));
            this.lblBaseFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseFolder.ImageAlign")));
            this.lblBaseFolder.ImageIndex = ((int)(resources.GetObject("lblBaseFolder.ImageIndex")));
            this.lblBaseFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBaseFolder.ImeMode")));
            this.lblBaseFolder.Location = ((System.Drawing.Point)(resources.GetObject("lblBaseFolder.Location")));
            this.lblBaseFolder.Name = "lblBaseFolder";
            this.lblBaseFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBaseFolder.RightToLeft")));
            this.lblBaseFolder.Size = ((System.Drawing.Size)(resources.GetObject("lblBaseFolder.Size")));
            this.lblBaseFolder.TabIndex = ((int)(resources.GetObject("lblBaseFolder.TabIndex")));
            this.lblBaseFolder.Text = resources.GetString("lblBaseFolder.Text");
            this.lblBaseFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseFolder.TextAlign")));
            this.lblBaseFolder.Visible = ((bool)(resources.GetObject("lblBaseFolder.Visible")));
            // 
            // picBase
            // 
            this.picBase.AccessibleDescription = resources.GetString("picBase.AccessibleDescription");
            this.picBase.AccessibleName = resources.GetString("picBase.AccessibleName");
            this.picBase.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBase.Anchor")));
            this.picBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBase.BackgroundImage")));
            this.picBase.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBase.Dock")));
            this.picBase.Enabled = ((bool)(resources.GetObject("picBase.Enabled")));
            this.picBase.Font = ((System.Drawing.Font)(resources.GetObject("picBase.Font")));
            this.picBase.Image = ((System.Drawing.Image)(resources.GetObject("picBase.Image")));
            this.picBase.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBase.ImeMode")));
            this.picBase.Location = ((System.Drawing.Point)(resources.GetObject("picBase.Location")));
            this.picBase.Name = "picBase";
            this.picBase.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBase.RightToLeft")));
            this.picBase.Size = ((System.Drawing.Size)(resources.GetObject("picBase.Size")));
            this.picBase.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBase.SizeMode")));
            this.picBase.TabIndex = ((int)(resources.GetObject("picBase.TabIndex")));
            this.picBase.TabStop = false;
            this.picBase.Text = resources.GetString("picBase.Text");
            this.picBase.Visible = ((bool)(resources.GetObject("picBase.Visible")));
            // 
            // lblBaseFolder2
            // 
            this.lblBaseFolder2.AccessibleDescription = resources.GetString("lblBaseFolder2.AccessibleDescription");
            this.lblBaseFolder2.AccessibleName = resources.GetString("lblBaseFolder2.AccessibleName");
            this.lblBaseFolder2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBaseFolder2.Anchor")));
            this.lblBaseFolder2.AutoSize = ((bool)(resources.GetObject("lblBaseFolder2.AutoSize")));
            this.lblBaseFolder2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBaseFolder2.Dock")));
            this.lblBaseFolder2.Enabled = ((bool)(resources.GetObject("lblBaseFolder2.Enabled")));
            this.lblBaseFolder2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBaseFolder2.Font = ((System.Drawing.Font)(resources.GetObject("lblBaseFolder2.Font")));
            this.lblBaseFolder2.Image = ((System.Drawing.Image)(resources.GetObject("lblBaseFolder2.Image")));
            this.lblBaseFolder2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseFolder2.ImageAlign")));
            this.lblBaseFolder2.ImageIndex = ((int)(resources.GetObject("lblBaseFolder2.ImageIndex")));
            this.lblBaseFolder2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBaseFolder2.ImeMode")));
            this.lblBaseFolder2.Location = ((System.Drawing.Point)(resources.GetObject("lblBaseFolder2.Location")));
            this.lblBaseFolder2.Name = "lblBaseFolder2";
            this.lblBaseFolder2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBaseFolder2.RightToLeft")));
            this.lblBaseFolder2.Size = ((System.Drawing.Size)(resources.GetObject("lblBaseFolder2.Size")));
            this.lblBaseFolder2.TabIndex = ((int)(resources.GetObject("lblBaseFolder2.TabIndex")));
            this.lblBaseFolder2.Text = resources.GetString("lblBaseFolder2.Text");
            this.lblBaseFolder2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseFolder2.TextAlign")));
            this.lblBaseFolder2.Visible = ((bool)(resources.GetObject("lblBaseFolder2.Visible")));
            // 
            // chkMakeBaseFolder
            // 
            this.chkMakeBaseFolder.AccessibleDescription = resources.GetString("chkMakeBaseFolder.AccessibleDescription");
            this.chkMakeBaseFolder.AccessibleName = resources.GetString("chkMakeBaseFolder.AccessibleName");
            this.chkMakeBaseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkMakeBaseFolder.Anchor")));
            this.chkMakeBaseFolder.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkMakeBaseFolder.Appearance")));
            this.chkMakeBaseFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMakeBaseFolder.BackgroundImage")));
            this.chkMakeBaseFolder.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMakeBaseFolder.CheckAlign")));
            this.chkMakeBaseFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkMakeBaseFolder.Dock")));
            this.chkMakeBaseFolder.Enabled = ((bool)(resources.GetObject("chkMakeBaseFolder.Enabled")));
            this.chkMakeBaseFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkMakeBaseFolder.FlatStyle")));
            this.chkMakeBaseFolder.Font = ((System.Drawing.Font)(resources.GetObject("chkMakeBaseFolder.Font")));
            this.chkMakeBaseFolder.Image = ((System.Drawing.Image)(resources.GetObject("chkMakeBaseFolder.Image")));
            this.chkMakeBaseFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMakeBaseFolder.ImageAlign")));
            this.chkMakeBaseFolder.ImageIndex = ((int)(resources.GetObject("chkMakeBaseFolder.ImageIndex")));
            this.chkMakeBaseFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkMakeBaseFolder.ImeMode")));
            this.chkMakeBaseFolder.Location = ((System.Drawing.Point)(resources.GetObject("chkMakeBaseFolder.Location")));
            this.chkMakeBaseFolder.Name = "chkMakeBaseFolder";
            this.chkMakeBaseFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkMakeBaseFolder.RightToLeft")));
            this.chkMakeBaseFolder.Size = ((System.Drawing.Size)(resources.GetObject("chkMakeBaseFolder.Size")));
            this.chkMakeBaseFolder.TabIndex = ((int)(resources.GetObject("chkMakeBaseFolder.TabIndex")));
            this.chkMakeBaseFolder.Text = resources.GetString("chkMakeBaseFolder.Text");
            this.chkMakeBaseFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMakeBaseFolder.TextAlign")));
            this.chkMakeBaseFolder.Visible = ((bool)(resources.GetObject("chkMakeBaseFolder.Visible")));
            // 
            // grpFolderMode
            // 
            this.grpFolderMode.AccessibleDescription = resources.GetString("grpFolderMode.AccessibleDescription");
            this.grpFolderMode.AccessibleName = resources.GetString("grpFolderMode.AccessibleName");
            this.grpFolderMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpFolderMode.Anchor")));
            this.grpFolderMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpFolderMode.BackgroundImage")));
            this.grpFolderMode.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.lblMyFolder2,
                                                                                         this.optBaseFolder1,
                                                                                         this.optMyFolder,
                                                                                         this.pnlBaseFolder,
                                                                                         this.lblBaseFolder2,
                                                                                         this.pnlMyFolder,
                                                                                         this.chkMakeBaseFolder});
            this.grpFolderMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpFolderMode.Dock")));
            this.grpFolderMode.Enabled = ((bool)(resources.GetObject("grpFolderMode.Enabled")));
            this.grpFolderMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFolderMode.Font = ((System.Drawing.Font)(resources.GetObject("grpFolderMode.Font")));
            this.grpFolderMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpFolderMode.ImeMode")));
            this.grpFolderMode.Location = ((System.Drawing.Point)(resources.GetObject("grpFolderMode.Location")));
            this.grpFolderMode.Name = "grpFolderMode";
            this.grpFolderMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpFolderMode.RightToLeft")));
            this.grpFolderMode.Size = ((System.Drawing.Size)(resources.GetObject("grpFolderMode.Size")));
            this.grpFolderMode.TabIndex = ((int)(resources.GetObject("grpFolderMode.TabIndex")));
            this.grpFolderMode.TabStop = false;
            this.grpFolderMode.Text = resources.GetString("grpFolderMode.Text");
            this.grpFolderMode.Visible = ((bool)(resources.GetObject("grpFolderMode.Visible")));
            // 
            // lblMyFolder2
            // 
            this.lblMyFolder2.AccessibleDescription = resources.GetString("lblMyFolder2.AccessibleDescription");
            this.lblMyFolder2.AccessibleName = resources.GetString("lblMyFolder2.AccessibleName");
            this.lblMyFolder2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMyFolder2.Anchor")));
            this.lblMyFolder2.AutoSize = ((bool)(resources.GetObject("lblMyFolder2.AutoSize")));
            this.lblMyFolder2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMyFolder2.Dock")));
            this.lblMyFolder2.Enabled = ((bool)(resources.GetObject("lblMyFolder2.Enabled")));
            this.lblMyFolder2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMyFolder2.Font = ((System.Drawing.Font)(resources.GetObject("lblMyFolder2.Font")));
            this.lblMyFolder2.Image = ((System.Drawing.Image)(resources.GetObject("lblMyFolder2.Image")));
            this.lblMyFolder2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMyFolder2.ImageAlign")));
            this.lblMyFolder2.ImageIndex = ((int)(resources.GetObject("lblMyFolder2.ImageIndex")));
            this.lblMyFolder2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMyFolder2.ImeMode")));
            this.lblMyFolder2.Location = ((System.Drawing.Point)(resources.GetObject("lblMyFolder2.Location")));
            this.lblMyFolder2.Name = "lblMyFolder2";
            this.lblMyFolder2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMyFolder2.RightToLeft")));
            this.lblMyFolder2.Size = ((System.Drawing.Size)(resources.GetObject("lblMyFolder2.Size")));
            this.lblMyFolder2.TabIndex = ((int)(resources.GetObject("lblMyFolder2.TabIndex")));
            this.lblMyFolder2.Text = resources.GetString("lblMyFolder2.Text");
            this.lblMyFolder2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMyFolder2.TextAlign")));
            this.lblMyFolder2.Visible = ((bool)(resources.GetObject("lblMyFolder2.Visible")));
            // 
            // optBaseFolder1
            // 
            this.optBaseFolder1.AccessibleDescription = resources.GetString("optBaseFolder1.AccessibleDescription");
            this.optBaseFolder1.AccessibleName = resources.GetString("optBaseFolder1.AccessibleName");
            this.optBaseFolder1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optBaseFolder1.Anchor")));
            this.optBaseFolder1.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optBaseFolder1.Appearance")));
            this.optBaseFolder1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optBaseFolder1.BackgroundImage")));
            this.optBaseFolder1.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBaseFolder1.CheckAlign")));
            this.optBaseFolder1.Checked = true;
            this.optBaseFolder1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optBaseFolder1.Dock")));
            this.optBaseFolder1.Enabled = ((bool)(resources.GetObject("optBaseFolder1.Enabled")));
            this.optBaseFolder1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optBaseFolder1.FlatStyle")));
            this.optBaseFolder1.Font = ((System.Drawing.Font)(resources.GetObject("optBaseFolder1.Font")));
            this.optBaseFolder1.Image = ((System.Drawing.Image)(resources.GetObject("optBaseFolder1.Image")));
            this.optBaseFolder1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBaseFolder1.ImageAlign")));
            this.optBaseFolder1.ImageIndex = ((int)(resources.GetObject("optBaseFolder1.ImageIndex")));
            this.optBaseFolder1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optBaseFolder1.ImeMode")));
            this.optBaseFolder1.Location = ((System.Drawing.Point)(resources.GetObject("optBaseFolder1.Location")));
            this.optBaseFolder1.Name = "optBaseFolder1";
            this.optBaseFolder1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optBaseFolder1.RightToLeft")));
            this.optBaseFolder1.Size = ((System.Drawing.Size)(resources.GetObject("optBaseFolder1.Size")));
            this.optBaseFolder1.TabIndex = ((int)(resources.GetObject("optBaseFolder1.TabIndex")));
            this.optBaseFolder1.TabStop = true;
            this.optBaseFolder1.Text = resources.GetString("optBaseFolder1.Text");
            this.optBaseFolder1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBaseFolder1.TextAlign")));
            this.optBaseFolder1.Visible = ((bool)(resources.GetObject("optBaseFolder1.Visible")));
            this.optBaseFolder1.CheckedChanged += new System.EventHandler(this.optBaseFolder_CheckedChanged);
            // 
            // optMyFolder
            // 
            this.optMyFolder.AccessibleDescription = resources.GetString("optMyFolder.AccessibleDescription");
            this.optMyFolder.AccessibleName = resources.GetString("optMyFolder.AccessibleName");
            this.optMyFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optMyFolder.Anchor")));
            this.optMyFolder.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optMyFolder.Appearance")));
            this.optMyFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optMyFolder.BackgroundImage")));
            this.optMyFolder.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optMyFolder.CheckAlign")));
            this.optMyFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optMyFolder.Dock")));
            this.optMyFolder.Enabled = ((bool)(resources.GetObject("optMyFolder.Enabled")));
            this.optMyFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optMyFolder.FlatStyle")));
            this.optMyFolder.Font = ((System.Drawing.Font)(resources.GetObject("optMyFolder.Font")));
            this.optMyFolder.Image = ((System.Drawing.Image)(resources.GetObject("optMyFolder.Image")));
            this.optMyFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optMyFolder.ImageAlign")));
            this.optMyFolder.ImageIndex = ((int)(resources.GetObject("optMyFolder.ImageIndex")));
            this.optMyFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optMyFolder.ImeMode")));
            this.optMyFolder.Location = ((System.Drawing.Point)(resources.GetObject("optMyFolder.Location")));
            this.optMyFolder.Name = "optMyFolder";
            this.optMyFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optMyFolder.RightToLeft")));
            this.optMyFolder.Size = ((System.Drawing.Size)(resources.GetObject("optMyFolder.Size")));
            this.optMyFolder.TabIndex = ((int)(resources.GetObject("optMyFolder.TabIndex")));
            this.optMyFolder.Text = resources.GetString("optMyFolder.Text");
            this.optMyFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optMyFolder.TextAlign")));
            this.optMyFolder.Visible = ((bool)(resources.GetObject("optMyFolder.Visible")));
            // 
            // FolderMgmt
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.btnCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.grpFolderMode,
                                                                          this.btnOK,
                                                                          this.btnCancel});
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FolderMgmt";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.pnlMyFolder.ResumeLayout(false);
            this.pnlBaseFolder.ResumeLayout(false);
            this.grpFolderMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The other option has no handler of its own; checking it clears this one, which raises
        /// this event with Checked false.
        /// </summary>
        private void optBaseFolder_CheckedChanged(object sender, System.EventArgs e)
        {
            SetControls(optBaseFolder1.Checked);
        }

        /// <summary>
        /// Sets Enabled on the panel and on each of its labels and pictures, so the two groups
        /// always end in opposite states; true enables the base-folder panel.
        /// </summary>
        internal void SetControls(bool baseFolderChecked)
        {
            if (baseFolderChecked)
            {
                pnlBaseFolder.Enabled = true;
                lblBaseFolder.Enabled = true;
                lblGroup.Enabled = true;
                lblFeed.Enabled = true;
                picBase.Enabled = true;
                picGroup.Enabled = true;
                picFeed.Enabled = true;
				
                pnlMyFolder.Enabled = false;
                lblMyFolder.Enabled = false;
                picFolder.Enabled = false;
            }
            else
            {
                pnlMyFolder.Enabled = true;
                lblMyFolder.Enabled = true;
                picFolder.Enabled = true;
				
                pnlBaseFolder.Enabled = false;
                lblBaseFolder.Enabled = false;
                lblGroup.Enabled = false;
                lblFeed.Enabled = false;
                picBase.Enabled = false;
                picGroup.Enabled = false;
                picFeed.Enabled = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // Setting Checked to the value it already holds raises no CheckedChanged, so
            // SetControls runs from here only if the option was cleared before loading.
            optBaseFolder1.Checked = true;
        }


    }
}
