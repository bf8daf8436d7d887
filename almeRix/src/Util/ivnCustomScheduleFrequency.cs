/*
 * Lists how often a custom schedule repeats, from every five minutes up to only once.
 */
using almeRix.UI;

namespace almeRix.Util
{
    internal enum ivnCustomScheduleFrequency
    {
        every5Minutes,
        every10Minutes,
        every15Minutes,
        everyHalfHour,
        everyHour,
        every2Hours,
        every6Hours,
        every8Hours,
        onlyOnce
    }    
}
