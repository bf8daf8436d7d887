/*
 * Turns an OPML source into a checked list and then subscribes the checked rows. ReadOPML clears
 * the ListView and has OpmlImporter read the source and walk it, and addOutline adds one row for
 * each new address. Browse runs ReadOPML on the chosen file, and Read runs it on whatever was
 * typed. Import stays disabled until a read yields at least one row. The import passes the checked
 * ListViewItems themselves to SubscriptionMgr, so the column layout is part of that handoff.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using almeRix.Feeds.Subscriptions;

namespace almeRix.UI
{
	/// <summary>
	/// Dialog that reads an OPML file or address with OpmlImporter, lists its feeds and subscribes
	/// the checked ones through SubscriptionMgr, each in the category its outline sits under.
	/// </summary>
	internal class ImportOPML : Form
	{
		internal TextBox txtFileName = new TextBox();
		private Label lblFileName = new Label();
		private Button btnBrowse = new Button();
		private Button btnRead = new Button();
		private ListView lvOutlines = new ListView();
		private Button btnImport = new Button();
		private Button btnCancel = new Button();

		internal ImportOPML()
		{
			this.Text = "Import OPML";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(560, 360);

			lblFileName.Text = "File or address:";
			lblFileName.SetBounds(10, 13, 95, 18);
			txtFileName.SetBounds(110, 10, 330, 20);
			btnBrowse.Text = "...";
			btnBrowse.SetBounds(445, 9, 30, 23);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			btnRead.Text = "Read";
			btnRead.SetBounds(480, 9, 70, 23);
			btnRead.Click += new EventHandler(btnRead_Click);

			// SubscriptionMgr reads the address from column 1 and, on import, the category from
			// column 5.
			lvOutlines.SetBounds(10, 40, 540, 280);
			lvOutlines.View = View.Details;
			lvOutlines.CheckBoxes = true;
			lvOutlines.FullRowSelect = true;
			// The SubItems that addOutline adds follow these six columns one for one.
			lvOutlines.Columns.Add("Title", 150, HorizontalAlignment.Left);
			lvOutlines.Columns.Add("Address", 200, HorizontalAlignment.Left);
			lvOutlines.Columns.Add("Description", 80, HorizontalAlignment.Left);
			lvOutlines.Columns.Add("Language", 40, HorizontalAlignment.Left);
			lvOutlines.Columns.Add("Site", 80, HorizontalAlignment.Left);
			lvOutlines.Columns.Add("Category", 100, HorizontalAlignment.Left);

			btnImport.Text = "Import";
			btnImport.Enabled = false;
			btnImport.SetBounds(394, 328, 75, 25);
			btnImport.Click += new EventHandler(btnImport_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(475, 328, 75, 25);
			this.Controls.AddRange(new Control[] { lblFileName, txtFileName, btnBrowse, btnRead, lvOutlines, btnImport, btnCancel });
			this.CancelButton = btnCancel;
		}

		/// <summary>
		/// Lists the feeds of the file or address in txtFileName, all checked.
		/// </summary>
		internal void ReadOPML()
		{
			lvOutlines.Items.Clear();
			// Starts the walk with an empty category for the top level and hands addOutline to
			// WalkOPML as the callback for each outline.
			OpmlImporter.WalkOPML(OpmlImporter.ReadOPML(txtFileName.Text), "", new OPMLItemDelegate(addOutline));
			btnImport.Enabled = (lvOutlines.Items.Count > 0);
		}

		/// <summary>
		/// WalkOPML can report an outline twice, so an address already listed is skipped.
		/// </summary>
		private void addOutline(OpmlOutline o, string category)
		{
			foreach (ListViewItem listed in lvOutlines.Items)
			{
				// This is an exact, case-sensitive string comparison, so two addresses that differ
				// only in case or a trailing slash both get rows.
				if (listed.SubItems[1].Text == o.xmlUrl)
					return;
			}
			// The title falls back to the outline's text when title is null or empty.
			ListViewItem it = lvOutlines.Items.Add((o.title != null && o.title != "") ? o.title : o.text);
			// Missing attributes become empty strings, so every row fills all six columns; for
			// example, an outline with no description still keeps its category at index 5.
			it.SubItems.AddRange(new string[] { o.xmlUrl ?? "", o.description ?? "", o.language ?? "", o.htmlUrl ?? "", category ?? "" });
			it.Checked = true;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "OPML files (*.opml;*.xml)|*.opml;*.xml|All files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				txtFileName.Text = dlg.FileName;
				ReadOPML();
			}
		}

		private void btnRead_Click(object sender, EventArgs e)
		{
			ReadOPML();
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			ListViewItem[] items = new ListViewItem[lvOutlines.CheckedItems.Count];
			// A snapshot of the checked rows, in the order the list holds them.
			lvOutlines.CheckedItems.CopyTo(items, 0);
			// Subscription runs synchronously on the UI thread, so the wait cursor shows for as
			// long as it takes.
			Cursor.Current = Cursors.WaitCursor;
			SubscriptionMgr.SubscribeMultipleFeedsSMART(items, null, false, true, true);
			Cursor.Current = Cursors.Default;
			// Setting DialogResult closes the modal dialog with OK once the subscription call
			// returns.
			this.DialogResult = DialogResult.OK;
		}
	}
}
