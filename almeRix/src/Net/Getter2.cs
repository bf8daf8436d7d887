/*
 * Fetches a feed's XML from a local file or over HTTP, and updates the feed object's status fields
 * (last error, status text and code, icon, ETag, modification date, retry schedule) to match each
 * outcome. The HTTP path in getXml and getXml2 works the same way. preProcessUrl picks the target
 * URI and honours any temporary redirect locations stored on the feed. buildRequest makes a
 * conditional GET, the code polls until the request completes, and a large switch maps the status
 * code to an advice in a FeedResponse. Redirects are followed by storing the new location on the
 * feed and looping, up to ten times. getXml decodes the body into f.RawXML and returns the
 * FeedResponse; getXml2 returns the body as a rewound MemoryStream and hands the FeedResponse back
 * through an out parameter. Failures worth a later retry go through RescheduleOnError, which
 * counts down a per-feed retry budget kept as a string in the feed's schedule.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Net;

using System.Text.RegularExpressions;

using almeRix.Util;
using almeRix.Feeds.Subscriptions;

namespace almeRix.Net
{
    /// <summary>
    /// A utility class to download HTML, return what is downloaded
    /// </summary>
    public class Getter2
    {
        /// <summary>
        /// Instances carry no state: every other member of the class is static, so nothing here
        /// needs an object.
        /// </summary>
        public Getter2()
        {
        }
        #region Internals

        /// <summary>
        /// Chooses which URL to request and returns it as an absolute Uri. A non-empty
        /// Temp307Location wins over Temp3xxLocation, which wins over Channel.Link. When the URL is
        /// invalid, it logs, fills the feed's error fields, sets res.Advice to CannotContinue and
        /// LinkInvalid to true, and returns null. The caller reads that advice through the same res
        /// object it passed in.
        /// </summary>
        internal static Uri preProcessUrl(Feed f, FeedResponse res)
        {
            // This stays "" when the relative base below cannot be parsed. The Uri constructor
            // then throws UriFormatException, which routes the call into the invalid-address
            // branch.
            string theFullUrl = "";
            string feedUrl = "";
            Uri theUri = null;

            // check for temporary 3xx location
            if ((f.Temp3xxLocation != null) && (f.Temp3xxLocation != ""))
            {
                feedUrl = f.Temp3xxLocation;
            }
            else
            {
                feedUrl = f.Channel.Link;
            }

            // This is checked after the 3xx location, so a 307 target overrides it. The two are
            // kept in separate fields because the NotFound case in the callers clears only the 307
            // one, and the next attempt then falls back to the 3xx location or the original link.
            if ((f.Temp307Location != null) && (f.Temp307Location != ""))
            {
                feedUrl = f.Temp307Location;
            }

            // A value starting with "/" is always treated as relative. Any other value that
            // contains "http" anywhere is used unchanged as absolute. Example: a stored Location
            // of "/rss" with a Channel.Link on some host resolves to that host's /rss path under
            // the same scheme.
            if ((feedUrl.IndexOf("http") == -1) || (feedUrl.StartsWith("/")))
            {
                Uri theRelUrl = null;
                try
                {
                    // The base for resolving is always Channel.Link, never the URL of the response
                    // that sent the redirect. A link that fails to parse is swallowed here and
                    // leaves theRelUrl null.
                    theRelUrl = new Uri(f.Channel.Link);
                }
                catch
                {
                }
                if (theRelUrl != null)
                    theFullUrl = new Uri(theRelUrl, feedUrl).AbsoluteUri;
            }
            else
            {
                theFullUrl = feedUrl;
            }

            // Constructing the Uri is the only validation the URL gets. Scheme and host
            // reachability are not checked until the request is sent.
            try
            {
                theUri = new Uri(theFullUrl);
            }
            catch (UriFormatException ex2)
            {
                SimpleLogger.Log("Invalid url (" + theFullUrl + ".\nCheck whether the string is empty, contains too many slashes or has an invalid host name or filename.\nThe error was: " + ex2.Message, ex2.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                // LastChecked is stamped even though no request will be made, so a feed with a bad
                // address still shows when it was last tried.
                f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);

                // The three branches below differ only in which URL the error message quotes and
                // which resource key it uses. All of them end with InvalidAddress, CannotContinue
                // and LinkInvalid. Only equality with "" is tested, so a null Temp3xxLocation also
                // takes this first branch.
                if (f.Temp3xxLocation != "")
                {
                    f.LastError = string.Format(App.GetResourceExceptionString("LastError307LinkInvalid"), f.Temp3xxLocation);
                    f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidURL");
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                    res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                    f.LinkInvalid = true;
                }
                else
                {
                    if (f.Temp307Location != "")
                    {
                        f.LastError = string.Format(App.GetResourceExceptionString("LastError307LinkInvalid"), f.Temp307Location);
                        f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidURL");
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                        res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                        f.LinkInvalid = true;
                    }
                    else
                    {
                        f.LastError = string.Format(App.GetResourceExceptionString("LastErrorInvalidURL"), f.Channel.Link);
                        f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidURL");
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                        res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                        f.LinkInvalid = true;
                    }
                }
                // Returning null means no request can be built. The reason is already recorded in
                // res.Advice and in the feed's LastError and status fields.
                return null;
            }
            catch (System.ArgumentNullException ex3)
            {
                // Same outcome as the format case above, but the message always quotes
                // Channel.Link and the log entry is written at ERROR level instead of INFO.
                SimpleLogger.Log("Invalid url. The url is null.", ex3.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                f.LastError = string.Format(App.GetResourceExceptionString("LastErrorInvalidURL"), f.Channel.Link);
                f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidURL");
                f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                f.LinkInvalid = true;
                return null;
            }
            // theUri is absolute here: it came either from an absolute string or from resolving
            // against Channel.Link.
            return theUri;
        }
        /// <summary>
        /// Builds a conditional GET for uri from the feed's stored ETag and LastModified, its
        /// authentication choice and its cookies. Automatic redirects are switched off, so every
        /// 3xx response reaches the status switch in getXml and getXml2. Everything after the
        /// request is created sits in a try with an empty catch: a failure part-way returns a
        /// request carrying only the settings applied so far.
        /// </summary>
        internal static HttpWebRequest buildRequest(Feed f, Uri uri)
        {
            // This sits outside the try. For a uri whose scheme does not produce an
            // HttpWebRequest, the cast throws and the exception propagates to the caller's own
            // handler.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
            // prepare header
            try
            {
                // The collection is built separately and assigned whole, which replaces the
                // request's existing headers. Headers set later through properties such as
                // UserAgent, or through Headers.Set, therefore come after this assignment and
                // survive it.
                System.Net.WebHeaderCollection header = new System.Net.WebHeaderCollection();
                if (f.ETag != null && f.ETag != "")
                {
                    // The ETag from the last response is sent back exactly as stored. A server
                    // that still has that version can then answer 304, which the callers treat as
                    // "nothing new".
                    header.Add("If-None-Match: " + f.ETag + "");
                }
                // Asks the server for an instance-manipulated (delta) feed response. getXml2
                // treats a response whose status description is "IM Used" as a plain OK.
                header.Add("A-IM: feed");
                request.Headers = header;
                if (f.LastModified != null && f.LastModified != "")
                {
                    // If the stored LastModified cannot be parsed, lm keeps DateTime.Now, and the
                    // request asks only for changes made after the moment of the call.
                    DateTime lm = DateTime.Now;
                    try
                    {
                        lm = Utility.ReadDateTimeUTC(f.LastModified);
                    }
                    catch (Exception)
                    {
                    }
                    request.IfModifiedSince = lm;
                }

                // With this off, 3xx responses come back to the caller. The caller stores the
                // Location on the feed and counts the hops itself, against its limit of ten.
                request.AllowAutoRedirect = false;
                request.UserAgent = App.UserAgent;

                request.Method = "GET";
                request.ProtocolVersion = HttpVersion.Version11;
                // better performance by sending more info in one request
                request.KeepAlive = true;
                // we can handle gzipped content
                request.Headers.Set("Accept-Encoding", "gzip");
                // The manual wait loops in getXml and getXml2 compare their elapsed milliseconds
                // against this value, so changing it changes both the framework timeout and the
                // polling cut-off.
                request.Timeout = 60000; // default is 1 minute
                request.Proxy = Getter.SetProxyServer();

                // Only these two exact strings add credentials. Any other Authentication value,
                // including null or "", sends the request without credentials.
                if (f.Authentication == "Basic/Digest")
                {
                    request.Credentials =
                        Getter.SetCredentials(uri, ivnFeedAuthenticationMode.Basic, f.User, f.Pwd);
                }
                else if (f.Authentication == "Windows")
                {
                    request.Credentials = CredentialCache.DefaultCredentials;
                }
                try
                {
                    // A failure to get cookies is swallowed, and the request goes out without a
                    // cookie container.
                    request.CookieContainer = Getter.GetUriCookieContainer(uri);
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
            return request;
        }
        /// <summary>
        /// Handles a file: URI. It checks the local path, records the file's last write time as
        /// LastModified, and loads the text into f.RawXML through Getter.GetXML. A missing file, or
        /// any exception along the way, marks the link invalid with CannotContinue. The returned
        /// FeedResponse is never null, so the caller always gets an advice.
        /// </summary>
        internal static FeedResponse getXmlFromFile(Feed f, Uri uri)
        {
            FeedResponse res = new FeedResponse();
            try
            {
                // Stamped before the existence check, so a missing file still records when it was
                // looked for.
                f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);

                // check if file exists
                if (File.Exists(uri.LocalPath))
                {
                    // The UTC write time is formatted with the "r" (RFC 1123) pattern, the same
                    // textual form as an HTTP Last-Modified header.
                    f.LastModified = File.GetLastWriteTimeUtc(uri.LocalPath).ToString("r");
                    f.LastHTTPStatusCode = "OK";
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                    f.LastError = "";
                    // we need to check the xml file encoding and feed the result to TextReader
                    f.RawXML = Getter.GetXML(uri.LocalPath, 10);
                    // we cannot return null, it will instruct the underlying feed code to feed rss as system feed 
                    res.Advice = ivnHTTPContentRequestAdvice.OK;
                    res.ErrorMessage = "";
                    // Clearing the counter and the interval ends any countdown RescheduleOnError
                    // had started. The next failure then starts again from that method's full
                    // retry limit.
                    f.Schedule.ScheduleLimitCounter = "";
                    f.Schedule.ScheduleIntervalSeconds = 0;
                    f.LinkInvalid = false;
                }
                else
                {
                    // Reached when File.Exists is false, which includes paths that cannot be
                    // accessed as well as paths that do not exist.
                    f.LastError = string.Format(App.GetResourceExceptionString("LastErrorFeedNotFound"), f.Channel.Link);
                    f.LastHTTPStatusCode = App.GetResourceExceptionString("LastErrorInvalidPath");
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                    res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                    f.LinkInvalid = true;
                }

                return res;
            }
            catch (Exception)
            {
                // This catch also covers exceptions thrown by Getter.GetXML while reading the
                // file. Those are reported with the same not-found message and status as a missing
                // file.
                f.LastError = string.Format(App.GetResourceExceptionString("LastErrorFeedNotFound"), f.Channel.Link);
                f.LastHTTPStatusCode = App.GetResourceExceptionString("LastErrorInvalidPath");
                f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                f.LinkInvalid = true;

                return res;
            }
        }
        /// <summary>
        /// Stream counterpart of getXmlFromFile. It updates the feed's status fields the same way
        /// but does not set RawXML; on success it returns an open FileStream that the caller must
        /// close. A missing file or any exception returns null, with res.Advice set to
        /// CannotContinue.
        /// </summary>
        internal static Stream getXmlFromFile2(Feed f, Uri uri, FeedResponse res)
        {
            try
            {
                f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);

                // check if file exists
                if (File.Exists(uri.LocalPath))
                {
                    f.LastModified = File.GetLastWriteTimeUtc(uri.LocalPath).ToString("r");
                    f.LastHTTPStatusCode = "OK";
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                    f.LastError = "";
                    f.Schedule.ScheduleLimitCounter = "";
                    f.Schedule.ScheduleIntervalSeconds = 0;
                    f.LinkInvalid = false;
                    res.Advice = ivnHTTPContentRequestAdvice.OK;
                    res.ErrorMessage = "";
                    // FileShare.ReadWrite lets the open succeed while another process has the file
                    // open for reading or writing, and the caller then reads whatever is on disk
                    // at that time.
                    return new FileStream(uri.LocalPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                else
                {
                    f.LastError = string.Format(App.GetResourceExceptionString("LastErrorFeedNotFound"), f.Channel.Link);
                    f.LastHTTPStatusCode = App.GetResourceExceptionString("LastErrorInvalidPath");
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                    res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                    f.LinkInvalid = true;
                    return null;
                }
            }
            catch (Exception)
            {
                f.LastError = string.Format(App.GetResourceExceptionString("LastErrorFeedNotFound"), f.Channel.Link);
                f.LastHTTPStatusCode = App.GetResourceExceptionString("LastErrorInvalidPath");
                f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                f.LinkInvalid = true;

                return null;
            }
        }
        #endregion


        /// <summary>
        /// Downloads and decodes a feed into f.RawXML and returns the FeedResponse describing the
        /// outcome. A file: link goes through getXmlFromFile instead. Otherwise it loops over
        /// preProcessUrl, buildRequest and a polled wait, handles network failures, maps the status
        /// code, follows redirects, records Expires, then buffers, decompresses, decodes and stores
        /// the body. It returns null instead of res when feed processing is stopped or no response
        /// is available to read.
        /// </summary>
        internal static FeedResponse getXml(Feed f)
        {
            try
            {
                // A relative or malformed link makes this throw. The exception is only logged, and
                // the HTTP path below then tries the same link through preProcessUrl.
                Uri uri = new Uri(f.Channel.Link);
                if (uri.IsFile)
                {
                    return getXmlFromFile(f, uri);
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Unable to determine Uri due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
            }


            // res is shared with preProcessUrl and carried across loop passes. Each pass
            // overwrites Advice and StatusCode, so after the loop they describe the last request
            // made.
            FeedResponse res = new FeedResponse();
            string theFullUrl = null;
            HttpWebRequest HttpWReq = null;
            HttpWebResponse response = null;

            int retry = 0;
            int retryLimit = 10;

            /* this is a loop to workaround RFC2068's issues with servers issuing 
             * 305 responses, which we're supposed to do the same as 302, but it's
             * not clear that any servers actually do so we're going to programatically
             * specify a number of "try agains" that are automatically allowed before
             * we call it quits (otherwise infinite loops ensue). Since we support 301 
             * perma-redirects (nasty, but we support this too), it's probably a good 
             * idea to use this number to follow all redirects */
            System.IO.Stream theStream = null;
            System.IO.StreamReader theStreamReader = null;
            System.IO.Stream actualStream = null;
            
            try
            {
            
            // Each pass makes one request. Only the redirect cases (300, 301, 302, 303, 307 with a
            // Location) increment retry and continue. Every other outcome returns or breaks out.
            // So at most 10 redirects are followed. After the tenth, the loop ends with the last
            // 3xx response still held.
            while (retry < retryLimit)
            {
                // The previous pass's redirect response is closed before a new request is sent,
                // and set to null so a failed next pass cannot fall back to reading it.
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                // preprocess url
                Uri uri = preProcessUrl(f, res);
                // theFullUrl is used only in log messages and error text. The request itself is
                // built from the Uri object.
                theFullUrl = uri.AbsoluteUri;

                // create request 
                HttpWReq = buildRequest(f, uri);

                /* Async call with manual timeout */
                IAsyncResult ar = HttpWReq.BeginGetResponse(null, null);
                // The request is started asynchronously and then polled, instead of blocking, so
                // that the stop flag can be checked between polls.
                int waittime = 0;
                try
                {
                    // Each poll sleeps 100 ms, so a stop request is noticed within about 100 ms.
                    // With Timeout at 60000, waittime first exceeds it at 60100, so the request is
                    // aborted after 601 sleeps.
                    while (true)
                    {
                        if (App.StopProcessingFeeds)
                        {
                            // Stopping returns null rather than res, so the caller receives no
                            // advice at all for this feed.
                            return null;
                        }
                        Thread.Sleep(100);
                        waittime += 100;
                        if (ar.IsCompleted)
                        {
                            break;
                        }
                        else if (waittime > HttpWReq.Timeout)
                        {
                            HttpWReq.Abort();
                            // This synthetic WebException has no Response. The handler below
                            // therefore takes the Timeout case, which returns
                            // MayRetryOnScheduleTBD and sets the timeout icon.
                            throw new WebException("Timeout", null, WebExceptionStatus.Timeout, null);
                        }
                    }
                    // Checked again because the request can complete during the final sleep in the
                    // same poll where a stop was requested.
                    if (App.StopProcessingFeeds)
                    {
                        return null;
                    }
                    // Cleared before EndGetResponse, so a successful request leaves no stale
                    // error. Every failure path below sets LastError again.
                    f.LastError = "";
                    // EndGetResponse rethrows any failure of the asynchronous request. That
                    // includes protocol errors for error status codes, which arrive in the
                    // WebException handler with the server's response attached.
                    response = (HttpWebResponse)HttpWReq.EndGetResponse(ar);
                                        
                    // if we are here, no exception is raised
                    res.Advice = ivnHTTPContentRequestAdvice.OK;
                    res.StatusCode = response.StatusCode;
                    f.LastHTTPStatusCodeInt = (int)response.StatusCode;

                    f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);

                    f.LastHTTPStatusCode = response.StatusDescription;
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                    // A 304 carries no new content. Skipping this block keeps the LastModified and
                    // Encoding recorded from the earlier full response, which buildRequest sends
                    // back next time.
                    if (response.StatusCode != System.Net.HttpStatusCode.NotModified)
                    {
                        try
                        {
                            // This value becomes If-Modified-Since in buildRequest on the next
                            // fetch, so storing it here is what makes later requests conditional.
                            f.LastModified = Utility.StoreDateTimeUTC(response.LastModified);
                        }
                        catch (Exception)
                        {
                            // Fix for a problem with Sharepoint 2010 RSS page which was loading many images.
                            // sharepoint server sent us GMT date "aaa, dd bbb yyyy hh:mm:ss GMT". DateTime parser does not 
                            // work unless you send it one of the standard "zzz" formats. Without the last modified date correctly
                            // set, almeRix always downloaded images again and againg.
                            f.LastModified = Utility.StoreDateTimeUTC(DateTime.Now);
                        }
                        // Some servers send an empty reason phrase. The enum name of the status
                        // code then stands in for it.
                        if (f.LastHTTPStatusCode == "")
                        {
                            f.LastHTTPStatusCode = response.StatusCode.ToString();
                        }
                        // This CharacterSet is provisional: after the body is decoded, f.Encoding
                        // is replaced with the encoding actually used.
                        if (response.CharacterSet != "")
                        {
                            f.Encoding = response.CharacterSet;
                        }
                    }
                    // Any completed response, whatever its status, counts as proof that the
                    // network connection works.
                    App.ConnectionAlive = ivnConnectionState.Recent;
                }
                catch (WebException webEx)
                {
                    // The attempt counts as a check even when it failed, so LastChecked always
                    // moves forward.
                    f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
                    // this is the only one that simulates a "success" HTTP result code
                    if (webEx.Status == WebExceptionStatus.Success)
                    {
                        App.ConnectionAlive = ivnConnectionState.Recent;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                    }
                    else
                    {
                        try
                        {
                            // NetworkStatus keeps the low-level cause, such as Timeout or
                            // ProtocolError, for the caller alongside any HTTP status.
                            res.NetworkStatus = webEx.Status;
                            f.LastError = string.Format(App.GetResourceExceptionString("LastErrorNetworkProblem"), webEx.Status.ToString());
                            f.LastHTTPStatusCode = webEx.Status.ToString();

                            // what we processed so far may also have an associated response
                            try
                            {
                                // Protocol errors carry the server's response. When one is present
                                // it is adopted as response, and the status switch and body
                                // reading below treat it as if EndGetResponse had returned it
                                // normally.
                                response = (HttpWebResponse)webEx.Response;
                                if (null != response)
                                {
                                    // this will be processed below
                                    res.StatusCode = response.StatusCode;

                                    f.LastError = string.Format(App.GetResourceExceptionString("LastErrorResponse"), webEx.Status.ToString(), response.StatusDescription);

                                    // Example: a description of "Not Found (custom detail)" is cut
                                    // at " (" and stored as "Not Found".
                                    if (response.StatusDescription.IndexOf(")") > -1)
                                    {
                                        // put this in because it keeps making the popup window too big
                                        f.LastHTTPStatusCode = response.StatusDescription.Substring(0, response.StatusDescription.IndexOf(" ("));
                                    }
                                    else
                                    {
                                        f.LastHTTPStatusCode = response.StatusDescription;
                                    }
                                }
                            }
                            catch (Exception e2)
                            {
                                // hope this works, but we'll find out
                                f.LastError = App.GetResourceExceptionString("LastErrorUnknownNetworkError");
                                // An exception while reading the attached response ends the fetch
                                // with CannotContinue and the irregular icon.
                                res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                                f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                                return res;
                            }

                            // With no response there is no HTTP status to switch on, so the
                            // network status alone decides the outcome. Every case except Success
                            // returns at once.
                            if (null == response)
                            {
                                switch (webEx.Status)
                                {
                                    
                                    case WebExceptionStatus.Success:
                                        response = (HttpWebResponse)webEx.Response;
                                        SimpleLogger.Log("HTTP_ERROR: We got an exception, but the network status is Success: " + response.StatusCode.ToString(), "", SimpleLogger.LogMessageTypes.INFO);
                                        // don't know why, but we'll treat it as successful. 
                                        f.LastHTTPStatusCode = response.StatusDescription;
                                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                                        res.StatusCode = response.StatusCode;
                                        res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
                                        f.LastError = "";
                                        break;
                                    // A timeout, whether from the manual poll or from the
                                    // framework, only sets the advice and icon. The retry
                                    // countdown in the feed's schedule is left alone.
                                    case WebExceptionStatus.Timeout:
                                        f.LastError = App.GetResourceExceptionString("LastErrorTimeout");
                                        // should we gracefully accept response that comes later, manually? Would complicate code really.
                                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                        f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusTimeout");
                                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
                                        return res;
                                    // Receive and connect failures, like timeouts, return
                                    // MayRetryOnScheduleTBD without touching the retry countdown.
                                    case WebExceptionStatus.ReceiveFailure:
                                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                        f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusReceiveFailure");
                                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                                        f.LastError = App.GetResourceExceptionString("LastErrorReceiveFailure");
                                        return res;
                                    case WebExceptionStatus.ConnectFailure:
                                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                        f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusConnectFailure");
                                        f.LastError = App.GetResourceExceptionString("LastErrorConnectFailure");
                                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                                        return res;
                                    // If Network.AreWeConnected reports no connection, the feed is
                                    // rescheduled through RescheduleOnError: first retry in 15
                                    // minutes, then hourly, up to 48 tries. That result replaces
                                    // the MayRetryOnScheduleTBD set just before it. When the
                                    // machine is connected, only the advice, status and icon are
                                    // set, and no countdown starts.
                                    case WebExceptionStatus.NameResolutionFailure:
                                        if (!Network.AreWeConnected())
                                        {
                                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusConnectFailure");
                                            f.LastError = App.GetResourceExceptionString("LastErrorNameResolutionFailure");
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled; ;
                                            res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 15, 0, 0), new TimeSpan(0, 1, 0, 0, 0), 48);
                                            return res;
                                        }
                                        else
                                        {
                                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNameResolutionFailure");
                                            f.LastError = App.GetResourceExceptionString("LastErrorNameResolutionFailure");
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled; ;
                                        }
                                        return res;
                                    // Any other network status starts or advances a 48-try
                                    // countdown, with the first retry after 5 minutes and hourly
                                    // retries after that. The returned advice becomes
                                    // CannotContinue once the budget runs out.
                                    default:
                                        // Reschedule the feed
                                        res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(0, 1, 0, 0, 0), 48);
                                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                                        return res;
                                }

                                return res;
                            }
                        }
                        catch (Exception e)
                        {
                            // Catches anything thrown while classifying the failure, logs it with
                            // the URL, and ends the fetch with CannotContinue.
                            SimpleLogger.Log("NETWORK_ERROR on " + theFullUrl, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                            f.LastError = App.GetResourceExceptionString("LastErrorUnknownNetworkError");
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                            return res;
                        }
                    } // nstatus != success
                }
                catch (Exception e)
                {
                    // Exceptions other than WebException from the wait loop or EndGetResponse end
                    // the fetch here. LastError gets the raw exception message appended to fixed
                    // text rather than a resource string.
                    SimpleLogger.Log("Feed update error on " + theFullUrl + ": " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                    f.LastError = "An error occurred while updating the feed." + e.Message;
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                    res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                    return res;
                }

                // process http result code
                if (null != response && response.StatusCode != HttpStatusCode.NotModified &&
                    response.GetResponseHeader("ETag") != "")
                {
                    // Any response other than 304 that has a non-empty ETag header updates the
                    // stored validator. GetResponseHeader yields "" when the header is absent, so
                    // a missing ETag keeps the old one. A 304 keeps the ETag that produced it.
                    f.ETag = response.GetResponseHeader("ETag");
                }

                // s2 holds the Location header for the redirect cases. It is reset to "" on every
                // pass of the loop.
                string s2 = "";
                // Each case ends in one of three ways. A continue follows a redirect and counts a
                // retry. A return gives res back as a final answer with no body read. A break
                // leaves the switch, after which the loop ends and the body of response is read.
                switch (res.StatusCode)
                {
                    // 1xx codes, and the unexpected 2xx codes below, log a warning and then jump
                    // to the OK handling, so their body is read like a normal success.
                    case HttpStatusCode.Continue:
                        // continue should never happen because we don't upload
                        SimpleLogger.Log("Unexpected HTTP result code: 100 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    case HttpStatusCode.SwitchingProtocols:
                        // continue should never happen because we don't do TLS
                        SimpleLogger.Log("Unexpected HTTP result code: 101 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    // OK is the only place, along with the cases that jump to it, where the retry
                    // countdown and LinkInvalid are cleared. A feed recovers from earlier failures
                    // only through here.
                    case HttpStatusCode.OK:
                        // we don't care if the response is OK or not
                        res.ErrorMessage = "";
                        res.Advice = ivnHTTPContentRequestAdvice.OK;
                        res.LocationFor3xx = "";
                        f.Schedule.ScheduleLimitCounter = "";
                        f.Schedule.ScheduleIntervalSeconds = 0;
                        f.LinkInvalid = false;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.OK;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                        break;
                    case HttpStatusCode.Created:
                        SimpleLogger.Log("Unexpected HTTP result code: 201 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    case HttpStatusCode.Accepted:
                        SimpleLogger.Log("Unexpected HTTP result code: 202 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    case HttpStatusCode.NonAuthoritativeInformation:
                        SimpleLogger.Log("Unexpected HTTP result code: 203 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    // 204 sets the same fields as OK before jumping there. The loop then ends and
                    // the empty body is read the same way as a full one.
                    case HttpStatusCode.NoContent:
                        res.Advice = ivnHTTPContentRequestAdvice.OK;
                        res.ErrorMessage = "";
                        goto case HttpStatusCode.OK;
                    case HttpStatusCode.ResetContent:
                        SimpleLogger.Log("Unexpected HTTP result code: 205 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    case HttpStatusCode.PartialContent:
                        SimpleLogger.Log("Unexpected HTTP result code: 206 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    // With a Location header this is handled like a 302: Temp3xxLocation is set,
                    // any 307 target is cleared, and 302 is recorded as the last code. Without one
                    // it advances a 10-try countdown, with the first retry after 5 minutes and
                    // daily retries after that.
                    case HttpStatusCode.MultipleChoices:
                        SimpleLogger.Log("Unexpected HTTP result code: 300 on URL " + theFullUrl + " Will treat as 302 (redirect).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                        // will we ever support multiple redirects as users?
                        s2 = response.GetResponseHeader("Location");
                        if (s2 == "")
                        {
                            res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(1, 0, 0, 0, 0), 10);
                            // After RescheduleOnError, a counter of "0" means the budget is spent
                            // and the advice is CannotContinue, so the final message carries no
                            // count. Otherwise the message shows what remains: 10 after the first
                            // failure, 9 after the second.
                            if (f.Schedule.ScheduleLimitCounter == "0")
                            {
                                SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                // last time we bail out, and schedule for longer out postponing time
                                f.LastError = string.Format(App.GetResourceExceptionString("LastError300"), Environment.NewLine);
                            }
                            else
                            {
                                SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                f.LastError = string.Format(App.GetResourceExceptionString("LastError300Retry"), Environment.NewLine, f.Schedule.ScheduleLimitCounter.ToString());
                            }
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.MultipleChoices;
                            return res;
                        }
                        f.Temp3xxLocation = s2;
                        f.Temp307Location = "";
                        retry++;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Found;
                        continue;
                    // Unless App.Invalid301Behavior is set, a 301 with a Location permanently
                    // replaces Channel.Link. It also sets Temp3xxLocation, so the next pass
                    // requests the new address. Without a Location, or with that flag set, the 301
                    // goes down the 404 path and its countdown.
                    case HttpStatusCode.Moved:  // forward only
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                        SimpleLogger.Log("HTTPResult 301 on URL " + theFullUrl + " Will update link and do MayRetryNewLocation.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        s2 = response.GetResponseHeader("Location");
                        if (s2 != "" && !App.Invalid301Behavior)
                        {
                            f.Temp3xxLocation = s2;
                            f.Temp307Location = "";
                            // From here on, Channel.Link holds the server's Location exactly as
                            // sent. preProcessUrl later uses Channel.Link as the base for
                            // resolving relative locations.
                            f.Channel.Link = s2;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Moved;
                            retry++;
                            continue;
                        }
                        else
                        {
                            f.LastError = App.GetResourceExceptionString("LastError301");
                            // forward to 404/400/other status codes
                            goto case HttpStatusCode.NotFound;
                        }
                    // HttpStatusCode.Redirect and HttpStatusCode.Found are the same value, so
                    // every 302 is handled here.
                    case HttpStatusCode.Redirect:
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                        SimpleLogger.Log("HTTPResult 302 on URL " + theFullUrl + " Will treat as Redirected (MayRetryNewLocation).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);

                        // make sure we are not processing an .asmx page
                        if (f.Channel.Link.IndexOf(".asmx") > -1)
                        {
                            try
                            {
                                // For links containing ".asmx", the 302 is not followed. Both
                                // paths jump to OK, so the body of the redirect response itself is
                                // read as the feed content.
                                Uri uriz = new Uri(f.Channel.Link);
                                // we can go ahead and reform this page, no need to redo the request
                                goto case HttpStatusCode.OK;
                            }
                            catch
                            {
                                goto case HttpStatusCode.OK;
                            }
                        }
                        else
                        {
                            // Other 302s store the Location as the temporary 3xx target and loop.
                            // Channel.Link stays unchanged, unlike with 301.
                            s2 = response.GetResponseHeader("Location");
                            if (s2 != "")
                            {
                                f.Temp3xxLocation = s2;
                                f.Temp307Location = "";
                                retry++;
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Found;
                                continue;
                            }
                            else
                            {
                                // forward to 404/400/other status codes, just report it to the user
                                f.LastError = App.GetResourceExceptionString("LastError302");
                                goto case HttpStatusCode.NotFound;
                            }
                        }
                    // Followed like a 302, but 303 is recorded as the last status code. The header
                    // is read through the Headers indexer rather than GetResponseHeader.
                    case HttpStatusCode.SeeOther:
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                        SimpleLogger.Log("HTTPResult 303 on URL " + theFullUrl + " Will treat as Redirected (MayRetryNewLocation).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        s2 = response.Headers["Location"];
                        if (s2 != "")
                        {
                            f.Temp3xxLocation = s2;
                            f.Temp307Location = "";
                            retry++;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.SeeOther;
                            continue;
                        }
                        else
                        {
                            f.LastError = App.GetResourceExceptionString("LastError303");
                            goto case HttpStatusCode.NotFound;
                        }
                    case HttpStatusCode.NotModified:
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                        // we may have never checked the feed before, so make sure we actually
                        // have something to fallback on 
                        if (f.LastChecked == "" || f.LastChecked == null)
                        {
                            // fallback on 200 OK to treat it as request made with only URL - no conditional GET from which we could have a 304
                            res.Advice = ivnHTTPContentRequestAdvice.OK;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.OK;
                            SimpleLogger.Log("Server told us not modified, but we have never checked this feed before", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        }
                        else
                        {
                            // let the calling API know the response has no updates
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.NotModified;
                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotModified");
                            // The early return leaves RawXML and LastModified as they were.
                            // Together with this advice, it tells the caller the feed has not
                            // changed since the last fetch.
                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                            return res;
                        }
                        break;
                    // 305 and 306 are not acted on. Both jump to OK, and whatever body came with
                    // them is read as feed content.
                    case HttpStatusCode.UseProxy:
                        // we really can't use a proxy, you're supposed to be oblivious. DUH!
                        SimpleLogger.Log("Unexpected HTTP result code: 305 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    case HttpStatusCode.Unused:
                        // stupid thing got left out in favor of version 305
                        SimpleLogger.Log("Unexpected HTTP result code: 306 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                        goto case HttpStatusCode.OK;
                    // Only Temp307Location is set, and Temp3xxLocation is kept. preProcessUrl
                    // prefers the 307 target, and if that target later returns 404 the NotFound
                    // case clears it, so the next attempt returns to the 3xx target or the
                    // original link.
                    case HttpStatusCode.RedirectKeepVerb:
                        // Deprecated ("Status307RedirectKeepingVerb")
                        // [version 1.0] If possible, inform the user of a temporary URI change.
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;

                        SimpleLogger.Log("HTTPResult 307 on URL " + theFullUrl + " Will treat as 302 (redirect).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        s2 = response.Headers["Location"];
                        if (s2 != "")
                        {
                            f.Temp307Location = s2;
                            retry++;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.RedirectKeepVerb;
                            continue;
                        }
                        else
                        {
                            f.LastError = App.GetResourceExceptionString("LastError307");
                            // forward to 404/400/other status codes
                            goto case HttpStatusCode.NotFound;
                        }
                    // A 400 marks the link invalid and needs user action. No countdown is started,
                    // so the feed is not retried automatically on a schedule.
                    case HttpStatusCode.BadRequest:
                        // 400 RFC2068 10.4.1
                        // malformed request syntax
                        // UserActionRequired - 40X error
                        res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                        f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotFound");
                        f.LastError = App.GetResourceExceptionString("LastError400");
                        f.LinkInvalid = true;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.BadRequest;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    // 401, 402 and 403 set LinkInactive, not LinkInvalid, along with the
                    // check-connection icon and UserActionRequired. The retry countdown is not
                    // touched.
                    case HttpStatusCode.Unauthorized:
                        // 401 RFC2068 10.4.2
                        // unauthorized (similar to 403) must use WWW-Authenticate header eg. 42
                        f.LastError = App.GetResourceExceptionString("LastError401");
                        f.LinkInactive = true;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Unauthorized;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                        res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    case HttpStatusCode.PaymentRequired:
                        // 402 RFC2068 10.4.3
                        // reserved for future use (UserActionRequired)
                        f.LastError = App.GetResourceExceptionString("LastError402");
                        f.LinkInactive = true;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.PaymentRequired;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                        res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    case HttpStatusCode.Forbidden:
                        // 403 RFC2068 10.4.4
                        // forbidden, UserActionRequired - 40X error codes
                        f.LastError = App.GetResourceExceptionString("LastError403");
                        f.LinkInactive = true;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Forbidden;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                        res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    // This case is also reached from 301, 302, 303 and 307 responses that lack a
                    // usable Location. Clearing Temp307Location makes the next attempt use
                    // Temp3xxLocation or Channel.Link. It then advances a 10-try countdown, with
                    // the first retry after 5 minutes and daily retries after that.
                    case HttpStatusCode.NotFound:
                        // forward from 301
                        if (f.Temp307Location != "")
                        {
                            f.Temp307Location = "";
                            SimpleLogger.Log("We were using a temporary location from original 307 redirect. The temporary location cannot be reached. Try original location again.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        }
                        res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(1, 0, 0, 0, 0), 10);
                        if (f.Schedule.ScheduleLimitCounter == "0")
                        {
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            // last time we bail out, and schedule for longer out postponing time
                            f.LastError = App.GetResourceExceptionString("LastError404");
                        }
                        else
                        {

                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            f.LastError = string.Format(App.GetResourceExceptionString("LastError404Retry"), f.Schedule.ScheduleLimitCounter.ToString());
                        }
                        f.LastHTTPStatusCodeInt = 404;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                        return res;
                    // 405 is treated as a success: advice OK, code recorded as 200, and the break
                    // lets the body be read. LastError is still set to the resource text for an
                    // unexpected code.
                    case HttpStatusCode.MethodNotAllowed:
                        // 405 RFC2068 10.4.6 - "the response MUST include an Allow header containing a list of valid methods"
                        // This shouldn't ever happen because we are GETing, but we'll bitch about it anyway.
                        f.LastError = App.GetResourceExceptionString("LastErrorBogus");
                        res.Advice = ivnHTTPContentRequestAdvice.OK;
                        f.LastHTTPStatusCodeInt = 200;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                        break;                        
                    // A 406 is only logged. The break keeps whatever advice was already in res and
                    // lets the body be read.
                    case HttpStatusCode.NotAcceptable:
                        // 406 RFC2068 - Our format options were unacceptable, so let the user try another
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.ProxyAuthenticationRequired:
                        // 407 RFC2068 10.4.8
                        // behave the same as 401
                        f.LastError = App.GetResourceExceptionString("LastError407");
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.ProxyAuthenticationRequired;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                        res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    // MayRetry is set first and then replaced by the result of the 10-try
                    // countdown: first retry after 5 minutes, daily retries after that, and
                    // CannotContinue once the budget is spent.
                    case HttpStatusCode.RequestTimeout:
                        // 408 RFC2068 10.4.9 
                        // may retry later (client, we would need to implement our own threading algorithm and keep this connection) 
                        res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
                        f.LastError = App.GetResourceExceptionString("LastError408");
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.RequestTimeout;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
                        res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(1, 0, 0, 0, 0), 10);
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    // 409 and 411 to 417 only record the code, set the irregular icon and log. The
                    // break leaves the earlier advice in res and lets the body be read.
                    case HttpStatusCode.Conflict:
                        // 409 RFC2068 10.4.10 
                        // Conflict. Server couldn't accept the request because of a conflict. In that the case of PUT requests,
                        // you should check to see if you have write permissions. (request could not be send)
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Conflict;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    // 410 marks the link inactive with UserActionRequired. No countdown is
                    // started.
                    case HttpStatusCode.Gone:
                        // 410 RFC2068 10.4.11
                        // Gone, tell user
                        f.LastError = App.GetResourceExceptionString("LastError410");
                        f.LinkInactive = true;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Gone;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                        res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    case HttpStatusCode.LengthRequired:
                        // 411 RFC2068 10.4.12 
                        // content length header field required
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.LengthRequired;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.PreconditionFailed:
                        // 412 RFC2068 10.4.13
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.PreconditionFailed;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.RequestEntityTooLarge:
                        // 413 RFC2068 10.4.14
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.RequestEntityTooLarge;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.RequestUriTooLong:
                        // 414 Request URI Too Long
                        f.LastHTTPStatusCodeInt = 414;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.UnsupportedMediaType:
                        // 415 Unsupported Media Type
                        f.LastHTTPStatusCodeInt = 415;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.RequestedRangeNotSatisfiable:
                        // 416 Requested Range Not Satisfiable
                        f.LastHTTPStatusCodeInt = 416;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.ExpectationFailed:
                        // 417 Expectation Failed
                        f.LastHTTPStatusCodeInt = 417;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    // 500, 502, 503 and 504 return MayRetryOnScheduleTBD without starting a
                    // countdown, so how often to retry is left to the caller's normal schedule.
                    case HttpStatusCode.InternalServerError:
                        // 500 inform user, maybe retry when user votes
                        // ServiceUnavailable
                        // NonRetryableError
                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                        f.LastError = App.GetResourceExceptionString("LastError500");
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.InternalServerError;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    // A 501 only records the code and the feed-error icon. The break lets the body
                    // be read, with the advice left as it was.
                    case HttpStatusCode.NotImplemented:
                        // 501
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.NotImplemented;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        break;
                    case HttpStatusCode.BadGateway:
                        // 502 Vote / List other mirrors
                        // MayRetryOnScheduleTBD
                        f.LastError = App.GetResourceExceptionString("LastError502");
                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.BadGateway;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    case HttpStatusCode.ServiceUnavailable:
                        // 503 Service Down
                        // MayRetryOnScheduleTBD
                        f.LastError = App.GetResourceExceptionString("LastError503");
                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.ServiceUnavailable;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    case HttpStatusCode.GatewayTimeout:
                        // 504 Remote Timeout
                        // MayRetryLater
                        f.LastError = App.GetResourceExceptionString("LastError504");
                        res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.GatewayTimeout;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
                        SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                        return res;
                    // 505 uses the countdown with hourly intervals for both the first retry and
                    // the later ones, 10 tries in all. Both message branches below store the same
                    // text.
                    case HttpStatusCode.HttpVersionNotSupported:
                        // 505 Unsupported
                        // Feed Too Old Version of HTTP
                        res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 1, 0, 0, 0), new TimeSpan(0, 1, 0, 0, 0), 10);
                        if (f.Schedule.ScheduleLimitCounter == "0")
                        {
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            f.LastError = App.GetResourceExceptionString("LastError505");
                        }
                        else
                        {
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            f.LastError = App.GetResourceExceptionString("LastError505");
                        }
                        f.LastHTTPStatusCodeInt = (int)HttpStatusCode.HttpVersionNotSupported;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                        return res;
                    // Any status code not listed above is treated as a success. The advice becomes
                    // OK, 200 is recorded, the body is read, and LastError is set to the resource
                    // text for an unexpected code.
                    default:
                        // We'll just include it in the error message if it's really an error
                        f.LastError = App.GetResourceExceptionString("LastErrorBogus");
                        res.Advice = ivnHTTPContentRequestAdvice.OK;
                        f.LastHTTPStatusCodeInt = 200;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                        break;
                }
                // Every switch case that does not continue or return reaches this line and ends
                // the loop. Only a followed redirect loops again.
                break;// don't retry on other request types, unless timeouting - see the WebException part
            } // end while

            // Expires is recorded for any response that reaches this point, including error
            // statuses whose case used break.
            if (null != response)
            {     
                try
                {
                    // Check to see if we have an "Expires" header...
                    string dateCacheHeader = response.GetResponseHeader("Expires");
                    // An absent header leaves f.Exipres unchanged. A value that
                    // Utility.DateTimeFromKnownFormats can parse is stored as the original header
                    // string, not as the parsed date. A value it cannot parse clears the field.
                    if (dateCacheHeader != "")
                    {
                        try
                        {
                            // except clause will make sure we are testing whether we can desialize the date stored in the "Expires" header
                            System.DateTime exp = Utility.DateTimeFromKnownFormats(dateCacheHeader);
                            f.Exipres = dateCacheHeader;
                        }
                        catch
                        {
                            // Invalid the date since we can't deserialize it.
                            f.Exipres = "";
                        }
                    }
                }
                catch (Exception)
                {
                    // If there are any errors, simply invalidate the item to force it to always refresh.
                    f.Exipres = "";
                }
            }

            // make sure we don't try to read the response if it is null (for example,
            // myservice may give us a "request timeout" exception with no response)
            if (null == response || !HttpWReq.HaveResponse)
            {
                // Nothing is read and null is returned, so RawXML keeps its previous value.
                SimpleLogger.Log("No response on url '" + theFullUrl + "'", "Getter.GetXML", SimpleLogger.LogMessageTypes.INFO);
                return null;
            }
            
            // The raw response stream is kept in theStream so the finally block can close it even
            // if reading fails.
            theStream = response.GetResponseStream();
            
            // With no Content-Encoding, the raw stream is read directly. A value containing "gzip"
            // is unpacked through GzipHelper.Decompress.
            if (response.ContentEncoding == "")
            {
                // we don't care if its gzip or not, current 
                // encoding is the raw stream
                actualStream = theStream;
            }
            else if (response.ContentEncoding.IndexOf("gzip") > -1) //goofy crap
            {
                /*
                 * gzip = content compression (unlike zip, doesn't compress entire stream - only parts)
                 * deflate = RFC2068 which uses zip/gzip algorithm (?)
                 * compress = RFC2068 which uses UNIX compress algorithm (?)
                 * 
                 * almeRix only supports "gzip" because other algorithms are not well supported, and relatively poorly understood.
                 */
                actualStream = GzipHelper.Decompress(theStream);
            }
            // actualStream is still null here when Content-Encoding is neither empty nor contains
            // "gzip", or when Decompress returned null. res is then returned and RawXML is left as
            // it was.
            if (null == actualStream)
            {
                return res;
            }
            // read unzipped content
            System.IO.MemoryStream theMemoryStream = new System.IO.MemoryStream();
            // The body is copied in 1024-byte chunks until Read returns 0. It is buffered whole in
            // memory because it may be read twice: once to detect the encoding and once to decode
            // it.
            Byte[] array = new Byte[1024];
            int bytesRead = actualStream.Read(array, 0, array.Length);
            while (bytesRead > 0)
            {
                theMemoryStream.Write(array, 0, bytesRead);
                bytesRead = actualStream.Read(array, 0, array.Length);
            }
            // The streams are closed as soon as the body is buffered. The finally block closes
            // them again, which is harmless for streams and responses.
            actualStream.Close();
            response.Close();
            // HTTP does not guarantee that we know the encoding of the character stream,
            // so we first try fetching the encoding from the HTTP headers in Getter.getWebPageEncoding,
            // and if that fails, we try parsing the XML declaration at the start of the file itself.
            //
            // For information on the subject see RFC3023
            System.Text.Encoding enc = Getter.getWebPageEncoding(
                response.ContentType + "\"");

            // No usable charset in Content-Type. The buffered bytes are read as ASCII text so that
            // Getter.getXmlFileEncoding1 can look for an encoding in the XML declaration.
            if (enc == null)
            {
                // encoding may be in the contents of the file itself - we need to get
                // our hands dirty
                MemoryStream r2 = theMemoryStream;
                r2.Seek(0, System.IO.SeekOrigin.Begin);
                StreamReader r34 = new StreamReader(r2, System.Text.Encoding.ASCII);
                string detectEncodingString = r34.ReadToEnd();
                enc = Getter.getXmlFileEncoding1(detectEncodingString);
            }

            // With no encoding from the headers or the declaration, the body is decoded as UTF-8.
            if (enc == null)
            {
                // fallback on default encoding
                enc = new System.Text.UTF8Encoding();
            }

            // Rewound because the ASCII scan above may have read the buffer to its end.
            theMemoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            StreamReader r3 = new StreamReader(theMemoryStream, enc);

            // The decoded text has its DOCTYPE removed before it is stored. f.Encoding is then set
            // to the encoding actually used, replacing any charset recorded from the headers.
            string readString = r3.ReadToEnd();
            // clean xml docType tag
            readString = RegexUtil.GetInstance().RemoveDocTypeFromXML(readString);
            // just using this as holder for our meta-data
            f.Encoding = enc.BodyName;
            f.RawXML = readString;
            }
            catch (WebException ex)
            {
                // so you don't get the debugger streaming an exception when authorization required, 
                // say wait, but hey, weblinks says we need this!
                try
                {
                    // This outer handler sees WebExceptions raised outside the inner handler, for
                    // example while reading the body. A 401 attached to one of them is turned into
                    // a plain Exception for the caller.
                    response = (HttpWebResponse)ex.Response;
                }
                catch
                {
                }

                if (null != response)
                {
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new Exception("Authorization Required");
                    }
                }

                // Connection-closed and timeout failures are swallowed, and res is returned as it
                // stands. Every other status is logged and rethrown to the caller after the
                // finally block has run.
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectionClosed:
                    case WebExceptionStatus.Timeout:
                        // don't care about those, its not an application error because I
                        // decided it wasn't gracefull to allow WebRequest to burn throught 
                        // my bandwidth when someone else's web server is sending back crap
                        break;
                    default:
                        // log this xcpt
                        SimpleLogger.Log("Web exeption: " + ex.Message + "\n" + ex.InnerException, "Getter.GetHTML", SimpleLogger.LogMessageTypes.WARNING);
                        throw;
                }
            }
            catch (Exception ex)
            {
                // Any other failure leaves RawXML empty instead of holding the previous content,
                // and res is returned with whatever advice it had reached.
                f.RawXML = "";
                SimpleLogger.Log("Error reading xml response for '" + theFullUrl + "' due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                // Cleanup runs on every exit from the try, including the early returns inside the
                // loop and rethrown exceptions.
                if (response != null)
                {
                    response.Close();
                }
                if (null != theStream)
                {
                    theStream.Close();
                }
                if (null != actualStream)
                {
                    actualStream.Close();
                }

                if (null != theStreamReader)
                {
                    theStreamReader.Close();
                }
            }
            // Reached after a successful decode and after swallowed errors alike. res.Advice, not
            // RawXML, is what tells the caller which of the two happened.
            return res;
        }

        /// <summary>
        /// Same fetch as getXml, but it returns the body as a MemoryStream positioned at 0 and
        /// passes the FeedResponse through res. Every failure or no-change outcome returns null,
        /// and res explains why. It differs from getXml in a few places: relative 301 targets are
        /// resolved, an "IM Used" status description is mapped to OK, LastModified is not updated
        /// from 301 or 302 responses, and Content-Encodings other than gzip are passed through
        /// undecoded.
        /// </summary>
        internal static Stream getXml2(Feed f, out FeedResponse res)
        {
            // res is created first, so the out parameter is assigned on every path, including the
            // file path and early null returns.
            res = new FeedResponse();
            try
            {
                // A link that fails to parse is only logged, and the HTTP path below tries it
                // through preProcessUrl.
                Uri uri = new Uri(f.Channel.Link);
                if (uri.IsFile)
                {
                    return getXmlFromFile2(f, uri, res);
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Unable to determine Uri due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
            }


            string theFullUrl = null;
            HttpWebRequest request = null;
            HttpWebResponse response = null;

            // The same limit of ten followed redirects as in getXml. Every case that does not
            // continue either returns or breaks out of the loop.
            int retry = 0;
            int retryLimit = 10;
            /* this is a loop to workaround RFC2068's issues with servers issuing 
             * 305 responses, which we're supposed to do the same as 302, but it's
             * not clear that any servers actually do so we're going to programatically
             * specify a number of "try agains" that are automatically allowed before
             * we call it quits (otherwise infinite loops ensue). Since we support 301 
             * perma-redirects (nasty, but we support this too), it's probably a good 
             * idea to use this number to follow all redirects */
            System.IO.Stream theStream = null;
            System.IO.Stream actualStream = null;

            try
            {
                // One request per pass, with the same redirect bookkeeping on the feed as in
                // getXml.
                while (retry < retryLimit)
                {
                    // preprocess url
                    Uri uri = preProcessUrl(f, res);
                    // theFullUrl is used for logging and error text only.
                    theFullUrl = uri.AbsoluteUri;

                    // a redirect's response is closed before the next request, so it does not
                    // hold one of the host's connections
                    if (response != null)
                        response.Close();

                    // create request 
                    request = buildRequest(f, uri);


                    /* Async call with manual timeout */
                    IAsyncResult ar = request.BeginGetResponse(null, null);
                    // The same 100 ms polling as in getXml: stop requests are noticed within about
                    // 100 ms, and the request is aborted once waittime passes request.Timeout, at
                    // 60100 ms for the default.
                    int waittime = 0;
                    try
                    {
                        while (true)
                        {
                            if (App.StopProcessingFeeds)
                            {
                                return null;
                            }
                            // Returning null on a stop leaves res holding whatever the previous
                            // pass set.
                            Thread.Sleep(100);
                            waittime += 100;
                            if (ar.IsCompleted)
                            {
                                break;
                            }
                            else if (waittime > request.Timeout)
                            {
                                request.Abort();
                                throw new WebException("Timeout", null, WebExceptionStatus.Timeout, null);
                            }
                        }
                        if (App.StopProcessingFeeds)
                        {
                            return null;
                        }
                        f.LastError = "";
                        // Error status codes arrive through the WebException handler with the
                        // response attached, and the switch below treats them the same way as a
                        // returned response.
                        response = (HttpWebResponse)request.EndGetResponse(ar);
                        // if we are here, no exception is raised
                        res.Advice = ivnHTTPContentRequestAdvice.OK;
                        res.StatusCode = response.StatusCode;
                        f.LastHTTPStatusCodeInt = (int)response.StatusCode;

                        f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);

                        f.LastHTTPStatusCode = response.StatusDescription;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                        // Redirect and Found are the same value, so this test excludes only 304,
                        // 301 and 302. Those keep the stored LastModified instead of taking one
                        // from the redirect response.
                        if ((response.StatusCode != HttpStatusCode.NotModified) && 
                            (response.StatusCode != HttpStatusCode.MovedPermanently) &&
                            (response.StatusCode != HttpStatusCode.Redirect) &&
                            (response.StatusCode != HttpStatusCode.Found))
                        {
                            try
                            {
                                f.LastModified = Utility.StoreDateTimeUTC(response.LastModified);
                            }
                            catch (Exception)
                            {
                                // Fix for a problem with Sharepoint 2010 RSS page which was loading many images.
                                // sharepoint server sent us GMT date "aaa, dd bbb yyyy hh:mm:ss GMT". DateTime parser does not 
                                // work unless you send it one of the standard "zzz" formats. Without the last modified date correctly
                                // set, almeRix always downloaded images again and againg.
                                f.LastModified = Utility.StoreDateTimeUTC(DateTime.Now);
                            }
                            if (f.LastHTTPStatusCode == "")
                            {
                                f.LastHTTPStatusCode = response.StatusCode.ToString();
                            }
                            if (response.CharacterSet != "")
                            {
                                f.Encoding = response.CharacterSet;
                            }
                        }
                        App.ConnectionAlive = ivnConnectionState.Recent;
                    }
                    catch (WebException webEx)
                    {
                        // LastChecked moves forward on failures too.
                        f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
                        // this is the only one that simulates a "success" HTTP result code
                        if (webEx.Status == WebExceptionStatus.Success)
                        {
                            App.ConnectionAlive = ivnConnectionState.Recent;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                        }
                        else
                        {
                            try
                            {
                                res.NetworkStatus = webEx.Status;
                                f.LastError = string.Format(App.GetResourceExceptionString("LastErrorNetworkProblem"), webEx.Status.ToString());
                                f.LastHTTPStatusCode = webEx.Status.ToString();

                                // what we processed so far may also have an associated response
                                try
                                {
                                    // An attached response is adopted so its status goes through
                                    // the same switch and body handling as a normal one.
                                    response = (HttpWebResponse)webEx.Response;
                                    if (null != response)
                                    {
                                        // this will be processed below
                                        res.StatusCode = response.StatusCode;

                                        f.LastError = string.Format(App.GetResourceExceptionString("LastErrorResponse"), webEx.Status.ToString(), response.StatusDescription);

                                        if (response.StatusDescription.IndexOf(")") > -1)
                                        {
                                            // put this in because it keeps making the popup window too big
                                            f.LastHTTPStatusCode = response.StatusDescription.Substring(0, response.StatusDescription.IndexOf(" ("));
                                        }
                                        else
                                        {
                                            f.LastHTTPStatusCode = response.StatusDescription;
                                        }
                                    }
                                }
                                catch (Exception e2)
                                {
                                    // hope this works, but we'll find out
                                    f.LastError = App.GetResourceExceptionString("LastErrorUnknownNetworkError");
                                    res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                                    // Unlike getXml, failures here return null, because the advice
                                    // already reaches the caller through the out parameter.
                                    return null;
                                }

                                // With no response, the network status alone decides the outcome.
                                if (null == response)
                                {
                                    switch (webEx.Status)
                                    {

                                        case WebExceptionStatus.Success:
                                            response = (HttpWebResponse)webEx.Response;
                                            SimpleLogger.Log("HTTP_ERROR: We got an exception, but the network status is Success: " + response.StatusCode.ToString(), "", SimpleLogger.LogMessageTypes.INFO);
                                            // don't know why, but we'll treat it as successful. 
                                            f.LastHTTPStatusCode = response.StatusDescription;
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                                            res.StatusCode = response.StatusCode;
                                            res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
                                            f.LastError = "";
                                            break;
                                        case WebExceptionStatus.Timeout:
                                            f.LastError = App.GetResourceExceptionString("LastErrorTimeout");
                                            // should we gracefully accept response that comes later, manually? Would complicate code really.
                                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusTimeout");
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
                                            return null;
                                        case WebExceptionStatus.ReceiveFailure:
                                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusReceiveFailure");
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                                            f.LastError = App.GetResourceExceptionString("LastErrorReceiveFailure");
                                            return null;
                                        case WebExceptionStatus.ConnectFailure:
                                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusConnectFailure");
                                            f.LastError = App.GetResourceExceptionString("LastErrorConnectFailure");
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                                            return null;
                                        // When there is no connection, this follows the same
                                        // 15-minute-then-hourly, 48-try countdown as getXml, but
                                        // the stored error text is the connect-failure message.
                                        case WebExceptionStatus.NameResolutionFailure:
                                            if (!Network.AreWeConnected())
                                            {
                                                res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                                f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusConnectFailure");
                                                f.LastError = App.GetResourceExceptionString("LastErrorConnectFailure");
                                                f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled; ;
                                                res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 15, 0, 0), new TimeSpan(0, 1, 0, 0, 0), 48);
                                                return null;
                                            }
                                            else
                                            {
                                                res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                                f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNameResolutionFailure");
                                                f.LastError = App.GetResourceExceptionString("LastErrorNameResolutionFailure");
                                                f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled; ;
                                            }
                                            return null;
                                        // Any other network status advances the 48-try countdown,
                                        // with the first retry after 5 minutes and hourly retries
                                        // after that.
                                        default:
                                            // Reschedule the feed
                                            res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(0, 1, 0, 0, 0), 48);
                                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                                            return null;
                                    }

                                    return null;
                                }
                            }
                            catch (Exception e)
                            {
                                SimpleLogger.Log("NETWORK_ERROR on " + theFullUrl, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                                f.LastError = App.GetResourceExceptionString("LastErrorUnknownNetworkError");
                                f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                                res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                                return null;
                            }
                        } // nstatus != success
                    }
                    catch (Exception e)
                    {
                        // Non-network exceptions from the wait loop or EndGetResponse end the
                        // fetch with CannotContinue, and null is returned.
                        SimpleLogger.Log("Feed update error on " + theFullUrl + ": " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
                        f.LastError = "An error occurred while updating the feed." + e.Message;
                        f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                        res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
                        return null;
                    }

                    // process http result code
                    if (null != response && response.StatusCode != HttpStatusCode.NotModified && response.GetResponseHeader("ETag") != "")
                    {
                        // The ETag is updated from any non-304 response that has one, as in
                        // getXml.
                        f.ETag = response.GetResponseHeader("ETag");
                    }

                    string s2 = "";
                    // A response with the status description "IM Used" (a delta answer to the A-IM
                    // header sent by buildRequest) has its code replaced by OK, so it is read like
                    // a full body.
                    if (response.StatusDescription == "IM Used")
                    {
                        res.StatusCode = HttpStatusCode.OK;
                    }
                    // Same outcomes as in getXml: continue follows a redirect, return null gives a
                    // final answer with no stream, and break ends the loop and reads the body.
                    switch (res.StatusCode)
                    {
                        case HttpStatusCode.Continue:
                            // continue should never happen because we don't upload
                            SimpleLogger.Log("Unexpected HTTP result code: 100 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.SwitchingProtocols:
                            // continue should never happen because we don't do TLS
                            SimpleLogger.Log("Unexpected HTTP result code: 101 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.OK:
                            // we don't care if the response is OK or not
                            res.ErrorMessage = "";
                            res.Advice = ivnHTTPContentRequestAdvice.OK;
                            res.LocationFor3xx = "";
                            f.Schedule.ScheduleLimitCounter = "";
                            f.Schedule.ScheduleIntervalSeconds = 0;
                            f.LinkInvalid = false;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.OK;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                            break;
                        case HttpStatusCode.Created:
                            SimpleLogger.Log("Unexpected HTTP result code: 201 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.Accepted:
                            SimpleLogger.Log("Unexpected HTTP result code: 202 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.NonAuthoritativeInformation:
                            SimpleLogger.Log("Unexpected HTTP result code: 203 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.NoContent:
                            res.Advice = ivnHTTPContentRequestAdvice.OK;
                            res.ErrorMessage = "";
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.ResetContent:
                            SimpleLogger.Log("Unexpected HTTP result code: 205 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.PartialContent:
                            SimpleLogger.Log("Unexpected HTTP result code: 206 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        // With a Location it is followed like a 302. Without one it advances the
                        // 10-try countdown of 5 minutes first and daily after that, then returns
                        // null.
                        case HttpStatusCode.MultipleChoices:
                            SimpleLogger.Log("Unexpected HTTP result code: 300 on URL " + theFullUrl + " Will treat as 302 (redirect).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                            // will we ever support multiple redirects as users?
                            s2 = response.GetResponseHeader("Location");
                            if (s2 == "")
                            {
                                res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(1, 0, 0, 0, 0), 10);
                                if (f.Schedule.ScheduleLimitCounter == "0")
                                {
                                    SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                    // last time we bail out, and schedule for longer out postponing time
                                    f.LastError = string.Format(App.GetResourceExceptionString("LastError300"), Environment.NewLine);
                                }
                                else
                                {
                                    SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                    f.LastError = string.Format(App.GetResourceExceptionString("LastError300Retry"), Environment.NewLine, f.Schedule.ScheduleLimitCounter.ToString());
                                }
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.MultipleChoices;
                                return null;
                            }
                            f.Temp3xxLocation = s2;
                            f.Temp307Location = "";
                            retry++;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Found;
                            continue;
                        // A 301 permanently replaces Channel.Link unless App.Invalid301Behavior is
                        // set. Otherwise, or without a Location, it takes the 404 path.
                        case HttpStatusCode.Moved:
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                            SimpleLogger.Log("HTTPResult 301 on URL " + theFullUrl + " Will update link and do MayRetryNewLocation.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            s2 = response.GetResponseHeader("Location");
                            if (s2 != "" && !App.Invalid301Behavior)
                            {
                                // The Location is resolved against the URI just requested, so a
                                // relative header value such as "/rss" is stored as an absolute
                                // address. That keeps Channel.Link absolute, and preProcessUrl
                                // relies on it as the base for later relative locations.
                                s2 = new Uri(uri, s2).AbsoluteUri;
                                f.Temp3xxLocation = s2;
                                f.Temp307Location = "";
                                // Later fetches start from this new address.
                                f.Channel.Link = s2;
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Moved;
                                retry++;
                                continue;
                            }
                            else
                            {
                                f.LastError = App.GetResourceExceptionString("LastError301");
                                goto case HttpStatusCode.NotFound;
                            }
                        // Every 302 lands here, since Redirect and Found are the same value. Links
                        // containing ".asmx" have the redirect response's own body read as
                        // content; other links follow the Location.
                        case HttpStatusCode.Redirect:
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                            SimpleLogger.Log("HTTPResult 302 on URL " + theFullUrl + " Will treat as Redirected (MayRetryNewLocation).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);

                            // make sure we are not processing an .asmx page
                            if (f.Channel.Link.IndexOf(".asmx") > -1)
                            {
                                try
                                {
                                    Uri uriz = new Uri(f.Channel.Link);
                                    // we can go ahead and reform this page, no need to redo the request
                                    goto case HttpStatusCode.OK;
                                }
                                catch
                                {
                                    goto case HttpStatusCode.OK;
                                }
                            }
                            else
                            {
                                s2 = response.GetResponseHeader("Location");
                                if (s2 != "")
                                {
                                    f.Temp3xxLocation = s2;
                                    f.Temp307Location = "";
                                    retry++;
                                    f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Found;
                                    continue;
                                }
                                else
                                {
                                    // forward to 404/400/other status codes, just report it to the user
                                    f.LastError = App.GetResourceExceptionString("LastError302");
                                    goto case HttpStatusCode.NotFound;
                                }
                            }
                        // Followed like a 302, but recorded as 303.
                        case HttpStatusCode.SeeOther:
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                            SimpleLogger.Log("HTTPResult 303 on URL " + theFullUrl + " Will treat as Redirected (MayRetryNewLocation).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            s2 = response.Headers["Location"];
                            if (s2 != "")
                            {
                                f.Temp3xxLocation = s2;
                                f.Temp307Location = "";
                                retry++;
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.SeeOther;
                                continue;
                            }
                            else
                            {
                                f.LastError = App.GetResourceExceptionString("LastError303");
                                goto case HttpStatusCode.NotFound;
                            }
                        // After a 304 on a feed that has been checked before, null is returned
                        // with MayRetryOnScheduleTBD, and the caller keeps its existing content.
                        case HttpStatusCode.NotModified:
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                            // we may have never checked the feed before, so make sure we actually
                            // have something to fallback on 
                            if (f.LastChecked == "" || f.LastChecked == null)
                            {
                                // fallback on 200 OK to treat it as request made with only URL - no conditional GET from which we could have a 304
                                res.Advice = ivnHTTPContentRequestAdvice.OK;
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.OK;
                                SimpleLogger.Log("Server told us not modified, but we have never checked this feed before", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            }
                            else
                            {
                                // let the calling API know the response has no updates
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.NotModified;
                                f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotModified");
                                res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                                return null;
                            }
                            break;
                        case HttpStatusCode.UseProxy:
                            // we really can't use a proxy, you're supposed to be oblivious. DUH!
                            SimpleLogger.Log("Unexpected HTTP result code: 305 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        case HttpStatusCode.Unused:
                            // stupid thing got left out in favor of version 305
                            SimpleLogger.Log("Unexpected HTTP result code: 306 on URL " + theFullUrl + " Will treat as OK.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.WARNING);
                            goto case HttpStatusCode.OK;
                        // Only Temp307Location is set, so a 404 on the temporary target falls back
                        // to the 3xx target or the original link.
                        case HttpStatusCode.RedirectKeepVerb:
                            // Deprecated ("Status307RedirectKeepingVerb")
                            // [version 1.0] If possible, inform the user of a temporary URI change.
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;

                            SimpleLogger.Log("HTTPResult 307 on URL " + theFullUrl + " Will treat as 302 (redirect).", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            s2 = response.Headers["Location"];
                            if (s2 != "")
                            {
                                f.Temp307Location = s2;
                                retry++;
                                f.LastHTTPStatusCodeInt = (int)HttpStatusCode.RedirectKeepVerb;
                                continue;
                            }
                            else
                            {
                                f.LastError = App.GetResourceExceptionString("LastError307");
                                // forward to 404/400/other status codes
                                goto case HttpStatusCode.NotFound;
                            }
                        // A 400 marks the link invalid with UserActionRequired. There is no
                        // countdown.
                        case HttpStatusCode.BadRequest:
                            // 400 RFC2068 10.4.1
                            // malformed request syntax
                            // UserActionRequired - 40X error
                            res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                            f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotFound");
                            f.LastError = App.GetResourceExceptionString("LastError400");
                            f.LinkInvalid = true;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.BadRequest;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        // 401, 402 and 403 mark the link inactive and need user action. No
                        // automatic retry schedule is set.
                        case HttpStatusCode.Unauthorized:
                            // 401 RFC2068 10.4.2
                            // unauthorized (similar to 403) must use WWW-Authenticate header eg. 42
                            f.LastError = App.GetResourceExceptionString("LastError401");
                            f.LinkInactive = true;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Unauthorized;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                            res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.PaymentRequired:
                            // 402 RFC2068 10.4.3
                            // reserved for future use (UserActionRequired)
                            f.LastError = App.GetResourceExceptionString("LastError402");
                            f.LinkInactive = true;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.PaymentRequired;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                            res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.Forbidden:
                            // 403 RFC2068 10.4.4
                            // forbidden, UserActionRequired - 40X error codes
                            f.LastError = App.GetResourceExceptionString("LastError403");
                            f.LinkInactive = true;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Forbidden;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                            res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        // Clearing Temp307Location makes the next attempt use the earlier target.
                        // The 10-try countdown then runs: first retry after 5 minutes, daily after
                        // that, and CannotContinue when the budget is spent.
                        case HttpStatusCode.NotFound:
                            // forward from 301
                            if (f.Temp307Location != "")
                            {
                                f.Temp307Location = "";
                                SimpleLogger.Log("We were using a temporary location from original 307 redirect. The temporary location cannot be reached. Try original location again.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            }
                            // Example: on the third consecutive 404 the counter goes from "9" to
                            // "8", the next try is scheduled a day out, and the message shows 8.
                            res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(1, 0, 0, 0, 0), 10);
                            if (f.Schedule.ScheduleLimitCounter == "0")
                            {
                                SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                // last time we bail out, and schedule for longer out postponing time
                                f.LastError = App.GetResourceExceptionString("LastError404");
                            }
                            else
                            {

                                SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + " Will set schedule and retry a few times.", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                f.LastError = string.Format(App.GetResourceExceptionString("LastError404Retry"), f.Schedule.ScheduleLimitCounter.ToString());
                            }
                            f.LastHTTPStatusCodeInt = 404;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                            return null;
                        // 405 is treated as a success, so the body is read and returned as a
                        // stream.
                        case HttpStatusCode.MethodNotAllowed:
                            // 405 RFC2068 10.4.6 - "the response MUST include an Allow header containing a list of valid methods"
                            // This shouldn't ever happen because we are GETing, but we'll bitch about it anyway.
                            f.LastError = App.GetResourceExceptionString("LastErrorBogus");
                            res.Advice = ivnHTTPContentRequestAdvice.OK;
                            f.LastHTTPStatusCodeInt = 200;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                            break;
                        // 406, 409, 411 to 417 and 501 only log and set the code and icon. The
                        // break then returns the body as a stream with the earlier advice in res.
                        case HttpStatusCode.NotAcceptable:
                            // 406 RFC2068 - Our format options were unacceptable, so let the user try another
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.ProxyAuthenticationRequired:
                            // 407 RFC2068 10.4.8
                            // behave the same as 401
                            f.LastError = App.GetResourceExceptionString("LastError407");
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.ProxyAuthenticationRequired;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
                            res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        // MayRetry is replaced by the result of the 10-try countdown: 5 minutes
                        // first, then daily.
                        case HttpStatusCode.RequestTimeout:
                            // 408 RFC2068 10.4.9 
                            // may retry later (client, we would need to implement our own threading algorithm and keep this connection) 
                            res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
                            f.LastError = App.GetResourceExceptionString("LastError408");
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.RequestTimeout;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
                            res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 0, 5, 0, 0), new TimeSpan(1, 0, 0, 0, 0), 10);
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.Conflict:
                            // 409 RFC2068 10.4.10 
                            // Conflict. Server couldn't accept the request because of a conflict. In that the case of PUT requests,
                            // you should check to see if you have write permissions. (request could not be send)
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Conflict;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.Gone:
                            // 410 RFC2068 10.4.11
                            // Gone, tell user
                            f.LastError = App.GetResourceExceptionString("LastError410");
                            f.LinkInactive = true;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.Gone;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
                            res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.LengthRequired:
                            // 411 RFC2068 10.4.12 
                            // content length header field required
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.LengthRequired;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.PreconditionFailed:
                            // 412 RFC2068 10.4.13
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.PreconditionFailed;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.RequestEntityTooLarge:
                            // 413 RFC2068 10.4.14
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.RequestEntityTooLarge;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.RequestUriTooLong:
                            // 414 Request URI Too Long
                            f.LastHTTPStatusCodeInt = 414;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.UnsupportedMediaType:
                            // 415 Unsupported Media Type
                            f.LastHTTPStatusCodeInt = 415;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.RequestedRangeNotSatisfiable:
                            // 416 Requested Range Not Satisfiable
                            f.LastHTTPStatusCodeInt = 416;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.ExpectationFailed:
                            // 417 Expectation Failed
                            f.LastHTTPStatusCodeInt = 417;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        // 500, 502, 503 and 504 return null with MayRetryOnScheduleTBD and start
                        // no countdown.
                        case HttpStatusCode.InternalServerError:
                            // 500 inform user, maybe retry when user votes
                            // ServiceUnavailable
                            // NonRetryableError
                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                            f.LastError = App.GetResourceExceptionString("LastError500");
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.InternalServerError;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.NotImplemented:
                            // 501
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.NotImplemented;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            break;
                        case HttpStatusCode.BadGateway:
                            // 502 Vote / List other mirrors
                            // MayRetryOnScheduleTBD
                            f.LastError = App.GetResourceExceptionString("LastError502");
                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.BadGateway;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.ServiceUnavailable:
                            // 503 Service Down
                            // MayRetryOnScheduleTBD
                            f.LastError = App.GetResourceExceptionString("LastError503");
                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.ServiceUnavailable;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        case HttpStatusCode.GatewayTimeout:
                            // 504 Remote Timeout
                            // MayRetryLater
                            f.LastError = App.GetResourceExceptionString("LastError504");
                            res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.GatewayTimeout;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
                            SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                            return null;
                        // Hourly retries for both the first and the later attempts, 10 tries in
                        // all.
                        case HttpStatusCode.HttpVersionNotSupported:
                            // 505 Unsupported
                            // Feed Too Old Version of HTTP
                            res.Advice = RescheduleOnError(ref f, new TimeSpan(0, 1, 0, 0, 0), new TimeSpan(0, 1, 0, 0, 0), 10);
                            if (f.Schedule.ScheduleLimitCounter == "0")
                            {
                                SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                f.LastError = App.GetResourceExceptionString("LastError505");
                            }
                            else
                            {
                                SimpleLogger.Log("HTTPResult " + Convert.ToInt32(res.StatusCode).ToString() + " on URL " + theFullUrl + ".", "FeedRequest.MakeSmartRequest", SimpleLogger.LogMessageTypes.INFO);
                                f.LastError = App.GetResourceExceptionString("LastError505");
                            }
                            f.LastHTTPStatusCodeInt = (int)HttpStatusCode.HttpVersionNotSupported;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
                            return null;
                        // Any unlisted code is treated as OK with the unexpected-code message, and
                        // its body is returned.
                        default:
                            // We'll just include it in the error message if it's really an error
                            f.LastError = App.GetResourceExceptionString("LastErrorBogus");
                            res.Advice = ivnHTTPContentRequestAdvice.OK;
                            f.LastHTTPStatusCodeInt = 200;
                            f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
                            break;
                    }
                    // Only followed redirects loop again. Every other surviving case ends the loop
                    // here.
                    break;// don't retry on other request types, unless timeouting - see the WebException part
                } // end while

                // As in getXml, Expires is stored only when it parses, cleared when it does not,
                // and left unchanged when the header is absent.
                if (null != response)
                {
                    try
                    {
                        // Check to see if we have an "Expires" header...
                        string dateCacheHeader = response.GetResponseHeader("Expires");
                        if (dateCacheHeader != "")
                        {
                            try
                            {
                                // except clause will make sure we are testing whether we can desialize the date stored in the "Expires" header
                                System.DateTime exp = Utility.DateTimeFromKnownFormats(dateCacheHeader);
                                f.Exipres = dateCacheHeader;
                            }
                            catch
                            {
                                // Invalid the date since we can't deserialize it.
                                f.Exipres = "";
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // If there are any errors, simply invalidate the item to force it to always refresh.
                        f.Exipres = "";
                    }
                }

                // make sure we don't try to read the response if it is null (for example,
                // myservice may give us a "request timeout" exception with no response)
                if (null == response || !request.HaveResponse)
                {
                    // With no response to read, null is returned, and res holds the advice from
                    // the last pass.
                    SimpleLogger.Log("No response on url '" + theFullUrl + "'", "Getter.GetXML", SimpleLogger.LogMessageTypes.INFO);
                    return null;
                }

                // The whole body is buffered into memory below, so the returned stream does not
                // depend on the network connection staying open.
                theStream = response.GetResponseStream();

                // Empty Content-Encoding reads the raw stream. "gzip" is decompressed. Any other
                // encoding is passed through unchanged for the caller to deal with.
                if (response.ContentEncoding == "")
                {
                    // we don't care if its gzip or not, current 
                    // encoding is the raw stream
                    actualStream = theStream;
                }
                else if (response.ContentEncoding.IndexOf("gzip") > -1) //goofy crap
                {
                    /*
                     * gzip = content compression (unlike zip, doesn't compress entire stream - only parts)
                     * deflate = RFC2068 which uses zip/gzip algorithm (?)
                     * compress = RFC2068 which uses UNIX compress algorithm (?)
                     * 
                     * almeRix only supports "gzip" because other algorithms are not well supported, and relatively poorly understood.
                     */
                    actualStream = GzipHelper.Decompress(theStream);
                    // The decompressed stream is rewound to its start before it is copied.
                    actualStream.Seek(0, 0);
                }
                else
                {
                    actualStream = theStream;
                }
                // read unzipped content

                System.IO.MemoryStream theMemoryStream = new System.IO.MemoryStream();
                // Copied in 1024-byte chunks until Read returns 0.
                Byte[] array = new Byte[1024];
                int bytesRead = actualStream.Read(array, 0, array.Length);
                while (bytesRead > 0)
                {
                    theMemoryStream.Write(array, 0, bytesRead);
                    bytesRead = actualStream.Read(array, 0, array.Length);
                }
                // The network side is closed here. The finally block closes the response again,
                // which has no further effect.
                actualStream.Close();
                response.Close();
 
                theMemoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                // The buffer is rewound so the caller can read from the start. The caller owns
                // this MemoryStream.
                return theMemoryStream;
            }
            catch (WebException ex)
            {
                // so you don't get the debugger streaming an exception when authorization required, 
                // say wait, but hey, weblinks says we need this!
                try
                {
                    // As in getXml, a 401 attached to a WebException raised outside the inner
                    // handler becomes a plain "Authorization Required" Exception for the caller.
                    response = (HttpWebResponse)ex.Response;
                }
                catch
                {
                }

                if (null != response)
                {
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new Exception("Authorization Required");
                    }
                }

                // Connection-closed and timeout failures are swallowed and lead to the null at the
                // end. Every other status is logged and rethrown.
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectionClosed:
                    case WebExceptionStatus.Timeout:
                        // don't care about those, its not an application error because I
                        // decided it wasn't gracefull to allow WebRequest to burn throught 
                        // my bandwidth when someone else's web server is sending back crap
                        break;
                    default:
                        // log this xcpt
                        SimpleLogger.Log("Web exeption: " + ex.Message + "\n" + ex.InnerException, "Getter.GetHTML", SimpleLogger.LogMessageTypes.WARNING);
                        throw;
                }
            }
            catch (ThreadAbortException)
            {
                // In the .NET Framework, a ThreadAbortException is raised again at the end of its
                // catch block unless the abort is reset. This return only takes effect if that
                // reset happens.
                return null;
            }
            catch (Exception ex)
            {
                // Any other failure is logged, and the method falls through to return null, with
                // res keeping whatever advice it had reached.
                SimpleLogger.Log("Error reading xml response for '" + theFullUrl + "' due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                // The response is closed on every exit. Its streams were either closed already
                // after buffering, or are left to the response's own close.
                if (response != null)
                {
                    response.Close();
                }
            }
            // Null here always means there is no body. res explains whether that is a failure or
            // simply no change.
            return null;
        }
        /// <summary>
        /// Counts down a per-feed retry budget, stored as a string in
        /// f.Schedule.ScheduleLimitCounter. A null or empty counter starts at retryLimit and
        /// schedules the next try after firstRetryInterval. Each later call lowers the counter by
        /// one and schedules after retryInterval. When the counter reaches 0, the schedule is
        /// cleared, the link is marked invalid, and CannotContinue is returned; otherwise the
        /// result is MayRetryOnScheduleCustom. With a limit of 10, successive failures leave 10, 9,
        /// down to 1, and the eleventh gives up. The success paths reset the budget by clearing the
        /// counter.
        /// </summary>
        internal static ivnHTTPContentRequestAdvice RescheduleOnError(ref Feed f, TimeSpan firstRetryInterval, TimeSpan retryInterval, int retryLimit)
        {
            // The initial value is the enum's default. Every path below overwrites it before
            // returning.
            ivnHTTPContentRequestAdvice a = new ivnHTTPContentRequestAdvice();
            int i = 0;
            try
            {
                if (f.Schedule.ScheduleLimitCounter != null && f.Schedule.ScheduleLimitCounter != "")
                {
                    // A counter that is not a number makes int.Parse throw. The catch then returns
                    // CannotContinue and leaves the schedule as it was.
                    i = int.Parse(f.Schedule.ScheduleLimitCounter);
                    if (i > 0)
                    {
                        i--;
                    }
                    else
                    {
                        // A stored "0", or a negative value, stays at 0. Once the budget is spent,
                        // every further call returns CannotContinue until a success clears the
                        // counter.
                        i = 0;
                    }

                }
                else
                {
                    i = retryLimit;
                }
                if (i == 0)
                {
                    // This was the last retry, so cancel all rescheduling and 
                    // tell the user that there's an issue with the feed
                    f.Schedule.ScheduleLimitCounter = "0";
                    // The interval and time are cleared along with the counter being pinned at
                    // "0", so no automatic retry stays scheduled for this feed.
                    f.Schedule.ScheduleIntervalSeconds = 0;
                    f.Schedule.ScheduleTime = "";
                    SimpleLogger.Log("Rescheduled '" + f.Channel.Title + "' (" + f.Channel.Link + ") 3 times but still no valid response.", "FeedRequest.RescheduleOnError", SimpleLogger.LogMessageTypes.INFO);
                    f.LinkInvalid = true;
                    f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
                    a = ivnHTTPContentRequestAdvice.CannotContinue;
                    return a;
                }
                else
                {
                    // set schedule
                    f.Schedule.ScheduleLimitCounter = i.ToString();
                    // The stored interval is always retryInterval, even on the first retry. For
                    // example, it is 86400 seconds for a one-day interval and 3600 for one hour.
                    f.Schedule.ScheduleIntervalSeconds = (int)retryInterval.TotalSeconds;
                    // first time so use long retryinterval
                    if (i == retryLimit)
                    {
                        // A fresh start is recognised by the value alone: i equals retryLimit only
                        // when the counter was just initialised. A counter left over from a larger
                        // limit, such as "48" under a limit of 10, drops to 47 and uses
                        // retryInterval.
                        f.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.Add(firstRetryInterval));
                    }
                    else
                    {
                        // schedule next retry
                        f.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.Add(retryInterval));
                    }
                    // The caller gets this advice together with the ScheduleTime just stored,
                    // which is the moment the next attempt is due.
                    a = ivnHTTPContentRequestAdvice.MayRetryOnScheduleCustom;
                }
            }
            catch
            {
                a = ivnHTTPContentRequestAdvice.CannotContinue;
            }
            return a;
        }

    }
}
