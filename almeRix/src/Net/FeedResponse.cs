/*
 * Holds the outcome of one feed request as public fields: status codes, caching headers, redirect
 * locations, advice and error text.
 */
using System.Net;

namespace almeRix.Net
{
    class FeedResponse
    {
        internal HttpStatusCode StatusCode;
        internal WebExceptionStatus NetworkStatus;
        internal string LastModified;
        internal string LocationFor3xx;
        internal ivnHTTPContentRequestAdvice Advice;
        internal string ErrorMessage;
        internal string StatusDescription;
        internal string Expires;
        internal string Location;


    }
}
