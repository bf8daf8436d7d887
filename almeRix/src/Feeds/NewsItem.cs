/*
 * Holds one parsed feed entry as a mutable record of plain get/set properties over private fields,
 * and derives case-insensitive MD5 keys from its title, guid and description. Because the class
 * defines no Equals override, the duplicate check in NewsQueue.Add compares references, so two
 * separate objects with identical content are both queued.
 */
using System;
using System.Text;
using almeRix.Util;

namespace almeRix.Feeds
{
	/// <summary>
	/// This class defines news feed objects used by FeedProcessor and NewsQueue classes
	/// to store individual news items in the feeds.  Each object holds an
	/// title, link, description and a published date and time.
	/// Each feed is parsed into a Queue which contains multiple NewsItem objects.
	/// </summary>
	internal class NewsItem
	{
		/// <summary>
		/// Title, link, description and guid start as empty strings while the other strings start
		/// null, so their hash methods return null only after a setter stores null.
		/// </summary>
		private string title			= "";
		private string link				= "";
		private string description		= "";
		private string guid				= "";
		private string channel;
		private string category;
		private string source;
		private string author;
		private string body;
		private string comments;
		private string encoding;
		private bool downloadHTML		= false;
		private DateTime publicationDate;
		private string subject;
		/// <summary>
		/// Both folder identifiers stay null until a caller assigns them.
		/// </summary>
		private string folderEntryID	= null;
		private string folderStoreID    = null;
        private bool isErrorItem = false;

		public NewsItem()
		{
		}

		public string FolderEntryID
		{
			get
			{
				return this.folderEntryID;
			}
			set
			{
				this.folderEntryID = value;
			}
		}

		public string FolderStoreID
		{
			get
			{
				return this.folderStoreID;
			}
			set
			{
				this.folderStoreID = value;
			}
		}

		public string Channel
		{
			get
			{
				return this.channel;
			}
			set
			{
				this.channel = value;
			}
		}

		public string Title 
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}

		}
		
		public string Link
		{
			get
			{
				return this.link;
			}
			set
			{
				this.link = value;
			}

		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public string Category
		{
			get
			{
				return this.category;
			}
			set
			{
				this.category = value;
			}
		}

		public string Source
		{
			get
			{
				return this.source;
			}
			set
			{
				this.source = value;
			}
		}

		public DateTime PublicationDate
		{
			get
			{	
				return this.publicationDate;
			}
			set
			{
				this.publicationDate = value;
			}
		}

		public string Subject
		{
			get
			{
				return this.subject;
			}
			set
			{
				this.subject = value;
			}
		}

		public string Guid
		{
			get
			{
				return this.guid;
			}
			set
			{
				this.guid = value;
			}
		}

		public string Author
		{
			get
			{
				return this.author;
			}
			set
			{
				this.author = value;
			}
		}

		public string Body
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
			}
		}

		public string Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
			}
		}

		public string Comments
		{
			get
			{
				return this.comments;
			}
			set
			{
				this.comments = value;
			}
		}

		/// <summary>
		/// Lowercasing before hashing makes "News" and "NEWS" produce the same key; ToLower follows
		/// the calling thread's current culture. A null title yields null instead of throwing.
		/// </summary>
		public string ToHashTitle()
		{
			if (this.title == null)
			{
				return null;
			}

			return Utility.MD5Hash(this.title.ToLower());
		}

		/// <summary>
		/// Same scheme as ToHashTitle, applied to the guid.
		/// </summary>
		public string ToHashGuid()
		{
			if (this.guid == null)
				return null;

			return Utility.MD5Hash(this.guid.ToLower());
		}

		/// <summary>
		/// Same scheme applied to the description, which may be long but still hashes to a
		/// fixed-length key.
		/// </summary>
		public string ToHashDescription()
		{
			if (this.description == null)
				return null;

			return Utility.MD5Hash(this.description.ToLower());
		}

        /// <summary>
        /// Marks an item as an error entry rather than real news; it defaults to false.
        /// </summary>
        public bool IsError { get { return isErrorItem; } set { isErrorItem = value; } }

		/// <summary>
		/// Defaults to false until a caller opts in.
		/// </summary>
		public bool DownloadHTML
		{
			get
			{
				return this.downloadHTML;
			}
			set
			{
				this.downloadHTML = value;
			}
		}

	}
}
