/*
 * Gathers static helpers used across the application: HTML stripping and head rewriting, file-name
 * and SQL string escaping, sound playback through Win32 calls, XML-to-Base64 serialization, and
 * computation of the next feed update time from either syndication update fields or a custom
 * schedule. Many helpers catch their own exceptions, log through SimpleLogger and return a
 * fallback instead of throwing: null, an empty string, the input, or now plus
 * App.Settings.Updating.ScheduleInterval. Date strings are written by StoreDateTimeUTC and read
 * back by ReadDateTimeUTC with the shared InvariantCultureInfo, and the custom schedule path reads
 * its start time that way. PlayWavResource keeps a pinned buffer handle in static state between
 * calls.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Globalization;

namespace almeRix.Util
{
	internal class Utility
	{
		internal Utility()
		{
		}

		#region Win9x specific code


		/// <summary>
		/// Returns true only when the runtime reports the Win32Windows platform. A Win32NT
		/// platform, any other platform, or an exception while reading the version gives false.
		/// </summary>
		internal static bool IsOSWin98OrWinMe()
		{
			bool ret = true;

			try
			{

				if (System.Environment.OSVersion.Platform != PlatformID.Win32Windows)
				{
					ret = false;
				}

				if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
					ret = false;
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error determining OS version: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				ret = false;
			}

			return ret;
		}

		#endregion Win9x specific code

		internal static void ReleaseComObjects(object obj)
		{
		}

		internal static void ReleaseComObject(object obj)
		{
		}

		/// <summary>
		/// Calls Marshal.ReleaseComObject once on the given object. A null object is ignored, and
		/// failures such as passing a non-COM object are logged rather than thrown.
		/// </summary>
		internal static void ReleaseComObjectOk(object obj)
		{
			try
			{
				if (obj != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error occurred while releasing COM objects: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				obj = null;
			}
		}

		#region General Utility Code

		/// <summary>
		/// Hashes the ASCII bytes of s and returns the 16-byte digest as uppercase hex pairs
		/// separated by dashes, 47 characters in all. Characters outside ASCII are encoded as '?'
		/// before hashing, so such strings can share a hash. A null s throws.
		/// </summary>
		internal static string MD5Hash(string s)
		{
			MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
			return BitConverter.ToString(md5CSP.ComputeHash(ASCIIEncoding.ASCII.GetBytes(s)));
		}

		/// <summary>
		/// Applies simple rules to strip out HTML tags from any string.  
		/// </summary>
		/// <param name="html"></param>
		/// <returns></returns>
		internal static string StripHTML(string html)
		{
			try
			{
				// The scan starts outside a tag, so text before the first '<' is copied.
				bool InsideTag = false;
				bool InsideEntity = false;
				
				// Encoded angle brackets are decoded before scanning, so escaped markup such as
				// &lt;b&gt; is treated as a real tag and removed. &nbsp; becomes a plain space.
				string EncodedHtml = html.Replace("&lt;", "<");
				EncodedHtml = EncodedHtml.Replace("&gt;", ">");
				EncodedHtml = EncodedHtml.Replace("&nbsp;", " ");




				StringBuilder FilteredBuilder = new StringBuilder();
				StringBuilder EntityBuilder = null;


				// This flag is never reset during the scan, so only the first CR or LF in the
				// whole input becomes a space and every later one is dropped. A CRLF pair
				// therefore yields one space, and so does text with many line breaks.
				bool SomeSpaceAdded = false;
				for (int i = 0; i < EncodedHtml.Length; i++)
				{
					string C = EncodedHtml.Substring(i, 1);
					char c = C.ToCharArray()[0];

					// Check for Start and End of Tag
					if (C == "<")
						InsideTag = true;
					if (C == ">")
						InsideTag = false;


					// Check for Ending of Entity
					if (C == ";")
						InsideEntity = false;


					// Check for Start of Entity
					if (C == "&" && EncodedHtml.Substring(i, 2) != "&&")
					{
						// An '&' starts an entity unless it is doubled. When '&' is the last
						// character, Substring(i, 2) runs past the end and the outer catch returns
						// the original html.
						InsideEntity = true;
						EntityBuilder = new StringBuilder();
					}


					// If Inside Tag, strip all, EXCEPT InnerText
					if (InsideTag == false && C != "<" && C != ">")
					{
						// Text outside tags is copied, but '<' and '>' themselves are not. Entity
						// characters are copied here as well, because entity tracking is separate
						// from tag tracking.
						bool IsBreak = false;


						switch (c)
						{
							case (char)(10):
								IsBreak = true;
								break;
							case (char)(13):
								IsBreak = true;
								break;
						}

						if (IsBreak)
						{
							if (SomeSpaceAdded)
								C = "";
							else
								C = " ";

							SomeSpaceAdded = true;
						}
						FilteredBuilder.Append(C);
					}



					// If Inside Entity, get all entity chars to convert
					if (InsideEntity && C != "&" & C != ";")
					{
						// Collects the characters between '&' and ';' for conversion to a
						// character code.
						EntityBuilder.Append(C);


						if ((i + 1 < EncodedHtml.Length && EncodedHtml.Substring(i + 1) == ";"))
						{
							try
							{
								int ASCII = Convert.ToInt32(EntityBuilder);
								FilteredBuilder.Append((char)ASCII);
							}
							catch
							{
							}

							i++;
						}
					}
				}

				return FilteredBuilder.ToString();
			}
			catch (Exception)
			{
				// Any exception during the scan abandons the partial result and returns the input
				// unchanged.
				return html;
			}
		}


		///<summary>
		///   creates a "legal" file name that is suitable for disk file creation (NTFS and FAT32)
		///</summary>
		///<param name="strFile">the string to check</param>
		///<returns>the legal file name if everything went fine or String.Empty if an error occurs</returns>
		internal static String MakeLegalFileName(String strFile)
		{
			// Removes backslash, colon, asterisk, double quote, angle brackets, question mark,
			// slash and pipe, so "a:b?c" becomes "abc". A null strFile throws inside the try,
			// which is logged and turns into an empty string.
			try
			{

				//remove what is "illegal"
				strFile = strFile.Replace("\\", "");
				strFile = strFile.Replace(":", "");
				strFile = strFile.Replace("*", "");
				strFile = strFile.Replace("\"", "");
				strFile = strFile.Replace("<", "");
				strFile = strFile.Replace(">", "");
				strFile = strFile.Replace("?", "");
				strFile = strFile.Replace("/", "");
				strFile = strFile.Replace((char)0x0022, Convert.ToChar(0));
				strFile = strFile.Replace("|", "");
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				return "";
			}

			return strFile;

		}

		/// <summary>
		/// Rejects null and any name containing a character from Path.InvalidPathChars. Unlike
		/// MakeLegalFileName, it reports the problem rather than removing characters.
		/// </summary>
		private bool IsValidFileName(string fileName)
		{
			if (fileName == null)
				return false;

			if (fileName.IndexOfAny(Path.InvalidPathChars) > -1)
				return false;

			return true;
		}

		/// <summary>
		/// Launches a process given only the file path and the verb.
		/// Does not include any command-line arguments.
		/// </summary>
		/// <param name="fileName"></param>
		internal static void LaunchProcessVerbOpen(string fileName)
		{		
			// Start failures are logged and swallowed, so callers cannot tell whether anything was
			// opened.
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo();
				psi.FileName = fileName;
				psi.Verb = "open";

				Process p = new Process();
				p.StartInfo = psi;

				p.Start();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Unable to launch " + fileName + " " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Doubles each single quote so the text can sit inside a single-quoted SQL literal; for
		/// example, it's becomes it''s. A null sql throws.
		/// </summary>
		internal static string MakeLegalSQL(string sql)
		{
			sql = sql.Replace("'", "''");
			return sql;
		}

		/// <summary>
		/// Tries &lt;head&gt;, &lt;HEAD&gt;, &lt;title&gt; and &lt;TITLE&gt; in that order and
		/// rewrites only the first tag form found. String.Replace changes every occurrence of that
		/// exact spelling, and mixed-case tags such as &lt;Head&gt; leave the html unchanged. The
		/// inserted BASE makes relative links resolve against uri, and the style block applies
		/// App.Settings.ItemStyles.
		/// </summary>
		internal static string FixHTMLRelativeReferences(string html, Uri uri)
		{
			if (html.IndexOf("<head>") > -1)
				html = html.Replace("<head>", fixedBaseAndStyle(uri));
			else if (html.IndexOf("<HEAD>") > -1)
				html = html.Replace("<HEAD>", fixedBaseAndStyle(uri));
			else if (html.IndexOf("<title>") > -1)
				html = html.Replace("<title>", fixedStyleAndBase(uri));
			else if (html.IndexOf("<TITLE>") > -1)
				html = html.Replace("<TITLE>", fixedStyleAndBase(uri));
			return html;
		}

		/// <summary>
		/// Re-emits the &lt;head&gt; it replaces, then adds BASE and STYLE right after it.
		/// </summary>
		private static string fixedBaseAndStyle(Uri uri)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<head>");
			sb.Append("<BASE href=\"");
			sb.Append(uri.AbsoluteUri);
			sb.Append("\"/>");

			sb.Append("<STYLE TYPE=\"text/css\">");
			sb.Append(App.Settings.ItemStyles);
			sb.Append("</STYLE>");
			return sb.ToString();		
		}

		/// <summary>
		/// Used when no head tag is found. BASE and STYLE are placed before the title, and the
		/// &lt;title&gt; tag being replaced is written back last.
		/// </summary>
		private static string fixedStyleAndBase (Uri uri)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<BASE href=\"");
			sb.Append(uri.AbsoluteUri);
			sb.Append("\"/>");

			sb.Append("<STYLE TYPE=\"text/css\">");
			sb.Append(App.Settings.ItemStyles);
			sb.Append("</STYLE>");
			sb.Append("<title>");
			return sb.ToString();
		}
		#endregion General Utility Code

		#region DLL imports and utilities

		/// <summary>
		/// Specifies the sounds that can be played when using
		/// the MessageBeep function.
		/// </summary>
		internal enum BeepStyle: int
		{
			/// <summary>
			/// Use the PC speaker instead of the sound drivers.
			/// </summary>
			PCSpeaker = -1,

			/// <summary>
			/// The default sound.  (A simple beep.)
			/// </summary>
			Default = 0,

			/// <summary>
			/// A sound specifying an error.
			/// </summary>
			Error = 0x00000010,

			/// <summary>
			/// A sound specifying a question.
			/// </summary>
			Question = 0x00000020,

			/// <summary>
			/// A sound specifying a warning.
			/// </summary>
			Warning = 0x00000030,

			/// <summary>
			/// A sound specifying information.
			/// </summary>
			Information = 0x00000040
		}

		/// <summary>
		/// Pass the BeepStyle enumeration to this function to play
		/// the corresponding system sound.
		/// </summary>
		/// <param name="beepStyle">A value from the BeepStyle enumeration.</param>
		internal static void Beep(BeepStyle beepStyle)
		{
			// The enum value is cast to uint, so PCSpeaker's -1 is passed as uint.MaxValue.
			Win32.MessageBeep((uint)beepStyle);
		}

		/// <summary>
		/// Flag values combined by PlaySound and PlayWavResource. SND_SYNC is zero, so it only
		/// means the absence of SND_ASYNC.
		/// </summary>
		[FlagsAttribute]
		internal enum PlaySoundMessage
		{
			SND_SYNC = 0,
			SND_ASYNC = 1,
			SND_LOOP = 8,
			SND_NOSTOP = 16,
			SND_FILENAME = 131072
		}


		internal static void PlaySound(string path, bool asynchronous, 
			bool loop, bool doNotStopPlay)
		{
			// The literals equal SND_ASYNC, SND_LOOP, SND_NOSTOP and SND_FILENAME. SND_FILENAME is
			// always set so path is taken as a file name; for example, asynchronous plus loop
			// gives 1 | 8 | 131072 = 131081.
			Win32.PlaySound(path, IntPtr.Zero, 
				(uint)((asynchronous ? 1 : 0) 
				| (loop ? 8 : 0) 
				| (doNotStopPlay ? 16 : 0) | 131072));
		}


		/// <summary>
		/// Holds the pinned handle to the buffer of the sound most recently started by
		/// PlayWavResource. It keeps that buffer fixed and reachable after the method returns, and
		/// it is replaced on the next call.
		/// </summary>
		private static GCHandle wavBufferHandle;

		internal static void PlayWavResource(string wav)
		{
			try
			{
				// Resources are looked up as the assembly name plus ".Content." plus wav. A
				// missing resource returns silently without playing.
				string assmName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
				Stream stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(
					assmName + ".Content." + wav);

				if (stm == null)
					return;

				byte[] buffer = new byte[stm.Length];
				stm.Read(buffer, 0, (int)stm.Length);  
				// The old handle is freed only after PlaySound has been called with the new
				// buffer, so the previous buffer stays pinned until the new playback request is
				// made.
				GCHandle previousHandle = wavBufferHandle;
				wavBufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
				// SND_ASYNC | SND_MEMORY
				Win32.PlaySound(buffer, IntPtr.Zero, (uint)PlaySoundMessage.SND_ASYNC 
					| 0x0004u);
				if (previousHandle.IsAllocated)
					previousHandle.Free();
			}		
			catch(Exception ex)
			{
				SimpleLogger.Log("Error playing sound file: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		#endregion DLL imports and utilities
	

		#region Serialize/Deserialize Base64 Strings
		
		/// <summary>
		/// Serializes an Object into a Base64String.
		/// </summary>
		/// <param name="o"></param>
		/// <param name="tp"></param>
		/// <returns></returns>
		internal static string ObjToBase64String(object o, System.Type tp)
		{
			try
			{
				// Serializes o as XML into memory and Base64-encodes those bytes; tp must be a
				// type XmlSerializer can handle. Any failure is logged and null is returned.
				XmlSerializer x = new XmlSerializer(tp);
				MemoryStream objMemStream = new MemoryStream();
				x.Serialize(objMemStream, o);
				objMemStream.Seek(0, 0);
				string base64String = Convert.ToBase64String(objMemStream.ToArray());
				objMemStream.Close();
				return base64String;
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Error writing activation info: " + ex.Message, "Util", SimpleLogger.LogMessageTypes.ERROR);
			}

			return null;
		}

		/// <summary>
		/// Deserializes a Base64String into an Object.
		/// </summary>
		/// <param name="base64String"></param>
		/// <param name="tp"></param>
		/// <returns></returns>
		internal static object Base64StringToObj(string base64String, System.Type tp)
		{
			try
			{
				// Reverses ObjToBase64String and needs the same tp. Malformed Base64, or XML that
				// does not match tp, is logged as a warning and gives null, so callers must check
				// before casting.
				byte[] base64Bytes = Convert.FromBase64String(base64String);
				XmlSerializer x = new XmlSerializer(tp);
				MemoryStream objMemStream = new MemoryStream(base64Bytes);
				object oRet = (object)x.Deserialize(objMemStream);
				objMemStream.Close();
				return oRet;
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Error reading activation info: " + ex.Message, "Util", SimpleLogger.LogMessageTypes.WARNING);
			}

			return null;
		}
		#endregion Serialize/Deserialize Base64 Strings
	

		#region .NET Date/Time Parsing and Formatting

		/// <summary>
		/// Computes the next update time from a base timestamp, a period name and a per-period
		/// frequency. The frequency must parse to a nonzero integer, and the base must be null or
		/// an ISO 8601 string with or without seconds; otherwise an exception is thrown. Any
		/// failure while computing from a valid base returns UtcNow plus the configured schedule
		/// interval instead.
		/// </summary>
		internal static DateTime CalculateScheduleTimeBasedOn_Syn_UpdateInformation(
			string updateBase, string updatePeriod, string updateFrequency)
		{
			int freq = 0;
			DateTime updateBaseDateTime;
			int UpdateSpan = 0;
			int PeriodMinutes = 0;

			try
			{
				freq = Convert.ToInt32(updateFrequency);
			}
			catch {}
			if (freq == 0)
				throw new Exception ("Invalid updateFrequency");


			try
			{
				if (updateBase == null)
				{
					updateBaseDateTime = DateTime.UtcNow.Date;
				}
				else
				{
					// MinValue.Date marks a failed first parse, which triggers the second format
					// with seconds.
					updateBaseDateTime = DateTime.MinValue.Date;
					try 
					{
						
						CultureInfo enUS = new CultureInfo("en-US");
						// .Date drops the time of day, so the schedule always counts from midnight
						// of the base day. It also means the monthly and yearly cases below always
						// get hour and minute zero.
						updateBaseDateTime = DateTime.ParseExact(updateBase, "yyyy-MM-dd'T'HH:mmzzz", enUS).Date;
					}
					catch (Exception)
					{
						updateBaseDateTime = DateTime.MinValue.Date;
					}

					try
					{
						if (updateBaseDateTime == DateTime.MinValue.Date)
						{
							CultureInfo enUSInvariant = new CultureInfo("en-US");
							updateBaseDateTime = DateTime.ParseExact(updateBase, "yyyy-MM-dd'T'HH:mm:sszzz", enUSInvariant).Date;
						}
					}
					catch (Exception)
					{
						// This exception is caught by the enclosing catch and reaches the caller
						// as "Invalid UpdateBase".
						throw new Exception("Invalid ISO8601 DateTime format");
					}
				}

			}
			catch
			{
				throw new Exception("Invalid UpdateBase");
			}

			try
			{
				switch (updatePeriod)
				{
					case "hourly":
						// Counts elapsed periods since the base, scaled by frequency and rounded.
						// For example, 10.5 hours elapsed with freq 2 gives Convert.ToInt32(11 *
						// 2) = 22.
						TimeSpan updateSpan = DateTime.UtcNow - updateBaseDateTime;
						UpdateSpan = Convert.ToInt32((0.5 + updateSpan.TotalHours) * freq);
						PeriodMinutes = 60;
						break;
					case "daily":
						updateSpan = DateTime.UtcNow - updateBaseDateTime;
						UpdateSpan = Convert.ToInt32((0.5 + updateSpan.TotalDays) * freq);
						PeriodMinutes = 24 * 60;
						break;
					case "weekly":
						updateSpan = DateTime.UtcNow - updateBaseDateTime;
						// Weekly counts days and divides by 7 after scaling. For example, 13.5
						// days with freq 1 gives Convert.ToInt32(14 / 7.0) = 2.
						UpdateSpan = Convert.ToInt32((0.5 + updateSpan.TotalDays) * freq / 7);
						PeriodMinutes = 7 * 24 * 60;
						break;
					case "monthly":
						// Returns the base day in the month after the current one. A base day that
						// month lacks, such as 31 before a 30-day month, makes the DateTime
						// constructor throw, and the catch falls back to the interval.
						int yr = DateTime.UtcNow.Year;
						int mo = DateTime.UtcNow.Month;
						int day = updateBaseDateTime.Day;
						int hr = updateBaseDateTime.Hour;
						int min = updateBaseDateTime.Minute;
						if (mo == 12)
						{
							yr++;
							mo = 1;
						}
						else
						{
							mo++;
						}
						return new DateTime(yr, mo, day, hr, min, 0, 0);
					// Returns the base month and day in the next year. A base of February 29
					// throws when next year is not a leap year and falls back the same way.
					case "yearly":
						yr = DateTime.UtcNow.Year;
						day = updateBaseDateTime.Day;
						mo =  updateBaseDateTime.Month;
						hr = updateBaseDateTime.Hour;
						min = updateBaseDateTime.Minute;
						yr++;
						return new DateTime(yr, mo, day, hr, min, 0, 0);
					default:
						throw new Exception("Invalid Period");
				}

				// Moves to the slot after the current one, then converts slots to minutes.
				// Continuing the hourly example, 23 slots times 60 / 2 = 30 minutes gives 690
				// minutes, or 11:30 after base midnight.
				UpdateSpan++;
				int ET = Convert.ToInt32((double)PeriodMinutes / (double)freq);
				DateTime newDateTime = updateBaseDateTime.Date.AddMinutes(UpdateSpan * ET);


				return newDateTime;
			}
			catch 
			{
				// Unknown periods and failed date construction land here.
				int interval = App.Settings.Updating.ScheduleInterval;
				return System.DateTime.UtcNow.AddMinutes(interval);

			}

		}

		/// <summary>
		/// Maps a selection index to minutes: indexes 0 through 8 give 5, 10, 15, 30, 60, 120, 360,
		/// 480 and 1440, so 3 gives 30. Any other index uses the configured schedule interval.
		/// </summary>
		internal static int ConvertScheduleFrequencyIndexToMinutes(int index)
		{
			switch (index)
			{
				case 0:
					return 5;
				case 1:
					return 10;
				case 2:
					return 15;
				case 3:
					return 30;
				case 4:
					return 60;
				case 5:
					return 120;
				case 6:
					return 360;
				case 7:
					return 480;
				case 8:
					return 1440;
				default:
					return App.Settings.Updating.ScheduleInterval;
			}
		}

		/// <summary>
		/// Computes the next run for a custom schedule from its start time of day, a repeat
		/// frequency and a day filter. It first counts elapsed slots since today's start time, then
		/// picks a day offset from the day filter, and builds the result from DateTime.Today plus
		/// offset, start time and slots. Any exception, including a parse failure of
		/// updateStartTime, falls back to UtcNow plus the configured interval, or plus 60 minutes
		/// if reading that setting also fails.
		/// </summary>
		internal static DateTime CreateScheduleTimeBasedOnCustomSchedule(
			string updateStartTime, ivnCustomScheduleFrequency updateFrequency,
			ivnCustomScheduleUpdateDays updateDays)
		{
			try
			{
				DateTime UtcNow = System.DateTime.UtcNow;
				DayOfWeek i = UtcNow.DayOfWeek;
				CultureInfo languageCultureInfo = new CultureInfo("");


				UtcNow = Util.Utility.ReadDateTimeUTC(updateStartTime);
				// Only the time of day of the stored start time is used; its date is ignored.
				TimeSpan schedTimeOfDay = UtcNow.TimeOfDay;


				TimeSpan daysDiff = new TimeSpan(0,0,0,0);
				int numUpdatesSinceStartTimeSinceDayStart = 0;
				int updateFrequencyMinutes = 0;

				UtcNow = System.DateTime.Now;

				TimeSpan timeSinceStartTimeOfDay;
				// Before today's start time the elapsed time is zero, so slot counting begins at
				// the start time itself.
				if (UtcNow.TimeOfDay.CompareTo(schedTimeOfDay) > 0)
				{
					UtcNow = System.DateTime.Now;
					timeSinceStartTimeOfDay = UtcNow.TimeOfDay - schedTimeOfDay;
				}
				else
				{
					timeSinceStartTimeOfDay = new TimeSpan(0, 0, 0, 0, 0);
				}
				
				switch (updateFrequency)
				{
					// A one-time run whose time has already passed today moves to tomorrow.
					case ivnCustomScheduleFrequency.onlyOnce:
						UtcNow = System.DateTime.Now;
						if (UtcNow.TimeOfDay > schedTimeOfDay)
						{
							daysDiff = new TimeSpan(1,0,0,0,0);
						}
						break;
						
						
					case ivnCustomScheduleFrequency.every5Minutes:
						// Rounds elapsed minutes divided by the interval. For example, 40 minutes
						// past the start with 15-minute updates gives Convert.ToInt32(0.5 + 2.67)
						// = 3.
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /5));
						updateFrequencyMinutes = 5;
						break;
						
					case ivnCustomScheduleFrequency.every10Minutes:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /10));
						updateFrequencyMinutes = 10;
						break;
						
					case ivnCustomScheduleFrequency.every15Minutes:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /15));
						updateFrequencyMinutes = 15;
						break;
						
					case ivnCustomScheduleFrequency.everyHalfHour:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /30));
						updateFrequencyMinutes = 30;
						break;
						
					case ivnCustomScheduleFrequency.everyHour:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /60));
						updateFrequencyMinutes = 60;
						break;
						
					case ivnCustomScheduleFrequency.every2Hours:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /120));
						updateFrequencyMinutes = 120;
						break;
						
					case ivnCustomScheduleFrequency.every6Hours:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /360));
						updateFrequencyMinutes = 360;
						break;
						
					case ivnCustomScheduleFrequency.every8Hours:
						numUpdatesSinceStartTimeSinceDayStart = Convert.ToInt32(0.5 + (double)(timeSinceStartTimeOfDay.TotalMinutes /480));
						updateFrequencyMinutes = 480;
						break;

				}

				UtcNow = System.DateTime.Now;
				// If one more interval from now lands on a later day of the month, the run moves
				// to tomorrow and the slot count restarts from the start time.
				UtcNow = UtcNow.AddMinutes(updateFrequencyMinutes);
				
				if (UtcNow.Day > System.DateTime.Now.Day)
				{
					daysDiff = new TimeSpan(1,0,0,0,0);
					numUpdatesSinceStartTimeSinceDayStart = 0;
				}
					
				DateTime newUtcNow;
				if (updateFrequency == ivnCustomScheduleFrequency.onlyOnce)
				{
					newUtcNow = System.DateTime.Today.Add(schedTimeOfDay);
				}
				else
				{
					// Builds a provisional time with one extra slot, used only to test the weekday
					// below. The 15-minute example gives start time plus 60 minutes here.
					newUtcNow =  System.DateTime.Today.Add(daysDiff + schedTimeOfDay).
						AddMinutes(Convert.ToInt32(numUpdatesSinceStartTimeSinceDayStart + 1) * updateFrequencyMinutes);
				}


				switch (updateDays)
				{
					case ivnCustomScheduleUpdateDays.Weekdays:
						// Weekdays adds days so that a Saturday or Sunday candidate moves to
						// Monday.
						if (newUtcNow.DayOfWeek == DayOfWeek.Saturday)
							daysDiff = daysDiff.Add(new TimeSpan(2,0,0,0,0));
						if (newUtcNow.DayOfWeek == DayOfWeek.Sunday)
							daysDiff = daysDiff.Add(new TimeSpan(1,0,0,0,0));
						break;
				
					case ivnCustomScheduleUpdateDays.Weekends:
						// Weekends replaces the offset for Monday through Friday with 6 minus the
						// weekday number, so Wednesday (3) gives 3 days.
						if (((int)newUtcNow.DayOfWeek > 0) && (Convert.ToInt32(newUtcNow.DayOfWeek) < 6))
							daysDiff = new TimeSpan(6-Convert.ToInt32(newUtcNow.DayOfWeek),0,0,0,0);
						break;

					case ivnCustomScheduleUpdateDays.Mondays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Monday, newUtcNow);
						break;

					case ivnCustomScheduleUpdateDays.Tuesdays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Tuesday, newUtcNow);
						break;

					case ivnCustomScheduleUpdateDays.Wednesdays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Wednesday, newUtcNow);
						break;

					case ivnCustomScheduleUpdateDays.Thursdays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Thursday, newUtcNow);
						break;

					case ivnCustomScheduleUpdateDays.Fridays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Friday, newUtcNow);
						break;

					case ivnCustomScheduleUpdateDays.Saturdays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Saturday, newUtcNow);
						break;

					case ivnCustomScheduleUpdateDays.Sundays:
						daysDiff = DaysToNextOccurringDay(DayOfWeek.Sunday, newUtcNow);
						break;
				}

				// Any day offset means the run falls on a later day, so it goes to the first slot,
				// which is the start time itself.
				if (daysDiff.TotalDays > 0)
					numUpdatesSinceStartTimeSinceDayStart = 0;

				if (updateFrequency == ivnCustomScheduleFrequency.onlyOnce)
				{
					newUtcNow = System.DateTime.Today.Add(daysDiff + schedTimeOfDay);
				}
				else
				{
					// Builds the final time without the extra slot used above. The 15-minute
					// example with no day offset gives start time plus 3 * 15 = 45 minutes.
					newUtcNow =  System.DateTime.Today.Add(daysDiff + schedTimeOfDay).
						AddMinutes(numUpdatesSinceStartTimeSinceDayStart * updateFrequencyMinutes);
				}

				return newUtcNow;
			}
			catch(Exception)
			{
				try
				{

					int interval = App.Settings.Updating.ScheduleInterval;
					DateTime now = DateTime.UtcNow;
					DateTime newScheduleTime = now.AddMinutes(interval);
					return newScheduleTime;
				}
				catch (Exception ex)
				{
					SimpleLogger.Log("Could not calculate schedule time due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					DateTime now = DateTime.UtcNow;
					DateTime newScheduleTime = now.AddMinutes(60);
					return newScheduleTime;
				}
			}
		}

		/// <summary>
		/// Returns the number of days, 0 to 7, from today's weekday to scheduledDay. For example,
		/// Monday (1) seen on Thursday (4) gives 1 - 4 = -3, then 7 - 3 = 4 days. The same weekday
		/// gives 7 only when now is already past newDateTime, otherwise 0. The weekday comes from
		/// DateTime.Now; newDateTime is used only in that comparison.
		/// </summary>
		private static TimeSpan DaysToNextOccurringDay(DayOfWeek scheduledDay, DateTime newDateTime)
		{
			int curDayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
			int schedDayOfWeek = Convert.ToInt32(scheduledDay);
			int daysAddition;
			bool nowTimeIsPastScheduledTime;
			if (DateTime.Now.CompareTo(newDateTime) > 0)
				nowTimeIsPastScheduledTime = true;
			else
				nowTimeIsPastScheduledTime = false;

			int daysDiff = schedDayOfWeek - curDayOfWeek;

			if (daysDiff == 0 && nowTimeIsPastScheduledTime != false)
				daysAddition = 7;
			else if (daysDiff < 0)
				daysAddition = 7 + daysDiff;
			else
				daysAddition = daysDiff;

			return new TimeSpan(daysAddition , 0,0,0,0);

		}

		/// <summary>
		/// Counts days the same way as DaysToNextOccurringDay, but the same-day case is chosen by
		/// mustNotBeToday instead of a time comparison.
		/// </summary>
		private static TimeSpan DaysToNextOccurringDay2(DayOfWeek scheduledDay, bool mustNotBeToday)
		{
			int curDayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
			int schedDayOfWeek = Convert.ToInt32(scheduledDay);
			int daysAddition;

			int daysDiff = schedDayOfWeek - curDayOfWeek;

			if (daysDiff == 0 && mustNotBeToday != false)
				daysAddition = 7;
			else if (daysDiff < 0)
				daysAddition = 7 + daysDiff;
			else
				daysAddition = daysDiff;

			return new TimeSpan(daysAddition , 0,0,0,0);

		}

		/// <summary>
		/// Tries general parsing, then a fixed millisecond format, then three ISO 8601 forms with
		/// offsets, and finally a trailing zone token. Null returns DateTime.MinValue. A string
		/// that no attempt accepts rethrows the final exception to the caller.
		/// </summary>
		internal static System.DateTime DateTimeFromKnownFormats(string dtString)
		{
			// init retval with one representing error condition
			DateTime ret = DateTime.MinValue;

			CultureInfo culture = CultureInfo.InvariantCulture;

			// if fail, return early
			if (dtString == null)
				return ret;


			// Attempt 1: default is ANSI, then RFC1123, then Universal Sortable, etc.
			try
			{
				ret = DateTime.Parse(dtString, culture, DateTimeStyles.AdjustToUniversal);
				return ret;
			}
			catch
			{
			}


			// Attempt 2: if this fails, use exact different format
			try
			{
				ret = DateTime.ParseExact(dtString, "yyyy-MM-ddTHH:mm:ss.fff", culture, DateTimeStyles.AdjustToUniversal);
				return ret;
			}
			catch(Exception)
			{
			}

			// Non-standard formats...
			// ISO8601 Format
			// 2005 - 09 - 09   T   15 : 18          -04:00
			try
			{
				ret = DateTime.ParseExact(dtString, "yyyy-MM-ddTHH:mmzzz", culture, DateTimeStyles.AdjustToUniversal);
				return ret;
			}
			catch(Exception)
			{
			}

			// ISO8601 Format
			// 2005 - 09 - 09   T   15 : 18          -04
			try
			{
				ret = DateTime.ParseExact(dtString, "yyyy-MM-ddTHH:mmzz", culture, DateTimeStyles.AdjustToUniversal);
				return ret;
			}
			catch(Exception)
			{
			}

			// ISO8601 Format
			// 2005 - 09 - 09   T   15 : 18          -4
			try
			{
				ret = DateTime.ParseExact(dtString, "yyyy-MM-ddTHH:mmz", culture, DateTimeStyles.AdjustToUniversal);
				return ret;
			}
			catch(Exception)
			{
			}


			// Last attempt: time zone abbreviation or numeric offset at the end
			try
			{
				// e.g. Mon, 10 Oct 2005 05:04:00 PDT
				TimeSpan tsRfc1123 = new TimeSpan(0,0,0);

				string tmpDate = dtString.Trim();
				// Without any space, LastIndexOf returns -1 and Substring throws, which reaches
				// the caller through the rethrow.
				string tmpC = tmpDate.Substring(tmpDate.LastIndexOf(' '));
				tmpC = tmpC.Trim();
				// The token after the last space selects an hour offset, which is added to the
				// parsed remainder to reach UTC; for example, PDT adds 7 hours. An unrecognized,
				// non-numeric token leaves the offset at zero.
				switch (tmpC)
				{
					case "EDT": tsRfc1123 = new TimeSpan(4,0,0); break;
					case "EST": tsRfc1123 = new TimeSpan(5,0,0); break;
					case "CDT": tsRfc1123 = new TimeSpan(5,0,0); break;
					case "CST": tsRfc1123 = new TimeSpan(6,0,0); break;
					case "MDT": tsRfc1123 = new TimeSpan(6,0,0); break;
					case "MST": tsRfc1123 = new TimeSpan(7,0,0); break;
					case "PDT": tsRfc1123 = new TimeSpan(7,0,0); break;
					case "PST": tsRfc1123 = new TimeSpan(8,0,0); break;
					case "GMT": tsRfc1123 = new TimeSpan(0,0,0); break;
					default:
						// A five-character numeric offset such as -0400 keeps its sign and hour
						// digits, -04. That parses to -4 and becomes +4 hours.
						if (tmpC.Length == 5)
							tmpC = tmpC.Substring(0,3);

						double hoursDiff = 0;
						if (Double.TryParse(tmpC, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign, NumberFormatInfo.InvariantInfo, out hoursDiff))
						{
							int hh3 = Convert.ToInt32(hoursDiff);
							tsRfc1123 = new TimeSpan((-1 * hh3),0,0);
						}
						break;
				}

				//strip offset
				ret = DateTime.Parse(dtString.Substring(0,dtString.LastIndexOf(' ')), culture) + tsRfc1123;
				return ret;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Decides whether the cleanup settings would remove item n. This holds only when cleanup
		/// uses publication dates, OlderThanNumber is nonzero, and the item was published before
		/// now minus that many hours, days, weeks or months. An unknown unit leaves the cutoff at
		/// now, so any item published earlier qualifies.
		/// </summary>
		internal static bool WillBeAutoCleaned(almeRix.Feeds.NewsItem n)
		{
			bool willBeCleaned = false;

			try
			{
				DateTime dtToCheck;
				if (App.Settings.Cleanup.UsePublicationDate)
				{
					dtToCheck = n.PublicationDate;
				}
				else
				{
					return false;
				}

				DateTime greaterThanDateTime = DateTime.Now;

				int numOlderThan = 0;
				try
				{
					numOlderThan = App.Settings.Cleanup.OlderThanNumber;
				}
				catch
				{
					numOlderThan = 0;
				}

				if (numOlderThan != 0)
				{
					string numOlderThanUnit = App.Settings.Cleanup.OlderThanUnit;
					//after a certain time period..
					switch (numOlderThanUnit)
					{
						case "hours":
							greaterThanDateTime = System.DateTime.Now.AddHours(0 - numOlderThan);
							break;
						case "days":
							greaterThanDateTime = System.DateTime.Now.AddDays(0 - numOlderThan);
							break;
						case "weeks":
							greaterThanDateTime = System.DateTime.Now.AddDays(0 - (numOlderThan * 7));
							break;
						case "months":
							greaterThanDateTime = System.DateTime.Now.AddMonths(0 - numOlderThan);
							break;
							
						default:
							break;
					}

					// Compares both dates as OLE Automation date values. For example,
					// OlderThanNumber 2 with "weeks" sets the cutoff 14 days before now.
					if (Convert.ToDouble( dtToCheck.ToOADate()) < Convert.ToDouble (greaterThanDateTime.ToOADate()))
					{
						willBeCleaned = true;
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				return false;
			}
			catch (Exception ex)
			{
				// The only assignment of true comes after every call that can throw, so a logged
				// failure leaves the result false.
				SimpleLogger.Log("Could not determine archiving criteria for postitem due to: " + ex.Message, "Engine.BackgroundTasks.mustItemBeCleaned", SimpleLogger.LogMessageTypes.ERROR);
			}
			return willBeCleaned;

		}

		internal static string FormatSortablePrettyDateTime(System.DateTime dt)
		{
			// Uses the sortable "s" pattern yyyy-MM-ddTHH:mm:ss, with the T replaced by two
			// spaces.
			return dt.ToString("s").Replace("T", "  ");
		}
        
		#region File shizzle

		/// <summary>
		/// Reads itemstyles.css from the library folder as UTF-8 text in 8 KB chunks and removes
		/// NUL characters. It returns null, with a log entry, when the file is missing or reading
		/// fails, and the finally block closes the stream either way.
		/// </summary>
		internal static string ReadStyles()
		{
			string strRet = null;
			FileStream objFileStream = null;


			try
			{
				if (File.Exists(App.LibraryPath() + "\\itemstyles.css"))
				{
					objFileStream = new FileStream(App.LibraryPath() + "\\itemstyles.css", FileMode.Open);

					StringBuilder sb = new StringBuilder();

					byte[] readBuffer = new byte[8192];
					Encoding encoder = new UTF8Encoding(false);
					int bytesRead;
					while ((bytesRead = objFileStream.Read(readBuffer, 0, readBuffer.Length)) > 0)
					{
						sb.Append(encoder.GetString(readBuffer, 0, bytesRead));
					}
					strRet = sb.ToString();

					strRet = strRet.Replace("\0", "");
				}
				else
				{
					SimpleLogger.Log("The item styles file '" + App.LibraryPath() + "\\itemstyles.css' could not be found.", "Utility.ReadStyles", SimpleLogger.LogMessageTypes.ERROR);
					strRet = null;
				}
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Unable to read item styles due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				if (objFileStream != null)
					objFileStream.Close();
			}
			return strRet;

		}
		#endregion 

		#endregion .NET Date/Time Parsing and Formatting

/// <summary>
/// ISO8601 date/time
/// </summary>
/// <param name="dt"></param>
/// <returns></returns>
		internal static string StoreDateTimeUTC(DateTime dt)
		{
			// Converts to UTC, then writes seven fractional digits plus a literal Z in the
			// invariant culture.
			dt = dt.ToUniversalTime();
			//SQL Server uses yyyy-mm-ddThh:mm:ss [.mmm]
			return dt.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ",  InvariantCultureInfo);
		}

		/// <summary>
		/// ISO8601 date/time
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		internal static string StoreDateTimeUTC(DateTime dt, bool convertUTC)
		{
			// With convertUTC false, dt is written as is but still gets the Z suffix.
			if (convertUTC)
			{
				dt = dt.ToUniversalTime();
			}
			return dt.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ",  InvariantCultureInfo);
		}

		internal static System.DateTime ReadDateTimeUTC(string dt)
		{
			// Parses strings written by StoreDateTimeUTC. A null or unparsable dt throws to the
			// caller.
			return System.DateTime.Parse(dt, InvariantCultureInfo);
		}

		/// <summary>
		/// The culture named by the empty string is the invariant culture; it is shared by
		/// StoreDateTimeUTC and ReadDateTimeUTC.
		/// </summary>
		internal static System.Globalization.CultureInfo InvariantCultureInfo = new CultureInfo("");

		private static System.Security.Cryptography.MD5CryptoServiceProvider MD5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
	}


}
