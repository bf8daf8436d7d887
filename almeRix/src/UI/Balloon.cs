/*
 * Keeps a single topmost popup whose window and message loop live on a dedicated background STA
 * thread. Instance creates it lazily and blocks until that thread has either built the form or
 * given up. AddItem and UpdateColors re-post themselves through BeginInvoke, so any thread may
 * call them. DestroyInstance posts both disposal and the loop's exit to that same thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using almeRix.Feeds;
using almeRix.Util;

namespace almeRix.UI
{
	/// <summary>
	/// Popup in the corner of the screen that lists the items just filed. It lives on a thread of
	/// its own, since the feed workers that add to it have no message loop. A click on an item
	/// opens it; closing the popup hides it for Settings.BalloonHideMinutes.
	/// </summary>
	internal class Balloon : Form
	{
		private static Balloon instance;
		private static object padlock = new object();
		private Label lblTitle;
		private Button btnClose;
		private ListBox lstItems;

		/// <summary>
		/// One line of the list: the title shown and the "entryID#storeID" that ClickBalloon takes.
		/// </summary>
		private class BalloonItem
		{
			internal string Title;
			internal string ID;
			public override string ToString()
			{
				return Title;
			}
		}

		private Balloon()
		{
			InitializeComponent();
		}

		internal static bool Available
		{
			get { return instance != null; }
		}

		internal static Balloon Instance
		{
			get
			{
				lock (padlock)
				{
					if (instance == null)
					{
						ManualResetEvent created = new ManualResetEvent(false);
						Thread thread = new Thread(new ThreadStart(delegate
						{
							try
							{
								instance = new Balloon();
								// Reading Handle creates the window on this thread, which binds
								// the form to it so InvokeRequired and BeginInvoke work even
								// before it is shown.
								IntPtr handle = instance.Handle;
							}
							catch (Exception e)
							{
								SimpleLogger.Log("Couldn't create the balloon: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
								instance = null;
							}
							// Signalled on success and on failure alike, so the caller waiting
							// below is never left blocked.
							created.Set();
							if (instance != null)
							{
								Application.Run();
							}
						}));
						thread.ApartmentState = ApartmentState.STA;
						thread.IsBackground = true;
						thread.Name = "Balloon";
						thread.Start();
						// Waits while still holding padlock, so a concurrent caller cannot start a
						// second thread; the result is null if creation failed.
						created.WaitOne();
					}
					return instance;
				}
			}
		}

		internal static void DestroyInstance()
		{
			lock (padlock)
			{
				if (instance != null)
				{
					// Disposal and ExitThread have to run on the thread that owns the form and its
					// loop, so they are posted rather than called here.
					instance.BeginInvoke(new MethodInvoker(delegate
					{
						instance.Dispose();
						instance = null;
						Application.ExitThread();
					}));
				}
			}
		}

		internal void UpdateColors()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(UpdateColors));
				return;
			}
			this.BackColor = ColorTranslator.FromHtml(App.Settings.BalloonBackground);
			this.ForeColor = ColorTranslator.FromHtml(App.Settings.BalloonText);
			this.lstItems.BackColor = this.BackColor;
			this.lstItems.ForeColor = this.ForeColor;
		}

		internal void AddItem(NewsItem news, string entryid)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(delegate { AddItem(news, entryid); }));
				return;
			}
			BalloonItem item = new BalloonItem();
			item.Title = news.Title;
			item.ID = entryid + "#" + news.FolderStoreID;
			// Newest items go first; once a 21st item is inserted, the oldest one, now at index
			// 20, is dropped.
			this.lstItems.Items.Insert(0, item);
			if (this.lstItems.Items.Count > 20)
			{
				this.lstItems.Items.RemoveAt(20);
			}
			if (!this.Visible)
			{
				Rectangle area = (App.Settings.BalloonOnPrimaryDisplay ? Screen.PrimaryScreen : Screen.FromPoint(Cursor.Position)).WorkingArea;
				// With no border the form is 298 by 158, so on a 1920 by 1040 working area at the
				// origin it lands at 1614, 874, which is 8 pixels in from the corner.
				this.Location = new Point(area.Right - this.Width - 8, area.Bottom - this.Height - 8);
				this.Show();
			}
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.btnClose = new Button();
			this.lstItems = new ListBox();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.lblTitle.Location = new Point(6, 6);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(250, 18);
			this.lblTitle.Text = "New items";
			// 
			// btnClose
			// 
			this.btnClose.Location = new Point(268, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(24, 22);
			this.btnClose.Text = "x";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// lstItems
			// 
			this.lstItems.BorderStyle = BorderStyle.None;
			this.lstItems.Cursor = Cursors.Hand;
			this.lstItems.Location = new Point(6, 28);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new Size(286, 124);
			this.lstItems.Click += new EventHandler(this.lstItems_Click);
			// 
			// Balloon
			// 
			this.ClientSize = new Size(298, 158);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lstItems);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "Balloon";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		private void lstItems_Click(object sender, EventArgs e)
		{
			BalloonItem item = this.lstItems.SelectedItem as BalloonItem;
			if (item != null)
			{
				App.OutlookProcess.ClickBalloon(item.ID);
			}
		}

		/// <summary>
		/// The user closed the popup: no new popup until BalloonHideMinutes have passed.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			App.BalloonTemporarilyHidden = true;
			App.BalloonHiddenTicks = DateTime.Now.Ticks;
			this.lstItems.Items.Clear();
			this.Hide();
		}
	}
}
