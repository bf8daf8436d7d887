using System;
using System.Collections;
using almeRix.Util;
using almeRix.Feeds;
namespace almeRix.Engine
{
	/// <summary>
	/// This class defines the queue that will hold all news
	/// items before being processed by the DynamicDriver class.
	/// It is so much important to have a queue because we need
	/// to interfere multithreaded feed downloading with single
	/// threaded feedprocessing.  It is done in that way to avoid
	/// blocking while downloading a feed.
	/// </summary>
	internal class NewsQueue
	{
		/// <summary>
		/// Shared by every instance and thread; all access goes through a synchronized wrapper and
		/// its SyncRoot, except Count.
		/// </summary>
		private static Queue q = new Queue();
		internal NewsQueue()
		{
		}
		
		/// <summary>
		/// This method is called by the downloading threads when
		/// a new NewsItem needs to be added to the queue
		/// </summary>
		/// <param name="n">NewsItem object which is the item that will be added to the queue</param>
		internal static void Add(NewsItem n)
		{
			try
			{
				//for multithreading and context sensitivity we have to use a Synchronized queue instead of only Queue object.
				Queue queueO = Queue.Synchronized(q);

				//lock the queue of loaded feeds to update
				lock(queueO.SyncRoot)
				{
					// Contains uses NewsItem equality, which is reference equality because
					// NewsItem does not override Equals, so two separately parsed copies of one
					// item both get queued.
					if (queueO.Contains(n) == false)
						queueO.Enqueue(n);
				}
			}
			catch(Exception e)
			{
				// Failures are only logged, so a caller cannot tell whether the item was queued.
				SimpleLogger.Log("Error adding news item to queue due to: " + e.Message,e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

		}//Add

		/// <summary>
		/// This method is called by the driver when 
		/// an item needs to be removed from the queue
		/// so that the driver (DynamicDriver) can process this
		/// item.  So this method is synchronized so that we don't
		/// end up passing the same item more than once.
		/// </summary>
		/// <returns>NewsItem object which is removed from the queue and ready to be processed by the DynamicDriver object</returns>
		internal static NewsItem Remove()
		{
			try
			{
				//for multithreading and context sensitivity we have to use a Synchronized queue instead of only Queue object.
				Queue queueO = Queue.Synchronized(q);

				//lock the queue of loaded feeds to update
				lock(queueO.SyncRoot)
				{
					// The check and Dequeue sit under one lock so two consumers cannot both see
					// Count 1 and race for the last item.
					if (queueO.Count > 0)
					{
						NewsItem news = (NewsItem) queueO.Dequeue();
						return news;
					}
					else
					{
						// Null means the queue is empty, so callers must test for null rather than
						// catch an exception.
						return null;
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Error removing news item from queue due to: " + e.Message,e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				return null;
			}

		}//Remove

		/// <summary>
		/// This method returns the nr of news items currently in the queue
		/// </summary>
		internal static int Count()
		{
			// Reads the unwrapped queue without the lock, so the value can already be stale when
			// the caller uses it.
			return q.Count;
		}
	}
}
