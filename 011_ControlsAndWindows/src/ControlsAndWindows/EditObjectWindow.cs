/*
 * Edits one object through a property grid, a coordinates list and a time range editor, with an
 * optional gate. When UseBeginEndEdit and the begin/save/cancel buttons are both on, the editors
 * stay disabled until BeginEditObject. Beginning records the readable, publicly writable,
 * non-indexed public property values, calls BeginUpdate on IBeginEndUpdate objects and sets
 * _editMode. EndEditObject(false) writes the recorded values back, then EndUpdate(save) runs.
 * UpdateView recomputes every enabled and visible state from the flags after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BaseCommonLibrary;
using Visualization.OpenGL;
using App = ZENDALOR.App;

namespace ControlsAndWindows
{
	/// <summary>
	/// Окно редактирования объекта: свойства (PropertyGridCover), координаты
	/// (EditCoordinatesListControl, если объект их имеет) и временные интервалы (TimeRangeEditor).
	/// Если используется режим начала/окончания редактирования, объект правится только после
	/// "Редактировать"; "Отменить" возвращает значения свойств, снятые при начале правки.
	/// </summary>
	public class EditObjectWindow : ToolWindow
	{
		private ToolStrip _toolStrip;
		private ToolStripButton _beginEditTSB;
		private ToolStripButton _saveEditTSB;
		private ToolStripButton _cancelEditTSB;
		private ToolStripButton _showInGuidesTSB;
		private TableLayoutPanel _tableLayoutPanel;
		private PropertyGridCover _propertyGridCover;
		private EditCoordinatesListControl _editCoordinatesListControl;
		private TimeRangeEditor _timeRangeEditor;
		private FlowLayoutPanel _buttonsPanel;
		private Button _okButton;
		private Button _cancelButton;

		private object _editObject;
		private bool _editMode;
		private bool _readOnly;
		private bool _useBeginEndEdit = true;
		private bool _showBeginCancelSaveEditButton = true;
		private bool _showOkCancelButton = true;
		private bool _showCancelButton = true;
		private bool _showTimeRangeEditor;
		private bool _dontHideEditors;
		private bool _autoSelectOnSetEditObject;

		/// <summary>
		/// Значения свойств объекта на момент начала редактирования
		/// </summary>
		private readonly List<KeyValuePair<PropertyInfo, object>> _snapshot = new List<KeyValuePair<PropertyInfo, object>>();

		public EditObjectWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Свойства";
			ImageKey = "page_white_edit.png";

			_beginEditTSB.Image = ZENDALOR.Resources.AllImages["page_white_edit.png"];
			_saveEditTSB.Image = ZENDALOR.Resources.AllImages["page_save.png"];
			_cancelEditTSB.Image = ZENDALOR.Resources.AllImages["cancel.png"];
			_showInGuidesTSB.Image = ZENDALOR.Resources.AllImages["book_open.png"];

			_beginEditTSB.Click += (s, e) => BeginEditObject();
			_saveEditTSB.Click += (s, e) => EndEditObject(true);
			_cancelEditTSB.Click += (s, e) => EndEditObject(false);
			_showInGuidesTSB.Click += OnShowInGuidesClick;

			// OK saves an open session and Cancel discards it before the form closes; outside a
			// form they only end the session.
			_okButton.Click += (s, e) =>
			{
				if (_editMode)
					EndEditObject(true);
				if (IsHostingOnForm)
					Close(DialogResult.OK);
			};
			_cancelButton.Click += (s, e) =>
			{
				if (_editMode)
					EndEditObject(false);
				if (IsHostingOnForm)
					Close(DialogResult.Cancel);
			};

			UpdateView();
		}

		#region Свойства

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object EditObject
		{
			get { return _editObject; }
			set
			{
				// Setting the same object again does nothing, so an open session survives it.
				if (ReferenceEquals(_editObject, value))
					return;

				// незавершённая правка прежнего объекта сохраняется
				if (_editMode)
					EndEditObject(true);

				_editObject = value;

				_propertyGridCover.SetSelectedObject(_editObject);
				_editCoordinatesListControl.EditObject = _editObject;

				if (_autoSelectOnSetEditObject && !ReferenceEquals(null, _editObject))
				{
					// Map selection is best-effort. It is skipped when there is no App.Current or
					// no element named MapChartManager, and a failure is logged without stopping
					// the switch.
					MapChartManager mapChartManager = ReferenceEquals(null, App.Current) ? null : App.Current.GetElement<MapChartManager>("MapChartManager");
					if (!ReferenceEquals(null, mapChartManager))
					{
						try
						{
							mapChartManager.SelectObject(_editObject, this, false);
						}
						catch (Exception ex)
						{
							Utils.Log.Add(ex);
						}
					}
				}

				UpdateView();
				// UpdateView runs before the event, so handlers already see the new enabled and
				// visible states.
				RaiseEditObjectChangedEvent();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool EditMode
		{
			get { return _editMode; }
		}

		[Browsable(false)]
		public PropertyGridCover PropertyGridCover
		{
			get { return _propertyGridCover; }
		}

		[Browsable(false)]
		public EditCoordinatesListControl EditCoordinatesListControl
		{
			get { return _editCoordinatesListControl; }
		}

		[Browsable(false)]
		public TimeRangeEditor TimeRangeEditor
		{
			get { return _timeRangeEditor; }
		}

		[Browsable(false)]
		public ToolStripButton ShowInGuidesButton
		{
			get { return _showInGuidesTSB; }
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Объект правится только между началом и окончанием редактирования
		/// </summary>
		public bool UseBeginEndEdit
		{
			get { return _useBeginEndEdit; }
			set
			{
				_useBeginEndEdit = value;
				UpdateView();
			}
		}

		public bool ShowBeginCancelSaveEditButton
		{
			get { return _showBeginCancelSaveEditButton; }
			set
			{
				_showBeginCancelSaveEditButton = value;
				UpdateView();
			}
		}

		public bool ShowOkCancelButton
		{
			get { return _showOkCancelButton; }
			set
			{
				_showOkCancelButton = value;
				UpdateView();
			}
		}

		public bool ShowCancelButton
		{
			get { return _showCancelButton; }
			set
			{
				_showCancelButton = value;
				UpdateView();
			}
		}

		public bool ShowTimeRangeEditor
		{
			get { return _showTimeRangeEditor; }
			set
			{
				_showTimeRangeEditor = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Редакторы координат и интервалов показываются и для объектов без них
		/// </summary>
		public bool DontHideEditors
		{
			get { return _dontHideEditors; }
			set
			{
				_dontHideEditors = value;
				_timeRangeEditor.DontHideEditors = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Выделять объект на карте при его установке
		/// </summary>
		public bool AutoSelectOnSetEditObject
		{
			get { return _autoSelectOnSetEditObject; }
			set { _autoSelectOnSetEditObject = value; }
		}

		#endregion

		#region События

		[field: NonSerialized]
		public event EventHandler EditObjectChanged;

		private void RaiseEditObjectChangedEvent()
		{
			if (!ReferenceEquals(null, EditObjectChanged))
				EditObjectChanged(this, EventArgs.Empty);
		}

		[field: NonSerialized]
		public event EventHandler<EditModeChangedArgs> EditModeChanged;

		private void RaiseEditModeChangedEvent(EditModeChangeAction action)
		{
			if (!ReferenceEquals(null, EditModeChanged))
				EditModeChanged(this, new EditModeChangedArgs(action));
		}

		#endregion

		#region Редактирование

		/// <summary>
		/// The gate applies only when both UseBeginEndEdit and ShowBeginCancelSaveEditButton are
		/// true. Turning off either one lets the editors change the object directly, with no
		/// session and no snapshot.
		/// </summary>
		private bool EditGated
		{
			get { return _useBeginEndEdit && _showBeginCancelSaveEditButton; }
		}

		/// <summary>
		/// Начинает редактирование текущего объекта
		/// </summary>
		public void BeginEditObject()
		{
			// Ignored when there is no object, a session is already open or ReadOnly is set, so a
			// second call cannot overwrite the snapshot.
			if (ReferenceEquals(null, _editObject) || _editMode || _readOnly)
				return;

			// The snapshot is taken before BeginUpdate, so it holds the values from before any
			// edit.
			TakeSnapshot();

			if (_editObject is IBeginEndUpdate)
				(_editObject as IBeginEndUpdate).BeginUpdate();

			_editMode = true;
			UpdateView();
			RaiseEditModeChangedEvent(EditModeChangeAction.BeginEdit);
		}

		private void EndEditObject(bool save)
		{
			if (!_editMode)
				return;

			// Values are restored before EndUpdate(false), so the object ends its update with its
			// old values already back in place.
			if (!save)
				RestoreSnapshot();

			if (_editObject is IBeginEndUpdate)
				(_editObject as IBeginEndUpdate).EndUpdate(save);

			// The snapshot is cleared and the mode reset whether or not changes were saved. The
			// grid is refreshed so it shows any restored values.
			_snapshot.Clear();
			_editMode = false;

			_propertyGridCover.PropertyGrid.Refresh();
			UpdateView();
			RaiseEditModeChangedEvent(save ? EditModeChangeAction.EndAndSaveChanges : EditModeChangeAction.EndAndCancelChanges);
		}

		/// <summary>
		/// Records values by reference, so changes made inside a referenced object are not undone
		/// by RestoreSnapshot. A getter that throws is logged once per property name, and that
		/// property is left out.
		/// </summary>
		private void TakeSnapshot()
		{
			_snapshot.Clear();
			foreach (PropertyInfo property in _editObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// CanWrite is also true for a private setter, but GetSetMethod() returns null for
				// one, so such properties are skipped.
				if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0 ||
					ReferenceEquals(null, property.GetSetMethod()))
					continue;

				try
				{
					_snapshot.Add(new KeyValuePair<PropertyInfo, object>(property, property.GetValue(_editObject, null)));
				}
				catch (Exception ex)
				{
					Utils.LogErrorOnce("EditObjectWindow.TakeSnapshot " + property.Name, ex);
				}
			}
		}

		private void RestoreSnapshot()
		{
			foreach (KeyValuePair<PropertyInfo, object> pair in _snapshot)
			{
				try
				{
					object current = pair.Key.GetValue(_editObject, null);
					// Only differing values are written back, so untouched properties never run
					// their setters; for example, a name edited from A to B is set back to A and
					// nothing else is written.
					if (!Equals(current, pair.Value))
						pair.Key.SetValue(_editObject, pair.Value, null);
				}
				catch (Exception ex)
				{
					Utils.LogErrorOnce("EditObjectWindow.RestoreSnapshot " + pair.Key.Name, ex);
				}
			}
		}

		#endregion

		/// <summary>
		/// Activates the window registered as GuidesWindow and shows the object there. Nothing
		/// happens when there is no object, no App.Current or no such window.
		/// </summary>
		private void OnShowInGuidesClick(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _editObject) || ReferenceEquals(null, App.Current))
				return;

			GuidesWindow guidesWindow = App.Current.GetElement<GuidesWindow>("GuidesWindow");
			if (ReferenceEquals(null, guidesWindow))
				return;

			guidesWindow.Activate();
			guidesWindow.ShowElement(_editObject);
		}

		private void UpdateView()
		{
			bool hasObject = !ReferenceEquals(null, _editObject);
			// Example: with the gate on and no open session, canEdit is false, so the grid is
			// disabled and both editors are read-only until Редактировать is pressed.
			bool canEdit = hasObject && !_readOnly && (!EditGated || _editMode);

			// The strip stays visible for the guides button alone, even when the edit buttons are
			// hidden.
			_toolStrip.Visible = (EditGated && !_readOnly) || _showInGuidesTSB.Visible;
			_beginEditTSB.Visible = _saveEditTSB.Visible = _cancelEditTSB.Visible = EditGated && !_readOnly;
			_beginEditTSB.Enabled = hasObject && !_editMode;
			_saveEditTSB.Enabled = _cancelEditTSB.Enabled = _editMode;
			_showInGuidesTSB.Enabled = hasObject;

			_propertyGridCover.PropertyGrid.Enabled = canEdit;
			_editCoordinatesListControl.ReadOnly = !canEdit;
			_timeRangeEditor.ReadOnly = !canEdit;

			// The coordinates editor is shown only when its own EditObject is non-null or
			// DontHideEditors is set; the time range editor follows ShowTimeRangeEditor alone.
			_editCoordinatesListControl.Visible = _dontHideEditors || !ReferenceEquals(null, _editCoordinatesListControl.EditObject);
			_timeRangeEditor.Visible = _showTimeRangeEditor;

			_buttonsPanel.Visible = _showOkCancelButton;
			_cancelButton.Visible = _showCancelButton;
		}

		private void InitializeComponent()
		{
			_toolStrip = new ToolStrip();
			_beginEditTSB = new ToolStripButton();
			_saveEditTSB = new ToolStripButton();
			_cancelEditTSB = new ToolStripButton();
			_showInGuidesTSB = new ToolStripButton();
			_tableLayoutPanel = new TableLayoutPanel();
			_propertyGridCover = new PropertyGridCover();
			_editCoordinatesListControl = new EditCoordinatesListControl();
			_timeRangeEditor = new TimeRangeEditor();
			_buttonsPanel = new FlowLayoutPanel();
			_okButton = new Button();
			_cancelButton = new Button();
			_toolStrip.SuspendLayout();
			_tableLayoutPanel.SuspendLayout();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();
			//
			// _toolStrip
			//
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_toolStrip.Items.AddRange(new ToolStripItem[] { _beginEditTSB, _saveEditTSB, _cancelEditTSB, _showInGuidesTSB });
			_toolStrip.Name = "_toolStrip";
			//
			// _beginEditTSB
			//
			_beginEditTSB.Name = "_beginEditTSB";
			_beginEditTSB.Text = "Редактировать";
			//
			// _saveEditTSB
			//
			_saveEditTSB.Name = "_saveEditTSB";
			_saveEditTSB.Text = "Сохранить";
			//
			// _cancelEditTSB
			//
			_cancelEditTSB.Name = "_cancelEditTSB";
			_cancelEditTSB.Text = "Отменить";
			//
			// _showInGuidesTSB
			//
			_showInGuidesTSB.Alignment = ToolStripItemAlignment.Right;
			_showInGuidesTSB.Name = "_showInGuidesTSB";
			_showInGuidesTSB.Text = "В справочниках";
			//
			// _propertyGridCover
			//
			_propertyGridCover.Dock = DockStyle.Fill;
			_propertyGridCover.Margin = new Padding(0);
			_propertyGridCover.Name = "_propertyGridCover";
			_propertyGridCover.ShowOkCancelButtons = false;
			//
			// _editCoordinatesListControl
			//
			_editCoordinatesListControl.Dock = DockStyle.Fill;
			_editCoordinatesListControl.Margin = new Padding(0);
			_editCoordinatesListControl.Name = "_editCoordinatesListControl";
			//
			// _timeRangeEditor
			//
			_timeRangeEditor.Dock = DockStyle.Fill;
			_timeRangeEditor.Margin = new Padding(0);
			_timeRangeEditor.Name = "_timeRangeEditor";
			//
			// _okButton, _cancelButton, _buttonsPanel
			//
			LayoutOkCancelButtons(_buttonsPanel, _okButton, _cancelButton);
			//
			// _tableLayoutPanel
			//
			_tableLayoutPanel.ColumnCount = 1;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowCount = 4;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 55F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 45F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.Controls.Add(_propertyGridCover, 0, 0);
			_tableLayoutPanel.Controls.Add(_editCoordinatesListControl, 0, 1);
			_tableLayoutPanel.Controls.Add(_timeRangeEditor, 0, 2);
			_tableLayoutPanel.Controls.Add(_buttonsPanel, 0, 3);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Margin = new Padding(0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			//
			// EditObjectWindow
			//
			Controls.Add(_tableLayoutPanel);
			Controls.Add(_toolStrip);
			MinimumSize = new Size(300, 300);
			Name = "EditObjectWindow";
			Size = new Size(350, 550);
			_buttonsPanel.ResumeLayout(false);
			_buttonsPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			_toolStrip.ResumeLayout(false);
			_toolStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}//public class EditObjectWindow
}
