/*
 * Coordinates a feed refresh around one shared queue of feed keys. StartProcessingSMART creates
 * the FeedsQueueSMART and starts FeedWorker threads that each run RefreshAllFeedsSMART against it,
 * then waits, checking once a second, until App.StopProcessingFeeds or App.Quitting is set, after
 * which it drops the queue and removes threads one per pass. FillQueueSMART and
 * FillQueueWithAllFeeds add feed keys to that queue: the first only adds feeds whose schedule time
 * has passed or is unset, while the second adds every feed not marked inactive.
 * ProcessPerformanceChangedEvent resizes the worker set up to MAXTHREADS. The static flags
 * alreadyBusy and isQueueing make a second call return while a first one is running.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Threading;

using almeRix.Util;
using almeRix.Feeds.Subscriptions;

namespace almeRix.Engine
{
	internal class FeedProcessor
	{
		/// <summary>
		/// Static, so it turns away a second StartProcessingSMART in any FeedProcessor instance,
		/// not only this one.
		/// </summary>
		private static bool alreadyBusy = false;
		/// <summary>
		/// Static and set true only after the initial workers have been started; the property
		/// setter is the only other place that changes it.
		/// </summary>
		private static bool isReadyForProcessing = false;
        /// <summary>
        /// Created by StartProcessingSMART and handed to every FeedWorker; set back to null once a
        /// stop is seen, so the next start creates a fresh queue and the fill methods wait for it
        /// meanwhile.
        /// </summary>
        private FeedsQueueSMART queue = null;

        /// <summary>
        /// Holds every worker thread started here. Finished threads are not removed, so its Count,
        /// used by NumUpdatingthreadsActive and by setNumThreadsDynamically, can include threads
        /// that have already ended.
        /// </summary>
        private Stack threadStack = new Stack();
        
		/// <summary>
		/// Caps only the performance-driven resizing; the initial count taken from
		/// NumRefreshThreads is not limited by it.
		/// </summary>
		private int MAXTHREADS = 15;
		/// <summary>
		/// Static; set while FillQueueSMART runs and cleared by that method's finally on every exit
		/// from its try block.
		/// </summary>
		private static bool isQueueing = false;

		internal FeedProcessor()
		{
		}
	
		/// <summary>
		/// The Performance value of the event is used directly as the desired number of worker
		/// threads.
		/// </summary>
		internal void ProcessPerformanceChangedEvent(object sender, PerformanceChangedEventArgs e)
		{
			setNumThreadsDynamically(e.Performance);
		}

		internal int NumUpdatingthreadsActive
		{
			get
			{
                return threadStack.Count;
			}
		}
		
		/// <summary>
		/// Runs on the caller's thread for the whole refresh and returns only once threadStack is
		/// empty. It then leaves App.StopProcessingFeeds set and, unless quitting, reports
		/// OnlineReady.
		/// </summary>
		internal void StartProcessingSMART()
		{
			App.SetCurrentCultureForThread();
            // Checking and then setting this flag is not atomic, so two callers arriving at
            // the same moment could both get past it. A caller that finds it set returns before
            // the try, so the finally below does not clear the flag of the running call.
            if (alreadyBusy == true)
            {
                return;
            }
            else
            {
                alreadyBusy = true;
            }
            try
            {
                SimpleLogger.Log("Initializing Refresh...", "FeedProcessor.StartProcessing", SimpleLogger.LogMessageTypes.INFO);

                // We need a Queue
                if (queue == null)
                {
                    SimpleLogger.Log("Creating feeds queue...", "FeedProcessor.StartProcessing", SimpleLogger.LogMessageTypes.INFO);
                    queue = new FeedsQueueSMART();
                }
                
                SimpleLogger.Log("Creating Threads...", "FeedProcessor.StartProcessing", SimpleLogger.LogMessageTypes.INFO);
                
				// Creamos tantos threads como sea necesario
				for (int _a = 0; _a < App.Settings.Updating.NumRefreshThreads; _a++)
				{
                    // Each worker receives the same queue reference; addThread logs and swallows
                    // failures, so fewer threads than NumRefreshThreads may end up on the stack.
                    this.addThread();
				}
				isReadyForProcessing = true;

                SimpleLogger.Log("Done creating threads.", "FeedProcessor.StartProcessing", SimpleLogger.LogMessageTypes.INFO);

                App.OnActivityStateChanged(iVnActivityState.ScheduleActive);

                // Waiting for all threads to finish
                while (threadStack.Count > 0)
                {
                    // While no stop is requested the loop only sleeps. After a stop, the first
                    // pass clears and drops the queue and every pass removes one thread, so five
                    // threads take five passes.
                    if (App.StopProcessingFeeds == false && App.Quitting == false)
                    {
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        try
                        {
                            if (queue != null)
                            {
                                queue.Clear();
                                queue = null;
                            }
                        }
                        catch
                        {
                        }

                        // generate a Syncd Stack based on our current threads collection
                        Stack syncStack = Stack.Synchronized(this.threadStack);
                        // now iterate the synched stack
                        lock (syncStack)
                        {
                            // Drain all...
                            if (syncStack.Count > 0)
                            {
                                //kill me!
                                Thread localThread = (Thread)syncStack.Pop();
                                // Only a live thread is aborted, but every popped thread is
                                // joined, so threads are removed one at a time, the last one
                                // started first.
                                if (localThread.IsAlive == true)
                                {
                                    localThread.Abort();
                                }
                                localThread.Join();
                            }
                        }
                    }
                }
                SimpleLogger.Log("Feed checking threads destroyed.", "FeedProcessor.StartProcessing", SimpleLogger.LogMessageTypes.INFO);
                // Leaves StopProcessingFeeds set after a normal end, which the fill methods check
                // before each feed so that they stop adding keys.
                App.StopProcessingFeeds = true;
                if (App.Quitting == false)
                {
                    App.OnActivityStateChanged(iVnActivityState.OnlineReady);
                }
                alreadyBusy = false;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error: Refresh Feeds operation failed due to: " + ex.Message + ", " + ex.InnerException, "Engine.FeedProcessor.StartProcessingSmart", SimpleLogger.LogMessageTypes.ERROR);
                alreadyBusy = false;
            }
            finally
            {
                try
                {
                    // After an exception or abort in the try, whatever threads remain are aborted
                    // here without being joined; after a normal end the stack is already empty.
                    while (threadStack.Count > 0)
                    {
                        SimpleLogger.Log("Trying to kill " + threadStack.Count + " feed processing threads...", "", SimpleLogger.LogMessageTypes.INFO);
                        Thread localThread = (Thread)threadStack.Pop();
                        if (localThread.IsAlive == true)
                        {
                            localThread.Abort();
                        }
                    }
                }
                catch (Exception ex)
                {
                    SimpleLogger.Log("Error while killing threads: " + ex.Message + ", " + ex.InnerException, "Engine.FeedProcessor.StartProcessingSmart", SimpleLogger.LogMessageTypes.ERROR);
                }
                alreadyBusy = false;
            }
		}
		
		/// <summary>
		/// Caps the requested count at MAXTHREADS, then adds threads or pops and aborts the most
		/// recently added ones until the stack size matches; aborted threads are not joined.
		/// Example: with 5 threads, num 20 becomes 15 and 10 threads are added, while num 2 aborts
		/// 3. A negative num pops until the stack is empty, and the resulting exception is logged
		/// by the outer catch.
		/// </summary>
		private void setNumThreadsDynamically(int num)
		{
			try
			{
                int countThreads = threadStack.Count;

                if (num > MAXTHREADS)
                {
                    num = MAXTHREADS;
                }

                if (num > threadStack.Count)
                {
                    for(int i=countThreads;i<num;i++)
                    {
                        this.addThread();
                        SimpleLogger.Log("New feed worker thread added. Total: " + threadStack.Count.ToString() + " threads running.", "FeedProcessor.SetNumThreadsDynamically", SimpleLogger.LogMessageTypes.INFO);
                    }
                }
                else
                {
                    for(int i = num;i<countThreads;i++)
                    {
                        //kill me!
                        Thread localThread = (Thread)threadStack.Pop();
                        try
                        {
                            localThread.Abort();
                            localThread = null;
                            SimpleLogger.Log("Feed worker thread removed. Total: " + threadStack.Count.ToString() + " threads running.", "FeedProcessor.SetNumThreadsDynamically", SimpleLogger.LogMessageTypes.INFO);
                        }
                        catch { }
                    }
                }			
            }
			catch (Exception ex)
			{
				SimpleLogger.Log("Error updating performance due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Starts one FeedWorker over the current queue as a lowest-priority background STA thread.
		/// The thread is pushed only after Start succeeds, so a failed start leaves the count
		/// unchanged.
		/// </summary>
		private void addThread()
		{
			try
			{
                FeedWorker sTask = new FeedWorker(this.queue);

                Thread fr = new Thread(sTask.RefreshAllFeedsSMART);

                fr.ApartmentState = ApartmentState.STA;
                fr.IsBackground = true;
                fr.Priority = ThreadPriority.Lowest;
                fr.Name = "Feed Refresh Thread";
                fr.Start();
                threadStack.Push(fr);
            }
			catch (Exception ex)
			{
                SimpleLogger.Log("Error creating refresh thread due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		internal bool IsReadyForProcessing
		{
			get
			{
				return isReadyForProcessing;
			}
			set
			{
				isReadyForProcessing = value;
			}
		}

		#region FillQueueSMART	
		/// <summary>
		/// Orders feeds by ScheduleTimeUTC ascending, so 09:00 comes before 10:00 and the most
		/// overdue feeds are queued first. Equal ScheduleTime strings compare equal without being
		/// parsed, and a feed whose time cannot be read is placed ahead of the other one.
		/// </summary>
		class sortByScheduledDateTimeHelper : IComparer
		{
            public sortByScheduledDateTimeHelper()
            {
            }

            int IComparer.Compare(object a, object b)
            {
                Feed fa = (Feed)a;
                Feed fb = (Feed)b;

                if (fa.Schedule.ScheduleTime == fb.Schedule.ScheduleTime)
                {
                    return 0;
                }
                else
                {
                    DateTime fad;
                    DateTime fbd;
                    try
                    {
                        fad = fa.Schedule.ScheduleTimeUTC;
                    }
                    catch
                    {
                        return -1;
                    }
                    try
                    {
                        fbd = fb.Schedule.ScheduleTimeUTC;
                    }
                    catch
                    {
                        return 1;
                    }
                    return fad.CompareTo(fbd);
                }
            }
        }

		/// <summary>
		/// Returns without queuing anything when there is no internet connection, or when the queue
		/// still does not exist after a single 5-second wait.
		/// </summary>
		internal void FillQueueSMART()
		{
			try
			{
                if (Network.IsConnectedToInternet() == false)
                {
                    return;
                }

                // When App.bork is set, DisableFeeds is called only by the call that first finds
                // App.Borked false, and the fill then carries on.
                if (App.bork == true)
                {
                    if (App.Borked == false)
                    {
                        App.MySubscriptions.DisableFeeds();
                    }
                    App.Borked = true;
                }

                if (isQueueing == true)
                {
                    return;
                }
                else
                {
                    isQueueing = true;
                }

                if (queue == null)
                {
                    Thread.Sleep(5000);
                    if (queue == null)
                    {
                        return;
                    }
                }

                // Queue.Synchronized gives a wrapper whose SyncRoot is the queue's own, so the
                // locks here, in FillQueueWithAllFeeds and in EmptyQueue all serialize on the same
                // object.
                Queue syncedQueue = Queue.Synchronized(queue);
                
                // Make a copy to let the methods edit the mySubscriptions collection.
                ArrayList myFeeds = App.MySubscriptions.GetFeedsCopy();

                // Order feeds by ScheduleTimeUTC to check overdue feeds first
                myFeeds.Sort(this.sortScheduleTimeDescending());

                for (int i = 0; i < myFeeds.Count; i++)
                {
                    try
                    {
                        Thread.Sleep(10);
                        if (App.StopProcessingFeeds == true)
                        {
                            syncedQueue.Clear();
                            return;
                        }

                        Feed f = (Feed)myFeeds[i];

                        // A key that is already waiting is not queued twice, and a feed marked
                        // Busy is left out.
                        if (syncedQueue.Contains(f.Key) == true)
                        {
                            continue;
                        }

                        if (f.Busy == false)
                        {
                            // A feed with a schedule time is queued only if it is neither inactive
                            // nor invalid and its time lies in the past; a time that cannot be
                            // read is first reset from the current time.
                            if (f.Schedule.ScheduleTime != null && f.Schedule.ScheduleTime.Length > 0 && f.LinkInactive == false && f.LinkInvalid == false)
                            {
                                try
                                {
                                    DateTime test = f.Schedule.ScheduleTimeUTC;
                                }
                                catch (Exception)
                                {
                                    f.Schedule.ScheduleTime = almeRix.Util.Utility.StoreDateTimeUTC(DateTime.Now);
                                }
                                // Compare returns below zero only for a strictly earlier time, so
                                // a time equal to now is left for a later fill.
                                if (DateTime.Compare(f.Schedule.ScheduleTimeUTC, DateTime.Now) < 0)
                                {
                                    lock (syncedQueue.SyncRoot)
                                    {
                                        syncedQueue.Enqueue(f.Key);
                                    }
                                }
                            }
                            else if (f.Schedule.ScheduleTime == "" || f.Schedule.ScheduleTime == null)
                            {
                                if (f.LinkInactive == false && f.LinkInvalid == false)
                                {
                                    lock (syncedQueue.SyncRoot)
                                    {
                                        syncedQueue.Enqueue(f.Key);
                                    }
                                }
                            }
                        }
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception ex)
                    {
                        SimpleLogger.Log("Error during feed queueing: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
            }
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Stopped feed queueing: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
            finally
            {
                isQueueing = false;
            }
        }

        private IComparer sortScheduleTimeDescending()
        {
            return new sortByScheduledDateTimeHelper();
        }
        #endregion

        /// <summary>
        /// Saves the subscriptions, then queues every feed not marked inactive, ignoring schedule
        /// times and LinkInvalid. There is no isQueueing check, and the queue's SyncRoot is held
        /// for the whole loop, including the 10 ms pause per feed, so 200 feeds keep it held for at
        /// least 2 seconds.
        /// </summary>
        internal void FillQueueWithAllFeeds()
		{
			try
			{
                if (Network.IsConnectedToInternet() == false)
                {
                    return;
                }

                if (App.bork == true)
                {
                    if (App.Borked == false)
                    {
                        App.MySubscriptions.DisableFeeds();
                    }
                    App.Borked = true;
                }

                if (queue == null)
                {
                    Thread.Sleep(5000);
                    if (queue == null)
                    {
                        return;
                    }
                }

                App.MySubscriptions.Save();

                ArrayList localFeeds = App.MySubscriptions.GetFeedsCopy();
                ArrayList syncedFeeds = ArrayList.Synchronized(localFeeds);

                Queue syncedQueue = Queue.Synchronized(queue);

                lock (syncedQueue.SyncRoot)
				{
                    lock (syncedFeeds.SyncRoot)
                    {
                        for (int i = 0; i < localFeeds.Count; i++)
                        {
                            try
                            {
                                Thread.Sleep(10);
                                if (App.StopProcessingFeeds == true)
                                {
                                    queue.Clear();
                                    return;
                                }

                                Feed f = (Feed)localFeeds[i];

                                // Busy feeds and keys already in the queue are skipped below, so
                                // calling this repeatedly never duplicates keys.
                                if (f.LinkInactive == true)
                                {
                                    continue;
                                }

                                // Make sure the feed is not in the queue and not busy
                                if (syncedQueue.Contains(f.Key) == false && f.Busy == false)
                                {
                                    syncedQueue.Enqueue(f.Key);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
                SimpleLogger.Log("Error filling feed queue: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
	
		/// <summary>
		/// Removes all pending keys under the queue's SyncRoot. If the queue is null,
		/// Queue.Synchronized throws ArgumentNullException, which is caught and logged.
		/// </summary>
		internal void EmptyQueue()
		{
			try
			{
                Queue syncedQueue = Queue.Synchronized(queue);
                lock (syncedQueue.SyncRoot)
				{
                    syncedQueue.Clear();

				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error while clearing the queue: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
	}
}
