using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.UI
{
	/// <summary>
	/// Dialog for subscribing to one feed by its address. OK stays disabled until the address is
	/// an absolute http, https or file URL, so an empty or malformed one never returns OK. The
	/// feed folder is left to SubscriptionMgr: FeedFolderEntryID and FeedFolderStoreID stay null.
	/// </summary>
	internal class AddURL : Form
	{
		internal TextBox txtSearchManual = new TextBox();
		internal TextBox txtTitle = new TextBox();
		internal TextBox txtCategory = new TextBox();
		private ComboBox cboAuthentication = new ComboBox();
		private TextBox txtUserName = new TextBox();
		private TextBox txtPassword = new TextBox();
		private Button btnChooseCategory = new Button();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		// Every caller asks for quick mode (address, title, category, login), the only one there is.
		internal bool QuickMode;
		internal string FeedFolderEntryID = null;
		internal string FeedFolderStoreID = null;

		internal AddURL(string url)
		{
			this.Text = "Subscribe to a feed";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(440, 225);

			addRow(0, "Address:", txtSearchManual);
			addRow(1, "Title:", txtTitle);
			addRow(2, "Category:", txtCategory);
			addRow(3, "Login:", cboAuthentication);
			addRow(4, "User name:", txtUserName);
			addRow(5, "Password:", txtPassword);
			txtCategory.Width -= 35;
			btnChooseCategory.SetBounds(txtCategory.Right + 5, txtCategory.Top - 1, 30, 23);
			btnChooseCategory.Text = "...";
			btnChooseCategory.Click += new EventHandler(btnChooseCategory_Click);
			this.Controls.Add(btnChooseCategory);
			cboAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
			cboAuthentication.Items.AddRange(Enum.GetNames(typeof(ivnFeedAuthenticationMode)));
			cboAuthentication.SelectedIndex = 0;
			txtPassword.PasswordChar = '*';

			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(270, 190, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(355, 190, 75, 25);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;

			txtSearchManual.TextChanged += new EventHandler(txtSearchManual_TextChanged);
			txtSearchManual.Text = (url == null) ? "" : url.Trim();
			txtSearchManual_TextChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// A subscription started from the browser keeps the dialog above the browser window.
		/// </summary>
		internal bool IEInitiated
		{
			get { return this.TopMost; }
			set { this.TopMost = value; }
		}

		internal ivnFeedAuthenticationMode AuthenticationMode
		{
			get { return (ivnFeedAuthenticationMode)cboAuthentication.SelectedIndex; }
		}

		// Stored encrypted with the key that Getter.SetCredentials and MainUI decrypt with.
		internal string UserName
		{
			get { return (txtUserName.Text == "") ? null : EncDec.Encrypt(txtUserName.Text, "ENCRYPTION_KEY_PLACEHOLDER"); }
		}

		internal string Password
		{
			get { return (txtPassword.Text == "") ? null : EncDec.Encrypt(txtPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER"); }
		}

		private void addRow(int row, string label, Control box)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.SetBounds(10, 13 + row * 29, 80, 20);
			box.SetBounds(95, 10 + row * 29, 335, 20);
			this.Controls.Add(lbl);
			this.Controls.Add(box);
		}

		private static bool isValidUrl(string url)
		{
			Uri uri;
			return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFile);
		}

		private void txtSearchManual_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = isValidUrl(txtSearchManual.Text);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			txtSearchManual.Text = txtSearchManual.Text.Trim();
			// An empty title gets the site's (or file's) name until the feed names itself when it
			// is read (FeedParser2.makeTitle).
			Uri uri = new Uri(txtSearchManual.Text);
			if (txtTitle.Text.Trim() == "")
				txtTitle.Text = uri.IsFile ? Path.GetFileNameWithoutExtension(uri.LocalPath) : uri.Host;
		}

		private void btnChooseCategory_Click(object sender, EventArgs e)
		{
			CategoryPicker lCatPicker = new CategoryPicker();
			if (lCatPicker.ShowDialog(this) == DialogResult.OK)
			{
				if (lCatPicker.IsDirty)
					lCatPicker.SaveCategories();
				txtCategory.Text = lCatPicker.SelectedCategory;
			}
		}
	}
}
