/*
 * Defines a read-write contract for activation and licence details, plus an enum of the day sets a
 * custom schedule can use. The details are a key, contact and company text, paid, activated,
 * exceeded and error flags, a major version and an install date.
 */
using System;

namespace almeRix.Util
{
    public interface IActivationInfo
    {
        bool Error { get; set; }
        string LicenseKey { get; set; }
        string EmailAdmin { get; set; }
        string ContactName { get; set; }
        string CompanyName { get; set; }
        string CompanyDetails { get; set; }
        bool Paid { get; set; }
        bool MaxExceeded { get; set; }
        int MajorVersion { get; set; }
        bool Activated { get; set; }
        DateTime InstallDate { get; set; }
    }

    /// <summary>
    /// The first three members name groups of days and the rest single days. Values run from 0 in
    /// declared order.
    /// </summary>
    internal enum ivnCustomScheduleUpdateDays
    {        
        Weekdays,
        Weekends,
        EveryDay,        
        Mondays,
        Tuesdays,
        Wednesdays,
        Thursdays,
        Fridays,
        Saturdays,
        Sundays
    }
}
