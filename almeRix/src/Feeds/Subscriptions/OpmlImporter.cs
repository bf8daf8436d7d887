/*
 * Loads an OPML document from a local path or a URL, then walks its outline tree. Each outline
 * that looks like a subscription is passed, with its category path, to a caller-supplied
 * OPMLItemDelegate. ReadOPML reports problems in message boxes and returns null instead of
 * throwing, and WalkOPML does nothing when given null. The recursive reader recognizes three
 * outline shapes: outlines with text, outlines with a title and a type, and outlines with a title
 * but no type.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// Parses an OPML-file containing RSS subscriptions.
	/// </summary>
	internal class OpmlImporter
	{
		internal static Opml ReadOPML(string fileName)
		{
			Opml o = null;
			try
			{
				// An argument containing a backslash is read as a local file; anything else is
				// passed to ParseXML as a URL.
				if (fileName.IndexOf("\\") > -1)
				{
					try
					{
						o = Opml.ReadXml(fileName);
					}
					catch (System.IO.FileNotFoundException fnfe)
					{
						Cursor.Current = Cursors.WaitCursor;
						// Shows the localized file-not-found text built by ReadXml as it is.
						MessageBox.Show(
							fnfe.Message,
							"almeRix",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						Cursor.Current = Cursors.Default;
						return null;
					}
					catch (Exception )
					{
						Cursor.Current = Cursors.Default;
						String msg = String.Format(App.GetResourceExceptionString("ErrorOpenFile"), 
													System.Environment.NewLine,  
													fileName);
						MessageBox.Show(
							msg,
							"almeRix",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return null;
					}
				}
				else
				{
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						o = Opml.ParseXML(fileName);
						Cursor.Current = Cursors.Default;
					}
					catch(Exception pe)
					{
						Cursor.Current = Cursors.Default;
						String msg = 
							String.Format(App.GetResourceExceptionString("ErrorReadingOPML"), pe.Message);
						MessageBox.Show(
							msg,
							"almeRix",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
								
						return null;
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception )
			{
				Cursor.Current = Cursors.Default;	
			}
			return o;
		}
		
		internal static void WalkOPML(Opml opml, string Category, OPMLItemDelegate updateTarget) 
		{
			if (opml != null)
			{
				try
				{
					// readOPMLOutlineRecursively catches its own errors, so an exception here
					// comes from a missing body or outline array. It stops the walk, and items
					// already passed to the delegate stay added.
					foreach(OpmlOutline outline in opml.body.outline) 
					{
						readOPMLOutlineRecursively(outline, Category, updateTarget);
					}
				}
				catch(Exception e)
				{
					try
					{
						string msg = string.Format(App.GetResourceString("MsgBoxImportReadErrors2"),
							System.Environment.NewLine, e.Message);
						MessageBox.Show(
							msg,
							"Import Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
					}
					catch (System.Threading.ThreadAbortException)
					{
					}
					catch {}
				}
			}
		}
		
		/// <summary>
		/// The three checks below are independent. An outline that matches more than one is handed
		/// to the delegate once per match, and its children are walked once per match.
		/// </summary>
		private static void readOPMLOutlineRecursively(
			OpmlOutline o,
			string category, 
			OPMLItemDelegate addOPMLItem)
		{
			try
			{
				// A text outline becomes an item if its type is "link", or if it has no type and a
				// non-empty xmlUrl. Its children extend the category path, so category "News" and
				// text "Tech" give "News / Tech".
				if (o.text != null && o.text != "")
				{
					if (o.type != null && o.type != "")
					{
						if (o.type == "link")
							addOPMLItem(o, category);
					}
					else if (o.xmlUrl != null && o.xmlUrl != "")
					{
						addOPMLItem(o, category);
					}
					if (o.outline != null) 
					{
						foreach (OpmlOutline outline in o.outline) 
						{
							string c;
							if (category == "")
								c = o.text;
							else
								c = category + " / " + o.text;

							readOPMLOutlineRecursively(
								outline, 
								c,
								addOPMLItem);
						}
					}
				}

				// A titled outline with a type becomes an item only when the type is "rss". Its
				// children take this title as their whole category, replacing the inherited path
				// instead of extending it.
				if (o.title != null && o.title != "" && o.type != null)
				{
					if (o.type != null && 
						o.type != "" && 
						o.type == "rss")
					{
						addOPMLItem(o, category);
					}
					if (o.outline != null) 
					{
						foreach (OpmlOutline outline in o.outline) 
						{
							string c;
							if (o.title == "")
								c = category;
							else
								c = o.title;

							readOPMLOutlineRecursively(
								outline,
								c,
								addOPMLItem);
						}
					}
				}

				// A titled outline without a type is an item when it has no children, and
				// otherwise acts as a category named by its title.
				if (o.title != null && o.title != "" && o.type == null)
				{
					if (o.outline != null) 
					{
						foreach (OpmlOutline outline in o.outline) 
						{
							string c;
							if (o.title == "")
								c = category;
							else
								c = o.title;

							readOPMLOutlineRecursively(
								outline, 
								c,
								addOPMLItem);
						}
					}
					else 
					{
						addOPMLItem(o, category);
					}
				}
			}
			catch(Exception e)
			{
				// The error is only logged, so the caller's loop goes on with the next sibling
				// outline.
				SimpleLogger.Log("Error reading OPML file due to: " + e.Message, e.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}	
	}
}
