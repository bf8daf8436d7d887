/*
 * Sends every entry of the local error log to a remote error-reporting web service, then empties
 * and saves the log. SendErrorReports starts a background STA thread running
 * SendErrorReportsOnSeparateThread, so the caller returns at once. That method gathers environment
 * details once and sends one report per logged error. Any exception is logged rather than thrown.
 */
using System;
using almeRix.ErrorReportingService;
using almeRix.Settings;

namespace almeRix.Util {
    class WebLogger {

        internal static void SendErrorReports() {
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(SendErrorReportsOnSeparateThread));
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Name = "Send Error Report";
            // A background thread does not keep the process alive when the application exits.
            t.IsBackground = true;
            t.Start();
        }

        internal static void SendErrorReportsOnSeparateThread() {

            try {
            string OSVersion = Environment.OSVersion.VersionString;
        
            string OutlookVersion = null;
                OutlookVersion = AddinModule.OutlookVersion;

            string AddinVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Version NetCLRVersion = System.Environment.Version; 
            // Keeps only three parts of the version, e.g. CLR 4.0.30319.42000 becomes "4.0.30319".
            string AddinRuntimeVersion = NetCLRVersion.Major + "." + NetCLRVersion.Minor+"."+NetCLRVersion.Build;
            string Hardware = Utility.GetHarddiskSerialNr() + Utility.MD5Hash(System.Environment.UserName).Replace(" ", "");
            string MachineName = null;
            string UserName = null;
                using (ErrorReportingService.ErrorReportingService service = new almeRix.ErrorReportingService.ErrorReportingService()) {
                    for (int i = 0; i < App.ErrorReports.ErrorLog.Count; i++) {
                        FieldError f = (FieldError)App.ErrorReports.ErrorLog[i];
                        service.SendErrorReport(f.StackTrace, f.ErrorId, f.ErrorMessage, null, null, f.InstanceId, OSVersion, OutlookVersion, AddinVersion, AddinRuntimeVersion, MachineName, UserName,f.TimeStamp);
                    }
                }
                // Reached only if every send succeeded. If an exception occurs, clearing and
                // saving are skipped, so all entries stay for a later attempt, including ones
                // already sent.
                App.ErrorReports.ErrorLog.Clear();
                App.ErrorReports.Save();
                SimpleLogger.Log("Error Reports Sent", "App.Initialize", SimpleLogger.LogMessageTypes.INFO);
            } catch(Exception esend){
                SimpleLogger.Log(string.Format("Error sending error reports: {0}", esend.Message), "App.Initialize", SimpleLogger.LogMessageTypes.INFO);
            }



        }


    }
}
