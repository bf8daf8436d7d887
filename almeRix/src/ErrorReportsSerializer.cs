/*
 * Writes an ErrorReports object to an XML file with XmlSerializer and reads it back.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using almeRix.Settings;
using almeRix.Util;

namespace almeRix
{
	internal class ErrorReportsSerializer
	{
		internal ErrorReportsSerializer()
		{
		}
		
		/// <summary>
		/// The file is created or overwritten. Failures are logged by message only and not
		/// rethrown, and the writer is closed in every case.
		/// </summary>
		internal static void Persist(ErrorReports settings, string filePath)
		{
			StreamWriter writer = null;
			try
			{
				writer = File.CreateText(filePath);
				XmlSerializer serializer = new XmlSerializer(typeof(ErrorReports));
				serializer.Serialize(writer, settings);
			}
			catch (XmlException xmlEx)
			{
				SimpleLogger.Log(xmlEx.Message);
			}
			catch (Exception ex)
			{
				SimpleLogger.Log(ex.Message);
			}
			finally
			{
				if (writer != null) writer.Close();
			}
		}
		
		/// <summary>
		/// Unlike Persist, errors from opening or deserializing reach the caller. A missing file
		/// raises a plain Exception before anything is opened.
		/// </summary>
		internal static ErrorReports Load(string filePath)
		{
			if (!File.Exists(filePath))
			{
				throw new Exception("File does not exist");
			}
			
			StreamReader reader = null;
			ErrorReports errorReports;
			try
			{
				reader = new StreamReader(filePath);
				XmlSerializer serializer = new XmlSerializer(typeof(ErrorReports));
				errorReports = (ErrorReports)serializer.Deserialize(reader);
			}
			finally
			{
				if (reader != null) reader.Close();
			}
			return errorReports;
		}
	}
}
