/*
 * Connects optional undo and redo controls (menu items, split buttons and plain buttons) to a
 * BaseCommonLibrary.CommandHistory. Two drop-down menus are created once in the constructor and
 * shared: every undo control shows the undo menu, and every redo control shows the redo menu.
 * Setting CommandHistory calls CompleteContextMenuStrips, and so does each Changed event the
 * history raises afterwards. That method refills both menus from the history's command lists and
 * enables or disables the bound controls. A plain or split button click steps once through the
 * history, while choosing a menu entry runs Undo or Redo on every command from the top of that
 * menu down to the chosen entry.
 */
using BaseCommonLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ControlsAndWindows
{
	public class CommandHistoryManager
	{
		/// <summary>
		/// Source of both command lists; while it is null every bound control is disabled and both
		/// menus stay empty.
		/// </summary>
		protected BaseCommonLibrary.CommandHistory _commandHistory;
		protected ToolStripMenuItem _undoToolStripMenuItem;
		protected ToolStripMenuItem _redoToolStripMenuItem;
		protected ToolStripSplitButton _undoToolStripSplitButton;
		protected ToolStripSplitButton _redoToolStripSplitButton;
		protected Button _undoButton;
		protected Button _redoButton;
		/// <summary>
		/// Created in the constructor and never replaced, so every redo control assigned later
		/// shares this one menu and the handlers wired in InitializeContextMenuStrips.
		/// </summary>
		protected ContextMenuStrip _undoContextMenuStrip;
		protected ContextMenuStrip _redoContextMenuStrip;
		public CommandHistoryManager()
		{
			// The menus must exist before InitializeContextMenuStrips subscribes to them and
			// before any control setter assigns them as a drop-down.
			_undoContextMenuStrip = Common.GuiUtils.GetNewContextMenuStrip(true);
			_redoContextMenuStrip = Common.GuiUtils.GetNewContextMenuStrip(true);
			InitializeContextMenuStrips();
		}


		[Browsable(false)]
		public ContextMenuStrip UndoContextMenuStrip
		{
			get { return _undoContextMenuStrip; }
		}

		[Browsable(false)]
		public ContextMenuStrip RedoContextMenuStrip
		{
			get { return _redoContextMenuStrip; }
		}

		[DefaultValue(null), SDisplayName("TSMenuItem кнопка отмены")]
		public ToolStripMenuItem UndoToolStripMenuItem
		{
			get { return _undoToolStripMenuItem; }
			// Only attaches the undo menu and sets text, tooltip and image; no click handler is
			// added, so undo happens through the menu entries. Enabled is not set here and changes
			// only on the next CompleteContextMenuStrips run, so controls should be assigned
			// before CommandHistory to get the right state at once.
			set
			{
				_undoToolStripMenuItem = value;
				if (!object.ReferenceEquals(null, _undoToolStripMenuItem))
				{
					_undoToolStripMenuItem.DropDown = _undoContextMenuStrip;
					_undoToolStripMenuItem.Text = "Отменить";
					_undoToolStripMenuItem.ToolTipText = "Отменить действие";
					_undoToolStripMenuItem.Image = ZENDALOR.Resources.AllImages["EditUndo.png"];
				}
			}
		}

		[DefaultValue(null), SDisplayName("TSMenuItem кнопка повтора")]
		public ToolStripMenuItem RedoToolStripMenuItem
		{
			get { return _redoToolStripMenuItem; }
			set
			{
				_redoToolStripMenuItem = value;
				if (!object.ReferenceEquals(null, _redoToolStripMenuItem))
				{
					_redoToolStripMenuItem.DropDown = _redoContextMenuStrip;
					_redoToolStripMenuItem.Text = "Повторить";
					_redoToolStripMenuItem.ToolTipText = "Повторить действие";
					_redoToolStripMenuItem.Image = ZENDALOR.Resources.AllImages["EditRedo.png"];
				}
			}
		}

		[DefaultValue(null), SDisplayName("TSSButton кнопка отмены")]
		public ToolStripSplitButton UndoToolStripSplitButton
		{
			get { return _undoToolStripSplitButton; }
			// Handlers are removed from the previous split button before the field changes, so a
			// replaced button stops triggering undo. The new button undoes one step on a button
			// click and opens the menu on a right mouse press.
			set
			{
				if (!object.ReferenceEquals(null, _undoToolStripSplitButton))
				{
					_undoToolStripSplitButton.ButtonClick -= new EventHandler(UndoButtonClick);
					_undoToolStripSplitButton.MouseDown -= new MouseEventHandler(ToolStripSplitButtonMouseDown);
				}
				_undoToolStripSplitButton = value;
				if (!object.ReferenceEquals(null, _undoToolStripSplitButton))
				{
					_undoToolStripSplitButton.DropDown = _undoContextMenuStrip;
					_undoToolStripSplitButton.ButtonClick += new EventHandler(UndoButtonClick);
					_undoToolStripSplitButton.MouseDown += new MouseEventHandler(ToolStripSplitButtonMouseDown);
					_undoToolStripSplitButton.Text = "Отменить";
					_undoToolStripSplitButton.ToolTipText = "Отменить действие";
					_undoToolStripSplitButton.Image = ZENDALOR.Resources.AllImages["EditUndo.png"];
				}
			}
		}

		[DefaultValue(null), SDisplayName("TSSButton кнопка повтора")]
		public ToolStripSplitButton RedoToolStripSplitButton
		{
			get { return _redoToolStripSplitButton; }
			set
			{
				if (!object.ReferenceEquals(null, _redoToolStripSplitButton))
				{
					_redoToolStripSplitButton.ButtonClick -= new EventHandler(RedoButtonClick);
					_redoToolStripSplitButton.MouseDown -= new MouseEventHandler(ToolStripSplitButtonMouseDown);
				}
				_redoToolStripSplitButton = value;
				if (!object.ReferenceEquals(null, _redoToolStripSplitButton))
				{
					_redoToolStripSplitButton.DropDown = _redoContextMenuStrip;
					_redoToolStripSplitButton.ButtonClick += new EventHandler(RedoButtonClick);
					_redoToolStripSplitButton.MouseDown += new MouseEventHandler(ToolStripSplitButtonMouseDown);
					_redoToolStripSplitButton.Text = "Повторить";
					_redoToolStripSplitButton.ToolTipText = "Повторить действие";
					_redoToolStripSplitButton.Image = ZENDALOR.Resources.AllImages["EditRedo.png"];
				}
			}
		}

		[DefaultValue(null), SDisplayName("Кнопка отмены")]
		public Button UndoButton
		{
			get { return _undoButton; }
			// Same pattern as the split button, with the old button detached first; a plain button
			// has no drop-down, so the undo menu becomes its right-click context menu.
			set
			{
				if (!object.ReferenceEquals(null, _undoButton))
				{
					_undoButton.Click -= new EventHandler(UndoButtonClick);
				}
				_undoButton = value;
				if (!object.ReferenceEquals(null, _undoButton))
				{
					_undoButton.ContextMenuStrip = _undoContextMenuStrip;
					_undoButton.Click += new EventHandler(UndoButtonClick);
					_undoButton.Text = "Отменить";
					_undoButton.Image = ZENDALOR.Resources.AllImages["EditUndo.png"];
				}
			}
		}

		[DefaultValue(null), SDisplayName("Кнопка повтора")]
		public Button RedoButton
		{
			get { return _redoButton; }
			set
			{
				if (!object.ReferenceEquals(null, _redoButton))
				{
					_redoButton.Click -= new EventHandler(RedoButtonClick);
				}
				_redoButton = value;
				if (!object.ReferenceEquals(null, _redoButton))
				{
					_redoButton.ContextMenuStrip = _redoContextMenuStrip;
					_redoButton.Click += new EventHandler(RedoButtonClick);
					_redoButton.Text = "Повторить";
					_redoButton.Image = ZENDALOR.Resources.AllImages["EditRedo.png"];
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
		public BaseCommonLibrary.CommandHistory CommandHistory
		{
			get { return _commandHistory; }
			// The old history is unsubscribed, the field is set, the menus are rebuilt for the new
			// value (null disables all controls), and only then is the new history subscribed, so
			// rebuilds follow only the current history.
			set
			{
				if (!object.ReferenceEquals(null, _commandHistory))
				{
					_commandHistory.Changed -= new EventHandler(CommandHistoryChanged);
				}
				_commandHistory = value;
				CompleteContextMenuStrips();
				if (!object.ReferenceEquals(null, _commandHistory))
				{
					_commandHistory.Changed += new EventHandler(CommandHistoryChanged);
				}
			}
		}

		protected void InitializeContextMenuStrips()
		{
			_undoContextMenuStrip.ShowCheckMargin = _undoContextMenuStrip.ShowImageMargin =
				_redoContextMenuStrip.ShowCheckMargin = _redoContextMenuStrip.ShowImageMargin = false;
			// Subscribed once here; the items are rebuilt later, but the menus themselves keep
			// these handlers.
			_undoContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuStripClosed);
			_redoContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuStripClosed);
			_undoContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(UndoContextMenuStripItemClicked);
			_redoContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(RedoContextMenuStripItemClicked);
		}

		protected void CompleteContextMenuStrips()
		{
			// Clearing first makes each rebuild start empty, and the anonymous MouseEnter handlers
			// go away with the removed items.
			_undoContextMenuStrip.Items.Clear();
			_redoContextMenuStrip.Items.Clear();

			if (object.ReferenceEquals(null, _commandHistory))
			{
				if (!object.ReferenceEquals(null, _undoButton))
				{
					_undoButton.Enabled = false;
				}
				if (!object.ReferenceEquals(null, _redoButton))
				{
					_redoButton.Enabled = false;
				}
				if (!object.ReferenceEquals(null, _undoToolStripMenuItem))
				{
					_undoToolStripMenuItem.Enabled = false;
				}
				if (!object.ReferenceEquals(null, _redoToolStripMenuItem))
				{
					_redoToolStripMenuItem.Enabled = false;
				}
				if (!object.ReferenceEquals(null, _undoToolStripSplitButton))
				{
					_undoToolStripSplitButton.Enabled = false;
				}
				if (!object.ReferenceEquals(null, _redoToolStripSplitButton))
				{
					_redoToolStripSplitButton.Enabled = false;
				}
				return;
			}
			List<BaseCommonLibrary.UserCommand> undoUC = _commandHistory.UndoUserCommands;
			List<BaseCommonLibrary.UserCommand> redoUC = _commandHistory.RedoUserCommands;

			// A control is enabled only if its list holds at least one command; for example, 3
			// undo commands and 0 redo commands enable the undo controls and disable the redo
			// controls.
			bool undoEnabled = undoUC.Count > 0;
			bool redoEnabled = redoUC.Count > 0;

			if (!object.ReferenceEquals(null, _undoButton))
			{
				_undoButton.Enabled = undoEnabled;
			}
			if (!object.ReferenceEquals(null, _redoButton))
			{
				_redoButton.Enabled = redoEnabled;
			}
			if (!object.ReferenceEquals(null, _undoToolStripMenuItem))
			{
				_undoToolStripMenuItem.Enabled = undoEnabled;
			}
			if (!object.ReferenceEquals(null, _redoToolStripMenuItem))
			{
				_redoToolStripMenuItem.Enabled = redoEnabled;
			}
			if (!object.ReferenceEquals(null, _undoToolStripSplitButton))
			{
				_undoToolStripSplitButton.Enabled = undoEnabled;
			}
			if (!object.ReferenceEquals(null, _redoToolStripSplitButton))
			{
				_redoToolStripSplitButton.Enabled = redoEnabled;
			}

			if (undoEnabled)
			{
				// Entries follow the order of UndoUserCommands. The text comes from the command's
				// ToString, and the command itself is kept in Tag for the click handler.
				foreach (BaseCommonLibrary.UserCommand uc in undoUC)
				{
					ToolStripItem tsi = _undoContextMenuStrip.Items.Add(uc.ToString());
					tsi.Tag = uc;
					// Hovering an entry shades it and everything above it, previewing what a click
					// would run: over index 2 of 5 entries, items 0, 1 and 2 turn LightGray while
					// items 3 and 4 get SystemColors.Window.
					tsi.MouseEnter += new EventHandler(delegate(object sender, EventArgs e)
					{
						if (!(sender is ToolStripItem)) { return; }
						ToolStripItem _tsi = sender as ToolStripItem;
						int index = _tsi.Owner.Items.IndexOf(_tsi);
						for (int i = 0; i < _tsi.Owner.Items.Count; i++)
						{
							_tsi.Owner.Items[i].BackColor = i <= index ? Color.LightGray : SystemColors.Window;
						}
					});
				}
			}
			if (redoEnabled)
			{
				foreach (BaseCommonLibrary.UserCommand uc in redoUC)
				{
					ToolStripItem tsi = _redoContextMenuStrip.Items.Add(uc.ToString());
					tsi.Tag = uc;
					tsi.MouseEnter += new EventHandler(delegate(object sender, EventArgs e)
					{
						if (!(sender is ToolStripItem)) { return; }
						ToolStripItem _tsi = sender as ToolStripItem;
						int index = _tsi.Owner.Items.IndexOf(_tsi);
						for (int i = 0; i < _tsi.Owner.Items.Count; i++)
						{
							_tsi.Owner.Items[i].BackColor = i <= index ? Color.LightGray : SystemColors.Window;
						}
					});
				}
			}
		}

		protected void ToolStripSplitButtonMouseDown(object sender, MouseEventArgs e)
		{
			// A right mouse press opens the split button's drop-down, which would otherwise need a
			// click on its arrow part.
			if (e.Button == MouseButtons.Right)
			{
				(sender as ToolStripSplitButton).ShowDropDown();
			}
		}

		protected void UndoContextMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Exact type comparison, so a sender of a type derived from ContextMenuStrip is
			// ignored.
			if (sender.GetType() != typeof(ContextMenuStrip)) { return; }
			ContextMenuStrip cms = sender as ContextMenuStrip;
			// Closing first also fires ContextMenuStripClosed, which clears the hover shading.
			cms.Close();
			if (object.ReferenceEquals(null, _commandHistory) || !_commandHistory.CanBeUndone()) { return; }
			// Commands are copied out before any Undo call; if undoing raises Changed, the rebuild
			// would clear cms.Items while they are still being read.
			List<BaseCommonLibrary.UserCommand> ucList = new List<BaseCommonLibrary.UserCommand>();
			// Clicking the entry at index 2 collects items 0, 1 and 2 and undoes them in that
			// order.
			int index = cms.Items.IndexOf(e.ClickedItem);
			for (int i = 0; i <= index; i++)
			{
				ucList.Add(cms.Items[i].Tag as BaseCommonLibrary.UserCommand);
			}
			foreach (BaseCommonLibrary.UserCommand uc in ucList)
			{
				uc.Undo();
			}
		}
		/// <summary>
		/// Mirror of the undo handler: it checks CanBeRedone and calls Redo on the entries from
		/// index 0 to the clicked one.
		/// </summary>
		protected void RedoContextMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (sender.GetType() != typeof(ContextMenuStrip)) { return; }
			ContextMenuStrip cms = sender as ContextMenuStrip;
			cms.Close();
			if (object.ReferenceEquals(null, _commandHistory) || !_commandHistory.CanBeRedone()) { return; }

			List<BaseCommonLibrary.UserCommand> ucList = new List<BaseCommonLibrary.UserCommand>();
			int index = cms.Items.IndexOf(e.ClickedItem);
			for (int i = 0; i <= index; i++)
			{
				ucList.Add(cms.Items[i].Tag as BaseCommonLibrary.UserCommand);
			}
			foreach (BaseCommonLibrary.UserCommand uc in ucList)
			{
				uc.Redo();
			}
		}

		/// <summary>
		/// Single-step undo for a plain button click and for the split button's main part; it is
		/// ignored when there is no history or nothing can be undone.
		/// </summary>
		protected void UndoButtonClick(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _commandHistory) && _commandHistory.CanBeUndone())
			{
				_commandHistory.Undo(1);
			}
		}

		protected void RedoButtonClick(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _commandHistory) && _commandHistory.CanBeRedone())
			{
				_commandHistory.Redo(1);
			}
		}

		/// <summary>
		/// Resets every entry's background so hover shading does not remain when the menu opens
		/// again.
		/// </summary>
		protected void ContextMenuStripClosed(object sender, EventArgs e)
		{
			if (sender.GetType() != typeof(ContextMenuStrip)) { return; }
			ContextMenuStrip cms = (ContextMenuStrip)sender;
			for (int i = 0; i < cms.Items.Count; i++)
			{
				cms.Items[i].BackColor = SystemColors.Window;
			}
		}

		/// <summary>
		/// Keeps the menus and enabled states in step with the history after each change it
		/// reports.
		/// </summary>
		protected void CommandHistoryChanged(object sender, EventArgs e)
		{
			CompleteContextMenuStrips();
		}
	}
}
