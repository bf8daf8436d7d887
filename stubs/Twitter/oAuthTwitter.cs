// Stand-in for oAuthTwitter, the OAuth 1.0a helper that signed requests to the Twitter service
// (sign-in, timelines, tweets). Neither the helper nor the service can be had, so this stand-in
// refuses every request as an unreachable service would: no sign-in, no timelines.
// Compiled into almeRix.dll (almeRix.csproj links stubs/Twitter/*.cs).
using System.IO;
using System.Net;

namespace almeRix.Services.Twitter
{
	public class oAuthTwitter
	{
		public enum Method { GET, POST }

		public string Token { get; set; }

		public string TokenSecret { get; set; }

		public string AuthorizationLinkGet()
		{
			throw refused();
		}

		public void AccessTokenGet(string authToken, string pin)
		{
			throw refused();
		}

		public Stream oAuthWebRequest(Method method, string url, string postData)
		{
			throw refused();
		}

		public string ResponseString(Stream response)
		{
			using (StreamReader reader = new StreamReader(response))
			{
				return reader.ReadToEnd();
			}
		}

		private static WebException refused()
		{
			return new WebException("The Twitter service can't be reached.", WebExceptionStatus.ConnectFailure);
		}
	}
}
