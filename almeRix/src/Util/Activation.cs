/*
 * Handles the life of an activation key: asking license servers about it, turning the reply into
 * an ActivationInfo, and storing, checking and exporting the encrypted string kept in
 * App.Settings.ActivationInfo. Activate queries a primary server and then a fallback, parses the
 * HTML-wrapped XML reply through makeXML, parseLicenseInfo and mapActivationResult, and keeps any
 * install date already stored. MakeEncryptedBase64StringFromActivationInfo produces the stored
 * string and GetActivationInfoFromSettings reverses it. Save writes that string's MD5 hash to a
 * per-user registry value, and ReadActivationSettings accepts the stored string only while the
 * hash still matches. ImportKey, ReadKeyFile and SaveKey move the string to and from files.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Threading;

namespace almeRix.Util
{
	/// <summary>
	/// The Activation class provides methods and key encryption functions to ensure
	/// that activation can be performed.
	/// </summary>
	internal class Activation
	{
		internal Activation()
		{
		}

		/// <summary>
		/// Shows the dialog centred on the screen, then sets App.CorpDisplayed. The flag is set
		/// even when showing failed, because the overload below logs errors and does not pass them
		/// on.
		/// </summary>
		internal static void DisplayCorpDialog(bool showLicense, bool showActivate)
		{
			DisplayCorpDialog(null, showLicense, showActivate);
			App.CorpDisplayed = true;
		}

		/// <summary>
		/// Displays the activation and license dialog.
		/// </summary>
		/// <param name="showLicense">Set to true to show the license tab.</param>
		/// <param name="showActivate">Set to true to show the activate tab.</param>
		internal static void DisplayCorpDialog(Form parent, bool showLicense, bool showActivate)
		{
			try
			{
				almeRix.UI.Corp corpForm = null;
				corpForm = new almeRix.UI.Corp();

				// Both tabs can be requested, and ShowActivate is called after ShowLicense.
				if (showLicense)
				{
					corpForm.ShowLicense();
				}

				if (showActivate)
				{
					corpForm.ShowActivate();
				}

				// With no parent the dialog is centred on the screen; with one it is centred over
				// the parent and owned by it. ShowDialog blocks until the dialog closes in both
				// cases.
				if (parent == null)
				{
					corpForm.StartPosition = FormStartPosition.CenterScreen;
					corpForm.ShowDialog();
				}
				else
				{
					corpForm.StartPosition = FormStartPosition.CenterParent;
					corpForm.ShowDialog(parent);
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Cancels the pending abort so it is not re-raised at the end of this catch block,
				// and the calling thread keeps running.
				Thread.ResetAbort();
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error showing corp dialog: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Performs the actual activation based on the license key.
		/// </summary>
		/// <param name="licenseKey">The license key</param>
		internal static ActivationInfo Activate(string licenseKey)
		{
			// Returns null only for a null key. When neither server answers or the reply cannot be
			// parsed, it returns an ActivationInfo with Error set. Any exception inside the query
			// block is logged and rethrown.
			string licenseInfo = null;
			ActivationInfo info = null;

			if (licenseKey == null)
			{
				return info;
			}

			try
			{
				// getLicenseInfo returns null on any failure, and that null is what sends the
				// request to the fallback server.
				licenseInfo = getLicenseInfo(licenseKey, "http://www.primary-license.example/");

				if (licenseInfo == null)
				{
					licenseInfo = getLicenseInfo(licenseKey, "http://www.fallback-license.example/");

					if (licenseInfo == null)
					{
						info = new ActivationInfo();
						info.Error = true;
						return info;
					}
				}

				// parseLicenseInfo returns null for an empty reply, which falls into the Error
				// result below.
				info = parseLicenseInfo(licenseInfo);

				if (info == null)
				{
					info = new ActivationInfo();
					info.Error = true;
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not obtain license information from the server: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				throw;
			}

			// Reuses the install date from previously stored activation info when it can be read.
			// Otherwise the current time is used, and errors from that read are ignored here.
			ActivationInfo a = null;
			try
			{
				a = GetActivationInfoFromSettings();
			}
			catch (Exception)
			{
			}

			if (a != null)
			{
				info.InstallDate = a.InstallDate;
			}
			else
			{
				info.InstallDate = System.DateTime.Now;
			}

			return info;
		}

		/// <summary>
		/// Returns null when nothing is stored, when the registry holds no hash, or when the hash
		/// no longer matches. Only a matching string is decrypted and deserialized. Exceptions are
		/// logged and rethrown.
		/// </summary>
		internal static ActivationInfo ReadActivationSettings()
		{
			try
			{
				string s = App.Settings.ActivationInfo;

				if (s == null)
				{
					return null;
				}

				string hash = CheckB();

				if (hash == null)
				{
					return null;
				}

				// Save wrote Utility.MD5Hash of the same stored string, so any edit to that string
				// made without calling Save makes this return null.
				if (Utility.MD5Hash(s) != hash)
				{
					return null;
				}

				if (s != null)
				{
					return GetActivationInfoFromSettings();
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not read activation settings: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				throw ex;
			}
			return null;
		}

		/// <summary>
		/// Decrypts the stored string with StringTransformer and then deserializes the Base64
		/// result, mirroring MakeEncryptedBase64StringFromActivationInfo in reverse order. It does
		/// not check the registry hash, and it logs and returns null on failure.
		/// </summary>
		internal static ActivationInfo GetActivationInfoFromSettings()
		{
			try
			{
				StringTransformer trans = new StringTransformer();
				string s = trans.Decrypt(App.Settings.ActivationInfo);
                trans.Dispose();
				return (ActivationInfo) Util.Utility.Base64StringToObj(s, typeof(ActivationInfo));
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not unmangle: " + ex.Message, ex.ToString(), SimpleLogger.LogMessageTypes.ERROR);
			}

			return null;
		}


		/// <summary>
		/// Any failure to open the file is replaced by an Exception whose message is the
		/// ErrorOpenFile resource, formatted with a newline and the path.
		/// </summary>
		internal static bool ImportKey(string path, bool noUI)
		{
			FileStream fs = null;

			string msg;

			try
			{
				fs = new FileStream(path, FileMode.Open);
				return ImportKey(fs, noUI);
			}
			catch (Exception)
			{
				msg = String.Format(App.GetResourceExceptionString("ErrorOpenFile"), Environment.NewLine, path);
				throw new Exception(msg);
			}
		}

		/// <summary>
		/// Overwrites the stored activation string with the whole stream, records its hash with
		/// Save, then validates it through ReadActivationSettings. It returns true only when that
		/// yields info, and the new string stays stored even when validation fails. The reader and
		/// stream are closed here and again in finally, and repeated Close is allowed.
		/// </summary>
		internal static bool ImportKey(Stream fs, bool noUI)
		{
			StreamReader sr = null;
			ActivationInfo info;

			try
			{
				sr = new StreamReader(fs);
				App.Settings.ActivationInfo = sr.ReadToEnd();
				Save(App.Settings.ActivationInfo);
				sr.Close();
				fs.Close();

				info = ReadActivationSettings();

				if (info == null)
				{
					return false;
				}

				return true;


			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Unable to import the activation key. The key may be corrupt.", ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}

				if (fs != null)
				{
					fs.Close();
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the whole text of key.txt, or null when the file is missing or cannot be read.
		/// The path is built by plain concatenation, so AppFolderRoot must end with a directory
		/// separator.
		/// </summary>
		internal static string ReadKeyFile()
		{
			FileStream fs = null;
			StreamReader sr = null;
			String ret = null;

			try
			{
				if (!File.Exists(App.Settings.AppFolderRoot + "key.txt"))
				{
					return null;
				}

				fs = new FileStream(App.Settings.AppFolderRoot + "key.txt", FileMode.Open);
				sr = new StreamReader(fs);
				ret = sr.ReadToEnd();
				sr.Close();
				fs.Close();
				return ret;

			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Unable to import the activation key. The key is either corrupt or it was created for another Windows user.", ex.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}

				if (fs != null)
				{
					fs.Close();
				}
			}

			return null;
		}

		/// <summary>
		/// Attributes are reset first because FileMode.Create fails on an existing hidden file.
		/// After writing, the file is marked hidden again.
		/// </summary>
		internal static void SaveKey(string path)
		{
			StreamWriter sw = null;
			FileStream fs = null;

			try
			{
				if (File.Exists(path))
				{
					File.SetAttributes(path, FileAttributes.Normal);
				}

				fs = new FileStream(path, FileMode.Create);
				sw = new StreamWriter(fs);

				// A null or empty stored string produces an empty file rather than an error.
				if (App.Settings.ActivationInfo != null && App.Settings.ActivationInfo != "")
				{
					sw.Write(App.Settings.ActivationInfo);
				}

				sw.Close();
				fs.Close();
				File.SetAttributes(path, FileAttributes.Hidden);

			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not save key: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}

				if (sw != null)
				{
					sw.Close();
				}
			}
		}

		/// <summary>
		/// Mangles an ActivationInfo structure to obfuscate any information from the user.
		/// </summary>
		/// <param name="actInfo">ActivationInfo</param>
		/// <returns>The obfuscated base 64 string.</returns>
		internal static string MakeEncryptedBase64StringFromActivationInfo(ActivationInfo actInfo)
		{
			// Serializes to Base64 first and then encrypts. GetActivationInfoFromSettings must
			// undo these two steps in the opposite order. Returns null on failure.
			try
			{
				StringTransformer str = new StringTransformer();
				string mangle = Util.Utility.ObjToBase64String(actInfo, typeof(ActivationInfo));
                string r = str.Encrypt(mangle);
                str.Dispose();
				return r;
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not mangle: " + ex.Message, ex.ToString(), SimpleLogger.LogMessageTypes.ERROR);
			}

			return null;
		}


		/// <summary>
		/// Saves the given key to the registry, hashing it with MD5.
		/// </summary>
		/// <param name="c">An obfuscated activation key</param>
		internal static void Save(string c)
		{
			// Stores only the MD5 hash of the string, not the string itself, under the current
			// user's key, creating the key when it is absent. CheckB reads the value back.
			try
			{
				RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\PrideTia");
				string k = "almeRix";
				key.SetValue(k, Utility.MD5Hash(c));
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: " + ex.Message + ".", ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Saves the installation date to the registry.
		/// </summary>
		/// <param name="dt">Install date in ISO8601 form.  Use DateTime functions to obtain this.</param>
		internal static void SaveInstallDate(string dt)
		{
			// Stores the given text as it is, with no check of its format.
			try
			{
				RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\PrideTia");
				string k = "InstallInfo";
				key.SetValue(k, dt);
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: " + ex.Message + ".", ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}


		/// <summary>
		/// Searches for an installed version of almeRix.
		/// </summary>
		/// <returns>The installation date of almeRix, in ISO8601 format, or null if not found.</returns>
		internal static string ReadInstallDate()
		{
			// Returns null when the key or the value is absent, or when reading fails.
			object v = null;

			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\PrideTia");
				string k = "InstallInfo";

				if (key != null)
				{
					v = key.GetValue(k);
				}

				if (v != null)
				{
					return v.ToString();
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: " + ex.Message + ".", ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			return null;
		}

		/// <summary>
		/// Returns the UserInfo value under the same registry key as a string, or null when the key
		/// or value is absent or reading fails.
		/// </summary>
		internal static string CheckA()
		{
			object result = null;

			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\PrideTia");
				string k = "UserInfo";

				if (key != null)
				{
					result = key.GetValue(k);
				}

				if (result != null)
				{
					return result.ToString();
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: " + ex.Message + ".", ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			return null;
		}

		/// <summary>
		/// Returns the hash that Save wrote, or null. ReadActivationSettings compares the stored
		/// string against it.
		/// </summary>
		internal static string CheckB()
		{
			object result = null;

			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\PrideTia");
				string k = "almeRix";

				if (key != null)
				{
					result = key.GetValue(k);
				}

				if (result != null)
				{
					return result.ToString();
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error: " + ex.Message + ".", ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			return null;
		}

		/// <summary>
		/// Gets license information from the given license server.
		/// </summary>
		private static string getLicenseInfo(string licenseKey, string licenseServer)
		{
			// The license key is appended as the raw query string. Any exception is swallowed and
			// null is returned, which Activate treats as an unreachable server.
			string getResult = null;

			try
			{
                getResult = Net.Getter.getSearchResults(licenseServer + "customer.asp?" + licenseKey);
			}
			catch (Exception)
			{
			}

			return getResult;
		}

		/// <summary>
		/// Each field element's first attribute names the field, and the text node that follows is
		/// assigned to the matching property. EndElement clears the name, so text outside a field
		/// is ignored. For example, a companyName field holding "A\tB" sets CompanyName to "A B".
		/// Error starts true and Paid false until a status field changes them. Any exception is
		/// logged and the partly filled object is returned.
		/// </summary>
		private static ActivationInfo parseLicenseInfo(string licenseResponse)
		{
			ActivationInfo i = null;

			try
			{
				string n;
				string f = "";

				if (licenseResponse != null && licenseResponse != "")
				{
					i = new ActivationInfo();
					i.CompanyDetails = "";
					i.CompanyName = "";
					i.Error = true;
					i.Paid = false;

					XmlTextReader reader = makeXML(licenseResponse);

					while (reader.Read())
					{
						switch (reader.NodeType)
						{
							case XmlNodeType.Element:
								n = reader.Name;
								if (n == "field")
								{
									f = reader.GetAttribute(0).ToString();
								}

								break;
							case XmlNodeType.Text:
								switch (f)
								{
									case "status":
										string r = reader.Value;
										// A status that does not parse as an integer is treated as
										// ActivationReturnCode.Error.
										int activationResult = (int) ActivationReturnCode.Error;
										try
										{
											activationResult = Convert.ToInt32(r);
										}
										catch
										{
										}

										mapActivationResult(activationResult, ref i);
										break;

									case "companyName":
										i.CompanyName = reader.Value.Replace('\t', Convert.ToChar(" "));
										break;

									case "companyDetails":
										i.CompanyDetails = reader.Value;
										break;

									case "email":
										i.EmailAdmin = reader.Value.Replace('\t', Convert.ToChar(" "));
										break;

									case "contactName":
										i.ContactName = reader.Value.Replace('\t', Convert.ToChar(" "));
										break;

									case "version":
										string vers = reader.Value;
										// Keeps the text before the first dot, so "3.1.2" gives
										// MajorVersion 3. Text with no dot makes Substring throw,
										// and the outer handler logs that.
										vers = vers.Substring(0, vers.IndexOf(".", 0));
										try
										{
											i.MajorVersion = Convert.ToInt32(vers);
										}
										catch
										{
											i.Error = true;
										}
										break;
								}
								break;
							case XmlNodeType.EndElement:
								n = "";
								f = "";
								break;
						}
					}
				}

			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Could not parse license info: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			return i;
		}

		/// <summary>
		/// First resets all four flags to not activated, not paid and in error, then sets them from
		/// the code. OK and LicenseCountStrictExceeded give the same result.
		/// LicenseCountMarginExceeded marks the key paid and over the limit but leaves Error set.
		/// Any unlisted value keeps the error state.
		/// </summary>
		private static void mapActivationResult(int activationResult, ref ActivationInfo info)
		{
			try
			{
				info.Error = true;
				info.Paid = false;
				info.MaxExceeded = false;
				info.Activated = false;
                ActivationReturnCode r = (ActivationReturnCode)activationResult;

				switch (r)
				{
					case ActivationReturnCode.OK:
						info.Activated = true;
						info.Paid = true;
						info.MaxExceeded = false;
						info.Error = false;
						break;

					case ActivationReturnCode.LicenseCountStrictExceeded:
						info.Activated = true;
						info.Paid = true;
						info.MaxExceeded = false;
						info.Error = false;
						break;

					case ActivationReturnCode.LicenseCountMarginExceeded:
						info.Paid = true;
						info.MaxExceeded = true;
						info.Error = true;
						break;

					case ActivationReturnCode.NotPaid:
						info.MaxExceeded = false;
						info.Paid = false;
						info.Error = true;
						break;

					case ActivationReturnCode.Error:
					default:
						info.Error = true;
						break;
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error mapping activation result: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Strips the html and body tags, puts adjacent tags on separate lines, turns tabs into
		/// spaces and collapses runs of spaces; for example, four spaces shrink to two and then to
		/// one. Returns null for empty input or on failure. Setting XmlResolver to null stops the
		/// reader from resolving external resources.
		/// </summary>
		private static XmlTextReader makeXML(string almostXML)
		{
			XmlTextReader x = null;

			try
			{
				if (!(almostXML == null) & almostXML != "")
				{
					almostXML = almostXML.Replace("<html>", "");
					almostXML = almostXML.Replace("</html>", "");
					almostXML = almostXML.Replace("<body>", "");
					almostXML = almostXML.Replace("</body>", "");
					almostXML = almostXML.Replace("><", ">\n<");
					almostXML = almostXML.Replace('\t', Convert.ToChar(" "));

					while (almostXML.IndexOf("  ") > -1)
					{
						almostXML = almostXML.Replace("  ", " ");
					}

					x = new XmlTextReader(new StringReader(almostXML));
					x.XmlResolver = null;
				}
			}
			catch (Exception ex)
			{
				SimpleLogger.Log("Error converting query result to XML due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return x;
		}
	}
}
