/*
 * Holds shared enums and delegate signatures for the root namespace. Marking the enums
 * ComVisible(false) keeps them out of the COM type library even when the assembly is exposed to
 * COM.
 */
using System;
using System.Windows.Forms;
using almeRix.Feeds.Subscriptions;
using almeRix.Util;
using System.Xml.Serialization;
using almeRix.Settings;
using System.Runtime.InteropServices;
using Office=Microsoft.Office.Core;





namespace almeRix
{
    [ComVisible(false)]
    public enum ivnConnectionState { Recent, Stale, Unknown };
    [ComVisible(false)]
    public enum ivnFeedAuthenticationMode {None, Basic, Windows};

    [ComVisible(false)]
    public enum iVnActivityState
    {        
        Initializing,                      // Startup Code is being called
        Offline,                           // Initialized offline state
        OnlineReady,                       // Scheduler not active
        StartingManualUpdate,              // Manual update in progress...
        UpdatingFeedsManually,             // user has issued a manual command ...        
        /// <summary>
        /// StoppingManualUpdate and StoppingScheduler are the exit counterparts of the starting
        /// states above them.
        /// </summary>
        StoppingManualUpdate,           
        StartingScheduler,                 // Scheduler is set... transitory state Pending Online Check
        ScheduleActive,                    // Scheduler is active        
        StoppingScheduler,
        Quitting                           // Commandbar is dead
    }

    /// <summary>
    /// These three callbacks follow the sender-plus-argument pattern of .NET events, but the
    /// argument is a plain value or a custom args type.
    /// </summary>
    internal delegate void SetNumThreadDelegate(object sender, PerformanceChangedEventArgs e);
    internal delegate void ActivityStateChangedDelegate(object sender, iVnActivityState state);
    internal delegate void FeedUpdatedDelegate(object sender, FeedUpdatedEventArgs e);

    /// <summary>
    /// Closing, hookup and delete callbacks identify a window by a string ID rather than by the
    /// wrapper object.
    /// </summary>
    internal delegate void NewToolbarHandler(object sender, almeRix.ExplorerWrap wrappedExplorer);     
    internal delegate void ExplorerWrapCloseHandler(object sender, string explorerID);
    internal delegate void HookupToolbarHandler(object sender, string ID);
    internal delegate void DeleteToolbarHandler(object sender, string ID);
    internal delegate void InspectorWrapCloseHandler(object sender, String InspectorID);
    internal delegate void InspectorsClosedHandler();
    internal delegate void ExplorersClosedHandler();
}
