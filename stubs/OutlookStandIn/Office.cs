// Stands in for Microsoft Office's command bars and add-in object (office.dll, Microsoft.Office.Core):
// the members the add-in calls, kept in memory. The explorer window shows the bars as buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Core
{
	public enum MsoControlType { msoControlCustom = 0, msoControlButton = 1, msoControlEdit = 2, msoControlDropdown = 3, msoControlComboBox = 4, msoControlPopup = 10 }
	public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
	public enum MsoButtonState { msoButtonDown = -1, msoButtonUp = 0, msoButtonMixed = 2 }
	public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public class COMAddIn
	{
		public object Object { get; set; }
		public string ProgId { get; set; }
	}

	public class CommandBars : IEnumerable
	{
		internal readonly List<CommandBar> List = new List<CommandBar>();

		public int Count { get { return List.Count; } }

		/// <summary>By name or 1-based index; an unknown name throws, as in Office.</summary>
		public CommandBar this[object Index]
		{
			get
			{
				lock (List)
					foreach (CommandBar b in List)
						if (Index is string ? b.Name == (string)Index : List.IndexOf(b) + 1 == Convert.ToInt32(Index))
							return b;
				throw new ArgumentException("Value does not fall within the expected range.");
			}
		}

		public CommandBar Add(object Name = null, object Position = null, object MenuBar = null, object Temporary = null)
		{
			CommandBar bar = new CommandBar(this) { Name = Given(Name) ? (string)Name : "Custom " + (Count + 1) };
			if (Given(Position)) bar.Position = (MsoBarPosition)Convert.ToInt32(Position);
			lock (List) List.Add(bar);
			return bar;
		}

		public IEnumerator GetEnumerator() { lock (List) return List.ToArray().GetEnumerator(); }

		internal static bool Given(object o) { return o != null && !(o is Missing); }
	}

	public class CommandBar
	{
		private readonly CommandBars owner;
		internal CommandBar(CommandBars owner) { this.owner = owner; Controls = new CommandBarControls(this); }

		public string Name { get; set; }
		public MsoBarPosition Position { get; set; } = MsoBarPosition.msoBarTop;
		public int RowIndex { get; set; }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; } = 200;
		public int Height { get; set; } = 26;
		public bool Visible { get; set; }
		public CommandBarControls Controls { get; private set; }

		public void Delete() { lock (owner.List) owner.List.Remove(this); }

		/// <summary>First control matching every given criterion (Type, Id, Tag, Visible); Recursive searches popups too.</summary>
		public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
		{
			return Controls.Find(Type, Id, Tag, Visible, CommandBars.Given(Recursive) && Convert.ToBoolean(Recursive));
		}
	}

	public class CommandBarControls : IEnumerable
	{
		internal readonly List<CommandBarControl> List = new List<CommandBarControl>();
		private readonly CommandBar parent;
		internal CommandBarControls(CommandBar parent) { this.parent = parent; }

		public int Count { get { return List.Count; } }
		/// <summary>
		/// Index is converted to a number, so a caption string throws here, where Office's
		/// CommandBarControls also accepts a control's caption.
		/// </summary>
		public CommandBarControl this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }

		public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
		{
			MsoControlType type = CommandBars.Given(Type) ? (MsoControlType)Convert.ToInt32(Type) : MsoControlType.msoControlButton;
			CommandBarControl c = type == MsoControlType.msoControlPopup ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
			c.Type = type;
			c.Id = CommandBars.Given(Id) ? Convert.ToInt32(Id) : 1;
			c.Parameter = CommandBars.Given(Parameter) ? Parameter.ToString() : "";
			c.Parent = parent;
			c.Owner = this;
			lock (List) List.Insert(CommandBars.Given(Before) ? Math.Min(Convert.ToInt32(Before) - 1, List.Count) : List.Count, c);
			return c;
		}

		public IEnumerator GetEnumerator() { lock (List) return List.ToArray().GetEnumerator(); }

		internal CommandBarControl Find(object type, object id, object tag, object visible, bool recursive)
		{
			foreach (CommandBarControl c in this)
			{
				if ((!CommandBars.Given(type) || (int)c.Type == Convert.ToInt32(type)) && (!CommandBars.Given(id) || c.Id == Convert.ToInt32(id))
					&& (!CommandBars.Given(tag) || c.Tag == (string)tag) && (!CommandBars.Given(visible) || c.Visible == Convert.ToBoolean(visible)))
					return c;
				CommandBarPopup p = c as CommandBarPopup;
				CommandBarControl found = recursive && p != null ? p.Controls.Find(type, id, tag, visible, true) : null;
				if (found != null) return found;
			}
			return null;
		}
	}

	public class CommandBarControl
	{
		internal CommandBarControls Owner;
		public MsoControlType Type { get; internal set; }
		public int Id { get; internal set; }
		public string Caption { get; set; } = "";
		public string Tag { get; set; } = "";
		public string TooltipText { get; set; } = "";
		public string Parameter { get; set; }
		public bool BeginGroup { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public CommandBar Parent { get; internal set; }

		public void Delete(object Temporary = null) { lock (Owner.List) Owner.List.Remove(this); }

		/// <summary>Does what a user's click does.</summary>
		public virtual void Execute() { }
	}

	public class CommandBarButton : CommandBarControl
	{
		public int FaceId { get; set; }
		public MsoButtonStyle Style { get; set; }
		public MsoButtonState State { get; set; }

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		public override void Execute()
		{
			bool cancel = false;
			if (Click != null) Click(this, ref cancel);
		}
	}

	public class CommandBarPopup : CommandBarControl
	{
		/// <summary>
		/// Controls added to a popup get a null Parent in this stub, where in Office a control's
		/// Parent is the command bar that holds it.
		/// </summary>
		public CommandBarPopup() { Controls = new CommandBarControls(null); }
		public CommandBarControls Controls { get; private set; }
	}
}
