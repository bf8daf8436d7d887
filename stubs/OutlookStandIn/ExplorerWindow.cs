// Stands in for Outlook's windows: the explorer (command bars as buttons, popups as drop-down menus,
// the folder tree, the items of the current folder, which can be dragged onto a folder), the folder
// picker, and the item window (a new post's subject and body with a Post button, else the item as text).
// It polls the object model twice a second, so the add-in may change bars and items from any thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
	internal class ExplorerWindow : Form
	{
		private readonly ExplorerClass explorer;
		private readonly Panel bars = new Panel { Dock = DockStyle.Top, AutoSize = true };
		private readonly TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false, AllowDrop = true };
		private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
		private string barsShown, treeShown, itemsShown;

		internal ExplorerWindow(ExplorerClass explorer)
		{
			this.explorer = explorer;
			Text = "Outlook";
			Width = 900;
			Height = 600;
			list.Columns.Add("Subject", 450);
			list.Columns.Add("Received", 160);
			list.Columns.Add("Unread", 60);
			Controls.Add(list);
			Controls.Add(tree);
			Controls.Add(bars);
			tree.AfterSelect += delegate
			{
				if (tree.SelectedNode.Tag != explorer.CurrentFolder) explorer.CurrentFolder = (MAPIFolder)tree.SelectedNode.Tag;
			};
			list.SelectedIndexChanged += delegate { explorer.Selected = list.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag).ToList(); };
			list.DoubleClick += delegate { foreach (ListViewItem i in list.SelectedItems) ((PostItem)i.Tag).Display(); };
			// items dragged onto a folder of the tree move there
			list.ItemDrag += delegate { list.DoDragDrop(list.SelectedItems.Cast<ListViewItem>().Select(i => (PostItemClass)i.Tag).ToArray(), DragDropEffects.Move); };
			tree.DragOver += (s, e) => e.Effect = DropFolder(e) != null ? DragDropEffects.Move : DragDropEffects.None;
			tree.DragDrop += (s, e) =>
			{
				foreach (PostItemClass i in (PostItemClass[])e.Data.GetData(typeof(PostItemClass[]))) i.Move(DropFolder(e));
			};
			Activated += delegate { explorer.RaiseActivate(); };
			FormClosed += delegate { explorer.RaiseClose(); };
			Timer poll = new Timer { Interval = 500 };
			poll.Tick += delegate { Poll(); };
			poll.Start();
		}

		/// <summary>The folder under the dragged items, other than theirs; null when there is none.</summary>
		private MAPIFolder DropFolder(DragEventArgs e)
		{
			TreeNode n = tree.GetNodeAt(tree.PointToClient(new Point(e.X, e.Y)));
			return n != null && n.Tag != explorer.CurrentFolder && e.Data.GetDataPresent(typeof(PostItemClass[])) ? (MAPIFolder)n.Tag : null;
		}

		internal void UI(Action a)
		{
			if (IsHandleCreated && InvokeRequired) Invoke(a); else a();
		}

		private void Poll()
		{
			string sig = Bars(explorer.CommandBars);
			if (sig != barsShown)
			{
				barsShown = sig;
				bars.Controls.Clear();
				foreach (CommandBar bar in explorer.CommandBars)
					if (bar.Visible)
					{
						ToolStrip strip = new ToolStrip { Dock = DockStyle.Top };
						Walk(bar.Controls, new StringBuilder(), strip.Items);
						bars.Controls.Add(strip);
					}
			}
			MAPIFolder[] roots = explorer.Application.Session.Folders.Cast<MAPIFolder>().ToArray();
			sig = string.Join("|", roots.Select(Tree)) + explorer.CurrentFolder.EntryID;
			if (sig != treeShown)
			{
				treeShown = sig;
				tree.Nodes.Clear();
				List<TreeNode> all = new List<TreeNode>();
				foreach (MAPIFolder root in roots) tree.Nodes.Add(Node(root, all));
				tree.ExpandAll();
				tree.SelectedNode = all.FirstOrDefault(n => n.Tag == explorer.CurrentFolder);
			}
			PostItemClass[] items = explorer.CurrentFolder.Items.ToArray();
			sig = explorer.CurrentFolder.EntryID + string.Join("|", items.Select(i => i.EntryID + i.UnRead + i.Subject));
			if (sig != itemsShown)
			{
				itemsShown = sig;
				list.Items.Clear();
				foreach (PostItemClass i in items)
					list.Items.Add(new ListViewItem(new[] { i.Subject, i.CreationTime.ToString("g"), i.UnRead ? "*" : "" }) { Tag = i });
			}
		}

		private static string Bars(CommandBars commandBars)
		{
			StringBuilder sig = new StringBuilder();
			foreach (CommandBar bar in commandBars)
			{
				sig.Append(bar.Name).Append(bar.Visible).Append('[');
				Walk(bar.Controls, sig, null);
				sig.Append(']');
			}
			return sig.ToString();
		}

		/// <summary>Describes the controls into sig and, given items, makes their buttons and menus.</summary>
		private static void Walk(IEnumerable controls, StringBuilder sig, ToolStripItemCollection items, bool inMenu = false)
		{
			foreach (CommandBarControl c in controls)
			{
				sig.Append(c.Caption).Append(c.Enabled).Append(c.Visible).Append(c.BeginGroup).Append('(');
				CommandBarPopup popup = c as CommandBarPopup;
				ToolStripItem item = null;
				if (items != null && c.Visible)
				{
					if (c.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
					item = inMenu ? new ToolStripMenuItem(c.Caption)
						: popup != null ? new ToolStripDropDownButton(c.Caption) : (ToolStripItem)new ToolStripButton(c.Caption);
					item.ToolTipText = c.TooltipText;
					item.Enabled = c.Enabled;
					if (popup == null) item.Click += delegate { c.Execute(); };
					items.Add(item);
				}
				if (popup != null)
					Walk(popup.Controls, sig, item == null ? null : ((ToolStripDropDownItem)item).DropDownItems, true);
				sig.Append(')');
			}
		}

		private static string Tree(MAPIFolder f)
		{
			return f.EntryID + f.Name + "(" + string.Join(",", f.Folders.Cast<MAPIFolder>().Select(Tree)) + ")";
		}

		private static TreeNode Node(MAPIFolder f, List<TreeNode> all)
		{
			TreeNode n = new TreeNode(f.Name) { Tag = f };
			all.Add(n);
			foreach (MAPIFolder sub in f.Folders) n.Nodes.Add(Node(sub, all));
			return n;
		}

		internal class ItemWindow : Form
		{
			/// <summary>For a post not yet in its folder, its subject and body can be written, and Post posts it and closes the window.</summary>
			internal ItemWindow(InspectorClass inspector, string title, string text)
			{
				PostItem newPost = inspector.CurrentItem is PostItem && ((PostItem)inspector.CurrentItem).EntryID == null ? (PostItem)inspector.CurrentItem : null;
				Text = title;
				Width = 600;
				Height = 400;
				TextBox body = new TextBox { Text = text, Multiline = true, ReadOnly = newPost == null, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
				Controls.Add(body);
				if (newPost != null)
				{
					TextBox subject = new TextBox { Text = newPost.Subject, Dock = DockStyle.Top };
					Button post = new Button { Text = "Post", Dock = DockStyle.Top };
					post.Click += delegate
					{
						newPost.Subject = subject.Text;
						newPost.Body = body.Text;
						// the HTML that Outlook's editor keeps beside the text
						newPost.HTMLBody = "<html><body><p>" + WebUtility.HtmlEncode(body.Text).Replace("\r", "").Replace("\n", "<br>") + "</p></body></html>";
						newPost.Post();
						Close();
					};
					Controls.Add(subject);
					Controls.Add(new Label { Text = "Subject:", Dock = DockStyle.Top, AutoSize = true });
					Controls.Add(post);
				}
				FormClosed += delegate { inspector.RaiseClose(); };
			}
		}

		internal class FolderPicker : Form
		{
			private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill };
			// Mono's TreeView forgets its selection when the dialog closes, so the pick is kept here.
			private MAPIFolder folder;

			internal FolderPicker(IEnumerable roots)
			{
				Text = "Select Folder";
				Width = 350;
				Height = 450;
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
				Controls.Add(tree);
				Controls.Add(ok);
				Controls.Add(cancel);
				AcceptButton = ok;
				CancelButton = cancel;
				foreach (MAPIFolder root in roots) tree.Nodes.Add(Node(root, new List<TreeNode>()));
				tree.AfterSelect += (s, e) => folder = (MAPIFolder)e.Node.Tag;
			}

			internal MAPIFolder Folder { get { return folder; } }
		}
	}
}
