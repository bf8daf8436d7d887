/*
 * Drives the main feed list view: it refreshes one row when a feed-updated event arrives, exports
 * subscriptions to OPML, moves selected feeds into Outlook folders, edits a feed URL, sorts
 * columns, tracks the current selection and enables or hides menu items to match it. Selection
 * state lives in the shared fields selectedFeed and feedHit. The selection handlers set
 * selectedFeed first and then call resetMenus, resetControlsDefault and updateTab, because
 * resetMenus reads selectedFeed. Rows are found by their Tag string, which holds the feed key, in
 * the update and select-by-key paths. The selection helpers and the folder move instead look feeds
 * up by the title shown in column 1.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using almeRix.Util;
using almeRix.Feeds.Subscriptions;

#endregion

namespace almeRix.UI
{
    internal partial class MainUI : System.Windows.Forms.Form
    {

	    #region Feed updates thread logic

        /// <summary>
        /// Raised on a worker thread through OLProcess.HandleFeedUpdatedEvents.
        /// </summary>
        internal void ProcessFeedUpdatedEvent(object sender, FeedUpdatedEventArgs e)
        {
            // Passes the event arguments to updateFeed unchanged; the per-row refresh that follows
            // from it is done in safeUpdateFeed below.
            this.updateFeed(e);
        }

        /// <summary>
        /// Refreshes the single row whose Tag matches args.FeedKey. Columns as used here: 0 error
        /// text, 1 title, 3 next scheduled run, 4 last checked, 6 status, 7 RSS version. numErrors
        /// counts rows with non-empty column 0 text, so the column is cleared with a decrement and
        /// refilled with an increment, and the status bar is redrawn each time. Every path inside
        /// the matching row ends in break or return, so only the first matching row is handled.
        /// </summary>
        private void safeUpdateFeed(FeedUpdatedEventArgs args)
        {
            try
            {
                if (this.lvFeeds.Items.Count > 0)
                {
                    foreach (ListViewItem i in lvFeeds.Items)
                    {
                        // A row's Tag holds the feed key, so the match is exact string equality
                        // against the key carried by the event.
                        if (i.Tag.ToString() == args.FeedKey)
                        {
                            try
                            {
                                // A row whose status reads not-active is left exactly as it is,
                                // including its error text and the error counter.
                                if (i.SubItems[6].Text == App.GetResourceString("MainFeedStatusNotActive"))
                                {
                                    return;
                                }
                                // The old error is cleared before any new one is written, so the
                                // counter goes down here and up again below only if an error is
                                // still present. Example: numErrors is 3 and the row shows an
                                // error; the feed now succeeds, so it drops to 2 and stays there.
                                // If the feed fails again it goes 3, 2, 3.
                                if (i.SubItems[0].Text != "")
                                {
                                    i.SubItems[0].Text = "";
                                    numErrors--;
                                    this.updateStatusBar(lvFeeds.Items.Count, numErrors);
                                }
                                // IsUpdating wins over Deleted. Both branches break before the
                                // Feed object is read, so title, dates and version keep their old
                                // values while the row shows the updating or folder-not-found
                                // status.
                                if (args.IsUpdating)
                                {
                                    i.ImageIndex = 12;
                                    i.SubItems[6].Text = App.GetResourceString("MainFeedUpdating");
                                    break;
                                }
                                else if (args.Deleted)
                                {
                                    i.ImageIndex = 11;
                                    i.SubItems[6].Text = App.GetResourceString("MainFeedFolderNotFound");
                                    break;
                                }
                                // The Feed is fetched again by key. If it is no longer subscribed,
                                // the row keeps its cleared error column and its other columns are
                                // left stale.
                                Feed f = App.MySubscriptions.GetFeedByKey(args.FeedKey);
                                if (f == null)
                                {
                                    return;
                                }
                                i.SubItems[1].Text = f.Channel.Title;
                                this.updateFeedIcon(i, f);
                                // Status text and error text are written only when the feed has a
                                // value. A null HTTP status keeps whatever status column 6 already
                                // showed.
                                if (f.LastHTTPStatusCode != null)
                                {
                                    i.SubItems[6].Text = f.LastHTTPStatusCode;
                                }
                                if (f.LastError!=null)
                                {
                                    // ListViewItem.Text is the same cell as SubItems[0], so this
                                    // sets the error column that the check below reads.
                                    i.Text = f.LastError;
                                }
                                // Re-counts the row as an error only when LastError actually put
                                // text into column 0, which keeps numErrors matched with the
                                // decrement above.
                                if (i.SubItems[0].Text != "")
                                {
                                    numErrors++;
                                    this.updateStatusBar(lvFeeds.Items.Count, numErrors);
                                }
                                // An empty schedule shows a blank cell, and so does a schedule
                                // time that fails to format, so one bad value does not stop the
                                // rest of the row from updating.
                                if (f.Schedule.ScheduleTime == null || f.Schedule.ScheduleTime=="")
                                {
                                    i.SubItems[3].Text = "";
                                }
                                else
                                {
                                    try
                                    {
                                        i.SubItems[3].Text = Utility.FormatSortablePrettyDateTime(f.Schedule.ScheduleTimeUTC);
                                    }
                                    catch
                                    {
                                        i.SubItems[3].Text = "";
                                    }
                                }
                                // LastChecked is held as a string and must first be parsed with
                                // ReadDateTimeUTC. Missing or unparsable values both leave the
                                // cell blank.
                                if (f.LastChecked == null || f.LastChecked == "")
                                {
                                    i.SubItems[4].Text = "";
                                }
                                else
                                {
                                    try
                                    {
                                        i.SubItems[4].Text = Utility.FormatSortablePrettyDateTime(Utility.ReadDateTimeUTC(f.LastChecked));
                                    }
                                    catch
                                    {
                                        i.SubItems[4].Text = "";
                                    }
                                }
                                if (f.RSSVersion != null)
                                {
                                    i.SubItems[7].Text = f.RSSVersion;
                                }
                                else
                                {
                                    i.SubItems[7].Text = "";
                                }
                                // When the updated feed is the one currently selected, the detail
                                // tab is redrawn so it agrees with the refreshed row.
                                if (this.selectedFeed != null)
                                {
                                    if (f.Key == this.selectedFeed.Key)
                                    {
                                        updateTab();
                                    }
                                }
                                break;

                            }
                            catch (Exception ue)
                            {
                                // A failure while filling this row is logged with the feed title,
                                // and the break that follows still ends the scan, so no later row
                                // is examined.
                                SimpleLogger.Log("Error while updating the feed '" + args.FeedTitle + "' in the feeds dialog due to:" + ue.Message, ue.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                            }
                            break;
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // thread is closing down
            }
            catch (Exception e)
            {
                // Any other error from the scan itself is logged and not rethrown, so an update
                // event never escapes this method.
                SimpleLogger.Log("Error during updating of the UI from another thread: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            catch { }
        }

	    #endregion

        #region Export methods

        /// <summary>
        /// Shows the OPML export dialog and writes either all subscriptions or only the feeds in
        /// the list view. The dialog keeps reopening while the user picks an existing file and
        /// declines to overwrite it. Example: the user picks an existing file and answers No, so
        /// the dialog shows again; answering Yes, or choosing a new file, leaves the loop with OK.
        /// Cancel leaves with Cancel and nothing is written.
        /// </summary>
        private void exportFeeds(bool SelectedFeedsOnly)
        {
            try
            {
                OPMLExport ofrm = new OPMLExport();
                // The path box starts with the application folder followed by a wildcard pattern.
                // The export itself uses ofrm.FilePath as the dialog returns it.
                ofrm.txtPath.Text = App.Settings.AppFolderPath + "*.opml";
                // The caller's choice only presets the checkbox. The export below reads the
                // checkbox after the dialog closes, so the user can change the scope.
                ofrm.chkSelectedFeeds.Checked = SelectedFeedsOnly;

                DialogResult dr;
                do
                {
                    dr = ofrm.ShowDialog();

                    // The overwrite question is asked only for OK with an existing file. Any other
                    // result, including Cancel, takes the else branch and leaves the loop.
                    if (dr == DialogResult.OK && File.Exists(ofrm.FilePath))
                    {
                        // file exists so confirm the overwrite
                        string title = String.Format(App.GetResourceString("ExportFileExists"), ofrm.FilePath);

                        DialogResult drResult =
                            (MessageBox.Show(this, title, App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                        if (drResult == DialogResult.Yes)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (true);

                if (dr == DialogResult.OK)
                {
                    OpmlExporter opmlExporter = new OpmlExporter();

                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        // An unchecked box exports the whole subscription set. A checked box hands
                        // the list view itself to Export2 together with the same path, title, user
                        // name and email.
                        if (!ofrm.chkSelectedFeeds.Checked)
                        {
                            opmlExporter.Export(App.MySubscriptions, ofrm.FilePath, ofrm.txtTitle.Text, ofrm.txtUserName.Text, ofrm.txtEmail.Text);
                        }
                        else
                        {
                            opmlExporter.Export2(this.lvFeeds, ofrm.FilePath, ofrm.txtTitle.Text, ofrm.txtUserName.Text, ofrm.txtEmail.Text);
                        }

                        // The cursor is restored before the result box on both the success and the
                        // error path, so the wait cursor never stays behind a modal message.
                        Cursor.Current = Cursors.Default;

                        string strMsg = String.Format(App.GetResourceString("MsgBoxExportSuccess"), ofrm.FilePath);

                        MessageBox.Show(strMsg, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Cursor.Current = Cursors.Default;

                        // Export errors are shown to the user here. The outer handlers below only
                        // log, and they cover failures in building or showing the dialog.
                        MessageBox.Show(this, ex.Message, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (ThreadInterruptedException oai)
            {
                SimpleLogger.Log("Aborting thread: " + oai.Message, oai.StackTrace, SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                // ResetAbort cancels the pending abort, so the calling thread goes on after this
                // method instead of ending.
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                SimpleLogger.Log("Error during export: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        #endregion

        #region Choose base folder

        /// <summary>
        /// Points the selected feeds at an Outlook folder the user picks. The steps are a warning
        /// prompt, a folder picker that repeats until the choice is valid or cancelled, and the
        /// subscriptions lock. Then come the default view change, an optional folder-mode dialog,
        /// per-feed EntryID and StoreID updates with resetFeed and UpdateSubscription, and one
        /// Save. fromButton chooses the prompt text. multipeSelection chooses generic dialog labels
        /// instead of the selected feed's category and title.
        /// </summary>
        private void chooseBaseFolder(bool multipeSelection, bool fromButton)
        {
            try
            {
                #region Displaying explorer window to user

                string sClickChoose;
                if (fromButton)
                {
                    sClickChoose = App.GetResourceString("ClickChooseOther");
                }
                else
                {
                    sClickChoose = App.GetResourceString("ClickChooseLocation");
                }
                // The resource text receives Environment.NewLine as its argument, and the click
                // prompt is appended to it before the warning box is shown.
                string title = string.Format(App.GetResourceString("MsgBoxChangeLocation"), Environment.NewLine);
                DialogResult r = System.Windows.Forms.MessageBox.Show(this, String.Format(title + sClickChoose), App.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (r == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                #endregion

                Microsoft.Office.Interop.Outlook.MAPIFolder f = null;
                // Repeats until the picker returns null (cancelled) or a folder that IsValidFolder
                // accepts. An invalid pick shows an error and opens the picker again. The form is
                // activated after each pick so focus comes back from the picker.
                while (true)
                {
                    f = App.OutlookProcess.PickFolder();
                    this.Activate();
                    this.BringToFront();

                    if ((f != null) && !App.OutlookProcess.IsValidFolder(f))
                    {
                        title = string.Format(App.GetResourceString("MsgBoxValidFolder"), Environment.NewLine);
                        System.Windows.Forms.MessageBox.Show(this, title, App.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        break;
                    }
                }

                if (f != null)
                {
                    #region Locks and set Default IVN Folder

                    // The subscriptions lock is held from here until Save; the finally below
                    // releases it on every exit, the Cancel branch included.
                    App.MySubscriptions.GetLock();
                    try
                    {

                    Cursor.Current = Cursors.WaitCursor;

                    // The default view is applied to the picked folder before the folder-mode
                    // dialog. A later Cancel in that dialog does not undo it.
                    App.OutlookProcess.SetDefaultIVNView(f);

                    #endregion

                    #region Move to the selected folder


                    // With separate-folders mode the user also chooses how to lay out folders.
                    // Otherwise the else branch below points every selected feed straight at the
                    // picked folder.
                    if (App.Settings.ItemsInSeparateFolders)
                    {
                        FolderMgmt fm = new FolderMgmt();
                        fm.SetControls(true);
                        
                        // When every subscription is selected, the base-folder option starts
                        // checked. Example: 5 subscriptions with all 5 rows selected checks it; 4
                        // of 5 leaves it unchecked.
                        if (App.MySubscriptions.Count() == lvFeeds.SelectedItems.Count)
                        {
                            fm.chkMakeBaseFolder.Checked = true;
                        }



                        // The two branches differ only in the group and feed labels. The
                        // single-feed branch reads selectedFeed, so it must be set; if it is null
                        // the exception goes to the outer catch, which logs it, and no feed is
                        // moved.
                        if (multipeSelection)
                        {
                            fm.lblMyFolder.Text = f.Name;
                            fm.lblBaseFolder.Text = f.Name;
                            fm.lblGroup.Text = App.GetResourceString("FolderMgmtGroupName");
                            fm.lblFeed.Text = App.GetResourceString("FolderMgmtFeedName");
                            fm.grpFolderMode.Text = App.GetResourceString("FolderMgmtFolderMode");
                            fm.optMyFolder.Text = App.GetResourceString("FolderMgmtSingleFolder");
                            fm.optBaseFolder1.Text = App.GetResourceString("FolderMgmtPreserve");
                            fm.lblBaseFolder2.Text = App.GetResourceString("FolderMgmtStructure");
                            fm.lblMyFolder2.Text = App.GetResourceString("FolderMgmtItems");
                        }
                        else
                        {
                            fm.lblMyFolder.Text = f.Name;
                            fm.lblBaseFolder.Text = f.Name;
                            fm.lblGroup.Text = selectedFeed.Category;
                            fm.lblFeed.Text = selectedFeed.Channel.Title;
                            fm.grpFolderMode.Text = App.GetResourceString("FolderMgmtFolderMode");
                            fm.optMyFolder.Text = App.GetResourceString("FolderMgmtSingleFolder");
                            fm.optBaseFolder1.Text = App.GetResourceString("FolderMgmtPreserve");
                            fm.lblBaseFolder2.Text = App.GetResourceString("FolderMgmtStructure");
                            fm.lblMyFolder2.Text = App.GetResourceString("FolderMgmtItems");
                        }

                        DialogResult dr = fm.ShowDialog(this);
                        // Cancelling here leaves the feeds untouched. The outer finally still
                        // restores the cursor.
                        if (dr == DialogResult.Cancel)
                        {
                            return;
                        }

                        Cursor.Current = Cursors.WaitCursor;

                        // The preserve-structure option builds a category folder and then a feed
                        // folder under the picked folder. The other option uses the picked folder
                        // itself for every feed.
                        if (fm.optBaseFolder1.Checked)
                        {
                            if (fm.chkMakeBaseFolder.Checked)
                            {
                                // move the default folder as well
                                try
                                {
                                    // Only with the base-folder box checked does the picked folder
                                    // become WorkFolder and get the default view. A failure here
                                    // is logged and the feeds are still moved.
                                    App.OutlookProcess.WorkFolder = f;
                                    App.OutlookProcess.SetDefaultIVNView(App.OutlookProcess.WorkFolder);
                                }
                                catch (Exception wfex)
                                {
                                    SimpleLogger.Log("Error setting base folder: " + wfex.Message, wfex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                                }
                            }

                            // create subfolders
                            foreach (ListViewItem lvi in lvFeeds.SelectedItems)
                            {
                                // Both are reset for each row, so a row that fails part way never
                                // reuses the previous row's feed or folder.
                                Feed curFeed = null;
                                Microsoft.Office.Interop.Outlook.MAPIFolder fFolder = null;

                                try
                                {
                                    // The feed is found by the title text in column 1, not by the
                                    // row's Tag key. A title with no subscription skips the row.
                                    curFeed = this.subscriptions.GetFeedByTitle(lvi.SubItems[1].Text);
                                    if (curFeed == null)
                                    {
                                        continue;
                                    }
                                    // does the feed has a category name
                                    if (curFeed.Category != null && curFeed.Category != "")
                                    {
                                        // Stays null unless a direct child of the picked folder
                                        // has the category's name.
                                        Microsoft.Office.Interop.Outlook.MAPIFolder cFolder = null;

                                        // does the category name already exist as a folder
                                        foreach (Microsoft.Office.Interop.Outlook.MAPIFolder cf in f.Folders)
                                        {
                                            // Names are compared after ToUpper, so the match
                                            // ignores case. Example: category "News" matches an
                                            // existing folder named "NEWS".
                                            if (cf.Name.ToUpper() == curFeed.Category.ToUpper())
                                            {
                                                cFolder = cf;
                                                break;
                                            }
                                        }
                                        // The feed folder's parent is the existing category
                                        // folder, or the picked folder when none exists yet.
                                        Microsoft.Office.Interop.Outlook.MAPIFolder pFolder = null;
                                        if (cFolder != null)
                                        {
                                            pFolder = cFolder;
                                        }
                                        else
                                        {
                                            pFolder = f;
                                        }
                                        // does rss folder already exist
                                        foreach (Microsoft.Office.Interop.Outlook.MAPIFolder cf in pFolder.Folders)
                                        {
                                            // The feed folder is looked for under that parent by
                                            // case-insensitive title. With no category folder this
                                            // searches the picked folder itself, so a feed folder
                                            // already sitting there is reused.
                                            if (cf.Name.ToUpper() == curFeed.Channel.Title.ToUpper())
                                            {
                                                fFolder = cf;
                                                break;
                                            }
                                        }
                                        // if not --> create
                                        if (fFolder == null)
                                        {
                                            // The category folder is created only when none was
                                            // found. If that fails, pFolder stays the picked
                                            // folder and the feed folder is created directly under
                                            // it.
                                            try
                                            {
                                                if (cFolder == null)
                                                {
                                                    pFolder = App.OutlookProcess.MakeFeedFolder(curFeed.Category, false, f);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                // A failed creation leaves fFolder null, so the
                                                // check below skips this feed and leaves its
                                                // location unchanged.
                                                fFolder = App.OutlookProcess.MakeFeedFolder(curFeed.Channel.Title, true, pFolder);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // does rss folder already exist
                                        foreach (Microsoft.Office.Interop.Outlook.MAPIFolder cf in f.Folders)
                                        {
                                            // Without a category the feed folder lives directly
                                            // under the picked folder, matched by title without
                                            // regard to case.
                                            if (cf.Name.ToUpper() == curFeed.Channel.Title.ToUpper())
                                            {
                                                fFolder = cf;
                                                break;
                                            }
                                        }
                                        // if not --> create
                                        if (fFolder == null)
                                        {
                                            try
                                            {
                                                fFolder = App.OutlookProcess.MakeFeedFolder(curFeed.Channel.Title, true, f);
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // Any other error while resolving folders skips only this row;
                                    // the remaining selected rows are still processed.
                                    continue;
                                }
                                
                                // The feed takes the folder's Outlook EntryID and StoreID only
                                // when a folder was found or created. It is then reset and written
                                // back to the subscriptions.
                                if (fFolder != null)
                                {
                                    curFeed.EntryID = fFolder.EntryID;
                                    curFeed.StoreID = fFolder.StoreID;
                                    this.resetFeed(curFeed, lvi);
                                    this.subscriptions.UpdateSubscription(curFeed);
                                }
                            }
                        }
                        else
                        {
                            // everything goes into a single folder
                            // do not create new folders
                            foreach (ListViewItem lvi in lvFeeds.SelectedItems)
                            {
                                // In single-folder mode every selected feed takes the picked
                                // folder's IDs, and no folders are created. A row whose title has
                                // no feed throws on the assignment, and the empty catch skips that
                                // row.
                                try
                                {                                    
                                    Feed curFeed = null;
                                                                        
                                    curFeed = this.subscriptions.GetFeedByTitle(lvi.SubItems[1].Text);
                                    curFeed.EntryID = f.EntryID;
                                    curFeed.StoreID = f.StoreID;

                                    this.resetFeed(curFeed, lvi);

                                    subscriptions.UpdateSubscription(curFeed);
                                }
                                catch { }
                            }
                        }


                    }
                    else
                    {
                        // everything goes into a single folder
                        foreach (ListViewItem lvi in lvFeeds.SelectedItems)
                        {
                            // Without separate-folders mode every selected feed points at the
                            // picked folder, with the same per-row skipping on errors.
                            try
                            {
                                Feed curFeed = null;
                                
                                curFeed = this.subscriptions.GetFeedByTitle(lvi.SubItems[1].Text);
                                curFeed.EntryID = f.EntryID;
                                curFeed.StoreID = f.StoreID;

                                this.resetFeed(curFeed, lvi);

                                this.subscriptions.UpdateSubscription(curFeed);
                            }
                            catch { }
                        }
                    }

                    // One Save covers all rows changed above and runs while the lock is still
                    // held.
                    subscriptions.Save();

                    }
                    finally
                    {
                        subscriptions.ReleaseLock();
                    }

                    // Restores the cursor after the move. The outer finally restores it again on
                    // every exit, including the Cancel returns.
                    Cursor.Current = Cursors.Default;

                    #endregion
                }

                this.Activate();
                this.BringToFront();

                // The tab is redrawn so it shows the selected feed's new location. Both Cancel
                // returns leave before this point.
                this.updateTab();

            }
            catch (ThreadInterruptedException aie)
            {
                SimpleLogger.Log("Aborting thread: " + aie.Message, aie.StackTrace, SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (Exception ee)
            {
                // The error is logged and the form is brought forward again, because the failure
                // may have happened while the Outlook picker had focus.
                SimpleLogger.Log("Could not change folder due to: " + ee.Message, ee.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                this.Activate();
                this.BringToFront();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        #endregion

        #region Other feed operations

        /// <summary>
        /// Lets the user replace the selected feed's link. The new text is stored in Channel.Link
        /// as typed, all subscriptions are saved, and the schedule is reset. With no selected feed,
        /// the null access is caught by the empty catch and nothing happens.
        /// </summary>
        private void EditFeedUrl()
        {
            try
            {
                EditUrl urlFrm = new EditUrl();
                urlFrm.lblFeedTitle.Text = selectedFeed.Channel.Title;
                urlFrm.txtNewUrl.Text = selectedFeed.Channel.Link;
                if (DialogResult.OK == urlFrm.ShowDialog(this))
                {
                    selectedFeed.Channel.Link = urlFrm.txtNewUrl.Text;
                    App.MySubscriptions.Save();
                    resetSchedule();
                }
            }
            catch (ThreadAbortException aae)
            {
                Thread.ResetAbort();
            }
            catch (Exception ee) { }
        }

        #endregion

        #region Sorting

        /// <summary>
        /// Delegate for column click
        /// </summary>
        private void lvFeeds_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // A header click passes the last order used. sortFeeds toggles it for the same column
            // and applies it unchanged to a new column.
            this.sortFeeds(e.Column, this.lastSortOrderUsed);
        }

        private void sortFeeds(int Column, SortOrder order)
        {
            try
            {
                // Example: sorted ascending on column 2. A click on column 2 switches to
                // descending. A following click on column 4 sorts column 4 descending, because
                // lastSortOrderUsed now holds descending.
                if (Column == sorter.Column)
                {
                    sorter.SwitchSortOrder();
                }
                else
                {
                    sorter.Column = Column;
                    sorter.Sorting = order;
                }
                // The column and order are recorded so the next header click, and anything else
                // that reads these fields, sees the current sort.
                this.lastColumSorted = Column;
                this.lastSortOrderUsed = sorter.Sorting;
                lvFeeds.Sort();
            }
            catch (Exception se)
            {
                try
                {
                    // A sort error is shown in a message box. Thread interruption while that box
                    // is up is logged, and an abort is swallowed.
                    MessageBox.Show(se.Message);
                }
                catch (ThreadInterruptedException it)
                {
                    SimpleLogger.Log("Aborting thread: " + it.Message, it.StackTrace, SimpleLogger.LogMessageTypes.INFO);
                }
                catch (ThreadAbortException ta)
                {
                }
            }
        }

        /// <summary>
        /// Sets the sorter to column 0 ascending without updating lastColumSorted or
        /// lastSortOrderUsed. A later click on column 0 therefore toggles to descending. Errors are
        /// ignored.
        /// </summary>
        private void sortByFeedName()
        {
            try
            {
                this.sorter.Column = 0;
                this.sorter.Sorting = SortOrder.Ascending;
                lvFeeds.Sort();
            }
            catch { }
        }

        #endregion

        #region List view event handler

        /// <summary>
        /// Clears the selection fields first, so a click on empty space leaves both null. A hit row
        /// is focused, and its feed is found by the key in its Tag.
        /// </summary>
        private void lvFeeds_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            feedHit = null;
            selectedFeed = null;
            try
            {
                feedHit = lvFeeds.GetItemAt(e.X, e.Y);
            }
            catch { }

            try
            {
                if (feedHit != null)
                {
                    feedHit.Focused = true;
                    selectedFeed = this.getSelectedFeedObject(feedHit.Tag.ToString());
                }
            }
            catch { }
        }

        private void lvFeeds_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Passes whatever MouseDown found, possibly null, so menus and tab always follow the
            // most recent click.
            handleSelectFeed(selectedFeed);
        }

        private void lvFeeds_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // The navigation keys and Space can change the selection, so the feed is read
                // again from the list. Enter opens the selected feed's link and leaves the
                // selection alone.
                switch (e.KeyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.Space:
                        handleSelectFeed();
                        break;

                    case Keys.Enter:
                        if (selectedFeed != null)
                        {
                            this.launchXMLInDefaultBrowser(selectedFeed.Channel.Link);
                        }
                        break;
                }
            }
            catch (Exception ue)
            {
                SimpleLogger.Log("An error happened while handling key up: " + ue.Message, ue.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void handleSelectFeed()
        {
            try
            {
                // Reads the first selected row. With nothing selected the index throws and the
                // empty catch ends the method, so selectedFeed keeps its earlier value and the
                // menus are not reset.
                selectedFeed = this.getSelectedFeedObject();
                feedHit = this.getSelectedFeedItem();
                handleSelectFeed(selectedFeed);
            }
            catch (ThreadAbortException tae)
            {
            }
            catch
            {
                // nobody cares
            }
        }
        
        private void handleSelectFeed(Feed f)
        {
            try
            {
                // selectedFeed must be set before resetMenus, which reads it for the
                // don't-clean-up check, and before updateTab and the image refresh.
                selectedFeed = f;
                this.resetMenus();
                this.resetControlsDefault();
                this.updateTab();
                updateRSSImageOnThread();
            }
            catch (ThreadAbortException tae)
            {
            }
            catch (Exception e)
            {
                SimpleLogger.Log("An error happened while selecting a feed: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void selectAllFeeds()
        {
            try
            {
                // Every row is marked selected. The count below is then the number of rows in the
                // list.
                foreach (ListViewItem i in lvFeeds.Items)
                {
                    i.Selected = true;
                }
                // A list with exactly one row is treated as a single selection. Any other count,
                // including an empty list, clears selectedFeed and feedHit so the menus and tab
                // show the multi-feed or empty state.
                if (lvFeeds.SelectedItems.Count == 1)
                {
                    this.handleSelectFeed();
                }
                else
                {
                    selectedFeed = null;
                    feedHit = null;
                    this.resetMenus();
                    this.resetControlsDefault();
                    this.updateTab();
                    updateRSSImageOnThread();
                }                
            }
            catch (Exception e)
            {
                SimpleLogger.Log("An error happened while selecting all feeds: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        #endregion

        #region Select feed

        /// <summary>
        /// Selects the specified feed in the main grid
        /// </summary>
        internal void SelectFeed(string OutlookFolderName, string FeedTitle, string FeedKey)
        {
            // Only one search source is used, in the order title, folder name, key. If a title is
            // given but matches no feed, the lookup throws, srcFeedKey stays null, and the folder
            // name and key are not tried, so no row is selected.
            string srcFeedKey = null;

            // search order is by title, then by outlook folder
            if (FeedTitle != null)
            {
                try
                {
                    srcFeedKey = App.MySubscriptions.GetFeedByTitle(FeedTitle).Key;
                }
                catch { }
            }
            else if (OutlookFolderName != null)
            {
                try
                {
                    srcFeedKey = App.MySubscriptions.GetFeedByOutlookFolderName(OutlookFolderName).Key;
                }
                catch { }
            }
            else if (FeedKey != null)
            {
                srcFeedKey = FeedKey;
            }

             try
            {
                // Off the UI thread the call is queued with BeginInvoke and this method returns
                // before the row is selected. On the UI thread SafeSelectFeed runs at once.
                if (this.InvokeRequired == true)
                {
                    Object[] pList = { srcFeedKey };
                    this.BeginInvoke(new selectFeedDelegate(SafeSelectFeed), pList);
                }
                else
                {
                    SafeSelectFeed(srcFeedKey);
                }
            }
            catch { }
        }

        protected internal void SafeSelectFeed(string feedKey)
        {
            try
            {
                if (this.lvFeeds.Items.Count > 0)
                {
                    foreach (ListViewItem i in lvFeeds.Items)
                    {
                        // The first row whose Tag equals the key is selected. A null or unknown
                        // key matches nothing and changes nothing.
                        if (i.Tag.ToString() == feedKey)
                        {
                            // MultiSelect is turned off while the row is selected and focused,
                            // then restored, so the list returns to allowing multiple selection.
                            lvFeeds.MultiSelect = false;
                            i.Selected = true;
                            i.Focused = true;
                            // Scrolling to the last row first and then back to the target means
                            // the list scrolls upward to reach it, which puts the target near the
                            // top of the visible area.
                            lvFeeds.EnsureVisible(lvFeeds.Items.Count - 1);
                            i.EnsureVisible();
                            lvFeeds.MultiSelect = true;
                            this.handleSelectFeed();
                            break;
                        }
                    }
                }
            }
            catch (Exception ue)
            {
                SimpleLogger.Log("An error happened while selecting a feed: " + ue.Message, ue.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        #endregion

        #region Select feed helper methods

        private Feed getSelectedFeedObject()
        {
            // Uses the first selected row's title in column 1 and throws when nothing is selected.
            // Callers wrap this in try blocks.
            return App.MySubscriptions.GetFeedByTitle(lvFeeds.SelectedItems[0].SubItems[1].Text);
        }

        private Feed getSelectedFeedObject(string key)
        {
            // Looks the feed up by key, as used with a row's Tag value.
            return App.MySubscriptions.GetFeedByKey(key);
        }

        private ListViewItem getSelectedFeedItem()
        {
            // Throws when nothing is selected, like the title-based lookup above.
            return lvFeeds.SelectedItems[0];
        }

        #endregion

        #region Controls methods
        
        /// <summary>
        /// Sets menu state in two passes. The row count controls the list-wide items. The selection
        /// count (none, one, or several) controls the per-feed items. With an empty list both the
        /// no-feeds block and the no-selection block run. Context menu items that do not apply are
        /// hidden, leaving only add-subscription and search.
        /// </summary>
        private void resetMenus()
        {
            try
            {
                // reset top menu options only things that depend on feed
                if (lvFeeds.Items.Count == 0)
                {
                    // no feeds so disable everything
                    this.mnuRefreshFeedList.Enabled = false;
                    // With no rows, refresh, unsubscribe-invalid and select-all are disabled, and
                    // every feed-specific context item and separator is hidden.
                    this.mnuUnsubscribeAllInvalidFeeds.Enabled = false;
                    this.mnuSelectAll.Enabled = false;
                    this.mnuDontCleanup.Checked = false;

                    // reset context menu options
                    this.cxmnuChangeLocation.Visible = false;
                    this.cxmnuSelectInOutlook.Visible = false;
                    this.cxmnuCopyUrl.Visible = false;
                    this.cxmnuEditUrl.Visible = false;
                    this.cxmnuDontCleanup.Visible = false;
                    this.cxmnuDontCleanup.Checked = false;
                    this.cxmnuExportOPML.Visible = false;
                    this.cxmnuFeedsCategory.Visible = false;
                    this.cxmnuResetFeed.Visible = false;
                    this.cxmnuResetFeedSchedule.Visible = false;
                    this.cxmnuUnsubscribeFeed.Visible = false;
                    this.cxmnuViewInBrowser.Visible = false;
                    this.cxmnuSeparator0.Visible = false;
                    this.cxmnuSeparator1.Visible = false;
                    this.cxmnuSeparator2.Visible = false;
                    this.cxmnuSeparator3.Visible = false;
                    this.cxmnuAddNewSubscription.Visible = true;
                    this.cxmnuSearchFeeds.Visible = true;
                
                }
                else
                {
                    // list has feeds so enable refresh
                    this.mnuRefreshFeedList.Enabled = true;
                    // Any rows at all enable the list-wide commands, whatever is selected.
                    this.mnuUnsubscribeAllInvalidFeeds.Enabled = true;
                    this.mnuSelectAll.Enabled = true;
                }

                // reset feed based 
                if (this.lvFeeds.SelectedItems.Count == 0)
                {
                    // no items so disable all
                    this.mnuCopyUrl.Enabled = false;
                    // No selection disables every per-feed top menu item and hides the same
                    // context items as the empty-list case.
                    this.mnuEditUrl.Enabled = false;
                    this.mnuDontCleanup.Enabled = false;
                    this.mnuDontCleanup.Checked = false;
                    this.mnuGroup.Enabled = false;
                    this.mnuResetFeed.Enabled = false;
                    this.mnuResetSchedule.Enabled = false;
                    this.mnuUnsubscribeFeed.Enabled = false;
                    this.mnuViewSource.Enabled = false;
                    this.mnuChangeLocation.Enabled = false;

                    //empty the context menu options
                    this.cxmnuChangeLocation.Enabled = false;
                    cxmnuChangeLocation.Visible = false;
                    this.cxmnuSelectInOutlook.Visible = false;
                    this.cxmnuCopyUrl.Visible = false;
                    this.cxmnuEditUrl.Visible = false;
                    this.cxmnuDontCleanup.Visible = false;
                    this.cxmnuDontCleanup.Checked = false;
                    this.cxmnuExportOPML.Visible = false;
                    this.cxmnuFeedsCategory.Visible = false;
                    this.cxmnuResetFeed.Visible = false;
                    this.cxmnuResetFeedSchedule.Visible = false;
                    this.cxmnuUnsubscribeFeed.Visible = false;
                    this.cxmnuViewInBrowser.Visible = false;
                    this.cxmnuSeparator0.Visible = false;
                    this.cxmnuSeparator1.Visible = false;
                    this.cxmnuSeparator2.Visible = false;
                    this.cxmnuSeparator3.Visible = false;
                    this.cxmnuAddNewSubscription.Visible = true;
                    this.cxmnuSearchFeeds.Visible = true;
                }

                // one feed
                if (this.lvFeeds.SelectedItems.Count == 1)
                {
                    // everything is available
                    this.mnuCopyUrl.Enabled = true;
                    // One selected feed enables every per-feed command in both menus.
                    // Add-subscription and search are hidden from the context menu.
                    this.mnuEditUrl.Enabled = true;
                    this.mnuDontCleanup.Enabled = true;
                    this.mnuGroup.Enabled = true;
                    this.mnuResetFeed.Enabled = true;
                    this.mnuResetSchedule.Enabled = true;
                    this.mnuUnsubscribeFeed.Enabled = true;
                    this.mnuViewSource.Enabled = true;
                    this.mnuChangeLocation.Enabled = true;

                    // enable context menu options
                    this.cxmnuChangeLocation.Enabled = true;
                    this.cxmnuChangeLocation.Visible = true;

                    this.cxmnuSelectInOutlook.Visible = true;
                    this.cxmnuCopyUrl.Visible = true;
                    this.cxmnuEditUrl.Visible = true;
                    this.cxmnuDontCleanup.Visible = true;
                    this.cxmnuExportOPML.Visible = true;
                    this.cxmnuFeedsCategory.Visible = true;
                    this.cxmnuResetFeed.Visible = true;
                    this.cxmnuResetFeedSchedule.Visible = true;
                    this.cxmnuUnsubscribeFeed.Visible = true;
                    this.cxmnuViewInBrowser.Visible = true;
                    this.cxmnuSeparator0.Visible = true;
                    this.cxmnuSeparator1.Visible = true;
                    this.cxmnuSeparator2.Visible = true;
                    this.cxmnuSeparator3.Visible = true;

                    this.cxmnuSelectInOutlook.Enabled = true;
                    this.cxmnuCopyUrl.Enabled = true;
                    this.cxmnuEditUrl.Enabled = true;
                    this.cxmnuDontCleanup.Enabled = true;
                    this.cxmnuExportOPML.Enabled = true;
                    this.cxmnuFeedsCategory.Enabled = true;
                    this.cxmnuResetFeed.Enabled = true;
                    this.cxmnuResetFeedSchedule.Enabled = true;
                    this.cxmnuUnsubscribeFeed.Enabled = true;
                    this.cxmnuViewInBrowser.Enabled = true;

                    // context menu properties change
                    this.cxmnuAddNewSubscription.Visible = false;
                    this.cxmnuSearchFeeds.Visible = false;
                    // The check mark follows the feed's DontCleanupItems flag. A null
                    // selectedFeed, for example after a failed lookup, shows it unchecked.
                    if (selectedFeed != null && selectedFeed.DontCleanupItems)
                    {
                        cxmnuDontCleanup.Checked = true;
                    }
                    else
                    {
                        cxmnuDontCleanup.Checked = false;
                    }
                }

                // multiple feeds 
                else if (this.lvFeeds.SelectedItems.Count > 1)
                {
                    // some things are disabled
                    this.mnuCopyUrl.Enabled = false;
                    // With several feeds, copy URL, edit URL, don't-clean-up and view source are
                    // disabled. Grouping, reset, schedule reset, unsubscribe and change location
                    // stay enabled.
                    this.mnuEditUrl.Enabled = false;
                    this.mnuDontCleanup.Enabled = false;
                    this.mnuDontCleanup.Checked = false;
                    this.mnuGroup.Enabled = true;
                    this.mnuResetFeed.Enabled = true;
                    this.mnuResetSchedule.Enabled = true;
                    this.mnuUnsubscribeFeed.Enabled = true;
                    this.mnuViewSource.Enabled = false;
                    this.mnuChangeLocation.Enabled = true;

                    // enable context menu options
                    this.cxmnuChangeLocation.Enabled = true;
                    this.cxmnuChangeLocation.Visible = true;

                    // The context items stay visible for several feeds, so the menu keeps its
                    // layout. The single-feed actions are disabled instead of hidden.
                    this.cxmnuSelectInOutlook.Visible = true;
                    this.cxmnuCopyUrl.Visible = true;
                    this.cxmnuEditUrl.Visible = true;
                    this.cxmnuDontCleanup.Visible = true;
                    this.cxmnuExportOPML.Visible = true;
                    this.cxmnuFeedsCategory.Visible = true;
                    this.cxmnuResetFeed.Visible = true;
                    this.cxmnuResetFeedSchedule.Visible = true;
                    this.cxmnuUnsubscribeFeed.Visible = true;
                    this.cxmnuViewInBrowser.Visible = true;
                    this.cxmnuSeparator0.Visible = true;
                    this.cxmnuSeparator1.Visible = true;
                    this.cxmnuSeparator2.Visible = true;
                    this.cxmnuSeparator3.Visible = true;

                    // Select-in-Outlook, copy URL, edit URL, don't-clean-up and view-in-browser
                    // act on one feed, so they are disabled. Export, category, reset, schedule
                    // reset and unsubscribe stay enabled.
                    this.cxmnuSelectInOutlook.Enabled = false;
                    this.cxmnuCopyUrl.Enabled = false;
                    this.cxmnuEditUrl.Enabled = false;
                    this.cxmnuDontCleanup.Enabled = false;
                    this.cxmnuDontCleanup.Checked = false;
                    this.cxmnuExportOPML.Enabled = true;
                    this.cxmnuFeedsCategory.Enabled = true;
                    this.cxmnuResetFeed.Enabled = true;
                    this.cxmnuResetFeedSchedule.Enabled = true;
                    this.cxmnuUnsubscribeFeed.Enabled = true;
                    this.cxmnuViewInBrowser.Enabled = false;

                    // change context menu properties change
                    this.cxmnuAddNewSubscription.Visible = false;
                    this.cxmnuSearchFeeds.Visible = false;
                }
            }
            catch (Exception ee)
            {
                // A failure part way through is logged and leaves the menus in whatever mix of
                // states was reached.
                SimpleLogger.Log("An error happened while resetting menus: " + ee.Message, ee.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }


        #endregion

    }
}
