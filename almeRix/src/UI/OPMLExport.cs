/*
 * A modal dialog gathers the export settings, which the caller reads from its internal fields and
 * FilePath once ShowDialog returns OK. The constructor places fixed rows through addRow and adds
 * the Browse, OK and Cancel buttons. Browse writes the chosen save path into txtPath. OK only sets
 * DialogResult.OK when that text holds no '*', so any wildcard left in the path keeps the form
 * open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace almeRix.UI
{
	/// <summary>
	/// Asks the file, title, owner name and e-mail for an OPML export. The caller proposes a
	/// "*.opml" pattern in txtPath; OK with a pattern asks for the file first. Overwriting is
	/// confirmed by the caller.
	/// </summary>
	internal class OPMLExport : Form
	{
		internal TextBox txtPath = new TextBox();
		internal TextBox txtTitle = new TextBox();
		internal TextBox txtUserName = new TextBox();
		internal TextBox txtEmail = new TextBox();
		internal CheckBox chkSelectedFeeds = new CheckBox();
		private Button btnBrowse = new Button();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		internal OPMLExport()
		{
			this.Text = "Export OPML";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(440, 180);

			addRow(0, "File:", txtPath);
			addRow(1, "Title:", txtTitle);
			addRow(2, "Owner name:", txtUserName);
			addRow(3, "Owner e-mail:", txtEmail);
			// Trims the box by the 30 px button plus a 5 px gap: its right edge moves to 395, so
			// the button spans 400 to 430, matching the other boxes' right edge (110 + 320).
			txtPath.Width -= 35;
			btnBrowse.Text = "...";
			btnBrowse.SetBounds(txtPath.Right + 5, txtPath.Top - 1, 30, 23);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			chkSelectedFeeds.Text = "Only the selected feeds";
			chkSelectedFeeds.SetBounds(110, 115, 320, 20);

			btnOK.Text = "OK";
			btnOK.SetBounds(270, 146, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(355, 146, 75, 25);
			this.Controls.AddRange(new Control[] { btnBrowse, chkSelectedFeeds, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		internal string FilePath
		{
			get { return txtPath.Text; }
		}

		private void addRow(int row, string label, Control box)
		{
			Label l = new Label();
			l.Text = label;
			// Rows are 26 px apart, and each label sits 3 px below its box's top; row 3, for
			// example, puts the label at y 91 and the box at y 88.
			l.SetBounds(10, 13 + row * 26, 95, 18);
			box.SetBounds(110, 10 + row * 26, 320, 20);
			this.Controls.Add(l);
			this.Controls.Add(box);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "OPML files (*.opml)|*.opml";
			dlg.InitialDirectory = Path.GetDirectoryName(txtPath.Text);
			dlg.OverwritePrompt = false;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				txtPath.Text = dlg.FileName;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// If the save dialog is cancelled, the pattern stays, the second check fails, and the
			// form stays open with no result set.
			if (FilePath.IndexOf('*') > -1)
			{
				btnBrowse_Click(sender, e);
			}
			if (FilePath.IndexOf('*') == -1)
			{
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
