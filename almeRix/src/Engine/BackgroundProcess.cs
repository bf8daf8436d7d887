/*
 * Runs a polling loop, meant for its own thread, that decides when to start the item cleanup
 * worker on a separate low-priority STA thread. Run waits 15 seconds and sets RunCleanupNow so the
 * first eligible pass cleans at once. After that it checks once a second whether Outlook is online
 * and auto cleanup is on, and two millisecond counters gate the scheduled path and the hourly
 * path. runCleanup creates a thread running BackgroundTasks.CleanupItems4 only when no earlier one
 * is alive, and Stop sets the shared stopping flag, then aborts and joins a live worker. All three
 * methods share the itemManagementThread field.
 */
using System;
using System.Threading;
using Outlook = Microsoft.Office.Interop.Outlook;
using almeRix.Util;

using almeRix.Feeds.Subscriptions;

namespace almeRix.Engine
{
	internal class BackgroundProcess
	{
		/// <summary>
		/// Holds the most recent cleanup worker thread; runCleanup replaces it only when it is null
		/// or no longer alive, and Stop clears it after joining a live one.
		/// </summary>
		private Thread itemManagementThread = null;
		
		/// <summary>
		/// Set by Stop; Run and runCleanup return as soon as they see it. Nothing in this class
		/// clears it, so an instance that has been stopped will not start cleanup again.
		/// </summary>
		private bool stopping = false;

		/// <summary>
		/// Exceptions that escape the loop are caught below, so Run always returns rather than
		/// throws; it returns from inside the loop when App.Quitting or stopping is seen.
		/// </summary>
		internal void Run()
		{            
			try
			{
				SimpleLogger.Log("Starting Background Process for AutoCleanup", "BackgroundProcess.Run", SimpleLogger.LogMessageTypes.INFO);
				int cleanupIterationTime = 0;
				int backgroundTasksIterationTime = 0;
                // A fixed 15-second delay comes before the first pass; setting RunCleanupNow
                // afterwards makes the first eligible pass skip both counter waits.
                Thread.Sleep(15000);
                App.Settings.Cleanup.RunCleanupNow = true;

				// Main Loop
				do
				{
					Thread.Sleep(1000); // wait 1 sec
                    if (App.Quitting)
                    {
                        return;
                    }
					if (App.OutlookProcess.IsOutlookOnline())
					{

                        // Both counters advance only inside this branch, so time spent offline or
                        // with auto cleanup off does not count toward either interval.
                        if (App.Settings.Cleanup.AutoCleanup == true)
                        {
                            // The counters go up by 1000 per roughly one-second pass, so
                            // the 60000 limit is reached after about 60 passes (1 minute) and
                            // the 3600000 limit after about 3600 passes (60 minutes), as the
                            // comments say.
                            cleanupIterationTime = cleanupIterationTime + 1000;
                            backgroundTasksIterationTime = backgroundTasksIterationTime + 1000;

                            if (stopping == true)
                            {
                                return;
                            }

                            // Below one minute the pass ends unless a cleanup was requested; once
                            // the minute is reached, or on request, the minute counter is reset
                            // below and the remaining checks run.
                            if (cleanupIterationTime < 60000)
                            {
                                if (App.Settings.Cleanup.RunCleanupNow == false)
                                {
                                    continue;
                                }
                            }

                            // Solo corremos las rutinas cada 1 minuto
                            cleanupIterationTime = 0;

                            // If the previous worker is still running, the pending request is
                            // dropped rather than kept for later.
                            if (this.itemManagementThread != null && this.itemManagementThread.IsAlive == true)
                            {
                                // Never run more than 1 thread.
                                App.Settings.Cleanup.RunCleanupNow = false;
                            }
                            else
                            {
                                if (App.OutlookProcess.IsExplorerActive())
                                {
                                    if (App.Settings.Cleanup.AutoCleanup)
                                    {
                                        // In scheduled mode the hourly counter is not used; a
                                        // worker is started on each pass that gets this far while
                                        // IsScheduleStarted is true.
                                        if (App.Settings.Cleanup.AutoCleanOnSchedule == true)
                                        {
                                            try
                                            {
                                                if (App.Settings.Cleanup.IsScheduleStarted() == true)
                                                {
                                                    try
                                                    {
                                                        SimpleLogger.Log("Starting AutoCleanup (Scheduled) Thread", "BackgroundProcess.Run", SimpleLogger.LogMessageTypes.INFO);
                                                        runCleanup();
                                                    }
                                                    catch (ThreadInterruptedException tie)
                                                    {
                                                        SimpleLogger.Log("Interrupting thread: " + tie.Message, tie.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                                                    }
                                                    catch (ThreadAbortException)
                                                    {
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else
                                                {
                                                    // Outside the schedule window the pass ends here; an
                                                    // exception thrown by the schedule check is handled
                                                    // the same way below.
                                                    continue;
                                                }
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // The hourly counter keeps counting across one-minute
                                            // ticks and is reset only when a worker is started on
                                            // this path, so a manual request also restarts the
                                            // hour.
                                            if (backgroundTasksIterationTime < 3600000) // run ones every 60 minutes
                                            {
                                                if (App.Settings.Cleanup.RunCleanupNow == false)
                                                {
                                                    continue;
                                                }
                                            }

                                            // So fire the Janitor every hour
                                            backgroundTasksIterationTime = 0;

                                            try
                                            {
                                                SimpleLogger.Log("Starting AutoCleanup (Background) Thread", "BackgroundProcess.Run", SimpleLogger.LogMessageTypes.INFO);
                                                // The request is consumed here, so later passes
                                                // again wait for the counters unless a new request
                                                // arrives.
                                                App.Settings.Cleanup.RunCleanupNow = false;
                                                runCleanup();
                                            }
                                            catch (ThreadInterruptedException tie)
                                            {
                                                SimpleLogger.Log("Aborting thread: " + tie.Message, tie.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                                            }
                                            catch (ThreadAbortException)
                                            {
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
					}
				} while (true);
			}
			catch (ThreadInterruptedException tie)
			{
				SimpleLogger.Log("Interrupting thread: " + tie.Message, tie.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			catch (ThreadAbortException)
			{
                // ResetAbort cancels the automatic rethrow of the abort at the end of this catch,
                // so an aborted Run returns normally.
                Thread.ResetAbort();
            }
			catch (Exception ex)
			{
                SimpleLogger.Log("Error in BackgroundProcess: " + ex.Message, "BackgroundProcess.Run", SimpleLogger.LogMessageTypes.ERROR);
            }
		}

		/// <summary>
		/// Starts CleanupItems4 on a new thread only when no earlier worker is alive, and does
		/// nothing once stopping is set; failures to create or start the thread are logged, not
		/// thrown.
		/// </summary>
		private void runCleanup()
		{
			try
			{
                if (stopping == true)
                {
                    return;
                }

                if (this.itemManagementThread == null || this.itemManagementThread.IsAlive == false)
				{
                    // A fresh BackgroundTasks per run; its constructor resets the static stopping
                    // flag of BackgroundTasks to false.
                    BackgroundTasks bgTasks = new BackgroundTasks();
                    this.itemManagementThread = new Thread(bgTasks.CleanupItems4);
					// The worker is a background thread, so it does not keep the process alive on
					// exit, and it runs at the lowest priority.
					itemManagementThread.ApartmentState = ApartmentState.STA;
					itemManagementThread.IsBackground = true;
					itemManagementThread.Priority = ThreadPriority.Lowest;
					itemManagementThread.Name = "Item Management";
					itemManagementThread.Start();
					// Sleep(0) only gives up the rest of this time slice; it does not wait for the
					// worker to finish or even to begin.
					Thread.Sleep(0); // let this thread start to completion
				}
			}
			catch (Exception ex)
			{
                SimpleLogger.Log("Error starting cleanup thread due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
		}

		/// <summary>
		/// Sets stopping so Run and runCleanup return at their next check, then aborts a live
		/// worker and blocks in Join until it has ended; the field is cleared only in that case.
		/// </summary>
		internal void Stop()
		{
			try
			{
				this.stopping = true;
				if (itemManagementThread != null)
				{
					if (itemManagementThread.IsAlive == true)
					{
                        // Abort raises ThreadAbortException inside the worker at whatever step it
                        // is on; Join then waits until the thread has actually finished.
                        itemManagementThread.Abort();
                        itemManagementThread.Join();
                        this.itemManagementThread = null;
					}
				}
			}
			catch (Exception ex)
			{
                SimpleLogger.Log("Error stopping cleanup thread due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
		}
	}
}
