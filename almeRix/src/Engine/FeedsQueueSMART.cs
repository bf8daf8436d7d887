using System.Collections.Generic;

using System.Windows.Forms;
using System.Resources;
using System.Collections;

using almeRix.Util;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;

namespace almeRix.Engine
{
	/// <summary>
	/// The FeedsQueueSMART is a simple wrapper arround System.Collections.Queue
	/// that allow for thread-safe operations to be performed.
	/// </summary>
	class FeedsQueueSMART : System.Collections.Queue
    {
        internal FeedsQueueSMART() { }

        /// <summary>
        /// Hides the base Enqueue for string arguments and locks the instance while adding. Only
        /// callers that hold a FeedsQueueSMART reference get this lock; Dequeue and Count are not
        /// wrapped here.
        /// </summary>
        internal void Enqueue(string s)
        {
            lock(this)
            {
                // Call the original Queue.Enqueue method
                base.Enqueue(s);
            }
        }
    }
}
