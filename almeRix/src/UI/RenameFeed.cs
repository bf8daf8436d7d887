/*
 * Dialog for editing a feed title. The constructor fills the text box, each edit copies the text
 * into Title and enables OK only for non-empty text, and loading the form puts the caret at the
 * end. Title follows the text box even if the user cancels, so callers should check DialogResult
 * before using it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace almeRix.UI
{
	internal class RenameFeed : Form
	{
		private Button btnCancel;
		private Button btnOK;
		private Label label1;
		private TextBox txtTitle;
		
		private string _title;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal RenameFeed(string title)
		{
			InitializeComponent();
			
			// Title starts as the passed value and is overwritten by every later edit.
			_title = title;
			
			// Assigning Text can raise TextChanged, which sets OK's enabled state for the starting
			// title.
			txtTitle.Text = _title;
		}

		#region Accessors
		internal string Title
		{
			get { return _title; }
			set { _title = value; }
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameFeed));
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.txtTitle = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label1.Name = "label1";
      // 
      // txtTitle
      // 
      resources.ApplyResources(this.txtTitle, "txtTitle");
      this.txtTitle.Name = "txtTitle";
      this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
      // 
      // RenameFeed
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.btnCancel;
      this.ControlBox = false;
      this.Controls.Add(this.txtTitle);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RenameFeed";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.RenameFeed_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

        }

		/// <summary>
		/// Enter and Esc map to OK and Cancel through AcceptButton and CancelButton. A disabled OK
		/// cannot close the dialog, so an empty title cannot be confirmed.
		/// </summary>
		private void txtTitle_TextChanged(object sender, EventArgs e)
		{
			// empty titles are not allowed
			btnOK.Enabled = (txtTitle.TextLength > 0);
			_title = txtTitle.Text;
		}

		private void RenameFeed_Load(object sender, EventArgs e)
		{
			// put the cursor at the end
			// so we can just add to the end of the name if desired
			txtTitle.Select(txtTitle.TextLength, 0);
		}
	}
}
