/*
 * Lays out a fixed dialog by hand. lblFeedTitle and txtNewUrl are internal, so code outside the
 * class sets the feed name and reads the entered address. Enter maps to OK and Escape to Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace almeRix.UI
{
	/// <summary>
	/// Dialog for changing the address of the feed named in lblFeedTitle.
	/// </summary>
	internal class EditUrl : Form
	{
		internal Label lblFeedTitle = new Label();
		internal TextBox txtNewUrl = new TextBox();
		private Label lblNewUrl = new Label();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		internal EditUrl()
		{
			this.Text = "Edit feed address";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(440, 100);

			lblFeedTitle.SetBounds(10, 10, 420, 18);
			// Bold copy of the form's current font, so the feed name stands out from the rest.
			lblFeedTitle.Font = new Font(this.Font, FontStyle.Bold);
			lblNewUrl.Text = "Address:";
			lblNewUrl.SetBounds(10, 39, 70, 18);
			txtNewUrl.SetBounds(85, 36, 345, 20);
			btnOK.Text = "OK";
			// A button with a DialogResult closes the modal dialog with that result when clicked,
			// without a Click handler.
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(270, 66, 75, 25);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(355, 66, 75, 25);
			this.Controls.AddRange(new Control[] { lblFeedTitle, lblNewUrl, txtNewUrl, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}
	}
}
