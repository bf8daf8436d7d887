/*
 * Writes a plain text log in a subfolder of the user's application data folder. Initialize stores
 * the subfolder name, deletes almerix.xml there and calls CreateLog, which moves any earlier
 * log.txt to log_backup.txt, starts a new log.txt with a version header and appends OS and runtime
 * lines. The Log overloads then go through internalLog, which maps and filters the message type,
 * builds the line with MakeMessage and appends it through AppendToLog, where one lock serializes
 * writes. Failures are caught and discarded, not reported to the caller.
 */
#region Usings

using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace almeRix.Util
{
    /// <summary>
    /// Logs messages to a text file in the application data folder; access to the file is synchronized between threads
    /// </summary>
    internal class SimpleLogger
    {
        /// <summary>
        /// When true, only ERROR and UNDEFINED messages are written, since UNDEFINED is remapped to
        /// ERROR before the check; the OS and Framework lines from CreateLog skip this filter
        /// because they go straight to AppendToLog.
        /// </summary>
        internal static bool OnlyLogErrors = false;
        internal enum LogMessageTypes { INFO, WARNING, ERROR, UNDEFINED };
        /// <summary>
        /// Subfolder name under the application data folder, set by Initialize; if Log runs first
        /// it is null, which concatenates as empty and puts log.txt directly in the application
        /// data folder.
        /// </summary>
        private static string logPath;

        #region Constructors

        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        internal SimpleLogger()
        {
        }
        #endregion

        #region Initialize
        internal static void Initialize(string Path)
        {
            // Any failure in the delete, including a missing folder, is swallowed so that
            // CreateLog still runs.
            try
            {
                logPath = Path;
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + logPath + "\\almerix.xml");
            }
            catch (System.Threading.ThreadAbortException e)
            {
                // A caught ThreadAbortException is raised again by the runtime at the end of the
                // catch block, so this only clears the local.
                e = null;
            }
            catch
            {
            }
            CreateLog();
        }
        #endregion Initialize
                
        #region Methods
        internal static void Log(String msg)
        {
            try
            {
                // An empty source is passed so that MakeMessage can pad it; the UNDEFINED type
                // ends up logged as Error.
                internalLog(msg, "", LogMessageTypes.UNDEFINED);
            }
            catch (System.Threading.ThreadAbortException e)
            {
                e = null;
            }
            catch
            {
            }
        }

        internal static void Log(String msg, String source, LogMessageTypes type)
        {
            try
            {
                internalLog(msg, source, type);
            }
            catch (System.Threading.ThreadAbortException e)
            {
                e = null;
            }
            catch
            {
            }
        }

        private static void internalLog(String msg, String source, LogMessageTypes type)
        {
            string errorType = "Info";

            // The remap happens before the filter below, so untyped messages survive
            // OnlyLogErrors.
            if (type == LogMessageTypes.UNDEFINED)
            {
                type = LogMessageTypes.ERROR;
            }
            switch (type)
            {
                case LogMessageTypes.INFO:
                    errorType = "Info";
                    break;
                case LogMessageTypes.WARNING:
                    errorType = "Warning";
                    break;
                case LogMessageTypes.ERROR:
                    errorType = "Error";
                    break;
            }

            if ((OnlyLogErrors == true) && (type != LogMessageTypes.ERROR))
            {
                return;
            }
            String strMessage = MakeMessage(errorType, msg, source);
            AppendToLog(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + logPath + "\\log.txt", strMessage);
            
        }

        /// <summary>
        /// Creates a log line out of the provided data. Format: "[date] [time] [error type] at [source] [message]"
        /// </summary>
        private static String MakeMessage(String errorType, String msg, String source)
        {
            String strResult = null;
            try
            {
                // The date and time formats follow the current culture; PadRight only widens, so a
                // source longer than 40 characters is kept whole, e.g. Error becomes "Error    "
                // followed by " at Initialize" padded to 40 columns.
                strResult = DateTime.Now.ToShortDateString() +" "+
                    DateTime.Now.ToLongTimeString() + " " +
                    errorType.PadRight(9) + " at " +
                    source.PadRight(40) + " " +
                    msg.PadRight(100);
            }
            catch(System.Threading.ThreadAbortException e)
            {
                e = null;
            }
            catch(Exception e)
            {
                // On any exception, such as a null source or msg, the result stays null and the
                // caller appends that instead.
                e = null;
            }
            return strResult;
        }

        /// <summary>
        /// Create log with date and version.
        /// </summary>
        private static void CreateLog()
        {
            try
            {
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\" + logPath + "\\\\"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\" + logPath + "\\\\");
                }
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +"\\\\"+ logPath + "\\\\log.txt"))
                {
                    // Overwrite is set, so only the log from the previous run is kept as backup.
                    File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\" + logPath + "\\\\log.txt", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\" + logPath + "\\\\log_backup.txt", true);
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\" + logPath + "\\\\log.txt");
                }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                e = null;
            }
            catch (Exception e)
            {
                e = null;
            }

            FileStream file = null;
            StreamWriter writer = null;
            try
            {
                // FileMode.Create truncates any log.txt still present, for example one the delete
                // above failed to remove; this header write does not take padlock, so Initialize
                // should finish before other threads log.
                file = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\" + logPath + "\\\\log.txt", FileMode.Create);
                writer = new StreamWriter(file);
                writer.WriteLine("almeRix log file - {0}", "Version " + Assembly.GetExecutingAssembly().GetName().Version);
                writer.Close();
            }
            catch (System.Threading.ThreadAbortException e)
            {
                e = null;
            }
            catch (Exception e)
            {
                e = null;
            }
            finally
            {
                // Closing again after writer.Close is harmless, since closing an already closed
                // stream or writer has no effect.
                if (file != null) file.Close();
                if (writer != null) writer.Close();
                file = null;
                writer = null;
            }

            OperatingSystem os = Environment.OSVersion;
            string msg = MakeMessage("Info", "OS: " + os.Platform.ToString() + " Version: " + os.Version, "Initialize");
            AppendToLog(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +"\\"+ logPath + "\\log.txt", msg);

            Version version = Environment.Version;
            // Only Major, Minor and Build of the runtime are written, e.g. 4.0.30319 for a runtime
            // whose Revision is dropped.
            msg = MakeMessage("Info", "Framework: " + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString(), "Initialize");
            AppendToLog(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + logPath + "\\log.txt", msg);

        }

        private static object padlock = new object();

        /// <summary>
        /// Appends a line to the log file while holding a lock, so only one thread writes at a time.
        /// </summary>
        /// <remarks>
        /// All threads have to compete for the lock, write the line and release it.
        /// </remarks>
        private static bool AppendToLog(string path, string message)
        {
            // Returns true only when the line was written and the writer closed inside the lock;
            // FileMode.Append creates the file when it is missing.
            FileStream file = null;
            StreamWriter writer = null;
            bool IsCompletedAppending = false;
            try
            {
                // The lock covers only opening, writing and closing, and it is released even when
                // an exception leaves the block, so one failed write does not block later callers.
                lock (padlock)
                {

                    file = new FileStream(path, FileMode.Append);
                    writer = new StreamWriter(file);
                    writer.WriteLine(message);
                    writer.Close();
                    IsCompletedAppending = true;
                }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                e = null;
            }
            catch (Exception e)
            {
                e = null;
                IsCompletedAppending = false;
            }
            finally
            {
                if (file != null) file.Close();
                if (writer != null) writer.Close();
                file = null;
                writer = null;
            }
            return IsCompletedAppending;
        }

        #endregion Methods
    }
}
