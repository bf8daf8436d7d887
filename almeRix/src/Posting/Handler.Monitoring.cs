using System;
using Microsoft.Office.Interop.Outlook;
using almeRix.Settings;
using almeRix.Util;
using Exception = System.Exception;

namespace almeRix.Posting
{
    internal partial class Handler
    {
        #region Folder Monitoring
        /// <summary>
        /// Hooks ItemAdd of each blog's folder. The Items objects are kept in monitoredFolders, for
        /// their events last only as long as they do.
        /// </summary>
        private void MonitorPublishingFolders()
        {
            foreach (Blog b in App.Settings.Publishing.Blogs)
            {
                try
                {
                    Items items = App.OutlookProcess.GetFeedFolderByID(b.FolderEntryID, b.FolderStoreID).Items;
                    items.ItemAdd += new ItemsEvents_ItemAddEventHandler(this.items_ItemAdd);
                    monitoredFolders.Add(items);
                    storeIDs.Add(b.FolderStoreID);
                }
                catch (Exception ex)
                {
                    SimpleLogger.Log("Could not monitor the folder of blog " + b.Title + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }
        }

        /// <summary>
        /// Unhooks every monitored folder.
        /// </summary>
        private void UnMonitor()
        {
            foreach (Items items in monitoredFolders)
            {
                items.ItemAdd -= new ItemsEvents_ItemAddEventHandler(this.items_ItemAdd);
            }
            monitoredFolders.Clear();
            storeIDs.Clear();
        }
        #endregion //Folder Monitoring
    }
}
