/*
 * Edits a TimeRange model in a tool window: its kind, the closing/opening flag, a height range and
 * a short-term flag for RestrictionTimeRange, the period bounds, the list of TimeSpanRange items
 * and a comment. Assigning the TimeRange property moves the model-event subscriptions to the new
 * object and calls UpdateView, which copies model values into the controls while their change
 * handlers are detached, so loading never writes back. The control handlers then write each user
 * edit straight into the model. Model events flow back the other way: list changes rebuild the
 * span list, and Changed refreshes map restrictions for the Owner. When TimeRangeOfRestriction is
 * set, most edits also call Utils.SetCheck("Restriction").
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using System.Drawing;
using Visualization.OpenGL;


namespace ControlsAndWindows
{
    public partial class TimeRangeEditor : ToolWindow
    {
        #region Поля

        /// <summary>
        /// The edited model. Null means nothing is being edited and UpdateView clears the controls.
        /// Assign it only through the TimeRange property, so that the event subscriptions follow
        /// the object.
        /// </summary>
        private TimeRange _timeRange;

        /// <summary>
        /// Decides which map elements OnTimeRangeChanged asks to refresh. Only a Restriction or an
        /// AirspaceElement narrows the set; any other owner, or null, passes null to
        /// UpdateRestrictions.
        /// </summary>
        private Object _owner;

        /// <summary>
        /// When true, the combo, period, add/remove, span-list and current-span handlers also call
        /// Utils.SetCheck("Restriction") after changing the model.
        /// </summary>
        private bool _timeRangeOfRestriction = false;

        /// <summary>
        /// The list item whose Changed event is subscribed. It is kept so that
        /// SetCurrentTimeSpanRange can unsubscribe it when another item, or none, is selected.
        /// </summary>
        private TimeSpanRange _currentTimeSpanRange;

        private bool _readOnly = false;

        /// <summary>
        /// True, the default, makes ApplyTimeRangeKind disable the groups a kind does not use;
        /// false makes it hide them.
        /// </summary>
        private bool _dontHideEditors = true;

        #endregion


        #region Конструкторы

        public TimeRangeEditor()
        {
            InitializeComponent();

            // When DesignMode is true, the image lookups, combo items, ranges and handler wiring
            // below are skipped.
            if (DesignMode) return;

            _addTimeSpanButton.Image = ZENDALOR.Resources.AllImages["add.png"];
            _removeTimeSpanButton.Image = ZENDALOR.Resources.AllImages["cross.png"];

            // The height row stays hidden until UpdateView receives a RestrictionTimeRange.
            _topBotomTLP.Visible = false;

            // The items are enum descriptions in the order Daily, Once, Always. SetTypeComboBox
            // and OnTypeComboBoxSelectedIndexChanged convert between kind and item by this text,
            // so each description must be distinct.
            this._typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeRangeKind.Daily));
            this._typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeRangeKind.Once));
            this._typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeRangeKind.Always));
            // Set before any handler is attached, so this selection writes nothing to a model.
            _typeComboBox.SelectedIndex = 0;

            _timeSpanRangeEditor.Enabled = false;
            // Removes the sample entries that the designer places in the list.
            _timeSpansListBox.Items.Clear();

            // The 0 to 16100 limits apply to both height boxes. UpdateView guards its assignment
            // of Bottom and Top against values outside them.
            _topNUD.Minimum = 0;
            _topNUD.Maximum = 16100;

            _bottomNUD.Minimum = 0;
            _bottomNUD.Maximum = 16100;

            InitializeEvents();
        }

        /// <summary>
        /// Attaches the handlers that are live from construction. The type combo and the two radio
        /// buttons get their handlers only from UpdateView, once a non-null TimeRange is assigned,
        /// so they write nothing before that. UpdateView detaches and reattaches the comment
        /// handler, so it still ends with a single subscription.
        /// </summary>
        void InitializeEvents()
        {
            Load += (s, e) =>
            {
                // The style is applied here rather than in ApplyVisualStyle, which is empty while
                // ItselfDefinesTheVisualStyle returns true.
                ZENDALOR.VisualStyle.Apply(this);
                // The selection is reset to the first item when the form loads if no time range is
                // set. Otherwise it is set again from the model without writing Kind back.
                if (ReferenceEquals(null, _timeRange))
                {
                    _typeComboBox.SelectedIndex = 0;
                }
                else
                {
                    _typeComboBox.SelectedIndexChanged -= OnTypeComboBoxSelectedIndexChanged;
                    SetTypeComboBox();
                    _typeComboBox.SelectedIndexChanged += OnTypeComboBoxSelectedIndexChanged;
                }
            };

            _isShortTermCheckBox.CheckedChanged += OnIsShortTermCheckBoxCheckedChanged;
            _bottomNUD.ValueChanged += OnBottomNUDValueChanged;
            _topNUD.ValueChanged += OnTopNUDValueChanged;

            _editPeriodCTRC.Changed += OnEditPeriodCTRCChanged;

            _addTimeSpanButton.Click += OnAddTimeSpanButtonClick;
            _removeTimeSpanButton.Click += OnRemoveTimeSpanButtonClick;

            _timeSpansListBox.SelectedIndexChanged += OnTimeSpansListBoxSelectedIndexChanged;

            _commentTextBox.TextChanged += OnCommentTextBoxTextChanged;
        }

        #endregion


        #region Свойства

        /// <summary>
        /// A plain flag that callers set. It only switches the SetCheck calls in the handlers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool TimeRangeOfRestriction
        {
            get 
            {
                return _timeRangeOfRestriction;
            }
            set
            {
                _timeRangeOfRestriction = value;
            }
        }

        /// <summary>
        /// Диапазон времени
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeRange TimeRange
        {
            get
            {
                return _timeRange;
            }
            // The old model is unsubscribed first, so its later events no longer reach this
            // editor. Reassigning the same instance unsubscribes and then resubscribes it, which
            // leaves one subscription of each handler.
            set
            {
                if (!ReferenceEquals(null, _timeRange))
                {
                    _timeRange.TimeSpanRanges.AfterChanged -= OnTimeSpanRangesAfterChanged;
                    _timeRange.Changed -= OnTimeRangeChanged;
                }

                _timeRange = value;
                // Runs before the new subscriptions are made. With null, it clears the list and
                // comment and disables the type combo.
                UpdateView();

                if (!ReferenceEquals(null, _timeRange))
                {
                    _timeRange.TimeSpanRanges.AfterChanged += OnTimeSpanRangesAfterChanged;
                    _timeRange.Changed += OnTimeRangeChanged;
                }
            }
        }


        public Object Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }


        /// <summary>
        /// Только для чтения
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            // Disables the type combo, the period and span editors, the add/remove buttons and the
            // radio buttons. The height boxes, the short-term check box and the comment box are
            // not touched here. The add and remove handlers also check _readOnly themselves.
            set
            {
                _readOnly = value;

                _typeComboBox.Enabled = !_readOnly;
                _editPeriodCTRC.ReadOnly = _readOnly;
                _timeSpanRangeEditor.ReadOnly = _readOnly;

                _removeTimeSpanButton.Enabled = !_readOnly;
                _addTimeSpanButton.Enabled = !_readOnly;

                _closeRadioButton.Enabled = !_readOnly;
                _openRadioButton.Enabled = !_readOnly;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool DontHideEditors
        {
            get
            {
                return _dontHideEditors;
            }
            set
            {
                _dontHideEditors = value;
                // Re-lays out at once. With no model this uses Always, which shows or enables
                // every group, whereas UpdateView uses Daily for a null model.
                ApplyTimeRangeKind(ReferenceEquals(null, _timeRange) ? TimeRangeKind.Always : _timeRange.Kind);
            }
        }

        public override bool ItselfDefinesTheVisualStyle
        {
            get
            {
                return true;
            }
        }

        #endregion


        public override void ApplyVisualStyle()
        {
        }


        // Устанавливает необходимые кнопки, границы диапазона времени и.т.д.
        void UpdateView()
        {
            // Every step of the refresh sits inside this try, so one failing step is logged and
            // leaves the view partly filled rather than throwing to the caller.
            try
            {
                // No model: clear the list, use the Daily layout, lock the kind combo, drop the
                // current span and its subscription, and empty the comment.
                if (ReferenceEquals(null, _timeRange))
                {
                    _timeSpansListBox.Items.Clear();

                    ApplyTimeRangeKind(TimeRangeKind.Daily);

                    _typeComboBox.Enabled = false;

                    SetCurrentTimeSpanRange(null);

                    _commentTextBox.Clear();
                    return;
                }

                if (!_typeComboBox.Enabled)
                {
                    _typeComboBox.Enabled = true;
                }

                // Detached so that SetTypeComboBox selecting the model's kind does not write Kind
                // back or call SetCheck.
                _typeComboBox.SelectedIndexChanged -= OnTypeComboBoxSelectedIndexChanged;

                ApplyTimeRangeKind(_timeRange.Kind);

                SetTypeComboBox();
                // The combo is enabled unconditionally above and then brought back in line with
                // ReadOnly here.
                _typeComboBox.Enabled = !_readOnly;

                _typeComboBox.SelectedIndexChanged += OnTypeComboBoxSelectedIndexChanged;


                // The height row exists only for the RestrictionTimeRange subtype and is hidden
                // for any other TimeRange.
                _topBotomTLP.Visible = _timeRange is RestrictionTimeRange;

                if (_timeRange is RestrictionTimeRange)
                {
                    RestrictionTimeRange restrictionTimeRange = _timeRange as RestrictionTimeRange;

                    // Detached so that loading IsShortTerm, Bottom and Top into the controls does
                    // not write them back to the model.
                    _isShortTermCheckBox.CheckedChanged -= OnIsShortTermCheckBoxCheckedChanged;
                    _bottomNUD.ValueChanged -= OnBottomNUDValueChanged;
                    _topNUD.ValueChanged -= OnTopNUDValueChanged;

                    _isShortTermCheckBox.Checked = restrictionTimeRange.IsShortTerm;
                    // The up-down controls accept only 0 to 16100, as set in the constructor. A
                    // Bottom or Top outside that range throws here; it is logged and the rest of
                    // the view is still loaded.
                    try
                    {
                        _bottomNUD.Value = (decimal)restrictionTimeRange.Bottom;
                        _topNUD.Value = (decimal)restrictionTimeRange.Top;
                    }
                    catch (Exception exc)
                    {
                        Utils.Log.Add(exc);
                    }

                    // The heights can be edited only when IsShortTerm is set.
                    // OnIsShortTermCheckBoxCheckedChanged keeps the same rule.
                    _topNUD.Enabled = _bottomNUD.Enabled = restrictionTimeRange.IsShortTerm;

                    _isShortTermCheckBox.CheckedChanged += OnIsShortTermCheckBoxCheckedChanged;
                    _bottomNUD.ValueChanged += OnBottomNUDValueChanged;
                    _topNUD.ValueChanged += OnTopNUDValueChanged;
                }


                _closeRadioButton.CheckedChanged -= OnCloseRadioButtonCheckedChanged;
                _openRadioButton.CheckedChanged -= OnOpenRadioButtonCheckedChanged;
                _commentTextBox.TextChanged -= OnCommentTextBoxTextChanged;

                // Both buttons are set from the one flag while their handlers are detached, so
                // loading writes nothing back to the model.
                _closeRadioButton.Checked = _timeRange.IntervalOfClosing;
                _openRadioButton.Checked = !_timeRange.IntervalOfClosing;
                _commentTextBox.Text = _timeRange.Comment;

                _closeRadioButton.CheckedChanged += OnCloseRadioButtonCheckedChanged;
                _openRadioButton.CheckedChanged += OnOpenRadioButtonCheckedChanged;
                _commentTextBox.TextChanged += OnCommentTextBoxTextChanged;

                try
                {
                    // The period editor is loaded only for Once and Always. For Daily it keeps
                    // whatever From and To it last held.
                    if (_timeRange.Kind != TimeRangeKind.Daily)
                    {
                        // Detached like the handlers above: else setting From writes the old To into End.
                        _editPeriodCTRC.Changed -= OnEditPeriodCTRCChanged;
                        _editPeriodCTRC.From = _timeRange.Begin;
                        _editPeriodCTRC.To = _timeRange.End;
                        _editPeriodCTRC.Changed += OnEditPeriodCTRCChanged;
                    }
                }
                catch (Exception exc)
                {
                    Utils.Log.Add(exc);
                }

                // Rebuilds the span list last, once the kind layout is already applied.
                UpdateTimeSpanRanges();
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
        }


        // Установка выбранного значения в comboBox
        void SetTypeComboBox()
        {
            // Получение значения
            String timeRangeKind = EnumHandler.GetEnumDescription(_timeRange.Kind);

            // Поиск нужного значения
            for (int i = 0; i < _typeComboBox.Items.Count; i++)
            {
                // The compare ignores case. If no item matches the kind's description, the
                // selection is left as it is.
                if (String.Compare(timeRangeKind, (String)_typeComboBox.Items[i], true) == 0)
                {
                    // Skipping an index that is already selected avoids raising
                    // SelectedIndexChanged for no change.
                    if (_typeComboBox.SelectedIndex == i)
                        break;
                    else
                    {
                        _typeComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Clicking one radio button raises CheckedChanged on both. Each handler derives the same
        /// value: Close checked gives true, and Open unchecked gives !false, also true. So
        /// IntervalOfClosing stays consistent whichever handler runs last.
        /// </summary>
        private void OnCloseRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange)) return;
            _timeRange.IntervalOfClosing = _closeRadioButton.Checked;
        }

        private void OnOpenRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange)) return;
            _timeRange.IntervalOfClosing = !_openRadioButton.Checked;
        }


        /// <summary>
        /// Refills the list from the model and tries to keep the selected object. For example, if
        /// the second of three spans was selected and is still in the model, it is reselected. If
        /// it was removed, the first item is selected. An empty list leaves nothing selected.
        /// </summary>
        private void UpdateTimeSpanRanges()
        {
            Object oldTimeSpanRange = _timeSpansListBox.SelectedItem;

            _timeSpansListBox.Items.Clear();

            if (ReferenceEquals(null, _timeRange)) return;

            _timeSpansListBox.Items.AddRange(_timeRange.TimeSpanRanges.ToArray());
            // Nothing is selected yet right after AddRange, so this disables the span editor. The
            // selection set below raises SelectedIndexChanged, and its handler enables the editor
            // again and makes that span current.
            _timeSpanRangeEditor.Enabled = !ReferenceEquals(null, _timeSpansListBox.SelectedItem);

            if (!ReferenceEquals(null, oldTimeSpanRange)
                && _timeSpansListBox.Items.Contains(oldTimeSpanRange))
            {
                _timeSpansListBox.SelectedItem = oldTimeSpanRange;
                return;
            }

            if (_timeSpansListBox.Items.Count > 0)
            {
                _timeSpansListBox.SelectedItem = _timeSpansListBox.Items[0];
            }
        }


        /// Выбор того, какие элементы будут отображаться для выбранного TimeRangeKind
        void ApplyTimeRangeKind(TimeRangeKind type)
        {
            if (!_dontHideEditors)
            {
                switch (type)
                {
                    case TimeRangeKind.Daily:

                        _closeOpenTLP.Visible = true;

                        _periodLabel.Visible = false;
                        _fromToLabelsTLP1.Visible = false;
                        _editPeriodCTRC.Visible = false;

                        _buttonsTableLayoutPanel.Visible = false;
                        _timeSpansListBox.Visible = false;
                        _timeSpanRangeEditor.Visible = false;

                        break;

                    case TimeRangeKind.Once:

                        _closeOpenTLP.Visible = true;

                        _periodLabel.Visible = true;
                        _fromToLabelsTLP1.Visible = true;
                        _editPeriodCTRC.Visible = true;

                        _buttonsTableLayoutPanel.Visible = false;
                        _timeSpansListBox.Visible = false;
                        _timeSpanRangeEditor.Visible = false;

                        break;

                    case TimeRangeKind.Always:

                        _closeOpenTLP.Visible = false;

                        _periodLabel.Visible = true;
                        _fromToLabelsTLP1.Visible = true;
                        _editPeriodCTRC.Visible = true;

                        _buttonsTableLayoutPanel.Visible = true;
                        _timeSpansListBox.Visible = true;
                        _timeSpanRangeEditor.Visible = true;

                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case TimeRangeKind.Daily:

                        _closeOpenTLP.Enabled = true;

                        _periodLabel.Enabled = false;
                        _fromToLabelsTLP1.Enabled = false;
                        _editPeriodCTRC.Enabled = false;

                        _buttonsTableLayoutPanel.Enabled = false;
                        _timeSpansListBox.Enabled = false;
                        _timeSpanRangeEditor.Enabled = false;

                        break;

                    case TimeRangeKind.Once:

                        _closeOpenTLP.Enabled = true;

                        _periodLabel.Enabled = true;
                        _fromToLabelsTLP1.Enabled = true;
                        _editPeriodCTRC.Enabled = true;

                        _buttonsTableLayoutPanel.Enabled = false;
                        _timeSpansListBox.Enabled = false;
                        _timeSpanRangeEditor.Enabled = false;

                        break;

                    case TimeRangeKind.Always:

                        _closeOpenTLP.Enabled = false;

                        _periodLabel.Enabled = true;
                        _fromToLabelsTLP1.Enabled = true;
                        _editPeriodCTRC.Enabled = true;

                        _buttonsTableLayoutPanel.Enabled = true;
                        _timeSpansListBox.Enabled = true;
                        _timeSpanRangeEditor.Enabled = true;

                        break;
                }
            }
        }


        #region Обработчики событий

        /// <summary>
        /// Without a registered MapChartManager the change is ignored. Otherwise the restrictions
        /// are updated for the owner's elements, or for null, and a background chart redraw is
        /// started.
        /// </summary>
        void OnTimeRangeChanged(object sender, EventArgs e)
        {
            MapChartManager mapChartManager =
                ZENDALOR.App.Current.GetElement<MapChartManager>("MapChartManager");

            if (ReferenceEquals(null, mapChartManager)) return;

            System.Collections.IList restrictionArray = null;
            if (!ReferenceEquals(null, _owner))
            {
                if (_owner is ZENDALOR.Restriction)
                    restrictionArray = (_owner as ZENDALOR.Restriction).Elements;
                else if (_owner is ZENDALOR.AirspaceElement)
                    restrictionArray = new System.Collections.Generic.List<Object> { _owner };
            }

            mapChartManager.UpdateRestrictions(true, restrictionArray);
            mapChartManager.Chart.StartBackgroundUpdate(Chart.OpenGL.UpdateBackgroundReason.Change);
        }


        /// <summary>
        /// Handles list changes made outside this editor. The add and remove handlers detach this
        /// handler while they change the list, so their own changes are not followed by a full
        /// rebuild.
        /// </summary>
        void OnTimeSpanRangesAfterChanged(object sender, ListEventArgs e)
        {
            if (_timeRangeOfRestriction)
            {
                BaseCommonLibrary.Utils.SetCheck("Restriction");
            }

            UpdateTimeSpanRanges();
        }


        /// <summary>
        /// The selected description is mapped back to a kind. The layout changes even when there is
        /// no model; Kind is written only when a model is set.
        /// </summary>
        void OnTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            String currentItem = (String)_typeComboBox.SelectedItem;

            TimeRangeKind type = EnumHandler.GetEnumValueByDescription<TimeRangeKind>(currentItem);

            ApplyTimeRangeKind(type);

            // Если диапазон времени задан, то меняем его
            if (!ReferenceEquals(null, _timeRange))
            {
                _timeRange.Kind = type;

                if (_timeRangeOfRestriction)
                {
                    BaseCommonLibrary.Utils.SetCheck("Restriction");
                }
            }
        }


        /// <summary>
        /// Copies both period bounds from the period editor into the model between BeginUpdate and
        /// EndUpdate. It does nothing when there is no model.
        /// </summary>
        void OnEditPeriodCTRCChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange)) return;

            _timeRange.BeginUpdate();

            _timeRange.Begin = _editPeriodCTRC.From;
            _timeRange.End = _editPeriodCTRC.To;

            _timeRange.EndUpdate(true);

            if (_timeRangeOfRestriction)
            {
                BaseCommonLibrary.Utils.SetCheck("Restriction");
            }
        }


        /// <summary>
        /// A new, empty span is appended to both the model and the list box with AfterChanged
        /// detached, so the list is not rebuilt. Selecting the span at the end makes it current
        /// through the list box handler.
        /// </summary>
        void OnAddTimeSpanButtonClick(object sender, EventArgs e)
        {
            if (_readOnly || ReferenceEquals(null, _timeRange)) return;

            TimeSpanRange timeSpanRange = new TimeSpanRange();

            _timeRange.TimeSpanRanges.AfterChanged -= OnTimeSpanRangesAfterChanged;
            _timeRange.TimeSpanRanges.Add(timeSpanRange);
            _timeSpansListBox.Items.Add(timeSpanRange);

            if (_timeRangeOfRestriction)
            {
                BaseCommonLibrary.Utils.SetCheck("Restriction");
            }

            _timeRange.TimeSpanRanges.AfterChanged += OnTimeSpanRangesAfterChanged;

            // This is evaluated before the new item is selected, so it reflects the previous
            // selection. The list box handler then sets the final state.
            _timeSpanRangeEditor.Enabled = !ReferenceEquals(null, _timeSpansListBox.SelectedItem);

            _timeSpansListBox.SelectedItem = timeSpanRange;
        }


        /// <summary>
        /// Does nothing when no span is selected. The span leaves the model and the list box with
        /// AfterChanged detached, avoiding a rebuild.
        /// </summary>
        void OnRemoveTimeSpanButtonClick(object sender, EventArgs e)
        {
            if (_readOnly || ReferenceEquals(null, _timeRange)) return;

            TimeSpanRange timeSpanRange = _timeSpansListBox.SelectedItem as TimeSpanRange;
            if (ReferenceEquals(null, timeSpanRange)) return;

            _timeRange.TimeSpanRanges.AfterChanged -= OnTimeSpanRangesAfterChanged;
            _timeRange.TimeSpanRanges.Remove(timeSpanRange);
            _timeSpansListBox.Items.Remove(timeSpanRange);

            if (_timeRangeOfRestriction)
            {
                BaseCommonLibrary.Utils.SetCheck("Restriction");
            }

            _timeRange.TimeSpanRanges.AfterChanged += OnTimeSpanRangesAfterChanged;

            // Recomputed after the removal, so the span editor is disabled when the list box no
            // longer has a selection.
            _timeSpanRangeEditor.Enabled = !ReferenceEquals(null, _timeSpansListBox.SelectedItem);
        }


        /// <summary>
        /// Makes the selected span the one shown in the span editor, or clears the editor when
        /// nothing is selected.
        /// </summary>
        void OnTimeSpansListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange)) return;

            TimeSpanRange timeSpanRange = _timeSpansListBox.SelectedItem as TimeSpanRange;
            _timeSpanRangeEditor.Enabled = !ReferenceEquals(null, timeSpanRange);
            SetCurrentTimeSpanRange(timeSpanRange);
        }


        /// <summary>
        /// Moves the Changed subscription from the previous span to the new one, so that only the
        /// span being shown is tracked. Passing null detaches the old span and empties the span
        /// editor.
        /// </summary>
        void SetCurrentTimeSpanRange(TimeSpanRange timeSpanRange)
        {
            if (!ReferenceEquals(null, _currentTimeSpanRange))
            {
                _currentTimeSpanRange.Changed -= OnCurrentTimeSpanRangeChanged;
            }

            _currentTimeSpanRange = timeSpanRange;

            if (!ReferenceEquals(null, _currentTimeSpanRange))
            {
                _currentTimeSpanRange.Changed += OnCurrentTimeSpanRangeChanged;
            }
            _timeSpanRangeEditor.TimeSpanRange = _currentTimeSpanRange;
        }


        /// <summary>
        /// The list box does not re-read an item's text when the object changes. The span is
        /// therefore removed and reinserted at the same index so that its new text shows. The
        /// selection handler is detached so that reselecting it does not call
        /// SetCurrentTimeSpanRange again.
        /// </summary>
        void OnCurrentTimeSpanRangeChanged(object sender, EventArgs e)
        {
            TimeSpanRange timeSpanRange = sender as TimeSpanRange;
            int index = _timeSpansListBox.Items.IndexOf(timeSpanRange);

            _timeSpansListBox.SelectedIndexChanged -= OnTimeSpansListBoxSelectedIndexChanged;
            _timeSpansListBox.Items.Remove(timeSpanRange);
            _timeSpansListBox.Items.Insert(index, timeSpanRange);
            _timeSpansListBox.SelectedItem = timeSpanRange;
            _timeSpansListBox.SelectedIndexChanged += OnTimeSpansListBoxSelectedIndexChanged;
            if (_timeRangeOfRestriction)
            {
                BaseCommonLibrary.Utils.SetCheck("Restriction");
            }
            // Raising Changed on the model reaches OnTimeRangeChanged, which refreshes the map
            // restrictions for this edit.
            _timeRange.RaiseChangedEvent();
        }


        /// <summary>
        /// Ignored unless the model is a RestrictionTimeRange. It also locks or unlocks both height
        /// boxes to match the check box.
        /// </summary>
        private void OnIsShortTermCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange) || !(_timeRange is RestrictionTimeRange)) return;
            (_timeRange as RestrictionTimeRange).IsShortTerm = _isShortTermCheckBox.Checked;
            _topNUD.Enabled = _bottomNUD.Enabled = _isShortTermCheckBox.Checked;
        }


        /// <summary>
        /// Ignored unless the model is a RestrictionTimeRange. The decimal value is converted to
        /// double, the type the model stores.
        /// </summary>
        private void OnBottomNUDValueChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange) || !(_timeRange is RestrictionTimeRange)) return;
            (_timeRange as RestrictionTimeRange).Bottom = (double)_bottomNUD.Value;
        }


        private void OnTopNUDValueChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange) || !(_timeRange is RestrictionTimeRange)) return;
            (_timeRange as RestrictionTimeRange).Top = (double)_topNUD.Value;
        }


        /// <summary>
        /// Writes the comment on every text change. UpdateView detaches this handler while it loads
        /// the model's comment.
        /// </summary>
        private void OnCommentTextBoxTextChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _timeRange)) return;
            _timeRange.Comment = _commentTextBox.Text;
        }

        #endregion
    }
}
