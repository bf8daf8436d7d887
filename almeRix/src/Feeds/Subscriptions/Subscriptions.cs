using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// The subscribed feeds, stored in feeds.xml in the application folder. Readers and writers
	/// of the list lock Feeds.SyncRoot (as ArrayList.Synchronized does); GetLock and ReleaseLock
	/// hold the save lock across several steps, and SaveWithLock writes under it.
	/// </summary>
	[ComVisible(false)]
	[XmlRoot("subscriptions")]
	public class Subscriptions
	{
		[XmlArrayItem("feed", typeof(Feed))]
		[XmlArray("feeds")]
		public ArrayList Feeds = new ArrayList();

		private static Mutex mutex = new Mutex(false);

		public Subscriptions() {}

		public int Count()
		{
			return this.Feeds.Count;
		}

		public void AddItem(Feed f)
		{
			lock (this.Feeds.SyncRoot)
			{
				this.Feeds.Add(f);
			}
		}

		/// <summary>
		/// Marks the feed unsubscribed, so a worker busy with it stops, and takes it out of the list.
		/// </summary>
		public void Remove(Feed f)
		{
			if (f == null)
				return;
			f.Unsubscribed = true;
			lock (this.Feeds.SyncRoot)
			{
				this.Feeds.Remove(f);
			}
		}

		public bool Contains(string link)
		{
			return GetFeedByLink(link) != null;
		}

		public Feed GetFeedByKey(string key)
		{
			lock (this.Feeds.SyncRoot)
			{
				foreach (Feed f in this.Feeds)
					if (f.Key == key) return f;
			}
			return null;
		}

		public Feed GetFeedByTitle(string title)
		{
			lock (this.Feeds.SyncRoot)
			{
				foreach (Feed f in this.Feeds)
					if (f.Channel.Title == title) return f;
			}
			return null;
		}

		public Feed GetFeedByLink(string link)
		{
			lock (this.Feeds.SyncRoot)
			{
				foreach (Feed f in this.Feeds)
					if (f.Channel.Link == link) return f;
			}
			return null;
		}

		public Feed GetFeedByOutlookFolderName(string name)
		{
			lock (this.Feeds.SyncRoot)
			{
				foreach (Feed f in this.Feeds)
					if (f.OutlookFolderName == name) return f;
			}
			return null;
		}

		/// <summary>
		/// A new list holding the same Feed objects, to walk while the list itself may change.
		/// </summary>
		public ArrayList GetFeedsCopy()
		{
			lock (this.Feeds.SyncRoot)
			{
				return new ArrayList(this.Feeds);
			}
		}

		/// <summary>
		/// Puts the edited feed in the place of the feed with the same key.
		/// </summary>
		public void UpdateSubscription(Feed f)
		{
			lock (this.Feeds.SyncRoot)
			{
				for (int i = 0; i < this.Feeds.Count; i++)
					if (((Feed)this.Feeds[i]).Key == f.Key) this.Feeds[i] = f;
			}
		}

		/// <summary>
		/// The trial has run out: every feed is made inactive, so no feed is queued.
		/// </summary>
		public void DisableFeeds()
		{
			foreach (Feed f in GetFeedsCopy())
				f.LinkInactive = true;
		}

		/// <summary>
		/// Undoes DisableFeeds. A feed the user deactivated (status "not active") stays inactive,
		/// as when its schedule is reset in the feed window.
		/// </summary>
		public void EnableFeeds()
		{
			string notActive = App.GetResourceString("MainFeedStatusNotActive");
			foreach (Feed f in GetFeedsCopy())
				if (f.LastHTTPStatusCode != notActive) f.LinkInactive = false;
		}

		public void Save()
		{
			mutex.WaitOne();
			try
			{
				SaveWithLock();
			}
			finally
			{
				mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Writes feeds.xml; the caller holds GetLock.
		/// </summary>
		public void SaveWithLock()
		{
			lock (this.Feeds.SyncRoot)
			{
				SubscriptionSerialization.PersistSubscriptions(this, App.Settings.AppFolderPath + App.Settings.SubscribedFeedsFileName);
			}
		}

		public void GetLock()
		{
			mutex.WaitOne();
		}

		public void ReleaseLock()
		{
			try
			{
				mutex.ReleaseMutex();
			}
			catch { }
		}
	}
}
