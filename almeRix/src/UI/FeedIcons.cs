/*
 * Enumerates feed icon kinds, with Error as an alias that shares ExclamationRound's value.
 */
using Office = Microsoft.Office.Core;

namespace almeRix.UI
{
    /// <summary>
    /// NotSet is first, so an unassigned field defaults to it. Error and ExclamationRound are
    /// equal, so the two cannot be told apart by comparison.
    /// </summary>
    internal enum FeedIcons{NotSet, Blue, Forbidden, ExclamationRound, Flag, Timeout, ServerError, Question, OK, Slash,     RoundRedBorder, ExclamationTriangle, Updating, Inactive, Error = ExclamationRound}

}
