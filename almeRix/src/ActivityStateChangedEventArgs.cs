/*
 * Carriers for the add-in's event data: one holds an iVnActivityState, one a string key for a
 * selected item, and one a flag for a selected folder's unread filter. Each class pairs a
 * parameterless constructor, which leaves the value at its default, with one that sets it through
 * the public property. None of them checks its input.
 */
using System;
namespace almeRix
{
    /// <summary>
    /// This class defines the data object passed to the event when a Activity State Changed event
    ///   is raised in the main Add-in.
    /// </summary>
    class ActivityStateChangedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// This holds the enum type's default value until it is set, and the parameterless
        /// constructor leaves it that way.
        /// </summary>
        private iVnActivityState state;

        #endregion

        #region Constructor(s)

        public ActivityStateChangedEventArgs()
        {
        }

        public ActivityStateChangedEventArgs(iVnActivityState state)
        {
            ActivityState = state;
        }

        #endregion

        #region Properties

        public iVnActivityState ActivityState
        {
            get { return state; }
            set { state = value; }
        }

        #endregion
    }

    /// <summary>
    /// This class defines the data object passed to the event when a item select event is raised
    ///     on the main Add-in.
    /// </summary>
    public class ItemSelectedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// This can be null, whether left so by the parameterless constructor or passed in by the
        /// caller, since nothing here checks it.
        /// </summary>
        private string key;

        #endregion

        #region Constructors

        public ItemSelectedEventArgs()
        {
        }

        public ItemSelectedEventArgs(string key)
        {
            Key = key;
        }

        #endregion

        #region Properties

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        #endregion
    }

    /// <summary>
    /// This class defines the data object passed to the event when a folder select event is raised
    ///     on the main Add-in.
    /// </summary>
    public class FolderSelectedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// This is false unless it is set, so a handler that gets args from the parameterless
        /// constructor sees the filter as off.
        /// </summary>
        private bool unreadFilter;

        #endregion

        #region Constructors

        public FolderSelectedEventArgs()
        {
        }

        public FolderSelectedEventArgs(bool unreadFilter)
        {
            UnreadFilter = unreadFilter;
        }

        #endregion

        #region Properties

        public bool UnreadFilter
        {
            get { return unreadFilter; }
            set { unreadFilter = value; }
        }

        #endregion
    }
}
