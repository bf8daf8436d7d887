/*
 * Builds an OPML document from subscribed feeds and saves it with Opml.SavXml. Export takes every
 * feed in a Subscriptions object, while Export2 takes the feeds named by the selected rows of a
 * ListView. Both first group one outline per feed in a Hashtable keyed by category, with
 * uncategorized feeds under "NULLCATEGORY". They then size an OpmlBody and write one top-level
 * outline per uncategorized feed, plus one category outline per named category with that
 * category's feeds nested inside it. Any failure is logged and rethrown with a localized message.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// Exports all subscriptions to an OPML file.
	/// </summary>
	internal class OpmlExporter
	{
		internal void Export(
			Subscriptions subscriptions, 
			string destPath, 
			string title, 
			string userName,
			string userEmail)
		{
			try
			{
				Opml o = new Opml();
				OpmlHead oh = new OpmlHead();
				oh.DateCreated = DateTime.Now.ToString();
				oh.OwnerEmail = userEmail;
				oh.OwnerName = userName;
				oh.Title = title;
				o.head = oh;

				CategoryMgr cm = new CategoryMgr();
				cm.Load();
				int catCount = cm.Categories.Count;
				Hashtable cats = new Hashtable();
				ArrayList feeds = new ArrayList();
				foreach (Feed f in subscriptions.Feeds)
				{
					OpmlOutline[] ol = new OpmlOutline[1];
					ol[0] = new OpmlOutline();
					if (f.Channel.Description != null)
						ol[0].description = f.Channel.Description;
					if (f.Channel.Language != null)
						ol[0].language = f.Channel.Language;
					if (f.Channel.Title != null)
						ol[0].title = f.Channel.Title;
					ol[0].type = "rss";
					// The channel's Link becomes the outline's xmlUrl, which is the only address
					// written for each feed.
					if (f.Channel.Link != null)
						ol[0].xmlUrl = f.Channel.Link;

					ArrayList catFeeds = null;
					try
					{
						// The Hashtable indexer returns null for a missing key, so catFeeds stays
						// null for the first feed of each category, and the next block creates
						// that category's list.
						if (f.Category == null || f.Category == "")
							catFeeds = (ArrayList) cats["NULLCATEGORY"];
						else
							catFeeds = (ArrayList) cats[f.Category];
					}
					catch(Exception)
					{
						SimpleLogger.Log("Cat exception", "", SimpleLogger.LogMessageTypes.INFO);
					}

					try
					{
						if (catFeeds == null)
						{
							string category = "";
							if (f.Category == null || f.Category == "")
								category = "NULLCATEGORY";
							else
								category = f.Category;

							catFeeds = new ArrayList();
							catFeeds.Add(ol[0]);
							// Hashtable.Add throws on a duplicate key, but this branch only runs
							// after the lookup above found no list for the key.
							cats.Add(category, catFeeds);
						}
						else
						{
							catFeeds.Add(ol[0]);
						}
					}
					catch
					{
						SimpleLogger.Log("Cat exception", "", SimpleLogger.LogMessageTypes.INFO);
					}
				}
			
				//Create the OPML body
				int nullCount = 0;
				
				try
				{
					// When every feed has a category, the lookup returns null and reading Count
					// throws. The empty catch leaves nullCount at 0.
					nullCount = ((ArrayList) cats["NULLCATEGORY"]).Count;
				}
				catch{}
				
				// Capacity is one slot per Hashtable key plus one per uncategorized feed. For
				// example, 2 named categories and 3 uncategorized feeds give 3 keys + 3 = 6 slots.
				// Five of them get filled (2 categories and 3 feeds), because the NULLCATEGORY key
				// itself takes no slot.
				OpmlBody ob = new OpmlBody(cats.Count + nullCount);
				o.body = ob;

				//foreach category add all outlines
				foreach (DictionaryEntry de in cats)
				{
					OpmlOutline ownerOutline = null;
					ArrayList feedCategory = (ArrayList) de.Value;
					// Uncategorized feeds become top-level outlines that copy title, description
					// and xmlUrl; the language collected above is not carried over.
					if (de.Key.ToString() == "NULLCATEGORY")
					{
						//create outlines not in a category
						for (int x = 0; x < feedCategory.Count; x++)
						{
							OpmlOutline item = (OpmlOutline) feedCategory[x];
							ownerOutline = new OpmlOutline();
							ownerOutline.title = item.title;
							ownerOutline.description = item.description;
							ownerOutline.xmlUrl = item.xmlUrl;
							ownerOutline.type = "rss";
							ob.AddOutline(ownerOutline);
						}
					}
					else
					{ 
						// The capacity computed above leaves a free slot for every named category,
						// so AddCategory returns an outline here rather than null.
						ownerOutline = ob.AddCategory(de.Key.ToString());
						// Children are sized to this category's feed count and filled by index,
						// giving one nested outline per feed.
						ownerOutline.CreateFeedOutlines(feedCategory.Count);
						for (int i = 0; i < feedCategory.Count; i++)
						{
							OpmlOutline item = (OpmlOutline) feedCategory[i];
							ownerOutline.outline[i] = new OpmlOutline();
							ownerOutline.outline[i].title = item.title;
							ownerOutline.outline[i].description = item.description;
							ownerOutline.outline[i].xmlUrl = item.xmlUrl;
							ownerOutline.outline[i].type = "rss";
						}
					}
				}

				//Create the OPML doc
				Opml.SavXml(o, destPath);
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not export OPML due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				// The original message is inserted into the localized text, but the stack trace
				// survives only in the log.
				throw new Exception(string.Format(App.GetResourceExceptionString("ErrorExportFailed"), ex.Message));
			}

		}
		
		/// <summary>
		/// Works like Export, except that the feeds come from the ListView's selected rows. Each
		/// row's second column (SubItems[1]) holds a feed title, which is resolved through
		/// App.MySubscriptions.GetFeedByTitle.
		/// </summary>
		internal void Export2(
			ListView lv,
			string destPath, 
			string title, 
			string userName,
			string userEmail)
		{
			try
			{
				Opml o = new Opml();
				OpmlHead oh = new OpmlHead();
				oh.DateCreated = DateTime.Now.ToString();
				oh.OwnerEmail = userEmail;
				oh.OwnerName = userName;
				oh.Title = title;
				o.head = oh;

				CategoryMgr cm = new CategoryMgr();
				cm.Load();
				int catCount = cm.Categories.Count;
				Hashtable cats = new Hashtable();
				ArrayList feeds = new ArrayList();
				foreach (ListViewItem l in lv.SelectedItems)
				{
					Feed f = App.MySubscriptions.GetFeedByTitle(l.SubItems[1].Text);
					
					OpmlOutline[] ol = new OpmlOutline[1];
					ol[0] = new OpmlOutline();
					if (f.Channel.Description != null)
						ol[0].description = f.Channel.Description;
					if (f.Channel.Language != null)
						ol[0].language = f.Channel.Language;
					if (f.Channel.Title != null)
						ol[0].title = f.Channel.Title;
					ol[0].type = "rss";
					if (f.Channel.Link != null)
						ol[0].xmlUrl = f.Channel.Link;

					ArrayList catFeeds = null;
					try
					{
						if (f.Category == null || f.Category == "")
							catFeeds = (ArrayList) cats["NULLCATEGORY"];
						else
							catFeeds = (ArrayList) cats[f.Category];
					}
					catch(Exception)
					{
						SimpleLogger.Log("Cat exception", "", SimpleLogger.LogMessageTypes.INFO);
					}

					// Unlike Export, a failure while grouping a feed here is swallowed without a
					// log entry.
					try
					{
						if (catFeeds == null)
						{
							string category = "";
							if (f.Category == null || f.Category == "")
								category = "NULLCATEGORY";
							else
								category = f.Category;

							catFeeds = new ArrayList();
							catFeeds.Add(ol[0]);
							cats.Add(category, catFeeds);
						}
						else
						{
							catFeeds.Add(ol[0]);
						}
					}
					catch
					{}
				}
			
				//Create the OPML body
				int nullCount = 0;
				
				try{nullCount = ((ArrayList) cats["NULLCATEGORY"]).Count;}
				catch{}
				
				// Uses the same capacity rule as Export: one slot per key plus one per
				// uncategorized feed.
				OpmlBody ob = new OpmlBody(cats.Count + nullCount);
				o.body = ob;

				//foreach category add all outlines
				foreach (DictionaryEntry de in cats)
				{
					OpmlOutline ownerOutline = null;
					ArrayList feedCategory = (ArrayList) de.Value;
					if (de.Key.ToString() == "NULLCATEGORY")
					{
						//create outlines not in a category
						for (int x = 0; x < feedCategory.Count; x++)
						{
							OpmlOutline item = (OpmlOutline) feedCategory[x];
							ownerOutline = new OpmlOutline();
							ownerOutline.title = item.title;
							ownerOutline.description = item.description;
							ownerOutline.xmlUrl = item.xmlUrl;
							ownerOutline.type = "rss";
							ob.AddOutline(ownerOutline);
						}
					}
					else
					{ 
						ownerOutline = ob.AddCategory(de.Key.ToString());
						ownerOutline.CreateFeedOutlines(feedCategory.Count);
						for (int i = 0; i < feedCategory.Count; i++)
						{
							OpmlOutline item = (OpmlOutline) feedCategory[i];
							ownerOutline.outline[i] = new OpmlOutline();
							ownerOutline.outline[i].title = item.title;
							ownerOutline.outline[i].description = item.description;
							ownerOutline.outline[i].xmlUrl = item.xmlUrl;
							ownerOutline.outline[i].type = "rss";
						}
					}
				}

				//Create the OPML doc
				Opml.SavXml(o, destPath);
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not export OPML due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				throw new Exception(string.Format(App.GetResourceExceptionString("ErrorExportFailed"), ex.Message));
			}

		}
	}
}
