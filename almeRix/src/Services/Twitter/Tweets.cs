/*
 * Wraps single status calls of the Twitter REST API version 1 over a shared oAuthTwitter instance.
 * Each method checks its id or message, builds the endpoint URL from it and the response format,
 * sends a signed GET or POST, and returns the response body as a string.
 */
using System;

namespace almeRix.Services.Twitter
{
	internal class Tweets
	{
		/// <summary>
		/// The caller supplies this object and its tokens, and every request here is signed through
		/// it.
		/// </summary>
		private oAuthTwitter OAuth;
		public Tweets(oAuthTwitter _oauth)
		{
			OAuth = _oauth;
		}
		
		public string Show_By_ID(ResponseFormat response_format, string statusid, string optionalparameters)
		{
			if (string.IsNullOrEmpty(statusid)) throw new ArgumentNullException(statusid, "Status Id cannot be null");
			// The format suffix is the enum name as written, so Show_By_ID(ResponseFormat.XML,
			// "123", "") requests ".../statuses/show/123.XML".
			return OAuth.ResponseString(OAuth.oAuthWebRequest(oAuthTwitter.Method.GET, "http://api.twitter.com/1/statuses/show/" + statusid + "." + response_format.ToString(), optionalparameters));
		}
		
		public string UpdateStatus(ResponseFormat reponse_format, string tweet_message, string optionalparameters)
		{
			// A null or empty message throws before any request is made.
			if (String.IsNullOrEmpty(tweet_message)) throw new ArgumentNullException(tweet_message, "The status message cannot be null");
			// The message is URL encoded before concatenation, and optionalparameters must begin
			// with "&" to form a valid request body.
			return OAuth.ResponseString(OAuth.oAuthWebRequest(oAuthTwitter.Method.POST, "https://api.twitter.com/1/statuses/update." + reponse_format.ToString().ToLower() + "", "status=" + Uri.EscapeDataString(tweet_message) + optionalparameters));
		}
		
		public string Destroy_By_Id(ResponseFormat response_format, string statusid, string optionalparameters)
		{
			if (string.IsNullOrEmpty(statusid)) throw new ArgumentNullException(statusid, "Status Id cannot be null");
			// Destroy and retweet are POSTs with the id in the path and optionalparameters sent as
			// the body.
			return OAuth.ResponseString(OAuth.oAuthWebRequest(oAuthTwitter.Method.POST, "http://api.twitter.com/1/statuses/destroy/" + statusid + "." + response_format.ToString() + "", optionalparameters));
		}
		
		public string Retweet_By_Id(ResponseFormat response_format, string statusid, string optionalparameters)
		{
			if (string.IsNullOrEmpty(statusid)) throw new ArgumentNullException(statusid, "Status Id cannot be null");
			return OAuth.ResponseString(OAuth.oAuthWebRequest(oAuthTwitter.Method.POST, "http://api.twitter.com/1/statuses/retweet/" + statusid + "." + response_format.ToString() + "", optionalparameters));
		}
		
		public string Show_Retweets_By_Id(ResponseFormat response_format, string statusid, string optionalparameters)
		{
			if (string.IsNullOrEmpty(statusid)) throw new ArgumentNullException(statusid, "Status Id cannot be null");
			return OAuth.ResponseString(OAuth.oAuthWebRequest(oAuthTwitter.Method.GET, "http://api.twitter.com/1/statuses/retweets/" + statusid + "." + response_format.ToString() + "", optionalparameters));
		}
		
		public string Show_Retweetedby_By_Id(ResponseFormat response_format, string statusid, string optionalparameters)
		{
			if (string.IsNullOrEmpty(statusid)) throw new ArgumentNullException(statusid, "Status Id cannot be null");
			// Here the id sits in the middle of the path, before "/retweeted_by".
			return OAuth.ResponseString(OAuth.oAuthWebRequest(oAuthTwitter.Method.GET, "http://api.twitter.com/1/statuses/" + statusid + "/retweeted_by." + response_format.ToString() + "", optionalparameters));
		}

		/// <summary>
		/// These names become the URL suffix, and only UpdateStatus lowercases them.
		/// </summary>
		public enum ResponseFormat
		{
			JSON, XML
		}
	}
}
