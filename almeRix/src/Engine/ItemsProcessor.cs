using System;
using System.Text;
using System.Threading;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Net;
using almeRix.Util;
using Outlook = Microsoft.Office.Interop.Outlook;
using Interop.Redemption;
using System.Runtime.InteropServices;

namespace almeRix.Engine{
	internal class ItemsProcessor{
		private static object padLock = new object();

		internal ItemsProcessor(){}

		private static string makeContents3(NewsItem news, ref string encoding){
			if(news == null)
				return null;

			
			char q = '"';
			string content = null;
			string baseurl = null;
			if(news.Link != "" && news.Link != null && news.DownloadHTML){
				try{
					if(news.Link != "" && !news.Link.EndsWith(".pdf")){
						try{
							content = Getter.GetHTML(news.Link, ref encoding, ref baseurl, 30);	
						}catch(Exception e){
							SimpleLogger.Log("Couldn't retrieve content from url: " + news.Link + " due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
							content = null;
						}
					}
				}catch(ThreadAbortException){
				}catch(Exception e){
					SimpleLogger.Log("Couldn't retrieve item: "+news.Link+" due to: "+e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}else{
				content = null;
			}

			StringBuilder ret = new StringBuilder();

			//Ignore content which is a frameset
			if(content != null && RegexUtil.GetInstance().ContainsFrameset(content))
				content = null;

			if(content == null || content.Length == 0){
				ret.Append("<!-- guid: ");
				ret.Append(news.Guid);
				ret.Append("-->");
				ret.Append("<html><head><BASE href=\"");
				ret.Append(baseurl);
				ret.Append("\"/>");
				ret.Append("<STYLE TYPE=\"text/css\">");
				ret.Append(App.Settings.ItemStyles);
				ret.Append("</STYLE>");
				ret.Append("</head><body><div id=\"ivn\">");
				
				if(news.Title != null && news.Title != ""){
					ret.Append("<p class=\"ivnh1\">");
					ret.Append(System.Net.WebUtility.HtmlEncode(news.Title));
					ret.Append("</p>");
				}
				
				if(news.Description != null && news.Description != ""){
					ret.Append("<p class=\"ivndescription\">");
					ret.Append(news.Description);
					ret.Append("</p>");
				}

				if(news.Link != null && news.Link != ""){
					ret.Append("<p class=\"ivnsource\">Source: <a href="); 
					ret.Append(q); ret.Append(System.Net.WebUtility.HtmlEncode(news.Link)); ret.Append(q);
					ret.Append(" target="); ret.Append(q); ret.Append("_top"); ret.Append(q);
					ret.Append(">");
					ret.Append(System.Net.WebUtility.HtmlEncode(news.Link));
					ret.Append("</a></p>");
				}

				if(news.Comments != null && news.Comments != ""){
					ret.Append("<p class=\"ivncomment\">Comment: <a href="); 
					ret.Append(q); ret.Append(System.Net.WebUtility.HtmlEncode(news.Comments)); ret.Append(q);
					ret.Append(" target="); ret.Append(q); ret.Append("_top"); ret.Append(q);
					ret.Append(">");
					ret.Append(System.Net.WebUtility.HtmlEncode(news.Comments));
					ret.Append("</a></p>");
				}

				ret.Append("<p></p></div></body></html>");
				return ret.ToString();
			}else{

				if(App.Settings.Updating.OnlyDisplayContent){
					return ret.Append(RegexUtil.GetInstance().FixHTMLRelativeReferences(content, baseurl, false)).ToString();
				}

				ret.Append("<!-- guid: ");
				ret.Append(news.Guid);
				ret.Append("-->");
				ret.Append("<div id=\"ivn\">");
				
				if(news.Title != null && news.Title != ""){
					ret.Append("<p class=\"ivnh1\">");
					ret.Append(System.Net.WebUtility.HtmlEncode(news.Title));
					ret.Append("</p>");
				}
				
				if(news.Description != null && news.Description != ""){
					ret.Append("<p class=\"ivndescription\">");
					ret.Append(news.Description);
					ret.Append("</p>");
				}

				if(news.Link != null && news.Link != ""){
					ret.Append("<p class=\"ivnsource\">Source: <a href="); 
					ret.Append(q); ret.Append(System.Net.WebUtility.HtmlEncode(news.Link)); ret.Append(q);
					ret.Append(" target="); ret.Append(q); ret.Append("_top"); ret.Append(q);
					ret.Append(">");
					ret.Append(System.Net.WebUtility.HtmlEncode(news.Link));
					ret.Append("</a></p>");
				}

				if(news.Comments != null && news.Comments != ""){
					ret.Append("<p class=\"ivncomment\">Comment: <a href="); 
					ret.Append(q); ret.Append(System.Net.WebUtility.HtmlEncode(news.Comments)); ret.Append(q);
					ret.Append(" target="); ret.Append(q); ret.Append("_top"); ret.Append(q);
					ret.Append(">");
					ret.Append(System.Net.WebUtility.HtmlEncode(news.Comments));
					ret.Append("</a></p>");
				}
				ret.Append("<p></p></div>");

				try{
					content = RegexUtil.GetInstance().FixHTMLRelativeReferences(content, baseurl, true);
					return RegexUtil.GetInstance().InjectDescriptionIntoBody(ret.ToString(), content);
				}catch(Exception e){
					SimpleLogger.Log("Couldn't retrieve content from url: " + news.Link + " due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.INFO);
				}
				return "";
			}
		}

		/// <summary>
		/// Posts the item into the outlook-folder passed in
		/// Fills the fields with the news-data
		/// </summary>
		/// <param name="news">The news-item</param>
		/// <param name="feedFolder">Outlook-folder where the item should be posted</param>
		/// <param name="f">The feed object</param>
		internal static void PostItem(NewsItem news, Outlook.MAPIFolder feedFolder, Feed f){
			if(news==null)
				return;

			//It seems there can be a problem when downloading feeds when the network connections was lost, the reason for this is 
			//most likely sockets that werent closed.
			//This workaround will skip this problem.
			if(!almeRix.Util.Network.IsConnectedToInternet())
				return;

			string contents = "";
			string itemrealencoding = null;

			//The post-item
			Outlook.PostItem pi = null;

			//Missing used for setting missing values in item.
			object m = System.Reflection.Missing.Value;

			//If we're going to display a balloon we need to get the colors from the system if it's not available yet
			//We check the "Quitting"-flag, because if the program is quitting it doesnt make sense to go on.
			if(App.Settings.DisplayBalloon && !App.Quitting && !almeRix.UI.Balloon.Available)
				almeRix.UI.Balloon.Instance.UpdateColors();
			
			//Fix Content
			contents = makeContents3(news, ref itemrealencoding);
				
			if(App.Settings.Updating.OnlyDisplayDescription && !news.DownloadHTML){
				news.Encoding = f.Encoding;
			}else if(itemrealencoding != null){
				news.Encoding = itemrealencoding;
			}else{
				news.Encoding = f.Encoding;
			}

			int usecodepage = 0;
			try{
				if(news.Encoding != null && news.Encoding != "")
					usecodepage = System.Text.Encoding.GetEncoding(news.Encoding).CodePage;
			}catch(Exception){
			}

			try{
				try{
					//Determine the from in the postitem
					//0: Title of the feed
					//1: Explicit author in the item
					//2: Webmaster
					string from = null; //empty
					string fromemail = null; 

					//For normal channels use rss-channel
					from = f.Channel.Title;
					if(news.Author != null && news.Author != ""){
						//If item has given author - USE THAT ONE!
						from = news.Author;
						if(news.Author.IndexOf("@") > -1)
							fromemail = news.Author;
					}

					//Take webmaster email to force imap-synchronization if fromemail = ""
					if(fromemail == null || fromemail == "")
						if(f.Channel.Webmaster != null && f.Channel.Webmaster.IndexOf("@") > -1)
							fromemail = f.Channel.Webmaster;
					
					//Take managing editor email to force imap-synchronization if fromemail = ""
					if(fromemail == null || fromemail == "")
						if(f.Channel.ManagingEditor != null && f.Channel.ManagingEditor.IndexOf("@") > -1)
							fromemail = f.Channel.ManagingEditor;

					if(fromemail == null || fromemail == ""){
						//Fake email based on feed url
						System.Uri iri = new System.Uri(f.Channel.Link);
						if(iri.Host.StartsWith("www.")){
							fromemail = iri.Host.Replace("www.", "rss@");
						}else{
							fromemail = "rss@" + iri.Host;
						}
					}

					string entryid = null;

					try{
						//OL is not thread-safe, so we lock while manipulating the item
						lock(padLock){
							pi = (Outlook.PostItem)feedFolder.Items.Add(Outlook.OlItemType.olPostItem);
							pi.MessageClass = "IPM.Post.almeRix";

							if(usecodepage != 0)//0 is none
								pi.InternetCodepage = usecodepage;

							pi.Save();

							FixPostItem(pi, news, from, fromemail, f);

							//entryid and storeid is neccessary in order to run repair/resync after receiving items
							entryid = pi.EntryID;

							//Get PostItem
							while(Marshal.IsComObject(pi) && Marshal.ReleaseComObject(pi) > 0){}
							Outlook.PostItem pis = App.OutlookProcess.GetPostItemByID(entryid, feedFolder.StoreID);
							
							//Properties
							pis.Subject			= news.Title;
							pis.Body			= news.Description;
							pis.BodyFormat		= Outlook.OlBodyFormat.olFormatHTML;
							pis.HTMLBody		= contents;
							string msgClass = pis.MessageClass;

							//Set Custom Properties
							if(pi != null){
								Outlook.UserProperty con1 = pis.UserProperties.Add("Feed", Outlook.OlUserPropertyType.olText, true, m);
								con1.Value = news.Channel;

								Outlook.UserProperty con2 = pis.UserProperties.Add("PublicationDate", Outlook.OlUserPropertyType.olDateTime, true, m);
								con2.Value = news.PublicationDate.ToLocalTime();

								Outlook.UserProperty con3 = pis.UserProperties.Add("Group", Outlook.OlUserPropertyType.olText, true, m);
								con3.Value = news.Category;

								Outlook.UserProperty con4 = pis.UserProperties.Add("Creator", Outlook.OlUserPropertyType.olText, true, m);
								con4.Value = from;

								Utility.ReleaseComObjectOk(con1);
								Utility.ReleaseComObjectOk(con2);
								Utility.ReleaseComObjectOk(con3);
								Utility.ReleaseComObjectOk(con4);

							}else{
								SimpleLogger.Log("Could not set custom fields! ", "ItemsProcessor.PostItem", SimpleLogger.LogMessageTypes.ERROR);
							}

							pis.MessageClass = msgClass;

							pis.Post();
							if(!App.Settings.Updating.AutoMarkRead)
								pis.UnRead = true;
							
							pis.Close(Outlook.OlInspectorClose.olSave);
						}
					}catch(System.Threading.ThreadAbortException){
						Thread.ResetAbort();
						if(pi != null)
							pi.Delete();
						return;
					}catch(Exception e){
						SimpleLogger.Log("Error while creating postitem for feed: " + f.Channel.Link + ".\nThe error was: " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);

						//If the mailbox-folder is maximized we dont want to continue to process feeds however this is not a TIMEOUT error!
						if(e.Message.IndexOf("reached its maximum size") > -1){
							App.StopProcessingFeeds = true;
							throw;
						}

						if(pi != null){
							pi.Delete();
							throw;
						}
					}

					//Show Balloon
					try{
						if(App.Settings.DisplayBalloon && !news.IsError && news.Title != "" && news.Title != null && !App.StopProcessingFeeds && !App.Quitting){

							//If balloon is off for some minutes
							if(App.BalloonTemporarilyHidden && App.BalloonHiddenTicks != 0){
								long now = DateTime.Now.Ticks - App.BalloonHiddenTicks;
								if(now > 0){
									TimeSpan ts = new TimeSpan(now);
									if(ts.TotalMinutes < App.Settings.BalloonHideMinutes){
										return;
									}else{
										App.BalloonTemporarilyHidden = false;
									}
								}else{
									return;
								}
							}

							news.FolderStoreID = feedFolder.StoreID;
							almeRix.UI.Balloon.Instance.AddItem(news, entryid);
						}	
					}catch(Exception e){
						SimpleLogger.Log("Error: An error occured opening the balloon due to " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					}

				}catch(ThreadAbortException){ //From RSS.NET, this should never happen in outlook (Only from console).
				}catch(Exception e){
					SimpleLogger.Log("Error: Could not post the news item due to " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					//We might have created the item by now
					try{
						if(pi != null)
							pi.Delete();
					}catch{
					}

					return;
				}
			}finally{
				while(pi != null && Marshal.IsComObject(pi) && !App.Quitting && !App.StopProcessingFeeds && (Marshal.ReleaseComObject(pi) > 0)){}
			}
		}
		

		/// <summary>
		/// Posts the item into the outlook-folder passed in
		/// Fills the fields with the news-data
		/// </summary>
		/// <param name="news">The news-item</param>
		/// <param name="feedFolder">Outlook-folder where the item should be posted</param>
		/// <param name="f">The feed object</param>
		internal static void PostItemWORKS(NewsItem news, Outlook.MAPIFolder feedFolder, Feed f){
			if(news==null)
				return;

			//It seems there can be a problem when downloading feeds when the network connections was lost, the reason for this is 
			//most likely sockets that werent closed.
			//This workaround will skip this problem.
			if(!almeRix.Util.Network.IsConnectedToInternet())
				return;

			//Skipping balloon configuration, this should be moved to UpdateFeedFolder
			if(news.Title != "Customize this feed"){

				//The post-item
				Outlook.PostItem pi = null;

				//Missing used for setting missing values in item.
				object m = System.Reflection.Missing.Value;

				try{
					try{
						string entryid = null;

						try{
							lock(padLock){
								pi = (Outlook.PostItem)feedFolder.Items.Add(Outlook.OlItemType.olPostItem);
								pi.Save();

								//Properties
								pi.Subject			= news.Title;
								pi.Body				= news.Description;
								pi.BodyFormat		= Outlook.OlBodyFormat.olFormatHTML;
								pi.HTMLBody			= news.Description;

								if(!App.Settings.Updating.AutoMarkRead)
									pi.UnRead = true;

								pi.Post();
								pi.Close(Outlook.OlInspectorClose.olSave);
								entryid = pi.EntryID;
							}
						}catch(System.Threading.ThreadAbortException){
							Thread.ResetAbort();
							if(pi != null)
								pi.Delete();
							return;
						}catch(Exception e){
							SimpleLogger.Log("Error while creating postitem for feed: " + f.Channel.Link + ".\nThe error was: " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);

							//If the mailbox-folder is maximized we dont want to continue to process feeds however this is not a TIMEOUT error!
							if(e.Message.IndexOf("reached its maximum size") > -1){
								App.StopProcessingFeeds = true;
								throw;
							}

							if(pi != null){
								pi.Delete();
								throw;
							}
						}

						//Show Balloon
						try{
							if(App.Settings.DisplayBalloon && !news.IsError && news.Title != "" && news.Title != null && !App.StopProcessingFeeds && !App.Quitting){

								//If balloon is off for some minutes
								if(App.BalloonTemporarilyHidden && App.BalloonHiddenTicks != 0){
									long now = DateTime.Now.Ticks - App.BalloonHiddenTicks;
									if(now > 0){
										TimeSpan ts = new TimeSpan(now);
										if(ts.TotalMinutes < App.Settings.BalloonHideMinutes){
											return;
										}else{
											App.BalloonTemporarilyHidden = false;
										}
									}else{
										return;
									}
								}

								almeRix.UI.Balloon.Instance.AddItem(news, entryid);
							}	
						}catch(Exception e){
							SimpleLogger.Log("Error: An error occured opening the balloon due to " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
						}

					}catch(ThreadAbortException){ //From RSS.NET, this should never happen in outlook (Only from console).
					}catch(Exception e){
						SimpleLogger.Log("Error: Could not post the news item due to " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
						//We might have created the item by now
						try{
							if(pi != null)
								pi.Delete();
						}catch{
						}

						return;
					}
				}finally{
					while(pi != null && (Marshal.ReleaseComObject(pi) > 0)){}
				}
			}
		}

		/// <summary>
		/// Posts the item into the outlook-folder passed in
		/// Fills the fields with the news-data
		/// </summary>
		/// <param name="news">The news-item</param>
		/// <param name="feedFolder">Outlook-folder where the item should be posted</param>
		/// <param name="f">The feed object</param>
		internal static void PostItemX(NewsItem news, Outlook.MAPIFolder feedFolder, Feed f){
			if(news==null)
				return;

			//It seems there can be a problem when downloading feeds when the network connections was lost, the reason for this is 
			//most likely sockets that werent closed.
			//This workaround will skip this problem.
			if(!almeRix.Util.Network.IsConnectedToInternet())
				return;

			//Skipping balloon configuration, this should be moved to UpdateFeedFolder
			if(news.Title != "Customize this feed"){

				string contents = "";
				string itemrealencoding = null;

				//The post-item
				Outlook.PostItem pi = null;

				try{
					//If we're going to display a balloon we need to get the colors from the system if it's not available yet
					//We check the "Quitting"-flag, because if the program is quitting it doesnt make sense to go on.
					if(App.Settings.DisplayBalloon && !App.Quitting && !almeRix.UI.Balloon.Available)
						almeRix.UI.Balloon.Instance.UpdateColors();

					contents = makeContents3(news, ref itemrealencoding);

					if(App.Settings.Updating.OnlyDisplayDescription && !news.DownloadHTML){
						news.Encoding = f.Encoding;
					}else if(itemrealencoding != null){
						news.Encoding = itemrealencoding;
					}else{
						news.Encoding = f.Encoding;
					}

					//Missing used for setting missing values in item.
					object m = System.Reflection.Missing.Value;

					//Don't add stuff to the deleted items folder
					try{
						if(((Outlook.MAPIFolder)feedFolder.Parent).Name == App.OutlookProcess.DeletedItemsFolder().Name)
							return;
					}catch{
						return;
					}

					int usecodepage = 0;
					try{
						if(news.Encoding != null && news.Encoding != "")
							usecodepage = System.Text.Encoding.GetEncoding(news.Encoding).CodePage;
					}catch(Exception){
					}

					if(f.Unsubscribed){
						return;
					}

					string entryid = null;

					try{
						try{
							//Critical section
							lock(padLock){
								//Determine the from in the postitem
								//0: Title of the feed
								//1: Explicit author in the item
								//2: Webmaster
								string from = null; //empty
								string fromemail = null; 

								//For normal channels use rss-channel
								from = f.Channel.Title;
								if(news.Author != null && news.Author != ""){
									//If item has given author - USE THAT ONE!
									from = news.Author;
									if(news.Author.IndexOf("@") > -1)
										fromemail = news.Author;
								}

								//Take webmaster email to force imap-synchronization if fromemail = ""
								if(fromemail == null || fromemail == "")
									if(f.Channel.Webmaster != null && f.Channel.Webmaster.IndexOf("@") > -1)
										fromemail = f.Channel.Webmaster;
							
								//Take managing editor email to force imap-synchronization if fromemail = ""
								if(fromemail == null || fromemail == "")
									if(f.Channel.ManagingEditor != null && f.Channel.ManagingEditor.IndexOf("@") > -1)
										fromemail = f.Channel.ManagingEditor;

								if(fromemail == null || fromemail == ""){
									//Fake email based on feed url
									System.Uri iri = new System.Uri(f.Channel.Link);
									if(iri.Host.StartsWith("www.")){
										fromemail = iri.Host.Replace("www.", "rss@");
									}else{
										fromemail = "rss@" + iri.Host;
									}
								}

								//Stop if the program is quitting
								if(App.Quitting){
									return;
								}

								pi = (Outlook.PostItem)feedFolder.Items.Add(Outlook.OlItemType.olPostItem);
								pi.UnRead = false;
								pi.MessageClass = "IPM.Post.almeRix";
							
								pi.Save();

								//entryid and storeid is neccessary in order to run repair/resync after receiving items
								entryid = pi.EntryID;
								string storeid = feedFolder.StoreID;
								
								pi = null;
								pi = App.OutlookProcess.GetPostItemByID(entryid, storeid);
								
								if(usecodepage != 0)//0 is none
									pi.InternetCodepage = usecodepage;

								//Properties
								pi.Subject			= news.Title;
								pi.Body				= news.Description;
								pi.BodyFormat		= Outlook.OlBodyFormat.olFormatHTML;
								pi.HTMLBody			= contents;

								//Set Custom Properties
								if(pi != null){
									Outlook.UserProperty con1 = pi.UserProperties.Add("Feed", Outlook.OlUserPropertyType.olText, true, m);
									con1.Value = news.Channel;

									Outlook.UserProperty con2 = pi.UserProperties.Add("PublicationDate", Outlook.OlUserPropertyType.olDateTime, true, m);
									con2.Value = news.PublicationDate.ToLocalTime();

									Outlook.UserProperty con3 = pi.UserProperties.Add("Group", Outlook.OlUserPropertyType.olText, true, m);
									con3.Value = news.Category;

									Outlook.UserProperty con4 = pi.UserProperties.Add("Creator", Outlook.OlUserPropertyType.olText, true, m);
									con4.Value = from;

								}else{
									SimpleLogger.Log("Could not set custom fields! ", "ItemsProcessor.PostItem", SimpleLogger.LogMessageTypes.ERROR);
								}

								pi.MessageClass = "IPM.Post.almeRix";
								FixPostItemX(pi.EntryID, feedFolder.StoreID, news, from, fromemail, f);

								pi.Post();
								if(!App.Settings.Updating.AutoMarkRead)
									pi.UnRead = true;

								pi.Close(Outlook.OlInspectorClose.olSave);
							}
						}catch(System.Threading.ThreadAbortException){
							Thread.ResetAbort();
							if(pi != null)
								pi.Delete();
							return;
						}catch(Exception e){
							SimpleLogger.Log("Error while creating postitem for feed: " + f.Channel.Link + ".\nThe error was: " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);

							//If the mailbox-folder is maximized we dont want to continue to process feeds however this is not a TIMEOUT error!
							if(e.Message.IndexOf("reached its maximum size") > -1){
								App.StopProcessingFeeds = true;
								throw;
							}

							if(pi != null){
								pi.Delete();
								throw;
							}
						}
					}finally{
						Utility.ReleaseComObject(pi);
						pi = null;
					}

					//Show Balloon
					try{
						if(App.Settings.DisplayBalloon && !news.IsError && news.Title != "" && news.Title != null && !App.StopProcessingFeeds && !App.Quitting){

							//If balloon is off for some minutes
							if(App.BalloonTemporarilyHidden && App.BalloonHiddenTicks != 0){
								long now = DateTime.Now.Ticks - App.BalloonHiddenTicks;
								if(now > 0){
									TimeSpan ts = new TimeSpan(now);
									if(ts.TotalMinutes < App.Settings.BalloonHideMinutes){
										return;
									}else{
										App.BalloonTemporarilyHidden = false;
									}
								}else{
									return;
								}
							}

							almeRix.UI.Balloon.Instance.AddItem(news, entryid);
						}	
					}catch(Exception e){
						SimpleLogger.Log("Error: An error occured opening the balloon due to " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					}
				}catch(ThreadAbortException){
				}catch(Exception e){
					SimpleLogger.Log("Error: Could not post the news item due to " + e.Message + ".", e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
					try{
						if(pi != null)
							pi.Delete();
					}catch{
					}
					Utility.ReleaseComObjects(pi);
					pi = null;
					return;
				}
			}
		}
		
		/// <summary>
		/// Sets the submit time, sender and topic MAPI properties of the post item.
		/// </summary>
		private static void FixPostItem(Outlook.PostItem pi, NewsItem news, string from, string fromEmail, Feed f){
			MAPIUtils mu = null;

			try{
				mu = new MAPIUtilsClass();
				object dt = news.PublicationDate;
				int PR_CLIENT_SUBMIT_TIME = System.Convert.ToInt32("0x0E060040", 16);

				mu.HrSetOneProp(pi.MAPIOBJECT, PR_CLIENT_SUBMIT_TIME, dt, true);
				int PR_SENDER_NAME = System.Convert.ToInt32("0x0C1A001E", 16);
				int PR_SENDER_EMAIL_ADDRESS = System.Convert.ToInt32("0x0C1F001E", 16);
				int PR_SENT_REPRESENTING_NAME = System.Convert.ToInt32("0x0042001E", 16);
				int PR_SENT_REPRESENTING_ADDRTYPE = System.Convert.ToInt32("0x0064001E", 16);
				int PR_SENT_REPRESENTING_EMAIL_ADDRESS = System.Convert.ToInt32("0x0065001E", 16);

				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENDER_NAME, from, true);// SenderName = from
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENDER_EMAIL_ADDRESS, fromEmail, true);//SenderEmail
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENT_REPRESENTING_NAME, from, true);//Sent-representing
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENT_REPRESENTING_EMAIL_ADDRESS, fromEmail, true);//Sent-representing
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENT_REPRESENTING_ADDRTYPE, "SMTP", true);//Sent-representing
				int PR_CONVERSATION_TOPIC_W = System.Convert.ToInt32("0x0070001F", 16);
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_CONVERSATION_TOPIC_W, news.Title, true);

				pi.Subject = pi.Subject;
				pi.Close(Outlook.OlInspectorClose.olSave);

			}catch(System.Threading.ThreadAbortException){
			}catch(Exception e){
				SimpleLogger.Log("Could not fix postitem: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}finally{
				if(mu != null)
					mu.Cleanup();
				mu = null;

				Utility.ReleaseComObject(pi);
				pi = null;
			}
		}
		/// <summary>
		/// Looks up the post item by id and sets its submit time, sender and topic MAPI properties.
		/// </summary>
		private static void FixPostItemX(string entryID, string storeID, NewsItem news, string from, string fromEmail, Feed f){
			Outlook.PostItem pi = null;
			MAPIUtils mu = null;

			try{
				mu = new MAPIUtilsClass();
				object dt = news.PublicationDate;

				pi = App.OutlookProcess.GetPostItemByID(entryID, storeID);

				int PR_CLIENT_SUBMIT_TIME = System.Convert.ToInt32("0x0E060040", 16);

				mu.HrSetOneProp(pi.MAPIOBJECT, PR_CLIENT_SUBMIT_TIME, dt, true);
				int PR_SENDER_NAME = System.Convert.ToInt32("0x0C1A001E", 16);
				int PR_SENDER_EMAIL_ADDRESS = System.Convert.ToInt32("0x0C1F001E", 16);
				int PR_SENT_REPRESENTING_NAME = System.Convert.ToInt32("0x0042001E", 16);
				int PR_SENT_REPRESENTING_ADDRTYPE = System.Convert.ToInt32("0x0064001E", 16);
				int PR_SENT_REPRESENTING_EMAIL_ADDRESS = System.Convert.ToInt32("0x0065001E", 16);

				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENDER_NAME, from, true);// SenderName = from
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENDER_EMAIL_ADDRESS, fromEmail, true);//SenderEmail
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENT_REPRESENTING_NAME, from, true);//Sent-representing
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENT_REPRESENTING_EMAIL_ADDRESS, fromEmail, true);//Sent-representing
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_SENT_REPRESENTING_ADDRTYPE, "SMTP", true);//Sent-representing
				int PR_CONVERSATION_TOPIC_W = System.Convert.ToInt32("0x0070001F", 16);
				mu.HrSetOneProp(pi.MAPIOBJECT, PR_CONVERSATION_TOPIC_W, news.Title, true);

				pi.Subject = pi.Subject;
				pi.Close(Outlook.OlInspectorClose.olSave);

			}catch(System.Threading.ThreadAbortException){
			}catch(Exception e){
				SimpleLogger.Log("Could not fix postitem: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}finally{
				mu.Cleanup();
				mu = null;

				Utility.ReleaseComObject(pi);
				pi = null;
			}
		}
	}
}
