using System;
using System.Threading;
using almeRix.Util;

namespace almeRix.Engine
{
	/// <summary>
	/// This class manages all the work processes
	/// </summary>
	internal class WorkProcess
	{
		/// <summary>
		/// Static, so all WorkProcess instances share one run state.
		/// </summary>
		private static bool active = false;
		private static bool quitting = false;
		private OLProcess parent;
		private FeedProcessor feedProcessor = null;
		private Thread smartworker = null;
		private BackgroundProcess backgroundProcess = null;

		internal WorkProcess(OLProcess Parent)
		{
			this.parent = Parent;
		}

		internal WorkProcess() : this(App.OutlookProcess)
		{
		}

		internal void RunFeedProcessMonitor()
		{
			// Runs on its own thread, so the culture and background flag must be set here; as a
			// background thread it will not keep the process alive at exit.
			App.SetCurrentCultureForThread();
			Thread.CurrentThread.IsBackground = true;
			active = true;
			
			try
			{
				feedProcessMonitor();
			}
			catch (ThreadAbortException)
			{
				// ResetAbort stops the abort from being rethrown at the end of the catch, so the
				// method returns quietly and skips the stop log.
				Thread.ResetAbort();
				return;
			}
			
			SimpleLogger.Log("Stopped Scheduler", "WorkProcess.RunFeedProcessMonitor", SimpleLogger.LogMessageTypes.INFO);
		}

		internal void SetStartFeedProcessMonitor()
		{
			App.StopProcessingFeeds = false;
			
			active = true;
		}

		internal void SetStopFeedProcessMonitor()
		{
			App.StopProcessingFeeds = true;

			active = false;

			Thread.Sleep(0);
		}

		internal void RunBackgroundProcess()
		{
			App.SetCurrentCultureForThread();
			Thread.CurrentThread.IsBackground = true;
			backgroundProcess = new BackgroundProcess();
			backgroundProcess.Run();
		}

		internal void SetStartBackgroundProcess()
		{
			backgroundProcess.Run();

			Thread.Sleep(0);
		}

		internal void SetStopBackgroundProcess()
		{
			backgroundProcess.Stop();

			Thread.Sleep(0);
		}

		private void feedProcessMonitor()
		{
		    try
			{
				quitting = false;

				if (App.Settings.Updating.BeginCheckingFeedsOnStartup)
				{
					// Waits the startup delay in 100 ms steps, so for example a delay of 1000
					// sleeps eleven times.
					for (int i=0; i <= App.StartCheckingFeedsDelay; i=i+100)
					{
						Thread.Sleep(100);
					}
				}
				SimpleLogger.Log("Scheduler Active", "WorkProcess.feedProcessMonitor", SimpleLogger.LogMessageTypes.INFO);
				App.OnActivityStateChanged(iVnActivityState.ScheduleActive);
				while (true)
				{
					// Both flags are checked on every pass; after a stop has run, quitting is true
					// and the loop exits.
					if (active == true) 
						startQueueingAndProcessing();
					if (active == false) 
						stopFeedProcessingAndQueueingSMART();
					// Any call to the stop routine sets quitting, so once active goes false the
					// monitor ends for good and must be restarted.
					if (quitting == true) 
						return;
					Thread.Sleep(5000);
				}//while
			}
			catch (ThreadInterruptedException e)
			{
				SimpleLogger.Log("Interrupting thread: " + e.Message,e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			catch (ThreadAbortException)
			{
				Thread.ResetAbort();	
				return;
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Error monitoring feed process: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			finally
			{
				try
				{
					if (feedProcessor != null)
					{
						// Unsubscribes the handler added at start-up so a later Check Feeds click
						// does not reach a stale processor.
						App.OutlookProcess.CheckFeedsClicked -= new FillQueueHandler(feedProcessor.FillQueueWithAllFeeds);
					}

				}
				catch (Exception)
				{
				}

				try
				{
					stopFeedProcessingAndQueueingSMART();
				}
				catch
				{
				}
			}
		}

        //start queueing and processing smart
		private void startQueueingAndProcessing()
		{
			try
			{	
				if (App.Settings.Updating.ScheduleEnabled == false || App.StopProcessingFeeds == true)
				{
					SimpleLogger.Log("Feed Queueing and Processing Aborted", "WorkProcess.startQueueingAndProcessing", SimpleLogger.LogMessageTypes.INFO);
					// Clearing active makes the same loop pass run the stop routine, which ends
					// the monitor.
					active = false;
					return;
				}

				if (App.MySubscriptions.Count() > 0)
				{
					// Only one processor and worker thread are created; later passes just refill
					// the queue. A processor that a stop has ended is made anew when the scheduler
					// is started again before this monitor noticed the stop.
					if (feedProcessor == null || !smartworker.IsAlive)
					{
						SimpleLogger.Log("Starting threads for scheduler queueing and feed processing", "WorkProcess.startQueueingAndProcessing", SimpleLogger.LogMessageTypes.INFO);

						//create a new feedprocessor if it is null
						feedProcessor = new FeedProcessor();
						App.OutlookProcess.FeedProcessorGlobal = feedProcessor;

						//check feeds from menu handler
						App.OutlookProcess.CheckFeedsClicked += new FillQueueHandler(feedProcessor.FillQueueWithAllFeeds);

						//the smart processor worker thread
						smartworker = new Thread(new ThreadStart(feedProcessor.StartProcessingSMART));
						// The worker is set to STA because it uses Outlook COM objects; the
						// property must be set before Start.
						smartworker.ApartmentState	= ApartmentState.STA;
						smartworker.IsBackground		= true;
						smartworker.Priority				= ThreadPriority.BelowNormal;

						//give feed thread process name
						smartworker.Name = "Feed Processor Background Feed Processor Threads Launcher";
						smartworker.Start();
						Thread.Sleep(0);
					}

					//here it will be added to the queue the feeds periodically based on the new time interval used for check
					if (feedProcessor != null)
						feedProcessor.FillQueueSMART();
				}//if

			}
			catch (ThreadInterruptedException e)
			{
				SimpleLogger.Log("Stopping Thread: " + e.Message,e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			catch (ThreadAbortException)
			{
				//bypass the thread abort error generated while closing thread process
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Error while starting feeds processing: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

		}

        //stop feed processing and queueing smart
		private void stopFeedProcessingAndQueueingSMART()
		{
			try
			{
					// Set first so the monitor loop exits even if the rest of the stop fails.
					quitting = true;

					if (feedProcessor != null)
					{
						SimpleLogger.Log("Completely trying to stop feeds processing...","WorkProcess.StopCheckingFeeds",SimpleLogger.LogMessageTypes.INFO);
				
						//this global var is set so no new feeds can be downloaded, this will stop the download of any other feeds in the middle of the task
						App.StopProcessingFeeds = true;

						Thread.Sleep(0);

						//stop the feed processor here for sure
						feedProcessor.IsReadyForProcessing = false;
						// Releasing the reference does not end the worker thread;
						// IsReadyForProcessing is what signals it.
						feedProcessor = null;
						App.OutlookProcess.FeedProcessorGlobal = null;

						SimpleLogger.Log("Stopped feeds processing.","WorkProcess.StopCheckingFeeds",SimpleLogger.LogMessageTypes.INFO);

					}//if

			}//try
			catch (ThreadInterruptedException e)
			{
				SimpleLogger.Log("Stopping Thread Feed Processor: " + e.Message,e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			catch (ThreadAbortException)
			{
				Thread.ResetAbort();
				App.OutlookProcess.FeedProcessorGlobal = null;
				feedProcessor = null;
				return;
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Error while stopping feeds processing: " + e.Message,e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				quitting = true;
			}
		}
	}
}
