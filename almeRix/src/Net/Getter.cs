/*
 * Fetches feed XML, web page HTML and search results over HTTP, and feed XML from local files,
 * returning decoded text. The string-url overloads build a Uri and pass on, the
 * authentication-mode overloads turn a mode into credentials through SetCredentials, and all XML
 * requests end in one core GetXML while HTML has its own core GetHTML. Both cores build an
 * HttpWebRequest, attach the proxy from SetProxyServer and WinInet cookies from
 * GetUriCookieContainer, poll the asynchronous response in 100 ms steps, then buffer the body,
 * gunzip it if needed and choose an encoding from the Content-Type header, the content itself, or
 * a fallback. Shared state is touched too: SetProxyServer writes GlobalProxySelection, and
 * SetCredentials fills App.MyCredentialCache, which ClearCredentialsForUri empties for a uri.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using iVn = almeRix; 
using almeRix.Util;

namespace almeRix.Net
{
	internal class Getter
	{
		
		/// <summary>
		/// Reads the cookies WinInet holds for a url into cookieData; GetUriCookieContainer passes
		/// the buffer capacity in size and, when the call fails, takes the value written back to
		/// size as the capacity for a second attempt.
		/// </summary>
		[DllImport("wininet.dll", SetLastError=true)]
		public static extern bool InternetGetCookie(
			string url, 
			string cookieName, 
			StringBuilder cookieData, 
			ref int size);

		internal Getter()
		{}
		
		/// <summary>
		/// Plain GET with a fixed 15 second limit and no credentials or cookies; returns null on
		/// timeout, and HTTP or network errors from EndGetResponse reach the caller because there
		/// is only a finally. The body is decoded with Encoding.Default whatever the headers say.
		/// </summary>
		internal static string getSearchResults(string url)
		{
			 
			HttpWebRequest webReq = null;
			HttpWebResponse webResp = null;
			string results = null;
			try
			{
				webReq= (HttpWebRequest)HttpWebRequest.Create(url); 
				webReq.Timeout = 15000;
				try
				{
					// A proxy failure is ignored and the request keeps the default proxy.
					webReq.Proxy = SetProxyServer();
				}
				catch{}
				IAsyncResult result = webReq.BeginGetResponse(null, null);
				int dwIntervalCounter = 0;
				// Polls instead of blocking; the counter is raised before the completion check, so
				// with 15000 ms the abort comes on the 151st pass, when the counter reaches 15100.
				while (true)
				{
					System.Threading.Thread.Sleep(100);
					// The request may finish through messages posted to this (UI) thread, as under Mono.
					Application.DoEvents();
					dwIntervalCounter += 100;
					if (result.IsCompleted) break;
					if (dwIntervalCounter > webReq.Timeout)
					{
						webReq.Abort();
						return null;
					}
				}

				webResp = (HttpWebResponse)webReq.EndGetResponse(result);

				using(Stream respStream = webResp.GetResponseStream())
				{
					StreamReader reader = new StreamReader(respStream, System.Text.Encoding.Default);
					results = reader.ReadToEnd();
				}
			}
			finally
			{
				// Closes the response even when reading the stream throws.
				if (webResp != null) webResp.Close();
			}
			return results;

		}

		/// <summary>
		/// A malformed url becomes an Exception with the message "Invalid url"; any other exception
		/// is rethrown as a plain Exception carrying only the message, so callers see neither
		/// WebException nor its status.
		/// </summary>
		internal static string GetXML(string url, int TimeOut)
		{
			try
			{
				Uri uri = new Uri(url);
				string outEncoding = null;
				return GetXML(uri, ivnFeedAuthenticationMode.None, null, null, ref outEncoding, TimeOut);
			}
			catch (System.UriFormatException )
			{
				throw new Exception("Invalid url");
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		internal static string GetXML(Uri uri, int TimeOut)
		{
			string outEncoding = null;
			return GetXML(uri, ivnFeedAuthenticationMode.None, null, null, ref outEncoding, TimeOut);
		}

		/// <summary>
		/// On success encoding receives the BodyName of the encoding used; for file URIs its
		/// incoming value is also tried first as the file's encoding.
		/// </summary>
		internal static string GetXML(string url, ref string encoding, int TimeOut)
		{
			try
			{
				Uri uri = new Uri(url);
				return GetXML(uri, ivnFeedAuthenticationMode.None, null, null,ref encoding, TimeOut);
			}
			catch (System.UriFormatException )
			{
				throw new Exception("Invalid url");
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		internal static string GetXML(string url, ivnFeedAuthenticationMode authMode, string userName, string password, ref string encoding, int TimeOut)
		{
			try
			{
				Uri uri = new Uri(url);
				return GetXML(uri, authMode, userName, password, ref encoding, TimeOut);
			}
			catch (System.UriFormatException )
			{
				throw new Exception("Invalid url");
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		internal static string GetXML(Uri uri, ref string encoding, int TimeOut)
		{
			return GetXML(uri, ivnFeedAuthenticationMode.None, null, null, ref encoding, TimeOut);
		}
		
		/// <summary>
		/// Credentials are built only for a mode other than None; SetCredentials can still return
		/// null, and the request then goes without credentials.
		/// </summary>
		internal static string GetXML(Uri uri, ivnFeedAuthenticationMode authMode, string userName, string password, ref string encoding, int TimeOut)
		{

			ICredentials myCred = null;
			if (authMode != ivnFeedAuthenticationMode.None)
			{
				myCred = SetCredentials(uri, authMode, userName, password);
			}

			return GetXML(uri, myCred,ref encoding, TimeOut);

		}

		/// <summary>
		/// Core XML fetch. The timeout is in seconds, so 30 becomes 30000 ms at the Timeout
		/// assignment, and that millisecond value is what the polling loop compares against.
		/// Results: decoded text on success, null when there is no response or an unsupported
		/// Content-Encoding, "" after a timeout, cancel or swallowed error.
		/// </summary>
		internal static string GetXML(Uri uri, ICredentials myCred, ref string XmlEncoding, int timeout)
		{

			// File URIs skip HTTP entirely.
			if (uri.IsFile) return GetXMLFromFileX(uri, myCred, ref XmlEncoding, timeout);

			
			HttpWebRequest webReq = null;
			string xml = "";

			try 
			{
				webReq = (HttpWebRequest)HttpWebRequest.Create(uri);
				// An empty header collection replaces the request's headers before Accept-Encoding
				// is added to it.
				WebHeaderCollection webHeaders = new WebHeaderCollection();
				webReq.Headers = webHeaders;
				webReq.UserAgent = App.UserAgent;
				webReq.Method = "GET";
				webReq.ProtocolVersion = HttpVersion.Version11;
				webReq.KeepAlive = true;
				// Only gzip is advertised, and only gzip is unpacked below.
				webReq.Headers.Set("Accept-Encoding","gzip");
				webReq.Timeout = timeout * 1000;
				webReq.MaximumAutomaticRedirections = 10;
			
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Couldn't create request object for: " + uri.AbsoluteUri + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
             
			//Set the credentials
			if (!App.bork)
			{
				// Reached only when App.bork is false; each of the proxy, credential and cookie
				// steps swallows its own failure, so one of them failing does not stop the
				// request.
				try
				{
					webReq.Proxy = SetProxyServer();
				}
				catch{}
				try
				{
					if (myCred != null)
						webReq.Credentials = myCred;
				}
				catch{}
				try
				{
					// GetUriCookieContainer returns null when WinInet has no cookies, leaving the
					// request without a container.
					webReq.CookieContainer = GetUriCookieContainer(uri);
				}
				catch{}
			}
			HttpWebResponse response = null;
			
			System.IO.Stream responseStream = null;
			StreamReader reader = null;
			Stream TextResponse = null;
             
			try 
			{
				//Allow the feed to timeout - do not wait for ever!
				IAsyncResult result = webReq.BeginGetResponse(null, null);
				int dwIntervalCounter = 0;
                    
				try
				{
					// Besides finishing or timing out, the loop ends when App.StopProcessingFeeds
					// turns true; EndGetResponse below then waits for the response with no limit
					// of its own.
					while (!App.StopProcessingFeeds)
					{
						System.Threading.Thread.Sleep(100);
						dwIntervalCounter += 100;
						if (result.IsCompleted) break;
						if (dwIntervalCounter > webReq.Timeout)
						{
							webReq.Abort();
							// This timeout is caught just below: its status is not Success and it
							// carries no response, so it is rethrown, and the outer WebException
							// handler turns a Timeout into a return of "".
							throw new System.Net.WebException("Timeout", null, WebExceptionStatus.Timeout, null);
						}
					}
				}
				catch (System.Net.WebException webex)
				{
					if (webex.Status == WebExceptionStatus.Success)
					{
						//Status == success means we really got the feed. Success while waiting for response is usually due to a proxy that gives a wrong response code (not 200 on abort). 
						//It's Microsoft IIS which gives error "500 Internal Server Error" when the connection is aborted while the feed is being generated
						App.ConnectionAlive = ivnConnectionState.Recent;
					}
					else
					{
						try {response = (HttpWebResponse)webex.Response;}	catch{}
						// A 500 reply that did arrive is tolerated and processing continues to
						// EndGetResponse; every other error goes to the outer handlers.
						bool serverErrorWithResponse = response != null && response.StatusCode == HttpStatusCode.InternalServerError && webReq.HaveResponse;
						if (!serverErrorWithResponse)
						{
							throw;
						}
					}
				}
				//Get the response - now we wont need to wait?
				response = (HttpWebResponse) webReq.EndGetResponse(result);

				// Null here differs from the "" of the error paths, so callers must handle both.
				if (response == null || !webReq.HaveResponse)
				{
					SimpleLogger.Log("No response on url '" + uri.AbsoluteUri + "'", "Getter.GetXML", SimpleLogger.LogMessageTypes.INFO);
					return null;
				}

				//Read into a memory stream
                              
				responseStream = null;
				TextResponse = null;
				responseStream = response.GetResponseStream();
				// An empty ContentEncoding uses the stream as is and gzip is decompressed; any
				// other value, for example deflate, leaves TextResponse null and the method
				// returns null.
				if (response.ContentEncoding == "")
				{
					TextResponse = responseStream;
				}
				else
				{
					if (response.ContentEncoding.IndexOf("gzip")>-1)
					{
						TextResponse = GzipHelper.Decompress(responseStream);
					}
				}
				
				if (TextResponse == null) return null;

				// The whole body is copied into memory in 1 KB chunks so it can be decoded twice:
				// once to sniff an encoding, once for real.
				MemoryStream membuf = new MemoryStream();
				byte[] readbuf = new byte[1024];
				int bytesread = TextResponse.Read(readbuf, 0, readbuf.Length);
				
				while (bytesread > 0)
				{
					membuf.Write(readbuf ,0, bytesread);
					bytesread = TextResponse.Read(readbuf, 0, readbuf.Length);
				}
				TextResponse.Close();
				response.Close();

				Encoding webpageEnc = getWebPageEncoding(response.ContentType + "\""); //sometimes the content type ends with a ", othertimes ends with nothingness.
				// getWebPageEncoding gives null when the header has no charset or names one the
				// runtime does not know.
				if (webpageEnc == null)
				{
					//No encoding from the header, look inside the file - Impossible for UTF-16. We'll be searching inbetween \x00's
					MemoryStream ms = membuf;
					ms.Seek(0, SeekOrigin.Begin);
					// ASCII keeps the ASCII bytes of an XML declaration readable, as in UTF-8 or
					// single-byte encodings, so the encoding attribute can be found.
					StreamReader sr = new StreamReader(ms, Encoding.ASCII);
					string xmlTemp = sr.ReadToEnd();
					webpageEnc = getXmlFileEncoding1(xmlTemp);
				}
				// XML falls back to UTF-8, while the HTML path falls back to ISO-8859-1.
				if (webpageEnc == null)	webpageEnc = new UTF8Encoding();
				membuf.Seek(0, SeekOrigin.Begin);
				StreamReader sr2 = new StreamReader(membuf, webpageEnc); 
				xml = sr2.ReadToEnd();
					
				// Try to fix incorrect, duplicate <DOCTYPE>s
				xml = RegexUtil.GetInstance().RemoveDocTypeFromXML(xml);

				// Written only on success; error paths leave the caller's value unchanged.
				XmlEncoding = webpageEnc.BodyName;
			}

			catch (System.Threading.ThreadAbortException )
			{
				// The runtime rethrows ThreadAbortException at the end of this handler, so no
				// value is returned on this path.
				try {webReq.Abort();}catch{}
			}
			catch (IOException ex)
			{
				xml = "";
				SimpleLogger.Log("Error reading xml response for '" + uri.AbsoluteUri + "' due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			catch (WebException webEx)
			{
				// A 401 reply becomes "Authorization Required" whatever the exception status.
				try {response = (HttpWebResponse)webEx.Response;}	catch{}
				if (response != null)
				{
					if (response.StatusCode == HttpStatusCode.Unauthorized)
					{
						throw new Exception("Authorization Required");
					}
				}
				
				// Timeouts and cancels return "" quietly; every other WebException is logged and
				// rethrown unchanged.
				switch (webEx.Status)
				{
					case WebExceptionStatus.Timeout:
					case WebExceptionStatus.RequestCanceled:
						break;
					default:
						SimpleLogger.Log("Web exeption: " + webEx.Message + "\n" + webEx.InnerException, "Getter.GetHTML", SimpleLogger.LogMessageTypes.WARNING);
						throw;
				}
			}
			catch (Exception ex) 
			{
				xml = "";
				SimpleLogger.Log("Error reading xml response for '" + uri.AbsoluteUri + "' due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally 
			{
				// Closes whatever is still open when an exception left the normal path.
				if (response != null) response.Close();
				if (responseStream != null) responseStream.Close();
				if (TextResponse != null) TextResponse.Close();
				if (reader != null) reader.Close();
			}
			return xml;
		}

        

		/// <summary>
		/// Reads a local feed file and returns "" if it does not exist. With a known XmlEncoding
		/// the file is read once in that encoding, a byte order mark overriding it. Otherwise it is
		/// read as UTF-8 and the declaration is searched for an encoding attribute before a second
		/// read; the credentials and timeout are not consulted.
		/// </summary>
		internal static string GetXMLFromFileX(Uri uri, ICredentials myCred, ref String XmlEncoding, int TimeOut)
		{
			string xml = "";

			//proceed only if there is a local file to open.
			try { if (!File.Exists(uri.LocalPath)) return ""; }catch{}

			try 
			{
				System.Text.Encoding encoding = null;
				// An unknown encoding name is ignored and the UTF-8 branch is used.
				if (XmlEncoding != null && XmlEncoding != "")
				{
					try
					{
						encoding = System.Text.Encoding.GetEncoding(XmlEncoding);
					}
					catch{}
				}
				StreamReader reader;
				if (encoding != null)
				{
					reader = new StreamReader(uri.LocalPath, encoding, detectEncodingFromByteOrderMarks:true);
					xml = reader.ReadToEnd();
				}
				else
				{
					UTF8Encoding utf8 = new UTF8Encoding();
					reader = new StreamReader(uri.LocalPath, utf8, detectEncodingFromByteOrderMarks:true);
					try
					{
						xml = reader.ReadToEnd();
					}
					catch (System.IO.EndOfStreamException )
					{
						SimpleLogger.Log("EndOfStreamException for " + uri.AbsoluteUri , "Net.Getter.GetXML", SimpleLogger.LogMessageTypes.WARNING);
					}
					catch (Exception )
					{
						SimpleLogger.Log("Exception on ReadToEnd for " + uri.AbsoluteUri , "Net.Getter.GetXML", SimpleLogger.LogMessageTypes.WARNING);
					}
					// After reading, CurrentEncoding shows what byte order mark detection found;
					// UTF-8 or UTF-16 becomes the starting choice.
					if (reader.CurrentEncoding is System.Text.UTF8Encoding) encoding = new System.Text.UTF8Encoding();
					if (reader.CurrentEncoding is System.Text.UnicodeEncoding) encoding = new System.Text.UnicodeEncoding();
					string header = null;
					try
					{
						// The declaration is split on double quotes and the fourth piece taken:
						// for <?xml version="1.0" encoding="windows-1252"?> the pieces are ?xml
						// version=, 1.0, encoding= and windows-1252. Other layouts give another
						// piece or too few pieces; both failures are swallowed and the detected
						// encoding stays.
						header = xml.Substring(1,xml.IndexOf("?>"));
						if (header.IndexOf("encoding") > -1)
						{
							string sep = "\"";
							char[] sepchars = sep.ToCharArray();
							string[] split  = header.Split(sepchars);
							if (split[3] != null)
							{
								try{encoding = System.Text.Encoding.GetEncoding(split[3].ToString());}catch{}
							}
						}
					}
					catch{}
					// UTF-8 is the final fallback, so the log below can always name the encoding.
					if (encoding == null)
						encoding = new System.Text.UTF8Encoding();
					
					if (xml != null)
					{
						// The text was decoded as UTF-8 (or by its byte order mark). Here the
						// file is read again with the declared encoding; a byte order mark in
						// the file still takes precedence.
						using (StreamReader declaredReader = new StreamReader(uri.LocalPath, encoding, detectEncodingFromByteOrderMarks:true))
						{
							xml = declaredReader.ReadToEnd();
						}
					}
					else
					{
						xml="";
					}
				}
				
				if (xml == ""  || xml == null)
				{
					SimpleLogger.Log("NULL Result, encoding = " + encoding.EncodingName, "Net.Getter.GetXML", SimpleLogger.LogMessageTypes.INFO);
				}
			}
			catch(System.Threading.ThreadAbortException){}
			catch (IOException ex)
			{
				xml = "";
				SimpleLogger.Log("Error reading xml response for '" + uri.LocalPath + "' due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			catch (Exception ex)
			{
				xml = "";
				SimpleLogger.Log("Error reading xml response for '" + uri.LocalPath + "'  due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return xml;
		}

		
		internal static string GetHTML(string url, ref string encoding, ref string responseURL, int timeout)
		{
			try
			{
				Uri uri = new Uri(url);
				return GetHTML(uri, null, ref encoding, ref responseURL, timeout);
			}
			catch (System.UriFormatException )
			{
				throw new Exception("Invalid url");
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		internal static string GetHTML(string url, int timeout)
		{
			try
			{
				Uri uri = new Uri(url);
				string encoding=null;
				string responseURL=null;
				return GetHTML(uri, null, ref encoding, ref responseURL, timeout);
			}
			catch (System.UriFormatException )
			{
				throw new Exception("Invalid url");
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Unlike the other GetHTML overloads this one ends in the XML core, so it follows XML
		/// behaviour: file URIs, UTF-8 fallback, no image handling and no response url.
		/// </summary>
		internal static string GetHTML(Uri uri, ivnFeedAuthenticationMode authMode, string userName, string password, ref string encoding, int TimeOut)
		{

			ICredentials myCred = null;
			if (authMode != ivnFeedAuthenticationMode.None)
			{
				myCred = SetCredentials(uri, authMode, userName, password);
			}

			return GetXML(uri, myCred,ref encoding, TimeOut);

		}

		/// <summary>
		/// Core HTML fetch for http and https only; other schemes return "". It differs from the
		/// XML core in following up to 30 redirects, always setting proxy and cookies, failing on
		/// every WebException while waiting, wrapping images, reporting the final url through
		/// responseURL and falling back to ISO-8859-1.
		/// </summary>
		internal static string GetHTML(Uri uri, ICredentials myCred, ref string outEncoding, ref string responseURL, int timeout)
		{

			if (uri.Scheme != "http" && uri.Scheme != "https") return "";

			 
			HttpWebRequest webReq = null;
			string html = "";

			try 
			{
				webReq = (HttpWebRequest)HttpWebRequest.Create(uri);
				webReq.UserAgent = App.UserAgent;
				webReq.Method = "GET";
				webReq.AllowAutoRedirect = true;
				webReq.MaximumAutomaticRedirections = 30;
				webReq.ContentType = "*/*;";
				webReq.ProtocolVersion = HttpVersion.Version11;
				webReq.KeepAlive = true;
				webReq.Headers.Set("Accept-Encoding","gzip");
				webReq.Timeout = timeout * 1000;	//timeout in seconds
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Couldn't create request object for: " + uri.AbsoluteUri + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			//Set the credentials
			try
			{
				webReq.Proxy = SetProxyServer();
			}
			catch{}
			
			try
			{
				webReq.CookieContainer = GetUriCookieContainer(uri);
			}
			catch{}

			HttpWebResponse response = null;
			StreamReader reader = null;
			System.IO.Stream responseStream = null;
			System.IO.Stream TextResponse = null;

			try 
			{
				// A stop requested before the request starts returns null at once.
				if (App.StopProcessingFeeds) return null;

				//Allow the feed to timeout - do not wait for ever!
				
				IAsyncResult result = webReq.BeginGetResponse(null, null);
				int dwIntervalCounter = 0;
                    
				try
				{
					while (!App.StopProcessingFeeds)
					{
						System.Threading.Thread.Sleep(100);
						dwIntervalCounter += 100;
						if (result.IsCompleted) break;
						if (dwIntervalCounter > webReq.Timeout)
						{
							webReq.Abort();
							throw new System.Net.WebException("Timeout", null, WebExceptionStatus.Timeout, null);
						}
					}
				}
				catch (System.Net.WebException webex)
				{
					if (webex.Status == WebExceptionStatus.Success)
					{
						//Status == success means we really got the feed. Success while waiting for response is usually due to a proxy that gives a wrong response code (not 200 on abort). 
						//It's Microsoft IIS which gives error "500 Internal Server Error" when the connection is aborted while the feed is being generated
						App.ConnectionAlive = ivnConnectionState.Recent;
					}
					else
					{
						// No status here is tolerated as in the XML core; a timeout reaches the
						// outer handler and yields "".
						throw; 
					}
				}
				
				//Get the response, we wont wait
				response = (HttpWebResponse)webReq.EndGetResponse(result);
					
				if (response == null || !webReq.HaveResponse)
				{
					SimpleLogger.Log("No response on URL '" + uri.AbsoluteUri + "'", "Getter.GetHTML", SimpleLogger.LogMessageTypes.INFO);
					return null;
				}

				// For an image content type the body is not read; a small page showing the image
				// by its url is returned, and outEncoding and responseURL stay unchanged.
				if (response.ContentType.IndexOf("image") > -1)
				{
					html = "<HTML><HEAD></HEAD><BODY><IMG src=\"" + uri.AbsoluteUri + "\"/></BODY></HTML>";
					return html;
				}
				//Read into a memory stream
                              
				responseStream = null;
				TextResponse = null;
				responseStream = response.GetResponseStream();
				if (response.ContentEncoding == "")
				{
					TextResponse = responseStream;
				}
				else
				{
					if (response.ContentEncoding.IndexOf("gzip")>-1)
					{
						TextResponse = GzipHelper.Decompress(responseStream);
					}
				}
				
				if (TextResponse == null) return null;

				MemoryStream membuf = new MemoryStream();
				byte[] readbuf = new byte[1024];
				int bytesread = TextResponse.Read(readbuf, 0, readbuf.Length);
				
				while (bytesread > 0)
				{
					membuf.Write(readbuf ,0, bytesread);
					bytesread = TextResponse.Read(readbuf, 0, readbuf.Length);
				}
				TextResponse.Close();
				responseURL = response.ResponseUri.AbsoluteUri; //return the response Url in case of redirect.

				response.Close();

				Encoding webpageEnc = getWebPageEncoding(response.ContentType + "\""); //sometimes the content type ends with a ", othertimes ends with nothingness.
				if (webpageEnc == null)
				{
					//No encoding from the header, look inside the file
					MemoryStream ms = membuf;
					ms.Seek(0, SeekOrigin.Begin);
					StreamReader sr = new StreamReader(ms, Encoding.ASCII);
					string html2 = sr.ReadToEnd();
					// Without a header charset, the page decoded as ASCII is searched with the
					// same charset pattern, which can find a charset declared inside the page.
					webpageEnc = getWebPageEncoding(html2);
				}
				// Code page 28591 is ISO-8859-1, which maps every byte to a character, so decoding
				// cannot fail.
				if (webpageEnc == null)	webpageEnc = Encoding.GetEncoding(28591);  
				membuf.Seek(0, SeekOrigin.Begin);
				StreamReader sr2 = new StreamReader(membuf, webpageEnc); 
				html = sr2.ReadToEnd(); 
				html = RegexUtil.GetInstance().FixDoctypeInHTML(html);
				outEncoding = webpageEnc.BodyName;
			}

			catch (System.Threading.ThreadAbortException )
			{
				try {webReq.Abort();}catch{}
			}
			catch (WebException webEx)
			{
				try {response = (HttpWebResponse)webEx.Response;}	catch(Exception){}
				if (response != null)
				{
					if (response.StatusCode == HttpStatusCode.Unauthorized)
					{
						throw new Exception("Authorization Required");
					}
				}
				
				switch (webEx.Status)
				{
					case WebExceptionStatus.Timeout:
					case WebExceptionStatus.RequestCanceled:
						break;
					default:
						// Unlike the XML core, other web errors are rethrown as a plain Exception
						// with only the message.
						throw new Exception(webEx.Message);
				}
			}
			catch (Exception ex)
			{
				html = "";
				SimpleLogger.Log("Error reading HTML response for '" + uri.AbsoluteUri + "' due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally 
			{
				if (response != null) response.Close();
				if (responseStream != null) responseStream.Close();
				if (TextResponse != null) TextResponse.Close();
				if (reader != null) reader.Close();

			}
			return html;
		}


		/// <summary>
		/// Returns null when RegexUtil finds no charset or when GetEncoding rejects the name; all
		/// exceptions end as null.
		/// </summary>
		internal static System.Text.Encoding getWebPageEncoding(string html)
		{
			try
			{
				string rslt = RegexUtil.GetInstance().GetCharSetFromHeader(html);

				if (rslt == "")	return null;

				return System.Text.Encoding.GetEncoding(rslt);
			}
			catch(Exception) {return null;}
		}

		/// <summary>
		/// Same as getWebPageEncoding, but reads the encoding attribute of an XML declaration.
		/// </summary>
		internal static System.Text.Encoding getXmlFileEncoding1(string html)
		{
			try
			{
				string rslt = RegexUtil.GetInstance().GetXmlEncodingFromHeader(html);

				if (rslt == "")	return null;

				return System.Text.Encoding.GetEncoding(rslt);
			}
			catch(Exception)
			{
				return null;
			}
		}

		 
		/// <summary>
		/// Create a proxy object (global), based on current settings
		/// </summary>

		internal static IWebProxy SetProxyServer()
		{
			// Starts from an empty proxy, meaning direct connections. Using the system proxy needs
			// both UseIESettings and UseProxy; it carries the logged-on user's credentials and
			// returns before the global proxy is changed. Without UseProxy the empty proxy becomes
			// the process-wide default.
			IWebProxy p = GlobalProxySelection.GetEmptyWebProxy();

			try
			{
				//Attempt to get IE (or WinInet) settings
				if (App.Settings.ProxyServer.UseIESettings && App.Settings.ProxyServer.UseProxy)
				{
					p = WebProxy.GetDefaultProxy(); 
					p.Credentials = System.Net.CredentialCache.DefaultCredentials;
					return p;
				}
			}catch(Exception ex){
					SimpleLogger.Log("Could not create IE proxy object: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);}

			string pName; int pPort;

			if (App.Settings.ProxyServer.UseProxy)
			{
				try
				{
						pName = App.Settings.ProxyServer.ProxyServerName;
						pPort = App.Settings.ProxyServer.ProxyPort;
						if (pName == "")
						{
							// With no server name the current global proxy is reused, so any
							// credentials set below go onto that shared object.
							p = GlobalProxySelection.Select;
						}
						else
						{
							string pNameAndPort=null;
							if (pPort == 0) pNameAndPort = "http://" + pName;
							else pNameAndPort = "http://" + pName + ":" + pPort;
							p = new WebProxy(pNameAndPort, true);
						}

					// Mode strings other than Default and Custom leave the proxy without
					// credentials; Custom decrypts the stored password before use.
					switch (App.Settings.ProxyServer.ProxyAuthenticationMode)
					{
						case "None":
							break;
						case "Default":
							p.Credentials = System.Net.CredentialCache.DefaultCredentials;
							break;
						case "Custom":
						{
							string pPwd =  almeRix.Util.EncDec.Decrypt( App.Settings.ProxyServer.ProxyPwd, "ENCRYPTION_KEY_PLACEHOLDER");
							p.Credentials = new NetworkCredential(App.Settings.ProxyServer.ProxyUser, pPwd, App.Settings.ProxyServer.ProxyDomain);
							break;
						}
						default:
							break;
					}

				}
				catch(Exception ex)
				{
					SimpleLogger.Log("Error creating proxy object due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			try
			{
				// Changes the default proxy for every later request in the process that does not
				// set its own.
				GlobalProxySelection.Select = p;
			}
				catch(Exception ex)
			{
				SimpleLogger.Log("Could not create global proxy: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return p;
		}

		/// <summary>
		/// Basic decrypts both values and stores the same credential for the uri under Basic and
		/// Digest in the shared cache, then returns the whole cache. If either value is null, the
		/// mode is None or an exception occurs, null is returned; Windows returns the logged-on
		/// user's credentials.
		/// </summary>
		internal static ICredentials SetCredentials(Uri uri, ivnFeedAuthenticationMode authMode, string encryptedUserID, string encryptedPwd)
		{
			ICredentials myCred = null;

			try
			{
				switch (authMode)
				{
					case ivnFeedAuthenticationMode.Basic:
						if (encryptedUserID != null && encryptedPwd != null)
						{
							NetworkCredential nc = new NetworkCredential(iVn.Util.EncDec.Decrypt(encryptedUserID, "ENCRYPTION_KEY_PLACEHOLDER"), iVn.Util.EncDec.Decrypt(encryptedPwd, "ENCRYPTION_KEY_PLACEHOLDER"));
							try
							{
								// CredentialCache.Add throws when an entry for the uri and scheme
								// already exists; that is swallowed, so the first credential
								// stored stays until ClearCredentialsForUri removes it.
								App.MyCredentialCache.Add(uri, "Basic", nc);
								App.MyCredentialCache.Add(uri, "Digest", nc);
							}
							catch(Exception){}
							myCred = App.MyCredentialCache;
						}
						break;
					case ivnFeedAuthenticationMode.Windows:
						myCred = CredentialCache.DefaultCredentials;
						break;
					case ivnFeedAuthenticationMode.None:
						break;
				}
			}
				catch(Exception ex)
			{
				SimpleLogger.Log("COuld not set credentials due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			return myCred;
			
		}

		/// <summary>
		/// Removes both scheme entries that SetCredentials adds, so the next SetCredentials call
		/// for the uri stores new values.
		/// </summary>
		internal static void ClearCredentialsForUri(Uri uri)
		{
			try
			{
				App.MyCredentialCache.Remove(uri, "Basic");
				App.MyCredentialCache.Remove(uri, "Digest");
			}
			catch (Exception){}
		}

		/// <summary>
		/// Starts with a 256-character buffer; if WinInet refuses, the size it wrote back is used
		/// for one retry, and a negative size or a second failure gives null. Null also means no
		/// cookies or an error, which is logged.
		/// </summary>
		internal static System.Net.CookieContainer GetUriCookieContainer(Uri uri)
		{

			CookieContainer cookies = null;

			try
			{
				//
				// Determine the size of the cookie
				//
				int datasize = 256;
				StringBuilder cookieData = new StringBuilder(datasize);

				if (!InternetGetCookie(uri.ToString(), null, cookieData, ref datasize))
				{
					if (datasize < 0)
						return null;

					//
					// Allocate stringbuilder large enough to hold the cookie
					//
					cookieData = new StringBuilder(datasize);
					if (!InternetGetCookie(uri.ToString(), null, cookieData, ref datasize))
						return null;
				}
				if (cookieData.Length > 0)
				{
					
					cookies = new CookieContainer();
					// WinInet separates cookies with semicolons while SetCookies expects a
					// comma-separated header, so "a=1; b=2" becomes "a=1, b=2".
					cookies.SetCookies(uri,cookieData.ToString().Replace(';', ','));
				}
				
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not get cookie container: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			return cookies;
		}
	}
}
