/*
 * Fetches a Twitter feed through an OAuth-signed request using the stored tokens of a named
 * account, and records the outcome on both the Feed and a FeedResponse. GetTwitterFeed marks the
 * feed OK before requesting. On a web error, SetHTTPStatus maps the HTTP status to an error text,
 * icon and retry advice, and SetStatus writes the status fields and the check time.
 */
using System;
using System.IO;
using System.Net;

using almeRix.Settings;
using almeRix.UI;
using almeRix.Util;
using almeRix.Feeds.Subscriptions;
using almeRix.Net;

namespace almeRix.Services.Twitter
{
	internal static class Net
	{
		internal static Stream GetTwitterFeed(Feed f, string accountName, out FeedResponse res)
		{
			res = new FeedResponse();
			string _feedUrl = f.Channel.Link;
			
			string oauthToken = null;
			string oauthTokenSecret = null;
			// When several accounts share the screen name, the last one wins. With no match, both
			// tokens stay null and the request goes out with them.
			foreach (Settings.Preferences.Twitter.Account acc in almeRix.App.Preferences.Twitter.Accounts)
			{
				if (acc.ScreenName == accountName)
				{
					oauthToken = acc.Token;
					oauthTokenSecret = acc.TokenSecret;
				}
			}
			
			oAuthTwitter OAuth = new oAuthTwitter{
				Token = oauthToken,
				TokenSecret = oauthTokenSecret
			};
			
			try
			{
				SetHTTPStatus(f, res, HttpStatusCode.OK, "OK");
				// The caller owns the returned stream, and the status fields are already set to OK
				// at this point.
				return OAuth.oAuthWebRequest(oAuthTwitter.Method.GET, _feedUrl, String.Empty);
			}
			catch (WebException wex)
			{
				HttpWebResponse webResponse = wex.Response as HttpWebResponse;
				f.LastError = "An error occurred while updating the feed." + wex.Message;
				f.FeedIcon = (int)FeedIcons.Error;
				// CannotContinue is the starting advice. SetHTTPStatus replaces it for the
				// statuses it handles, and it stays for the others.
				res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
				if (webResponse == null)
				{
					// With no HTTP response, as on a connection failure, no HTTP status is
					// recorded from the error.
					return null;
				}
				res.StatusCode = webResponse.StatusCode;
				res.StatusDescription = webResponse.StatusDescription;
				SetHTTPStatus(f, res, webResponse.StatusCode, webResponse.StatusDescription);
				return null;
			}
			catch (Exception ex)
			{
				f.LastError = "An error occurred while updating the feed." + ex.Message;
				f.FeedIcon = (int)FeedIcons.Error;
				res.Advice = ivnHTTPContentRequestAdvice.CannotContinue;
				return null;
			}
		}
		
		private static void SetHTTPStatus(Feed f, FeedResponse res, HttpStatusCode httpStatusCode, string httpStatusDescription)
		{
			switch (httpStatusCode)
			{
				// Success and not-modified both count as OK and clear the last error.
				case HttpStatusCode.OK:
				case HttpStatusCode.NotModified:
					SetStatus(f, res, httpStatusCode, httpStatusDescription, FeedIcons.OK);
					res.Advice = ivnHTTPContentRequestAdvice.OK;
					f.LastError = "";
					break;
				// A 403 continues into the 401 handling and takes the Forbidden icon and
				// UserActionRequired advice.
				case HttpStatusCode.Forbidden:
					f.LastError = almeRix.App.GetResourceExceptionString("LastError403");
					goto case HttpStatusCode.Unauthorized;
				case HttpStatusCode.Unauthorized:
				case HttpStatusCode.ProxyAuthenticationRequired:
					SetStatus(f, res, httpStatusCode, httpStatusDescription, FeedIcons.Forbidden);
					f.LastError = almeRix.App.GetResourceExceptionString("LastError401");
					res.Advice = ivnHTTPContentRequestAdvice.UserActionRequired;
					break;
				case HttpStatusCode.InternalServerError:
					f.LastError = almeRix.App.GetResourceExceptionString("LastError500");
					goto case HttpStatusCode.ServiceUnavailable;
				// Server errors and bad requests get the ServerError icon and MayRetry advice.
				case HttpStatusCode.ServiceUnavailable:
				case HttpStatusCode.BadRequest:
					f.LastError = almeRix.App.GetResourceExceptionString("LastError410");
					SetStatus(f, res, httpStatusCode, httpStatusDescription, FeedIcons.ServerError);
					res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
					break;
				case HttpStatusCode.RequestTimeout:
				case HttpStatusCode.GatewayTimeout:
					f.LastError = almeRix.App.GetResourceExceptionString("LastErrorTimeout");
					SetStatus(f, res, httpStatusCode, httpStatusDescription, FeedIcons.Timeout);
					res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
					break;
				// A 404 continues into the redirect handling and gets the Question icon and
				// MayRetry advice.
				case HttpStatusCode.NotFound:
					f.LastError = almeRix.App.GetResourceExceptionString("LastError404");
					goto case HttpStatusCode.TemporaryRedirect;
				case HttpStatusCode.Found:
				case HttpStatusCode.TemporaryRedirect:
					f.LastError = almeRix.App.GetResourceExceptionString("LastError301");
					SetStatus(f, res, httpStatusCode, httpStatusDescription, FeedIcons.Question);
					res.Advice = ivnHTTPContentRequestAdvice.MayRetry;
					break;
				// These statuses, and any not listed, change nothing here, so the feed keeps the
				// error text and icon the caller set.
				case HttpStatusCode.SeeOther:
					break;
				case HttpStatusCode.PaymentRequired:
					break;
				case HttpStatusCode.MethodNotAllowed:
					break;
				case HttpStatusCode.NotAcceptable:
					break;
				case HttpStatusCode.NotImplemented:
					break;
				case HttpStatusCode.BadGateway:
					break;
				default:
					break;
			}
		}
		
		private static void SetStatus(Feed f, FeedResponse res, HttpStatusCode httpStatusCode, string httpStatusDescription, FeedIcons feedIcon)
		{
			res.StatusCode = httpStatusCode;
			res.StatusDescription = httpStatusDescription;
			f.LastHTTPStatusCode = httpStatusDescription;
			f.LastHTTPStatusCodeInt = (int)httpStatusCode;
			f.FeedIcon = (int)feedIcon;
			// LastChecked is stamped from the local current time through Utility.StoreDateTimeUTC.
			f.LastChecked = Utility.StoreDateTimeUTC(DateTime.Now);
		}
	}
}
