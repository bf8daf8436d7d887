using System;
using Extensibility;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Web;

using Microsoft.Office.Interop.Outlook;

// reference this for Microsoft Outlook 11.0 Object Library
using mso=Microsoft.Office.Core;

using Exception = System.Exception;

using almeRix.Util;
using almeRix.Feeds.Subscriptions;

namespace almeRix
{
	#region Read me for Add-in installation and setup information.
	// When run, the Add-in wizard prepared the registry for the Add-in.
	// At a later time, if the Add-in becomes unavailable for reasons such as:
	//   1) You moved this project to a computer other than which is was originally created on.
	//   2) You chose 'Yes' when presented with a message asking if you wish to remove the Add-in.
	//   3) Registry corruption.
	// you will need to re-register the Add-in by building the SetupOLProcess project, 
	// right click the project in the Solution Explorer, then choose install.
	#endregion
	
	/// <summary>
	///   The object for implementing an Add-in.
	/// The Connect class must implement the _IDTExtensibility2 interface and a class attribute
	/// must be added to the Connect class to indicate that it will be registered for COM Interop.
	/// </summary>
	[GuidAttribute("1ABA01F6-04D0-4c0c-9509-15EC8AA710C6"), ProgId("almeRix.Connect"), ComVisible(true)]
	public partial class Connect : Extensibility.IDTExtensibility2
	{
		private static bool welcomeFailed = false;

		private OLProcess olProcess;
		private Microsoft.Office.Core.COMAddIn instance;
		private Microsoft.Office.Interop.Outlook.Application  outlook;
		private Microsoft.Office.Interop.Outlook.Explorers explorers;
		private bool startedAlmeRix = false;
		private bool cleaning = false;
		static private bool saveOfflineStatus;
		private static bool startUpdatingAfterResume = false;


		public Connect()
		{
		}


		/// <summary>
		/// Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
		/// Receives notification that the collection of Add-ins has changed.
		/// </summary>
		/// <param term='custom'>An array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2'/>
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}

		/// <summary>
		/// Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		/// Receives notification that the host application has completed loading.
		/// </summary>
		/// <param term='custom'>An array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2'/>
		public void OnStartupComplete(ref System.Array custom)
		{
			try
			{
				// A session with no explorer has no UI to attach to, so the add-in stays idle.
				if (outlook.Explorers.Count == 0 && outlook.ActiveExplorer() == null)
				{
					SimpleLogger.Log("Outlook was started without a user interface. Quitting almeRix", "Connect.OnStartupComplete", SimpleLogger.LogMessageTypes.INFO);

					return;
				}
			}
			catch (Exception)
			{
				return;
			}

			try
			{

				// welcomeFailed is static, so once the welcome is declined, later startups in this
				// process do not retry it.
				if (olProcess == null && !welcomeFailed)
				{

					RunAlmeRix();
				}
				
			}
			catch
			{

			}
		}

		/// <summary>
		/// Setting this flag only asks feed processing to stop. Full teardown happens in CleanUp.
		/// </summary>
		public void OnBeginShutdown(ref System.Array custom)
		{
			App.StopProcessingFeeds = true;
		}

		/// <summary>
		/// Implements the OnDisconnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-in is being unloaded.
		/// </summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>An array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2'/>
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
			try
			{
				SimpleLogger.Log("Unloading almeRix", "almeRix.Connect.OnDisconnection", SimpleLogger.LogMessageTypes.INFO);                
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Handles a start that is deferred until an explorer window opens. startedAlmeRix is set
		/// at the top of RunAlmeRix, so this runs it at most once.
		/// </summary>
		private void NewExplorer(Explorer newExplorer)
		{
			if (startedAlmeRix)
				return;


			SimpleLogger.Log("NewExplorer called", "Connect.NewExplorer", SimpleLogger.LogMessageTypes.INFO);

			if (startedAlmeRix)
			{
				SimpleLogger.Log("almeRix already started.", "Connect.NewExplorer", SimpleLogger.LogMessageTypes.INFO);
				return;
			}

			try
			{
				outlook = newExplorer.Application;
				Explorer exp = outlook.Explorers[outlook.Explorers.Count];

				if (exp != null)
				{
					if (olProcess == null)
						RunAlmeRix();
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Outlook can stay alive with only inspector windows open. Cleanup waits until both
		/// explorers and inspectors are gone.
		/// </summary>
		internal void OnAllExplorersClosed()
		{
			try
			{
				if (outlook != null)
				{
					try
					{
						if (outlook.Inspectors != null)
						{
							if (outlook.Inspectors.Count > 0)  // inspectors are open, don't quit.
							{
								return;
							}
						}
					}
					catch (Exception ex)
					{
						SimpleLogger.Log("Error handling all explorers closed: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
					}
				}

				// Turns full logging back on so the shutdown is recorded even in errors-only mode.
				SimpleLogger.OnlyLogErrors = false;
				SimpleLogger.Log("Outlook is closing. Shutting down almeRix. ", "almeRix.Connect", SimpleLogger.LogMessageTypes.INFO);
				CleanUp();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error handling all explorers closed - Cleanup: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
		}

		/// <summary>
		/// This mirrors OnAllExplorersClosed. If checking the explorers fails, it still falls
		/// through to cleanup.
		/// </summary>
		internal void OnAllInspectorsClosed()
		{
			try
			{
				if (outlook != null)
				{
					if (outlook.Explorers != null)
					{
						if (outlook.Explorers.Count > 0) // explorers are still open. don't close
						{
							return; 
						}
					}
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error handling all inspectors closed: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}

			try
			{
				CleanUp();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error handling all inspectors closed - Cleanup: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
		}

		/// <summary>
		/// Startup order matters. Profiles and settings must load before OLProcess exists, and the
		/// work folder must exist before feeds load or the scheduler starts. A failure in an
		/// essential step returns and leaves the add-in inactive.
		/// </summary>
		private void RunAlmeRix()
		{
			// Set first, so any re-entry through NewExplorer during the message boxes below is
			// ignored.
			startedAlmeRix = true;

			try
			{
				AppDomain currentDomain = AppDomain.CurrentDomain;
				currentDomain.UnhandledException += new UnhandledExceptionEventHandler(GlobalErrorHandler);
				
				System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(OnGuiUnhandedException);                
				Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(CloseEvent);
				Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
			}
			catch (Exception)
			{
			}


			try
			{
				App.LoadProfiles();
				// This profile is excluded. The add-in hides its toolbar and stops before any
				// settings or COM wrappers are created.
				if (App.DontRunInThisProfile)
				{
					SimpleLogger.OnlyLogErrors = false;
					SimpleLogger.Log("almeRix not configured to run in this profile.", "almeRix.Connect.RunAlmeRix", SimpleLogger.LogMessageTypes.INFO);

					// try to hide almeRix toolbar.
					try
					{
						outlook.ActiveExplorer().CommandBars["almeRix"].Visible = false;
					}
					catch 
					{
					}

					return;
				}
				
			}
			catch (Exception exc)
			{
				string msg = string.Format(App.GetResourceString("ConnectAppSettings"), exc.Message);
				MessageBox.Show(msg, "almeRix",
					MessageBoxButtons.OK,MessageBoxIcon.Error);

				return;
			}

			try
			{
				App.LoadSettings();
			}
			catch (Exception exc)
			{
				string msg = string.Format(App.GetResourceString("ConnectAppSettings"), exc.Message);
				MessageBox.Show(msg, "almeRix",
					MessageBoxButtons.OK,MessageBoxIcon.Error);

				return;

			}
 

			try
			{
				bool onlyLogErrors = App.Settings.OnlyLogErrors;
				if (onlyLogErrors)
				{
					SimpleLogger.Log("Switching log mode to Errors Only. ", "Connect.OnConnection", SimpleLogger.LogMessageTypes.INFO);
				}
				SimpleLogger.OnlyLogErrors = App.Settings.OnlyLogErrors;
					
			}
			catch (Exception exc)
			{
				string msg = string.Format(App.GetResourceString("ConnectStartLogging"), exc.Message);
				MessageBox.Show(msg, "almeRix",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}


			try
			{
				olProcess = new OLProcess(outlook, this);
				App.OutlookProcess = olProcess;
			}
			catch (Exception exc)
			{
				string msg = string.Format(App.GetResourceString("ConnectOutlookInterface"), exc.Message);
				MessageBox.Show(msg, "almeRix",
					MessageBoxButtons.OK,MessageBoxIcon.Error);

				return;
			}

			//------ SETUP

			try
			{
				// When there is no work folder ID, a PST that exists means the folder has been
				// lost. The user is asked to pick one instead of a new PST being created.
				string pstPath = Path.Combine(App.Settings.AppFolderPath, "almeRix.pst");

				// Workfolder Missing
				if (App.Settings.WorkFolderEntryID == null || App.Settings.WorkFolderEntryID == "")
				{
					if (File.Exists(pstPath))
					{

						SimpleLogger.Log("Workfolder not found. Checking PST.", "Connect.RunAlmeRix", SimpleLogger.LogMessageTypes.WARNING);
						string msg;

						msg = App.GetResourceString("MsgBoxHomeFolderNotFound");
						MessageBox.Show(msg, "almeRix",
							MessageBoxButtons.OK,MessageBoxIcon.Error);

						MAPIFolder workFolder;

						// Loops until the user picks a folder, because cancelling returns null.
						// The dialog can only be left by choosing something.
						do
						{
							workFolder = App.OutlookProcess.PickFolder();
						}
						while (workFolder== null);


						if (!App.OutlookProcess.IsValidFolder(workFolder))
						{

							msg = string.Format(App.GetResourceString("MsgBoxValidFolder"), Environment.NewLine);
							
							MessageBox.Show(	msg,
								"almeRix",
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
							return;
						}

						App.OutlookProcess.WorkFolder = workFolder;
						App.Settings.WorkFolderStoreID = workFolder.StoreID;
						App.Settings.WorkFolderEntryID = workFolder.EntryID;
						App.Settings.Save();
					}
				}


				// PST + Workfolder Missing

				if (App.Settings.WorkFolderEntryID == null || App.Settings.WorkFolderEntryID == "")
				{
					if (!File.Exists(pstPath))
					{
						SimpleLogger.Log("PST not found. Creating PST.", "Connect.RunAlmeRix", SimpleLogger.LogMessageTypes.INFO);
						if (!App.OutlookProcess.MakePST(pstPath))
							throw new Exception(string.Format("Could not create Outlook storage file {0}", pstPath));
	
						App.OutlookProcess.WorkFolder.Name  = "almeRix";
					
						App.Settings.Save();

					}
				}


			}
			catch (Exception exc)
			{
				string msg = string.Format(App.GetResourceString("ConnectAppSettings"), exc.Message);
				MessageBox.Show(msg, "almeRix",
					MessageBoxButtons.OK,MessageBoxIcon.Error);

				return;
			}
			

			// Run Welcome Dialog
			// This is a workaround to 'Unable to activate outlook' error.
			try
			{
				// A declined welcome ends startup for the rest of this process.
				App.Welcome();


				if (!App.Settings.Welcome)
				{
					welcomeFailed = true;
					return;
				}

			}
			catch (ThreadAbortException)
			{
				// Cancels the abort so the host thread survives. The add-in then stays inactive.
				Thread.ResetAbort();
				return;
			}
			catch  (Exception exc)
			{
				SimpleLogger.Log("Error: Could not complete welcome wizard due to: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}




			try
			{
				App.Initialize();  // Load Subscriptions     
			}
			catch (Exception exc)
			{
				SimpleLogger.Log("Error: Could not complete welcome wizard due to: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			
			try
			{
				olProcess.Initialize(); //calls AddCommandBarHandlers;	
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error: Could not initialize almeRix Outlook interface " + exc.Message + ".",
					"almeRix",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}


			try
			{
				// a test for detecting a 301 redirect. Determines if isps that implement 301 redirects all URLs to their server are in use.
				Util.Network.AreWeConnected();
			}
			catch (Exception)
			{
				// isp not compliant.
				App.Invalid301Behavior = true;
				MessageBox.Show(@"The Internet Service Provider you are using has implemented a security mechanism that violates the HTTP standard. All traffic is being redirected permanently to an intermediate location.  Automatic rewriting of URLs is disabled during this session. This means you will probably not  receive feed updates until your connection is restored. Contact your ISP. ",
					"almeRix",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);	
			}


			try
			{
				// Installed at most once. The flag is saved only after the OPML has been read and
				// walked.
				if (!App.Settings.DefaultFeedsInstalled && App.InstallSampleFeeds)
				{
					Opml opml = OpmlImporter.ReadOPML(App.LibraryPath() + @"\sample.opml");

					if (opml != null)
					{
						OpmlImporter.WalkOPML(opml,"Sample Feeds",new OPMLItemDelegate(subScribeSampleFeed));

						App.Settings.DefaultFeedsInstalled = true;
						App.Settings.Save();
					}
				}
			}
			catch  (Exception exc)
			{
				SimpleLogger.Log("Error: Could not install sample feeds due to " + exc.Message + ".", exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}


			try
			{
				// The state must be OnlineReady before the scheduler starts. The power handlers
				// below also wait for this state.
				App.OnActivityStateChanged(iVnActivityState.OnlineReady);

				if (App.Settings.Updating.BeginCheckingFeedsOnStartup)
				{
					try
					{
						olProcess.StartWorking();  // force scheduler run and reset timer.
					}
					catch (Exception exc) 
					{
						SimpleLogger.Log("Error in OnStartupComplete: Couldn't do olProcess.StartWorking due to: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					}
				}
				
			}
			catch (Exception exc)
			{
				SimpleLogger.Log("Error in OnStartupComplete: Couldn't determine if feed checking should start on startup: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			
			try
			{
				olProcess.StartBackgroundProcess();
				
			}
			catch (Exception exc)
			{
				SimpleLogger.Log("Couldn't start background process due to: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}


			try
			{
				if (!App.Settings.DontDisplayLicense)
				{
					Util.Activation.DisplayCorpDialog(false, false);
				}
			}
			catch (Exception exc)
			{
				SimpleLogger.Log("Error displaying license info: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);

			}

			try
			{
				// Outlook's own connection state overrides the saved offline setting on each
				// start.
				if (App.Settings.AutoDetectOffline)
				{
					App.Settings.WorkOffline = !App.OutlookProcess.IsOutlookOnline();
				}

			}
			catch (Exception ) {}

		}

		/// <summary>
		/// Thread-abort messages are filtered out, because aborting worker threads is expected
		/// during shutdown.
		/// </summary>
		static void GlobalErrorHandler(object sender, UnhandledExceptionEventArgs args)
		{
			Exception e = (Exception) args.ExceptionObject;
			
			try
			{
				if (e.Message.IndexOf("Thread was being aborted") == -1)
				{
					SimpleLogger.Log("Unhandled exception caught: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			catch (Exception) {
			}
				catch  {}

		}
		static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e)
		{

			
			try
			{
				SimpleLogger.Log("Unhandled GUI exception caught: " + e.Exception.Message, "almeRix.Connect", SimpleLogger.LogMessageTypes.ERROR);
			}
			catch (Exception) {}
				catch {}

		}
	
		/// <summary>
		/// Skips any URL that is already subscribed, so re-running the sample install does not
		/// duplicate feeds.
		/// </summary>
		private void subScribeSampleFeed(OpmlOutline o, string category)
		{
			
			if (App.MySubscriptions.GetFeedByLink(o.xmlUrl) == null)
				SubscriptionMgr.SubscribeFeedSMART(
					o.title,
					o.xmlUrl,
					category,
					null,
					null,
					ivnFeedAuthenticationMode.None,
					null,
					null);

		}

		internal void CloseEvent(object sender, Microsoft.Win32.SessionEndingEventArgs e)
		{
			SimpleLogger.Log("Session Ending", "Connect.CloseEvent", SimpleLogger.LogMessageTypes.INFO);
			App.Quitting = true;
			CleanUp();
			e.Cancel = false;
		}


		/// <summary>
		/// This can be reached from the session end and from both window-closed handlers. The
		/// cleaning flag makes the teardown run only once, while Quitting is still set on every
		/// call.
		/// </summary>
		private void CleanUp()
		{
			App.Quitting = true;

			if (cleaning) return;
			cleaning = true;


			try
			{
				SimpleLogger.Log("Start cleanup", "Connect.CloseObjects", SimpleLogger.LogMessageTypes.INFO);
				App.StopProcessingFeeds = true;

				olProcess.CleanUp();
				olProcess = null;

				// Each loop releases the RCW until its count reaches zero, so Outlook is not kept
				// alive by this add-in. The objects are unusable after this point.
				while (Marshal.IsComObject(outlook) && Marshal.ReleaseComObject(outlook) > 0) { }
				outlook = null;

				while (Marshal.IsComObject(explorers) && Marshal.ReleaseComObject(explorers) > 0) { }
				explorers = null;

				while (Marshal.IsComObject(instance) && Marshal.ReleaseComObject(instance) > 0) { }
				instance = null;
			}
			catch (Exception exc)
			{
				SimpleLogger.Log("Error during cleanup: " + exc.Message, "Connect.Cleanup", SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				// Force finalization of any objects that Outlook may still hold references to.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		
		}




		/// <summary>
		/// Exposed to COM for a browser context-menu entry. It returns false instead of throwing
		/// across the COM boundary.
		/// </summary>
		[ComVisible(true)]
		public bool IEContextMenu(string selectedName, string selectedLink)
		{
			try
			{
				App.OutlookProcess.QuickSubscribe(selectedLink);
				return true;
			}
			catch (Exception exc)
			{
				SimpleLogger.Log("IEContextMenu subscribing to feed failed due to: " + exc.Message + ", " + exc.InnerException, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				return false;
			}

		}


		
		private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
		{
			if (e.Mode == Microsoft.Win32.PowerModes.Suspend)
			{

				// prepare for sleep
				try
				{
					SimpleLogger.Log("Preparing for suspend", "Connect.PowerModeChanged", SimpleLogger.LogMessageTypes.INFO);
					if (App.ActivityState == iVnActivityState.ScheduleActive)
					{
						// Remembers that the scheduler was running, so resume restarts it only in
						// that case.
						startUpdatingAfterResume = true;

						App.StopProcessingFeeds = true;	// stop all processing
						// Yields so that workers can see the stop flag before the scheduler is
						// stopped.
						Thread.Sleep(0);
						App.OnActivityStateChanged(iVnActivityState.StoppingScheduler);
						App.OutlookProcess.StopWorking();
					}

					App.Settings.Save();
					App.MySubscriptions.Save();

					// hang around until all processing is complete.
					// max wait is 10 seconds
					int i = 0;
					// Waits for the workers to drain before sleep, polling every 100 ms. It gives
					// up after 10000 ms, that is 100 polls.
					while (App.ActivityState != iVnActivityState.OnlineReady) 
					{
						Thread.Sleep(100);
						i += 100;
						if (i >= 10000)
							break;
					}
					
					SimpleLogger.Log("Ready for suspend", "Connect.PowerModeChanged", SimpleLogger.LogMessageTypes.INFO);

				}
				catch(Exception exc)
				{
					SimpleLogger.Log("Error while suspending: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);

				}
			}

			if (e.Mode == Microsoft.Win32.PowerModes.Resume)
			{
				try
				{
					SimpleLogger.Log("Resuming", "Connect.PowerModeChanged", SimpleLogger.LogMessageTypes.INFO);
					int i = 0;
					// Allows up to 2000 ms, that is 20 polls of 100 ms, for the state to settle
					// after wake-up.
					while (App.ActivityState != iVnActivityState.OnlineReady) 
					{
						Thread.Sleep(100);
						i += 100;
						if (i >= 2000)
							break;
					}

					if (startUpdatingAfterResume)
					{
						App.StopProcessingFeeds = false;	// start processing again
						// A zero delay makes checking start at once instead of waiting for the
						// startup delay.
						App.StartCheckingFeedsDelay = 0;
						startUpdatingAfterResume = false;

						// Only start if we are connected to the internet.

						int j = 0;
						// Checks the network every 5 s. After 13 failed checks j reaches 65, which
						// is over 60, and the scheduler is not started. The restart flag is
						// already cleared, so a later resume will not retry.
						while (!Network.AreWeConnected())
						{
							Thread.Sleep(5000); // give it 5 seconds
							j += 5;
							if (j > 60) // wait 60 seconds max
							{
								SimpleLogger.Log("No network connection after resume. Not starting scheduler.", "", SimpleLogger.LogMessageTypes.INFO);
								return;
							}
						}

						App.OutlookProcess.StartWorking();
					}
			
		
				}
				catch (Exception exc)
				{
					SimpleLogger.Log("Error while resuming: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
		}

	}
}
