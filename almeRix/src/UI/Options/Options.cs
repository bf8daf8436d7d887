using System;
using System.Collections;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.UI.Options
{
	/// <summary>
	/// The preferences dialog. It hosts one tab for each Pages value that names an options page
	/// class of this namespace; OK returns DialogResult.OK and the caller applies and saves.
	/// </summary>
	internal class Options : Form
	{
		private TabControl tabPages;
		private Button btnOK;
		private Button btnCancel;
		private Button btnApply;
		private ArrayList pages = new ArrayList();

		/// <summary>
		/// Builds the pages on the caller's thread without creating window handles, so the dialog
		/// can be shown on another thread; tabName is the name of a Pages value, or null.
		/// </summary>
		internal Options(Form parent, string tabName)
		{
			InitializeComponent();

			foreach (string name in Enum.GetNames(typeof(Pages)))
			{
				Type type = typeof(Pages).Assembly.GetType(typeof(Pages).Namespace + "." + name);
				if (type == null || !type.IsSubclassOf(typeof(OptionsControl)))
				{
					continue;
				}
				// A page whose stored values are out of range is still shown; one that can't be
				// built is left out.
				OptionsControl page = null;
				try
				{
					page = (OptionsControl)Activator.CreateInstance(type, true);
					page.Initialize();
				}
				catch (Exception e)
				{
					SimpleLogger.Log("Couldn't load the " + name + " options: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
				}
				if (page == null)
				{
					continue;
				}
				page.ChangedDirty += new EventHandler(page_ChangedDirty);
				pages.Add(page);

				TabPage tab = new TabPage(name);
				tab.Controls.Add(page);
				this.tabPages.TabPages.Add(tab);
				if (name == tabName)
				{
					this.tabPages.SelectedTab = tab;
				}
			}
		}

		private void InitializeComponent()
		{
			this.tabPages = new TabControl();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnApply = new Button();
			this.SuspendLayout();
			// 
			// tabPages
			// 
			this.tabPages.Location = new System.Drawing.Point(8, 8);
			this.tabPages.Name = "tabPages";
			this.tabPages.Size = new System.Drawing.Size(412, 350);
			this.tabPages.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(182, 368);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(263, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(344, 368);
			this.btnApply.Name = "btnApply";
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			// 
			// Options
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(428, 400);
			this.Controls.Add(this.tabPages);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Options";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "almeRix Preferences";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Applies only the pages that were changed.
		/// </summary>
		internal void ApplyAll(Form parent)
		{
			foreach (OptionsControl page in pages)
			{
				if (page.IsDirty)
				{
					page.Apply();
				}
			}
		}

		internal void Save()
		{
			App.Settings.Save();
		}

		private void page_ChangedDirty(object sender, EventArgs e)
		{
			bool dirty = false;
			foreach (OptionsControl page in pages)
			{
				if (page.HasErrors)
				{
					this.btnApply.Enabled = false;
					return;
				}
				dirty |= page.IsDirty;
			}
			this.btnApply.Enabled = dirty;
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			ApplyAll(null);
			Save();
			this.btnApply.Enabled = false;
		}
	}
}
