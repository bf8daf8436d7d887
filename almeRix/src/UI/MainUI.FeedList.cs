using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Web;
using System.Threading;
using System.Text;
using almeRix.Util;
using almeRix.Feeds;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace almeRix.UI
{
	internal partial class MainUI : System.Windows.Forms.Form
	{		
		#region Private methods

		/// <summary>
		/// Loads the currently subscribed feeds from the registry
		/// </summary>
		private void loadFeeds()
		{
			// Variables
			int firstView = 0;

			// Remember the selected feed in case we do a refresh
			if (selectedFeed != null)
				feedToSelect = selectedFeed.Key;
            
			// Each phase has its own try block so a failure while resetting menus or controls
			// still lets the feed list be rebuilt.
			try 
			{
				// Read the feeds
				subscriptions = App.MySubscriptions;
                
				// Change the mouse cursor
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				// First hide some menu items
				resetMenus();
				resetControlsDefault();

				// Reset some variables and GUI elements
				numErrors = 0;
                
				// Remember the first visible item
				if (lvFeeds.Items.Count > 0)
					firstView = lvFeeds.TopItem.Index;
				// Removing the sorter here keeps the item order stable while the list is cleared
				// and refilled below.
				lvFeeds.ListViewItemSorter = null;
			}
			catch 
			{}

			try 
			{
				// Now fill the list of subscribed feeds
				this.lvFeeds.Items.Clear();
				// Cleared together with the list so no stale feed stays selected; the key saved
				// above is what restores the selection.
				this.selectedFeed = null;
				this.lvFeeds.BeginUpdate();

				// Create local variables for better speed
				ArrayList copy = subscriptions.GetFeedsCopy();
				// This localized string is used both as the status text for deactivated feeds and
				// in the error count, so both must use the same resource.
				String httpOK = App.GetResourceString("MainFeedStatusNotActive");
				DateTime dateTime;

				foreach (almeRix.Feeds.Subscriptions.Feed downf in copy) 
				{
					ListViewItem lvItem = lvFeeds.Items.Add(downf.LastError);
					lvItem.SubItems.Add(downf.Channel.Title);
					lvItem.SubItems.Add(downf.Channel.Link);
					// The key is stored on the item so a selection can be mapped back to its
					// subscription after the list is sorted.
					lvItem.Tag = downf.Key;

					// Add the next scheduled time
					// We are using a formatted string in order to get a sortable value
					// in the list control
					if (downf.Schedule.ScheduleTime == null || downf.Schedule.ScheduleTime == "")
					{
						// Every branch adds exactly one sub-item, so the column indexes such as 6
						// stay aligned even for feeds with no schedule or check date.
						lvItem.SubItems.Add("");
					}
					else
					{
						try 
						{
							// Show local time in the list
							dateTime = downf.Schedule.ScheduleTimeUTC;
							lvItem.SubItems.Add(Utility.FormatSortablePrettyDateTime(dateTime));
						}
						catch 
						{
							// Just add an empty string
							lvItem.SubItems.Add("");
						}
					}

					// Add the last checked date
					// We are using a formatted string in order to get a sortable value
					// in the list control
					if (downf.LastChecked == null || downf.LastChecked == "")
					{
						lvItem.SubItems.Add("");
					}
					else
					{
						try 
						{
							// Show local time in the list
							dateTime = DateTime.Parse(downf.LastChecked, Utility.InvariantCultureInfo);
							lvItem.SubItems.Add(Utility.FormatSortablePrettyDateTime(dateTime));
						}
						catch 
						{
							// Unlike the schedule column, an unparsable last-checked value shows
							// placeholder text instead of a blank cell.
							lvItem.SubItems.Add("<not checked>");
						}
					}

					lvItem.SubItems.Add(downf.Category);
                    if (downf.LinkInactive)
                    {
                        // A deactivated feed with no status code, or one already showing the "not
                        // active" string, displays that string; any other recorded status is shown
                        // unchanged so the original failure stays visible.
                        if (downf.LastHTTPStatusCode == httpOK || downf.LastHTTPStatusCode == "")
                            lvItem.SubItems.Add(httpOK);
                        else
                            lvItem.SubItems.Add(downf.LastHTTPStatusCode);
                    }
                    else
                        lvItem.SubItems.Add(downf.LastHTTPStatusCode);
                    lvItem.SubItems.Add(downf.RSSVersion);

					// Update icon
					updateFeedIcon(lvItem, downf);
					// Counts a feed as erroneous only when it has error text and its status column
					// (index 6, the HTTP status sub-item) is not the "not active" resource string,
					// so deactivated feeds are not counted as errors.
					if (lvItem.Text != "" && lvItem.SubItems[6].Text != httpOK)
						numErrors++;
				}
 
				// Renable redrawing
				lvFeeds.EndUpdate();					
			}
			catch (Exception e)
			{
				// Renable redrawing
				lvFeeds.EndUpdate();
				SimpleLogger.Log("Couldn't read subscriptions due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			
			try 
			{
				// Set the content of the bottom status bar
				if (lvFeeds.Items.Count > 0)
				{
					// The sorter is detached before the list is rebuilt and reattached only after
					// all items are added, so sorting happens once instead of on every insert.
					lvFeeds.ListViewItemSorter = this.sorter;

					// Set first visible after sorting is complete
					if (firstView > 0) 
					{
						// Scrolling to the last item first and then to the remembered index makes
						// the remembered row land at the top of the view; EnsureVisible alone only
						// scrolls as little as needed.
						this.lvFeeds.EnsureVisible(this.lvFeeds.Items.Count - 1);
						this.lvFeeds.EnsureVisible(firstView);
					}
					
					updateStatusBar(lvFeeds.Items.Count, numErrors);

					// Update the title
					lblTitle.Text = App.GetResourceString("SelectFeed");
					mnuExportOPML.Enabled = true;
					mnuUnsubscribeAllInvalidFeeds.Enabled = true;
					mnuRefreshFeedList.Enabled = true;

					// Select the item
					// Use a passed variable first.  Otherwise check if something
					// was already selected - in this case search for the item by its
					// GUID
					this.SelectFeed(null, null, feedToSelect);
				}
				else 
				{
					// With no feeds, the export menu is disabled but the invalid-feed and refresh
					// menus keep their previous state.
					lblTitle.Text = App.GetResourceString("NoFeedsSubscribed");
					this.pnlCounter.Text = App.GetResourceString("ZeroFeedsSubscribed");
					mnuExportOPML.Enabled = false;
				}
			}
			catch (Exception e)
			{
				SimpleLogger.Log("Error setting active feed after refresh due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
			
			// Reset the context menu
			resetMenus();
			
			// Change the mouse cursor back to the default style
            this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Updates the status bar according to the internet connection state
		/// </summary>
		private void updateStatusBar()
		{
			try 
			{
				// When offline, the activity state is not refreshed and only the offline text is
				// shown.
				if (Network.IsConnectedToInternet() == true)
				{
					// Refresh the online state
					this.UpdateActivityState(null, App.ActivityState);
				}
				else 
				{
					pnlStatus.Text = App.GetResourceString("Offline");
				}
			}
			catch (System.Threading.ThreadAbortException)
			{}
			catch (System.Exception ex)
			{
				// Should never happen
				SimpleLogger.Log("An error happened while updating the status bar: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Updates the bottom status bar
		/// </summary>
		/// <param name="numSubscribed">Number of subscribed feeds</param>
		/// <param name="numErr">Number of erroneous feeds</param>
		private void updateStatusBar(int numSubscribed, int numErr)
		{
			// The "MainStatusBar" resource must contain placeholders {0} for the feed count and
			// {1} for the error count.
			this.pnlCounter.Text = String.Format(App.GetResourceString("MainStatusBar"), numSubscribed, numErr);
		}

		/// <summary>
		/// Handler of App.ActivityStateChanged, which is raised on any thread; shows the state in
		/// the status bar with the captions the toolbar button shows for it.
		/// </summary>
		internal void UpdateActivityState(object sender, iVnActivityState state)
		{
			try 
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new updateActivityStateDelegate(safeUpdateActivityState), new object[] { state });
				}
				else
				{
					safeUpdateActivityState(state);
				}
			}
			catch {}
		}

		private void safeUpdateActivityState(iVnActivityState state)
		{
			switch (state)
			{
				case iVnActivityState.Offline:
					pnlStatus.Text = App.GetResourceString("btnOffline");
					break;
				case iVnActivityState.OnlineReady:
					pnlStatus.Text = "";
					break;
				case iVnActivityState.StartingScheduler:
					pnlStatus.Text = App.GetResourceString("btnStarting");
					break;
				case iVnActivityState.ScheduleActive:
					pnlStatus.Text = App.GetResourceString("btnActive");
					break;
				case iVnActivityState.StoppingScheduler:
					pnlStatus.Text = App.GetResourceString("btnStopping");
					break;
				case iVnActivityState.StartingManualUpdate:
					pnlStatus.Text = App.GetResourceString("btnStartingManual");
					break;
				case iVnActivityState.UpdatingFeedsManually:
					pnlStatus.Text = App.GetResourceString("btnUpdatingManual");
					break;
			}
		}

        /// <summary>
		/// Contains method that calculates what icon should be displayed depending
		/// on the state of the feed
		/// </summary>
		/// <param name="lvItem">The list view item</param>
		/// <param name="f">Feed object</param>
		private void updateFeedIconOld(ListViewItem lvItem, almeRix.Feeds.Subscriptions.Feed f)
		{
			try 
			{
				// Only logs; execution continues, so a null feed gets the folder-missing icon below.
				if (f == null || lvItem == null) 
				{
					SimpleLogger.Log("Trying to update icon but we don't know the feed or the listitem!", "almeRix.UI.FeedSettings.updateFeedIcon", SimpleLogger.LogMessageTypes.WARNING);
				}

				// Set default image
				string lastHTTPStatus = "";
				// Spaces are removed so status codes can be compared with both resource strings
				// and enum names, e.g. "Not Found" matches "NotFound".
				if (f != null && f.LastHTTPStatusCode != null && f.LastHTTPStatusCode.Length > 0)
					lastHTTPStatus = f.LastHTTPStatusCode.Replace(" ", "");
                
				// Check whether the path specified in the feed is valid
				if (lastHTTPStatus == App.GetResourceString("MainFeedFolderNotFound").Replace(" ", "")) 
				{
					// The missing-folder check comes first so it takes priority over every other
					// state, including invalid links.
					lvItem.ImageIndex = 11;
				}
				else
				{
                    // Make it possible to use this routine with only the ListViewItem object as a parameter
					if (f == null) 
					{
						lvItem.ImageIndex = 11;
						return;
					}

                    // Set the default icon
                    lvItem.ImageIndex = 1;
                    // Check for invalid links
                    if (f.LinkInvalid == true)
                    {
                        lvItem.ImageIndex = 9;
                    }
                    // Feed deactivated
                    else if (f.LinkInactive == true)
                    {
                        // An inactive feed gets icon 13 only when its status is the "not active"
                        // text; otherwise it keeps default icon 1.
                        if (lastHTTPStatus == App.GetResourceString("MainFeedStatusNotActive").Replace(" ", "") || lvItem.SubItems[6].Text == App.GetResourceString("MainFeedStatusNotActive"))
                        {
                            lvItem.ImageIndex = 13;
                        }
                    }
                    // Check for other errors
                    else if (f.LastError != null && f.LastError == "")
                    {
                        // Check for temporal redirect
                        if (lastHTTPStatus != "" && lastHTTPStatus != null)
                        {
                            lvItem.ImageIndex = 8;
                        }
                        else
                        {
                            lvItem.ImageIndex = 1;
                        }
                    }
                    else if (f.InvalidXML == true)
                    {
                        lvItem.ImageIndex = 4;
                    }
                    else if (lastHTTPStatus == HttpStatusCode.NotFound.ToString() || lastHTTPStatus == HttpStatusCode.Found.ToString()
                        // Check language independent...
                        || lastHTTPStatus.IndexOf(App.GetResourceExceptionString("HTTPStatusNotFound").Replace(" ", "")) > -1
                        || lastHTTPStatus.IndexOf(App.GetResourceExceptionString("HTTPStatusNameResolutionFailure").Replace(" ", "")) > -1
                        || lastHTTPStatus.IndexOf(App.GetResourceExceptionString("HTTPStatusGone").Replace(" ", "")) > -1
                        || lastHTTPStatus.IndexOf(App.GetResourceExceptionString("HTTPStatusFound").Replace(" ", "")) > -1)
                    {
                        lvItem.ImageIndex = 7;
                    }
                    // Check language independent...
                    else if (lastHTTPStatus.IndexOf(App.GetResourceExceptionString("HTTPStatusForbidden").Replace(" ", "")) > -1
                        || lastHTTPStatus.IndexOf(App.GetResourceExceptionString("HTTPStatusAuthorization").Replace(" ", "")) > -1)
                    {
                        lvItem.ImageIndex = 2;
                    }
                    else if (lastHTTPStatus == HttpStatusCode.InternalServerError.ToString() || lastHTTPStatus.IndexOf("InternalServerError") > -1)
                    {
                        lvItem.ImageIndex = 6;
                    }
                    else if (lastHTTPStatus == HttpStatusCode.ProxyAuthenticationRequired.ToString())
                    {
                        lvItem.ImageIndex = 2;
                    }
                    // Icon for 'Request Timeout'
                    else if (lastHTTPStatus == HttpStatusCode.RequestTimeout.ToString() || lastHTTPStatus.IndexOf("Timeout") > -1)
                    {
                        lvItem.ImageIndex = 5;
                    }
                    // Icon for 'Unauthorized' - Authentication needed
                    else if (lastHTTPStatus == HttpStatusCode.Unauthorized.ToString() || lastHTTPStatus.IndexOf("Unauthorized") > -1 || lastHTTPStatus.IndexOf("AccessDenied") > -1)
                    {
                        lvItem.ImageIndex = 2;
                    }
                    // Icon for 'No/Receive/Connect Failure' - i.e. can't reach the server
                    else if (lastHTTPStatus == "NoConnection" || lastHTTPStatus == "ReceiveFailure" || lastHTTPStatus == "ConnectFailure")
                    {
                        lvItem.ImageIndex = 5;
                    }
                    else
                    {
                        // Any status not matched above falls through to the generic error icon.
                        lvItem.ImageIndex = 3;
                    }
                }
			}
			catch (System.Threading.ThreadAbortException)
			{}
			catch (System.Exception ex)
			{
				// Should never happen
				SimpleLogger.Log("An error happened while updating icons: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Contains method that calculates what icon should be displayed depending
		/// on the state of the feed
		/// </summary>
		/// <param name="lvItem">The list view item</param>
		/// <param name="f">Feed object</param>
		private void updateFeedIcon(ListViewItem lvItem, almeRix.Feeds.Subscriptions.Feed f)
		{
			try 
			{
				// Set default icon
				lvItem.ImageIndex = 0;

				// When only the list item is null, the warning is logged and processing continues,
				// so later property access throws and is caught below.
				if (f == null || lvItem == null) 
				{
					SimpleLogger.Log("Trying to update icon but we don't know the feed or the listitem!", "almeRix.UI.FeedSettings.updateFeedIcon", SimpleLogger.LogMessageTypes.WARNING);

					// Set the default icon
					if (f == null)
					{
						lvItem.ImageIndex = 0;
						return;
					}
				} 

				// Fall back to the status based icon if the feed has no icon of its own
				if (f.FeedIcon == 0) 
				{
					updateFeedIconOld(lvItem, f);
					return;
				}

                // Set the default icon
                lvItem.ImageIndex = f.FeedIcon;

                // Check whether the link is invalid
                if (f.LinkInvalid == true && f.LastError == "")
                {
                    lvItem.ImageIndex = 9;
                    return;
                }
			}
			catch (System.Threading.ThreadAbortException)
			{}
			catch (System.Exception ex)
			{
				// Should never happen
                SimpleLogger.Log("An error happened while updating icons: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// Ensures the selected tab contents are visible
		/// </summary>
		private void updateTab()
		{
			// The tab index is read before the properties list is cleared so the right tab is
			// refilled below.
			int selectedTab = tabs.SelectedIndex;

			try 
			{
				// Save visible items in properties list
				if (lvFeedProperties.Items.Count > 0)
					feedPropsfirstVisibleIndex = lvFeedProperties.TopItem.Index;

				lvFeedProperties.Items.Clear();
			}
			catch {}

			try 
			{
				// It either is a single select or no selection at all
				if (lvFeeds.SelectedItems.Count == 1) 
				{
					if (selectedFeed != null) 
					{
						// Clear the list in order to refill it later
						lvFeedProperties.Items.Clear();

						// Enable feed picker folder picker
						btnPickFolder.Enabled = true;

						// Read Cleanup mode
						if (selectedFeed.DontCleanupItems) 
						{
							mnuDontCleanup.Checked = true;
							cxmnuDontCleanup.Checked = true;
						} 
						else 
						{
							mnuDontCleanup.Checked = false;
							cxmnuDontCleanup.Checked = false;
						}
                                        
						// Set label text
						lblTitle.Text = selectedFeed.Channel.Title;
						lblFeedURL.Text = selectedFeed.Channel.Link;
						// The link area spans the whole URL so the full label text can be clicked.
						lblFeedURL.LinkArea = new LinkArea(0, selectedFeed.Channel.Link.Length);
						lblFeedURL.Enabled = true;
						
						// Description text box
						FeedOverviewDescriptionText.Enabled = true;
						FeedOverviewDescriptionText.Text = RegexUtil.GetInstance().HTMLClean(selectedFeed.Channel.Description);

						switch (selectedTab)
						{
								#region Feed properties
							case 0:
							{	
								// Disable painting while filling the list
								Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
								lvFeedProperties.BeginUpdate();
													
								ListViewItem lvItem = lvFeedProperties.Items.Add("Feed Type/Version");
								lvItem.SubItems.Add(selectedFeed.RSSVersion);
								lvItem = lvFeedProperties.Items.Add("Encoding");
								lvItem.SubItems.Add(selectedFeed.Encoding);
								lvItem = lvFeedProperties.Items.Add("Title");
								lvItem.SubItems.Add(selectedFeed.Channel.Title);
								lvItem = lvFeedProperties.Items.Add("Link");
								lvItem.SubItems.Add(selectedFeed.Channel.Link);
								lvItem = lvFeedProperties.Items.Add("Description");
								lvItem.SubItems.Add(selectedFeed.Channel.Description);
								lvItem = lvFeedProperties.Items.Add("Language");
								lvItem.SubItems.Add(selectedFeed.Channel.Language);
								lvItem = lvFeedProperties.Items.Add("Copyright");
								lvItem.SubItems.Add(selectedFeed.Channel.Copyright);
								lvItem = lvFeedProperties.Items.Add("Publisher");
								lvItem.SubItems.Add(selectedFeed.Channel.Publisher);
								lvItem = lvFeedProperties.Items.Add("Managing Editor");
								lvItem.SubItems.Add(selectedFeed.Channel.ManagingEditor);
								lvItem = lvFeedProperties.Items.Add("Webmaster");
								lvItem.SubItems.Add(selectedFeed.Channel.Webmaster);
								lvItem = lvFeedProperties.Items.Add("Generator Agent");
								lvItem.SubItems.Add(selectedFeed.Channel.GeneratorAgent);
								lvItem = lvFeedProperties.Items.Add("Error Reports To");
								lvItem.SubItems.Add(selectedFeed.Channel.ErrorReportsTo);
								lvItem = lvFeedProperties.Items.Add("Published");
								lvItem.SubItems.Add(selectedFeed.Channel.Published);
								lvItem = lvFeedProperties.Items.Add("Updated");
								lvItem.SubItems.Add(selectedFeed.Channel.Updated);
								lvItem = lvFeedProperties.Items.Add("SkipHours");
								lvItem.SubItems.Add(selectedFeed.Channel.SkipHours);
								lvItem = lvFeedProperties.Items.Add("SkipDays");
								lvItem.SubItems.Add(selectedFeed.Channel.SkipDays);
								lvItem = lvFeedProperties.Items.Add("TTL");
								lvItem.SubItems.Add(selectedFeed.Channel.TTL);
								lvItem = lvFeedProperties.Items.Add("UpdateBase");
								lvItem.SubItems.Add(selectedFeed.Channel.UpdateBase);
								lvItem = lvFeedProperties.Items.Add("UpdatePeriod");
								lvItem.SubItems.Add(selectedFeed.Channel.UpdatePeriod);
								lvItem = lvFeedProperties.Items.Add("UpdateFrequency");
								lvItem.SubItems.Add(selectedFeed.Channel.UpdateFrequency);
																	
								// Ensure the scrollbar doesn't jump
								if (lvFeedProperties.Items.Count > 0) 
								{
									// Scrolling to the end first and then to the saved index puts
									// the saved row at the top, avoiding a jump.
									this.lvFeedProperties.EnsureVisible(lvFeedProperties.Items.Count - 1);
								}
											
								lvFeedProperties.EnsureVisible(feedPropsfirstVisibleIndex);
								// Reset so the next feed opened starts at the top unless a new
								// position is saved.
								feedPropsfirstVisibleIndex = 0;
							
								// Widen last column
								lvFeedProperties.Columns[1].Width = lvFeedProperties.Width - lvFeedProperties.Columns[0].Width - 21;
							
								// Renable redrawing
								lvFeedProperties.EndUpdate();
								Cursor.Current = System.Windows.Forms.Cursors.Default;
							}
								break;
								#endregion		

								#region Overview
							case 1:
							{
								Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

								// Set last modified date
								if (selectedFeed.LastModified != "" && selectedFeed.LastModified != null)
								{
									try 
									{
										// Use local time in GUI
                                        DateTime dateTime = Utility.ReadDateTimeUTC(selectedFeed.LastModified);																				
										txtLastModified.Text = Utility.FormatSortablePrettyDateTime(dateTime);
									}
									catch {}
								}
								else 
								{
									txtLastModified.Text = "";
								}

								// Set last checked date
								if (selectedFeed.LastChecked != null && selectedFeed.LastChecked != "")
								{
									// Show in local time
									txtLastChecked.Text = Utility.FormatSortablePrettyDateTime(Utility.ReadDateTimeUTC(selectedFeed.LastChecked));
								}

								// Set status text
								lblStatusText.Text = "";
								btnReactivateLink.Visible = false;

								// Check whether there have been errors
								if (selectedFeed.LastError == "")
								{
									// A "not modified" response is shown as OK because the feed
									// was checked successfully.
									if (selectedFeed.LastHTTPStatusCode == App.GetResourceString("MainFeedStatusOK") || selectedFeed.LastHTTPStatusCode == App.GetResourceString("MainFeedStatusNotModified"))
									{
										// Inform the user that its all cool
										FeedOverviewStatusText.Text = App.GetResourceString("MainFeedStatusOK");
									}
									else 
									{
										FeedOverviewStatusText.Text = "";
									}

									// Hide the error picture
									FeedOverviewStatusPicture.Visible = false;
								}
								else
								{
									// Show error
									FeedOverviewStatusText.Text = HttpUtility.HtmlDecode(selectedFeed.LastError);			
								}
								// Check whether the feed has been deactivated
								if (selectedFeed.LinkInactive == true && selectedFeed.LastHTTPStatusCode != App.GetResourceString("MainFeedStatusNotActive"))
								{
									lblStatusText.Text = App.GetResourceString("FeedDeactivated");
									lblStatusText.Visible = true;
									btnReactivateLink.Visible = true;
									FeedOverviewStatusPicture.Visible = true;
								}
								// Checked after the deactivation block so the invalid-link message
								// replaces it when both apply.
								if (selectedFeed.LinkInvalid == true)
								{
									lblStatusText.Text = App.GetResourceString("FeedInvalid");
									lblStatusText.Visible = true;
									btnReactivateLink.Visible = true;
									FeedOverviewStatusPicture.Visible = true;
								}

								Cursor.Current = System.Windows.Forms.Cursors.Default;
							}
								break;
								#endregion		

								#region Update schedule
							case 2:
							{
								// Check for empty feed - despite this shouldn't happen
								if (selectedFeed == null) 
									break;

								// Update behaviour (value up until refresh)
								this.chkDownloadHTML.Enabled = true;
								chkDescriptionChanged.Enabled = true;	
								chkLinkChanged.Enabled = true;
								chkTitleChanged.Enabled = true;
								lblMatch.Enabled = true;
								optStrict.Enabled = true;
								optRelaxed.Enabled = true;
								lblComparePreviouslyDownloadedItems.Enabled = true;
								grpContent.Enabled = true;
								grpDuplicates.Enabled = true;

								// The deactivation checkbox stays disabled while App.Borked is
								// set.
								if (App.Borked == true)
								{
									chkFeedDeactivated.Enabled = false;
								}
								else
								{
									chkFeedDeactivated.Enabled = true;
								}
								optUseCustomSchedule.Enabled = true;
								optUseIVNSchedule.Enabled = true;
								grpCustomSchedule.Enabled = true;
								
								// Set checkboxes
								this.optUseCustomSchedule.Checked = selectedFeed.Schedule.UseCustom;
								this.optUseIVNSchedule.Checked = !selectedFeed.Schedule.UseCustom;

								// Load custom schedule
								this.updateUseCustomSchedule(selectedFeed.Schedule.UseCustom);

								// Always download?
								this.chkDownloadHTML.CheckState = System.Windows.Forms.CheckState.Unchecked;
								this.chkDownloadHTML.Checked = selectedFeed.Schedule.AlwaysDownloadHTML;

								// Check for changed content?
								this.chkDescriptionChanged.CheckState = System.Windows.Forms.CheckState.Unchecked;
								this.chkDescriptionChanged.Checked = selectedFeed.CheckDescriptionChanged;

								// Link
								this.chkLinkChanged.CheckState = System.Windows.Forms.CheckState.Unchecked;
								this.chkLinkChanged.Checked = selectedFeed.CheckGuid;

								// Title
								this.chkTitleChanged.CheckState = System.Windows.Forms.CheckState.Unchecked;
								this.chkTitleChanged.Checked = selectedFeed.CheckTitle;

								// Match settings
								this.optStrict.Checked = selectedFeed.CompareStrict;
								this.optRelaxed.Checked = !selectedFeed.CompareStrict;

								// Mark feed as deactivated
								this.chkFeedDeactivated.Checked = selectedFeed.LinkInactive;

								// Set the controls
								this.comboCustomUpdateDays.SelectedIndex = selectedFeed.Schedule.UpdateDays;
								this.comboCustomUpdateFrequency.SelectedIndex = selectedFeed.Schedule.UpdateFrequency;

								// Parse date string
								try 
								{
									// With no stored start time, the combos are reset to the
									// weekly preset and the time to 08:00, overriding the indexes
									// set above.
									if (selectedFeed.Schedule.UpdateStartTime != null)
									{
										this.pickCustomStartTime.Text = Utility.ReadDateTimeUTC(selectedFeed.Schedule.UpdateStartTime).ToString("T");
									}
									else 
									{
										// Set default to 'weekly'
										this.comboCustomUpdateDays.SelectedIndex = 2;
										this.comboCustomUpdateFrequency.SelectedIndex = 4;

										// Only the time of day matters; the date part is ignored
										// by the "T" format.
										this.pickCustomStartTime.Text = new DateTime(2004, 1, 1, 8, 0, 0).ToString("T", App.Culture);
									}
								} 
								catch 
								{
									this.pickCustomStartTime.Text = new DateTime(2004, 1, 1, 8, 0, 0).ToString("T", App.Culture);
								}
							}
								break;
								#endregion

								#region Details
							case 3:
							{
								// Check for empty feed - despite this shouldn't happen
								if (selectedFeed != null) 
								{
									Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

									// The folder is looked up when Outlook is online or the
									// offline setting is off; otherwise the COM lookup is skipped.
									if (App.OutlookProcess.IsOutlookOnline() == true || App.Settings.WorkOffline == false)
									{
										// Enable the folder picker button
										btnPickFolder.Enabled = true;

										// Get location of MAPI folder
										Outlook.MAPIFolder folder = null;
										folder = App.OutlookProcess.GetFeedFolderByID(selectedFeed.EntryID, selectedFeed.StoreID);
                                    
										// Folder doesn't exist
										if (folder == null) 
										{
											lblFolderDetailsFolderName.Text = App.GetResourceString("MainUnknownFolder");
										}
										else 
										{
											// Check whether there are new items
											int numNewItems = folder.UnReadItemCount;

											if (numNewItems > 0) 
											{
												lblFolderDetailsFolderName.Text = folder.FullFolderPath;
											}
											else 
											{
												lblFolderDetailsFolderName.Text = folder.FullFolderPath;
											}
										}

										// Release COM object
										Utility.ReleaseComObject(folder);
                                        folder = null;
									}
									else 
									{
										// Disable folder picker button
										btnPickFolder.Enabled = false;
										lblFolderDetailsFolderName.Text = "(Can't retrieve, working offline)";
									}
									
									// Cleanup
									chkDontCleanup.Enabled = true;

									// Read Cleanup mode
									if (selectedFeed.DontCleanupItems) 
									{
										chkDontCleanup.Checked = true;
									} 
									else 
									{
										chkDontCleanup.Checked = false;
									}

									Cursor.Current = System.Windows.Forms.Cursors.Default;
								}
								else 
								{
									chkDontCleanup.Enabled = false;
									chkDontCleanup.Checked = false;
								}
							}
								break;
								#endregion
                                    
								#region User authentication
							case 4:
							{
								// Check for empty feed - despite this shouldn't happen
								if (selectedFeed == null) 
									break;

								// Use authentication
								this.chkSecureFeed.Enabled = true;

								// Only "Basic/Digest" loads stored credentials; any other mode,
								// including "Windows", clears the user name and password boxes.
								if (selectedFeed.Authentication == "Basic/Digest")
								{
									chkSecureFeed.Checked = true;
									optBasicDigestAuth.Checked = true;

									// Read user name and password
									try 
									{
										// Decryption errors are ignored, leaving the boxes with
										// their previous contents.
										this.txtUserName.Text = EncDec.Decrypt(selectedFeed.User, "ENCRYPTION_KEY_PLACEHOLDER");
										this.txtPassword.Text = EncDec.Decrypt(selectedFeed.Pwd, "ENCRYPTION_KEY_PLACEHOLDER");
									} 
									catch {}
								} 
								else 
								{
									this.txtUserName.Text = "";
									this.txtPassword.Text = "";
								}

								if (selectedFeed.Authentication == "Windows")
								{
									chkSecureFeed.Checked = true;
									optWindowsAuth.Checked = true;
								}
							}
								break;
								#endregion
						}
					} 
					else 
					{
						// Clear all controls
						btnPickFolder.Enabled = false;
						lblFeedURL.Text = "";
						lblTitle.Text = App.GetResourceString("SelectFeed");
						FeedOverviewDescriptionText.Text = "";
						FeedOverviewStatusText.Text = "";
						txtLastModified.Text = "";
						txtLastChecked.Text = "";
						FeedOverviewStatusPicture.Visible = false;
						lvFeedProperties.Items.Clear();
					}
				}
								
				// Check if user is holding the CTRL key - in this case perform
				// a multiple selection 
				else if (lvFeeds.SelectedItems.Count > 1)
				{
					// Reset all controls
					resetControlsMultupleSelection();
				}
			}
			catch (Exception ex)
			{
                // Restores the cursor, which may have been left as the wait cursor if a tab failed
                // to load.
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                SimpleLogger.Log("An error happened while clicking on a feed: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
		}

		/// <summary>
		/// Sets controls to default
		/// </summary>
		private void resetControlsDefault()
		{
			try 
			{
				lblFeedURL.Text = "";

				if (lvFeeds.Items.Count > 0) 
				{
					// Check if there's something selected
					if (lvFeeds.SelectedItems.Count > 0) 
					{
						// With a selection, the title is cleared here because updateTab sets it
						// from the selected feed.
						lblTitle.Text = "";
					} 
					else 
					{
						lblTitle.Text = App.GetResourceString("SelectFeed");
					}

				}
				else 
				{
					lblTitle.Text = App.GetResourceString("NoFeedsSubscribed");
				}

				// General
				this.lblImageBackgrounds.BackColor = Color.White;
				// Forces an immediate repaint so the new background shows before the remaining
				// resets.
				this.lblImageBackgrounds.Refresh();
				this.picFeedIcon.Visible = true;
				this.lblFeedURL.Enabled = false;

				// Clear overview tab
				FeedOverviewDescriptionText.Enabled = false;
				lvFeedProperties.Items.Clear();
				FeedOverviewDescriptionText.ResetText();
				FeedOverviewStatusText.ResetText();
				txtLastModified.ResetText();
				txtLastChecked.ResetText();
				FeedOverviewStatusPicture.Visible = false;
				
				// Clear image
				FeedOverviewImage.Image = null;
				FeedOverviewImage.Visible = false;
				lblStatusText.Visible = false;
				btnReactivateLink.Visible = false;
                
				// Clear update schedule tab
				lblComparePreviouslyDownloadedItems.Enabled = false;
				grpContent.Enabled = false;
				grpDuplicates.Enabled = false;
				chkDownloadHTML.Enabled = false;
				chkDescriptionChanged.Enabled = false;
				chkLinkChanged.Enabled = false;
				this.optStrict.Enabled = false;
				this.optRelaxed.Enabled = false;
				chkTitleChanged.Enabled = false;
				lblMatch.Enabled = false;
				chkFeedDeactivated.Enabled = false;
				
				// Custom schedule
				grpCustomSchedule.Enabled = false;
				optUseIVNSchedule.Enabled = false;
				optUseCustomSchedule.Enabled = false;
				lblUpdateOn.Enabled = false;
				lblStartingAt.Enabled = false;
				comboCustomUpdateDays.Enabled = false;
				comboCustomUpdateFrequency.Enabled = false;
				pickCustomStartTime.Enabled = false;
				// Uses the current culture, while updateTab formats its default with App.Culture.
				pickCustomStartTime.Text = new DateTime(2004, 1, 1, 8, 0, 0).ToString("T");
                                
				// Folder details
				lblFolderDetailsFolderName.ResetText();
				btnPickFolder.Enabled = false;
				chkDontCleanup.Enabled = false;

				// User authentication
				chkSecureFeed.Enabled = false;
				chkSecureFeed.Checked = false;
				btnApplySecuritySettings.Enabled = false;
				txtUserName.ResetText();
				txtPassword.ResetText();
			} 
			catch (Exception ex)
			{
				SimpleLogger.Log("An error happened while resetting controls: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		#endregion
	}
}
