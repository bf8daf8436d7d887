/*
 * Holds the item cleanup preferences, and most of its getters return group policy values in place
 * of the stored fields when Policies.ApplyPolicies is set. Under policy, DontCleanup and
 * AutoCleanup are opposite readings of one AutoCleanupEnabled flag, and UsePublicationDate and
 * UseReceivedDate are opposite readings of AutoCleanupUsePubDate, so within each pair the two
 * always disagree. Without policy, each one is an independent stored field. IsScheduleStarted
 * reads the start and end times through the properties and reports whether the current local time
 * lies inside that window.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
	[ComVisible(false)]
	public class Cleanup
	{
		private bool runCleanupNow;
		/// <summary>
		/// A runtime request flag only: XmlIgnore keeps it out of the saved file, and a newly
		/// created Cleanup starts with it false.
		/// </summary>
		[XmlIgnore]
		public bool RunCleanupNow
		{
			get {return runCleanupNow;}
			set {runCleanupNow = value;}
		}

		private bool dontCleanup;
		[XmlElement("dontCleanup")]
		public bool DontCleanup
		{
			get {
                if (Policies.ApplyPolicies)
                    return !Configuration.GroupPolicySettings.AutoCleanupEnabled;
                else
                    return dontCleanup;
            }
			set {
                dontCleanup = value;
            }
		}

		private bool autoCleanup;
		[XmlElement("autoCleanup")]
		public bool AutoCleanup
		{
			get { 
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupEnabled;
                else
                    return autoCleanup;
            }
			set {
                autoCleanup = value;
            }
		}

		/// <summary>
		/// No policy override, so the stored value is always returned.
		/// </summary>
		private bool cleanOldItems;
		[XmlElement("cleanOldItems")]
		public bool CleanOldItems
		{
			get {return cleanOldItems;}
			set {cleanOldItems = value;}
		}

		private bool usePublicationDate;
		[XmlElement("usePublicationDate")]
		public bool UsePublicationDate
		{
			get { 
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupUsePubDate;
                else
                    return usePublicationDate;
            }
			set {
                usePublicationDate = value;
            }
		}

		private bool useReceivedDate;
		[XmlElement("useReceivedDate")]
		public bool UseReceivedDate
		{
			get { 
                if (Policies.ApplyPolicies)
                    return !Configuration.GroupPolicySettings.AutoCleanupUsePubDate;
                else
                    return useReceivedDate;
            }
			set {
                useReceivedDate = value;
            }
		}

		private bool autoCleanOnSchedule;
		[XmlElement("autoCleanOnSchedule")]
		public bool AutoCleanOnSchedule
		{
			get {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupBySchedule;
                else
                    return autoCleanOnSchedule;
            }
			set {
                autoCleanOnSchedule = value;
            }
		}

		/// <summary>
		/// Kept as text in the form SetDefaultSettings writes, and parsed only when
		/// IsScheduleStarted runs.
		/// </summary>
		private string autoCleanStartTime;
		[XmlElement("autoCleanStartTime")]
		public string AutoCleanStartTime
		{
			get { 
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupStartTime;
                else
                    return autoCleanStartTime;
               }
			set
            {
                autoCleanStartTime = value;
            }
		}

		private string autoCleanEndTime;
		[XmlElement("autoCleanEndTime")]
		public string AutoCleanEndTime
		{
			get 
			{
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupEndTime;
                else
                    return autoCleanEndTime;
			}
			set 
            {
                autoCleanEndTime = value;
            }
		}

		/// <summary>
		/// Tells whether now lies inside the cleanup window. Start and end are parsed as UTC and
		/// converted to local time of day. A start later than the end is treated as a window
		/// crossing midnight: start 22:00, end 02:00
		/// gives true at 23:00 and at 01:00. Both bounds are exclusive, and any parse failure
		/// returns false.
		/// </summary>
		public bool IsScheduleStarted()
		{
			bool result = false;

			try
			{
				// Reading through the properties means the policy start and end times are used
				// whenever policies apply.
				TimeSpan startTime = Util.Utility.ReadDateTimeUTC(this.AutoCleanStartTime).ToLocalTime().TimeOfDay;
				TimeSpan endTime = Util.Utility.ReadDateTimeUTC(this.AutoCleanEndTime).ToLocalTime().TimeOfDay;
				// The date part of all three values is dropped, so only the time of day is
				// compared.
				TimeSpan nowTime = System.DateTime.Now.TimeOfDay;

				if (startTime > endTime)
				{
					if (nowTime > startTime || nowTime < endTime) result = true;
				}
				else
				{
					// Equal bounds, as with the midnight defaults from SetDefaultSettings, leave
					// no time strictly between them, so the result stays false.
					if (nowTime > startTime && nowTime < endTime) result = true;
				}
			}
			catch {}

			return result;
		}

		/// <summary>
		/// Under policy the age comes from AutoCleanupItemAge and the unit from
		/// AutoCleanupItemAgeUnit, so both halves switch source together.
		/// </summary>
		private int olderThanNumber;
		[XmlElement("olderThanNumber")]
		public int OlderThanNumber
		{
			get {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupItemAge;
                else
                    return olderThanNumber;
            }
			set {olderThanNumber = value;}
		}

		private string olderThanUnit;
		[XmlElement("olderThanUnit")]
		public string OlderThanUnit
		{
			get {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.AutoCleanupItemAgeUnit;
                else
                    return olderThanUnit;
            }
			set {
                olderThanUnit = value;
            }
		}

		/// <summary>
		/// No policy override for this flag.
		/// </summary>
		private bool markReadInsteadOfDeleting;
		[XmlElement("markReadInsteadOfDeleting")]
		public bool MarkReadInsteadOfDeleting
		{
			get { return markReadInsteadOfDeleting; }
			set { markReadInsteadOfDeleting = value; }
		}
	}
}
