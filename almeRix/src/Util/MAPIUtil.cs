/*
 * Collects Outlook helpers and connectivity checks. MAPIUtil reads a post item's HTML body through
 * a Redemption wrapper. It also lists the mail profiles stored under the current user's registry
 * hive with the default profile moved to the front, and asks Redemption for the current profile
 * name. The two profile methods log any failure and return null. Network decides connectivity in
 * one of two ways: from the dial-up setting and RAS state, or by requesting two public home pages
 * in turn, where an HTTP 200 from either means connected. The checks keep no shared state; they
 * read App settings, the App stop flag and the proxy returned by Net.Getter.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Web;
using Microsoft.Win32;
using Interop.Redemption;
using Outlook = Microsoft.Office.Interop.Outlook;
namespace almeRix.Util
{
    /// <summary>
    /// Silly name but this has nothing to do with collaboration
    /// </summary>
    internal class MAPIUtil
    {
        private static Encoding theEncoding;

        internal MAPIUtil() { }

        internal static string HtmlBodyFromPostItem(Outlook.PostItem postItem)
        {
            // The Outlook item is wrapped in a Redemption SafePostItem and HTMLBody is read
            // through that wrapper, then passed through RegexUtil.GetBodyFromHTML. There is no
            // exception handling here, so failures reach the caller.
            SafePostItem safePostItem = new SafePostItem();
            safePostItem.Item = postItem;
            string HTMLBody = safePostItem.HTMLBody;
            HTMLBody = RegexUtil.GetInstance().GetBodyFromHTML(HTMLBody);
            return HTMLBody;
        }
        /// <summary>
        /// Grabs the available profiles and puts the default as the first one
        /// </summary>
        /// <returns></returns>
        internal static string[] GetProfiles()
        {
            string keyName = null;

            try
            {
                // NT-family systems keep MAPI profiles under the Windows NT CurrentVersion key;
                // other platforms use the older path without it.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    keyName = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
                else
                    keyName = @"SOFTWARE\Microsoft\Windows Messaging Subsystem\Profiles";

                if (keyName == null)
                    throw new Exception("Operating System not supported");
            }
            catch (Exception eExc)
            {
                SimpleLogger.Log("Error getting profiles: " + eExc.Message, eExc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            if (keyName != null)
            {
                try
                {
                    // OpenSubKey returns null when the key is absent, so GetSubKeyNames then
                    // throws, the catch below logs it and the method returns null.
                    RegistryKey regKey = Registry.CurrentUser.OpenSubKey(keyName);
                    string[] names = regKey.GetSubKeyNames();
                    //need to put the default first
                    const string defProfileName = "defaultProfile";
                    // GetValue returns null when defaultProfile is missing, so ToString throws and
                    // the method again ends with null.
                    string defPro = regKey.GetValue(defProfileName).ToString();
                    // When the default is already first, the registry order is returned unchanged.
                    if (names[0] == defPro)
                        return names;//silly not to
                    // Example: names {A, B, C} with default B gives {B, A, C}. The default fills
                    // slot 0 and is skipped in the loop, so the lengths match. If the default is
                    // not among the subkeys, the loop writes past the end, and the exception is
                    // logged and null returned.
                    string[] retVal = new string[names.Length];
                    retVal[0] = defPro;//must be first in list
                    int profIdx = 1;
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (names[i] != defPro)
                        {
                            retVal[profIdx] = names[i];
                            profIdx++;
                        }
                    }

                    return retVal;
                }
                catch (Exception eExc)
                {
                    SimpleLogger.Log("Error obtaining network names: " + eExc.Message, eExc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }
            return null;
        }
        /// <summary>
        /// Uses Redemption utils to get current profile name (independant of outlook load state)
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentProfile()
        {
            string currentProfileName = null;
            // hmm for some reason if this is in the global scope
            // then headers across *all* Outlook accounts are deleted (ON RESTARTS ONLY)
            MAPIUtils mapiUtil = null;
            try
            {
                // A fresh MAPIUtils is created on each call, and Cleanup runs in finally whether
                // or not reading CurrentProfileName succeeded.
                mapiUtil = new MAPIUtils();
                currentProfileName = mapiUtil.CurrentProfileName;
                
            }
            catch (Exception eExc)
            {
                SimpleLogger.Log("Error getting current profile: " + eExc.Message, eExc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                if (mapiUtil != null)
                    mapiUtil.Cleanup();
            }
            return currentProfileName;
        }
    }
    /// <summary>
    /// Make a *note* of the nature of our evil in one
    /// public place
    /// </summary>
    internal class Network
    {
        [System.Runtime.InteropServices.DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        internal static bool IsConnectedToInternet()
        {
            try
            {
                iVnActivityState state = App.ActivityState;
                bool useDialup = false;
                // With dial-up disabled in settings, the machine is taken as online with no check
                // at all. Otherwise RAS.IsRasConnected decides, and any exception is logged and
                // reported as not connected.
                if (!App.Settings.Dialup)
                    return true;
                if (useDialup)
                    return true;
                useDialup = RAS.IsRasConnected();
                return useDialup;
            }
            catch (Exception eExc)
            {
                SimpleLogger.Log("Internet connection check failed: " + eExc.Message, eExc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                return false;
            }
        }
        /// <summary>
        /// Tries the first host, then the second. Each uses a synchronous GetResponse with a 10
        /// second timeout through the configured proxy. The first HTTP 200 returns true, and any
        /// exception or other status moves on to the next host and finally to false.
        /// </summary>
        internal static bool AreWeConnectedX()
        {
            HttpWebRequest request;
            HttpWebResponse response;
            
                string httpGoogle = @"http://www.google.com/";
                bool connected = false;
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(httpGoogle);
                    request.Timeout = 10000;
                    request.Proxy = Net.Getter.SetProxyServer();
                    response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        connected = true;
                        return connected;
                    }
                }
                catch (WebException)
                {
                    connected = false;
                }
                catch (Exception)
                {
                    connected = false;
                }
                finally
                {
                    request = null;
                    response = null;
                }
                //nope - lets check out microsoft
                httpGoogle = @"http://www.microsoft.com/";
                connected = false;
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(httpGoogle);
                    request.Timeout = 10000;
                    request.Proxy = Net.Getter.SetProxyServer();
                    response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        connected = true;
                        return connected;
                    }
                }
                catch (WebException)
                {
                    connected = false;
                }
                catch (Exception)
                {
                    connected = false;
                }
                finally
                {
                    request = null;
                    response = null;
                }
                return connected;
        }
        /// <summary>
        /// Same two-host probe as AreWeConnectedX, but the response is awaited by polling so the
        /// stop flag can cut it short. Any response is closed in finally.
        /// </summary>
        internal static bool AreWeConnected()
        {
            HttpWebRequest request;
            HttpWebResponse response = null;

            bool connected = false;
            // Hosts are tried in array order; the loop bound of 2 matches the array length.
            string[] hosts = { "http://www.google.com", "http://www.microsoft.com" };
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(hosts[i]);
                    request.Timeout = 10000;
                    request.Proxy = Net.Getter.SetProxyServer();
                    //bypassing the web request timeout
                    IAsyncResult result =
                        request.BeginGetResponse(null, null);
                    // The wait advances in 100 ms steps. With a 10000 ms timeout the check
                    // waitedMilliSecs > request.Timeout first passes at 10100 ms, after 101
                    // sleeps, unless IsCompleted broke out earlier.
                    int waitedMilliSecs = 0;
                    try
                    {
                        // Setting StopProcessingFeeds ends the wait and makes the method return
                        // false without trying the remaining host.
                        while (!App.StopProcessingFeeds)
                        {
                            System.Threading.Thread.Sleep(100);
                            // The request may finish through messages posted to this (UI) thread, as under Mono.
                            System.Windows.Forms.Application.DoEvents();
                            waitedMilliSecs += (100);
                            if (result.IsCompleted)
                                break;

                            if (waitedMilliSecs > request.Timeout)
                            {
                                request.Abort();
                                throw new WebException("Timeout", null, WebExceptionStatus.Timeout, null);
                            }
                        }
                        if (App.StopProcessingFeeds)
                            return false;
                    }
                    catch
                    {
                    }
                    // The timeout exception thrown above is absorbed by the empty catch, so
                    // EndGetResponse still runs. After Abort it throws a WebException, which the
                    // outer catch turns into a move to the next host.
                    response = (HttpWebResponse)request.EndGetResponse(result);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        connected = true;
                        return connected;
                    }
                    else if(response.StatusCode == HttpStatusCode.Moved)
                    {
                        // A 301 status is logged as a suspected redirection and turned into an
                        // exception. The generic catch below records that as not connected, and
                        // the loop continues with the next host.
                        SimpleLogger.Log("Suspected invalid HTTP 301 redirection. Check with your Internet service provider.");
                        throw new Exception("Hotel Redirection Error");
                    }
                }
                catch (WebException)
                {
                    connected = false;
                }
                catch (Exception)
                {
                    connected = false;
                }
                finally
                {
                    // Any response with a status other than 200 or 301 is closed here before the
                    // next attempt. Resetting it to null keeps a later iteration from closing the
                    // same object again.
                    request = null;
                    if (response != null)
                        response.Close();
                    response = null;
                }
            }
            // Every path that reaches this line leaves connected false, since each 200 returns
            // earlier.
            return connected;
        }
    }
}
