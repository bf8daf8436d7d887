/*
 * Connects the add-in to a running Outlook. The Application, the MAPI namespace and the add-in's
 * home folder live in static fields, so static helpers and every instance share them. The
 * constructor stores the Application, and Initialize must run next: it gets the namespace, moves
 * an old toolbar's layout into settings, wraps explorer and inspector windows and finds the home
 * folder. Folders are found first by the EntryID/StoreID pair kept in App.Settings, then by name
 * beside the Inbox, and the IDs are written back when a folder is created or changes. Toolbar
 * handlers open dialogs on their own STA threads and reuse a live thread rather than start a
 * second one. CleanUp runs at most once, stopping threads before it releases the COM objects.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using Outlook=Microsoft.Office.Interop.Outlook ;
using System.Runtime.InteropServices;
using almeRix.Engine;
using almeRix.Feeds.Subscriptions;
using almeRix.UI;
using almeRix.Util;
using almeRix.Posting;

namespace almeRix
{
	/// <summary>
	/// The Outlook objects and window wrappers are static, so a second instance shares them and its
	/// constructor replaces the stored Application for all instances.
	/// </summary>
	internal class OLProcess
	{
		/// <summary>
		/// Set by the constructor and released and nulled at the end of CleanUp, so instance
		/// methods that reach Outlook need the constructor to have run and CleanUp not to have run
		/// yet.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.Application outlook;	
		private static Microsoft.Office.Interop.Outlook.NameSpace olNamespace;
		/// <summary>
		/// Cached home folder. GetWorkFolder refreshes it, and the WorkFolder setter keeps the two
		/// static ID strings and App.Settings in step with it.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.MAPIFolder workFolder;
		/// <summary>
		/// Set at the very start of CleanUp, so a second call returns at once, whether it comes
		/// from a window-closed handler or from elsewhere during shutdown.
		/// </summary>
		private bool enteredCleanup = false;
		/// <summary>
		/// Serializes GetFolderFromID calls in GetFeedFolderByID and the check-then-create of
		/// dialog threads in ShowFeedManager2 and ShowPreferences.
		/// </summary>
		private object padlock = new object();
		private Connect instance;	// Reference to Connect.cs
		private FeedWindow feedWindow=null;
		private PreferencesWindow prefs=null;

		internal static almeRix.ExplorerColl explorersWrapper;
		internal static almeRix.InspectorColl inspectorsWrapper;
		internal almeRix.Posting.Handler PublishingHandler;
		/// <summary>
		/// Cached copies of the home folder's IDs. GetWorkFolder compares the store ID with the one
		/// in App.Settings to decide whether the settings must be rewritten, and both start as null
		/// until a folder is found or created.
		/// </summary>
		private static string workFolderEntryID;
		private static string workFolderStoreID;
		
		/// <summary>
		/// One WorkProcess is created lazily and shared by the feed monitor thread and the
		/// background thread, so stopping it affects both loops.
		/// </summary>
		private WorkProcess workProcess;
		private Thread feedstasksBackgroundThread;
		private Thread tasksBackgroundThread;
		private Thread optionsDialogThread=null;
		private FeedProcessor feedProcessorGlobal;

		/// <summary>
		/// CleanUp sets this event to null, which drops every subscriber at shutdown.
		/// </summary>
		internal event almeRix.Engine.FillQueueHandler CheckFeedsClicked;
		public FeedProcessor FeedProcessorGlobal
		{
			get {return this.feedProcessorGlobal;}
			set {feedProcessorGlobal = value;}
		}

		private Thread FeedSettingsThread = null;	//	A worker thread for showing the feed settings window.
		private MainUI feedSettings=null;			//	We build a separate thread to show the window to avoid blocking the UI
		private almeRix.UI.About aboutDialog;
		private Thread AboutThread=null;
		private almeRix.UI.Options.Options optionsDialog;

		/// <summary>
		/// Rejects a null Application before storing anything, so a failed construction leaves the
		/// shared static reference as it was.
		/// </summary>
		public OLProcess(Microsoft.Office.Interop.Outlook.Application ol, Connect ins)
		{
			if (ol == null)
			{
				almeRix.Util.SimpleLogger.Log("Outlook.Application is Null. Cannot continue initializing add-in.", "OLProcess.OLProcess", almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				throw new Exception(App.GetResourceExceptionString("ErrorCantInitialize"));
			}
			OLProcess.outlook = ol;
			this.instance = ins;

			almeRix.Util.SimpleLogger.Log("Outlook Process support Class successfully created.", "OLProcess.OLProcess", almeRix.Util.SimpleLogger.LogMessageTypes.INFO);
		}

		/// <summary>
		/// Static, so code without an OLProcess reference can use it. If outlook is null, GetType
		/// throws NullReferenceException, which is caught like any other failure and gives null.
		/// </summary>
		internal static Microsoft.Office.Interop.Outlook.Explorer GetActiveExplorer()
		{
			try
			{
				// ActiveExplorer is called through late binding. Any failure, for example after
				// Outlook has closed its windows, yields null instead of an exception.
				object o = OLProcess.outlook.GetType().InvokeMember("ActiveExplorer", 
					System.Reflection.BindingFlags.InvokeMethod, 
					null, 
					OLProcess.outlook, 
					null);
				// The as-cast also turns a returned object that is not an Explorer into null, so
				// callers must check for null before using the result.
				return o as Microsoft.Office.Interop.Outlook.Explorer;
			}
			catch (Exception )
			{
				return null;
			}           
		}

		/// <summary>
		/// Each shutdown step has its own try block, so a failure is logged or ignored and the
		/// later steps still run. Subscriptions are saved first, then UI threads, feed work,
		/// publishing, plugins and window wrappers are shut down, and the Outlook COM objects are
		/// released last.
		/// </summary>
		internal void CleanUp()
		{
			// The flag is set before any work, so re-entry while cleanup is under way returns
			// immediately, even if an earlier step then fails.
			if (this.enteredCleanup)
				return;
			this.enteredCleanup=true;

			SimpleLogger.Log("Clean up add-in...", "OLProcess.CleanupAddin", almeRix.Util.SimpleLogger.LogMessageTypes.INFO);				
			try
			{
				// Saving comes first, so the subscriptions are written before any later step can
				// throw.
				App.MySubscriptions.Save();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error saving subscriptions: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
			try
			{
				TrayIcon.Remove();
			}
			catch (Exception )
			{
			}

			try
			{
				// Shutdown options UI.
				if (this.FeedSettingsThread != null)
				{
					if (this.FeedSettingsThread.IsAlive)
					{
						try
						{
							// Abort raises ThreadAbortException on the dialog thread, and
							// Join(5000) then waits at most five seconds for it to end before the
							// reference is dropped.
							this.FeedSettingsThread.Abort();
							this.FeedSettingsThread.Join(5000);
						}
						catch{}
					}
					this.FeedSettingsThread = null;
				}
			}
			catch (Exception fsEx)
			{
				SimpleLogger.Log("Error during closing main UI thread: "+fsEx.Message, fsEx.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
			}

			Thread.Sleep(10);
			try
			{
				// Shut down work processes...
				App.StopProcessingFeeds=true;
				this.StopWorking();
			}
			catch (Exception e2)
			{
				SimpleLogger.Log("Error: Couldn't close objects properly during shutdown - "+e2.Message, "OLProcess.CleanUpAddin", almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

			try
			{
				this.CheckFeedsClicked = null;
			}
			catch (Exception)
			{
			}

			try
			{
				// The handler is cleaned up and nulled only when present, so a publishing setup
				// that failed in Initialize is skipped here.
				if (this.PublishingHandler != null)
				{
					this.PublishingHandler.CleanUp();
					this.PublishingHandler = null;
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: Couldn't clean up publishing folder monitors due to: "+ex.Message, "OLProcess.CleanUpAddin", almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

			try
			{
				Plugins.List.Clear();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: Couldn't clean up Plugins due to: "+ex.Message, "OLProcess.CleanUpAddin", almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
			}

			try
			{
				/* Clean up outlook objects.
				 * Release COM references to all open Outlook Explorer & Inspector windows first to get rid of file locking.
				 */
				try
				{
					// If Cleanup throws, the exception is ignored and the static field is still
					// nulled, so the wrapper is never cleaned up twice.
					if (OLProcess.explorersWrapper != null)
					{
						try
						{
							OLProcess.explorersWrapper.Cleanup();
						}
						catch{}
						OLProcess.explorersWrapper = null;
					}
				}
				catch
				{}

				try
				{
					if (OLProcess.inspectorsWrapper != null)
					{
						try
						{
							OLProcess.inspectorsWrapper.Cleanup();
						}
						catch{}
						OLProcess.inspectorsWrapper = null;
					}
				}
				catch
				{}		


				// Clean up balloon tip.
				try
				{
					// Failure to destroy the balloon is logged, and shutdown goes on.
					Balloon.DestroyInstance();
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error: Couldn't clean up Balloon due to: "+ex.Message, "OLProcess.CleanUpAddin", almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				}	
		
				Thread.Sleep(10);

				// Shutdown main UI...
				try
				{
					// Cleanup runs before Close. Each is guarded by its own null check, and the
					// field is nulled afterwards either way.
					if (this.feedSettings != null)
						this.feedSettings.CleanUp();
					if (this.feedSettings != null)
						this.feedSettings.Close();
					this.feedSettings=null;
				}
				catch (Exception fsEx2)
				{
					SimpleLogger.Log("Error during closing main UI: "+fsEx2.Message, fsEx2.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				Thread.Sleep(10);

				// Kill threads...
				try
				{
					// Both loops are signalled to stop, and then the code waits 200 ms. Only a
					// feed thread still alive after that is aborted and joined for up to five
					// seconds.
					if (workProcess != null)
					{
						workProcess.SetStopFeedProcessMonitor();
						workProcess.SetStopBackgroundProcess();
					}
					Thread.Sleep(200);
					if (this.feedstasksBackgroundThread != null)
					{
                        if (this.feedstasksBackgroundThread.IsAlive)
						{
							try
							{
								this.feedstasksBackgroundThread.Abort();
								this.feedstasksBackgroundThread.Join(5000);
							}
							catch{}
						}
						this.feedstasksBackgroundThread = null;
					}
				}
				catch (Exception wpeX)
				{
					SimpleLogger.Log("Error during cleanup workProcess: "+wpeX.Message, wpeX.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				Thread.Sleep(10);

				// Kill threads...
				try
				{
					if (this.tasksBackgroundThread != null)
					{
						if (this.tasksBackgroundThread.IsAlive)
						{
							try
							{
								this.tasksBackgroundThread.Abort();
								// Join without a timeout blocks until the background thread has
								// actually ended.
								this.tasksBackgroundThread.Join();
							}
							catch{}
						}
						this.tasksBackgroundThread = null;
					}
				}
				catch (Exception bgtEx)
				{
					SimpleLogger.Log("Error during cleanup tasksBackgroundThread: "+bgtEx.Message, bgtEx.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					// Kill threads...
					if (this.AboutThread != null)
					{
						if (this.AboutThread.IsAlive)
						{
							try
							{
								this.AboutThread.Abort();
								// The about thread catches its abort and calls ResetAbort, then
								// closes the dialog in its finally block, so this Join returns
								// once that finally has run.
								this.AboutThread.Join();
							}
							catch{}
						}
						this.AboutThread = null;
					}
				}
				catch (Exception bgtEx)
				{
					SimpleLogger.Log("Error during cleanup tasksBackgroundThread: "+bgtEx.Message, bgtEx.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					// The options dialog is closed before its thread is aborted below.
					this.prefs=null;
					if (this.optionsDialog != null)
					{
						this.optionsDialog.Close();
						this.optionsDialog = null;
					}
				}
				catch (Exception bgtEx)
				{
					SimpleLogger.Log("Error during cleanup optionsDialog: "+bgtEx.Message, bgtEx.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				// Kill threads...
				try
				{
					if (this.optionsDialogThread != null)
					{
						if (this.optionsDialogThread.IsAlive)
						{
							try
							{
								this.optionsDialogThread.Abort();
								this.optionsDialogThread.Join();
							}
							catch{}
						}
						this.optionsDialogThread = null;
					}
				}
				catch (Exception bgtEx)
				{
					SimpleLogger.Log("Error during cleanup optionsDialogThread: "+bgtEx.Message, bgtEx.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				Thread.Sleep(10);

				try
				{
					// Dropping these references after their threads are stopped lets the objects
					// be collected.
					this.workProcess=null;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error during closing workProcess: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					this.feedProcessorGlobal=null;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error during closing feedProcessorGlobal: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					if (this.feedWindow != null)
						this.feedWindow=null;
				}
				catch (Exception fsEx)
				{
					SimpleLogger.Log("Error during closing main UI reference: "+fsEx.Message, fsEx.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				/*
				* Finally release COM references to Outlook objects used in this class too.
				*/
				try
				{
					while (Marshal.IsComObject(OLProcess.workFolder) && Marshal.ReleaseComObject(OLProcess.workFolder) > 0);
					OLProcess.workFolder=null;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error during closing outlook Work Folder object: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					while (Marshal.IsComObject(OLProcess.olNamespace) && Marshal.ReleaseComObject(OLProcess.olNamespace) > 0);
					// The namespace is released after the folder taken from it, and the
					// Application after both.
					OLProcess.olNamespace=null;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error during closing outlook Namespace object: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					while (Marshal.IsComObject(OLProcess.outlook) && Marshal.ReleaseComObject(OLProcess.outlook) > 0);
					OLProcess.outlook=null;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error during closing outlook Application object: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}

				try
				{
					this.instance=null;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Error during closing addin instance: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
				}
			}
			catch (Exception e1)
			{
				SimpleLogger.Log("Error during cleanup: "+e1.Message, e1.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Only the namespace step is fatal: its failure shows a message and throws. Publishing
		/// failures are logged only. A failure to wrap explorers or inspectors shows a message and
		/// returns early, which skips the home-folder lookup and the ActivityStateChanged
		/// subscription.
		/// </summary>
		internal void Initialize()
		{
			try
			{
				OLProcess.olNamespace = OLProcess.outlook.GetNamespace("MAPI");
			}
			catch (Exception e)
			{
				// The same formatted resource text is shown to the user and then thrown, so the
				// caller's initialization stops here.
				MessageBox.Show(String.Format(App.GetResourceExceptionString("ErrorNoNamespace"),(e.Message)), App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				throw new Exception(String.Format(App.GetResourceExceptionString("ErrorNoNamespace"),(e.Message)));
			}


			///
			/// Initialize publishing objects...
			///
			try
			{
				// Created before the window wrappers, so a publishing failure never stops the
				// toolbar and window setup.
				PublishingHandler = new almeRix.Posting.Handler();
				PublishingHandler.Initialize();
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Could not load blogging support due to: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}

			///
			/// upgrade path for toolbar configuration...
			///
			Microsoft.Office.Core.CommandBar cb=null;
			try
			{
				// Older installs kept a toolbar named "almeRix". Its position and visibility are
				// copied into the settings, which are marked as configured, and the toolbar is
				// deleted, so this migration runs only once.
				cb = outlook.ActiveExplorer().CommandBars["almeRix"];
			}
			catch (Exception) {}
			try
			{
				if (cb != null)
				{
					// CommandBar.Position is an enum, so it is converted to Int64 to fit the
					// settings field.
					App.Settings.Toolbar.Position = Convert.ToInt64(cb.Position);
					App.Settings.Toolbar.RowIndex = cb.RowIndex;
					App.Settings.Toolbar.Left = cb.Left;
					App.Settings.Toolbar.Top = cb.Top;
					App.Settings.Toolbar.Visible = cb.Visible;
					App.Settings.Toolbar.Configured=true;
					App.Settings.Save();
					cb.Delete();
				}
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Error while upgrading toolbar: "+ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.WARNING);
			}
			finally
			{
				// Runs whether or not the migration happened. cb is null when no old toolbar was
				// found or ActiveExplorer failed.
				Utility.ReleaseComObject(cb);
				cb=null;
			}

			///
			/// Wrap application events with this instance of IVN...
			///

			try
			{
				/* Wrap inspectors and explorers in the wrapper classes.
				 * This allows us to catch the Activate & Deactivate events for Explorer & Inspector windows.
				 * These events are required to add explorer toolbar buttons and inspector menu items to Outlook.
				 */
				OLProcess.explorersWrapper = new almeRix.ExplorerColl(OLProcess.outlook);
				// The handler that is wired up belongs to the Connect instance passed to the
				// constructor, not to this class's own OnAllExplorersClosed.
				OLProcess.explorersWrapper.AllExplorersClosed += new ExplorersClosedHandler(this.instance.OnAllExplorersClosed);
			}
			catch (Exception e)
			{
				// just catch and exit. Don't log, or report errors. Cleanup will be handled by IDTExtensibility2_OnDisconnection
				MessageBox.Show(String.Format(App.GetResourceExceptionString("ErrorCantWrapExplorer"),(e.Message)), "almeRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				OLProcess.inspectorsWrapper = new almeRix.InspectorColl(OLProcess.outlook);
				OLProcess.inspectorsWrapper.AllInspectorsClosed += new InspectorsClosedHandler(this.instance.OnAllInspectorsClosed);
			}
			catch (Exception e)
			{
				// just catch and exit. Don't log, or report errors. Cleanup will be handled by IDTExtensibility2_OnDisconnection
				MessageBox.Show(String.Format(App.GetResourceExceptionString("ErrorCantWrapInspector"),(e.Message)), "almeRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			/* Get reference to outlook storage folder.
			 */
			try
			{
				// A missing or failed home folder shows a message, but initialization carries on
				// to the event subscription.
				GetWorkFolder(false);
			}
			catch (Exception e)
			{
				MessageBox.Show(String.Format(App.GetResourceExceptionString("ErrorCreateHomeFolder"),(e.Message)), "almeRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}


			try
			{
				// Reached only after both wrappers were created, so explorersWrapper is non-null
				// when this handler is attached.
				App.ActivityStateChanged+=new ActivityStateChangedDelegate(OLProcess.explorersWrapper.UpdateActivityState);
			}
			catch (Exception e2)
			{
				SimpleLogger.Log("Could not install custom form due to: "+e2.Message, e2.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		/// <summary>
		/// Cleanup needs both window collections to be empty. For example, when the last explorer
		/// closes while one inspector is still open, Count is 1 and nothing happens. When that
		/// inspector later closes, OnAllInspectorsClosed sees zero explorers and cleans up.
		/// </summary>
		internal void OnAllExplorersClosed()
		{
			if (inspectorsWrapper.Count == 0)
			{	// Last explorer window closed and there are no inspector windows are open. So we're done...
				CleanUp();
			}
		}
		/// <summary>
		/// Mirror of OnAllExplorersClosed, so whichever kind of window closes last triggers
		/// CleanUp.
		/// </summary>
		internal void OnAllInspectorsClosed()
		{
			if (explorersWrapper.Count == 0)
			{	// Last inspector window closed and there are no explorer windows open. So we're done...
				CleanUp();
			}
		}

		/// <summary>
		/// Finds the newly mounted store by comparing the store IDs before and after AddStore, then
		/// creates the "Home" folder in it. Returns true only when that folder was made. Any
		/// exception, including one caused by no new store being found, is logged and gives false.
		/// </summary>
		internal bool MakePST(string path)
		{
			Hashtable allNowBeforeAddingNewPST;
			Hashtable allNow;
			Microsoft.Office.Interop.Outlook.MAPIFolder pstRoot = null;

			try
			{
				// FIND OUT ALREADY OPEN PSTS **Before** ATTACHING NEW STORE (using the full pst root path, doesn't work unicode characters right...)
				allNowBeforeAddingNewPST = App.OutlookProcess.GetMountedPSTs();
				// MOUNT STORE
				outlook.Session.AddStore(path);
				// FIND OUT THE RECENTLY ADDED PST WHICH IS THE DIFFERENCE BETWEEN THE BEFORE AND AFTER STATE.
				allNow = App.OutlookProcess.GetMountedPSTs();
				// The first key absent from the earlier snapshot is taken as the new store. If
				// every key already existed, pstRoot stays null.
				foreach (DictionaryEntry d in allNow)
				{
					if (!allNowBeforeAddingNewPST.ContainsKey(d.Key))
					{	// this must be the newly mounted pst root.
						pstRoot = GetStoreFromStoreID(d.Value.ToString());
						break;
					}
				}
				// Assigns the static field directly. MakeWorkFolder has already written the
				// folder's IDs to App.Settings.
				workFolder = MakeWorkFolder(pstRoot, App.GetResourceString("Home"));
				if (workFolder != null)
					return true;
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error while creating message store: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				SimpleLogger.OnlyLogErrors=false;
			}
			return false;
		}
		/// <summary>
		/// Maps each top-level folder of the MAPI namespace (one per open store) from the hash code
		/// of its StoreID to the StoreID string. If two StoreIDs share a hash code, Add throws for
		/// the second, which is logged and left out. Partial results are returned when the
		/// enumeration fails.
		/// </summary>
		internal Hashtable GetMountedPSTs()
		{
			Microsoft.Office.Interop.Outlook.NameSpace olNspace = null;
			Hashtable retVal = new Hashtable();
			try
			{
				olNspace = outlook.GetNamespace("MAPI");
				foreach (Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder in olNspace.Folders)
				{
					try
					{
						retVal.Add(tempFolder.StoreID.GetHashCode(), tempFolder.StoreID);
					}
					catch(Exception e)
					{
						SimpleLogger.Log("Error enumerating binded PSTs: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not get complete list of binded PSTs: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return retVal;
		}
		/// <summary>
		/// Linear search of the top-level folders for an exact StoreID match. Returns the store's
		/// root folder, or null when nothing matches or the enumeration fails.
		/// </summary>
		internal Microsoft.Office.Interop.Outlook.MAPIFolder GetStoreFromStoreID(string storeID)
		{
			Microsoft.Office.Interop.Outlook.NameSpace olNspace = null;
			try
			{
				olNspace = outlook.GetNamespace("MAPI");
				foreach (Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder in olNspace.Folders)
				{
					if (tempFolder.StoreID == storeID)
						return tempFolder;
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not get list of binded PSTs: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return null;
		}

		/*
		* This function makes the base "almeRix" folder used by
		* the application to store its view and associate it with the custom form.
		* @return Microsoft.Office.Interop.Outlook.MAPIFolder reference to the base folder.	 
		*/
		public Microsoft.Office.Interop.Outlook.MAPIFolder MakeWorkFolder()
		{
			// Reuses a folder named App.AppName beside the Inbox when one exists, otherwise adds
			// it there. On any failure, both cached IDs and the settings are cleared to empty
			// strings, saved, and null is returned.
			Microsoft.Office.Interop.Outlook.MAPIFolder appWorkFolder=null;
			try
			{
				SimpleLogger.Log("Creating new workfolder...", "OLProcess.makeWorkFolder", SimpleLogger.LogMessageTypes.INFO);
				object missing = System.Reflection.Missing.Value;
				Outlook.MAPIFolder inboxFolder=outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
				// The Inbox's Parent is the top folder of the default store, so the home folder
				// becomes a sibling of the Inbox.
				Outlook.MAPIFolder parentFolder=(Outlook.MAPIFolder)inboxFolder.Parent;

				Microsoft.Office.Interop.Outlook.MAPIFolder workFolder = getWorkFolder(App.AppName);
				if (workFolder == null) 
				{
					appWorkFolder = parentFolder.Folders.Add(App.AppName, missing); 
				}
				else
				{
					// work folder already exists apparently, but we weren't able to find it by ID. Let's use its name...
					appWorkFolder=workFolder;
				}
				// The view is set up before the IDs are recorded, so a view failure, which
				// SetDefaultIVNView logs itself, still leaves the folder registered.
				SetDefaultIVNView(appWorkFolder);
				OLProcess.workFolderEntryID = appWorkFolder.EntryID;
				OLProcess.workFolderStoreID = appWorkFolder.StoreID;
				App.Settings.WorkFolderEntryID = workFolderEntryID;
				App.Settings.WorkFolderStoreID = workFolderStoreID;
				App.Settings.Save();
				SimpleLogger.Log("A new work folder has been created.", "OLProcess.makeWorkFolder", SimpleLogger.LogMessageTypes.INFO);
				return appWorkFolder;
			}
			catch (System.Exception e)
			{
				SimpleLogger.Log("Could not create "+App.AppName+" base folder in "+Outlook.OlDefaultFolders.olFolderInbox+" due to "+e.Message+".",e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				OLProcess.workFolderEntryID = "";
				OLProcess.workFolderStoreID = "";
				App.Settings.WorkFolderEntryID = "";
				App.Settings.WorkFolderStoreID = "";
				App.Settings.Save();
				return null;
			}
		}

		/// <summary>
		/// Uses FullFolderPath and, if that property throws, rebuilds the path by walking parent
		/// folders. An exception in the fallback itself propagates to the caller.
		/// </summary>
		public string InboxPath
		{
			get
			{
				string inbox = null;
				try
				{
					inbox = outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).FullFolderPath;
				}
				catch 
				{
					inbox = GetFullFolderPath(outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox));
				}
				return inbox;
			}
		}
		internal Microsoft.Office.Interop.Outlook.MAPIFolder DeletedItemsFolder()
		{
			return outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems);
		}
		/// <summary>
		/// Path of the default store's top folder (the Inbox's parent), with a parent walk as the
		/// fallback. Both temporary COM objects are released in either branch.
		/// </summary>
		public string FoldersRoot
		{
			get
			{
				string folderRoot=null;
				try
				{
					Outlook.MAPIFolder tempInbox=outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
					Outlook.MAPIFolder parent=(Outlook.MAPIFolder)tempInbox.Parent;
					folderRoot = parent.FullFolderPath;
					Utility.ReleaseComObjects(tempInbox);
					Utility.ReleaseComObjects(parent);
				}
				catch
				{
					Outlook.MAPIFolder tempInbox=outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
					Outlook.MAPIFolder parent=(Outlook.MAPIFolder)tempInbox.Parent;
					folderRoot = this.GetFullFolderPath(parent);
					Utility.ReleaseComObjects(tempInbox);
					Utility.ReleaseComObjects(parent);
				}
				return folderRoot;
			}
		}

		/*
		* This function makes a work folder with the given name under the given parent folder
		* and applies the application view to it.
		* @return Microsoft.Office.Interop.Outlook.MAPIFolder reference to the new folder.	 
		*/
		public Microsoft.Office.Interop.Outlook.MAPIFolder MakeWorkFolder(Microsoft.Office.Interop.Outlook.MAPIFolder parentFolder, string folderName)
		{
			// Unlike the parameterless overload, this one does no name lookup and always adds a
			// new folder under parentFolder. Success and failure update the cached IDs and
			// settings in the same way as that overload.
			Microsoft.Office.Interop.Outlook.MAPIFolder appWorkFolder=null;
			try
			{
				SimpleLogger.Log("Creating new workfolder...", "OLProcess.makeWorkFolder", SimpleLogger.LogMessageTypes.INFO);
				object missing = System.Reflection.Missing.Value;
				appWorkFolder = parentFolder.Folders.Add(folderName, missing); 
				SetDefaultIVNView(appWorkFolder);
				OLProcess.workFolderEntryID = appWorkFolder.EntryID;
				OLProcess.workFolderStoreID = appWorkFolder.StoreID;
				App.Settings.WorkFolderEntryID = workFolderEntryID;
				App.Settings.WorkFolderStoreID = workFolderStoreID;
				App.Settings.Save();
				SimpleLogger.Log("A new work folder has been created.", "OLProcess.makeWorkFolder", SimpleLogger.LogMessageTypes.INFO);
				return appWorkFolder;
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Could not create "+App.AppName+" base folder in "+parentFolder.Name+" due to "+e.Message+".",e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				OLProcess.workFolderEntryID = "";
				OLProcess.workFolderStoreID = "";
				App.Settings.WorkFolderEntryID = "";
				App.Settings.WorkFolderStoreID = "";
				App.Settings.Save();
				return null;
			}
		}

		/// <summary>
		/// Assigning null clears and saves the stored IDs. Assigning a folder copies its IDs into
		/// the cache and the settings. If reading the IDs throws, the settings get whatever the
		/// cache held before, and the finally block saves in every case, so the null path saves
		/// twice.
		/// </summary>
		public Microsoft.Office.Interop.Outlook.MAPIFolder WorkFolder
		{
			get
			{
				return workFolder;
			}
			set
			{
				workFolder=value;
				try
				{
					if (workFolder == null)
					{
						OLProcess.workFolderEntryID = "";
						OLProcess.workFolderStoreID = "";
						App.Settings.WorkFolderEntryID = "";
						App.Settings.WorkFolderStoreID = "";
						App.Settings.Save();
					}
					else
					{
						OLProcess.workFolderEntryID = workFolder.EntryID;
						OLProcess.workFolderStoreID = workFolder.StoreID;
						App.Settings.WorkFolderEntryID = workFolderEntryID;
						App.Settings.WorkFolderStoreID = workFolderStoreID;
					}
				}
				catch(Exception e)
				{
					SimpleLogger.Log("Error setting workfolder: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					App.Settings.WorkFolderEntryID = workFolderEntryID;
					App.Settings.WorkFolderStoreID = workFolderStoreID;
				}
				finally
				{
					App.Settings.Save();
				}
			}
		}

		/// <summary>
		/// Releases the cached folder, then looks it up again by the IDs in settings, with a
		/// fallback to a name search. A miss goes through the setter, which clears the stored IDs.
		/// When App.Settings.WorkFolderEntryID is null the lookup is skipped and the field is
		/// returned as it stands.
		/// </summary>
		public Microsoft.Office.Interop.Outlook.MAPIFolder GetWorkFolder(bool UserRequest)
		{
			try
			{
				Utility.ReleaseComObjects(workFolder);
				// Obtain the work folder from the IDs stored in the settings and keep the cached IDs in sync...
				if (App.Settings.WorkFolderEntryID != null)
				{
					Outlook.MAPIFolder newWorkFolder = getWorkFolder(App.Settings.WorkFolderEntryID, App.Settings.WorkFolderStoreID);
					if (newWorkFolder == null)
					{
						WorkFolder = null;
					}
					else
					{
						// The field is set directly, so the settings are rewritten only when the
						// cached store ID differs. For example, on the first call after startup
						// the cached ID is still null, so the setter runs once and saves the IDs.
						workFolder = newWorkFolder;
						if (OLProcess.workFolderStoreID != App.Settings.WorkFolderStoreID)
						{
							WorkFolder = newWorkFolder;
						}
					}
				}

				if (workFolder == null)
				{
					// We still don't have a workfolder, which means we don't have a home folder
					SimpleLogger.Log("Home folder not found!", "OLProcess.GetWorkFolder", SimpleLogger.LogMessageTypes.ERROR);
				}
				return workFolder;
			}
			catch (ThreadAbortException)
			{
				// The runtime raises ThreadAbortException again at the end of this catch unless
				// ResetAbort was called, so the null return does not stop the abort.
				return null;
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Could not obtain base folder due to: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				WorkFolder = null;
				return null;
			}
		}

		/// <summary>
		/// Function to get Workfolder Outlook MAPIFolder by specifying it's EntryID.
		/// Falls back to searching the workfolder by name if it cannot be obtained by ID.
		/// </summary>
		/// <param name="EntryID"></param>
		/// <param name="StoreID"></param>
		/// <returns></returns>
		private Microsoft.Office.Interop.Outlook.MAPIFolder getWorkFolder(string EntryID, string StoreID)
		{
			// The ID lookup is tried only when both IDs are non-null and non-empty. Whenever it is
			// skipped or GetFolderFromID throws, the folder is searched for by name instead.
			Microsoft.Office.Interop.Outlook.MAPIFolder tempAppFolder = null;
			if (EntryID != "" && StoreID != "" && EntryID != null && StoreID != null)
			{
				try
				{
					Utility.ReleaseComObjects(tempAppFolder);
					tempAppFolder = outlook.Session.GetFolderFromID(EntryID, StoreID);
				}
				catch(Exception e)
				{
					SimpleLogger.Log("We have both folder IDs but could not obtain folder! Will try by name..."+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
				}
			}
			else
			{
				SimpleLogger.Log("Cannot get folder by ID because either EntryID or StoreID are empty.", "OLProcess.getWorkFolderByID", SimpleLogger.LogMessageTypes.INFO);
			}
			
			if (tempAppFolder == null)
			{
				tempAppFolder = getWorkFolder(App.AppName);
			}
			return tempAppFolder;
		}
		/// <summary>
		/// Function to get Workfolder Outlook MAPIFolder by searching for the application's folder name
		/// next to the Inbox. Returns null if it cannot be found.
		/// </summary>
		/// <param name="folderName"></param>
		/// <returns></returns>
		private Microsoft.Office.Interop.Outlook.MAPIFolder getWorkFolder(string folderName)
		{
			// Compares the Inbox's sibling folders with App.AppName, ignoring case, and the first
			// match wins. Only an exception clears the stored IDs. A search that finishes without
			// a match returns null and leaves them unchanged.
			Microsoft.Office.Interop.Outlook.MAPIFolder myAppFolder = null;
			SimpleLogger.Log("Getting reference to work folder by name: "+folderName+".", "OLProcess.getWorkFolder", SimpleLogger.LogMessageTypes.INFO);

			try
			{
				// With no stores in the session, the search is skipped and null is returned
				// without touching the settings.
				if (outlook.Session.Folders.Count > 0)
				{
					SimpleLogger.Log("Searching for work folder by name...", "OLProcess.getWorkFolder", SimpleLogger.LogMessageTypes.INFO);
					Outlook.MAPIFolder parent=(Outlook.MAPIFolder)outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;
					foreach (Microsoft.Office.Interop.Outlook.MAPIFolder f in parent.Folders)
					{
						if (f.Name.ToLower() == App.AppName.ToLower())
						{
							myAppFolder=f;
							SimpleLogger.Log("Workfolder found.", "OLProcess.getWorkFolder", SimpleLogger.LogMessageTypes.INFO);
							break;
						}
					}
				}
			}
			catch(Exception)
			{
				// Could not find workfolder by name. Reset the stored IDs.
				if (myAppFolder == null)
				{
					OLProcess.workFolderEntryID = "";
					OLProcess.workFolderStoreID = "";
					App.Settings.WorkFolderEntryID = "";
					App.Settings.WorkFolderStoreID = "";
					App.Settings.Save();
					SimpleLogger.Log("Could not find or create workfolder.", "OLProcess.getWorkFolder", SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			return myAppFolder;
		}
		/// <summary>
		/// Builds the full folder path of the given folder by walking up its parent folders.
		/// </summary>
		/// <param name="f"></param>
		/// <returns></returns>
		public string GetFullFolderPath(Microsoft.Office.Interop.Outlook.MAPIFolder f)
		{
			// Prepends each ancestor's name until the Parent cast fails, which happens at the top
			// of the store, where the parent is not a folder. For example, folder "Feeds" under
			// "Home" in store "Store" gives "\Store\Home\Feeds".
			string folderPath;
			Microsoft.Office.Interop.Outlook.MAPIFolder parentFolder = null;
			Microsoft.Office.Interop.Outlook.MAPIFolder currentFolder = null;
			folderPath = "\\" + f.Name;
			currentFolder = f;
			while (true)
			{
				try
				{
					parentFolder = (Microsoft.Office.Interop.Outlook.MAPIFolder)currentFolder.Parent;
					folderPath = "\\" + parentFolder.Name + folderPath;
					currentFolder = parentFolder;
				}
				catch
				{
					break;
				}
				finally
				{
					Utility.ReleaseComObjects(currentFolder);
					Utility.ReleaseComObjects(parentFolder);
				}
			}
			return folderPath;
		}
		/// <summary>
		/// Returns a PostItem outlook object instance when supplied the entryID and storeID of the post.
		/// Returns null if a post with the specified EntryID cannot be found.
		/// </summary>
		/// <param name="entryID"></param>
		/// <param name="storeID"></param>
		/// <returns></returns>
		public Microsoft.Office.Interop.Outlook.PostItem GetPostItemByID(string entryID, string storeID)
		{
			// Any failure of GetItemFromID, or an item that is not a PostItem, gives null.
			try
			{
				return outlook.Session.GetItemFromID(entryID, storeID) as Microsoft.Office.Interop.Outlook.PostItem;
			}
			catch
			{
				return null;
			}
		}
		public Microsoft.Office.Interop.Outlook.MailItem GetMailItemByID(string entryID, string storeID)
		{
			// Same as GetPostItemByID, but only a MailItem is returned. Any other item type or a
			// failed lookup gives null.
			try
			{
				return outlook.Session.GetItemFromID(entryID, storeID) as Microsoft.Office.Interop.Outlook.MailItem;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Gets the folder a feed item will be stored in by its EntryID and StoreID.
		/// </summary>
		/// <param name="FolderEntryID"></param>
		/// <param name="FolderStoreID"></param>
		/// <returns></returns>
		public Microsoft.Office.Interop.Outlook.MAPIFolder GetFeedFolderByID(string FolderEntryID, string FolderStoreID)
		{
			// Empty IDs return null before any COM call. Null IDs pass these checks, make
			// GetFolderFromID throw, and are logged at INFO level, which also gives null.
			Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder= null;
			if (FolderEntryID == "") return null;
			if (FolderStoreID == "") return null;
			try
			{
				lock(padlock)
				{
					tempFolder=outlook.Session.GetFolderFromID(FolderEntryID, FolderStoreID);
				}
			}
			catch (Exception)
			{
				SimpleLogger.Log("Couldn't obtain feed folder with EntryID="+FolderEntryID+" and StoreID="+FolderStoreID, "OLProcess.GetFeedFolderByID", SimpleLogger.LogMessageTypes.INFO);
			}
			return tempFolder;
		}
		public Microsoft.Office.Interop.Outlook.MAPIFolder GetFeedFolder(string strFoldername, string category)
		{
			SimpleLogger.Log("Getting feed folder by searching for it by name...", "OLProcess.GetFeedFolder", almeRix.Util.SimpleLogger.LogMessageTypes.INFO);

			// Searches case-insensitively, first for the category folder under the home folder and
			// then for the feed folder under it. For example, category "news" and name "Tech"
			// match "NEWS"\"tech". If no category folder matches, "Tech" is looked for directly
			// under the home folder.
			Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder=null;

			/// When GetFeedFolder is called, we definitely need a valid reference to work folder.
			/// So we call GetWorkFolder if we don't have one yet.

			if (workFolder == null)
				workFolder = GetWorkFolder(false);
			// Even after a fresh lookup there may be no home folder, and then there is nothing to
			// search.
			if (workFolder == null)
				return null;

			// Check category...
			Microsoft.Office.Interop.Outlook.MAPIFolder folder=null;
			if ((category != null) && (category != ""))
			{
				try
				{
					foreach (Microsoft.Office.Interop.Outlook.MAPIFolder f in workFolder.Folders)
					{
						if (f.Name.ToUpper() == category.ToUpper())
						{
							folder=f;
							break;
						}
					}
				}
				catch(Exception){}
			}
			// A missing, empty or unmatched category falls back to searching the home folder
			// itself.
			if (folder == null)
				folder=workFolder;

			try
			{
				// A null strFoldername makes ToUpper throw, which the empty catch absorbs, so the
				// method returns null.
				foreach (Microsoft.Office.Interop.Outlook.MAPIFolder f in folder.Folders)
				{
					if (f.Name.ToUpper() == strFoldername.ToUpper())
					{
						tempFolder = f;
						break;
					}
				}
			}
			catch(Exception){}
			return tempFolder;
		}
		/*
		* This function makes a folder identified by name in the given parent folder, or in the App folder
		* if no parent is given. This folder is used a store for feed entries pertaining to a given subscription.
		* @param string name The display name of the folder.
		* @param Microsoft.Office.Interop.Outlook.MAPIFolder ParentFolder The folder to create the new folder in.
		* @return Microsoft.Office.Interop.Outlook.MAPIFolder reference to the new folder.	 
		*/
		public Microsoft.Office.Interop.Outlook.MAPIFolder MakeFeedFolder(string name, bool UpdateSubscribedFeedsXML, Microsoft.Office.Interop.Outlook.MAPIFolder ParentFolder)
		{
			// The local workFolder hides the static field. A null ParentFolder means the home
			// folder from GetWorkFolder. If that is null too, Folders.Add fails and is rethrown
			// with the resource message "ErrorCreateFolder". A failure while applying the view is
			// only logged, and the new folder is still returned.
			object missing = System.Reflection.Missing.Value;
			Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder = null;
			Microsoft.Office.Interop.Outlook.MAPIFolder workFolder=null;
			if (ParentFolder == null)
			{
				workFolder = GetWorkFolder(false);
			}
			else
				workFolder = ParentFolder;
			try
			{
				tempFolder = workFolder.Folders.Add(name, missing);
			}
			catch(Exception e)
			{
				throw new Exception(String.Format(App.GetResourceExceptionString("ErrorCreateFolder"),(e.Message)));
			}
			try
			{
				SetDefaultIVNView(tempFolder);
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error while creating feed folder: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return tempFolder;
		}
		public Microsoft.Office.Interop.Outlook.MAPIFolder PickFolder()
		{
			// Shows Outlook's folder picker and blocks until the user chooses. Cancelling returns
			// null.
			return (outlook.Session.PickFolder());
		}

		/// <summary>
		/// Determines if folder is suitable for feed destination, based on contents of folder.
		/// </summary>
		/// <param name="theFolder"></param>
		/// <returns></returns>
		public bool IsValidFolder(Microsoft.Office.Interop.Outlook.MAPIFolder theFolder)
		{
			// Rejects null and the default Inbox, Deleted Items, Outbox and Sent Items, compared
			// by EntryID. Of the rest, only folders whose default item type is mail or post pass.
			// For example, a Calendar folder fails on its item type. Any COM error gives false.
			try
			{
				if (theFolder == null)
					return false;
				if (theFolder.EntryID != outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).EntryID)
					if (theFolder.EntryID != outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems).EntryID)
						if (theFolder.EntryID != outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderOutbox).EntryID)
							if (theFolder.EntryID != outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail).EntryID)
								if ((theFolder.DefaultItemType == Outlook.OlItemType.olMailItem) || 
									(theFolder.DefaultItemType == Outlook.OlItemType.olPostItem))
								{
									return true;
								}
				return false;
			}
			catch (Exception )
			{
				return false;
			}
		}

		internal bool isPSTRoot(Microsoft.Office.Interop.Outlook.MAPIFolder folder)
		{
			// Walks Parent until the cast fails, which leaves root at the topmost folder reached.
			// The folder is a store root only when that topmost folder is the folder itself, that
			// is when its very first Parent is not a folder.
			if (folder == null)
				return false;
			Microsoft.Office.Interop.Outlook.MAPIFolder root=null;
			try
			{
				root=folder;
				while (true)
					root=(Microsoft.Office.Interop.Outlook.MAPIFolder)root.Parent;
			}
			catch{};
			if (root != null)
				if (root.EntryID == folder.EntryID)
					return true;
			return false;
		}

		public void StartWorking()
		{
			almeRix.Util.Network.IsConnectedToInternet();
			// Raises the StartingScheduler state unless the schedule is already active, so
			// repeated calls do not raise it again.
			if (App.ActivityState != iVnActivityState.ScheduleActive)
				App.OnActivityStateChanged(iVnActivityState.StartingScheduler);

			try
			{
                // The WorkProcess is created once and reused. A new monitor thread is started only
                // when none exists or the old one has ended, so a second click cannot start two
                // monitors.
                if (workProcess == null)
                    workProcess = new WorkProcess(this);

                // Start feeds processing background thread...
                if ((feedstasksBackgroundThread == null) || (feedstasksBackgroundThread != null && !feedstasksBackgroundThread.IsAlive))
                {
                    feedstasksBackgroundThread = new System.Threading.Thread(new System.Threading.ThreadStart(workProcess.RunFeedProcessMonitor));
                    feedstasksBackgroundThread.ApartmentState = System.Threading.ApartmentState.STA;
                    // A background thread does not keep the process alive, so Outlook can exit
                    // even while the monitor loop is running.
                    feedstasksBackgroundThread.IsBackground = true;
                    feedstasksBackgroundThread.Name = "FeedProcess";

                    feedstasksBackgroundThread.Start();
                    // Sleep(0) gives up the rest of the time slice, so the new thread can be
                    // scheduled.
                    Thread.Sleep(0);
                }
                // Start monitoring the feeds processing...
                // We call this method every time StartWorking is called, because it resets the start/stop variables.
                workProcess.SetStartFeedProcessMonitor();
            }
			catch(Exception e)
			{
				SimpleLogger.Log("Error in OLProcess.StartWorking: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		/// <summary>
		/// Only signals the monitor loop and does not abort its thread. When workProcess is null,
		/// the NullReferenceException is swallowed.
		/// </summary>
		public void StopWorking()
		{
			try
			{
				workProcess.SetStopFeedProcessMonitor();
			} 
			catch(Exception){}
		}

		/// <summary>
		/// Each call starts a new STA background thread at BelowNormal priority running
		/// RunBackgroundProcess, on the WorkProcess it shares with the feed monitor.
		/// </summary>
		internal void StartBackgroundProcess()
		{
			try
			{
				if (workProcess == null)
					workProcess = new WorkProcess(this);
				// Create background processing process...
				tasksBackgroundThread = new System.Threading.Thread(new System.Threading.ThreadStart(workProcess.RunBackgroundProcess));
				tasksBackgroundThread.ApartmentState = System.Threading.ApartmentState.STA;
				tasksBackgroundThread.IsBackground = true;
				tasksBackgroundThread.Name = "BackgroundProcess";
				tasksBackgroundThread.Priority = ThreadPriority.BelowNormal;

				tasksBackgroundThread.Start();
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error in OLProcess.Initialize: Could not start background process due to: "+e.Message, "OLProcess.initialize", almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/*
		* Hides the toolbar by setting toolbarComponent visibility to false.
		*/
		internal void HideCommandBar()
		{
			// A COMException while reaching the toolbar means the explorer is gone, and the method
			// returns at once. Any other failure leaves component null, so nothing is hidden. The
			// finally block releases whatever was obtained on every path.
			Microsoft.Office.Interop.Outlook.Explorer exp=null;
			Microsoft.Office.Core.CommandBar component=null;
			try
			{
				try
				{
					exp = outlook.ActiveExplorer();
					component = exp.CommandBars[App.AppName];
				}
				catch (System.Runtime.InteropServices.COMException)
				{	// Outlook window is gone... Explorer object is invalid.
					return;
				}
				catch (Exception) 
				{}
				if (component != null)
					component.Visible = false;
			}
			catch(Exception)
			{}
			finally
			{
				Utility.ReleaseComObjects(component);
				Utility.ReleaseComObjects(exp);
			}
		}

		internal void ResetBlogButtons()
		{
			// Goes through the static wrapper, which CleanUp sets to null.
			explorersWrapper.ResetPublishingButtons();
		}

		internal bool Cancel()
		{
			// Returns true only when App.Borked is set. Before that, App.Frogger at 25 or above
			// shows the corp dialog. An exception from either is logged and gives false.
			try
			{
				if (App.Frogger >= 25)
				{
					Activation.DisplayCorpDialog(false, false);
				}
				if (App.Borked)
				{
					return true;
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error displaying corp dialog: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

            return false;
		}


		/// <summary>
		/// Command Event Handlers...
		/// </summary>
		/// <param name="Ctrl"></param>
		/// <param name="CancelDefault"></param>
		internal void btnSearchOnline_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			ManageSubscriptionsSMART();
		}
		
		internal void btnRefresh_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
            // With offline auto-detection on, WorkOffline is set from Outlook's own online state
            // before anything else happens.
            if (App.Settings.AutoDetectOffline)
				App.Settings.WorkOffline = !(App.OutlookProcess.IsOutlookOnline());
            almeRix.Util.SimpleLogger.Log("Refresh button clicked","OLProcess.btnRefresh_Click", almeRix.Util.SimpleLogger.LogMessageTypes.INFO);
			try
			{
				// While the schedule is active, this button asks to stop it instead of refreshing.
				// Either answer returns without starting a refresh.
				if (App.ActivityState == iVnActivityState.ScheduleActive)
				{
					string message = String.Format(App.GetResourceString("MsgBoxStopScheduler"), Environment.NewLine);
					DialogResult ok = MessageBox.Show(message, "almeRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (ok == DialogResult.Yes)
					{
						App.StopProcessingFeeds=true;
						Thread.Sleep(0);
						App.OnActivityStateChanged(iVnActivityState.StoppingScheduler);
						this.StopWorking();						
					}
					return;
				}
			}
			catch(ThreadAbortException)
			{
				// ResetAbort cancels the pending abort, so the handler returns normally instead of
				// ending the calling thread.
				Thread.ResetAbort();
				return;
			}
			catch(Exception)
			{}
			finally
			{
				// Runs on every path through the try above, including the early returns, so Ctrl
				// is always released.
				Utility.ReleaseComObjects(Ctrl);
			}

			// The home folder is looked up again before a refresh, in case it was moved or
			// recreated.
			GetWorkFolder(false);
			try
			{
				App.StartCheckingFeedsDelay=0;
				this.refreshFeeds();
			}
			catch(Exception ex2)
			{
				SimpleLogger.Log("Error in btnRefresh_Click, error in refreshFeeds(): "+ex2.Message, ex2.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal void btnPreferences_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				// Goes through App.OutlookProcess rather than this instance, with no parent form
				// and no tab name.
				App.OutlookProcess.ShowPreferences(null, null);
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not show preferences dialog: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal void btnAbout_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			this.ShowAbout();
			Utility.ReleaseComObjects(Ctrl);
		}
		
		internal void btnHome_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			NavigateHome();
			Utility.ReleaseComObjects(Ctrl);
		}

		internal void btnConfigFeeds_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				// The selection may give a null title, which is passed to the feed manager
				// unchanged.
				this.ShowFeedManager2(this.feedTitleFromCurrentSelection());
			}
			catch{}
			finally
			{
				Utility.ReleaseComObjects(Ctrl);
			}
		}

		internal void btnCheckNow_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				RefreshAllFeeds();
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not reset schedule due to: "+ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal void btnSubscribeFeed_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				quickSubscribe();
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not subscribe: "+ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		private void refreshFeeds()
		{
			try
			{
				// With no subscriptions, offers to open the subscription dialog. Count is checked
				// again afterwards, so feeds added in that modal dialog start processing at once.
				// For example, answering Yes and adding one feed makes the second check see 1 and
				// call StartWorking.
				if (App.MySubscriptions.Count() == 0)
				{
					string message=App.GetResourceString("MsgBoxSubscribeNow");
					DialogResult result=MessageBox.Show(message, "Feed subscriptions not found", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if(result==DialogResult.Yes)
					{
						ManageSubscriptionsSMART();
					}
				}
				if (App.MySubscriptions.Count() != 0)
				{
					StartWorking();
				}
			}
			catch(ThreadAbortException tex)
			{
				SimpleLogger.Log("Aborting thread: "+tex.Message, tex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.INFO);
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Couldn't refresh feeds due to: " + e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal void RefreshAllFeeds()
		{
			try
			{
				// With auto-detection on, the user must confirm. Answering No aborts the refresh,
				// and answering Yes turns auto-detection off in settings so later checks run even
				// while offline.
				if (App.Settings.AutoDetectOffline)
				{
					string message = String.Format(App.GetResourceString("MsgBoxAutoDetectOffline"), Environment.NewLine);
					if (DialogResult.No == MessageBox.Show(message, "almeRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						return ;
					// Clear check when online auto detect flag to override checking when online...
					App.Settings.AutoDetectOffline = false;
				}
				App.Settings.WorkOffline=false;
				refreshFeeds();
				// The delay is zeroed after refreshFeeds here, and before it in btnRefresh_Click.
				App.StartCheckingFeedsDelay=0;
				if (this.feedProcessorGlobal != null)
				{
					// The queue is filled only when a FeedProcessor has been assigned through
					// FeedProcessorGlobal.
					this.feedProcessorGlobal.FillQueueWithAllFeeds();
				}
            }
			catch(ThreadAbortException)
			{}
			catch(Exception e)
			{
				SimpleLogger.Log("Couldn't refresh all feeds due to: " + e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}


		public void NavigateHome()
		{
			Microsoft.Office.Interop.Outlook.MAPIFolder f=null;
			try
			{
				// GetWorkFolder stores its result in the static field, which the explorer is then
				// pointed at. The local f serves only as the null check.
				if (workFolder == null)
				{
					f=GetWorkFolder(false);
					if (f == null)
						return ;
				}
				Microsoft.Office.Interop.Outlook.Explorer exp = null;
				// A null explorer makes the next line throw, which is logged by the catch below.
				exp = OLProcess.GetActiveExplorer();
				exp.CurrentFolder=workFolder;
				exp.Activate();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: Could not navigate to work folder due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				f=null;
			}
		}
		public void NavigateFeedFolder(Feed f)
		{
			Microsoft.Office.Interop.Outlook.MAPIFolder tempFolder = null;
			try
			{
				// The feed's stored EntryID and StoreID locate the folder. The folder is released
				// after the explorer has been switched to it.
				tempFolder = GetFeedFolderByID(f.EntryID, f.StoreID);
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Navigate to feed folder failed due to: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			if (tempFolder != null)
			{
				Microsoft.Office.Interop.Outlook.Explorer exp = GetActiveExplorer();
				exp.CurrentFolder = tempFolder;
				exp.Activate();
			}
			Utility.ReleaseComObjects(tempFolder);
		}

		public void ManageSubscriptionsSMART()
		{
			// Checks the App.bork and App.Frogger flags before the dialog opens.
			if (App.bork || App.Frogger >= 25)
				Activation.DisplayCorpDialog(false, false);
			try
			{
				// AddFeeds is a single shared instance. If it is already showing modally it is
				// only brought forward. Otherwise ShowDialog blocks until it closes and the
				// instance is destroyed, so the next call builds a fresh one.
				AddFeeds frm = AddFeeds.Instance;
				if (frm.Modal)
				{
					frm.Show();
					frm.BringToFront();
					frm.Activate();
				}
				else
				{
					try
					{
						frm.ShowDialog();
						AddFeeds.DestroyInstance();
					}
					catch (ThreadAbortException)
					{
						Thread.ResetAbort();
					}
					catch{}
				}
			}
			catch{}
		}
		
		private string feedTitleFromCurrentSelection()
		{
			
			try
			{
				// In separate-folder mode the feed title is the current folder's name. Otherwise
				// it is the "Feed" user property of the first selected item. Selection is 1-based,
				// and an empty selection throws, which gives null.
				if (App.Settings.ItemsInSeparateFolders)
				{
					return outlook.ActiveExplorer().CurrentFolder.Name;
				}
				else
				{
					object Sel=outlook.ActiveExplorer().Selection[1];
					if ((Sel != null) && (Sel is PostItem))
					{
						PostItem p = (PostItem)Sel;
						return Convert.ToString(p.UserProperties["Feed"].Value);
					}
				}
			}
			catch{}
			return null;
		}

		public void ShowAbout()
		{
			try
			{
				// A live about thread only has its dialog shown and raised. Otherwise any ended or
				// stuck thread is aborted and joined for 100 ms, and a new STA background thread
				// is started.
				if ((this.AboutThread != null) && (this.AboutThread.IsAlive))
				{
					if (this.aboutDialog != null)
					{
						this.aboutDialog.Show();
						this.aboutDialog.BringToFront();
						this.aboutDialog.Activate();
						if (this.feedSettings != null)
							this.aboutDialog.Parent = this.feedSettings;
					}
				}
				else
				{
					if (this.AboutThread != null)
					{
						this.AboutThread.Abort();
						this.AboutThread.Join(100);
					}
					this.AboutThread = new Thread(new ThreadStart(this.RunAboutOnSeparateThread));
					this.AboutThread.ApartmentState = ApartmentState.STA;
					this.AboutThread.IsBackground = true;
					this.AboutThread.Priority = ThreadPriority.Normal;
					this.AboutThread.Name = "Feed Settings Dialog";
					this.AboutThread.Start();
				}
			}
			catch{}
		}

		private void RunAboutOnSeparateThread()
		{
			// The thread culture is set first, so the resource strings read on this thread use it.
			App.SetCurrentCultureForThread();
			try
			{
				aboutDialog = new almeRix.UI.About();
				// The SoftwareBuild resource is a format string that receives the executing
				// assembly's version.
				aboutDialog.lblVersion.Text = String.Format(App.GetResourceString("SoftwareBuild"), System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
				// ShowDialog blocks this thread until the user closes the dialog, so the thread
				// lives exactly as long as the window.
				aboutDialog.ShowDialog();
				aboutDialog.Close();
				aboutDialog.Dispose();
				aboutDialog=null;
			}
			catch (ThreadAbortException)
			{
				// ResetAbort lets the finally block close and dispose the dialog when CleanUp or
				// ShowAbout aborts the thread.
				Thread.ResetAbort();
			}
			catch {}
			finally
			{
				if (aboutDialog != null)
				{
					aboutDialog.Close();
					aboutDialog.Dispose();
					aboutDialog=null;
				}
			}
		}

		/// <summary>
		/// Called when user clicks a header in the balloon tip.
		/// </summary>
		/// <param name="balloonItem"></param>
		public void ClickBalloon(string balloonItem)
		{
			string entryID = null;
			string storeID = null;
			try
			{
				// The balloon item is "entryID#storeID", split at the first '#'. For example,
				// "AB12#CD34" gives "AB12" and "CD34". With no '#', IndexOf returns -1, Substring
				// throws, and the error is logged.
				int seppos = balloonItem.IndexOf("#");
				entryID = balloonItem.Substring(0, seppos);
				storeID = balloonItem.Substring(seppos + 1);

				//	fetch the item based on entryID and storeID
				Microsoft.Office.Interop.Outlook.PostItem item = null;
				try
				{
					item = outlook.Session.GetItemFromID(entryID, storeID) as Microsoft.Office.Interop.Outlook.PostItem;
				}
				catch (Exception){}
				if (item != null)
				{
					// Display(false) opens the item without blocking, so it can be released right
					// away.
					item.Display(false);
					Util.Utility.ReleaseComObjects(item);
					item = null;
				}
			}
			catch(Exception e2)
			{
				SimpleLogger.Log("Balloon was clicked but Couldn't display item with entryID="+entryID+": "+e2.Message, e2.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal void SendLogByMail(string to, string subject)
		{
			try
			{
				// The paths are joined by plain concatenation, so AppFolderRoot and AppFolderPath
				// must end with a separator. Only files that exist are attached.
				string logPath=App.Settings.AppFolderRoot + "log.txt";
				string settingsPath = App.Settings.AppFolderPath + "appsettings.xml";
				string logBackupPath=App.Settings.AppFolderRoot + "log_backup.txt";
				String body="Error log attached.";
				object missing = System.Reflection.Missing.Value;
				Microsoft.Office.Interop.Outlook.MailItem ei = (Microsoft.Office.Interop.Outlook.MailItem)outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
				ei.To=to;
				ei.Subject=subject;
				ei.Body=body;
				ei.BodyFormat=OlBodyFormat.olFormatPlain;
				if(File.Exists(logPath))
				{
					ei.Attachments.Add(logPath, Outlook.OlAttachmentType.olByValue, missing, "log.txt");
				}
				if(File.Exists(logBackupPath))
				{
					ei.Attachments.Add(logBackupPath, Outlook.OlAttachmentType.olByValue, missing, "log_backup.txt");
				}
				if(File.Exists(settingsPath))
				{
					ei.Attachments.Add(settingsPath, Outlook.OlAttachmentType.olByValue, missing, "appsettings.xml");
				}
				// The message is only displayed for the user to send, not sent automatically.
				ei.Display(null);
				Util.Utility.ReleaseComObjects(ei);
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error sending error log due to: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		public void ShowFeedManager2(string feedTitle)
		{
			try
			{
				Cursor.Current=Cursors.WaitCursor;

				MainUI tempFeedRef;
				// Check-then-create happens under padlock, so two quick calls cannot both start a
				// feed window thread.
				lock (this.padlock)
				{
					// First test if our feed window thread is running and the feed window is not disposed. If so, bring it to focus.
					if ((this.FeedSettingsThread != null) && (this.FeedSettingsThread.IsAlive) && (this.feedSettings != null) && !this.feedSettings.IsDisposed)
					{
						// Feed window thread is alive. Check if feedSettings != null.
						if (this.feedSettings != null)
						{
							try
							{
								// Now check if it's visible and if it isn't, set it to visible and bring it to the front...
								if (this.feedSettings.WindowState == FormWindowState.Minimized) this.feedSettings.WindowState=FormWindowState.Normal;
								if (!this.feedSettings.Visible)
									this.feedSettings.Show();
								this.feedSettings.BringToFront();
								// SelectFeed is given the title, which may be null, and the other
								// two arguments are null.
								this.feedSettings.SelectFeed(null, feedTitle, null);
							}
							catch (ThreadAbortException)
							{
							}
							catch (Exception ex)
							{
								SimpleLogger.Log("Couldn't show feed window on already existing thread due to: " + ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
							}
						}
					}
					else
					{
						// Feed window thread isn't running, so we create it and show the feed window in it.
						try
						{
							if (this.FeedSettingsThread != null)
							{
								// A leftover thread whose window was disposed is aborted and given
								// up to five seconds to end before a new one is made.
								this.FeedSettingsThread.Abort();
								this.FeedSettingsThread.Join(5000);
							}
							tempFeedRef=null;
							// Whatever the FeedWindow constructor writes to the ref argument
							// becomes feedSettings. It is stored before the thread starts, so
							// later calls and HandleFeedUpdatedEvents can see it.
							this.feedWindow=new FeedWindow(feedTitle, ref tempFeedRef);
							this.feedSettings=tempFeedRef;
							this.FeedSettingsThread = new Thread(new ThreadStart(this.feedWindow.Start));
							this.FeedSettingsThread.ApartmentState = ApartmentState.STA;
							this.FeedSettingsThread.IsBackground = true;
							this.FeedSettingsThread.Priority = ThreadPriority.Normal;
							this.FeedSettingsThread.Name = "Feed Settings Dialog";
							this.FeedSettingsThread.Start();
						}
						catch (ThreadAbortException)
						{ }
						catch (Exception ex)
						{
							SimpleLogger.Log("Couldn't create thread to show feed window due to: " + ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
						}
					}
				}
				Cursor.Current=Cursors.Default;
			}
			catch
			{}
		}

		public void ShowPreferences(Form parent, string tabName)
		{
			try
			{
				Cursor.Current=Cursors.WaitCursor;

				almeRix.UI.Options.Options tempOptionsRef;
				lock (this.padlock)
				{
					// First test if our options window thread is running and options window is not disposed. If so, bring it to focus.
					if ((this.optionsDialogThread != null) && (this.optionsDialogThread.IsAlive) && !this.optionsDialog.IsDisposed)
					{
						// Options thread is alive. Check if optionsDialog != null.
						if (this.optionsDialog != null)
						{
							try
							{
								// Now check if it's minimized and if it is, restore it and bring it to the front...
								if (this.optionsDialog.WindowState == FormWindowState.Minimized) this.optionsDialog.WindowState=FormWindowState.Normal;
								this.optionsDialog.Show();
								this.optionsDialog.BringToFront();
							}
							catch (ThreadAbortException)
							{
							}
							catch (Exception ex)
							{
								SimpleLogger.Log("Couldn't show preferences window on already existing thread due to: " + ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
							}
						}
					}
					else
					{
						// Options thread isn't running, so we create it and show the options window in it.
						try
						{
							if (this.optionsDialogThread != null)
							{
								this.optionsDialogThread.Abort();
								this.optionsDialogThread.Join(5000);
							}
							try
							{
								// Any earlier dialog is closed and dropped before a new
								// PreferencesWindow is built. A failure here is ignored.
								this.optionsDialog.Close();
								this.optionsDialog=null;
							}
							catch{}

							tempOptionsRef=null;
							// The parent form and tab name go to PreferencesWindow, and the dialog
							// it hands back through the ref argument is stored before the STA
							// thread starts.
							this.prefs=new PreferencesWindow(parent, tabName, ref tempOptionsRef);
							this.optionsDialog=tempOptionsRef;
                            this.optionsDialogThread = new Thread(new ThreadStart(this.prefs.Start));
                            this.optionsDialogThread.ApartmentState = ApartmentState.STA;
                            this.optionsDialogThread.IsBackground = true;
                            this.optionsDialogThread.Priority = ThreadPriority.Normal;
                            this.optionsDialogThread.Name = "Preferences Settings Dialog";
                            this.optionsDialogThread.Start();
						}
						catch (ThreadAbortException)
						{ }
						catch (Exception ex)
						{
							SimpleLogger.Log("Couldn't create thread to show preferences window due to: " + ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
						}
					}
				}
				Cursor.Current=Cursors.Default;
			}
			catch
			{}
		}

		internal void QuickSubscribe(string url)
		{
			try
			{
				// The dialog is prefilled with url and shown in the taskbar. Only an OK result
				// subscribes, using the title, address, category, credentials, authentication mode
				// and target folder IDs entered in the form.
				almeRix.UI.AddURL frm = new almeRix.UI.AddURL(url);
				frm.QuickMode=true;
				frm.IEInitiated=true;
				frm.ShowInTaskbar = true;
				DialogResult result = frm.ShowDialog();
				if(result == DialogResult.OK)
				{
					try
					{
						string title = frm.txtTitle.Text;
						SubscriptionMgr.SubscribeFeedSMART(title, frm.txtSearchManual.Text, frm.txtCategory.Text, frm.UserName, frm.Password, frm.AuthenticationMode, frm.FeedFolderEntryID, frm.FeedFolderStoreID);
					}
					catch(Exception e)
					{
						SimpleLogger.Log("Error while subscribing to feed (Quick Mode) due to: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
					}
				}
			}
			catch(ThreadInterruptedException tiex)
			{
				SimpleLogger.Log("Aborting thread: "+tiex.Message, tiex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.INFO);
			}
			catch(ThreadAbortException)
			{
				Thread.ResetAbort();
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not subscribe due to: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		private void quickSubscribe()
		{
			try
			{
				if (App.bork || App.Frogger >= 25)
					Activation.DisplayCorpDialog(false, false);

				almeRix.UI.AddURL frm = null;
				// Unlike QuickSubscribe, this starts with no URL and checks App.bork and
				// App.Frogger first. A subscription failure is logged, and any other exception is
				// swallowed.
				frm = new almeRix.UI.AddURL((string)null);
				frm.QuickMode = true;
				DialogResult result = frm.ShowDialog();
				if(result == DialogResult.OK)
				{
					try
					{
						string title = frm.txtTitle.Text;
						SubscriptionMgr.SubscribeFeedSMART(title, frm.txtSearchManual.Text, frm.txtCategory.Text, frm.UserName, frm.Password, frm.AuthenticationMode, frm.FeedFolderEntryID, frm.FeedFolderStoreID);
                    }
					catch(Exception e)
					{
						SimpleLogger.Log("Error while subscribing to feed (Quick Mode) due to: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
					}
				}
			}
			catch(ThreadInterruptedException tiex)
			{
				SimpleLogger.Log("Aborting thread: "+tiex.Message, tiex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.INFO);
			}
			catch(ThreadAbortException)
			{
				Thread.ResetAbort();
			}
			catch{}
		}

		/// <summary>
		/// Creates a prototype post in the given folder that defines the custom fields used by feed items.
		/// </summary>
		/// <param name="olf"></param>
		private Microsoft.Office.Interop.Outlook.PostItem CreateCustomFields(Microsoft.Office.Interop.Outlook.MAPIFolder olf)
		{
			// Adds a post of class "IPM.Post.almeRix" whose four user properties are created with
			// AddToFolderFields set to true, so the folder gains those fields. Each property has
			// its own try, so one failure does not stop the rest. The post is returned even if
			// Post fails, and null is returned only when Items.Add fails.
			Microsoft.Office.Interop.Outlook.PostItem post = null;
			Object missing = System.Reflection.Missing.Value;
			try
			{
				post = (Microsoft.Office.Interop.Outlook.PostItem)olf.Items.Add(Microsoft.Office.Interop.Outlook.OlItemType.olPostItem);
				post.MessageClass="IPM.Post.almeRix";
				try
				{
					post.UserProperties.Add("Feed", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olText, true, missing).Value="FeedName";
				}
				catch(ThreadAbortException)
				{
				}
				catch(Exception e)
				{
					SimpleLogger.Log("Error setting postItem UserProperty \'Feed\' due to: "+e.Message+".", e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				}
				try
				{
					post.UserProperties.Add("PublicationDate", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olDateTime, true, missing).Value=DateTime.Now;
				}
				catch(ThreadAbortException)
				{
				}
				catch(Exception e)
				{
					SimpleLogger.Log("Error setting postItem UserProperty \'PublicationDate\' due to: "+e.Message+".", e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				}
				try
				{
					post.UserProperties.Add("Group", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olText, true, missing).Value="Category";
				}
				catch(ThreadAbortException)
				{
				}
				catch(Exception e)
				{
					SimpleLogger.Log("Error setting postItem UserProperty \'Group\' due to: "+e.Message+".", e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				}
				try
				{
					post.UserProperties.Add("Creator", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olText, true, missing).Value="Author";
				}
				catch(ThreadAbortException)
				{
				}
				catch(Exception e)
				{
					SimpleLogger.Log("Error setting postItem UserProperty \'Creator\' due to: "+e.Message+".", e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
				}
				// Placeholder subject and body, since the post exists only to define the folder
				// fields.
				post.Subject="Creating custom fields";
				post.Body="Empty";
				post.Post();
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error while creating custom fields: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
			return post;
		}


		/* This method does two things to the passed MAPIFolder.
		* It ensures default view for the folder. 
		* It ensures a custom view is created for the feed folder.
		* @param Microsoft.Office.Interop.Outlook.MAPIFolder olf the MAPIFolder to act upon.
		.*/
		public void SetDefaultIVNView(Microsoft.Office.Interop.Outlook.MAPIFolder olf)
		{
			// Posts a prototype item so the folder gains the custom fields, picks the view XML
			// file by ItemsInSeparateFolders, and applies it to a view named "almeRix". The
			// finally block fetches the prototype again by its IDs and deletes it, so only the
			// fields remain.
			string tempLib=null;
			string viewText=null;
			Microsoft.Office.Interop.Outlook.PostItem proto=null;
			string protoEntryID=null;
			string protoStoreID=null;
			try
			{
				proto=CreateCustomFields(olf);
				if (proto != null)
				{
					protoEntryID=proto.EntryID;
				}
				protoStoreID=olf.StoreID;

				if (App.Settings.ItemsInSeparateFolders)
				{
					tempLib = App.LibraryPath() + @"\ivn_view.xml";
				}
				else
				{
					tempLib = App.LibraryPath() + @"\ivn_view_single.xml";
				}

				// When the view file is missing, no view is changed, but the prototype is still
				// created and deleted.
				if (File.Exists(tempLib))
				{
					StreamReader sr = new StreamReader(tempLib, System.Text.Encoding.UTF8);
					viewText = sr.ReadToEnd();

					try
					{
						Microsoft.Office.Interop.Outlook.View iVnView=olf.Views["almeRix"];
						if (iVnView == null)
						{
							// When outlook.Version contains "10.", the view is saved for all
							// folders of this type. Otherwise it is saved for this folder only,
							// for everyone.
							if (outlook.Version.IndexOf("10.") > -1)
							{
								iVnView = olf.Views.Add("almeRix", Outlook.OlViewType.olTableView, Outlook.OlViewSaveOption.olViewSaveOptionAllFoldersOfType);
							}
							else
							{
								iVnView = olf.Views.Add("almeRix", Outlook.OlViewType.olTableView, Outlook.OlViewSaveOption.olViewSaveOptionThisFolderEveryone);
							}
						}
						iVnView.XML = viewText;
						iVnView.Save();
						iVnView.Apply();
					}
					catch (Exception)
					{
						// If the named view cannot be found, added or saved, the XML is applied to
						// the folder's current view instead, and any failure there is ignored.
						try
						{
							olf.CurrentView.XML = viewText;
							olf.CurrentView.Save();
							olf.CurrentView.Apply();
						}
						catch {}
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error setting default view due to: "+e.Message, e.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				if (protoEntryID != null && protoStoreID != null)
				{
					// The prototype is found again by its EntryID, which was read after posting,
					// and by the folder's StoreID before it is deleted.
					proto=GetPostItemByID(protoEntryID, protoStoreID);
				}
				if (proto != null)
					proto.Delete();
				Util.Utility.ReleaseComObject(proto);
			}
		}

		internal string SendCurrentViewToClipboard()
		{
			// Clipboard.SetDataObject requires an STA thread, so this must be called from one. The
			// XML is also returned to the caller.
			String xml=outlook.ActiveExplorer().CurrentFolder.CurrentView.XML;
			System.Windows.Forms.Clipboard.SetDataObject(xml);
			return xml;
		}

		internal void HandleFeedUpdatedEvents(object sender, FeedUpdatedEventArgs e)
		{
			// This event gets fired to us because we subscribed to the FeedUpdatedEvent on the feedProcessor.
			try
			{
				// CALL TO USER INTERFACE
				if ((this.feedSettings != null) && (!this.feedSettings.Disposing))
				{
					this.feedSettings.ProcessFeedUpdatedEvent(sender, e); 
				}
			}
			catch(Exception){}
		}

		internal bool IsExplorerActive()
		{
			//	This class method just verifies whether we currently have an explorer active.
			try
			{
				// Any COM failure, such as Outlook closing its windows, counts as no active
				// explorer.
				if (outlook.ActiveExplorer() != null) return true;
				return false;
			}
			catch(Exception)
			{
				return false;
			}
		}

		internal void MakeSmallButtons()
		{
			explorersWrapper.MakeSmallButtons();
		}

		internal void MakeLargeButtons()
		{
			explorersWrapper.MakeLargeButtons();
		}

		internal bool IsOutlookOnline()
		{
			try
			{
				// Reports offline while quitting, without an Application or Session, when Outlook
				// is offline, or on any error. For example, Session.Offline being true gives
				// false.
				if (App.Quitting) return false;
				if (OLProcess.outlook == null) return false;
				if (OLProcess.outlook.Session==null) return false;
				return (!(OLProcess.outlook.Session.Offline));
			}
			catch(NullReferenceException)
			{
				// Outlook application crashed and hence couldn't obtain session object (NULL).
				return false;
			}
			catch(System.Threading.ThreadAbortException)
			{
				return false;
			}
			catch(Exception)
			{ }
			return false;
		}

		internal string GetDefaultEmailAddress()
		{
			Microsoft.Office.Interop.Outlook.NameSpace oNS=null;

			try
			{	
				// Returns the Name of the current user's address entry, which is the display name,
				// or null on failure. The namespace is released in the finally block after the
				// name has been read.
				oNS = outlook.GetNamespace("MAPI");
				return oNS.CurrentUser.AddressEntry.Name;
			}
			catch(Exception){}
			finally
			{
				Utility.ReleaseComObject(oNS);
			}
			return null;
		}


	}
}
