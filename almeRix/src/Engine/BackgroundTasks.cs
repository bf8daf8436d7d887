/*
 * Deletes old feed items from Outlook folders on the worker thread started by BackgroundProcess.
 * CleanupItems4 either visits each feed's own folder through CleanupSingleFolderFiltered, which
 * asks Outlook for items older than a cutoff with Items.Restrict, or scans every item of the
 * single work folder through CleanupSingleFolder, which tests each one with mustItemBeCleaned.
 * Both take the cutoff from the OlderThanNumber and OlderThanUnit settings, skip items whose feed
 * has DontCleanupItems, and call StopCleanup before each item so that settings changes, the
 * schedule window, Stop and App.Quitting end the work early. COM wrappers are released after every
 * item. DeleteReadItems separately deletes read items from every feed folder.
 */
using System;
using System.Collections;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;

using almeRix.Util;
using almeRix.Feeds.Subscriptions;

namespace almeRix.Engine
{
	internal class BackgroundTasks
	{
        /// <summary>
        /// Static, so it is shared by all instances: Stop affects a running worker, and
        /// constructing any new instance resets it to false for all of them.
        /// </summary>
        private static bool stopping = false;
		
		internal BackgroundTasks()
		{
			stopping = false;
		}

        internal static void Stop()
        {
            stopping = true;
        }

        /// <summary>
        /// Pairs an entry ID with a store ID, the two values internalCleanup passes to
        /// GetPostItemByID to locate a single item.
        /// </summary>
        class OutlookItem
		{
			public string entryID = null;
			public string storeID = null;

			public OutlookItem(string eid, string sid)
			{
				entryID = eid;
				storeID = sid;
			}
		}

		/// <summary>
		/// Entry point of the worker thread. It sets the thread culture first, which also decides
		/// how the date in the Restrict filter is formatted, then picks the per-feed or work-folder
		/// path from ItemsInSeparateFolders.
		/// </summary>
		public void CleanupItems4()
		{
			App.SetCurrentCultureForThread();
			Stack itemsToCleanup;
			try
			{
                itemsToCleanup = new Stack();
                SimpleLogger.Log("Starting Background Task: Cleanup Items", "BackgroundTasks.CleanupItems2", SimpleLogger.LogMessageTypes.INFO);
				if (App.Settings.ItemsInSeparateFolders == true)
				{
                    Outlook.MAPIFolder feedFolder;
                    ArrayList feeds = App.MySubscriptions.GetFeedsCopy();
                    for (int i = 0; i < feeds.Count; i++)
                    {
                        // Stopping between feeds breaks out of the loop so the end message is
                        // still logged; stopping inside the try below returns without it.
                        if (StopCleanup())
                        {
                            break;
                        }
                        // The 100 ms pause before each feed adds up: 300 feeds spend 30 seconds in
                        // these pauses alone.
                        Thread.Sleep(100);
                        Feed f = (Feed)feeds[i];

                        if (f.DontCleanupItems == true)
                        {
                            continue;
                        }
                        // Any exception for a single feed is swallowed so the remaining feeds are
                        // still processed.
                        try
						{
                            if (StopCleanup())
                            {
                                return;
                            }
                            feedFolder = App.OutlookProcess.GetFeedFolderByID(f.EntryID, f.StoreID);
                            CleanupSingleFolderFiltered(feedFolder);
                            if (StopCleanup())
                            {
                                return;
                            }
                            Utility.ReleaseComObjects(feedFolder);
                            feedFolder = null;
                        }
						catch (Exception)
						{
						}
					}
				}
				else
				{
					// Every item of the work folder is examined here; which feed an item belongs
					// to is read per item from its Feed property.
					Outlook.MAPIFolder wf = App.OutlookProcess.WorkFolder;
					CleanupSingleFolder(wf);
					wf = null;
				}

                SimpleLogger.Log("Ending Background Task: Cleanup Items", "BackgroundTasks.CleanupItems2", SimpleLogger.LogMessageTypes.INFO);
				return;
			}
			catch (ThreadInterruptedException tie)
			{
				SimpleLogger.Log("Interrupting thread: " + tie.Message, tie.StackTrace, SimpleLogger.LogMessageTypes.INFO);
				return;
			}
			catch (ThreadAbortException)
			{
                return;
            }
			catch (Exception ex)
			{
				SimpleLogger.Log("Error during cleanup: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                // Force a GC
                GC.Collect();
                GC.WaitForPendingFinalizers();
			}
		}

        // Kind of optimized in large mailboxes
        private void CleanupSingleFolder(Outlook.MAPIFolder feedFolder)
        {
            // Walks from Count down to 1 because Outlook Items are 1-based and deleting an item
            // shifts the indexes after it; going backwards means a deletion never makes the loop
            // skip an item.
            Outlook.Items fItems = feedFolder.Items;
            Outlook.PostItem p = null;
            string feed = null;
            Feed f = null;
            object o = null;

            try
            {
                try
                {
                    for (int localIndex = fItems.Count; localIndex > 0; localIndex--)
                    {
                        try
                        {
                            if (this.StopCleanup())
                            {
                                break;
                            }

                            o = fItems[localIndex];
                            try
                            {
                                // Items that are not PostItems fail this cast and are skipped; the
                                // finally still releases the wrapper held in o.
                                p = (Outlook.PostItem)o;
                            }
                            catch
                            {
                                continue;
                            }
                            // An item without a Feed user property throws here and is skipped by
                            // the catch. A title with no matching feed (f null) does not protect
                            // the item; only a known feed with DontCleanupItems does.
                            feed = p.UserProperties["Feed"].Value.ToString();
                            f = App.MySubscriptions.GetFeedByTitle(feed);

                            if (f != null)
                            {
                                if (f.DontCleanupItems == true) // Leave the item here.
                                {
                                    continue;
                                }
                            }

                            if (this.mustItemBeCleaned(p) == true)
                            {
                                // A deletion costs 500 ms and a kept item 50 ms, so scanning 1,000
                                // items of which 100 are old spends 50 s plus 45 s sleeping.
                                p.Delete();
                                Thread.Sleep(500);
                            }
                            else
                            {
                                Thread.Sleep(50);
                            }
                        }
                        catch (ThreadAbortException)
                        {
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Both wrappers are released after every item, whether kept, skipped
                            // or deleted, so COM references do not build up over a large folder.
                            Utility.ReleaseComObjects(o);
                            Utility.ReleaseComObjects(p);
                            o = null;
                            p = null;
                        }
                    }
                }
                catch (ThreadAbortException tae)
                {
                    SimpleLogger.Log("Aborting thread: " + tae.Message, tae.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                }
            }
            finally
            {
                Utility.ReleaseComObjects(fItems);
                fItems = null;
                feedFolder = null;
            }
        }

        // Optimized Cleanup taking advantage of the Restrict method
        private void CleanupSingleFolderFiltered(Outlook.MAPIFolder olf)
        {
            // Lets Outlook pick the old items with Items.Restrict on CreationTime or on the
            // PublicationDate property, so only matching items are visited. The cutoff is
            // DeleteBeforeDate formatted with the "f" pattern, a long date with a short time in
            // the thread culture.
            Outlook.Items si = null;
            Outlook.PostItem p = null;
            string feed = null;
            Feed f = null;
            object o = null;

            try
            {
                string name = olf.Name;
                if (App.Quitting)
                {
                    return;
                }
                // An empty folder returns before any filter is built or Restrict is called.
                if (olf.Items.Count == 0)
                {
                    return;
                }
                // An age of 0 means nothing is deleted, as in the scan-all path.
                if (App.Settings.Cleanup.OlderThanNumber == 0)
                {
                    return;
                }
                string filter;
                if (App.Settings.Cleanup.UsePublicationDate == false)
                {
                    // An age of 0 has returned above; with an unknown unit DeleteBeforeDate
                    // returns the present time, so this filter matches every item created before now.
                    filter = "[creationtime] < '" + DeleteBeforeDate().ToString("f") + "'";
                }
                else
                {
                    filter = "[PublicationDate] < '" + DeleteBeforeDate().ToString("f") + "'";
                }
                si = olf.Items.Restrict(filter);
                if (si.Count == 0)
                {
                    return;
                }
                int localIndex;
                // Counts down over the restricted collection for the same reason as the scan path:
                // a deletion shifts the indexes after it.
                for (localIndex = si.Count; localIndex > 0; localIndex--)
                {
                    try
                    {
                        if (this.StopCleanup())
                        {
                            break;
                        }
                        o = si[localIndex];
                        try
                        {
                            p = (Outlook.PostItem)o;
                        }
                        catch
                        {
                            continue;
                        }
                        feed = p.UserProperties["Feed"].Value.ToString();
                        f = App.MySubscriptions.GetFeedByTitle(feed);

                        if (f != null)
                        {
                            if (f.DontCleanupItems == true) // Leave the item here.
                            {
                                continue;
                            }
                        }

                        // No age test is needed here, because Restrict has already selected only
                        // items older than the cutoff.
                        p.Delete();
                        Thread.Sleep(500);
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        Utility.ReleaseComObjects(o);
                        Utility.ReleaseComObjects(p);
                        o = null;
                        p = null;
                    }

                    // Every 1000th index, counting down, forces a full collection and waits for
                    // finalizers; with 2,500 matches this runs at indexes 2000 and 1000. An
                    // iteration left by continue skips this check.
                    if (localIndex % 1000 == 0)
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                Utility.ReleaseComObjects(si);
                si = null;
            }
        }

        // Are we processing items in convenient time?
        private bool StopCleanup()
		{
			// Reads the settings again on each call, so turning auto cleanup off, or the schedule
			// window closing while on a schedule, ends a running cleanup at its next item, as do
			// Stop and App.Quitting.
			if (App.Settings.Cleanup.AutoCleanup == false)
			{
				return true;
			}
			if (App.Settings.Cleanup.AutoCleanOnSchedule == true)
			{
				if (App.Settings.Cleanup.IsScheduleStarted() == false)
				{
					return true;
				}
			}
			if (stopping == true)
			{
				return true;
			}
            else if(App.Quitting==true)
            {
                return true;
            }
			return false;
		}

		/// <summary>
		/// Returns true only when a nonzero age is set and the item's date is strictly before now
		/// minus that age. Any exception, for example from a missing PublicationDate property, is
		/// logged and yields false, so the item is kept.
		/// </summary>
		private bool mustItemBeCleaned(Outlook.PostItem p)
		{
			bool mustDelete = false;
			try
			{
				DateTime pubDateTime;
				DateTime dtReceived;
				if (App.Settings.Cleanup.UsePublicationDate == true)
				{
					dtReceived = Convert.ToDateTime(p.UserProperties["PublicationDate"].Value);
				}
				else
				{
					dtReceived = Convert.ToDateTime(p.CreationTime);
				}
				pubDateTime = DateTime.Now;
                int ageNum = 0;
                try
                {
                    ageNum = App.Settings.Cleanup.OlderThanNumber;
                }
                catch
                {
                    ageNum = 0;
                }
				if (ageNum != 0)
				{
                    string Unit = App.Settings.Cleanup.OlderThanUnit;
                    // For an unknown unit the cutoff stays at now, so any item dated before now
                    // qualifies. Example: 2 weeks gives Now.AddDays(-14), and an item created 15
                    // days ago is older, so it is deleted.
                    switch (Unit)
                    {
                        case "hours":
                            pubDateTime = DateTime.Now.AddHours(0 - (ageNum));
                            break;
                        case "days":
                            pubDateTime = DateTime.Now.AddDays(0 - (ageNum));
                            break;
                        case "weeks":
                            pubDateTime = DateTime.Now.AddDays(0 - (ageNum * 7));
                            break;
                        case "months":
                            pubDateTime = DateTime.Now.AddMonths(0 - (ageNum));
                            break;
                    }
                    // Both times are compared as OLE Automation date numbers, days counted from 30
                    // December 1899 as a double.
                    if (Convert.ToDouble(dtReceived.ToOADate()) < Convert.ToDouble(pubDateTime.ToOADate()))
                    {
                        mustDelete = true;
                    }
                }
            }
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
                SimpleLogger.Log("Could not determine archiving criteria for postitem due to: " + ex.Message, "Engine.BackgroundTasks.mustItemBeCleaned", SimpleLogger.LogMessageTypes.ERROR);
            }
			return mustDelete;
		}

		/// <summary>
		/// Same cutoff rule as mustItemBeCleaned, used to build the Restrict filter; for example, 3
		/// months gives Now.AddMonths(-3). It returns now when the age is 0, when the unit is
		/// unknown, or when reading a setting throws.
		/// </summary>
		private DateTime DeleteBeforeDate()
		{
			DateTime pubDateTime = System.DateTime.Now;
			int ageNumber = 0;

            try
            {
                ageNumber = App.Settings.Cleanup.OlderThanNumber;
            }
            catch
            {
                ageNumber = 0;
            }

            try
            {
                if (ageNumber != 0)
                {
                    string Unit = App.Settings.Cleanup.OlderThanUnit;
                    switch (Unit)
                    {
                        case "hours":
                            pubDateTime = DateTime.Now.AddHours(0 - (ageNumber));
                            break;
                        case "days":
                            pubDateTime = DateTime.Now.AddDays(0 - (ageNumber));
                            break;
                        case "weeks":
                            pubDateTime = DateTime.Now.AddDays(0 - (ageNumber * 7));
                            break;
                        case "months":
                            pubDateTime = DateTime.Now.AddMonths(0 - (ageNumber));
                            break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch
            {
            }
			return pubDateTime;
		}

		/// <summary>
		/// Looks an item up by its entry and store IDs and deletes it; if the lookup or the delete
		/// fails, the error is logged and the item stays.
		/// </summary>
		private void internalCleanup(OutlookItem it)
		{
			try
			{
				Outlook.PostItem p = App.OutlookProcess.GetPostItemByID(it.entryID, it.storeID);
                p.Delete();
                Utility.ReleaseComObjects(p);
                p = null;
            }
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not clean up item due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Deletes every read item in each feed folder while holding the SyncRoot of the Feeds list
		/// for the whole run. StopCleanup is not consulted, and any exception ends the whole method
		/// with only the message logged.
		/// </summary>
		internal void DeleteReadItems()
		{
			try
			{
                almeRix.Feeds.Subscriptions.Subscriptions mySubscriptions = App.MySubscriptions;

                // The wrapper's SyncRoot is the underlying list's SyncRoot, so other code locking
                // the same SyncRoot waits until every folder is done.
                ArrayList syncedFeeds = ArrayList.Synchronized(mySubscriptions.Feeds);

                Outlook.MAPIFolder folder;
                Outlook.Items myRestrictedItems;
                Outlook.PostItem item;
                lock (syncedFeeds.SyncRoot)
				{
                    foreach (Feed f in syncedFeeds)
                    {
                        folder = App.OutlookProcess.GetFeedFolderByID(f.EntryID, f.StoreID);

                        if (folder != null)
                        {
                            if (folder.Items.Count > 0)
                            {
                                myRestrictedItems = folder.Items.Restrict("[Unread]=false");
                                // Find returns the first read item; the loop deletes it and asks
                                // again until the restricted collection reports no items.
                                item = (Outlook.PostItem)myRestrictedItems.Find("[Unread]=false");
                                while (myRestrictedItems.Count > 0)
                                {
                                    item.Delete();
                                    item = (Outlook.PostItem)myRestrictedItems.Find("[Unread]=false");
                                }
                            }
                        }
                    }
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log(ex.Message);
			}
		}
	}
}
