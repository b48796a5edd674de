// A plain stand-in for Word, the host that loads VerseeZ: the command bars (toolbars) of its
// window. It holds only the members that the add-in and the example call; Execute does what Word
// does when a user enters text in a box or clicks a button.
using System;
using System.Collections;

namespace Microsoft.Office.Core
{
	public enum MsoControlType
	{
		msoControlButton = 1,
		msoControlComboBox = 4
	}

	public delegate void _CommandBarComboBoxEvents_ChangeEventHandler(CommandBarComboBox Ctrl);
	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	/// <summary>
	///		The toolbars of the host's window.
	/// </summary>
	public class CommandBars
	{
		private ArrayList bars = new ArrayList();

		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			CommandBar bar = new CommandBar(this, (string)Name);
			bars.Add(bar);
			return bar;
		}

		/// <summary>
		///		The toolbar of that name, or null when there is none.
		/// </summary>
		public CommandBar this[object Index]
		{
			get
			{
				foreach (CommandBar bar in bars)
					if (bar.Name == (string)Index)
						return bar;
				return null;
			}
		}

		internal void Remove(CommandBar bar)
		{
			bars.Remove(bar);
		}
	}

	public class CommandBar
	{
		private CommandBars parent;
		private string name;
		private CommandBarControls controls = new CommandBarControls();
		public bool Visible;
		public int RowIndex;
		public int Top;
		public int Left;

		internal CommandBar(CommandBars parent, string name)
		{
			this.parent = parent;
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		public CommandBarControls Controls
		{
			get { return controls; }
		}

		public void Delete()
		{
			parent.Remove(this);
		}
	}

	public class CommandBarControls
	{
		private ArrayList controls = new ArrayList();

		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			CommandBarControl control;
			if ((MsoControlType)Type == MsoControlType.msoControlComboBox)
				control = new CommandBarComboBox();
			else
				control = new CommandBarButton();
			controls.Add(control);
			return control;
		}

		/// <summary>
		///		The control at that position, counted from 1.
		/// </summary>
		public CommandBarControl this[object Index]
		{
			get { return (CommandBarControl)controls[(int)Index - 1]; }
		}
	}

	public abstract class CommandBarControl
	{
		/// <summary>
		///		Raises the control's event, as Word does when the user enters text or clicks.
		/// </summary>
		public abstract void Execute();
	}

	public class CommandBarComboBox : CommandBarControl
	{
		private ArrayList items = new ArrayList();
		private string text = "";

		public event _CommandBarComboBoxEvents_ChangeEventHandler Change;

		public void AddItem(string Text, object Index)
		{
			items.Add(Text);
		}

		public int ListCount
		{
			get { return items.Count; }
		}

		/// <summary>
		///		The item at that position, counted from 1.
		/// </summary>
		public string get_List(int Index)
		{
			return (string)items[Index - 1];
		}

		/// <summary>
		///		The position of the shown text in the list, counted from 1; 0 when it is not listed.
		/// </summary>
		public int ListIndex
		{
			get { return items.IndexOf(text) + 1; }
			set { text = (string)items[value - 1]; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public override void Execute()
		{
			if (Change != null)
				Change(this);
		}
	}

	public class CommandBarButton : CommandBarControl
	{
		public string Caption;

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		public override void Execute()
		{
			bool cancelDefault = false;
			if (Click != null)
				Click(this, ref cancelDefault);
		}
	}
}
