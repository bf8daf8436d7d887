/*
 * Defines two event argument types that carry data to event handlers. One carries a performance
 * number, and the other carries a feed's title, key, and whether it was deleted or is updating.
 * Every value is a plain read-write property, so a handler can read it or overwrite it.
 */
using System;
using almeRix.Util;

namespace almeRix
{
    class PerformanceChangedEventArgs : EventArgs
    {
        private int performance;

        /// <summary>
        /// With no argument, Performance stays at its default of 0.
        /// </summary>
        public PerformanceChangedEventArgs()
        {
        }

        public PerformanceChangedEventArgs(int perf)
        {
            performance = perf;
        }

        public int Performance
        {
            get
            {
                return performance;
            }

            set
            {
                performance = value;
            }
        }
    }

    class FeedUpdatedEventArgs : EventArgs
    {
        private string feedTitle;
        private string feedKey;
        private bool deleted;
        private bool isUpdating;

        /// <summary>
        /// With no argument, the title and key stay null and both flags stay false.
        /// </summary>
        public FeedUpdatedEventArgs()
        {
        }

        /// <summary>
        /// Only the title is set here; FeedKey, Deleted and IsUpdating must be assigned afterwards.
        /// </summary>
        public FeedUpdatedEventArgs(string FeedTitle)
        {
            feedTitle = FeedTitle;
        }

        public string FeedTitle
        {
            get
            {
                return feedTitle;
            }

            set
            {
                feedTitle = value;
            }
        }

        public string FeedKey
        {
            get
            {
                return feedKey;
            }

            set
            {
                feedKey = value;
            }
        }

        public bool Deleted
        {
            get
            {
                return deleted;
            }

            set
            {
                deleted = value;
            }
        }

        public bool IsUpdating
        {
            get
            {
                return isUpdating;
            }

            set
            {
                isUpdating = value;
            }
        }
    }
}
