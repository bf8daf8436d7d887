/*
 * Fetches a feed's XML, either from a local file or over HTTP, and records the outcome on the Feed
 * and in a FeedResponse. getXml2 drives the work. PreProcessUrl picks the address, buildRequest
 * prepares a conditional GET, and the reply body is buffered into a MemoryStream. DoStatusCode
 * then maps the status code onto the feed's error text, icon, status fields and the response
 * advice. When DoStatusCode stores a redirect target on the feed and returns false, getXml2 loops
 * and PreProcessUrl uses that target on the next pass, for up to 10 passes. RescheduleOnError
 * keeps a retry countdown in the feed's schedule across calls, and TimeoutCallback aborts a slow
 * request through a flag shared in RequestState.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.IO;
using System.Windows.Forms;
using almeRix.Util;
using almeRix.Feeds.Subscriptions;

namespace almeRix.Net
{
	/// <summary>
	/// The instance methods keep no fields of their own; all per-call state lives in the Feed, the
	/// FeedResponse and the RequestState built for each request.
	/// </summary>
	internal class Getter3
	{
		public static ManualResetEvent allDone = new ManualResetEvent(false);

		/// <summary>
		/// Chooses the address to fetch and returns it as a Uri. Temp307Location is used first,
		/// then Temp3xxLocation, then Channel.Link. A relative value is joined to the scheme and
		/// host of Channel.Link: a value "/rss.xml" on a link with scheme https and host h becomes
		/// scheme, "://", h and "/rss.xml". Returns null when no address can be built. Only a
		/// UriFormatException or ArgumentNullException also marks the feed invalid and sets
		/// res.Advice to CannotContinue.
		/// </summary>
		internal Uri PreProcessUrl(Feed f, FeedResponse res)
		{
			string redirectTo = "";
			Uri uri;
			// An empty or null Temp3xxLocation falls back to the channel link, so a feed with no
			// pending redirect fetches its normal address.
			string TempRedirect = (!string.IsNullOrEmpty(f.Temp3xxLocation)) ? f.Temp3xxLocation : f.Channel.Link;
			// A pending 307 target outranks both other sources. DoStatusCode clears it again when
			// that target answers 404 or is unusable.
			if (!string.IsNullOrEmpty(f.Temp307Location)) TempRedirect = f.Temp307Location;

			// Any value containing "http" anywhere counts as absolute unless it starts with "/".
			// Everything else is treated as a path on the channel's host.
			if (TempRedirect.IndexOf("http") == -1 || TempRedirect.StartsWith("/"))
			{
				// If Channel.Link itself does not parse, refUri stays null and redirectTo stays
				// empty, so the method returns null without touching the feed's error fields.
				Uri refUri = null;
				try
				{
					refUri = new Uri(f.Channel.Link);
				}
				catch
				{
				}
				if (refUri != null)
				{
					// Only scheme and host of the channel link are kept; its port, path and query
					// are not carried into the joined address.
					redirectTo = refUri.Scheme + "://" + refUri.Host + TempRedirect;
				}
			}
			else redirectTo = TempRedirect;

			// getXml2 treats this null as a not-found result with UserActionRequired.
			if (string.IsNullOrEmpty(redirectTo))
			{
				return null;
			}

			try
			{
				uri = new Uri(redirectTo);
			}
			catch (UriFormatException f1)
			{
				SimpleLogger.Log(
				   "Invalid url (" + redirectTo + ".\nCheck whether the string is empty, contains too many slashes or has an invalid host name or filename.\nThe error was: " + f1.Message,
				   f1.StackTrace,
				   SimpleLogger.LogMessageTypes.INFO);

				// The feed's error text names the address that failed. A 3xx target is checked
				// before a 307 target, and the channel link is used when neither is set.
				f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
				if (f.Temp3xxLocation != "")
				{
					// Both temporary-redirect branches use the same resource text, formatted with
					// the failing target.
					f.LastError = string.Format(App.GetResourceExceptionString("LastError307LinkInvalid"), f.Temp3xxLocation);
					f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidURL");
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
					res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
					f.LinkInvalid = true;
				}
				else if (f.Temp307Location != "")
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

				return null;
			}
			catch (ArgumentNullException f2)
			{
				SimpleLogger.Log(
				   "Invalid url. The url is null.",
				   f2.StackTrace,
				   SimpleLogger.LogMessageTypes.ERROR);
				f.LastError = string.Format(App.GetResourceExceptionString("LastErrorInvalidURL"), f.Channel.Link);
				f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusInvalidURL");
				f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
				res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
				f.LinkInvalid = true;
				return null;
			}

			return uri;
		}

		/// <summary>
		/// Builds a conditional GET for the feed. If-None-Match carries the stored ETag,
		/// If-Modified-Since carries the stored LastModified, and "A-IM: feed" asks for RFC 3229
		/// feed delta encoding. Any exception while configuring is swallowed, so the caller always
		/// gets the request with whatever settings were applied before the failure.
		/// </summary>
		internal HttpWebRequest buildRequest(Feed f, Uri uri)
		{
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(uri);

			try
			{
				// A fresh collection replaces the request's headers, so it must be assigned before
				// Accept-Encoding is set below, or that header would be lost.
				WebHeaderCollection headers = new WebHeaderCollection();
				if (!string.IsNullOrEmpty(f.ETag)) headers.Add("If-None-Match: " + f.ETag);
				headers.Add("A-IM: feed");
				webRequest.Headers = headers;

				if (!string.IsNullOrEmpty(f.LastModified))
				{
					// If the stored value cannot be parsed, the current time is sent as
					// If-Modified-Since.
					DateTime lmdt = DateTime.Now;
					try
					{
						lmdt = Utility.ReadDateTimeUTC(f.LastModified);
					}
					catch { }
					webRequest.IfModifiedSince = lmdt;
				}
				// Redirects are not followed here, so 3xx replies reach DoStatusCode, which stores
				// the Location on the feed and lets getXml2 loop under its 10-pass limit.
				webRequest.AllowAutoRedirect = false;
				webRequest.UserAgent = App.UserAgent;
				webRequest.Method = "GET";
				webRequest.ProtocolVersion = HttpVersion.Version11;
				webRequest.KeepAlive = true;
				// getXml2 decompresses the body whenever the reply's Content-Encoding contains
				// "gzip".
				webRequest.Headers.Set("Accept-Encoding", "gzip");
				// getXml2 uses the asynchronous call and adds its own 30-second abort timer around
				// it.
				webRequest.Timeout = 60000;

				// Only the two exact strings "Windows" and "Basic/Digest" set credentials; any
				// other value sends the request without credentials.
				switch (f.Authentication)
				{
					case "Windows":
						webRequest.Credentials = CredentialCache.DefaultCredentials;
						break;

					case "Basic/Digest":
						webRequest.Credentials = Getter.SetCredentials(uri, ivnFeedAuthenticationMode.Basic, f.User, f.Pwd);
						break;
				}

				try
				{
					// A failure to build the cookie container is ignored and the request goes out
					// without cookies.
					webRequest.CookieContainer = Getter.GetUriCookieContainer(uri);
				}
				catch
				{
				}
			}
			catch (Exception)
			{
			}

			return webRequest;
		}

		/// <summary>
		/// Serves a file URI: it sets LastChecked and, when the file exists, resets the feed to a
		/// ready state and opens the file read-only. The open FileStream is returned to getXml2's
		/// caller, who must dispose it. A missing file or any exception marks the link invalid,
		/// sets CannotContinue and returns null.
		/// </summary>
		internal Stream getXmlFromFile2(Feed f, Uri uri, FeedResponse res)
		{
			FileStream retVal = null;
			try
			{
				f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);

				if (File.Exists(uri.LocalPath))
				{
					// The last write time is stored in RFC 1123 form ("r" format).
					f.LastModified = File.GetLastWriteTimeUtc(uri.LocalPath).ToString("r");
					f.LastHTTPStatusCode = "OK";
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
					f.LastError = "";
					// Clearing the counter restarts RescheduleOnError's countdown at its full
					// limit on the next error.
					f.Schedule.ScheduleLimitCounter = "";
					f.Schedule.ScheduleIntervalSeconds = 0;
					f.LinkInvalid = false;
					res.Advice = ivnHTTPContentRequestAdvice.OK;
					res.ErrorMessage = "";

					retVal = new System.IO.FileStream(uri.LocalPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				}
				else
				{
					f.LastError = string.Format(App.GetResourceExceptionString("LastErrorFeedNotFound"), f.Channel.Link);
					f.LastHTTPStatusCode = App.GetResourceExceptionString("LastErrorInvalidPath");
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
					res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
					f.LinkInvalid = true;
				}

				return retVal;
			}
			catch (Exception f1)
			{
				f.LastError = string.Format(App.GetResourceExceptionString("LastErrorFeedNotFound"), f.Channel.Link);
				f.LastHTTPStatusCode = App.GetResourceExceptionString("LastErrorInvalidPath");
				f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
				res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
				f.LinkInvalid = true;
				return null;
			}
		}

		/// <summary>
		/// Fetches the feed and returns its body as a MemoryStream positioned at 0, or null. res is
		/// always a new FeedResponse; after a null result its Advice and the feed's error fields
		/// say why. Each redirect handled by DoStatusCode costs one pass of the loop. After 10 such
		/// passes the loop ends and the method returns null with CannotContinue.
		/// </summary>
		internal Stream getXml2(Feed f, out FeedResponse res)
		{
			res = new FeedResponse();

			MemoryStream memStream;
			string responseUrl = null;
			// Counts redirect hops only; every other outcome leaves the loop through a return.
			int fetchCycle = 0;
			// Cleared up front so any error text left afterwards comes from this call.
			f.LastError = "";

			try
			{
				while (fetchCycle < 10)
				{
					Uri uri = PreProcessUrl(f, res);
					// This overrides any CannotContinue that PreProcessUrl set, so an unusable
					// address always reports 404 with UserActionRequired.
					if (uri == null || uri.AbsolutePath == "")
					{
						res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
						f.LastHTTPStatusCodeInt = 404;
						f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
						f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotFound");
						f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
						return null;
					}

					#region local file browsing (blogger, ms, etc provide links this way)

					// File URIs are read directly without HTTP. An exception here is swallowed and
					// the code falls through to the web request.
					try
					{
						if (uri.IsFile)
						{
							return getXmlFromFile2(f, uri, res);
						}
					}
					catch (Exception f1)
					{
					}

					#endregion

					//This is the actual web request to fetch the feed data
					responseUrl = uri.AbsoluteUri;
					// Declared outside the try so the finally block can close the response on
					// every exit path, including the redirect continue.
					RequestState state = null;
					try
					{
						//Setup the request to make as easy a process as possible.
						HttpWebRequest webRequest = buildRequest(f, uri);

						state = new RequestState();
						state.request = webRequest;

						// No callback is passed; completion is detected by polling IsCompleted
						// below.
						System.IAsyncResult result = (System.IAsyncResult)webRequest.BeginGetResponse(null, null);

						// The wait runs once. If the handle is not signaled within 30000 ms,
						// TimeoutCallback runs with timedOut true and aborts the request.
						ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, 
							new WaitOrTimerCallback(TimeoutCallback), state, 30000, true);

						// Waits in 10 ms steps until the response arrives, the application starts
						// quitting, or the timer marks a timeout.
						while (!result.IsCompleted && !App.Quitting && !state.timedOut)
						{
							Thread.CurrentThread.Join(10);
						}
						if (App.Quitting)
						{
							// The resulting ThreadAbortException is caught below, where the abort
							// is reset and null is returned.
							Thread.CurrentThread.Abort();
						}

						// The timeout is reported as a WebException so it goes through the Timeout
						// case of the network-status switch.
						if (state.timedOut)
							throw new WebException("Timeout", null, WebExceptionStatus.Timeout, null);

						// Status codes the framework treats as errors surface as a WebException,
						// handled in the WebException block below.
						state.response = (HttpWebResponse)webRequest.EndGetResponse(result); 

						if (state.response == null || !state.request.HaveResponse)
						{
							SimpleLogger.Log(
								"No response on url '" + responseUrl + "'",
								"Getter.GetXML",
								SimpleLogger.LogMessageTypes.INFO);
							res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
							f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusReceiveFailure");
							f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
							f.LastError = App.GetResourceExceptionString("LastErrorReceiveFailure");
							return null;
						}

						Stream responseStream = state.response.GetResponseStream();
						try
						{
							// The cast requires GzipHelper.Decompress to return a MemoryStream.
							if (state.response.ContentEncoding.IndexOf("gzip") > -1)
							{
								memStream = (MemoryStream)GzipHelper.Decompress(responseStream);
							}
							else
							{
								//Buffered stream copy
								memStream = new MemoryStream();
								// Copies the body in 1024-byte blocks and checks App.Quitting
								// between blocks, so a long download stops when the application
								// shuts down.
								byte[] byteBuffer = new byte[1024];
								int bytesRead = responseStream.Read(byteBuffer, 0, byteBuffer.Length);

								while (bytesRead > 0)
								{
									Thread.CurrentThread.Join(0);
									if (App.Quitting)
									{
										// The finally blocks still dispose the response stream and
										// close the response on this early return.
										return null;
									}
									memStream.Write(byteBuffer, 0, bytesRead);
									bytesRead = responseStream.Read(byteBuffer, 0, byteBuffer.Length);
								}
							}

							// Rewound so the caller reads from the start.
							memStream.Seek(0, SeekOrigin.Begin);
							state.response.Close();
						}
						finally
						{
							if (responseStream != null)
								responseStream.Dispose();
						}

						res.Advice = ivnHTTPContentRequestAdvice.OK;
						res.StatusCode = state.response.StatusCode;
						res.StatusDescription = state.response.StatusDescription;
						res.Expires = state.response.GetResponseHeader("Expires");
						// GetResponseHeader returns an empty string when the header is absent, and
						// then the feed's stored Expires is left unchanged. A present value is
						// stored only if DateTimeFromKnownFormats can parse it; otherwise the
						// stored value is cleared.
						if (res.Expires != "")
						{
							try
							{
								DateTime ex = Utility.DateTimeFromKnownFormats(res.Expires);
								f.Exipres = res.Expires;
							}
							catch
							{
								f.Exipres = "";
							}
						}

						f.LastHTTPStatusCodeInt = Convert.ToInt32(state.response.StatusCode);
						f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
						f.LastHTTPStatusCode = state.response.StatusDescription;
						f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;

						// Redirect and not-modified replies keep the stored LastModified and
						// encoding. Other replies take the server's LastModified and fall back to
						// the current time when it cannot be read.
						if (state.response.StatusCode != HttpStatusCode.NotModified
							&& state.response.StatusCode != HttpStatusCode.Found
							&& state.response.StatusCode != HttpStatusCode.MovedPermanently
							&& state.response.StatusCode != HttpStatusCode.MovedPermanently)
						{
							try
							{
								f.LastModified = Utility.StoreDateTimeUTC(state.response.LastModified);
							}
							catch(Exception f1)
							{
								f.LastModified = Utility.StoreDateTimeUTC(DateTime.Now);
							}
							// If the server sent no reason phrase, the enum name of the status
							// code is shown instead.
							if (f.LastHTTPStatusCode == "") f.LastHTTPStatusCode = state.response.StatusCode.ToString();
							if (state.response.CharacterSet != "") f.Encoding = state.response.CharacterSet;
						}

						// A 304 reply keeps the stored ETag; any other reply with an ETag header
						// replaces it for the next If-None-Match.
						if (state.response != null && state.response.StatusCode != HttpStatusCode.NotModified)
						{
							if (state.response.GetResponseHeader("ETag") != "")
							{
								f.ETag = state.response.GetResponseHeader("ETag");
							}
						}

						// "IM Used" answers the A-IM request with a delta body, so res reports it
						// as OK. DoStatusCode below still receives the raw status code and handles
						// it in its default branch.
						if (state.response.StatusDescription == "IM Used")
						{
							res.StatusCode = HttpStatusCode.OK;
						}

						// The raw Location header is kept on res; GetRedirectLocation filters it
						// when DoStatusCode handles a redirect.
						res.Location = state.response.GetResponseHeader("Location");

						App.ConnectionAlive = ivnConnectionState.Recent;

						memStream.Seek(0, SeekOrigin.Begin);

						//close the server response or we'll run out of http connections
						state.response.Close();

						#region status code

						HttpStatusCode status = state.response.StatusCode;

						#endregion

						try
						{
							// True means the reply was final, so the buffered body is returned
							// even for error statuses. False means a redirect target was stored on
							// the feed, so the loop runs again and PreProcessUrl picks up that
							// target.
							if (DoStatusCode(status, res, f, responseUrl))
							{
								return memStream;
							}
							fetchCycle++;
							continue;
						}
						catch (Exception)
						{
							// An exception from status handling returns null without setting
							// further feed fields.
							return null;
						}
					}
					catch (ThreadAbortException f1)
					{
						// Cancels the pending abort so the thread survives and the method can
						// return normally.
						Thread.ResetAbort();
						return null;
					}
					catch (WebException f2)
					{
						// Records the network status first, so that text remains whenever none of
						// the later branches replaces it.
						f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
						try
						{
							res.NetworkStatus = f2.Status;
							f.LastError = string.Format(App.GetResourceExceptionString("LastErrorNetworkProblem"), f2.Status);
							f.LastHTTPStatusCode = f2.Status.ToString();
							try
							{
								// The response is present only when the server actually answered.
								// A 401 reply returns right after DoStatusCode. A 403 reply is
								// handled through DoStatusCode's Unauthorized branch and then
								// continues to the generic handling below, like a 404.
								HttpWebResponse webResponse = f2.Response as HttpWebResponse;
								if (webResponse != null)
								{
									// Out of the fixed list:
									if (webResponse.StatusCode == HttpStatusCode.Unauthorized)
									{
										DoStatusCode(HttpStatusCode.Unauthorized, res, f, responseUrl);

										return null;
									}
									else if (webResponse.StatusCode == HttpStatusCode.Forbidden)
									{
										DoStatusCode(HttpStatusCode.Unauthorized, res, f, responseUrl);
									}
									else if (webResponse.StatusCode == HttpStatusCode.NotFound)
									{
										DoStatusCode(HttpStatusCode.NotFound, res, f, responseUrl);
									}

									// Generic HTTP information:
									res.StatusCode = webResponse.StatusCode;
									f.LastError = string.Format(App.GetResourceExceptionString("LastErrorResponse"), f2.Status, webResponse.StatusDescription);
									if (webResponse.StatusDescription != null)
									{
										// Drops a parenthesised tail from the reason phrase. "Not
										// Found (no such file)" becomes "Not Found " with its
										// trailing space, and text with a ")" but no "(" is kept
										// whole.
										if (webResponse.StatusDescription.IndexOf(")") > -1)
										{
											int idx = webResponse.StatusDescription.IndexOf("(");
											if (idx > -1)
												f.LastHTTPStatusCode = webResponse.StatusDescription.Substring(0, idx);
											else
												f.LastHTTPStatusCode = webResponse.StatusDescription;
										}
										else
											f.LastHTTPStatusCode = webResponse.StatusDescription;
									}
									// When the reply has no reason phrase, this copies the network
									// status text set above.
									res.StatusDescription = f.LastHTTPStatusCode;

									webResponse.Close();
								}

								// Decides the final advice from the network status. A server error
								// reply usually arrives with a protocol-error status, which
								// reaches the default case and reschedules the feed again after
								// DoStatusCode has done so.
								switch (f2.Status)
								{
									case WebExceptionStatus.Success:
										SimpleLogger.Log(
											"HTTP_ERROR: We got an exception, but the network status is Success",
											"",
											SimpleLogger.LogMessageTypes.INFO);
										f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
										res.StatusCode = webResponse.StatusCode;
										res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
										f.LastError = "";
										App.ConnectionAlive = ivnConnectionState.Recent;
										break;
									// Timeouts and broken or refused connections leave retrying to
									// the normal schedule and return at once.
									case WebExceptionStatus.Timeout:
										f.LastError = App.GetResourceExceptionString("LastErrorTimeout");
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
									case WebExceptionStatus.ConnectionClosed:
										res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
										f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusConnectionClosed");
										f.LastError = App.GetResourceExceptionString("LastErrorConnectionClosed");
										f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
										return null;
									case WebExceptionStatus.NameResolutionFailure:
										// When the machine has no network, the advice set next is
										// replaced by RescheduleOnError's result: first retry in
										// 15 minutes, then hourly, for up to 48 attempts. With a
										// network present, the name is treated as unresolvable and
										// no custom schedule is set.
										if (!Network.AreWeConnected())
										{
											res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
											f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusConnectFailure");
											f.LastError = App.GetResourceExceptionString("LastErrorConnectFailure");
											f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;

											res.Advice = RescheduleOnError(ref f,
												new TimeSpan(0, 0, 15, 0, 0),
												new TimeSpan(0, 1, 0, 0, 0),	// Every hour
												48);	// 48 Times

											return null;
										}
										else
										{
											res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
											f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNameResolutionFailure");
											f.LastError = App.GetResourceExceptionString("LastErrorNameResolutionFailure");
											f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
											return null;
										}
									default:
										// Any other network status reschedules with a first retry
										// in 5 minutes, then hourly, for up to 48 attempts.
										res.Advice = RescheduleOnError(ref f,
											new TimeSpan(0, 0, 5, 0, 0),
											new TimeSpan(0, 1, 0, 0, 0),	// Every hour
											48);	// 48 Times
										f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
										return null;
								}
							}
							catch (Exception f3)
							{
								// Any failure while interpreting the error gives a generic network
								// error with CannotContinue.
								f.LastError = App.GetResourceExceptionString("LastErrorUnknownNetworkError");
								res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
								f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
								return null;
							}
						}
						catch (Exception f4)
						{
							SimpleLogger.Log(
								"NETWORK_ERROR on " + responseUrl,
								f4.StackTrace,
								SimpleLogger.LogMessageTypes.WARNING);

							f.LastError = App.GetResourceExceptionString("LastErrorUnknownNetworkError");
							f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
							res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
							return null;
						}
					}
					catch (Exception f5)
					{
						SimpleLogger.Log(
							"Feed update error on " + responseUrl + ": " + f5.Message,
							f5.StackTrace,
							SimpleLogger.LogMessageTypes.WARNING);
						// The exception message is appended directly to the fixed text.
						f.LastError = "An error occurred while updating the feed." + f5.Message;
						f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
						res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
						return null;
					}
					finally
					{
						// Runs on every exit from the attempt, including the continue to the next
						// redirect pass.
						if (state != null && state.response != null)
							state.response.Close();
					}

					// only break out if we make it this far in the loop
					break;
				}   // end while(fetchCycle < 10)
			}
			catch (ThreadAbortException xt)
			{
				return null;
			}
			catch (Exception e)
			{
				SimpleLogger.Log(
					"Error reading xml response for '" + responseUrl + "' due to: " + e.Message,
					e.StackTrace,
					SimpleLogger.LogMessageTypes.ERROR);

				return null;
			}

			// Reached only when 10 redirect passes ran without a final reply.
			res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
			return null;
		}

		/// <summary>
		/// Applies one HTTP status to the feed and res. It returns false only when it stored a
		/// redirect target: a 300, 301, 302 or 303 sets Temp3xxLocation, and a 307 sets
		/// Temp307Location. It returns true in every other case. A redirect whose Location is
		/// missing or unusable jumps to the NotFound case. Cases that set no advice leave
		/// res.Advice as the caller set it.
		/// </summary>
		internal bool DoStatusCode(HttpStatusCode status, FeedResponse res, Feed f, string responseUrl)
		{
			switch (status)
			{
				case HttpStatusCode.MultipleChoices:
					SimpleLogger.Log(
						string.Format("Unexpected HTTP result code: 300 on URL {0} Will treat as 302 (redirect).", responseUrl),
						"FeedRequest.MakeSmartRequest",
						SimpleLogger.LogMessageTypes.WARNING);

					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;

					// GetRedirectLocation turns an absolute non-HTTP target into "", so that
					// target counts as missing.
					string redirectTo = GetRedirectLocation(res);
					if (redirectTo != "")
					{
						// Clearing the 307 target makes PreProcessUrl use this one on the next
						// pass, because a 307 target would otherwise outrank it.
						f.Temp3xxLocation = redirectTo;
						f.Temp307Location = "";
						f.LastHTTPStatusCodeInt = 302;
						return false;
					}
					else
					{
						// Without a target: first retry in 5 minutes, then once a day
						// (TimeSpan(1,0,0,0,0) is one day), for up to 10 attempts.
						res.Advice = RescheduleOnError(ref f,
							new TimeSpan(0, 0, 5, 0, 0),
							new TimeSpan(1, 0, 0, 0, 0),
							10);

						// RescheduleOnError leaves the counter at "0" once the retry limit is used
						// up, so the final message replaces the retry-count message.
						if (f.Schedule.ScheduleLimitCounter == "0")
						{
							SimpleLogger.Log(
							string.Format("HTTPResult {0} on URL {1} Will set schedule and retry a few times.",
							Convert.ToInt32(res.StatusCode),
							responseUrl),
							"FeedRequest.MakeSmartRequest",
							SimpleLogger.LogMessageTypes.INFO);

							f.LastError = string.Format(App.GetResourceExceptionString("LastError300"), Environment.NewLine);
						}
						else
						{
							SimpleLogger.Log(
							string.Format("HTTPResult {0} on URL {1} Will set schedule and retry a few times.",
							Convert.ToInt32(res.StatusCode),
							responseUrl),
							"FeedRequest.MakeSmartRequest",
							SimpleLogger.LogMessageTypes.INFO);

							f.LastError = string.Format(App.GetResourceExceptionString("LastError300Retry"),
								Environment.NewLine, f.Schedule.ScheduleLimitCounter);
						}

						f.LastHTTPStatusCodeInt = 300;
						break;
					}

				case HttpStatusCode.MovedPermanently:
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
					SimpleLogger.Log(string.Format("HTTPResult 301 on URL {0} Will update link and do MayRetryNewLocation.", responseUrl),
									"FeedRequest.MakeSmartRequest",
									SimpleLogger.LogMessageTypes.INFO);

					redirectTo = GetRedirectLocation(res);
					// When App.Invalid301Behavior is set, every 301 is handled as not found.
					// Otherwise Channel.Link is rewritten to the new target, so the move outlasts
					// this fetch.
					if (redirectTo != "" && !App.Invalid301Behavior)
					{
						f.Temp3xxLocation = redirectTo;
						f.Temp307Location = "";
						f.Channel.Link = redirectTo;
						f.LastHTTPStatusCodeInt = 301;
						return false;
					}
					else
					{
						f.LastError = App.GetResourceExceptionString("LastError301");
						goto case HttpStatusCode.NotFound;
					}
				case HttpStatusCode.Found:
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
					SimpleLogger.Log(string.Format("HTTPResult 302 on URL {0} Will treat as Redirected (MayRetryNewLocation).", responseUrl),
									"FeedRequest.MakeSmartRequest",
									SimpleLogger.LogMessageTypes.INFO);

					// For links containing ".asmx" a 302 is not followed; the reply is handled as
					// OK and its body is returned.
					if(f.Channel.Link.IndexOf(".asmx") > -1)
					{
						goto case HttpStatusCode.OK;
					}

					redirectTo = GetRedirectLocation(res);
					if(redirectTo != "")
					{
						f.Temp3xxLocation = redirectTo;
						f.Temp307Location = "";
						f.LastHTTPStatusCodeInt = 302;
						return false;
					}
					else
					{
						f.LastError = App.GetResourceExceptionString("LastError302");
						goto case HttpStatusCode.NotFound;
					}
				case HttpStatusCode.SeeOther:
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
					SimpleLogger.Log(string.Format("HTTPResult 303 on URL {0} Will treat as Redirected (MayRetryNewLocation).", responseUrl),
									"FeedRequest.MakeSmartRequest",
									SimpleLogger.LogMessageTypes.INFO);

					redirectTo = GetRedirectLocation(res);
					if (redirectTo != "")
					{
						f.Temp3xxLocation = redirectTo;
						f.Temp307Location = "";
						f.LastHTTPStatusCodeInt = 303;
						return false;
					}
					else
					{
						f.LastError = App.GetResourceExceptionString("LastError303");
						goto case HttpStatusCode.NotFound;
					}

				// A 304 normally schedules the next check. An empty LastChecked is handled as a
				// fresh OK result instead.
				case HttpStatusCode.NotModified:
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
					if (string.IsNullOrEmpty(f.LastChecked))
					{
						res.Advice = ivnHTTPContentRequestAdvice.OK;
						f.LastHTTPStatusCodeInt = 200;
						SimpleLogger.Log(
							"Server told us not modified, but we have never checked this feed before",
							"FeedRequest.MakeSmartRequest",
							SimpleLogger.LogMessageTypes.WARNING);
					}
					else
					{
						f.LastHTTPStatusCodeInt = 304;
						f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotModified");
						res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
					}
					break;

				// Informational and unexpected success codes are logged and then handled exactly
				// like 200.
				case HttpStatusCode.UseProxy:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 305 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				case HttpStatusCode.Unused:
					SimpleLogger.Log(
					"Unexpected HTTP result code: 306 on URL " + responseUrl + " Will treat as OK.",
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				case HttpStatusCode.Continue:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 100 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				case HttpStatusCode.SwitchingProtocols:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 101 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				// Success resets the retry countdown and the invalid-link flag, so a later error
				// starts a fresh schedule.
				case HttpStatusCode.OK:
					res.ErrorMessage = "";
					res.Advice = ivnHTTPContentRequestAdvice.OK;
					res.LocationFor3xx = "";
					f.Schedule.ScheduleLimitCounter = "";
					f.Schedule.ScheduleIntervalSeconds = 0;
					f.LinkInvalid = false;
					f.LastHTTPStatusCodeInt = 200;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
					break;
				
				case HttpStatusCode.Created:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 201 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				case HttpStatusCode.Accepted:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 202 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				case HttpStatusCode.NonAuthoritativeInformation:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 203 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				// The caller still returns the buffered body, which is empty for this code.
				case HttpStatusCode.NoContent:
					res.Advice = ivnHTTPContentRequestAdvice.OK;
					res.ErrorMessage = "";
					goto case HttpStatusCode.OK;
				
				case HttpStatusCode.ResetContent:
					SimpleLogger.Log(
					string.Format("Unexpected HTTP result code: 205 on URL {0} Will treat as OK.", responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;

				case HttpStatusCode.PartialContent:
					SimpleLogger.Log(
						string.Format("Unexpected HTTP result code: 206 on URL {0} Will treat as OK.", responseUrl),
						"FeedRequest.MakeSmartRequest",
						SimpleLogger.LogMessageTypes.WARNING);
					goto case HttpStatusCode.OK;
				
				// Only the 307 target changes; Temp3xxLocation is kept so the previous address
				// becomes the fallback again once the 307 target is cleared.
				case HttpStatusCode.TemporaryRedirect:
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
					SimpleLogger.Log(
						string.Format("HTTPResult 307 on URL {0} Will treat as 302 (redirect).", responseUrl),
						"FeedRequest.MakeSmartRequest",
						SimpleLogger.LogMessageTypes.INFO);

					redirectTo = GetRedirectLocation(res);
					if (redirectTo != "")
					{
						f.Temp307Location = redirectTo;
						f.LastHTTPStatusCodeInt = 307;
						return false;
					}
					else
					{
						f.LastError = App.GetResourceExceptionString("LastError307");
						goto case HttpStatusCode.NotFound;
					}
				
				// The not-found status text is shown for a bad request, and the link is flagged
				// invalid.
				case HttpStatusCode.BadRequest:
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusNotFound");
					f.LastError = App.GetResourceExceptionString("LastError400");
					f.LinkInvalid = true;
					f.LastHTTPStatusCodeInt = 400;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;
					LogHttpStatus(responseUrl, res);
					break;
				
				// 401, 402 and 403 set LinkInactive and require user action.
				case HttpStatusCode.Unauthorized:
					f.LastError = App.GetResourceExceptionString("LastError401");
					f.LinkInactive = true;
					f.LastHTTPStatusCodeInt = 401;
					f.LastHTTPStatusCode = App.GetResourceExceptionString("HTTPStatusUnauthorized");
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.PaymentRequired:
					f.LastError = App.GetResourceExceptionString("LastError402");
					f.LinkInactive = true;
					f.LastHTTPStatusCodeInt = 402;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.Forbidden:
					f.LastError = App.GetResourceExceptionString("LastError403");
					f.LinkInactive = true;
					f.LastHTTPStatusCodeInt = 403;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					LogHttpStatus(responseUrl, res);
					break;
				
				// A failing 307 target is dropped so the next fetch goes back to the 3xx target or
				// the channel link. Countdown with the values below: the first 404 sets counter
				// "10" and retries in 5 minutes, later ones count 9, 8 and so on at one-day steps,
				// and the 404 after counter "1" gives "0", CannotContinue and an invalid link.
				case HttpStatusCode.NotFound:
					if (f.Temp307Location != "")
					{
						f.Temp307Location = "";
						SimpleLogger.Log(
							"We were using a temporary location from original 307 redirect. The temporary location cannot be reached. Try original location again.",
							"FeedRequest.MakeSmartRequest",
							SimpleLogger.LogMessageTypes.INFO);
					}
					res.Advice = RescheduleOnError(ref f,
						new TimeSpan(0, 0, 5, 0, 0),
						new TimeSpan(1, 0, 0, 0, 0),
						10);
					if (f.Schedule.ScheduleLimitCounter == "0")
					{
						SimpleLogger.Log(
						string.Format("HTTPResult {0} on URL {1} Will set schedule and retry a few times.",
						Convert.ToInt32(res.StatusCode),
						responseUrl),
						"FeedRequest.MakeSmartRequest",
						SimpleLogger.LogMessageTypes.INFO);

						f.LastError = App.GetResourceExceptionString("LastError404");
					}
					else
					{
						SimpleLogger.Log(
						string.Format("HTTPResult {0} on URL {1} Will set schedule and retry a few times.",
						Convert.ToInt32(res.StatusCode),
						responseUrl),
						"FeedRequest.MakeSmartRequest",
						SimpleLogger.LogMessageTypes.INFO);

						f.LastError = string.Format(App.GetResourceExceptionString("LastError404Retry"),
							f.Schedule.ScheduleLimitCounter);
					}

					f.LastHTTPStatusCodeInt = 404;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
					break;

				// Only logged; res.Advice stays as the caller set it.
				case HttpStatusCode.NotAcceptable:
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.ProxyAuthenticationRequired:
					f.LastError = App.GetResourceExceptionString("LastError407");
					f.LastHTTPStatusCodeInt = 407;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.CheckConnection;
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.RequestTimeout:
					// This advice is replaced by RescheduleOnError's result two lines below.
					res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
					f.LastError = App.GetResourceExceptionString("LastError408");
					f.LastHTTPStatusCodeInt = 408;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
					res.Advice = RescheduleOnError(ref f,
						new TimeSpan(0, 0, 5, 0, 0),
						new TimeSpan(1, 0, 0, 0, 0),
						10);
					LogHttpStatus(responseUrl, res);
					break;
				
				// These 4xx codes only record the code and an irregular icon; advice stays as the
				// caller set it.
				case HttpStatusCode.Conflict:
					f.LastHTTPStatusCodeInt = 409;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.Gone:
					f.LastError = App.GetResourceExceptionString("LastError410");
					f.LinkInactive = true;
					f.LastHTTPStatusCodeInt = 410;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Rescheduled;
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.LengthRequired:
					f.LastHTTPStatusCodeInt = 411;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.PreconditionFailed:
					f.LastHTTPStatusCodeInt = 412;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.RequestEntityTooLarge:
					f.LastHTTPStatusCodeInt = 413;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					SimpleLogger.Log(
						"HTTPResult " + Convert.ToInt32(res.StatusCode) + " on URL " + responseUrl + ".",
						"FeedRequest.MakeSmartRequest",
						SimpleLogger.LogMessageTypes.INFO);
					break;
				
				case HttpStatusCode.RequestUriTooLong:
					f.LastHTTPStatusCodeInt = 414;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.UnsupportedMediaType:
					f.LastHTTPStatusCodeInt = 415;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.RequestedRangeNotSatisfiable:
					f.LastHTTPStatusCodeInt = 416;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.ExpectationFailed:
					f.LastHTTPStatusCodeInt = 417;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Irregular;
					LogHttpStatus(responseUrl, res);
					break;
				
				// 500, 502, 503 and 504 leave retrying to the normal schedule; 501 sets no advice.
				case HttpStatusCode.InternalServerError:
					res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
					f.LastError = App.GetResourceExceptionString("LastError500");
					f.LastHTTPStatusCodeInt = 500;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.NotImplemented:
					f.LastHTTPStatusCodeInt = 501;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.BadGateway:
					f.LastError = App.GetResourceExceptionString("LastError502");
					res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
					f.LastHTTPStatusCodeInt = 502;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.ServiceUnavailable:
					f.LastError = App.GetResourceExceptionString("LastError503");
					res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
					f.LastHTTPStatusCodeInt = 503;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.GatewayTimeout:
					f.LastError = App.GetResourceExceptionString("LastError504");
					res.Advice = ivnHTTPContentRequestAdvice.MayRetryOnScheduleTBD;
					f.LastHTTPStatusCodeInt = 504;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Timeout;
					LogHttpStatus(responseUrl, res);
					break;
				
				case HttpStatusCode.HttpVersionNotSupported:
                    // Both intervals are one hour, so every retry is hourly, for up to 10
                    // attempts.
                    res.Advice = RescheduleOnError(ref f,
                        new TimeSpan(0, 1, 0, 0, 0),
                        new TimeSpan(0, 1, 0, 0, 0),
                        10);
					LogHttpStatus(responseUrl, res);
					if (f.Schedule.ScheduleLimitCounter == "0")
					{
						f.LastError = App.GetResourceExceptionString("LastError505");
					}
					else
					{
						f.LastError = App.GetResourceExceptionString("LastError505");
					}

					f.LastHTTPStatusCodeInt = 505;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.FeedError;
					break;
				
				// Any code not listed above, including the 226 of a delta reply, is handled as OK
				// but shows the LastErrorBogus text.
				default:
					f.LastError = App.GetResourceExceptionString("LastErrorBogus");
					res.Advice = ivnHTTPContentRequestAdvice.OK;
					f.LastHTTPStatusCodeInt = 200;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.Ready;
					break;
			}

			return true;
		}

		/// <summary>
		/// Filters the Location header. An absolute address whose scheme is neither http nor https
		/// gives "", which callers treat as no target. Relative, http, https and unparseable values
		/// are returned unchanged, and PreProcessUrl later joins relative ones to the channel host.
		/// </summary>
		private static string GetRedirectLocation(FeedResponse res)
		{
			string location = res.Location;
			Uri target;
			if (!string.IsNullOrEmpty(location)
				&& Uri.TryCreate(location, UriKind.Absolute, out target)
				&& target.Scheme != Uri.UriSchemeHttp
				&& target.Scheme != Uri.UriSchemeHttps)
			{
				return "";
			}
			return location;
		}

		/// <summary>
		/// Logs the status code stored on res, which can differ from the status that DoStatusCode
		/// is handling.
		/// </summary>
		private static void LogHttpStatus(string responseUrl, FeedResponse res)
		{
			SimpleLogger.Log(
					string.Format("HTTPResult {0} on URL {1}.",
					Convert.ToInt32(res.StatusCode),
					responseUrl),
					"FeedRequest.MakeSmartRequest",
					SimpleLogger.LogMessageTypes.INFO);
		}

		/// <summary>
		/// Keeps a retry countdown in Schedule.ScheduleLimitCounter as a string. An empty counter
		/// starts at retryLimit and schedules the first retry after firstRetryInterval; otherwise
		/// the counter drops by one and the next retry follows after retryInterval. At zero the
		/// schedule is cleared, the link is marked invalid and CannotContinue is returned;
		/// otherwise MayRetryOnScheduleCustom is returned. The feed's schedule object is changed in
		/// place.
		/// </summary>
		internal static ivnHTTPContentRequestAdvice RescheduleOnError(ref Feed f, TimeSpan firstRetryInterval, TimeSpan retryInterval, int retryLimit)
		{
			try
			{
				int retries;
				if (!string.IsNullOrEmpty(f.Schedule.ScheduleLimitCounter))
				{
					// A non-numeric counter makes int.Parse throw, and the catch below returns
					// CannotContinue with the feed unchanged.
					retries = int.Parse(f.Schedule.ScheduleLimitCounter);
					// A stored "0" or a negative value stays at 0, so a feed that has used up its
					// limit is stopped again on the next error.
					if (retries > 0)
						retries--;
					else
						retries = 0;
				}
				else
				{
					retries = retryLimit;
				}

				if (retries == 0)
				{
					f.Schedule.ScheduleLimitCounter = "0";
					f.Schedule.ScheduleIntervalSeconds = 0;
					f.Schedule.ScheduleTime = "";
					// The logged text is fixed and does not reflect retryLimit.
					SimpleLogger.Log(
						"Rescheduled '" + f.Channel.Title + "' (" + f.Channel.Link + ") 3 times but still no valid response.",
						"FeedRequest.RescheduleOnError",
						SimpleLogger.LogMessageTypes.INFO);

					f.LinkInvalid = true;
					f.FeedIcon = (int)ivnTooltipAndHomeIcon.InvalidAddress;

					return ivnHTTPContentRequestAdvice.CannotContinue;
				}
				else
				{
					f.Schedule.ScheduleLimitCounter = retries.ToString();
					// Stored in seconds: one hour gives 3600, one day gives 86400.
					f.Schedule.ScheduleIntervalSeconds = (int)retryInterval.TotalSeconds;

					// The first interval is used whenever the new count equals retryLimit. That
					// also happens when a counter left by a call with a larger limit counts down
					// to it: "11" with a limit of 10 becomes 10 and takes firstRetryInterval.
					if (retries == retryLimit)
						f.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.Add(firstRetryInterval));
					else
						f.Schedule.ScheduleTime = Utility.StoreDateTimeUTC(DateTime.Now.Add(retryInterval));

					return ivnHTTPContentRequestAdvice.MayRetryOnScheduleCustom;
				}
			}
			catch
			{
				return ivnHTTPContentRequestAdvice.CannotContinue;
			}
		}

		// Abort the request if the timer fires.
		private static void TimeoutCallback(object state, bool timedOut)
		{
			// A call with timedOut false means the response arrived before the 30-second wait
			// expired, and nothing is done.
			if (timedOut)
			{
				RequestState request = (RequestState)state;
				HttpWebRequest webRequest = request.request;
				if (webRequest != null)
				{
					// The flag is set before Abort so getXml2's polling loop reports a timeout
					// instead of handing the aborted call to EndGetResponse.
					request.timedOut = true;

					webRequest.Abort();
				}
			}
		}
	}
}
