/*
 * Wraps the add-in's command bar, which is looked up by the application name, for one explorer
 * window. Init finds the bar, and in a profile where the add-in should not run, it hides the bar.
 * Save copies the bar's position, size and visibility into the preferences and persists them.
 * MakeSmallButtons and MakeLargeButtons switch every button between icon-only and
 * icon-with-caption styles. UnInit drops the bar, which turns Save and the style methods into
 * no-ops.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using almeRix;
using almeRix.UI;
using almeRix.Util;

using AddinExpress.MSO;
using AddinExpress.OL;

namespace almeRix.Outlook
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	internal class Toolbar
	{
		internal enum ButtonIcons
		{
			World            = 610,
			WorldArrows      = 5644,
			Schedule         = 126,
			Home             = 1016,
			Catchup          = 329,
			About            = 487,
			DeleteRead       = 323,
			MainUI           = 938,
			FeedError        = 463,
			ConfigureBlogs   = 629,
			NewBlogPost      = 3995,
			PublishAll       = 3903,
			ResetFeeds       = 5596,
			SubscribeFeed    = 4385,
			Preferences      = 548,
		}
		/// <summary>
		/// This stays null until Init finds the bar. Save and both style methods do nothing while
		/// it is null.
		/// </summary>
		private AddinExpress.MSO.ADXCommandBar menuBar; 

		private delegate void PublishingButtonResetHandler();

		internal Toolbar(Outlook.Explorer ex, string ID)
		{
			SimpleLogger.Log("Creating Toolbar Wrapper", "Toolbar.ctor", SimpleLogger.LogMessageTypes.INFO);
		}

		/// <summary>
		/// This list is static, so it is shared by every Toolbar instance, and UnInit on any one of
		/// them clears it for all.
		/// </summary>
		private static ArrayList publishButtons = new ArrayList();

		internal void Init()
		{
			// Joining the current thread with a timeout blocks it for about 100 ms before the bar
			// is looked up.
			System.Threading.Thread.CurrentThread.Join(100);	
			try
			{
				// A failed lookup is swallowed, and menuBar keeps whatever value it had before.
				menuBar = AddinExpress.MSO.ADXAddinModule.CurrentInstance.CommandBarByName(App.AppName);

			}
			catch
			{}

			if (!App.DontRunInThisProfile)
			{
				try
				{
					// This branch only logs a missing or empty bar. The bar is not changed here.
					if (menuBar == null ||
						(menuBar != null	&& menuBar.Controls.Count == 0))
					{
						SimpleLogger.Log("No toolbar found. Try creating new", "Toolbar.Init", SimpleLogger.LogMessageTypes.INFO);
					}
				}
				catch (System.Exception ex)
				{
					SimpleLogger.Log("Error initializing toolbar: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			else
			{
				// In a profile where the add-in must not run, an existing bar is hidden rather
				// than removed.
				if (menuBar != null)
	                menuBar.Visible = false;   
			}
		}

		internal void UnInit()
		{
			SimpleLogger.Log("Uninitializing Toolbar Wrapper ", "Toolbar.UnInit", SimpleLogger.LogMessageTypes.INFO);
			// Each call clears the shared publishButtons list and then drops the bar reference.
			if (publishButtons != null)
				publishButtons.Clear();
			
			menuBar = null;
		}

		internal void Save()
		{
			try
			{
				// Nothing is written while the application is quitting. Configured is set so the
				// stored layout can be recognised as saved.
				if (App.Quitting)
					return;

				if (menuBar != null)
				{
					// Position is converted to a 64-bit integer because the preference field
					// stores it that way.
					App.Preferences.Toolbar.Position = Convert.ToInt64(menuBar.Position);
					App.Preferences.Toolbar.RowIndex = menuBar.RowIndex;
					App.Preferences.Toolbar.Left     = menuBar.Left;            
					App.Preferences.Toolbar.Top      = menuBar.Top;            
					App.Preferences.Toolbar.Width    = menuBar.Width;            
					App.Preferences.Toolbar.Height   = menuBar.Height;            
					App.Preferences.Toolbar.Visible  = menuBar.Visible;            
					App.Preferences.Toolbar.Configured = true;
					App.Preferences.Save();
				}

			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not save command bar due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal void MakeSmallButtons()
		{
			try
			{
				if (App.Quitting)
					return;

				if (menuBar != null)
				{
					foreach (AddinExpress.MSO.ADXCommandBarControl cb in menuBar.Controls)
					{
						try
						{
							// Only buttons change style, and other control types are skipped. A
							// failure on one control is ignored, so the remaining controls are
							// still updated.
							if (cb is AddinExpress.MSO.ADXCommandBarButton)
								((AddinExpress.MSO.ADXCommandBarButton)cb).Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
						}
						catch (Exception e)
						{
						}
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not make buttons small due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{}
		}

		internal void MakeLargeButtons()
		{
			try
			{
				if (App.Quitting)
					return;

				if (menuBar != null)
				{
					foreach (AddinExpress.MSO.ADXCommandBarControl cb in menuBar.Controls)
					{
						try
						{
							// Same loop as MakeSmallButtons, with the icon-and-caption style
							// instead of icon only.
							if (cb is AddinExpress.MSO.ADXCommandBarButton)
								((AddinExpress.MSO.ADXCommandBarButton)cb).Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
						}
						catch (Exception e)
						{
						}
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not make buttons large due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{}
		}
	}
}
