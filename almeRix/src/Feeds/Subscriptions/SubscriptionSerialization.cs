using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Threading;

using almeRix.Feeds;
using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
	internal class SubscriptionSerialization
	{
		private static Mutex mutex = new Mutex(false); 

		/// <summary>
		/// Overwrites filePath completely. Errors are logged, not thrown, so callers cannot tell
		/// whether the write succeeded.
		/// </summary>
		internal static void PersistSubscriptions(Subscriptions subscriptions, string filePath) 
		{
		    StreamWriter fwriter = null;
			try 
			{
				// Makes sure the app folder exists before the file is created in it.
				App.CreateAppFolder();

				// write to a temporary file first so the existing file stays intact on failure
				string tempPath = filePath + ".tmp";
				fwriter = File.CreateText(tempPath);

				// serialize a subscription onto the stream
				XmlSerializer  serializer = new XmlSerializer(typeof(Subscriptions));
				serializer.Serialize(fwriter, subscriptions);
				fwriter.Close();
				fwriter = null;

				// replace the target file only after the write completed
				File.Copy(tempPath, filePath, true);
				File.Delete(tempPath);
			} 
            catch (XmlException xe)
			{
				SimpleLogger.Log(xe.Message, xe.StackTrace, 
					SimpleLogger.LogMessageTypes.ERROR);
			} 
			catch (Exception e) 
			{
				SimpleLogger.Log(e.Message, e.StackTrace, 
					SimpleLogger.LogMessageTypes.ERROR);
			} 
			finally 
			{
				// in either case close the stream
				if (fwriter != null)
					fwriter.Close();
			}
		}

		/// <summary>
		/// Throws when the file is missing. Deserialization errors also reach the caller, and the
		/// reader is still closed.
		/// </summary>
		internal static Subscriptions LoadSubscriptions(string filePath) 
		{
			if(!File.Exists(filePath)) 
				throw new Exception(String.Format(App.GetResourceExceptionString("ErrorFileNotFound"), filePath));
			
			StreamReader reader = null;
			try 
			{
				// open the file for reading
				reader = new StreamReader(filePath, Encoding.UTF8);
				
				// deserialize from the stream
				XmlSerializer  serializer = new XmlSerializer(typeof(Subscriptions));
				return (Subscriptions) serializer.Deserialize(reader);
			} 
			finally 
			{
				// in either case close the stream
				if (reader != null)
					reader.Close();
			}
		}
	}
}
