/*
 * SubscriptionMgr adds and removes the feeds held in App.MySubscriptions and, where needed,
 * creates or finds the Outlook folders that receive each feed's items. Both subscribe paths first
 * call GetWorkFolder. They then point the new Feed either at the shared work folder or, when
 * ItemsInSeparateFolders is set, at a per-feed folder under a category folder. After a change they
 * save the collection and write a copy to feeds_backup.xml through
 * SubscriptionSerialization.PersistSubscriptions. Unsubscribing can delete the feed folder, then
 * removes and saves the feed and deletes its .dat history file. Most failures are logged or
 * swallowed so the remaining steps still run.
 */
using System;
using System.Collections;
using System.IO;

using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// All members are static, so every instance and every caller shares the same cached Outlook
	/// reference and queues.
	/// </summary>
	internal class SubscriptionMgr
	{
		/// <summary>
		/// Refreshes the shared static outlook field; constructing an instance has no other effect.
		/// </summary>
		internal SubscriptionMgr()
		{
			initialize();
		}

		/// <summary>
		/// Shared by all threads; every access goes through Queue.Synchronized plus a lock on its
		/// SyncRoot.
		/// </summary>
		private static Queue unsubscribeQueue = new Queue();
		private static Queue errorFeeds = new Queue();
		/// <summary>
		/// Cached App.OutlookProcess, used for MakeFeedFolder and GetFeedFolder in
		/// SubscribeFeedSMART; other calls read App.OutlookProcess directly.
		/// </summary>
		private static OLProcess outlook;

		/// <summary>
		/// Adds a feed to the queue to unsubscribe from.
		/// </summary>
		internal static void AddToUnsubscribeQueue(Feed f)
		{
			initialize();
		}

		private static void initialize()
		{
			outlook = App.OutlookProcess;
		}

		/// <summary>
		/// The lock makes the Count check and the Dequeue one step, so two callers cannot both see
		/// one item and both dequeue; an empty queue yields null instead of Dequeue's
		/// InvalidOperationException.
		/// </summary>
		private static OutlookFolder removeFromUnsubscribeQueue()
		{
			// synchronize the queue
			Queue q = Queue.Synchronized(unsubscribeQueue);

			// lock the synchronized queue
			lock(q.SyncRoot) 
			{
				if(q.Count > 0)
					return (OutlookFolder)q.Dequeue();
				return null;
			}
		}

		/// <summary>
		/// Adds an OutlookFolder folder to the queue.
		/// </summary>
		internal static void AddToErrorFeedsQueue(OutlookFolder f) 
		{
			// Wraps the same static queue as removeFromErrorFeedsQueue, so enqueue and dequeue
			// contend on the same SyncRoot.
			Queue q = Queue.Synchronized(errorFeeds);
			lock(q.SyncRoot) 
			{
				q.Enqueue(f);
			}				
		}

		/// <summary>
		/// Returns folders in FIFO order, or null when nothing is queued.
		/// </summary>
		private static OutlookFolder removeFromErrorFeedsQueue()
		{
			Queue q = Queue.Synchronized(errorFeeds);
			lock(q.SyncRoot) 
			{
				if(q.Count > 0)
					return (OutlookFolder)q.Dequeue();
				return null;
			}			
		}

		/// <summary>
		/// Builds one Feed. When both folderEntryID and folderStoreID are given, it reuses that
		/// folder. Otherwise it uses a per-feed folder or the work folder, depending on
		/// ItemsInSeparateFolders. If building fails, it logs and returns without saving.
		/// </summary>
		internal static void SubscribeFeedSMART(string feedName, string feedLink, string category, string uid, string pwd, ivnFeedAuthenticationMode authMode, string folderEntryID, string folderStoreID) 
		{
			if (outlook == null) outlook = App.OutlookProcess;

			try 
			{
				// Runs before WorkFolder is read below; any exception is ignored so subscribing
				// continues.
				App.OutlookProcess.GetWorkFolder(false);
			}
			catch{}

			// add the category
			try 
			{
				// A null or empty category skips category registration entirely.
				if (category != "" && category != null) 
				{
					CategoryMgr mCatMgr = null;
					try 
					{
						// Each step has its own empty catch, so a failed Load still tries Insert;
						// if construction failed, the null manager makes Insert throw into the
						// catch below.
						mCatMgr = new CategoryMgr();
						mCatMgr.Load();
					} 
					catch{}
					try 
					{
						mCatMgr.Insert(category);
						mCatMgr.Save();
					} 
					catch{}
				}
			} 
			catch(Exception ex)
			{
				SimpleLogger.Log("Error while loading categories due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}

			// create a new name for the feed
			feedName = GetUniqueFeedName(feedName);
			Microsoft.Office.Interop.Outlook.MAPIFolder f = null;

            // feedName is already unique here: if "News" exists it became "News1", so the folder
            // and title below use the suffixed name.
            Feed feed = null;
			try 
			{
				feed = new Feed();
				// Both IDs must be present to reuse an existing folder; one alone falls through to
				// folder creation.
				if (folderEntryID != null && folderStoreID != null) 
				{
					feed.EntryID = folderEntryID;
					feed.StoreID = folderStoreID;
				} 
				else 
				{
					if(App.Settings.ItemsInSeparateFolders==true) 
					{
						try	
						{
							Microsoft.Office.Interop.Outlook.MAPIFolder CatFolder = null;
							if (category != null && category != "") {
								// Case-insensitive match against subfolders of the work folder;
								// the first match wins, and if none matches a category folder is
								// created under the work folder.
								foreach (Microsoft.Office.Interop.Outlook.MAPIFolder CatF in App.OutlookProcess.WorkFolder.Folders) 
								{
									if (CatF.Name.ToUpper() == category.ToUpper())
									{
										CatFolder = CatF;
										break;
									}
								}
								if (CatFolder == null) 
								{
									CatFolder = App.OutlookProcess.MakeFeedFolder(category, false, App.OutlookProcess.WorkFolder);
								}
							}
							// With no category, CatFolder stays null and is passed as the parent
							// as is.
							f = outlook.MakeFeedFolder(feedName, true, CatFolder);
						}
						catch 
						{
							f = null;
						}
						// If both attempts leave f null, reading f.EntryID throws into the outer
						// catch, which logs and returns, so the feed is never added.
						if(f==null)
						{
							// try harder -- create folder in workfolder that contains category name.
							f = outlook.GetFeedFolder(feedName, category);
						}
						
						feed.EntryID = f.EntryID;
						feed.StoreID = f.StoreID;
						feed.OutlookFolderName = f.Name;
					} 
					else 
					{
						// Shared mode: every feed points at the same work folder.
						feed.EntryID = App.OutlookProcess.WorkFolder.EntryID;
						feed.StoreID = App.OutlookProcess.WorkFolder.StoreID;
					}
				}

				// set all the rss channel and schedule properties
				feed.Channel.Title = feedName;
				feed.Channel.Link = feedLink;
				feed.Category = category;
				// Inverted: when OnlyDisplayDescription is true, HTML is not downloaded.
				feed.Schedule.AlwaysDownloadHTML = !App.Settings.Updating.OnlyDisplayDescription;
				// Setting the Compare mode
				feed.CompareStrict = !App.Settings.Updating.DupMatchDifference;
				feed.CheckTitle = App.Settings.Updating.DupMatchTitle;
				feed.CheckGuid = App.Settings.Updating.DupMatchLink;
				feed.CheckDescriptionChanged = App.Settings.Updating.DupMatchDescription;
				switch (authMode) 
				{
					// Credentials are stored only for a non-empty uid, but the Basic/Digest mode
					// is set either way.
					case ivnFeedAuthenticationMode.Basic :
						if(uid!=null && uid!="") 
						{
							feed.User=uid;
							feed.Pwd=pwd;
						} 
						feed.Authentication="Basic/Digest";
						break;
					case ivnFeedAuthenticationMode.Windows :
						feed.Authentication="Windows";
						break;
					// None leaves the Feed's default authentication untouched.
					case ivnFeedAuthenticationMode.None:
						break;
				}
				// add this feed to the collection
				App.MySubscriptions.AddItem(feed);
			} 
			catch(Exception ex)
			{
				// Returning here skips both saves, so nothing is persisted for a failed feed.
				SimpleLogger.Log("Error subscribing to feed " + feedName + " due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				return;
			}
			try 
			{
				// now persist my subscription list to the feeds file
				App.MySubscriptions.Save();
				// The backup is written after the main save; a failure in either is only logged,
				// and the feed stays in the in-memory collection.
				SubscriptionSerialization.PersistSubscriptions(App.MySubscriptions, App.Settings.AppFolderPath + "feeds_backup.xml");
			} 
			catch(Exception ex)
			{
				SimpleLogger.Log("An while subscribing to feed due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		

		/// <summary>
		/// Tries the bare title first, then title plus 1, 2 and so on, until GetFeedByTitle returns
		/// null. Example: with "News" and "News1" taken, the result is "News2".
		/// </summary>
		internal static string GetUniqueFeedName(string title) 
		{
			int seed = 1;
			string feedName = title;
            while (App.MySubscriptions.GetFeedByTitle(feedName) != null) 
			{
				feedName = title + seed.ToString();
				seed ++;
			}
			return feedName;			
		}

		
		/// <summary>
		/// Delegates using the feed's Key and link.
		/// </summary>
		internal static void UnSubscribeFeedSMART(Feed f, bool deleteFolder) 
		{
			UnSubscribeFeedSMART(f.Key, f.Channel.Link, deleteFolder);
		}

		internal static void UnSubscribeFeedSMART(string Key, string Link, bool deleteFolder) 
		{
			Subscriptions feeds = App.MySubscriptions;
			// The history path is built from the Key before the lookup, so the .dat delete below
			// runs even if the lookup fails.
			string toBeDeletedFeedPath = App.Settings.AppFolderPath + Utility.MakeLegalFileName(Key) + ".dat";
			Feed f = null;
            try 
            {
				// A lookup failure is only logged; the steps below still run with whatever f
				// holds.
				f = App.MySubscriptions.GetFeedByKey(Key);
			} 
			catch (Exception fdEx) 
			{
				SimpleLogger.Log("Error while unsubscribing due to: " + fdEx.Message, fdEx.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			// delete the feed folder
			if (App.Settings.ItemsInSeparateFolders) 
			{
				try 
				{
					// delete the feed folder as well
					if (deleteFolder)
					{
						Microsoft.Office.Interop.Outlook.MAPIFolder feedFolder = App.OutlookProcess.GetFeedFolderByID(f.EntryID, f.StoreID);

						if(feedFolder!=null) 
						{
							// The folder is deleted only if its name equals the feed title or the
							// recorded OutlookFolderName; otherwise it is left in place.
							if(feedFolder.Name == f.Channel.Title || feedFolder.Name==f.OutlookFolderName)
								feedFolder.Delete();
						}
						// Runs whether or not the folder was deleted; any exception in this block
						// is logged at INFO and unsubscribing continues.
						Utility.ReleaseComObjects(feedFolder);
					}
				} 
				catch (Exception e) 
				{
					SimpleLogger.Log("Could not delete feed folder "+Key+"due to: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
				}
			}
			// try and delete the feed
			try 
			{
				// Remove, save and backup run in order; the first exception skips the rest of
				// them.
				feeds.Remove(f);
				feeds.Save();
				// now persist my subscription list to the feeds file
				SubscriptionSerialization.PersistSubscriptions(App.MySubscriptions, App.Settings.AppFolderPath + "feeds_backup.xml");
			} 
			catch (Exception unsubEx) 
			{
				SimpleLogger.Log("Could not usubscribe from feed: " + Key + "with link " + Link + "\n" + unsubEx.Message, unsubEx.StackTrace, SimpleLogger.LogMessageTypes.INFO);
			}
			
			// delete the dat file
			try 
			{
				// File.Delete does not throw when the file does not exist, so a feed with no
				// history still logs success.
				File.Delete(toBeDeletedFeedPath);
				SimpleLogger.Log("Feed history erased: " + Utility.MakeLegalFileName(Key), 
					"SubscriptionMgr.UnsubscribeFeed", 
					SimpleLogger.LogMessageTypes.INFO);
			} 
			catch (Exception fileEx) 
			{
				SimpleLogger.Log("Could not erase feed history " + Key + "due to: " + fileEx.Message + "\n\nSubscription not changed.", 
					"SubscriptionMgr.UnsubscribeFeed", 
					SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Subscribes to several feeds at once, e.g. when importing feeds.
		/// </summary>
		internal static bool SubscribeMultipleFeedsSMART(System.Windows.Forms.ListViewItem [] items, string DefCategory, bool AllowDuplicates, bool AutoTitles, bool IsImport) 
		{
			// Becomes false only when a feed is skipped because no folder could be found for it.
			// Items supply the name in Text and the link in SubItems[1]. SubItems[3] to [5] hold
			// uid, password and auth mode, or on import [5] holds the category.
			bool allImported = true;
			try 
			{
				
				App.OutlookProcess.GetWorkFolder(false);
			} 
			catch{}
			Subscriptions feeds = App.MySubscriptions;

			// Read inside a try, so a settings failure means shared-folder mode.
			bool bMakeFeedFoldersScenario = false;

			CategoryMgr catMgr = null;
			try 
			{
				catMgr = new CategoryMgr();
				catMgr.Load();
			} 
			catch{}

			try 
			{
				bMakeFeedFoldersScenario = App.Settings.ItemsInSeparateFolders;
			} 
			catch 
			{
				bMakeFeedFoldersScenario = false;
			}
			try 
			{
				// An empty array skips everything, including saving, and returns true.
				if(items.Length > 0) 
				{
					//A new dictionary with the username and rss feed link is created.
					Hashtable htable = new Hashtable();
					// htable holds names assigned earlier in this batch. htableCats maps an
					// upper-cased category name to a Category with its folder IDs; it lives only
					// for this call.
					Hashtable htableCats = new Hashtable();

					Microsoft.Office.Interop.Outlook.MAPIFolder feedFolder = null;
					htable.Clear();
					
					foreach(System.Windows.Forms.ListViewItem lvi in items) 
					{
						string name = lvi.Text;

						// A link already subscribed is skipped with no folder work and no change
						// to the result.
						if(!feeds.Contains(lvi.SubItems[1].Text))		// don't allow subscribing to the same url twice
						{
							bool sameFeed = false;
							try 
							{
								// At seed 0 the bare name is tested, and a same-named feed with
								// the same link marks the item as already subscribed. Otherwise
								// suffixes 1, 2… are tried against both the subscriptions and this
								// batch. Example: "Blog" exists with another link and the batch
								// took "Blog1", so this item becomes "Blog2".
								int seed = 0;
								Feed duplicate;
								// first check if there's already a feed with the same name
								while(true)
								{
									if (seed == 0) 
									{
										duplicate = feeds.GetFeedByTitle(name);	
										if (!htable.ContainsValue(name) && duplicate == null)
											break;

										// this is OK; it's the same feed link
										if (duplicate != null && duplicate.Channel.Link == lvi.SubItems[1].Text)
										{
											sameFeed = true;
											break;
										}
										
                                        // there's another feed with this name, but it's with another link
										// modify the Feed's name
										seed ++;
									} 
									else 
									{
										duplicate = feeds.GetFeedByTitle(name + seed.ToString());
										if (!htable.ContainsValue(name + seed.ToString())&& duplicate == null) 
											break;
										seed ++;
									}
								}
								if (seed > 0)
									name = name + seed.ToString();
							}
							catch{}
							// Same title and same link: nothing to add.
							if (sameFeed)
								continue;
							// The key is the name's hash code, so Add throws on an equal hash and
							// the empty catch drops that entry.
							try 
							{
								//The username and the rss link are checked so that the same feed will not be subscribed to more than once.
								htable.Add(name.GetHashCode(), name);
							}							
							catch{}
						
							Feed feed = new Feed();
							feed.Channel.Title = name;
							feed.Channel.Link = lvi.SubItems[1].Text;
							feed.Schedule.AlwaysDownloadHTML = !App.Settings.Updating.OnlyDisplayDescription;
							// Setting the Compare mode
							feed.CompareStrict = !App.Settings.Updating.DupMatchDifference;
							feed.CheckTitle = App.Settings.Updating.DupMatchTitle;
							feed.CheckGuid = App.Settings.Updating.DupMatchLink;
							feed.CheckDescriptionChanged = App.Settings.Updating.DupMatchDescription;
							// Auth columns are read only outside import and only when index 5
							// exists.
							if (!IsImport && lvi.SubItems.Count > 5) 
							{
								ivnFeedAuthenticationMode mode = ivnFeedAuthenticationMode.None;
								string uid=lvi.SubItems[3].Text;
								string pwd=lvi.SubItems[4].Text;
								try 
								{
									// Unparsable text leaves the mode at None.
									mode = (ivnFeedAuthenticationMode )Enum.Parse(typeof(ivnFeedAuthenticationMode), lvi.SubItems[5].Text );
								}
								catch{}

								// None has no case here, so the feed keeps its defaults.
								switch (mode) 
								{
									case ivnFeedAuthenticationMode.Basic :
										if(uid!=null && uid!="")
										{
											feed.User=uid;
											feed.Pwd=pwd;
										} 
										feed.Authentication="Basic/Digest";
										break;
									case ivnFeedAuthenticationMode.Windows :
										feed.Authentication="Windows";
										break;
								}
							}
							
							Microsoft.Office.Interop.Outlook.MAPIFolder CatFolder = null;
							// On import a missing SubItems[5] throws and falls back to
							// DefCategory. An empty column with an empty DefCategory leaves
							// Category unset.
							if (IsImport) 
							{
								try 
								{
									// check if the column 'Category' exists in the csv
									if (lvi.SubItems[5].Text != "") 
									{
										feed.Category = lvi.SubItems[5].Text;
									} 
									else if (DefCategory != null && DefCategory != "") 
									{
										feed.Category = DefCategory;
									}
								} 
								catch 
								{
									feed.Category = DefCategory;
								}
							} 
							else 
							{
								if (DefCategory != null && DefCategory != "")
									feed.Category = DefCategory;
							}

							if (bMakeFeedFoldersScenario) 
							{
								// CatFolder is declared fresh for each item and still null, so the
								// lookup always runs and feed.Category.ToUpper is not evaluated
								// here.
								if (CatFolder == null || !(CatFolder.Name.ToUpper() == feed.Category.ToUpper()) )
								{
									try 
									{
										// A null Category makes ToUpper throw into the mkEx catch,
										// leaving CatFolder null. A category seen earlier in the
										// batch is reopened by its stored IDs.
										Category cat = (Category)htableCats[feed.Category.ToUpper()];
										if(cat!=null) 
										{
                                            try 
											{
												CatFolder = App.OutlookProcess.GetFeedFolderByID(cat.MapToFolderEntryID, cat.MapToFolderStoreID);
											} 
											catch 
											{
												SimpleLogger.Log( "Could not do GetFeedFolderByID for cat " + cat.Name, "SubscribtionMgr.SubscribeMultipleFeedsSmart", SimpleLogger.LogMessageTypes.WARNING);
											}				
										} 
										else 
										{
											try 
											{
												// first Check if the folder exists
												CatFolder = App.OutlookProcess.MakeFeedFolder (feed.Category, false, null);
												Category newCategory = new Category();
												newCategory.Name = feed.Category;
												newCategory.MapToFolderEntryID = CatFolder.EntryID;
												newCategory.MapToFolderStoreID = CatFolder.StoreID;
												htableCats.Add(feed.Category.ToUpper(), newCategory);
												SimpleLogger.Log("New category folder created: " + feed.Category, 
													"SubscribtionMgr.SubscribeMultipleFeedsSmart", 
													SimpleLogger.LogMessageTypes.INFO);
											} 
											catch 
											{
												SimpleLogger.Log("Could not do MakeFeedFolderByID for " + feed.Category, 
													"SubscribtionMgr.SubscribeMultipleFeedsSmart", SimpleLogger.LogMessageTypes.WARNING);
												CatFolder = App.OutlookProcess.GetFeedFolder(feed.Category, null);
												Category newCategory = new Category();
												newCategory.Name = feed.Category;
												newCategory.MapToFolderEntryID = CatFolder.EntryID;
												newCategory.MapToFolderStoreID = CatFolder.StoreID;
												htableCats.Add(feed.Category.ToUpper(), newCategory);
												SimpleLogger.Log("Folder found for category for " + feed.Category, 
													"SubscribtionMgr.SubscribeMultipleFeedsSmart", 
													SimpleLogger.LogMessageTypes.INFO);
											}
											// add the category
											try 
											{
												// Registered only when the category is first seen in
												// this batch.
												catMgr.Insert(feed.Category);
											} 
											catch{}
										}
									} 
									catch (Exception mkEx) 
									{
										CatFolder = null;
										SimpleLogger.Log("Could not find or create category folder due to:" + mkEx.Message, 
											"SubscribtionMgr.SubscribeMultipleFeedsSmart", SimpleLogger.LogMessageTypes.WARNING);
									}	
								}
							} 
							else 
							{
								try 
								{
									// Shared-folder mode: new categories map to the work folder's
									// IDs.
									Category cat = (Category)htableCats[feed.Category.ToUpper()];
									if (cat == null) 
									{
										try 
										{
											// category does not exist
											Category newCategory = new Category();
											newCategory.Name = feed.Category;
											newCategory.MapToFolderEntryID = App.OutlookProcess.WorkFolder.EntryID;
											newCategory.MapToFolderStoreID = App.OutlookProcess.WorkFolder.StoreID;
											htableCats.Add(feed.Category.ToUpper(), newCategory);
										} 
										catch (Exception mkEx) 
										{
											SimpleLogger.Log("Could create category due to:" + mkEx.Message, "SubscribtionMgr.SubscribeMultipleFeedsSmart", SimpleLogger.LogMessageTypes.WARNING);
										}
									}
									// add the category
									try 
									{
										// Runs for every feed in this mode, including repeated
										// categories.
										catMgr.Insert(feed.Category);
									} 
									catch{}

								} 
								catch(Exception mkEx) 
								{
									SimpleLogger.Log("Could create category due to:" + mkEx.Message, "SubscribtionMgr.SubscribeMultipleFeedsSmart", SimpleLogger.LogMessageTypes.WARNING);
								}
							}
							if (!bMakeFeedFoldersScenario)
							{
								feed.EntryID = App.OutlookProcess.WorkFolder.EntryID;
								feed.StoreID = App.OutlookProcess.WorkFolder.StoreID;
							} 
							else 
							{
								// try to create folder based on the feed's name
								try 
								{
									// Three attempts in order: create under CatFolder, find by
									// name within the category, find by name with no category.
									feedFolder = App.OutlookProcess.MakeFeedFolder(name, false, CatFolder);
								} 
								catch(Exception mkEx) 
								{
									feedFolder = null;
									SimpleLogger.Log("Feed folder '" + name + "' not created due to " + mkEx.Message, mkEx.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
								}

								// if creating a folder for this feed failed, try to get the folder based on name
								if (feedFolder == null) 
								{
									feedFolder = App.OutlookProcess.GetFeedFolder(name, feed.Category);
								}
								if(feedFolder == null)	// nothing worked
								{
									// search for it in the root folder
									feedFolder = App.OutlookProcess.GetFeedFolder(name, null);
								}
            
								// if all failed, cancel subscribing to the current feed
								if(feedFolder != null) 
								{
									feed.EntryID = feedFolder.EntryID.ToString();
									feed.StoreID = feedFolder.StoreID.ToString();
									feed.OutlookFolderName = feedFolder.Name;
								} 
								else 
								{
									SimpleLogger.Log("Not subscribing to '" + name + "' because we don't have a feed folder", 
										"SubscribtionMgr.SubscribeMultipleFeedsSmart", SimpleLogger.LogMessageTypes.WARNING);
									// The feed is not added, but the loop continues with the next
									// item.
									allImported = false;
									continue;	// goes to next feed where try{} is included as a safe net.
								}
							}
							// Added only in memory; persistence happens once after the loop.
							feeds.AddItem(feed);
						}
					}
					// Saved once for the whole batch, then backed up; a category save failure is
					// logged separately.
					feeds.Save();

					SubscriptionSerialization.PersistSubscriptions(App.MySubscriptions,  App.Settings.AppFolderPath + "feeds_backup.xml");
					try 
					{
						catMgr.Save();
					} 
					catch(Exception ex)
					{
						SimpleLogger.Log("Error while saving categories due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					}
				}
			} 
			catch(Exception ex)
			{
				// An exception escaping the loop stops the remaining items and skips every save;
				// the method still returns allImported as it stood.
				SimpleLogger.Log("Error while subscribing due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			return allImported;
		}
	}
}
