/*
 * Runs scheduled feed refreshing as a pool of background worker threads that are all given one
 * shared static queue of feed keys. StartProcessingSMART creates the queue if needed, starts the
 * configured number of workers and then blocks, polling once a second, until a stop or quit is
 * seen and the tracked thread stack has been popped empty. FillQueueSMART and
 * FillQueueWithAllFeeds fill that queue from the subscriptions; the first adds only feeds whose
 * schedule time has passed. EmptyQueue and StopProcessingThreads drain it. Manual refreshes get
 * one thread per request, tracked on a separate stack so they never count toward the scheduled
 * pool. All state is static, so every instance shares it.
 */
using System;
using System.Collections;
using System.Threading;
using almeRix.Feeds.Subscriptions;
using almeRix.UI;
using almeRix.Util;

namespace almeRix.Engine
{
    internal class FeedUpdateThreadsManager 
    {
        /// <summary>
        /// Holds the Thread objects of scheduled workers. StartProcessingSMART waits on its count
        /// and SetNumThreadsDynamically grows or shrinks it. Popping an entry only removes it from
        /// this stack.
        /// </summary>
        private static readonly Stack _threadStack = new Stack();
        /// <summary>
        /// Tracks threads started by RefreshManually, kept apart so NumUpdatingthreadsActive and
        /// the scheduling loop ignore manual refreshes.
        /// </summary>
        private static readonly Stack _threadStackForManualUpdates = new Stack();
        /// <summary>
        /// Upper bound applied only when a performance event changes the thread count; the startup
        /// count from preferences is not capped by it.
        /// </summary>
        private const int MAXTHREADS = 15;
        /// <summary>
        /// Set while a StartProcessingSMART call owns the scheduling loop.
        /// </summary>
        private static bool _alreadyBusy;
        private static bool _isReadyForProcessing;
        /// <summary>
        /// Set while a FillQueueSMART pass runs, so an overlapping call returns at once.
        /// </summary>
        private static bool _isQueueing;
        /// <summary>
        /// Created lazily by StartProcessingSMART and set to null by StopProcessingThreads. While
        /// it is null, the fill methods wait once and then give up until a new start recreates it.
        /// </summary>
        private static FeedsQueueSMART _queue;


        #region properties
        // Return num active threads
        internal int NumUpdatingthreadsActive
        {
            get
            {
                // Counts only scheduled workers; manual refresh threads are not included.
                return _threadStack.Count;
            }
        }
        internal bool IsReadyForProcessing
        {
            get { return _isReadyForProcessing; }
            set { _isReadyForProcessing = value; }
        }

        // Handler for performance change event
        internal void ProcessPerformanceChangedEvent(Object sender, PerformanceChangedEventArgs e)
        {
            // The event's Performance value is taken as the wanted worker count.
            SetNumThreadsDynamically(e.Performance);
        }
        #endregion

        #region methods
        /// <summary>
        /// Start processing
        /// </summary>
        internal void StartProcessingSMART()
        {
            // Only one call runs the scheduling loop at a time. Later calls return until the
            // flag is cleared on exit; they return before the try, so the finally below, which
            // drains the shared thread stack, runs only for the call that owns the loop.
            if (_alreadyBusy)
                return;

            _alreadyBusy = true;

            try
            {
				App.SetCurrentCultureForThread();

                SimpleLogger.Log("Initializing Refresh...", "FeedUpdateThreadsManager.StartProcessing",
                                 SimpleLogger.LogMessageTypes.INFO);

                //create worker objects
                if (_queue == null)
                {
                    SimpleLogger.Log("Creating feeds queue...", "FeedUpdateThreadsManager.StartProcessing",
                                     SimpleLogger.LogMessageTypes.INFO);
                    // The queue is reused across runs while it exists, so keys queued before a
                    // start are kept.
                    _queue = new FeedsQueueSMART();
                }

                SimpleLogger.Log("Creating Threads...", "FeedUpdateThreadsManager.StartProcessing",
                                 SimpleLogger.LogMessageTypes.INFO);

                // A failed AddThread is only logged, so fewer workers than configured may start.
                // If none start, the stack is empty and the wait loop below ends at once.
                for (int i = 0; i < App.Preferences.Updating.NumRefreshThreads; i++)
                {
                    AddThread();
                }

                _isReadyForProcessing = true;    

                SimpleLogger.Log("Done creating threads.", "FeedUpdateThreadsManager.StartProcessing",
                                 SimpleLogger.LogMessageTypes.INFO);

                App.OnActivityStateChanged(iVnActivityState.ScheduleActive);

                // Polls once a second while running. Once a stop or quit is seen, each pass calls
                // StopProcessingThreads, which pops one entry. A pool of 5 therefore needs 5
                // passes, with no wait between them.
                while (_threadStack.Count > 0)
                {
                    if (!App.StopProcessingFeeds && !App.Quitting)
                    {
                        // A timed join on the current thread cannot complete, so it simply blocks
                        // for the full second.
                        Thread.CurrentThread.Join(1000);
                    }
                    else
                        StopProcessingThreads();
                } 



                SimpleLogger.Log("Feed checking threads destroyed.", "FeedUpdateThreadsManager.StartProcessing",
                                 SimpleLogger.LogMessageTypes.INFO);

                // Leaves the stop flag set after the pool is gone, whatever emptied the stack,
                // including SetNumThreadsDynamically(0).
                App.StopProcessingFeeds = true;
                if (!App.Quitting)
                    App.OnActivityStateChanged(iVnActivityState.OnlineReady);

                _alreadyBusy = false;
            }
            catch (ThreadAbortException ) 
            {
                // Cancels the abort so the thread keeps running after this handler; the finally
                // block still runs.
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception  ex)
            {
                SimpleLogger.Log("Error: Refresh Feeds operation failed due to: " + ex.Message + ", " +
                                 ex.InnerException, "Engine.FeedUpdateThreadsManager.StartProcessingSmart", SimpleLogger.LogMessageTypes.ERROR);

                _alreadyBusy = false;
            }
            finally
            {
                try
                {
                    // Removes any entries left after an abort or error, so the next start begins
                    // from a zero count. Popping removes the tracking entry only; nothing here
                    // signals the thread itself.
                    while (_threadStack.Count > 0)
                    {
                        Thread.CurrentThread.Join(0);
                        SimpleLogger.Log("Trying to kill " + _threadStack.Count + " feed processing threads...","",SimpleLogger.LogMessageTypes.INFO);
                        _threadStack.Pop();
                    }
                }
                catch (Exception ex)
                {
                    SimpleLogger.Log("Error while killing threads: " + ex.Message + ", " +
                                   ex.InnerException, "Engine.FeedUpdateThreadsManager.StartProcessingSmart", SimpleLogger.LogMessageTypes.ERROR);
                }
                // Cleared on every exit, so a failed run does not block later starts.
                _alreadyBusy = false;
            }
        }
        /// <summary>
        /// Stop processing threads
        /// </summary>
        private static void StopProcessingThreads()
        {
            // The queue is cleared and dropped only when it holds keys; an empty queue stays in
            // place.
            if (_queue != null && _queue.Count > 0)
            {
                _queue.Clear();

                // With the queue null, the next StartProcessingSMART builds a new one.
                _queue = null;
            }

            // Get a synchronized wrapper for the thread stack to be cleared
            Stack done = Stack.Synchronized(_threadStack);

            // Removes at most one entry per call; the caller's loop repeats until the stack is
            // empty.
            lock (done)
            {
                if (done.Count > 0)
                    done.Pop();
            }
        }

        /// <summary>
        /// Pops at most one manual thread entry per call, so several running manual refreshes need
        /// several calls. Errors are only logged.
        /// </summary>
        internal static void StopManualUpdates()
        {
            try
            {
                // Get a synchronized wrapper for the thread stack to be cleared
                Stack done = Stack.Synchronized(_threadStackForManualUpdates);

                lock (done)
                {
                    if (done.Count > 0)
                        done.Pop();
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error while killing threads: " + ex.Message + ", " +
                                 ex.InnerException, "Engine.FeedUpdateThreadsManager.StopManualUpdates", SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Set number of threads to perform feed checking workload dynamically
        /// </summary>
        /// <param name="num">Number of threads to run</param>
        private static void SetNumThreadsDynamically(int num)
        {
            try
            {
                // Starting count, kept because the live count changes inside the loops below.
                int added = _threadStack.Count;

                // Example: with 4 threads and a request for 20, num becomes 15 and 11 threads are
                // added. With 10 threads and a request for 6, 4 entries are popped.
                if (num > MAXTHREADS)
                    num = MAXTHREADS;

                if (num > _threadStack.Count)
                {
                    // The loop bounds come from the starting count, so a failed AddThread is not
                    // retried and the pool ends up smaller than num.
                    for (int i = added; i < num; i++)
                    {
                        AddThread();
                        SimpleLogger.Log("New feed worker thread added. Total: " + _threadStack.Count + " threads running.", "FeedUpdateThreadsManager.SetNumThreadsDynamically", SimpleLogger.LogMessageTypes.INFO);
                    }
                }
                else
                {
                    // A request of 0 pops every entry, which also ends the wait loop in
                    // StartProcessingSMART.
                    for (int i = num; i < added; i++)
                    {
                        _threadStack.Pop();
                        try
                        {
                            SimpleLogger.Log("Feed worker thread removed. Total: " + _threadStack.Count + " threads running.", "FeedUpdateThreadsManager.SetNumThreadsDynamically", SimpleLogger.LogMessageTypes.INFO);
                        }
                        catch {}
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error updating performance due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Add feed refresh thread
        /// </summary>
        private static void AddThread()
        {
            try
            {
                // Every scheduled worker is given the same shared _queue and false, whereas
                // RefreshManually passes its own queue and true.
                FeedWorker Worker = new FeedWorker(_queue, false);

                Worker.FeedUpdated += UIHelper.HandleFeedUpdatedEvents;

                // Background threads do not keep the process alive at exit. Lowest priority keeps
                // scheduled refreshing behind other work.
                Thread th = new Thread(Worker.RefreshAllFeedsSMART) {IsBackground = true, Priority = ThreadPriority.Lowest, Name = "Feed Refresh Thread"};

                // Apartment state has to be set before Start; after that the call fails.
                th.SetApartmentState(ApartmentState.STA);

                th.Start();

                // Pushed only after a successful Start, so a thread that failed to start is never
                // counted.
                _threadStack.Push(th);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error creating refresh thread due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Starts one normal-priority thread per call, running a worker over the caller's queue of
        /// feed keys instead of the shared one.
        /// </summary>
        internal static void RefreshManually(FeedsQueueSMART selectedFeedKeys)
        {
            try
            {
                FeedWorker Worker = new FeedWorker(selectedFeedKeys, true);

                Worker.FeedUpdated += UIHelper.HandleFeedUpdatedEvents;

                Thread th = new Thread(Worker.RefreshAllFeedsSMART) { IsBackground = true, Priority = ThreadPriority.Normal, Name = "Feed Refresh - Manual" };

                th.SetApartmentState(ApartmentState.STA);

                th.Start();

                _threadStackForManualUpdates.Push(th);

                SimpleLogger.Log("Launching manual update thread for " + selectedFeedKeys.Count + " feeds.", "FeedUpdateThreadsManager.RefreshManually", SimpleLogger.LogMessageTypes.INFO);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error creating refresh thread due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        #endregion

        internal static void Refresh()
        {
        }

        /// <summary>
        /// Queues the keys of feeds that are due, skipping any that are already queued or busy.
        /// Nothing is done when offline.
        /// </summary>
        internal void FillQueueSMART()
        {
            try
            {
                if (!Network.IsConnectedToInternet())
                    return;

                // When App.bork is set, feeds are disabled once, guarded by App.Borked, and
                // queueing then continues.
                if (App.bork)
                {        
                    if (!App.Borked)
                        App.MySubscriptions.DisableFeeds();

                    App.Borked = true;
                } 

                // Checked after the network test. The finally block clears the flag on every exit
                // from the try, including the early returns above.
                if (_isQueueing)
                    return;

                _isQueueing = true;

                // If the queue is missing, waits five seconds once for a start to create it, then
                // gives up.
                if (_queue == null)
                {
                    Thread.CurrentThread.Join(5000); //sleep

                    if (App.Quitting)
                        return;

                    if (_queue == null)
                        return;
                }

                // Synchronized wrapper over the shared queue; explicit locks on its SyncRoot still
                // guard the individual enqueues.
                Queue     queue      = Queue.Synchronized(_queue); //obtains lock on queue
                ArrayList copiedList = App.MySubscriptions.GetFeedsCopy(); //obtain lock on feeds

                // Orders the copy by schedule time, earliest first; feeds whose time cannot be
                // read sort toward the front.
                copiedList.Sort(SortScheduleTimeDescending());

                for (int i = 0; i < copiedList.Count; i++)
                {
                    try
                    {
                        Thread.CurrentThread.Join(0);

                        if (App.Quitting)
                            return;

                        // A stop request clears all queued keys, not only those added in this
                        // pass.
                        if (App.StopProcessingFeeds)
                        {
                            queue.Clear();
                            return;
                        }

                        Feed feed = (Feed) copiedList[i];

                        // Prevents duplicate keys and re-queueing a feed that is busy.
                        if (queue.Contains(feed.Key) || feed.Busy) 
                            continue;

                        // Feeds with a schedule are queued only when due, and those without one
                        // are queued at once. Inactive or invalid links are never queued here.
                        if (!string.IsNullOrEmpty(feed.Schedule.ScheduleTime) && !feed.LinkInactive && !feed.LinkInvalid)
                        {
                            try
                            {
                                // Only probes whether ScheduleTimeUTC can be read; the value
                                // itself is unused.
                                DateTime dt = feed.Schedule.ScheduleTimeUTC;
                            }
                            catch (Exception)
                            {
                                // An unreadable schedule is reset to the current time, so the
                                // comparison below has a readable value.
                                feed.Schedule.ScheduleTime = (Utility.StoreDateTimeUTC(DateTime.Now));
                            }

                            // Due when the schedule lies before now: a feed scheduled five minutes
                            // ago is queued, one scheduled five minutes ahead is not.
                            if (DateTime.Compare(feed.Schedule.ScheduleTimeUTC, DateTime.Now) < 0)
                            {                         
                                lock (queue.SyncRoot)
                                    queue.Enqueue(feed.Key);
                            }
                        }
                        else if (String.IsNullOrEmpty(feed.Schedule.ScheduleTime) && !feed.LinkInactive && !feed.LinkInvalid)
                            lock (queue.SyncRoot)
                                queue.Enqueue(feed.Key);
                    }
                    catch(ThreadAbortException)
                    {
                    }
                    catch (Exception ex)
                    {
                        SimpleLogger.Log("Error during feed queueing: " + ex.Message, ex.StackTrace,
                                         SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
            }
            catch (ThreadAbortException )
            {
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Stopped feed queueing: " + ex.Message, ex.StackTrace,
                                 SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                _isQueueing = false;
            }
        } // method

        /// <summary>
        /// Compares two feeds for the Sort in FillQueueSMART.
        /// </summary>
        class SortByScheduledDateTimeHelper : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Feed feedA = (Feed) a;
                Feed feedB = (Feed) b;

                // Identical schedule strings count as equal without parsing, so two empty or two
                // identical broken values compare equal.
                if (feedA.Schedule.ScheduleTime == feedB.Schedule.ScheduleTime)
                    return 0;

                DateTime d1;
                try
                {
                    d1 = feedA.Schedule.ScheduleTimeUTC;
                }
                catch
                {
                    // If A's time cannot be read, A sorts first and B is not examined.
                    return -1;
                }

                DateTime d2;
                try
                {
                    d2 = feedB.Schedule.ScheduleTimeUTC;
                }
                catch
                {
                    // If only B's time cannot be read, B sorts first.
                    return 1;
                }

                // When both times are readable, the order is chronological, earlier first.
                return d1.CompareTo(d2);
            }
        }

        /// <summary>
        /// Returns a new comparer whose order is earliest schedule first.
        /// </summary>
        static IComparer SortScheduleTimeDescending()
        {
            return new SortByScheduledDateTimeHelper();
        }

        /// <summary>
        /// Runs the fill on a below-normal background thread, so the caller returns at once. A
        /// failure to start the thread is ignored.
        /// </summary>
        internal void FillQueueWithAllFeeds()
        {
            try
            {
                Thread th = new Thread(FillQueueWithAllFeedsOnThread) {Name = "Fill Queue", Priority = ThreadPriority.BelowNormal, IsBackground = true};

                th.SetApartmentState(ApartmentState.STA);
                th.Start();
            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// Saves the subscriptions, then queues every feed whose link is not inactive, ignoring
        /// schedule times.
        /// </summary>
        private static void FillQueueWithAllFeedsOnThread()
        {
            try
            {
                if (!Network.IsConnectedToInternet())
                    return;

                if (App.bork)
                {
                    if (!App.Borked)
                        App.MySubscriptions.DisableFeeds();

                    App.Borked = true;
                }

                if (_queue == null)
                {
                    Thread.CurrentThread.Join(5000); //sleep

                    if (App.Quitting)
                        return;

                    if (_queue == null)
                        return;
                }

                //save subs
                App.MySubscriptions.Save();

                ArrayList     copiedList  = App.MySubscriptions.GetFeedsCopy(); //obtain lock on feeds
                ArrayList     subscriptionListSynced = ArrayList.Synchronized(copiedList);
                Queue     queue      = Queue.Synchronized(_queue); //obtain lock on queue

                // Holds the queue lock for the whole pass. EmptyQueue, which locks the same
                // SyncRoot, waits until every key is added. Locks are taken queue first, then
                // list.
                lock (queue.SyncRoot)
                {
                    lock (subscriptionListSynced.SyncRoot)
                    {
                        for (int i = 0; i < copiedList.Count; i++)
                        {
                            try
                            {
                                Thread.CurrentThread.Join(0);

                                if (App.Quitting)
                                    return;

                                // Clears the underlying queue directly; the lock is already held
                                // here.
                                if (App.StopProcessingFeeds)
                                {
                                    _queue.Clear();
                                    return;
                                }

                                Feed feed = (Feed)copiedList[i];

                                // Unlike FillQueueSMART, feeds with invalid links or future
                                // schedules are still queued.
                                if (feed.LinkInactive)
                                    continue;

                                if (queue.Contains(feed.Key) || feed.Busy)
                                    continue;

                                queue.Enqueue(feed.Key);
                            }
                            catch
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

        internal void EmptyQueue()
        {
            try
            {
                // A null _queue makes Queue.Synchronized throw, which ends in the log below. A
                // running FillQueueWithAllFeeds pass holds the same lock, so clearing waits until
                // that pass finishes.
                Queue queue = Queue.Synchronized(_queue);
                lock (queue.SyncRoot)
                {
                    queue.Clear();
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error while clearing the queue: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

    }
}
