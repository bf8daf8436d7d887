using System;
using System.Drawing;
using System.Windows.Forms;
using almeRix.Feeds.Subscriptions;

namespace almeRix.UI
{
	/// <summary>
	/// Dialog for choosing a category from the stored list (CategoryMgr) or typing a new one. A
	/// typed name that is not in the list yet is inserted on OK and makes the picker dirty; the
	/// caller then stores the list with SaveCategories.
	/// </summary>
	internal class CategoryPicker : Form
	{
		private TextBox txtCategory = new TextBox();
		private ListBox lstCategories = new ListBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		private CategoryMgr categories = new CategoryMgr();
		private bool isDirty = false;

		internal CategoryPicker()
		{
			this.Text = "Choose a category";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 260);

			txtCategory.SetBounds(10, 10, 240, 20);
			lstCategories.SetBounds(10, 38, 240, 180);
			lstCategories.Sorted = true;
			lstCategories.SelectedIndexChanged += new EventHandler(lstCategories_SelectedIndexChanged);
			lstCategories.DoubleClick += new EventHandler(lstCategories_DoubleClick);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(94, 226, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(175, 226, 75, 25);
			this.Controls.AddRange(new Control[] { txtCategory, lstCategories, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;

			categories.Load();
			foreach (string lCategory in categories.Categories)
				lstCategories.Items.Add(lCategory);
		}

		internal bool IsDirty
		{
			get { return isDirty; }
		}

		internal string SelectedCategory
		{
			get { return txtCategory.Text.Trim(); }
		}

		internal void SaveCategories()
		{
			categories.Save();
		}

		private void lstCategories_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstCategories.SelectedItem != null)
				txtCategory.Text = (string)lstCategories.SelectedItem;
		}

		private void lstCategories_DoubleClick(object sender, EventArgs e)
		{
			btnOK.PerformClick();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Insert returns false for a name that is already stored.
			if (SelectedCategory != "" && categories.Insert(SelectedCategory))
				isDirty = true;
		}
	}
}
