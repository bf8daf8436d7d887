using System; 
using System.Collections.Generic;

using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Collections;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

using almeRix.Util;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;

namespace almeRix.Engine
{
	/// <summary>
	/// A FeedWorker is a thread that handles a single feed within the queue of feeds waiting to be
	/// updated by almeRix.
	/// </summary>
	class FeedWorker
    {
        private Queue queue = null;


        private FeedUpdatedDelegate u;
        internal event FeedUpdatedDelegate FeedUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { u += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { u -= value; }
        }

        /// <summary>
        /// The queue is stored as a plain Queue. Readers go through Queue.Synchronized, whose
        /// SyncRoot is the same queue instance that Enqueue locks, so producers and consumers share
        /// one lock.
        /// </summary>
        internal FeedWorker(FeedsQueueSMART q)
        {
            queue = q;
        }

        /// <summary>
        /// isManual marks a worker for a refresh the user asked for; it works the same way.
        /// </summary>
        internal FeedWorker(FeedsQueueSMART q, bool isManual) : this(q)
        {
        }


        /// <summary>
        /// The delegate is copied into no local, so a handler removed between the null check and
        /// the call can leave u null at the moment of invocation.
        /// </summary>
        protected internal void OnFeedUpdated(FeedUpdatedEventArgs args)
        {
            if (u != null)
                u(this, args);
        } // End OnFeedUpdated
        #region = RefreshAllFeedsSMART =

        /// <summary>
        /// This is the method which is called by the threads which do all the retrieval and processing of
        /// feeds in the queue. It keeps running until processing of feeds is stopped or the application quits.
        /// </summary>
        internal void RefreshAllFeedsSMART()
        {
            // Must run first so that any culture-dependent formatting or parsing in this thread
            // follows the application setting.
            App.SetCurrentCultureForThread();

            almeRix.Feeds.Subscriptions.Feed smartFeed = null; // keep reference to currently executed feed
            Microsoft.Office.Interop.Outlook.MAPIFolder mapiFolder = null; // keep reference to currently executed feed store folder
            // Reused across feeds and cleared at the start of each iteration, so items from the
            // previous feed never carry into the next one.
            Stack items = new Stack();
            System.Collections.Queue sharedFolderQueue = null;


            // listen to events of type FeedUpdated
            this.FeedUpdated += new FeedUpdatedDelegate(App.OutlookProcess.HandleFeedUpdatedEvents);

            // Continue looping until there is nothing more to do
            while(true)
            {
                try
                {
                    // If the user has requested to quit or to stop processing, break the loop
                    // and quit entire function/process
                    if (App.StopProcessingFeeds || App.Quitting)
                        break;

#region Step 1: Clean temporary variables
                    // we keep references that we need after this iteration
                    smartFeed = null;
                    // Clear here as well as before parsing, because several branches jump to
                    // cleanup with items still left on the stack.
                    items.Clear();
                    ItemHistory oldItems = null;
                    FeedUpdatedEventArgs fuea = null;
#endregion

#region Step 2: De-queue and prepare ITEM

                    // Spins until a feed is claimed. Each failed pass sleeps 100 ms, so an empty
                    // queue costs about ten checks a second per worker.
                    while(smartFeed == null)
                    {
                        if (queue == null)
                        {
                            Thread.Sleep(100);
                            continue;
                        }
                        
                        // Yields the rest of the time slice so several workers polling the same
                        // queue do not starve other threads.
                        Thread.Sleep(0);

                        // Is there anything at all to do? 
                        if (sharedFolderQueue == null)
                            sharedFolderQueue = Queue.Synchronized(queue); // make a thread safe queue

                        // Before we get the feed from the queue, we must check
                        // we actually have the possibility to connect to do it.
                        if (sharedFolderQueue.Count > 0 && Network.IsConnectedToInternet())
                        {
                            // Work goes ahead when Outlook is online, or when offline work is
                            // turned off in the settings. Both conditions are required only when
                            // Outlook is offline and WorkOffline is set.
                            if (App.OutlookProcess.IsOutlookOnline() || App.Settings.WorkOffline == false)
                            {
                                // we lock the queue only when we wish to access it
                                // since we don't want to block it more than necessary
                                lock(sharedFolderQueue.SyncRoot)
                                {
                                    try
                                    {
                                        // The stop flags are checked again inside the lock,
                                        // because they may have changed while this thread waited
                                        // for the lock.
                                        if (App.StopProcessingFeeds == false & App.Quitting == false)
                                        {
                                            string feedKey = null;
                                            // Count is checked again under the lock. Another
                                            // worker could have drained the queue after the
                                            // unlocked check above.
                                            if (sharedFolderQueue.Count > 0)
                                                feedKey = sharedFolderQueue.Dequeue().ToString();
                                            else
                                                continue;

                                            // A feed whose key no longer resolves is dropped from
                                            // the queue for good. The continue moves on to the
                                            // next key.
                                            smartFeed = App.MySubscriptions.GetFeedByKey(feedKey);

                                            // The feed could already have been unsubscribed
                                            if (smartFeed == null)
                                                continue;

                                            // Another thread could already be working on this feed
                                            // so we skip it and continue finding another one!
											if (smartFeed.Busy || smartFeed.LinkInactive)
                                            {
                                                smartFeed = null;
                                                continue;
                                            }

                                            // The Busy flag is set while the queue lock is held,
                                            // so no two workers can claim the same feed. Every
                                            // path out must clear it again; the _FALL_THROUGH
                                            // label and the outer finally both do this.
                                            smartFeed.Busy = true;
                                        }
                                        else
                                            // We need to quit and so we exit the entire FUNCTION!
                                            return;

                                        // The feed may have been unsubscribed in the meantime
                                        if (smartFeed.Unsubscribed)
                                            goto _FALL_THROUGH;
                                    }
                                    catch (InvalidOperationException)
                                    {
                                        // Dequeue throws InvalidOperationException when the queue
                                        // is empty. The message is only logged, and the loop tries
                                        // again.
                                        SimpleLogger.Log("Error: Another thread has emptied the queue already. No more work to do! Quit. ","almeRix.Engine.FeedWorker.RefresAllFeeds", SimpleLogger.LogMessageTypes.INFO);
                                    }
                                    // Every path out of the lock continues the loop, and the loop
                                    // condition ends it once smartFeed is set. This skips the 100
                                    // ms sleep after a successful dequeue.
                                    continue;
                                } // lock's end
                            } // end if IsOutlookOnline
                        } // end if
                        // Reached only when there was no work or no connection, so it throttles
                        // the polling.
                        Thread.Sleep(100);

                        // No more work?
                        if (App.StopProcessingFeeds)
                            return; // Quit entire function!
                    } // while == null
#endregion

#region Step 3: Download feed XML header and content
                    fuea = null;
                    // Saved so that the cleanup step can restore the original time when a
                    // connection is lost, instead of keeping a time that reschedule already
                    // advanced.
                    smartFeed.Schedule.OriginalScheduleTime = smartFeed.Schedule.ScheduleTime;

                    #region = MESSAGING = INITIAL MESSAGING THAT IS UPDATE IS PROCEEDING

                    // If this fails, fuea stays null. Later uses of fuea are inside try blocks, so
                    // the NullReferenceException is logged there and does not stop the worker.
                    try
                    {
                        fuea = new FeedUpdatedEventArgs();
                        fuea.FeedTitle = smartFeed.Channel.Title;
                        fuea.FeedKey = smartFeed.Key;
                    }
                    catch(Exception ex)
                    {
                        SimpleLogger.Log("Couldn't create updating message: " + ex.Message + "\n" + ex.StackTrace,"FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                    }
                    #endregion

                    // The XML response stream
                    System.IO.Stream stream = null;

                    // This is a class used to control administrative information
                    // and caching
                    almeRix.Net.FeedResponse response = null;

                    // feed is valid and ready to be updated!
                    // but first check to see if the feed has a no storage folder
                    // associated w/ it...  b/c if so we flag it as deleted
                    try
                    {
                        if (App.Quitting || App.StopProcessingFeeds)
                            //Quit the method
                            break;

						// The continue sends control to the outer finally, which clears Busy. The
						// feed is not requeued here.
						if(App.OutlookProcess.WorkFolder == null) // No work folder available to post into
							continue;
						
						// Get main feed folder
						mapiFolder = App.OutlookProcess.GetFeedFolderByID(smartFeed.EntryID, smartFeed.StoreID);

                        // A missing folder, or one whose parent is the Deleted Items folder,
                        // counts as deleted. Only its parent's Name is compared, so a parent
                        // folder with the same name anywhere in the tree also matches.
                        if (mapiFolder == null || ((Microsoft.Office.Interop.Outlook.MAPIFolder)mapiFolder.Parent).Name.Equals(
							(App.OutlookProcess.DeletedItemsFolder()).Name))
						{
							// check if we're online
							// there are two cases where we cannot assume the folder has been deleted
							// first of all if the user is disconnected from the mail store,
							// the store will appear as deleted
							// second the user logged on and there was, an error caused by the mail
							// store not responding in time, then the folder will appear deleted
							// to almeRix
							if (App.OutlookProcess.IsOutlookOnline() == false || App.Settings.WorkOffline)
								continue; // don't save the folder
						
							// we can only assume that the user removed the folder by
							// mistake, but if the SeparateStores == false, it's been moved to a
							// common folder
						
							if (App.Settings.ItemsInSeparateFolders)
							{
								// flag the feed to not continue calling for updates
								// until reset by user action
																
								smartFeed.FolderDeleted = true;
								// These strings come from resources, so the status text shown to
								// the user follows the UI language.
								smartFeed.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusCodeFolderNotFound");
								smartFeed.LastError = App.GetResourceExceptionString("LastErrorFolderNotFound");
								// Icon index 11 is the folder-not-found image. The same numeric
								// indices are used below: 3 and 4 for warnings, 9 for an invalid
								// link, 10 for no connection.
								smartFeed.FeedIcon = 11; //feedIconFolderNotFound
								// An empty ScheduleTime together with LinkInactive keeps the feed
								// out of the update cycle until the user resets it. The dequeue
								// step skips feeds with LinkInactive set.
								smartFeed.LinkInactive = true;
								smartFeed.Schedule.ScheduleTime = "";

								// report that this we couldn't update this item
								fuea.Deleted = true;
								OnFeedUpdated(fuea);
								// Goes to _Cleanup without calling reschedule, so the empty
								// ScheduleTime stays in place.
								goto _Cleanup;
							}
							else
							{
								// give the feed a default home in the root folder!
								// this way it will be displayed under Feeds in the navigation pane
								// until the user has time to create a folder for it!
								try
								{
									// Any failure is swallowed, so mapiFolder may remain null or
									// deleted. Posting then fails for each item and is logged
									// there.
									smartFeed.EntryID = App.OutlookProcess.WorkFolder.EntryID;
									smartFeed.StoreID = App.OutlookProcess.WorkFolder.StoreID;
									smartFeed.FolderDeleted = false;
									mapiFolder = App.OutlookProcess.WorkFolder;
								}
								catch
								{
								}
							}
						} // end if
                    }
                    catch (ThreadAbortException)
                    {
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Logs through smartFeed.Channel.Title. If Channel is null, this throws
                        // into the outer catch, which clears Busy.
                        SimpleLogger.Log("Could not determine if the folder for feed '" + smartFeed.Channel.Title + "' still exists. \nThe error was: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                        continue;
                    }
					
    
                    try
                    {
						// Tells the subscriptions window that an update has started. This only
						// happens after the folder check has passed.
						fuea.IsUpdating = true;
						OnFeedUpdated(fuea);
                    }
                    catch(Exception ex)
                    {
                        SimpleLogger.Log("An error occurred during messaging the subscriptions window: " + ex.Message + "\n" + ex.StackTrace,"FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                    }
                    // Starting to work on a feed...
                    // Look for updates using HTTP and cache and let the server handle everything!
                    try
                    {
                        // The error state is reset before the request, so values left from an
                        // earlier run cannot show after this one succeeds.
                        smartFeed.LastHTTPStatusCode = "";
                        smartFeed.LastError = "";
                        smartFeed.InvalidXML = false;

                        // On return, response carries the advice that decides the branch below. A
                        // null stream with a non-null response is a normal result, such as not
                        // modified or a redirect.
                        stream = almeRix.Net.Getter2.getXml2(smartFeed, out response); 

				        // Now process response...
					    try
					    {

						    // Without a response the feed is never rescheduled in the cleanup
						    // path. The finally block further down still calls reschedule, but
						    // only on paths that reach it, and _Cleanup is past it.
						    if (response == null) // this should never happen?
							    goto _Cleanup;
						
						    // Check for null stream
						    // Must happen for 300-399 codes and more?
						    if (stream == null) 
						    {

							    #region = switch statement for rescheduling feeds
							    // With no content, every advice leads to cleanup. Only the
							    // MayRetry case leaves scheduling to Getter2.RescheduleOnError.
							    switch(response.Advice)
							    {
								    case almeRix.Net.ivnHTTPContentRequestAdvice.OK:
									    // no content returned even though adviced to continue!
									    // must be an error in response or stream
									    // we're going to cleanup and report it
									    smartFeed.LastError = App.GetResourceExceptionString("LastErrorOKNoContent");
									    // OK without a stream is treated as a soft error. The feed
									    // is rescheduled normally, and LastError records the empty
									    // response.
									    reschedule(smartFeed);
									    goto _Cleanup;
								    case almeRix.Net.ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD:
									    reschedule(smartFeed);
									    goto _Cleanup;
								    // Backoff after repeated failures: following 7 failed
								    // attempts, the next try waits 30 minutes and retries are
								    // suspended for an hour. The object is passed by ref because
								    // the call may change the feed reference.
								    case almeRix.Net.ivnHTTPContentRequestAdvice.MayRetry:
									    almeRix.Net.Getter2.RescheduleOnError(ref smartFeed,
										    new TimeSpan(0,0,30,0,0), // wait 30 min. after 7 failed attempts
										    new TimeSpan(0,1,0,0,0), // suspend retrying 1 hour after 7 failed attempts
										    7);

                                        goto _Cleanup;

								    // An unknown advice clears ScheduleTime first, so reschedule
								    // builds the time from scratch. If the request left no error,
								    // a generic one is recorded so the user sees why nothing
								    // arrived.
								    default:
									    // Unspecified advice
                                        smartFeed.Schedule.ScheduleTime = "";
                                        if (smartFeed.LastError == "")
                                        {
                                            // This could be the case were we got advice to simply ok without any content (not specifically an error but...)
                                            smartFeed.LastError = App.GetResourceExceptionString("LastErrorUnknownProblem");
                                            SimpleLogger.Log("No data returned for feed: " + smartFeed.Channel.Link + ", but there was no error.",
                                                "FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                                        }
                                        reschedule(smartFeed);
									    goto _Cleanup;
							    } // EO switch
							    #endregion
						    } // EO if stream == null
						    // Stream retrieved and ok to continue...
						    // Parse feed
						    switch(response.Advice)
						    {
							    // Only OK with a stream leads to parsing. Every other advice ends
							    // in cleanup without posting.
							    case almeRix.Net.ivnHTTPContentRequestAdvice.OK:
								    try
								    {
									    items.Clear();		//Clear the stack from items not located in oldnews
									    // The history is loaded fresh for each feed. The parser
									    // uses it to push only items not seen before onto the
									    // stack.
									    oldItems = new ItemHistory(smartFeed.Key);
                                        FeedParser2 fp2 = new FeedParser2();
                                        // Items are pushed in document order and popped later in
                                        // reverse, so the last item in the feed is posted first.
                                        fp2.Parse(stream, smartFeed, items, oldItems);
								    }
								    catch(ThreadAbortException)
								    {
								    }
							    catch(XmlException xex)
							    {
								    // Clearing the validators forces a full download next time,
								    // instead of a 304 that would keep the broken cached state.
								    smartFeed.LastModified = ""; //Set the modified date to blank since there is an error with the xml and we would otherwise refuse to update the whole feed until the last modified date is exceeded
								    smartFeed.ETag = ""; //Set the etag to blank since there is an error with the xml and we would otherwise refuse to update the whole feed until the etag matches
                                    smartFeed.InvalidXML = true;
								    smartFeed.LastError = String.Format(App.GetResourceExceptionString("LastErrorInvalidXML"), xex.Message);
								    smartFeed.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidXML");
								    smartFeed.FeedIcon = 4; //feedIconWarning;
								    SimpleLogger.Log("XML Error on feed: " + smartFeed.Channel.Title + " (" + smartFeed.Channel.Link + ") " + xex.Message, xex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
								    // A partial parse may have pushed some items. Clearing them
								    // makes sure that nothing from a broken document gets posted.
								    items.Clear();		//Since the file error, clear the stack from items not located in oldnews. Will be cleaned on reschedule
							    }
							    catch(Exception ex)
							    {
								    smartFeed.LastModified = ""; //Set the modified date to blank since there is an error with the xml and we would otherwise refuse to update the whole feed until the last modified date is exceeded
								    smartFeed.ETag = ""; //Set the etag to blank since there is an error with the xml and we would otherwise refuse to update the whole feed until the etag matches
                                    smartFeed.InvalidXML = true;
								    smartFeed.LastError = String.Format(App.GetResourceExceptionString("LastErrorParsingError"), ex.Message);
								    smartFeed.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusParseError");
								    smartFeed.FeedIcon = 4; //feedIconWarning;
								    SimpleLogger.Log("Error parsing document: " + smartFeed.Channel.Title + " (" + smartFeed.Channel.Link + ") " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
								    items.Clear();		//Since the file error, clear the stack from items not located in oldnews. Will be cleaned on reschedule
							    }
							    break;
							    case almeRix.Net.ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD:
								    reschedule(smartFeed);
								    goto _Cleanup;
							    // Getter2 has already set the next attempt, so calling reschedule
							    // here would overwrite its backoff.
							    case almeRix.Net.ivnHTTPContentRequestAdvice.MayRetry:
								    // reschedule() gt handled by Getter as it contains
								    // more intelligence about how to retry this op.
								    goto _Cleanup;
							    // LinkInactive keeps the feed out of dequeue until the user takes
							    // action. ScheduleTime is left as it is.
							    case almeRix.Net.ivnHTTPContentRequestAdvice.UserActionRequired:
								    // set feedalerticon
								    smartFeed.LinkInactive = true;

								    goto _Cleanup;
							    case almeRix.Net.ivnHTTPContentRequestAdvice.MayRetryOnScheduleCustom:
								    goto _Cleanup;
							    case almeRix.Net.ivnHTTPContentRequestAdvice.CannotContinue:
								    SimpleLogger.Log("Got the advice to skip feed '"
									    + smartFeed.Channel.Title + " (" + smartFeed.Channel.Link + ").",
									    "FeedWorker.RefreshAllFeedsSMART", SimpleLogger.LogMessageTypes.WARNING);
								    smartFeed.Schedule.ScheduleTime = "";
								    // A feed already counted as invalid is not also counted as
								    // inactive, so each feed shows in only one of the two totals.
								    if (smartFeed.LinkInvalid == false) // keep the metrics right
									    smartFeed.LinkInactive = true;

								    goto _Cleanup;
							    case almeRix.Net.ivnHTTPContentRequestAdvice.MustNeverRetry:
								    // Permanent failure: the feed gets no schedule time and is
								    // marked invalid, so it is never requested again without user
								    // action.
								    smartFeed.LinkInvalid = true;
								    smartFeed.FeedIcon = (int)almeRix.Net.ivnTooltipAndHomeIcon.InvalidAddress;
								    smartFeed.Schedule.ScheduleTime = "";
								    SimpleLogger.Log("Got an invalid link in feed: "
									    + smartFeed.Channel.Title + "(" + smartFeed.Channel.Link + ")",
									    "FeedWorkder.RefreshAllFeedsSMART", SimpleLogger.LogMessageTypes.INFO);

								    goto _Cleanup;
							    case almeRix.Net.ivnHTTPContentRequestAdvice.CancelledNoConnection:
								    goto _Cleanup;
						    } // EO switch

					    }
					    finally 
					    {
						    // very important that this casing happens here!
						    if (stream != null)
							    ((IDisposable)(stream)).Dispose();
					    }
                    } 
#region = EXCEPTION HANDLING OF ERRORS GEN BY GETTER2 = ERRORS GATHERED INFO GENERATED IN GETTER
                    catch(System.Threading.ThreadAbortException) 
                    {
                        // ResetAbort cancels the abort so the worker can leave the loop in order
                        // and run the outer finally. Without it, the abort would be raised again
                        // at the end of this catch.
                        System.Threading.Thread.ResetAbort();
                        break;
                    }
                    catch(Exception ex)
                    {
                        // Could not find a news source at all? 
                        // Then we log it and clean up at the end
                        smartFeed.LastModified = "";
                        // Any transport failure clears the cache validators, so the next attempt
                        // downloads the whole feed.
                        smartFeed.ETag = "";

                        SimpleLogger.Log("MakeSmartRequest was unsuccessful retrieving feed header or contents for feed "
                            + smartFeed.Channel.Link + " due to: " + ex.Message
                            + "\nContinuing with next feed.", ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);

                        smartFeed.LastError = String.Format(App.GetResourceExceptionString("LastErrorUnableToDownload"), smartFeed.Channel.Link, ex.Message);
                        smartFeed.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusCodeUnknownError");
                        smartFeed.FeedIcon = (int)almeRix.Net.ivnTooltipAndHomeIcon.Irregular; //feedIconWarning;
                        // The feed is marked LinkInvalid even for errors that may be temporary,
                        // such as timeouts. The feed stays invalid until something else resets the
                        // flag.
                        smartFeed.LinkInvalid = true;
                        goto _Cleanup;
                    } // end try/catch
#endregion
#endregion
                    try
                    {
                        // Nothing new to post: the finally block still saves the history and
                        // reschedules the feed.
                        if (items.Count > 0)
                        {
                            // Initialize the item processor which sends the items to outlook
                            new ItemsProcessor();

							bool downloadItemsAgeLimit = App.Settings.Updating.DownloadItemsAgeLimit;
							int downloadItemsMax = App.Settings.Updating.DownloadItemsMaxage;
							// Items published before now minus DownloadItemsMaxage days are
							// skipped. For example, with a max age of 7 on March 10 at noon,
							// anything before March 3 at noon is skipped. This uses local time,
							// while PublicationDate may be in another kind.
							DateTime dueNewsStartDate = DateTime.Now.Subtract(
								new TimeSpan(downloadItemsMax,0,0,0)
								);

                            // We loop all items in the feed and handle them one at a time
                            while (items.Count != 0)
                            {
                                //first check if the internet is still there
                                if (Network.IsConnectedToInternet()==false)
                                    //go to the cleanup
                                    goto _Cleanup;

								// are we doing some kind of maintenance?
								if (App.StopProcessingFeeds || App.Quitting)
                                {
                                    // We have received a message that they have to stop, and we therefore
                                    // cleanup and stop the thread.
                                    saveHistory(oldItems, smartFeed.ItemCount);
                                    SimpleLogger.Log("Exiting thread because a 'StopProcessingFeeds' was apparently requested.","FeedWorker.RefreshAllFeedsSMART", SimpleLogger.LogMessageTypes.INFO);
                                    
                                    goto _Cleanup;
                                }

                                // Popping removes the item, so an item that fails to post is lost
                                // for this run. Because it never went into the history, it is
                                // offered again on the next update.
                                NewsItem newsitem = (NewsItem)items.Pop();

								#region = DOWNLOAD / DONT CLEANUP = SHOULD BUSINESS BE SEPARATED = CLEANED UP = HERE!
								// decide if we should even download this item


								if (downloadItemsAgeLimit)
								{
									// Old items are still added to the history so they are not
									// looked at again on every update.
									if (newsitem.PublicationDate.CompareTo(dueNewsStartDate) < 0)
									{
										// dont download!
										try
										{
											// mark item as read / dont print error
											oldItems.Add(newsitem);
										}
										catch(Exception ex)
										{
											// Duplicates are found by the exception text. This
											// depends on the English wording of the message and
											// breaks when the framework messages are localized.
											if (ex.Message.IndexOf("Item has already been added") == -1)
												SimpleLogger.Log("Couldn't add item(s) from channel "
													+ newsitem.Channel + " to oldnews due to: "
													+ ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
										}
										
										continue;
									}
								} // END IF
								// An item that auto-cleanup would remove straight away is only
								// recorded as seen and never posted.
								if (App.Settings.Cleanup.AutoCleanup && !smartFeed.DontCleanupItems && Utility.WillBeAutoCleaned(newsitem))
								{
									// dont download!
									try
									{
										// mark item as read / dont print error
										oldItems.Add(newsitem);
									}
									catch(Exception ex)
									{
										if (ex.Message.IndexOf("Item has already been added") == -1)
											SimpleLogger.Log("Couldn't add item(s) from channel "
												+ newsitem.Channel + " to oldnews due to: "
												+ ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
									}
									
									continue;
								} // END IF

								// The feed is checked on every item, because the user can
								// unsubscribe while posting is still going on.
								if (smartFeed.Unsubscribed) // just in case the user unsubscribed while we were processing it
									goto _FALL_THROUGH;

                                #region = SETTINGS = CLEANUP = ALWAYS DOWNLOAD HTML
                                // Now handle settings regarding the update of the feed...
                                // Only for this post if the user has choosen to always download these!
                                try
								{
									// The setting is per feed and is copied onto each item before
									// posting. A failure leaves the item's own default in place.
									if (smartFeed.Schedule.AlwaysDownloadHTML)
										newsitem.DownloadHTML = true;
									else 
										newsitem.DownloadHTML = false;
									
								}
								catch
								{
									// We didn't have the option to download HTML. This is a new feature
									// we just ignore it... 
								}
                                #endregion

                                #region = POST ITEMS = IF STORE AND FEED NOT DELETED = VERIFY CACHE FOR HTML
                                try
                                {
									ItemsProcessor.PostItem(newsitem, mapiFolder, smartFeed);
                                }
                                catch (System.Threading.ThreadAbortException ex)
                                {
                                    // The history is saved before returning, so items already
                                    // posted are not posted again next time. The outer finally
                                    // still runs and clears Busy.
                                    System.Threading.Thread.ResetAbort();
                                    saveHistory(oldItems, smartFeed.ItemCount); // the initial issue!
                                    SimpleLogger.Log("Saved Items Read and aborting thread.", ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                                    return;
                                }
                                catch(Exception ex)
                                {
                                    SimpleLogger.Log("Error posting item(s) from channel "
									+ newsitem.Channel + " due to: "
									+ ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                                    // An item that failed to post stays out of the history, so it
                                    // is tried again on the next run.
                                    continue;
                                }
								#endregion

								try
								{
									// mark item as read / dont print error if it already exists for some reason
									oldItems.Add(newsitem);
								}
								catch(Exception ex)
								{
									if (ex.Message.IndexOf("Item has already been added") == -1)
										SimpleLogger.Log("Couldn't add item(s) from channel "
											+ newsitem.Channel + " to oldnews due to: "
											+ ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
								}
								#endregion
							} // EO while

                            // Do cleanup and save our logger info to disk...
                            saveHistory(oldItems, smartFeed.ItemCount);
                        } // EO items.Count = 0
                    } 
                    catch(ThreadAbortException ex)
                    {
                        // The cleanup path is skipped. The return still runs the outer finally,
                        // which releases the folder and clears Busy.
                        Thread.ResetAbort();
                        saveHistory(oldItems, smartFeed.ItemCount);
                        SimpleLogger.Log("Saved Items Read and aborting thread."
                            + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);

                        return; // Abort thread!
                    }
                    catch (Exception ex)
                    {
                        SimpleLogger.Log("An error occurred during posting of items. The error was: "
                            + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }
                    finally 
                    {
                        // keep this logic here as it is sometimes skipped
                        saveHistory(oldItems, smartFeed.ItemCount);
                        // This runs after every path through the posting block, so a feed that
                        // parsed correctly always gets its next time, even if posting threw.
                        reschedule(smartFeed);
                    }

                    // Finally: 
                    try
                    {
                        // Checked after posting, so a feed unsubscribed during the run is reported
                        // as deleted. It then skips _Cleanup, which would report it as updated
                        // instead.
                        if (smartFeed.Unsubscribed == true)
                        {
                            // the feed was unsubscribed while being processed, so report it as deleted
                            try
                            {
                                fuea.IsUpdating = false;
                                fuea.Deleted = true;
                                OnFeedUpdated(fuea);
                            }
                            catch(Exception ex)
                            {
                                SimpleLogger.Log("An error occurred during messaging the subscriptions window: " + ex.Message + "\n" + ex.StackTrace,"FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                            }
                            goto _FALL_THROUGH;
                        } // EO if feed is deleted!
                    }
                    catch(Exception ex)
                    {
                        SimpleLogger.Log("Couldn't add item to oldheadlines due to: "
                            + ex.Message + "\n" + ex.StackTrace, "FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                    }

                    // Every early exit ends here. Each goto jumps past the posting block's
                    // finally, so reschedule has been called only on the paths that called it
                    // themselves.
                    _Cleanup: // here we gather feeds that have not been updated in all branches

                    try
                    {
                        // When there is no connection, whatever the cause, the schedule time saved
                        // before the download is restored. This way an offline period does not
                        // push the feed forward or mark it as failed.
                        if (Network.IsConnectedToInternet() == false || smartFeed.LastHTTPStatusCode == App.GetResourceExceptionString("HTTPStatusNoConnection"))
                        {
                            smartFeed.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNoConnection");
                            smartFeed.LastError = App.GetResourceExceptionString("LastErrorNoConnection");
                            smartFeed.FeedIcon = 10; // no connection
                            smartFeed.Schedule.ScheduleTime = smartFeed.Schedule.OriginalScheduleTime;
                        } // EO network connection

                        fuea.IsUpdating = false;
                        fuea.Deleted = false;
                        // During shutdown the handler may already be gone or the UI disposed. The
                        // outer finally sends its own final notice for a stop without quitting.
                        if (!App.StopProcessingFeeds && !App.Quitting) // FeedUpdated may not be available after this
                            OnFeedUpdated(fuea);
                    }
                    catch (Exception ex)
                    {
                        SimpleLogger.Log("An error occurred during messaging the subscriptions window: "
                            + ex.Message + "\n" + ex.StackTrace, "FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                    }
               

                    // saveHistory clears oldItems after saving, so calling it more than once on a
                    // path saves the same history only once.
                    saveHistory(oldItems, smartFeed.ItemCount); // ALWAYS keep this logic here because it's skipped
                    try
                    {
                        smartFeed.RawXML = null;
                        oldItems = null;
                    }
                    catch(Exception ex)
                    {
                        SimpleLogger.Log("An error occurred during saving of subscribed feeds 'feeds.xml': "
                            + ex.Message + "\n" + ex.StackTrace, "FeedWorker.RefreshAllFeeds", SimpleLogger.LogMessageTypes.WARNING);
                    }
                    
                    try 
                    {
                        // The COM folder is released for each feed. Otherwise Outlook's RCWs would
                        // pile up across iterations of this endless loop.
                        Utility.ReleaseComObject(mapiFolder);
                        mapiFolder = null;
                    }
                    catch(Exception) {}
                

                    // Unsubscribed feeds jump here straight away. They skip notification, history
                    // saving and folder release, and the outer finally releases the folder.
                    _FALL_THROUGH:

                    smartFeed.RawXML = null; 
                    // This has to be the last step of the iteration. Once Busy is cleared, another
                    // worker may claim the feed.
                    smartFeed.Busy = false; // release feed for next time...

                } // End try feed processing...
                catch (ThreadInterruptedException intex)
                {
                    SimpleLogger.Log("Interrupting thread: " + intex.Message, intex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                }
                catch (ThreadAbortException) 
                { 
                    // A thread abort is turned into an orderly exit from the loop, so the finally
                    // can still clear Busy and release COM objects.
                    Thread.ResetAbort(); 
                    break; // release the man!
                } 
                #region = CATCH EXCEPTION = IN PROCESSING
                catch (Exception ex)
                {
                    SimpleLogger.Log("Exception in thread. We caught it and are trying to continue running this thread.\nThe errors was: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);

                    // if the crash is in the while loop (outside update), we should release anyway
                    if (smartFeed != null)
                        smartFeed.Busy = false;
                    // Skipping a feed that threw keeps the worker alive. The feed's ScheduleTime
                    // is left as it was, so it may be queued again.
                    continue; // release...
                }
                #endregion
                finally 
                {
                    // On a user stop while Outlook keeps running, the window is told that the
                    // current feed is no longer updating.
                    if (App.StopProcessingFeeds && !App.Quitting)
                    {
                        try 
                        {
                            if (smartFeed != null && !App.Quitting)
                            {
                                FeedUpdatedEventArgs fuea2 = null;
                                fuea2 = new FeedUpdatedEventArgs();
                                fuea2.FeedKey = smartFeed.Key;
                                fuea2.FeedTitle = smartFeed.Channel.Title;
                                fuea2.IsUpdating = false;
                                fuea2.Deleted = false;
                                OnFeedUpdated(fuea2);
                            } // end if
                        }
                        catch {} // ignore it we are in an exception already
                    }
                    // The handler is only removed when processing stops. This stops the loop of
                    // subscribe and unsubscribe from leaving duplicate handlers when the method
                    // runs again.
                    if (App.StopProcessingFeeds)
                    {
                        try
                        {
                            FeedUpdated -= new FeedUpdatedDelegate(App.OutlookProcess.HandleFeedUpdatedEvents);
                        }
                        catch(Exception) {}
                    }
                    if (mapiFolder != null)
                    {
                        Utility.ReleaseComObject(mapiFolder);
                        mapiFolder = null;
                    }
					// Busy is cleared on every path out of an iteration. This covers continue,
					// break and return, including the return from inside the dequeue lock.
					if(smartFeed != null) 
					{
						smartFeed.Busy = false;
						smartFeed = null; // this is how we do it in the original refresh
					}
				} // END FINALLY
            } // End while

        } // EO RefreshAllFeedsSMART
		#endregion
#region = SAVE HISTORY = 
		/// <summary>
		/// Clearing after the save means a later call with the same object writes an empty history,
		/// not a duplicate. The size passed is the feed's ItemCount.
		/// </summary>
		private void saveHistory(ItemHistory oldItems, int size)
		{
			if(oldItems != null)
			{
				oldItems.Save(size);
				oldItems.Clear();
			}
		}

		#endregion
		
		#region = RESCHEDULE =
        private void reschedule(almeRix.Feeds.Subscriptions.Feed smartFeed)
        {
            try
            {
                // A custom schedule takes priority over any timing the channel provides.
                if (smartFeed.Schedule.UseCustom)
                {
                    DateTime scheduleTime = Utility.CreateScheduleTimeBasedOnCustomSchedule(
                        smartFeed.Schedule.UpdateStartTime,
                        (ivnCustomScheduleFrequency)smartFeed.Schedule.UpdateFrequency,
                        (ivnCustomScheduleUpdateDays)smartFeed.Schedule.UpdateDays);
                    smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(scheduleTime);
                    smartFeed.Schedule.ScheduleEnabled = true;
                    return;
                }
                else
                {
                    // ScheduleTime is cleared so the rules that follow can test for an empty
                    // string to see whether an earlier rule has already set a time.
                    smartFeed.Schedule.ScheduleTime = "";
                    #region = SCHEDULE = Get projected schedule time based on skip hours
                    // We have to do this here because we have to add it to the news item date 
                    // Get the skiphours for intelligent scheduling
                    if (smartFeed.Channel.SkipHours != null && smartFeed.Channel.SkipHours != "" )
                    {
                        // This keeps numbers below 10 from having problems getting
                        // their hours in the corect point. Numbers would otherwise
                        // be taken apart by the if(x.IndexOf(.Index.Tostring)) check
                        string defHrList = "#" + smartFeed.Channel.SkipHours.Replace(",", "#") + "#";
                        // An extra '#' in front and spaces turned into '#' make every hour token
                        // sit between '#' signs. For example, "1, 13" becomes "##1##13#", so a
                        // search for "#3#" does not match inside 13.
                        defHrList = "#" + defHrList.Replace(" ", "#" );

                        int timeMinutes = 0;
                        if (smartFeed.Channel.TTL == null)
                            timeMinutes = App.Settings.Updating.ScheduleInterval;
                        else
                        {
                            try
                            {
                                timeMinutes = Convert.ToInt32(smartFeed.Channel.TTL);
                            }
                            catch
                            {
                                timeMinutes = App.Settings.Updating.ScheduleInterval;
                            }
                        }
                        // A TTL of 0, or a setting that gives 0, falls back to the schedule
                        // interval. The result is never 0 unless the interval itself is 0.
                        if (timeMinutes == 0)
                            timeMinutes = App.Settings.Updating.ScheduleInterval;

                        DateTime dtStartTime = DateTime.UtcNow.AddMinutes(timeMinutes);

                        int i;
                        try
                        {
                            #region = SCHEDULE = MORE SKIP DAYS = IGNORE FEED IN CURRENT BUSINESS LOGIC
                            if (smartFeed.Channel.SkipDays != null && smartFeed.Channel.SkipDays != "")
                            {
                                int u = 0;
                                
                                // if the day isn't skipped (or any of the days), this won't be incremented			
                                while (smartFeed.Channel.SkipDays.IndexOf(dtStartTime.AddDays(u).Day.ToString().ToLower()) > -1 && u != 7)		
                                    u = u + 1;

                                // readjust timespan
                                if (u>0)
                                    dtStartTime = dtStartTime.AddDays(u).AddHours(0 - dtStartTime.Hour);
                                
                            } // EO if skipdays != null
                            #endregion
                            // The start is moved forward one hour at a time past skipped hours, up
                            // to 24. For example, if the start is at 14 and 14 and 15 are skipped,
                            // i ends at 2 and the time becomes 16.
                            for (i = 0; (defHrList.IndexOf("#" + dtStartTime.AddHours(i).Hour.ToString() + "#") > -1)
                                && (i != 24); i++);

                            // dtStartTime is in UTC and is turned into local time before it is
                            // stored. The TTL and fallback branches store DateTime.Now directly.
                            smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(dtStartTime.AddHours(i).ToLocalTime());
                        }
                        catch (Exception ex) // Fail safe
                        {
                            // turn of schedule
                            try
                            {
                                timeMinutes = App.Settings.Updating.ScheduleInterval;
                            }
                            catch
                            {}

                            smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.AddMinutes(timeMinutes));
                        }
                        smartFeed.Schedule.ScheduleEnabled = true;
                    }				
                        #endregion
                    #region = SCHEDULE = COMPLIANCE TTL
                    else if (smartFeed.Channel.TTL != null && smartFeed.Channel.TTL != "" )
                    {
                        try
                        {
                            int ttl=0;
                            if (smartFeed.Channel.TTL == null)
                                ttl = App.Settings.Updating.ScheduleInterval;
                            else
                            {
                                try
                                {
                                    ttl = Convert.ToInt32(smartFeed.Channel.TTL);
                                }
                                catch
                                {
                                    ttl = App.Settings.Updating.ScheduleInterval;
                                }
                            }
                            smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.AddMinutes(ttl));
                        }
                        catch (Exception ex) // Fail safe
                        {
                            int updateTime = 60;
                            // turn of schedule
                            try
                            {
                                updateTime = App.Settings.Updating.ScheduleInterval;
                                
                            }
                            catch
                            {}

                            smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.AddMinutes(updateTime));
                        }
                        smartFeed.Schedule.ScheduleEnabled = true;
                    }
                    #endregion
                    #region = SCHEDULE = COMPLIANCE FEED UPDATE PERIOD
                    // Get the updateperiod for syn
                    if (smartFeed.Channel.UpdatePeriod != "" && smartFeed.Channel.UpdatePeriod != null
                        && smartFeed.Schedule.ScheduleTime == "")
                    {
                        DateTime dt;
                        try
                        {
                            dt = Utility.CalculateScheduleTimeBasedOn_Syn_UpdateInformation
                           ( smartFeed.Channel.UpdateBase,
                               smartFeed.Channel.UpdatePeriod,
                               smartFeed.Channel.UpdateFrequency );
                        }
                        catch (Exception ex) // Fail safe
                        {
                            dt = DateTime.UtcNow.AddMinutes(App.Settings.Updating.ScheduleInterval);
                        }
                        smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(dt.ToLocalTime());
                    }
                    #endregion
                    #region = SCHEDULE = COMPLIANCE EXPIRE TIME
                    // Get the "Expire" header
                    if (smartFeed.Exipres != "" && smartFeed.Exipres != null && smartFeed.Schedule.ScheduleTime == "")
                    {
                        try
                        {
                            // Only an Expires time in the future is used. Past values, and values
                            // that fail to parse, go on to the interval fallback below.
                            if(DateTime.Compare(DateTime.Parse(smartFeed.Exipres, new CultureInfo("en-US")), DateTime.UtcNow) >= 0)
                            {
                                // An expire time closer than the schedule interval is not accepted,
                                // the schedule interval is used instead

                                DateTime exireTime = DateTime.Parse(smartFeed.Exipres).ToUniversalTime();
                                // An Expires time earlier than now plus the interval is replaced
                                // by the interval, so that no feed is requested more often than
                                // the setting allows.
                                if (DateTime.Compare(exireTime, DateTime.UtcNow.AddMinutes(App.Settings.Updating.ScheduleInterval)) < 0)
                                    // if we get a time that is not a reasonable time, use the schedule interval
                                    smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.AddMinutes(App.Settings.Updating.ScheduleInterval));
                                else
                                    smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Parse(smartFeed.Exipres));
                            } 
                        }
                        catch {}
                    }
                    #endregion
                    #region = SCHEDULE = FALL-BACK for example?
                    // This fallback makes sure every non-custom path leaves a time set, unless an
                    // exception was thrown before this point.
                    if (smartFeed.Schedule.ScheduleTime == "")
                    {
                        DateTime utc = DateTime.Now.AddMinutes(App.Settings.Updating.ScheduleInterval);
                        smartFeed.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(utc);
                    }
                    #endregion
                }
            }
            catch(Exception ex)
            {
                // Usually does not happen... but we must be able to recover from exceptions to keep almeRix processing feeds...
                SimpleLogger.Log("Error rescheduling feed: " + smartFeed.Channel.Title + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);		
            }
        } // EO reschedule
		#endregion
	} // End class

} // End for namespace
