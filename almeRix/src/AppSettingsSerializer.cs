using System;
using System.IO;
using System.Xml.Serialization;
using almeRix.Settings;
using almeRix.Util;

namespace almeRix
{
	/// <summary>
	/// Reads and writes the application-wide settings as XML. The three serializer classes in this
	/// file share one pattern: saving and loading let failures reach the caller, and saving logs
	/// them first.
	/// </summary>
	internal class AppSettingsSerializer
	{
        public AppSettingsSerializer()
        {
        }

        /// <summary>
        /// XML and I/O errors are logged and passed on, so the caller can restore its backup.
        /// File.CreateText truncates an existing file, so a failure partway through can leave a
        /// partial file behind.
        /// </summary>
        internal static void PersistSettings(AppSettings settings, string filePath)
		{
			StreamWriter writer = null;
			
			try 
			{
                // Makes sure the application data folder exists before the file is created, since
                // File.CreateText does not create missing directories.
                App.CreateAppFolder();

				writer = File.CreateText(filePath);
				XmlSerializer xs = new XmlSerializer(typeof(AppSettings));
				xs.Serialize(writer, settings);
			} 
			catch(System.Xml.XmlException sxe)
			{
                SimpleLogger.Log(sxe.Message);
                throw;
			}
			catch(Exception e)
			{
                SimpleLogger.Log(e.Message);
                throw;
			}
			finally
			{
				if (writer != null)
					writer.Close();
			}
		}

		/// <summary>
		/// Throws when the file is missing. Deserialization and I/O errors propagate to the caller,
		/// so a corrupt file surfaces as an exception rather than as defaults.
		/// </summary>
		internal static AppSettings LoadSettings(string filePath)
		{			
			if (!File.Exists(filePath))
				throw new Exception(App.GetResourceExceptionString("ErrorFileNotFound"));

			StreamReader reader = null;
			try 
			{
				reader = new StreamReader(filePath);
				XmlSerializer xs = new XmlSerializer(typeof(AppSettings));
				return (AppSettings) xs.Deserialize(reader); 
			} 
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}
	}

    class ProfileSettingsSerializer
    {
        internal ProfileSettingsSerializer()
        {
        }

        /// <summary>
        /// Per-profile settings are saved the same way as AppSettings: failures are logged and
        /// rethrown.
        /// </summary>
        internal static void PersistSettings(ProfileSettings settings, string filePath)
        {
            StreamWriter writer = null;

            try
            {
                App.CreateAppFolder();

                writer = File.CreateText(filePath);
                XmlSerializer xs = new XmlSerializer(typeof(ProfileSettings));
                xs.Serialize(writer, settings);
            }
            catch (System.Xml.XmlException sxe)
            {
                SimpleLogger.Log(sxe.Message);
                throw;
            }
            catch (Exception e)
            {
                SimpleLogger.Log(e.Message);
                throw;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Unlike the other loaders, the message here is a fixed English text rather than a
        /// resource string.
        /// </summary>
        internal static ProfileSettings LoadSettings(string filePath)
        {
            if (!File.Exists(filePath))
                throw new Exception("File does not exist");

            StreamReader reader = null;
            try
            {
                reader = new StreamReader(filePath);
                XmlSerializer xs = new XmlSerializer(typeof(ProfileSettings));
                return (ProfileSettings)xs.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
    }

    class DatabaseSettingsSerializer
    {
        internal DatabaseSettingsSerializer()
        {
        }

        /// <summary>
        /// Same save contract as the other serializers: any failure is logged and rethrown.
        /// </summary>
        internal static void PersistSettings(DatabaseSettings settings, string filePath)
        {
            StreamWriter writer = null;

            try
            {
                App.CreateAppFolder();
                writer = File.CreateText(filePath);
                XmlSerializer xs = new XmlSerializer(typeof(DatabaseSettings));
                xs.Serialize(writer, settings);
            }
            catch (System.Xml.XmlException sxe)
            {
                SimpleLogger.Log(sxe.Message);
                throw;
            }
            catch (Exception e)
            {
                SimpleLogger.Log(e.Message);
                throw;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// A missing file throws. Callers that want defaults must catch the exception and create
        /// them.
        /// </summary>
        internal static DatabaseSettings LoadSettings(string filePath)
        {
            if (!File.Exists(filePath))
                throw new Exception(App.GetResourceExceptionString("ErrorFileNotFound"));

            StreamReader reader = null;
            try
            {
                reader = new StreamReader(filePath);
                XmlSerializer xs = new XmlSerializer(typeof(DatabaseSettings));
                return (DatabaseSettings)xs.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
    }
}
