using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// Summary description for ItemHistory. Rewritten on 20040118
	/// </summary>
	internal class ItemHistory
	{
		
		private string feedName;
		private string feedFileName;	//the name of the file on disk
		private string olderItemsKey = "OlderItems";	//key for the collection
		private Queue olderItems = null;	//we store items already loaded so that we can determine new items
		private bool isDirty = false;
	
		/// <summary>
		/// History file is the sanitised key plus ".dat" in the app folder; the constructor loads
		/// it at once, so olderItems stays null when no file exists yet.
		/// </summary>
		internal ItemHistory(string key)
		{
			this.feedFileName = Path.Combine(App.Settings.AppFolderPath, Utility.MakeLegalFileName(key) + ".dat");
			Reset();
			return;
		}
		
		
		internal string FeedName
		{
			get{return this.feedName;}
			set{this.feedName = value;}
		}
		
		
		/// <summary>
		/// Stores up to three hashes per item (title, guid, description), each once; empty fields
		/// add nothing. Any exception is swallowed, so a failed add only leaves isDirty set.
		/// </summary>
		internal void Add(NewsItem n)
		{
			try
			{
				this.isDirty = true;
				// Reset returns early without a file, so the second null check is what guarantees
				// a queue exists before enqueuing.
				if (this.olderItems == null) 
				{
					this.Reset();
				}
				if (this.olderItems == null)
				{
					this.olderItems = new Queue();
				}
				
				//Check if this NewsItem has not already been added. This will improve perfomance.
				//First check title, then description, then guid
				if (n.Title != null && n.Title != "")
				{
					string title = n.ToHashTitle();
					if (!this.olderItems.Contains(title))
						this.olderItems.Enqueue(title);
				}
				if (n.Guid != null && n.Guid != "")
				{
					string guid = n.ToHashGuid();
					if (!this.olderItems.Contains(guid))
						this.olderItems.Enqueue(guid);
				}
				if (n.Description != null && n.Description != "")
				{
					string description = n.ToHashDescription();
					if (!this.olderItems.Contains(description))
						this.olderItems.Enqueue(description);
				}
			}
			catch(Exception){}
		}
		
		
		// Takes items in an old Hashtable (from hNews v.1.6) and converts them to the
		// current format (Queue)
		private void convertOldHistory(Hashtable h, Queue nw)
		{
			//first make a copy to work with
			DictionaryEntry[] de = new DictionaryEntry[h.Count];
			h.CopyTo(de,0);

			foreach (DictionaryEntry d in de)
			{
				if (d.Key.ToString() != this.olderItemsKey)
				{
					string t = d.Value.ToString();
					// Old entries hold title and description joined by "##"; a value without "##"
					// gives -1 and Substring throws, which ends the conversion and is caught by
					// Reset.
					int i = t.IndexOf("##");
					//add title hash
					string title = Utility.MD5Hash(t.Substring(0,i).Trim().ToLower());
					if (!nw.Contains(title))
						nw.Enqueue(title);
					
					//add description hash
					string desc = Utility.MD5Hash(t.Substring(i,(t.Length-i)).Trim().ToLower());
					if (!nw.Contains(desc))
						nw.Enqueue(desc);
					
					//add description hash alt (bad implementation)
					string descalt = Utility.MD5Hash(d.Value.ToString().Replace("##","").Trim().ToLower());
					if (!nw.Contains(descalt))
						nw.Enqueue(descalt);
				}
			}
			// Clearing the old table after copying means only the Queue form is written on the
			// next Save.
			h.Clear();	//remove all old items
			this.isDirty = true; //force saving of the OlderItems as a Queue
		}
		
		
		/// <summary>
		/// In strict mode any single selected field that matches counts as seen; with nothing
		/// selected, the title alone decides. Otherwise every selected field must match. A null
		/// item is never a duplicate.
		/// </summary>
		internal bool Contains(NewsItem n, bool checkTitle, bool checkDescription, bool checkGUID, bool strict)
		{
			//bail out if no item sent
			if (n == null)
				return false;

			if (this.olderItems == null)
				this.olderItems = new Queue();
			
			// The synchronized wrapper is locked, but the checks read olderItems directly, so
			// other code touching the queue without this lock is not excluded.
			Queue localQueue = Queue.Synchronized(this.olderItems);
			lock(localQueue.SyncRoot)
			{
				if (strict)
				{
					if (checkTitle && this.olderItems.Contains(n.ToHashTitle())) return true;
					if (checkDescription && this.olderItems.Contains(n.ToHashDescription())) return true;
					if (checkGUID && this.olderItems.Contains(n.ToHashGuid())) return true;
					// With no field selected the title still decides, so strict mode never reports
					// every item as new.
					if (!checkTitle && !checkDescription && !checkGUID && this.olderItems.Contains(n.ToHashTitle())) return true;
			
				}
				else
				{
					//check everything separately
					if (checkTitle && !checkDescription && !checkGUID && this.olderItems.Contains(n.ToHashTitle())) return true;
					if (checkTitle && !checkDescription)
						if (checkGUID && 
							this.olderItems.Contains(n.ToHashTitle()) && 
							this.olderItems.Contains(n.ToHashGuid())) return true;
					if (checkTitle)
						if (checkDescription && !checkGUID && 
							this.olderItems.Contains(n.ToHashTitle()) && 
							this.olderItems.Contains(n.ToHashDescription())) return true;
					if (checkTitle)
						if (checkDescription)
							if (checkGUID && 
								this.olderItems.Contains(n.ToHashTitle()) && 
								this.olderItems.Contains(n.ToHashDescription()) &&
								this.olderItems.Contains(n.ToHashGuid())) return true;
		
					
					if (!checkTitle)
						if (checkDescription && !checkGUID && 
							this.olderItems.Contains(n.ToHashDescription())) return true;
					if (!checkTitle)
						if (checkDescription)
							if (checkGUID && 
								this.olderItems.Contains(n.ToHashDescription()) && 
								this.olderItems.Contains(n.ToHashGuid())) return true;

					// Non-strict with no field selected falls through every branch and returns
					// false, treating each item as new.
					if (!checkTitle && !checkDescription)
						if (checkGUID && this.olderItems.Contains(n.ToHashGuid())) return true;
				}
			} 
			return	false;
		}
		
		
		
		/// <summary>
		/// Writes only when changed and non-empty; an empty queue leaves the old file on disk
		/// untouched.
		/// </summary>
		internal void Save(int historyLength)
		{
			//no need to save if nothing changed
			if (!this.isDirty) return;
			if (this.olderItems.Count == 0) return; //don't write an empty file
			
			// Before saving we need to check so that we don't save more than 8*historymax
			// items. 8 is the default multiplyer because 4 (title, description, md5 desc with bad impl., guid)
			// times two (2 calls to this method) would be a reasonable number of items to save.
			int redundancyFactor = 8;
			// Example: historyLength 50 keeps at most 400 hashes. Dequeue drops the oldest first,
			// so the newest items are the ones remembered. A historyLength of 0 or less empties
			// the queue before writing.
			int hLength = redundancyFactor * historyLength;
			while (this.olderItems.Count > hLength)
			{
					this.olderItems.Dequeue();
			}
			
			FileStream fileStream = null;
			BinaryFormatter formatter = null;
			// FileMode.Create truncates any existing file, so a serialization failure can leave it
			// partly written.
			using( fileStream = new FileStream(this.feedFileName, FileMode.Create) )
			{
				formatter = new BinaryFormatter();
				formatter.Serialize(fileStream, this.olderItems);
			}
			fileStream = null;
			formatter = null;
			this.isDirty = false;
		}
		
		
		//loads the olderNews hashtable from file.
		internal void Reset()
		{
			//bail out if no file exists
			if (!File.Exists(this.feedFileName))
				return;
			
			// Clearing first means a file in neither format leaves no stale history behind.
			this.olderItems = null;
			FileStream fileStream = null;
			BinaryFormatter formatter = null;
			Queue q = null;
			Hashtable h = null;
			
			//try to read new history file format
			using(fileStream = new FileStream(this.feedFileName, FileMode.Open))
			{
				try
				{
					formatter = new BinaryFormatter();
					q = (Queue)formatter.Deserialize(fileStream);
					this.olderItems = q;
					return;
				}
				catch(Exception)
				{
					//this might not be in the new format yet, so we need to convert (old behaviour)
				}
			}
		
			//if exception, then try to read file as an old history file
			//from version 1.6 and older of hNews, and convert it
			h = null;
			using(fileStream = new FileStream(this.feedFileName, FileMode.Open))
			{
				try
				{
					formatter = new BinaryFormatter();
					h = (Hashtable)formatter.Deserialize(fileStream);
					if (h != null)
						if (h.Count > 0)
							this.olderItems = h[this.olderItemsKey] as Queue;
					if (this.olderItems == null)
						this.olderItems = new Queue();
					if (this.olderItems != null)
						if (h.Count > 1)
							this.convertOldHistory(h, this.olderItems);
				}
				catch(Exception){}
				finally
				{
					fileStream = null;
					formatter = null;
					h = null;
				}
			}
		}
		
		
		internal bool IsDirty
		{
			get{return this.isDirty;}
			// The setter ignores the value given and always clears the flag.
			set{this.isDirty = false;}
		}


        /// <summary>
        /// Empties memory only and clears isDirty, so the file on disk keeps the old history until
        /// a later Save.
        /// </summary>
        internal void Clear()
        {
			try
			{
				if (this.olderItems != null)
					this.olderItems.Clear();
				this.isDirty = false;
			}
			catch (Exception){}
        }
	}
}
