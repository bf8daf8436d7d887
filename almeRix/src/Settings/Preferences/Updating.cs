/*
 * Holds the feed update preferences as XML-mapped properties. The getters of ScheduleInterval,
 * BeginCheckingFeedsOnStartup, OnlyDisplayDescription, DisplayContentAndDescription and
 * DownloadFullHTMLNotAllowed return group policy values when Policies.ApplyPolicies is set, while
 * their setters still write the fields. The remaining properties simply store and return. Under
 * policy, OnlyDisplayDescription and DisplayContentAndDescription are opposite readings of
 * DownloadFullHtml, so exactly one of them is true, while OnlyDisplayContent keeps its stored
 * value.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
	[ComVisible(false)]
	public class Updating
	{
		/// <summary>
		/// ScheduleEnabled is never overridden by policy; only the interval below is.
		/// </summary>
		private bool scheduleEnabled;
		[XmlElement("scheduleEnabled")]
		public bool ScheduleEnabled
		{
			get {return scheduleEnabled;}
			set {scheduleEnabled = value;}
		}

		private int scheduleInterval;
		[XmlElement("scheduleInterval")]
		public int ScheduleInterval
		{
			get { 

                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.SchedulerInterval;
                else
				return scheduleInterval;
		}
		set {
				scheduleInterval = value;
			}
		}

		private bool beginCheckingFeedsOnStartup;
		[XmlElement("beginCheckingFeedsOnStartup")]
		public bool BeginCheckingFeedsOnStartup
		{
			get { 

                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.SchedulerRunOnStartup;
                else
				return beginCheckingFeedsOnStartup;
		}
		set {
				beginCheckingFeedsOnStartup = value;
			}
		}

		private int startupInterval;
		[XmlElement("startupInterval")]
		public int StartupInterval
		{
			get {return startupInterval;}
			set {startupInterval = value;}
		}
		
		/// <summary>
		/// Not range-checked here; SetDefaultSettings puts 1.
		/// </summary>
		private int numRefreshThreads;
		[XmlElement("numRefreshThreads")]
		public int NumRefreshThreads
		{
			get {return numRefreshThreads;}
			set {numRefreshThreads = value;}
		}
		
		private bool onlyDisplayDescription;
		[XmlElement("onlyDisplayDescription")]
		public bool OnlyDisplayDescription
		{
			get { 
                if (Policies.ApplyPolicies)
                    return !Configuration.GroupPolicySettings.DownloadFullHtml;
                else
				return onlyDisplayDescription;
			}
			set {onlyDisplayDescription = value;}
		}

		private bool onlyDisplayContent;
		[XmlElement("onlyDisplayContent")]
		public bool OnlyDisplayContent
		{
			get {return onlyDisplayContent;}
			set {onlyDisplayContent = value;}
		}
		private bool displayContentAndDescription;
		[XmlElement("displayContentAndDescription")]
		public bool DisplayContentAndDescription
		{
			get { 
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.DownloadFullHtml;
                else
				return displayContentAndDescription;
			}
			set {displayContentAndDescription = value;}
		}
		
		private bool downloadFullHTMLNotAllowed;
		[XmlElement("downloadFullHTMLNotAllowed")]
		public bool DownloadFullHTMLNotAllowed
		{
			get { 

                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.DownloadFullHtmlNotAllowed;
                else
				return downloadFullHTMLNotAllowed;
		}
		set {downloadFullHTMLNotAllowed = value;}
	}

		private bool autoMarkRead;
		[XmlElement("autoMarkRead")]
		public bool AutoMarkRead
		{
			get {return autoMarkRead;}
			set {autoMarkRead = value;}
		}

		private bool downloadItemsAgeLimit;
		[XmlElement("downloadItemsAgeLimit")]
		public bool DownloadItemsAgeLimit
		{
			get {return downloadItemsAgeLimit;}
			set {downloadItemsAgeLimit = value;}
		}

		/// <summary>
		/// The XML element is downloadItemsMaxAge with a capital A while the property is
		/// DownloadItemsMaxage, so renaming either side changes which element is read and written.
		/// </summary>
		private int downloadItemsMaxage;
		[XmlElement("downloadItemsMaxAge")]
		public int DownloadItemsMaxage
		{
			get {return downloadItemsMaxage;}
			set {downloadItemsMaxage = value;}
		}

		/// <summary>
		/// Stored as an int, not a DateTime; it starts at 0 and SetDefaultSettings leaves it
		/// unchanged.
		/// </summary>
		private int lastUpdated = 0;
		[XmlElement("lastUpdated")]
		public int LastUpdated
		{
			get {return lastUpdated;}
			set {lastUpdated = value;}
		}

		/// <summary>
		/// The four DupMatch flags are plain stored values with no policy override;
		/// SetDefaultSettings turns title, link and difference on and description off.
		/// </summary>
		private bool dupMatchTitle;
		[XmlElement("dupMatchTitle")]
		public bool DupMatchTitle
		{
			get {return dupMatchTitle;}
			set {dupMatchTitle = value;}
		}

		private bool dupMatchLink;
		[XmlElement("dupMatchLink")]
		public bool DupMatchLink
		{
			get {return dupMatchLink;}
			set {dupMatchLink = value;}
		}
		private bool dupMatchDescription;
		[XmlElement("dupMatchDescription")]
		public bool DupMatchDescription
		{
			get {return dupMatchDescription;}
			set {dupMatchDescription = value;}
		}

		private bool dupMatchDifference;
		[XmlElement("dupMatchDifference")]
		public bool DupMatchDifference
		{
			get {return dupMatchDifference;}
			set {dupMatchDifference = value;}
		}
	}
}
