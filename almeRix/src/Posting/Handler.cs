/*
 * Publishes Outlook post items to blogs through plugins. A blog is tied to one Outlook folder by
 * store ID and entry ID, and to one plugin by display name. Items reach the two-argument
 * PostPostItem from three places: the ItemAdd handler, a per-item check of every blog folder in
 * Publish All, and the single-argument PostPostItem, which finds the matching blogs. A "Published"
 * yes/no user property on each item records success, so Publish All skips items that are already
 * out. The "Publish" button does not post anything itself: it opens a new, empty post item in the
 * chosen blog's folder.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using System.Reflection;
using almeRix.Settings;
using almeRix.Util;
using almeRix.Posting;
using Exception = System.Exception;

namespace almeRix.Posting
{
    /// <summary>
    /// Summary description for Handler.
    /// </summary>
    internal partial class Handler
    {
        #region Class-Level Variables
        /// <summary>
        /// Static, so every Handler instance shares this list and the storeIDs list below.
        /// </summary>
        private static System.Collections.ArrayList monitoredFolders = new System.Collections.ArrayList();
        private static System.Collections.ArrayList storeIDs = new System.Collections.ArrayList();
        #endregion //Class-Level Variables

        #region Constructors
        internal Handler()
        {
        }
        #endregion //Constructors

        internal void Initialize()
        {
            MonitorPublishingFolders();
        }

        internal void CleanUp()
        {
            UnMonitor();
        }

        #region .NET Event Handlers
        internal void items_ItemAdd(object o)
        {
            // Only post items are handled; any other object added to a watched folder is ignored.
            if (!(o is PostItem)) return;
            SimpleLogger.Log("Post Item added: " + ((PostItem)o).Subject, "Posting.Handler.Items_ItemAdd", SimpleLogger.LogMessageTypes.INFO);
            // With PostDraft on, new items are kept as drafts and are not posted automatically.
            if (App.Settings.Publishing.PostDraft)
            {
                return;
            }
            // Offline additions are not queued here; they stay unpublished until Publish All picks
            // them up.
            if (!almeRix.Util.Network.IsConnectedToInternet())
            {
                return;
            }
            PostItem item = null;
            try
            {
                item = (PostItem)o;
                // The check is case-insensitive because of ToUpper. For example,
                // "IPM.Post.almeRix" becomes "IPM.POST.ALMERIX", which contains "IPM.POST", so the
                // item passes. "IPM.Note" does not contain it, so it is rewritten to "IPM.POST",
                // saved, and not posted in this call.
                if (item.MessageClass.ToUpper().IndexOf("IPM.POST") == -1)
                {
                    try
                    {
                        item.MessageClass = "IPM.POST";
                        item.Save();
                    }
                    catch (Exception) { }
                    // This exit and the one in the catch release the item, because it never
                    // reaches PostPostItem.
                    Utility.ReleaseComObjects(item);
                    return;
                }
                if (item.MessageClass.ToUpper().IndexOf("IPM.POST") == -1)
                {
                    Utility.ReleaseComObjects(item);
                    return;
                }
            }
            catch (Exception)
            {
                // Any COM failure while reading or rewriting the message class drops the item
                // silently.
                Utility.ReleaseComObjects(item);
                return;
            }
            this.PostPostItem(item);
        }
        #endregion //.NET Event Handlers

        /// <summary>
        /// Looks up the blogs whose folder matches the item's parent folder, by both store ID and
        /// entry ID. For each such blog, every plugin whose display name equals the blog's
        /// UsePlugin posts the item. Each match therefore posts it once more. The folder is
        /// released in finally, but the post item stays with the caller.
        /// </summary>
        private void PostPostItem(PostItem postItem)
        {
            MAPIFolder folder = null;
            try
            {
                if (postItem != null)
                {
                    // Confirm that the item's parent is a folder
                    folder = (MAPIFolder)postItem.Parent;
                    if (folder != null)
                    {
                        // Do your thang
                        foreach (Settings.Blog b in App.Settings.Publishing.Blogs)
                        {
                            if (b.FolderStoreID == folder.StoreID && b.FolderEntryID == folder.EntryID)
                            {
                                foreach (Plugin p in Plugins.List)
                                {
                                    if (p.DisplayName == b.UsePlugin)
                                    {
                                        this.PostPostItem(postItem, b.FolderStoreID, p);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not post postitem due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                Utility.ReleaseComObjects(folder);
            }
        }

        /// <summary>
        /// Posts one item through one plugin. The fourth BlogItem argument is the UseOutlook
        /// setting. The Published flag is set to true and saved only after BlogItem returns. If the
        /// plugin throws, the item stays unpublished, the error is logged, and Publish All can try
        /// it again later. The StoreID parameter is not read here.
        /// </summary>
        private void PostPostItem(PostItem postItem, string StoreID, Plugin plugin)
        {
            try
            {
                SimpleLogger.Log("Using " + plugin.DisplayName + " to post postitem", "Publishing.Handler.PostPostItem", SimpleLogger.LogMessageTypes.INFO);
                // The body is sent as HTML whatever the item's own body format is.
                string htmlBody = MAPIUtil.HtmlBodyFromPostItem(postItem);
                if (App.Settings.Publishing.UseOutlook)
                {
                    plugin.BlogItem(postItem.Subject, "http://foo.com", htmlBody, true);
                }
                else
                {
                    plugin.BlogItem(postItem.Subject, "http://foo.com", htmlBody, false);
                }
                // If the Published user property is missing the indexer yields null, so it is
                // added before being set.
                UserProperty publishedProperty = postItem.UserProperties["Published"] ??
                    postItem.UserProperties.Add("Published", OlUserPropertyType.olYesNo, true, Missing.Value);
                publishedProperty.Value = true;
                // Saving persists the Published flag; without it the flag would be lost when the
                // item is released.
                postItem.Save();
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not post postitem due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        internal void btnPublishItem_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // Cancel() returning true aborts the click before any blog is examined.
            if (App.OutlookProcess.Cancel()) return;
            try
            {
                foreach (Settings.Blog b in App.Settings.Publishing.Blogs)
                {
                    // The button Tag carries the blog name before "@@". For example, "Publish My
                    // Blog@@x" gives "Publish My Blog", and stripping "Publish " leaves "My Blog",
                    // which is compared with Blog.Title. A Tag without "@@" makes IndexOf return
                    // -1, Substring throws, and the catch logs it.
                    String s = Ctrl.Tag.Substring(0, Ctrl.Tag.IndexOf("@@"));
                    if (b.Title == s.Replace("Publish ", ""))
                    {
                        PostItem pic = this.CreateBlogPostItem(b);
                        // Display(false) opens the inspector without blocking, so the local
                        // reference can be released right away.
                        pic.Display(false);
                        Utility.ReleaseComObjects(pic);
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not publish item due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                Utility.ReleaseComObjects(Ctrl);
            }
        }

        /// <summary>
        /// Posts every item in every blog folder that is not flagged as published. Failures are
        /// isolated at three levels: per item, per blog and for the whole run. Each one is logged,
        /// and the outer loops continue after it.
        /// </summary>
        internal void btnPublishAll_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (App.OutlookProcess.Cancel()) return;
            // Without a connection the user is told once and nothing is attempted.
            if (!almeRix.Util.Network.IsConnectedToInternet())
            {
                try
                {
                    string msg = App.GetResourceString("MsgBoxNoInternet");
                    System.Windows.Forms.MessageBox.Show(msg, almeRix.App.AppName, 
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                catch (ThreadAbortException)
                { }
                return;
            }

            try
            {
                foreach (Settings.Blog b in App.Settings.Publishing.Blogs)
                {
                    try
                    {
                        MAPIFolder folder = App.OutlookProcess.GetFeedFolderByID(b.FolderEntryID, b.FolderStoreID);
                        Items items = folder.Items;
                        PostItem post = null;
                        object theItem = null;
                        object missing = Missing.Value;
                        // Outlook Items collections are 1-based, so the loop runs from Count down
                        // to 1 inclusive.
                        for (int i = items.Count; i > 0; i--)
                        {
                            try
                            {
                                theItem = items[i];
                                try
                                {
                                    // A non-post item makes the cast throw, and the catch below
                                    // skips it, as does a post whose message class lacks
                                    // "IPM.POST".
                                    post = (PostItem)theItem;
                                    if (post.MessageClass.ToUpper().IndexOf("IPM.POST") == -1) continue;
                                }
                                catch
                                {
                                    continue;
                                }

                                // Check the published status
                                try
                                {
                                    // A missing property makes the indexer yield null, so reading
                                    // Value throws. The catch then adds the property with the
                                    // value false, which makes the item unpublished.
                                    object s = post.UserProperties["Published"].Value;

                                }
                                catch (Exception)
                                {
                                    //Add the published status
                                    try
                                    {
                                        post.UserProperties.Add("Published",
                                            OlUserPropertyType.olYesNo, true, missing).Value = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        SimpleLogger.Log("Could not add published status to postitem: " + ex.Message
                                            , ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                                    }
                                }

                                //Determine if it's been published already
                                try
                                {
                                    // Reads the flag again after any add above. An item whose flag
                                    // still cannot be read is skipped rather than risking a double
                                    // post.
                                    bool published = (bool)post.UserProperties["Published"].Value;

                                    if (published)
                                    {
                                        SimpleLogger.Log("PostItem with subject " + post.Subject +
                                            " has already been published. Continuing with the next one."
                                            , "Publishing.Handler.btnPublishAll_Click", SimpleLogger.LogMessageTypes.INFO);
                                        continue;
                                    }
                                }
                                catch (Exception)
                                {
                                    SimpleLogger.Log("Could not determine the published status of the postitem: "
                                        + post.Subject + ". Continuing with the next one."
                                        , "Publishing.Handler.btnPublishAll_Click", SimpleLogger.LogMessageTypes.INFO);
                                    continue;
                                }


                                foreach (Plugin p in Plugins.List)
                                {
                                    if (p.DisplayName == b.UsePlugin)
                                    {
                                        this.PostPostItem(post, b.FolderStoreID, p);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                SimpleLogger.Log("Could not publish post item due to: " + ex.Message
                                    , ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                            }
                        }
                        // Only the last item and post from the loop are released here. The folder
                        // and items are released only if the loop is reached without an exception.
                        Utility.ReleaseComObjects(items);
                        Utility.ReleaseComObjects(theItem);
                        Utility.ReleaseComObjects(post);
                        Utility.ReleaseComObjects(folder);
                    }
                    catch (Exception ex)
                    {
                        SimpleLogger.Log("Could not publish post item due to: " + ex.Message,
                            ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Could not publish unpublished items due to: " + ex.Message,
                    ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            finally
            {
                Utility.ReleaseComObjects(Ctrl);
            }
        }


        #region Private Methods
        /// <summary>
        /// Creates a new post item in the blog's folder, ready for the user to write. It is marked
        /// Published = false so that Publish All will pick it up. The KeepHTML setting chooses HTML
        /// or plain-text body format. The message class is set to "IPM.Post.almeRix", which still
        /// passes the "IPM.POST" checks used elsewhere. Returns the item, which the caller must
        /// release, or null on failure. The folder is released in finally, which also runs when the
        /// try block returns.
        /// </summary>
        private PostItem CreateBlogPostItem(Settings.Blog blog)
        {
            MAPIFolder folder = null;
            PostItem pic = null;
            object missing = Missing.Value;
            try
            {
                folder = App.OutlookProcess.GetFeedFolderByID(blog.FolderEntryID, blog.FolderStoreID);
                pic = (PostItem)folder.Items.Add(OlItemType.olPostItem);
                pic.UserProperties.Add("Published",OlUserPropertyType.olYesNo, true, missing).Value = false;
                if (App.Settings.Publishing.KeepHTML)
                {
                    pic.BodyFormat = OlBodyFormat.olFormatHTML;
                }
                else
                {
                    pic.BodyFormat = OlBodyFormat.olFormatPlain;
                }
                pic.MessageClass = "IPM.Post.almeRix";
                return pic;
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("COuld not create post item due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                // On failure a partly created item is released before null is returned.
                Utility.ReleaseComObjects(pic);
            }
            finally
            {
                Utility.ReleaseComObjects(folder);
            }
            return null;
        }
        #endregion //Private Methods
    }
}//End Namespace
