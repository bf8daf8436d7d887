/*
 * Holds one process-wide engine object that starts and stops the worker threads driving feed
 * updates. StartWorking and StartBackgroundProcess share one lazily created WorkProcess, and each
 * runs one of its loops on its own background STA thread. StopWorking and Shutdown signal that
 * object to stop. Shutdown then drops the thread references and the WorkProcess, so a later start
 * builds fresh ones.
 */
using System;

using System.Threading;

using almeRix.Util;

namespace almeRix.Engine
{
	internal sealed class Core
	{
		private Core()
		{
		}
		
		public static Core Instance
		{
			get
			{
				return Nested.instance; 
			}
		}
		
		/// <summary>
		/// The runtime runs this nested type's static initializer once, on first access to
		/// Instance, so the single Core is created lazily without explicit locking.
		/// </summary>
		class Nested
		{
			internal static readonly Core instance = new Core();
		}
		
		/// <summary>
		/// This class only stores and hands out this value and never reads it, so whoever sets it
		/// controls its lifetime.
		/// </summary>
		public FeedUpdateThreadsManager FeedUpdateThreadsManagerGlobal { get { return _feedUpdateThreadsManager; } set { _feedUpdateThreadsManager = value; } }
		private FeedUpdateThreadsManager _feedUpdateThreadsManager = null;
		
		private Thread _feedstasksBackgroundThread = null;
		private Thread _tasksBackgroundThread = null;
		
		private WorkProcess _workProcess = null; 
		
		public void Shutdown()
		{
			ShutdownThreads();
		}
		
		public void StartWorking()
		{
			if (!Util.Network.IsConnectedToInternet()) {}
			
			// The state change is raised only when the scheduler is not already active, so
			// repeated calls do not announce start-up again.
			if (App.ActivityState != iVnActivityState.ScheduleActive)
				App.OnActivityStateChanged(iVnActivityState.StartingScheduler);
				
			try
			{
				if (_workProcess == null) 
					_workProcess = new WorkProcess();
					
				// A new feed thread is created only when none exists or the previous one has
				// finished, so a second call while the loop runs only signals it below.
				if ((_feedstasksBackgroundThread == null) || ((_feedstasksBackgroundThread != null) && (!_feedstasksBackgroundThread.IsAlive)))
				{
					// Background threads do not keep the process alive on exit, and the apartment
					// state must be set before Start, as the runtime requires.
					_feedstasksBackgroundThread = new Thread(_workProcess.RunFeedProcessMonitor){IsBackground = true, Name="FeedProcess"};
					_feedstasksBackgroundThread.SetApartmentState(ApartmentState.STA);
			        _feedstasksBackgroundThread.Start();
			        Thread.CurrentThread.Join(0);
				}
				
				_workProcess.SetStartFeedProcessMonitor();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error in OLProcess.StartWorking: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		
		public void StopWorking()
		{
			try
			{
				// Any exception is ignored, including one raised when no WorkProcess exists yet,
				// and the feed thread itself is left running.
				_workProcess.SetStopFeedProcessMonitor();
			}
			catch {/* Ignore Exceptions */ }
			
			try { }
			catch (Exception) { /* Ignore Exceptions */ }
		}
		
		internal void StartBackgroundProcess()
		{
			try
			{
				if (_workProcess == null) 
					_workProcess = new WorkProcess();
					
				// Unlike the feed thread, a new thread is created on every call with no check for
				// an existing one, and it runs at below-normal priority.
				_tasksBackgroundThread = new Thread(_workProcess.RunBackgroundProcess){IsBackground = true, Name="BackgroundProcess", Priority = ThreadPriority.BelowNormal};
				_tasksBackgroundThread.SetApartmentState(ApartmentState.STA);
		        _tasksBackgroundThread.Start();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error in OLProcess.Initialize: Could not start background process due to: " + ex.Message, "OLProcess.initialize", SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		private void ShutdownThreads()
		{
			// Holds the last exception caught, and each step logs its own failure.
			Exception shutdownException = null;

			try
			{
				// Both loops are signalled before the thread references are cleared, and the
				// threads are not joined or aborted here.
				if (this._workProcess != null) 
				{ 
					this._workProcess.SetStopFeedProcessMonitor();
					this._workProcess.SetStopBackgroundProcess();
				}
				
				Thread.CurrentThread.Join(0);
				
				if (this._feedstasksBackgroundThread != null)
				{
					if (this._feedstasksBackgroundThread.IsAlive)
					{
						try { }
						catch { /* ignore exceptions */ }
					}
					
					// Clearing the reference lets the next StartWorking create a new feed thread.
					this._feedstasksBackgroundThread = null;
				}
			}
			catch (Exception exceptionCleanupFeedthread)
			{
				shutdownException = exceptionCleanupFeedthread;
				SimpleLogger.Log("Error during cleanup workProcess: " + shutdownException.Message, shutdownException.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}

			Thread.CurrentThread.Join(0);
			
			try
			{
				if (this._tasksBackgroundThread != null)
				{
					if(this._tasksBackgroundThread.IsAlive)
					{
						try { }
						catch { /* ignore exceptions */ }
					}
					
					this._tasksBackgroundThread = null;
				}
			}
			catch (Exception exceptionCleanupTasksthread)
			{
				shutdownException = exceptionCleanupTasksthread;
				SimpleLogger.Log("Error during cleanup tasksBackgroundThread: " + shutdownException.Message, shutdownException.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
			
			Thread.CurrentThread.Join(0);
			
			try
			{
				this._workProcess = null;
			}
			catch (Exception exceptionCleanupObjects)
			{
				shutdownException = exceptionCleanupObjects;
				SimpleLogger.Log("Error during closing workProcess: " + shutdownException.Message, shutdownException.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
		}
	}
}
