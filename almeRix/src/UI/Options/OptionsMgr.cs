/*
 * Declares a progress callback taking an integer, and an enum of hour, day, week and month units.
 */
using System.Windows.Forms;

using almeRix.Feeds.Subscriptions;
using almeRix.Settings;
using Office = Microsoft.Office.Core;

namespace almeRix.UI.Options
{
    internal delegate void UpdateProgressHandler(int progress);

    internal enum hourDayUnits
    {
        hours,
        days,
        weeks,
        months
    }
}
