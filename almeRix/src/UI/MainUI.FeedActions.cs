/*
 * Changes, subscribes, unsubscribes and resets the feeds shown in the main window's feed list, and
 * loads the selected feed's logo. Most actions walk lvFeeds.SelectedItems, find each Feed by the
 * title in sub-item 1, change it, and save once, holding the subscription lock from the first
 * change until that save and releasing it in a finally block. Several actions first call
 * DisplayCorpDialog when App.bork is set or App.Frogger is 25 or more. The logo is fetched on a
 * background thread that reaches controls only through Invoke and BeginInvoke, and updateFeed
 * posts feed-update callbacks to the window thread the same way. Failures are logged through
 * SimpleLogger or swallowed, so none of these actions ends the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using almeRix;
using almeRix.Feeds.Subscriptions;
using almeRix.Net;
using almeRix.Util;

using ivnews = almeRix.Util;

namespace almeRix.UI
{
    internal partial class MainUI : Form
    {
        #region I realy hate the fact we need this here...

        /// <summary>
        /// Applies the description check box to every selected feed. In the indeterminate state no
        /// feed's own CheckDescriptionChanged value is changed, but the rule that keeps at least
        /// one comparison flag on still runs for each feed.
        /// </summary>
        private void chkDescriptionChanged_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lvFeeds.BeginUpdate();
                // The subscription lock is held from the first change until the save, so no other
                // thread sees or saves a half-updated set of selected feeds. On any exception the
                // lock is released and the list leaves BeginUpdate before the catch logs it.
                App.MySubscriptions.GetLock();
                try
                {
                almeRix.Feeds.Subscriptions.Feed f;
                foreach (ListViewItem it in lvFeeds.SelectedItems)
                {
                    // The feed is looked up by the title text in sub-item 1, so the row's title
                    // must match a stored subscription title.
                    f = App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text);
                    if (chkDescriptionChanged.CheckState != CheckState.Indeterminate)
                    {
                        f.CheckDescriptionChanged = chkDescriptionChanged.Checked;
                    }
                    // No feed may end with all three of CheckDescriptionChanged, CheckTitle and
                    // CheckGuid off. For example, unticking the description box on a feed whose
                    // title and GUID checks are already off turns CheckTitle back on.
                    if (!(f.CheckDescriptionChanged || f.CheckTitle || f.CheckGuid))
                    {
                        f.CheckTitle = true;
                    }
                }
                // One save after the loop, while the lock taken above is still held, writes all
                // selected feeds together.
                App.MySubscriptions.SaveWithLock();
                }
                finally
                {
                    App.MySubscriptions.ReleaseLock();
                    lvFeeds.EndUpdate();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("An error happened updating the download HTML state for selected feeds: " + ex.Message, ex.StackTrace,
                    ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Same flow as the description handler, but the link box drives CheckGuid, and the same
        /// at-least-one-flag rule is applied to each feed afterwards.
        /// </summary>
        private void chkLinkChanged_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lvFeeds.BeginUpdate();
                App.MySubscriptions.GetLock();
                try
                {
                almeRix.Feeds.Subscriptions.Feed f;
                foreach (ListViewItem it in lvFeeds.SelectedItems)
                {
                    f = App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text);
                    if (chkLinkChanged.CheckState != CheckState.Indeterminate)
                    {
                        f.CheckGuid = chkLinkChanged.Checked;
                    }
                    if (!(f.CheckDescriptionChanged || f.CheckTitle || f.CheckGuid))
                    {
                        f.CheckTitle = true;
                    }
                }
                App.MySubscriptions.SaveWithLock();
                }
                finally
                {
                    App.MySubscriptions.ReleaseLock();
                    lvFeeds.EndUpdate();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("An error happened updating the Ignore GUID state for selected feeds: " + ex.Message, ex.StackTrace,
                    ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Same flow again for CheckTitle. If a feed's other two flags are off, unticking the title
        /// box sets CheckTitle straight back on through the rule below, so this box can never turn
        /// off a feed's last flag.
        /// </summary>
        private void chkTitleChanged_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lvFeeds.BeginUpdate();
                App.MySubscriptions.GetLock();
                try
                {
                almeRix.Feeds.Subscriptions.Feed f;
                foreach (ListViewItem it in lvFeeds.SelectedItems)
                {
                    f = App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text);
                    if (chkTitleChanged.CheckState != CheckState.Indeterminate)
                    {
                        f.CheckTitle = chkTitleChanged.Checked;
                    }
                    if (!(f.CheckDescriptionChanged || f.CheckTitle || f.CheckGuid))
                    {
                        f.CheckTitle = true;
                    }
                }
                App.MySubscriptions.SaveWithLock();
                }
                finally
                {
                    App.MySubscriptions.ReleaseLock();
                    lvFeeds.EndUpdate();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("An error happened updating the Ignore GUID state for selected feeds: " + ex.Message, ex.StackTrace,
                    ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Both option handlers pass optStrict.Checked rather than their own state, so the stored
        /// value is whatever optStrict shows at click time.
        /// </summary>
        private void optStrict_Click(object sender, EventArgs e)
        {
            this.setStrict(optStrict.Checked);
        }

        private void optRelaxed_Click(object sender, EventArgs e)
        {
            this.setStrict(optStrict.Checked);
        }

        /// <summary>
        /// Writes CompareStrict to each selected feed under the subscription lock and saves once.
        /// Unlike the check-box handlers, it touches no other flag.
        /// </summary>
        private void setStrict(bool value)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lvFeeds.BeginUpdate();
                App.MySubscriptions.GetLock();
                try
                {
                almeRix.Feeds.Subscriptions.Feed f;
                foreach (ListViewItem it in lvFeeds.SelectedItems)
                {
                    f = App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text);
                    f.CompareStrict = value;
                }
                App.MySubscriptions.SaveWithLock();
                }
                finally
                {
                    App.MySubscriptions.ReleaseLock();
                    lvFeeds.EndUpdate();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("An error happened updating the Ignore GUID state for selected feeds: " + ex.Message, ex.StackTrace,
                    ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }


        /// <summary>
        /// The custom schedule is enabled exactly when this option is not checked.
        /// updateUseCustomSchedule runs before applyCustomSchedule, and any exception from either
        /// is discarded.
        /// </summary>
        private void optUseIVNSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                bool customScheduleEnabled = !(optUseIVNSchedule.Checked);
                this.updateUseCustomSchedule(customScheduleEnabled);
                this.applyCustomSchedule();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of the handler above, reading the custom-schedule option's own state.
        /// </summary>
        private void optUseCustomSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                bool customScheduleEnabled = (optUseCustomSchedule.Checked);
                this.updateUseCustomSchedule(customScheduleEnabled);
                this.applyCustomSchedule();
            }
            catch
            {
            }
        }

        #endregion




        /// <summary>
        /// Opens a web link with the shell's open verb. Only absolute http or https addresses get
        /// through. A relative path, a file: URI or a mailto: link is logged and ignored, so no
        /// other kind of target is handed to the shell.
        /// </summary>
        private void launchXMLInDefaultBrowser(string url)
        {
            try
            {
                Uri linkUri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out linkUri) ||
                    (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
                {
                    ivnews.SimpleLogger.Log("Couldn't launch because the link is not a web address: " + url, "", ivnews.SimpleLogger.LogMessageTypes.ERROR);
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                ProcessStartInfo processStartupInfo = new ProcessStartInfo();
                // AbsoluteUri is the form parsed by Uri, not the raw input string.
                processStartupInfo.FileName = linkUri.AbsoluteUri;
                processStartupInfo.Verb="open";
                Process procCall = new Process();
                procCall.StartInfo = processStartupInfo;
                procCall.Start();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                // The cursor is restored here as well, because Start can throw after the wait
                // cursor has been set.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ivnews.SimpleLogger.Log("Couldn't launch because: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Asks for confirmation, wording it differently when items are kept in separate folders.
        /// It then asks once whether storage folders should be deleted and unsubscribes each
        /// selected feed by its Tag and the text of sub-item 2. After a single save, the list is
        /// reloaded.
        /// </summary>
        private void unsubscribeSelectedFeeds()
        {
            try
            {
                // We need a message box last time...
                DialogResult returnResult = DialogResult.No;
                if (App.Settings.ItemsInSeparateFolders)
                    returnResult = MessageBox.Show(this, App.GetResourceString("MsgBoxConfirmUnsubscribeDelete"), App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                else
                    returnResult = MessageBox.Show(this, App.GetResourceString("MsgBoxConfirmUnsubscribe"), App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // A YesNo box returns only Yes or No, so anything but No goes on.
                if (returnResult == DialogResult.No)
                    return;

                // This one answer is passed to every UnSubscribeFeedSMART call below, so a single
                // choice covers all selected feeds.
                bool deleteFolder = canDeleteFolder();

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (ListViewItem it in lvFeeds.SelectedItems)
                    {
                        almeRix.Feeds.Subscriptions.SubscriptionMgr.UnSubscribeFeedSMART(it.Tag.ToString(), it.SubItems[2].Text, deleteFolder);
                    }
                    App.MySubscriptions.Save();

                    // The list is rebuilt after the save so removed feeds no longer appear in it.
                    this.loadFeeds();
                    Cursor.Current = Cursors.Default;
                }
                catch (ThreadInterruptedException ex)
                {
                    ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
                }
                catch (System.Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    ivnews.SimpleLogger.Log("Couldn't unsubscribe to selected feeds due to: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
                }
            }
            catch (ThreadInterruptedException ex)
            {
                ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                // Do nothing
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes. The box is shown without an owner window,
        /// unlike the confirmation that comes before it.
        /// </summary>
        private static bool canDeleteFolder()
        {
            // Show message box and ask if wants to delete all folders...
            if (DialogResult.Yes == MessageBox.Show(App.GetResourceString("MsgBoxConfirmDeleteStorageLocations"), App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return true;

            return false;
        }

        /// <summary>
        /// The logo is downloaded on a separate thread so the 20 second request timeout does not
        /// block the window. Every control read or change from that thread goes through Invoke or
        /// BeginInvoke.
        /// </summary>
        private void updateRSSImageOnThread()
        {
            // Each call starts a fresh thread running updateRSSImage, and that thread ends when
            // the method returns.
            System.Threading.Thread workerThread = new System.Threading.Thread(new ThreadStart(updateRSSImage));
            workerThread.Priority = ThreadPriority.Normal;
            // It waits on the window's thread through Invoke, so it must not keep the process
            // alive once that thread has stopped.
            workerThread.IsBackground = true;
            workerThread.Start();
        }

        /// <summary>
        /// Works in two phases. The first hides the logo and returns when there is no internet, no
        /// selected feed, or more than one selected row. The second downloads the channel image and
        /// posts it to updateImage. Every failure path calls resetRSSImage, which posts resetImage
        /// to the window thread, so this thread never touches the logo controls directly.
        /// </summary>
        private void updateRSSImage()
        {
            try
            {
                // This runs on the worker thread, so the controls are read and changed through
                // Invoke on the window's thread.
                this.Invoke(new MethodInvoker(this.updateStatusBar));
                // Is internet available
                if (!Network.IsConnectedToInternet())
                {
                    resetRSSImage();
                    return;
                }
                else
                {
                    // We got internet reset image sizes.
                    this.Invoke(new MethodInvoker(delegate { FeedOverviewImage.Height = 1; FeedOverviewImage.Width = 1; }));
                }

                int selectedCount = 0;
                // The count is read into a captured local through Invoke, because the list belongs
                // to the window thread. Invoke waits until the delegate has run, so selectedCount
                // is set before the test below.
                this.Invoke(new MethodInvoker(delegate { selectedCount = lvFeeds.SelectedItems.Count; }));
                if ((selectedFeed == null) || (selectedCount > 1))
                {
                    // Chehck if there is no selected feed or
                    // If there is more than one feed selected...
                    resetRSSImage();
                    return;
                }
            }
            catch
            {
                // Do nothing, this is only if multithreading craps out.
            }

            // Also reached when the first block threw, because its catch falls through to here.
            try
            {
                // A null or empty image URL means the feed has no logo, and the placeholder icon
                // is shown instead.
                if ((selectedFeed != null) &&
                    (!(selectedFeed.Channel.Image.Url == null)) &&
                    (!(selectedFeed.Channel.Image.Url == "")))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    WebClient webClient = new WebClient();
                    Image img = null;

                    WebRequest reqFile;

                    try
                    {
                        reqFile = System.Net.WebRequest.Create(selectedFeed.Channel.Image.Url);
                        // The timeout is in milliseconds, so 20000 gives GetResponse 20 seconds.
                        reqFile.Timeout = 20000;
                        reqFile.Proxy = Getter.SetProxyServer();

                        // The logo is copied out of the response, so the response can be closed
                        // and its connection given back.
                        using (WebResponse resFile = reqFile.GetResponse())
                        {
                            // The MemoryStream is not disposed, because Image.FromStream needs its
                            // stream to stay open for the whole lifetime of the Image.
                            MemoryStream logo = new MemoryStream();
                            resFile.GetResponseStream().CopyTo(logo);
                            img = Image.FromStream(logo);
                        }
                    }
                    catch (WebException)
                    {
                        resetRSSImage();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // A completed download marks the connection as recently alive.
                    App.ConnectionAlive = ivnConnectionState.Recent;
                    Cursor.Current = Cursors.Default;
                    updateImageHandler handler = new updateImageHandler(updateImage);
                    // BeginInvoke posts updateImage to the window thread without waiting, so this
                    // worker can finish at once.
                    BeginInvoke(handler, new object[] { img });
                }
                else
                {
                    resetRSSImage();
                }
            }
            catch (System.Exception ex)
            {
                // On any other failure, the activity state is refreshed and the logo hidden, and
                // the error is logged only at INFO level.
                Cursor.Current = Cursors.Default;
                UpdateActivityState(null, App.ActivityState);
                resetRSSImage();
                almeRix.Util.SimpleLogger.Log("Get RSS Image failed: " + ex.Message, ex.StackTrace, almeRix.Util.SimpleLogger.LogMessageTypes.INFO);
            }
        }

        /// <summary>
        /// Fits the logo into a 100 by 100 box, keeps its aspect ratio and centres it on y = 50,
        /// then shows it in place of picFeedIcon. For example, a 60 by 120 image gives scale 0.5,
        /// width 50, height 100 and top 0.
        /// </summary>
        private void updateImage(Image img)
        {
            UpdateActivityState(null, App.ActivityState);
            // Square images take the else branch and come out at 100 by 100.
            if (img.Height > img.Width)
            {
                double scale = (img.Width) / (double)(img.Height);
                FeedOverviewImage.Width = Convert.ToInt32(100 * scale);
                FeedOverviewImage.Height = 100;
            }
            else
            {
                // For example, a 200 by 50 image gives scale 0.25, so the height is 25 and the
                // width 100.
                double scale = (img.Height) / (double)(img.Width);
                FeedOverviewImage.Height = Convert.ToInt32(100 * scale);
                FeedOverviewImage.Width = 100;
            }
            // Integer division rounds half the height down: a height of 25 gives 50 - 12 = 38.
            FeedOverviewImage.Top = 50 - (FeedOverviewImage.Height / 2);
            FeedOverviewImage.Image = img;
            FeedOverviewImage.Visible = true;
            picFeedIcon.Visible = false;
            lblImageBackgrounds.BackColor = Color.White;
        }

        /// <summary>
        /// Can be called from any thread, because it only posts resetImage with BeginInvoke.
        /// Exceptions from BeginInvoke, such as when the window handle no longer exists, are
        /// swallowed.
        /// </summary>
        private void resetRSSImage()
        {
            try
            {
                resetImageHandler handler = new resetImageHandler(resetImage);
                BeginInvoke(handler);
            }
            catch (ThreadAbortException)
            {
                // Do nothing..
            }
            catch (System.Exception)
            {
                // Do nothing...
            }
        }

        /// <summary>
        /// The reverse of updateImage: the placeholder icon is shown and the logo cleared and
        /// hidden. It must run on the window thread.
        /// </summary>
        private void resetImage()
        {
            try
            {
                lblImageBackgrounds.BackColor = Color.White;
                picFeedIcon.Visible = true;
                // Refresh repaints the background label at once instead of waiting for the next
                // paint.
                lblImageBackgrounds.Refresh();
                FeedOverviewImage.Image = null;
                FeedOverviewImage.Visible = false;
            }
            catch
            {
                // Do nothing, not real harm done
            }
        }

        /// <summary>
        /// For each selected feed, clears the schedule fields and LinkInvalid, and also
        /// LinkInactive unless the last status text is the not-active resource string. It then
        /// updates the subscription and blanks sub-item 3 of the row. Each feed has its own try, so
        /// a failing feed is skipped while the rest are still reset before the single save.
        /// </summary>
        private void resetSchedule()
        {
            try
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    lvFeeds.BeginUpdate();
                    App.MySubscriptions.GetLock();
                    try
                    {
                    almeRix.Feeds.Subscriptions.Feed f;
                    foreach (ListViewItem it in lvFeeds.SelectedItems)
                    {
                        try
                        {
                            f = App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text);

                            f.Schedule.ScheduleTime = "";
                            f.Schedule.ScheduleIntervalSeconds = App.Settings.Updating.ScheduleInterval;
                            f.Schedule.ScheduleSkipHours = "";
                            f.Schedule.ScheduleLimitCounter = "";
                            f.Schedule.ScheduleIntervalSeconds = 0;
                            // Feeds whose last status equals the not-active text keep LinkInactive
                            // set.
                            if (f.LastHTTPStatusCode != App.GetResourceString("MainFeedStatusNotActive"))
                            {
                                f.LinkInactive = false;
                            }
                            f.LinkInvalid = false;
                            subscriptions.UpdateSubscription(f);

                            it.SubItems[3].Text = "";
                        }
                        catch { }
                    }
                    App.MySubscriptions.SaveWithLock();
                    }
                    finally
                    {
                        App.MySubscriptions.ReleaseLock();
                    }
                    lvFeeds.EndUpdate();
                    Cursor.Current = Cursors.Default;

                }
                catch (System.Exception ex)
                {
                    ivnews.SimpleLogger.Log("Error resetting schedule due to: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
                }
            }
            finally
            {
                // The outer finally ends the list update and restores the cursor even when the
                // inner catch has logged an error.
                lvFeeds.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Failures from DisplayCorpDialog are only logged, so the subscribe dialog still opens
        /// afterwards. The shared AddFeeds instance is shown modally. On OK, the feeds are reloaded
        /// and the tab updated, and DestroyInstance is called after the dialog closes whatever its
        /// result.
        /// </summary>
        private void subscribeToFeed()
        {
            try
            {
                // check if the standard is still ok
                if (App.bork || App.Frogger >= 25)
                {
                    // Show corp message dialog
                    almeRix.Util.Activation.DisplayCorpDialog(false, false);
                }
            }
            catch (System.Exception ex)
            {
                almeRix.Util.SimpleLogger.Log("Error displaying corp dialog: " + ex.Message, ex.StackTrace,
                    almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }

            try
            {
                AddFeeds m_subscribeForm = AddFeeds.Instance;

                // The early return skips DestroyInstance, so the dialog that is already open keeps
                // its instance.
                if (m_subscribeForm.Modal)
                {
                    // m_subscribeForm is already showing, bring it to the top
                    m_subscribeForm.Show();
                    m_subscribeForm.BringToFront();
                    m_subscribeForm.Activate();
                    return;
                }


                DialogResult ret = m_subscribeForm.ShowDialog(this);

                if (ret == DialogResult.OK)
                {
                    this.loadFeeds();
                    this.updateTab();
                }
                AddFeeds.DestroyInstance();
            }
            catch (ThreadInterruptedException ex)
            {
                ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                // ResetAbort cancels the abort so the method can finish. The instance is destroyed
                // here because the normal path's DestroyInstance was skipped.
                Thread.ResetAbort();
                AddFeeds.DestroyInstance();
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("Error showing Add Feeds dialog due to: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Remembers the row when exactly one is selected, then asks for confirmation. It deletes
        /// each selected feed's .dat file, resets every selected feed with resetFeed under the
        /// subscription lock and saves once. Finally it reselects the remembered row and updates
        /// the tab.
        /// </summary>
        private void resetSelectedFeeds()
        {
            try
            {

                #region Reset Current Selected Feed
                string appFolderPath = App.Settings.AppFolderPath;

                ListViewItem selectedItem = null;
                if (lvFeeds.SelectedItems.Count == 1)
                {
                    selectedItem = lvFeeds.SelectedItems[0];
                }

                string confirm = App.GetResourceString("MainResetFeedConfirm");
                DialogResult res = MessageBox.Show(this, confirm, App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (res == DialogResult.Yes)
                {

                    // Reset Ratings first...
                    foreach (ListViewItem it in lvFeeds.SelectedItems)
                    {
                        try
                        {
                            // The path is joined by plain string concatenation of AppFolderPath,
                            // the legal form of the Tag and ".dat", not with Path.Combine. A
                            // failure on one file is ignored and the loop goes on.
                            if (File.Exists(appFolderPath + Utility.MakeLegalFileName(it.Tag.ToString()) + ".dat"))
                                File.Delete(appFolderPath + Utility.MakeLegalFileName(it.Tag.ToString()) + ".dat");
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }

                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        lvFeeds.BeginUpdate();
                        subscriptions.GetLock();
                        try
                        {
                        almeRix.Feeds.Subscriptions.Feed f;
                        foreach (ListViewItem it in lvFeeds.SelectedItems)
                        {
                            try
                            {
                                f = App.MySubscriptions.GetFeedByTitle(it.SubItems[1].Text);
                                // A feed whose lookup or reset throws is skipped, and the
                                // remaining feeds are still reset.
                                this.resetFeed(f, it);
                            }
                            catch {/*Nothing todo.. if it fails!*/}
                        }
                        subscriptions.SaveWithLock();
                        }
                        finally
                        {
                            subscriptions.ReleaseLock();
                            lvFeeds.EndUpdate();
                        }
                        // With several rows selected, nothing was remembered above, so no row is
                        // reselected.
                        if (selectedItem != null)
                        {
                            // Select last selected item again
                            selectedItem.Selected = true;
                        }
                        updateTab();
                        Cursor.Current = Cursors.Default;
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
                #endregion
            }
            catch (ThreadInterruptedException ex)
            {
                ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                // Do nothing...
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("Error resetting feeds: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }

        }

        /// <summary>
        /// Clears the feed's schedule, error flags and HTTP caching state, including the
        /// validators, the expiry, the status code, the redirect locations and the encoding, and
        /// sets FeedIcon to 1. It stores the feed with UpdateSubscription, then blanks the row's
        /// text and sub-items 3, 4 and 6 and sets image 0. Any exception is swallowed, so the feed
        /// can be left partly reset.
        /// </summary>
        private void resetFeed(almeRix.Feeds.Subscriptions.Feed f, ListViewItem lvItem)
        {
            try
            {
                f.Schedule.ScheduleTime = "";
                // A ScheduleInterval above 32767 makes Convert.ToInt16 throw an OverflowException,
                // and the catch then leaves the rest of this feed unchanged.
                f.Schedule.ScheduleIntervalSeconds = Convert.ToInt16(App.Settings.Updating.ScheduleInterval);
                f.Schedule.ScheduleSkipHours = "";
                f.Schedule.ScheduleLimitCounter = "";
                f.Schedule.ScheduleIntervalSeconds = 0;
                f.LinkInactive = false;
                f.LinkInvalid = false;
                f.InvalidXML = false;
                // numErrors drops by one only for a feed that had error text, and this is checked
                // before the text is cleared below.
                if (f.LastError != "") numErrors--;
                f.LastError = "";
                f.LastChecked = "";
                f.ETag = "";
                f.Exipres = "";
                f.LastHTTPStatusCode = "";
                f.FeedIcon = 1;
                f.LastModified = "";
                f.Temp307Location = "";
                f.Temp3xxLocation = "";
                f.Encoding = null;

                subscriptions.UpdateSubscription(f);

                lvItem.Text = "";
                lvItem.SubItems[3].Text = "";
                lvItem.SubItems[4].Text = "";
                lvItem.SubItems[6].Text = "";
                lvItem.ImageIndex = 0;
            }
            catch{
            }
        }

        /// <summary>
        /// Runs the same DisplayCorpDialog check as subscribeToFeed. With a file name, the
        /// ImportOPML form is given it and reads it before being shown; with null, the form opens
        /// empty. The subscription count before and after the modal dialog decides whether the list
        /// is reloaded: 10 before and 12 after reloads it, while 10 and 10 does not.
        /// </summary>
        private void importOPML(string filename)
        {
            try
            {
                // check if the standard is still ok
                if (App.bork || App.Frogger >= 25)
                {
                    // Show corp message dialog
                    almeRix.Util.Activation.DisplayCorpDialog(false, false);
                }
            }
            catch (System.Exception ex)
            {
                almeRix.Util.SimpleLogger.Log("Error displaying corp dialog: " + ex.Message, ex.StackTrace,
                    almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }

            try
            {
                int feedCountBeforeImport = App.MySubscriptions.Count();
                ImportOPML opml = new ImportOPML();
                if (filename != null)
                {
                    opml.txtFileName.Text = filename;
                    opml.ReadOPML();
                }
                opml.ShowDialog();
                if (feedCountBeforeImport != App.MySubscriptions.Count())
                {
                    // Only load feeds if any was added...
                    this.loadFeeds();
                }
                this.BringToFront();
            }
            catch (ThreadInterruptedException ex)
            {
                ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("Error during import: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Opens AddURL in quick mode with the url filled in. On OK it subscribes using the form's
        /// title, the txtSearchManual text, the category, the credentials, the authentication mode
        /// and the folder IDs. It then reloads the list, selects the new feed by its title and
        /// updates the tab.
        /// </summary>
        private void quickSubscribe(string url)
        {
            try
            {
                // check if the standard is still ok
                if (App.bork || App.Frogger >= 25)
                {
                    // Show corp message dialog
                    almeRix.Util.Activation.DisplayCorpDialog(false, false);
                }
            }
            catch (System.Exception ex)
            {
                almeRix.Util.SimpleLogger.Log("Error displaying corp dialog: " + ex.Message, ex.StackTrace,
                    almeRix.Util.SimpleLogger.LogMessageTypes.ERROR);
            }

            // Only thread interruption and abort are caught around the form. Other exceptions
            // reach the caller; handleDragDrop, for example, logs them.
            try
            {
                AddURL addURLForm = new AddURL(url);
                addURLForm.QuickMode = true;
                DialogResult ret = addURLForm.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    try
                    {
                        // Save title for focusing...
                        string tmpTitle = addURLForm.txtTitle.Text;

                        almeRix.Feeds.Subscriptions.SubscriptionMgr.SubscribeFeedSMART(tmpTitle,
                            addURLForm.txtSearchManual.Text,
                            addURLForm.txtCategory.Text,
                            addURLForm.UserName,
                            addURLForm.Password,
                            addURLForm.AuthenticationMode,
                            addURLForm.FeedFolderEntryID,
                            addURLForm.FeedFolderStoreID);

                        // Reload files
                        this.loadFeeds();

                        // select
                        this.SelectFeed(null, tmpTitle, null);

                        // Do correct update of the tab...
                        this.updateTab();
                    }
                    catch (System.Exception ex)
                    {
                        ivnews.SimpleLogger.Log("Error while subscribing to feed (Quick Mode) due to: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
                    }
                }
            }
            catch (ThreadInterruptedException ex)
            {
                ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
        }

        /// <summary>
        /// Takes the first path of a file drop, or otherwise the dropped text. Anything containing
        /// OPML in any letter case goes to importOPML, and everything else to quickSubscribe. For
        /// example, feeds.opml is imported, while a plain http address is subscribed.
        /// </summary>
        private void handleDragDrop(IDataObject data)
        {
            try
            {
                string d;

                if (data.GetDataPresent(DataFormats.FileDrop))
                {
                    d = ((string[])data.GetData(DataFormats.FileDrop))[0];
                }
                else
                {
                    // When no text format is present, GetData returns null and ToString throws;
                    // the catch below then logs it.
                    d = data.GetData(DataFormats.Text).ToString();
                }

                if (d != null)
                {
                    // Spawn import or do normal subscribe ?
                    if (d.ToUpper().IndexOf("OPML") > -1)
                    {
                        // Spawn import...
                        this.importOPML(d);
                    }
                    else
                    {
                        this.quickSubscribe(d);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("Clipboard import/subscribe error: " + ex.Message, ex.Message, ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Size and position are recorded only in the normal window state, so a minimized or
        /// maximized window leaves the last normal bounds in the settings. The settings are saved
        /// on every call.
        /// </summary>
        private void storeWindowLocation()
        {
            try
            {
                // Store current size and locationbefore minimizing if not...
                // Window is not minimized or maximized...
                if ((base.WindowState != FormWindowState.Minimized) && (base.WindowState != FormWindowState.Maximized))
                {
                    App.Settings.IvnWindowHeight = base.Height;
                    App.Settings.IvnWindowWidth = base.Width;
                    App.Settings.IvnWindowTop = base.Top;
                    App.Settings.IvnWindowLeft = base.Left;
                }

                App.Settings.Save();
            }
            catch (ThreadAbortException)
            {
                // Do nothing..
            }
            catch
            {
                // Do nothing, anyway
            }
        }

        /// <summary>
        /// With at least one row selected, this opens the channel link of selectedFeed, the same
        /// field the logo code reads. launchXMLInDefaultBrowser still rejects anything that is not
        /// an http or https address.
        /// </summary>
        private void viewInBrowser()
        {
            try
            {
                if (lvFeeds.SelectedItems.Count != 0)
                {
                    this.launchXMLInDefaultBrowser(selectedFeed.Channel.Link);
                }
            }
            catch (System.Exception ex)
            {
                ivnews.SimpleLogger.Log("Couldn't launch browser because " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void unsubscribeErrorFeeds(ErrorType err)
        {
            string msg = "";
            // ErrorType values not listed leave msg empty, and the question box then shows no
            // text.
            switch (err)
            {
                case ErrorType.All:
                    msg = App.GetResourceString("MsgBoxConfirmUnsubscribeInvalid");
                    break;
                case ErrorType.AllExeptXML:
                    msg = App.GetResourceString("MsgBoxConfirmUnsubscribeXML");
                    break;
                case ErrorType.Orphaned:
                    msg = App.GetResourceString("MsgBoxConfirmUnsubscribeFolders");
                    break;
            }

            try
            {
                // After Yes and the folder question, every row in the list is checked, not only
                // the selected rows.
                DialogResult ret = MessageBox.Show(this, msg, "almeRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (ret == DialogResult.Yes)
                {
                    bool deleteFolder = canDeleteFolder();
                    Cursor.Current = Cursors.WaitCursor;
                    App.MySubscriptions.GetLock();
                    try
                    {

                    foreach (ListViewItem it in lvFeeds.Items)
                    {
                        // Rows whose status in sub-item 6 is not active, no connection, OK,
                        // updating or empty are treated as healthy and skipped. The comparison is
                        // against resource strings, so it matches only text produced from the same
                        // resources.
                        if (!((it.SubItems[6].Text == App.GetResourceString("MainFeedStatusNotActive")) ||
                            (it.SubItems[6].Text == App.GetResourceString("MainFeedStatusNoConnection")) ||
                            (it.SubItems[6].Text == App.GetResourceString("MainFeedStatusOK")) ||
                            (it.SubItems[6].Text == App.GetResourceString("MainFeedUpdating")) ||
                            (it.SubItems[6].Text == "")))
                        {
                            switch (err)
                            {
                                case ErrorType.All:
                                    // All removes every errored row whose first column is not
                                    // empty.
                                    if ((it.Text != null) && (it.Text != ""))
                                    {
                                        almeRix.Feeds.Subscriptions.SubscriptionMgr.UnSubscribeFeedSMART(it.Tag.ToString(), it.SubItems[2].Text, deleteFolder);
                                    }
                                    break;
                                case ErrorType.AllExeptXML:
                                    // AllExeptXML also keeps rows whose status contains XML or
                                    // whose first column contains parser. Both tests are
                                    // case-sensitive, so a status mentioning xml in lower case
                                    // does not keep the feed.
                                    if ((it.Text != null) && (it.Text != "") && (it.SubItems[6].Text.IndexOf("XML") == -1) &&
                                        (it.SubItems[0].Text.IndexOf("parser") == -1))
                                    {
                                        almeRix.Feeds.Subscriptions.SubscriptionMgr.UnSubscribeFeedSMART(it.Tag.ToString(), it.SubItems[2].Text, deleteFolder);
                                    }
                                    break;
                                case ErrorType.Orphaned:
                                    // Orphaned removes only rows whose status equals the
                                    // folder-not-found text.
                                    if (it.SubItems[6].Text == App.GetResourceString("MainFeedFolderNotFound"))
                                    {
                                        almeRix.Feeds.Subscriptions.SubscriptionMgr.UnSubscribeFeedSMART(it.Tag.ToString(), it.SubItems[2].Text, deleteFolder);
                                    }
                                    break;
                            }


                        }
                    }
                    App.MySubscriptions.SaveWithLock();
                    }
                    finally
                    {
                        App.MySubscriptions.ReleaseLock();
                    }
                    // The list is reloaded only after the lock has been released.
                    this.loadFeeds();
                }
            }
            catch (ThreadInterruptedException ex)
            {
                ivnews.SimpleLogger.Log("Aborting thread: " + ex.Message, ex.StackTrace, ivnews.SimpleLogger.LogMessageTypes.INFO);
            }
            catch (ThreadAbortException)
            {
            }
            catch
            {
            }
            finally
            {
                // The cursor is restored on every path, including when the user answers No.
                Cursor.Current = Cursors.Default;
            }
        }

        private void updateFeed(FeedUpdatedEventArgs args)
        {
            // Once the form is disposing or disposed, nothing is posted to a window that is being
            // torn down.
            if (this.Disposing || this.IsDisposed)
                return;

            // because this is called on a worker thread I need to make it thread safe. 
            // This checks if the control is in a different thread. 
            // If it is then I use BeginInvoke to send back a call to the same function in the main UI thread.
            // I do this because you can't update a UI control from any thread other than the main thread.
            try
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new updateFeedDelegate(safeUpdateFeed), new object[] { args });
                else
                    // This section gets called by the main UI thread via BeginInvoke.
                    // It's safe to update the UI with the new feed at this point.
                    safeUpdateFeed(args);
            }
            catch (ThreadAbortException)
            {
                // Do nothing...
            }
            catch
            {
                // Do nothing...
            }
        }
    }
}
