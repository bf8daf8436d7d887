using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using almeRix.Util;

namespace almeRix.Settings
{
	/// <summary>
	/// Database list and the switch for the built-in database, saved as XML under the roaming
	/// application data folder.
	/// </summary>
	[XmlRootAttribute(ElementName="DatabaseSettings"), ComVisible(false)]
	public class DatabaseSettings 
	{
		public DatabaseSettings()
		{
			Databases = new ArrayList();
		}

		private bool disablealmeRixDatabase;

		[XmlElementAttribute("disablealmeRixDatabase")]
		public bool DisablealmeRixDatabase
		{
			get { return disablealmeRixDatabase; }
			set { disablealmeRixDatabase = value; }
		}

		[XmlArrayAttribute("Databases"), XmlArrayItemAttribute("Database", typeof(Database))]
		public ArrayList Databases;

		// must be synchronized with App.DatabaseSettingsPath
		private string DatabaseSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + App.AppDataFolder + @"\Databases.xml";
		private string DatabaseSettingsBackupPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + App.AppDataFolder + @"\~DatabaseSettings.xml";

		/// <summary>
		/// Saves with a backup copy. The current file is copied to the backup, deleted, and then
		/// rewritten. If writing fails, the backup is copied back and the error is passed on to the
		/// caller. The backup is removed once a write succeeds.
		/// </summary>
		public void Save()
		{
			bool bOK = false;
			Exception saveError = null;

			// prevent multiple threads from accessing settings file at same time
			lock (padlock) {
			
		
				try
				{
					// make a backup in case save doesnt work
					if (File.Exists(DatabaseSettingsPath))
					{
						try
						{
							File.Copy(DatabaseSettingsPath, DatabaseSettingsBackupPath, true);
						}
						catch
						{
						}
					}

					//FIX: I don't sense that this copy/delete makes sense, but serializer.Serialize() could not create new file in System.Environment.SpecialFolder.ApplicationData (eg, C:\Documents and Settings\xxx\Application Data\almeRix
					if (File.Exists(DatabaseSettingsPath))
					{
						// The existing file is deleted before the write because the serializer
						// could not create the file over an existing one in this folder.
						File.Delete(DatabaseSettingsPath);
					}
			
					DatabaseSettingsSerializer.PersistSettings(this, DatabaseSettingsPath);

					// remove backup 
					try
					{
						if (File.Exists(DatabaseSettingsPath) && File.Exists(DatabaseSettingsBackupPath))
						{
							File.Delete(DatabaseSettingsBackupPath);
						}
					}
					catch (Exception exc)
					{
						SimpleLogger.Log("Could not delete DatabaseSettings backup file " + DatabaseSettingsBackupPath + "due to: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);	
					}
				
					bOK = true;

				}
				catch (Exception saveExc)
				{
					saveError = saveExc;
					bOK = false;
				}


				// restore from backup incase of unforseen error
				if (!bOK)
				{
					try
					{
						// settings were not correctly saved, so put the backup back over any partial file
						if (File.Exists(DatabaseSettingsBackupPath))
						{
							File.Copy(DatabaseSettingsBackupPath, DatabaseSettingsPath, true);
							File.Delete(DatabaseSettingsBackupPath);

							SimpleLogger.Log("Settings backup was restored.", "SubscriptionMgr.SubscribeFeed", SimpleLogger.LogMessageTypes.INFO);  
						}
						else
						{
							SimpleLogger.Log("Settings file not found. Subscriptions not restored.", "SubscriptionMgr.SubscribeFeed", SimpleLogger.LogMessageTypes.INFO);  
						}
					}
					catch (Exception exc)
					{
						SimpleLogger.Log("Errors occurred while saving settings and a backup could not be restored." + DatabaseSettingsPath + "due to: " + exc.Message, exc.StackTrace, SimpleLogger.LogMessageTypes.ERROR);	
					}

				}

				if (saveError != null)
					throw saveError;

			}
	}


		/// <summary>
		/// Static, so saves from all instances are serialized against the same files.
		/// </summary>
		private static readonly object padlock = new object();


	}


	/// <summary>
	/// One database entry. It is XML-serialized, and element names must stay stable for existing
	/// files.
	/// </summary>
	[ComVisible(false)]
	public class Database {
		public Database()
		{
		}

		private string name;
		private bool isDefault;
		private string location;
		private string backupLocation;

		[XmlElementAttribute("name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		[XmlElementAttribute("isDefault")]
		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}
		[XmlElementAttribute("location")]
		public string Location
		{
			get { return location; }
			set { location = value; }
		}
		[XmlElementAttribute("backupLocation")]
		public string BackupLocation
		{
			get { return backupLocation; }
			set { backupLocation = value; }
		}


	}

	

}
