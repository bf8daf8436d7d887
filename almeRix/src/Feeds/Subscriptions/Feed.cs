using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// One subscribed feed, stored in feeds.xml. Key is made by the feed itself, never changes
	/// and names the feed's history file. Busy, Unsubscribed and RawXML only live while the
	/// program runs.
	/// </summary>
	[ComVisible(false)]
	public class Feed
	{
		public string Key;
		public FeedChannel Channel = new FeedChannel();
		public FeedSchedule Schedule = new FeedSchedule();
		public string Category;
		public string EntryID;
		public string StoreID;
		public string OutlookFolderName;
		public string Authentication;
		public string User;
		public string Pwd;
		public string LastError = "";
		public string LastHTTPStatusCode = "";
		public int LastHTTPStatusCodeInt;
		public string LastChecked;
		public string LastModified;
		public string ETag;
		public string Exipres;
		public string Temp3xxLocation = "";
		public string Temp307Location = "";
		public string Encoding;
		public string RSSVersion;
		public int FeedIcon;
		public bool LinkInvalid;
		public bool LinkInactive;
		public bool InvalidXML;
		public bool FolderDeleted;
		public bool DontCleanupItems;
		public bool CheckTitle;
		public bool CheckGuid;
		public bool CheckDescriptionChanged;
		public bool CompareStrict;
		public int ItemCount;
		[XmlIgnore()]
		public bool Busy;
		[XmlIgnore()]
		public bool Unsubscribed;
		[XmlIgnore()]
		public string RawXML;

		public Feed()
		{
			this.Key = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// The title the feed carries from now on: newTitle, with a number added when another
		/// subscribed feed already has it (as SubscriptionMgr.GetUniqueFeedName does).
		/// </summary>
		public string RenameTitle(string oldTitle, string newTitle)
		{
			string title = newTitle;
			int seed = 1;
			Feed other = App.MySubscriptions.GetFeedByTitle(title);
			while (other != null && other != this)
			{
				title = newTitle + seed.ToString();
				seed++;
				other = App.MySubscriptions.GetFeedByTitle(title);
			}
			return title;
		}
	}

	/// <summary>
	/// What the feed document says about itself. Link is the address the feed is read from.
	/// </summary>
	[ComVisible(false)]
	public class FeedChannel
	{
		public string Title;
		public string Link;
		public string Description;
		public string Language;
		public string Published;
		public string Updated;
		public string ManagingEditor;
		public string Webmaster;
		public string Copyright;
		public string Publisher;
		public string Cloud;
		public string GeneratorAgent;
		public string ErrorReportsTo;
		public string TTL;
		public string SkipHours;
		public string SkipDays;
		public string UpdateBase;
		public string UpdatePeriod;
		public string UpdateFrequency;
		public FeedImage Image = new FeedImage();
	}

	[ComVisible(false)]
	public class FeedImage
	{
		public string Url;
		public string Title;
		public string Link;
		public string Width;
		public string Height;
		public string Description;
	}

	/// <summary>
	/// When the feed is checked next. ScheduleTime is kept in the Utility.StoreDateTimeUTC form;
	/// an empty one means at once.
	/// </summary>
	[ComVisible(false)]
	public class FeedSchedule
	{
		public string ScheduleTime;
		public string OriginalScheduleTime;
		public bool ScheduleEnabled;
		public int ScheduleIntervalSeconds;
		public string ScheduleLimitCounter;
		public string ScheduleSkipHours;
		public bool UseCustom;
		public string UpdateStartTime;
		public int UpdateFrequency;
		public int UpdateDays;
		public bool AlwaysDownloadHTML;

		[XmlIgnore()]
		public DateTime ScheduleTimeUTC
		{
			get { return Utility.ReadDateTimeUTC(this.ScheduleTime); }
		}
	}
}
