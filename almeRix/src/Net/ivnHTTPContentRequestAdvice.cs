/*
 * Lists the outcomes an HTTP content request can report, from success through several retry kinds
 * to cases that end further attempts.
 */
using System.Runtime.ExceptionServices;
using almeRix;
using almeRix.Util;
using Extensibility;

namespace almeRix.Net {
    internal enum ivnHTTPContentRequestAdvice
    {
        OK,
        MayRetry,
        UserActionRequired,
        MayRetryOnScheduleTBD,
        MayRetryOnScheduleCustom,
        MayRetryNewLocation,
        CannotContinue,
        MustNeverRetry,
        CancelledNoConnection
    }

}
