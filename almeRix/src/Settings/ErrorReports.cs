/*
 * Keeps a list of FieldError records that is serialized to XML and saved through a
 * backup-and-restore sequence. Save copies the existing file to a backup path, deletes it, writes
 * the new file through ErrorReportsSerializer.Persist, and removes the backup once a new file
 * exists. If a step throws, the backup is copied back when the main file is missing.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

using almeRix.Util;

namespace almeRix.Settings
{
	[ComVisible(false), XmlRoot(ElementName="ErrorReports")]
	public class ErrorReports
	{
		/// <summary>
		/// These paths are read from App when the object is built. XmlSerializer does not write
		/// private fields, so they are not part of the saved XML.
		/// </summary>
		private readonly string ErrorReportsPath = App.ErrorReportsPath;
		
		private readonly string ErrorReportsBackupPath = App.ErrorReportsBackupPath;
		
		/// <summary>
		/// This lock belongs to one instance, so it orders Save calls only on the same object, not
		/// across separate ErrorReports instances.
		/// </summary>
		private object s_lock = new Object();
		
		/// <summary>
		/// Serialized as an ErrorLog element holding one Database element per item, and only
		/// FieldError is declared as an item type.
		/// </summary>
		[XmlArray("ErrorLog"), XmlArrayItem("Database",typeof(FieldError))]
		public ArrayList ErrorLog;

		public ErrorReports()
		{
			this.ErrorLog = new System.Collections.ArrayList();
		}

		public void Save()
		{
			Boolean saveSuccess = true;

			System.DateTime backupDateTime = DateTime.MaxValue;
			lock (s_lock)
			{
				try
				{
					// Makes sure the application folder exists before any file step.
					App.CreateAppFolder();
					
					if (System.IO.File.Exists(ErrorReportsPath))
					{
						backupDateTime = System.IO.File.GetLastWriteTime(ErrorReportsPath);
						// The copy overwrites any older backup. The main file is then deleted, so
						// Persist writes a new file at that path.
						System.IO.File.Copy(ErrorReportsPath, ErrorReportsBackupPath, true);
						System.IO.File.Delete(ErrorReportsPath);
					}

					// Persist logs and absorbs its own errors, so the catch below sees only
					// failures from creating the folder, copying or deleting.
					ErrorReportsSerializer.Persist(this, ErrorReportsPath);
					
					// The backup is removed whenever a file exists at the main path after writing.
					if (System.IO.File.Exists(ErrorReportsPath)
					    && System.IO.File.Exists(ErrorReportsBackupPath))
					{
						System.IO.File.Delete(ErrorReportsBackupPath);
					}
				}
				catch (System.Exception)
				{
					/* Error in saving the Error Reports - restore old file */
					saveSuccess = false;
					SimpleLogger.Log("Error saving error reports:","ErrorReports.Save",SimpleLogger.LogMessageTypes.ERROR);
				}

				try
				{
					if (!saveSuccess)
					{
						// The backup is restored only when the main file is absent, so an existing
						// main file, even one written by this call, is kept.
						if (!System.IO.File.Exists(ErrorReportsPath)
						    && System.IO.File.Exists(ErrorReportsBackupPath))
						{
							System.IO.File.Copy(ErrorReportsBackupPath, ErrorReportsPath, true);
							System.IO.File.Delete(ErrorReportsBackupPath);
							SimpleLogger.Log("Error Reports backup was restored.","ErrorReports.Save",SimpleLogger.LogMessageTypes.INFO);
						}
						else
						{
							SimpleLogger.Log("Error Reports file not found. Error Reports not restored.","ErrorReports.Save",SimpleLogger.LogMessageTypes.INFO);
						}
					}
				}
				catch (System.Exception restoreEx)
				{
					SimpleLogger.Log("Errors occurred while saving error reports and a backup could not be restored." + this.ErrorReportsPath + "due to: " + restoreEx.Message, restoreEx.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
		}
	}

	[ComVisible(false)]
	public class FieldError
	{
		private int errorId;
		private String errorMessage;
		private String stackTrace;
		private System.DateTime timeStamp;
		private String instanceId;
		private String almeRixVersion;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to rebuild items on load.
		/// </summary>
		public FieldError() {}

		/// <summary>
		/// In the argument order, the version comes before the instance id.
		/// </summary>
		public FieldError(int errorId, String errorMessage, String stackTrace, System.DateTime timeStamp,
			String almeRixVersion, String instanceId)
		{
			this.errorId = errorId;
			this.stackTrace = stackTrace;
			this.errorMessage = errorMessage;
			this.timeStamp = timeStamp;
			this.almeRixVersion = almeRixVersion;
			this.instanceId = instanceId;
		}
		
		#region Properties

		[XmlElement("errorId")]
		public int ErrorId
		{
			set { this.errorId = value; }
			get { return this.errorId; }
		}
		
		[XmlElement("errorMessage")]
		public string ErrorMessage
		{
			set { this.errorMessage = value; }
			get { return this.errorMessage; }
		}
		
		[XmlElement("stackTrace")]
		public string StackTrace
		{
			set { this.stackTrace = value; }
			get { return this.stackTrace; }
		}

		[XmlElement("timeStamp")]
		public System.DateTime TimeStamp
		{
			set { this.timeStamp = value; }
			get { return this.timeStamp; }
		}
		
		[XmlElement("instanceId")]
		public string InstanceId
		{
			set { this.instanceId = value; }
			get { return this.instanceId; }
		}
		
		[XmlElement("almeRixVersion")]
		public string AlmeRixVersion
		{
			set { this.almeRixVersion = value; }
			get { return this.almeRixVersion; }
		}

		#endregion
	}
}
