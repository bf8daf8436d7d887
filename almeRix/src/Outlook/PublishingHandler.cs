/*
 * Publishes Outlook post items to the blogs set up in preferences, using the plugin each blog
 * names. Items reach the posting code in two ways: the ItemAdd handler for a single new item, and
 * the publish-all button, which scans every blog folder. A blog matches an item's parent folder by
 * store id and entry id, and the plugin is chosen by DisplayName equal to the blog's UsePlugin. A
 * "Published" yes/no user property records which items were already sent. The publish-item button
 * instead creates a new blank post in the chosen blog's folder and shows it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Office.Core;

using almeRix.Settings;
using almeRix.UI;
using almeRix.Util;

namespace almeRix.Outlook
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	internal partial class PublishingHandler
	{
		private static ArrayList monitoredFolders = new ArrayList();
		private static ArrayList storeIDs = new ArrayList();

		internal PublishingHandler()
		{}

		/// <summary>
		/// Initialize and CleanUp hand off to the folder-monitoring methods of this partial class,
		/// so they must be called as a pair.
		/// </summary>
		internal void Initialize()
		{
			MonitorPublishingFolders();
		}

		internal void CleanUp()
		{
			UnMonitor();
		}

		internal void items_ItemAdd(object o)
		{
			SimpleLogger.Log("Post Item added: " + ((Outlook.PostItem)o).Subject, 
							 "Posting.PublishingHandler.Items_ItemAdd", 
							 almeRix.Util.SimpleLogger.LogMessageTypes.INFO);

			// With the PostDraft preference on, or with no internet connection, new items are left
			// alone and not posted.
			if (App.Preferences.Publishing.PostDraft)
				return;

			if (!Network.IsConnectedToInternet())
				return;

			Outlook.PostItem oPostItem = null;

			try
			{
				oPostItem = (Outlook.PostItem)o;

				// The match is a case-insensitive substring test. "IPM.Post.RSS" becomes
				// "IPM.POST.RSS", contains "IPM.POST" and is posted. "IPM.Note" does not match, so
				// it is rewritten to "IPM.POST", saved and released, and it is not posted in this
				// call.
				if (oPostItem.MessageClass.ToUpper().IndexOf("IPM.POST") == -1)
				{
					try
					{
						oPostItem.MessageClass = "IPM.POST";
						oPostItem.Save();
					}
					catch(Exception e)
					{}
					Utility.ReleaseComObjects(oPostItem);
					return;
				}
			}
			catch (System.Exception e)
			{
				Utility.ReleaseComObjects(oPostItem);
				return;
			}
			PostPostItem(oPostItem);
		}

		private void PostPostItem(Outlook.PostItem postItem)
		{
			Outlook.MAPIFolder oParent = null;
			try
			{
				if (postItem != null)
				{
					// The parent folder identifies the blog. With two blogs sharing one folder, or
					// two plugins sharing a display name, the item is posted once for each
					// matching pair.
					oParent = (Outlook.MAPIFolder)postItem.Parent;

					if (oParent != null)
					{
						foreach(Preferences.Blog b in App.Preferences.Publishing.Blogs)
						{
							if (b.FolderStoreID == oParent.StoreID &&
								b.FolderEntryID == oParent.EntryID)
							{
								foreach(Plugin p in Plugins.List)
								{
									if (p.DisplayName == b.UsePlugin)
									{
										PostPostItem(postItem, b.FolderStoreID, p);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not post postitem due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				// The parent folder is released whether or not posting succeeded, and the post
				// item itself is left with the caller.
				if (oParent != null)
					Utility.ReleaseComObjects(oParent);
			}
		}

		private void PostPostItem(Outlook.PostItem postItem, string StoreID, Plugin plugin)
		{
			try
			{
				SimpleLogger.Log("Using " + plugin.DisplayName + " to post postitem", "Publishing.PublishingHandler.PostPostItem", SimpleLogger.LogMessageTypes.INFO);

				// The body is taken as HTML from the item. The only difference between the two
				// branches is the last argument, which carries the UseOutlook preference.
				string body = Util.MAPIUtil.HtmlBodyFromPostItem(postItem);

				if (App.Preferences.Publishing.UseOutlook)
					plugin.BlogItem(postItem.Subject, "http://foo.com", body, true);
				else
					plugin.BlogItem(postItem.Subject, "http://foo.com", body, false);

				// The item is marked published only after BlogItem returns without throwing. On a
				// failure the error is logged and the item stays unmarked.
				postItem.UserProperties["Published"].Value = true;
				postItem.Save();

			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not post postitem due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
		}


		internal void btnPublishItem_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			if (UI.UIHelper.Cancel())
				return;

			try
			{
				foreach(Preferences.Blog blog in App.Preferences.Publishing.Blogs)
				{
					// The blog title is taken from the button tag: the text before "@@" with
					// "Publish " removed. For example, "Publish Travel@@1" gives "Travel". A tag
					// without "@@" makes Substring throw, and the error is logged below.
					string s = Ctrl.Tag.Substring(0, Ctrl.Tag.IndexOf("@@"));

					if (blog.Title == s.Replace("Publish ", ""))
					{
						// Every blog with a matching title gets its own new post window. If
						// creation fails, CreateBlogPostItem returns null and Display throws,
						// which ends the loop through the outer catch.
						Outlook.PostItemClass o = CreateBlogPostItem(blog);
						o.Display(false);
						Utility.ReleaseComObjects(o);
					}
				}
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not publish item due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				// The clicked control is released on every path, including after an error.
				Utility.ReleaseComObjects(Ctrl);
			}
		}

		internal void btnPublishAll_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			if (UI.UIHelper.Cancel())
				return;

			// Publishing all needs a connection, so with none the user is told and nothing is
			// scanned.
			if (!Util.Network.IsConnectedToInternet())
			{
				try
				{
					string s = App.GetResourceString("MsgBoxNoInternet");

					MessageBox.Show(s, App.AppName, 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				catch (System.Threading.ThreadAbortException)
				{}

				return;
			}

			try
			{
				foreach(Preferences.Blog blog in App.Preferences.Publishing.Blogs)
				{
					try
					{
						Outlook.MAPIFolder oFolder = App.Outlook.GetFeedFolderByID(blog.FolderEntryID, blog.FolderStoreID);
						Outlook.Items oItems       = oFolder.Items;
						Outlook.PostItem oPostItem = null;
						object o                   = null;
						object missing             = System.Reflection.Missing.Value;
					
						// Outlook Items are indexed from 1, so this walks from Count down to 1.
						for (int i = oItems.Count; i > 0; i--)
						{
							try
							{
								o = oItems[i];
							
								try
								{
									// Items that are not post items, or whose class lacks
									// "IPM.POST", are skipped without being logged.
									oPostItem = (Outlook.PostItem)o;
									if (oPostItem.MessageClass.ToUpper().IndexOf("IPM.POST") == -1)
									{
										continue;
									}
								}
								catch
								{
									continue;
								}

								// Reading the user property throws
								// if the item does not have it yet.
								try 
								{
									// This read is only a probe for whether the property exists.
									// The decision to skip an item is made by the second read
									// below.
									bool published = (bool)oPostItem.UserProperties["Published"].Value;
								}
									// If the user property does not exist, create it now
								catch (System.Exception)
								{
									try 
									{
										// Create the user property
										Outlook.UserProperty oUserProperty = oPostItem.UserProperties.Add("Published",
											Outlook.OlUserPropertyType.olYesNo, 
											true, missing);
						
										// Set the user property to a default value (false)       
										oUserProperty.Value = false;
									}
									catch (System.Exception e)
									{
										SimpleLogger.Log("Could not add published status to postitem: " + e.Message, 
														 e.StackTrace, 
														 SimpleLogger.LogMessageTypes.ERROR);
									}		
								}
								// Check the published status of the item and only update 
								// the postitem if not published yet
								try 
								{
									// Get the value of the Published user property
									if ((bool)oPostItem.UserProperties["Published"].Value)
									{
										// Item has already been published
										SimpleLogger.Log("PostItem with subject " + oPostItem.Subject + " has already been published. Continuing with the next one.",
														 "Publishing.PublishingHandler.btnPublishAll_Click",
														 SimpleLogger.LogMessageTypes.INFO);
										continue;
									}
								}
								catch (System.Exception ex)
								{
									// If the status still cannot be read, for example because
									// adding it failed, the item is skipped and not posted.
									SimpleLogger.Log("Could not determine the published status of the postitem: " + oPostItem.Subject + ". Continuing with the next one.",
													 "Publishing.PublishingHandler.btnPublishAll_Click",
													 SimpleLogger.LogMessageTypes.INFO);
									continue;
								}

								foreach(Plugin p in Plugins.List)
								{
									if (p.DisplayName == blog.UsePlugin)
									{
										PostPostItem(oPostItem, blog.FolderStoreID, p);
									}
								}
							}
							catch (System.Exception ex)
							{
								SimpleLogger.Log("Could not publish post item due to: " + ex.Message, 
												 ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
							}
						}// for

						// Release the Outlook objects when done
						Utility.ReleaseComObjects(oItems);
						// The loop reuses o and oPostItem for each item, so here they hold the
						// references from the last item visited.
						Utility.ReleaseComObjects(o);
						Utility.ReleaseComObjects(oPostItem);
						Utility.ReleaseComObjects(oFolder);
					} // try blog
					catch(System.Exception e)
					{
						// A failure for one blog, such as its folder not being found, is logged
						// and the next blog is still processed.
						SimpleLogger.Log("Could not publish post item due to: " + e.Message, e.StackTrace, 
							 SimpleLogger.LogMessageTypes.ERROR);
					}
				} // foreach blog
			}
			catch(Exception e)
			{
				SimpleLogger.Log("Could not publish unpublished items due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
			}
			finally
			{
				Utility.ReleaseComObjects(Ctrl);
			}
		}

		private Outlook.PostItemClass CreateBlogPostItem(Preferences.Blog blog)
		{
			Outlook.MAPIFolder folder = null;
			Outlook.PostItemClass item = null;

			object missing = System.Reflection.Missing.Value;
			try
			{
				folder = App.Outlook.GetFeedFolderByID(blog.FolderEntryID, blog.FolderStoreID);
				// The new item is added to the blog's folder but not saved here. The caller only
				// displays it.
				item = (Outlook.PostItemClass)folder.Items.Add(Outlook.OlItemType.olPostItem);
				
				// Create the user property
				Outlook.UserProperty oUserProperty = item.UserProperties.Add("Published",
					Outlook.OlUserPropertyType.olYesNo, 
					true, missing);
						
				// Set the user property to a default value (false)       
				oUserProperty.Value = false;

				// The body format follows the KeepHTML preference: HTML when it is on, plain text
				// when it is off.
				if (App.Preferences.Publishing.KeepHTML)
					item.BodyFormat = Outlook.OlBodyFormat.olFormatHTML;
				else
					item.BodyFormat = Outlook.OlBodyFormat.olFormatPlain;

				item.MessageClass = "IPM.Post.RSS";
				return item;
			}
			catch(Exception e)
			{
				SimpleLogger.Log("COuld not create post item due to: " + e.Message, e.StackTrace, 
								 SimpleLogger.LogMessageTypes.ERROR);
				// On failure the half-built item is released and null is returned. The folder is
				// released in finally on both paths.
				Utility.ReleaseComObjects(item);
			}
			finally
			{
				if (folder != null)
				{
					Utility.ReleaseComObjects(folder);
				}
			}
			return null;
		}

	}
}
