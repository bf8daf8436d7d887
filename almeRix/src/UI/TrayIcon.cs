/*
 * Keeps one notification-area icon for the application. Show creates it lazily and Remove tears it
 * down, and the static trayIcon field holds the shared instance that ToolTip and Remove go
 * through. Initialize builds the icon, its tooltip and a context menu whose items call into App to
 * open the subscriptions window or to start and stop feed updating. Mouse handling is split across
 * two events: MouseDown records which button was pressed, and DoubleClick acts only when that
 * recorded button was the left one. Hiding the icon from the menu switches off the persisted
 * setting before disposing the instance, and a later Show builds a fresh one.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace almeRix.UI
{
	public class TrayIcon : Component
	{
		/// <summary>
		/// Created only in Initialize, and Text, ToolTip and InternalDispose all dereference it, so
		/// they need Show to have run first.
		/// </summary>
		protected NotifyIcon notifyIcon;
		/// <summary>
		/// The single shared instance. It is null until Show runs and is set back to null by
		/// InternalDispose, which is how Show knows to build a new one.
		/// </summary>
		protected static TrayIcon trayIcon;

		/// <summary>
		/// Attached to notifyIcon as its right-click menu. Its first item is marked as the default
		/// item.
		/// </summary>
		protected ContextMenu menu;
		private bool _disposed = false;
		private Control control = null;

		/// <summary>
		/// Written by notifyIcon_MouseDown on every press, which fires before Click and
		/// DoubleClick, so those handlers can see which button started the gesture.
		/// </summary>
		private bool wasDoubleClick = false;
		private MouseButtons buttonClicked = MouseButtons.None;

		//////////////////////////////////
		/// methods

		public TrayIcon()
		{
		}

        /// <summary>
        /// Runs only when Dispose was never called. It passes false, and InternalDispose does
        /// nothing in that case, so nothing is released from the finalizer thread.
        /// </summary>
        ~TrayIcon()
        {
            InternalDispose(false);
        }

		/// <summary>
		/// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Component's own disposal runs first, and then the icon is released.
			base.Dispose( disposing );
			InternalDispose( disposing );
		}


		/// <summary>
		/// With disposing true, this clears and disposes the NotifyIcon, which takes it out of the
		/// notification area. It then nulls the static instance so the next Show creates a new one,
		/// and suppresses finalization because the work is done. With false it does nothing.
		/// </summary>
		private void InternalDispose( bool disposing )
		{
			if( disposing )
			{
				notifyIcon.Icon = null;
				notifyIcon.Dispose();
				notifyIcon = null;
				
				trayIcon = null;
				_disposed = true;
				GC.SuppressFinalize( this );
			}

		}

		/// <summary>
		/// Show calls this exactly once for each new instance, right after constructing it.
		/// </summary>
		private void Initialize()
		{
			notifyIcon = new NotifyIcon();

            // The icon file is read from the directory returned by App.LibraryPath().
            notifyIcon.Icon = new Icon(Path.Combine(App.LibraryPath(), "almeRix.ico"));
            notifyIcon.Text = "almeRix";
			
			notifyIcon.MouseDown += new MouseEventHandler(notifyIcon_MouseDown);
			notifyIcon.Click += new EventHandler(notifyIcon_Click);
			notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);

			menu = new ContextMenu();
			
			MenuItem i = menu.MenuItems.Add("Show My Subscriptions", new EventHandler(menu_ShowMySubscriptions_Click));
			i.DefaultItem = true;

			// A caption of "-" adds a separator line rather than a clickable item.
			menu.MenuItems.Add("-");
			menu.MenuItems.Add("Start Updating", new EventHandler(menu_StartUpdating_Click));
			menu.MenuItems.Add("Stop Updating", new EventHandler(menu_StopUpdating_Click));

			menu.MenuItems.Add("Hide Icon", new EventHandler(menu_HideIcon_Click));

			notifyIcon.ContextMenu = menu;
			// Visible is set last, after the handlers and the menu are attached, so the icon never
			// appears without them.
			notifyIcon.Visible = true;

		}

		/// <summary>
		/// Builds and initializes the singleton only when none exists; repeated calls while it
		/// exists do nothing.
		/// </summary>
		internal static void Show()
		{
			if (trayIcon == null)
			{
				trayIcon = new TrayIcon();
				trayIcon.Initialize();
			}
		}

		/// <summary>
		/// Forwards to the NotifyIcon tooltip. NotifyIcon rejects text longer than 63 characters
		/// with an ArgumentException.
		/// </summary>
		internal string Text
		{
			set
			{
				notifyIcon.Text = value;
			}
			get
			{
				return notifyIcon.Text;
			}
		}		
		
		/// <summary>
		/// Requires the singleton to exist. Before Show or after Remove, trayIcon is null and both
		/// accessors throw NullReferenceException.
		/// </summary>
		internal static string ToolTip
		{
			set
			{
				trayIcon.Text = value;
			}
			get
			{
				return trayIcon.Text;
			}
		}

        /// <summary>
        /// Dispose goes through Component.Dispose into InternalDispose, which nulls trayIcon, so a
        /// second Remove returns at the null check.
        /// </summary>
        internal static void Remove()
		{
			
			// Singleton object, see if we're initialized
			if (trayIcon == null)
				return;

			lock(trayIcon)
			{
				trayIcon.Dispose();
			}

		}

		/// <summary>
		/// Every press overwrites buttonClicked, and wasDoubleClick is true only for a two-click
		/// press of the left button.
		/// </summary>
		internal void notifyIcon_MouseDown(object o, MouseEventArgs e)
		{
			buttonClicked = e.Button;

			if (e.Clicks == 2 && e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				wasDoubleClick = true;
			}
			else
			{
				wasDoubleClick = false;
			}
		}

		internal void notifyIcon_Click(object o, EventArgs e)
		{
		}

		/// <summary>
		/// The manager window opens only when the recorded button was the left one. The recorded
		/// button is then reset, so a stale value cannot carry over to the next double-click.
		/// </summary>
		internal void notifyIcon_DoubleClick(object o, EventArgs e)
		{
			if (buttonClicked == MouseButtons.Left)
			{
				App.OutlookProcess.ShowFeedManager2(null);
			}

			buttonClicked = MouseButtons.None;
		}

		internal void menu_ShowMySubscriptions_Click(object sender, EventArgs e)
		{
            App.OutlookProcess.ShowFeedManager2(null);
		}

		/// <summary>
		/// Zeroes App.StartCheckingFeedsDelay before calling StartWorking. Any failure is logged
		/// and not passed back into the menu event.
		/// </summary>
		internal void menu_StartUpdating_Click(object sender, EventArgs e)
		{
            try
            {
                App.StartCheckingFeedsDelay = 0;
                App.OutlookProcess.StartWorking();
            }
            catch (Exception ex)
            {
                almeRix.Util.SimpleLogger.Log(
                    "Error in btnRefresh_Click, error in refreshFeeds(): " + ex.Message, ex.StackTrace,
                    almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }
		}
		internal void menu_ShowBalloon_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The stop flag is set first and Thread.Sleep(0) yields the rest of this thread's time
		/// slice to other ready threads. Only then is the stopping state announced and StopWorking
		/// called.
		/// </summary>
		internal void menu_StopUpdating_Click(object sender, EventArgs e)
		{
			App.StopProcessingFeeds = true;
            Thread.Sleep(0);
            App.OnActivityStateChanged(iVnActivityState.StoppingScheduler);
			App.OutlookProcess.StopWorking();
		}

		internal void menu_Exit_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The setting is persisted as false before the icon is removed, so the choice is recorded
		/// even though the instance is destroyed.
		/// </summary>
		internal void menu_HideIcon_Click(object sender, EventArgs e)
		{
			App.Settings.ShowTaskbarIcon = false;
			Remove();
		}

	}
}
