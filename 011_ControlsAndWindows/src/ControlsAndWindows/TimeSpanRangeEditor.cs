/*
 * Edits a TimeSpanRange in place through a panel of controls: open and closed radio buttons, a
 * from/to time range, a day selector, and season, request, schedule and holiday check boxes.
 * Assigning TimeSpanRange copies its values into the controls via UpdateView. Each control's
 * change handler then writes its single value straight back to the same object. UpdateView
 * detaches all handlers while it fills the controls, so loading values does not write them back.
 * ReadOnly switches the two composite controls to read-only and disables the rest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	public class TimeSpanRangeEditor : ToolWindow
	{
		/// <summary>
		/// The object being edited; the handlers change it directly. While it is null, the view is
		/// not refreshed and user edits are ignored.
		/// </summary>
		private TimeSpanRange _timeSpanRange;

		private bool _readOnly;

		private IContainer components;

		private ChooseDaysControl _editDaysCDC;

		private TableLayoutPanel _tableLayoutPanel;

		private ChooseTimeRangeControl _editTimeSpanRangeCTRC;

		private CheckBox _winterCheckBox;

		private CheckBox _summerCheckBox;

		private CheckBox _onRequestCheckBox;

		private CheckBox _onSheduleCheckBox;

		private CheckBox _holidaysCheckBox;

		private RadioButton _closeRadioButton;

		private RadioButton _openRadioButton;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpanRange TimeSpanRange
		{
			get
			{
				return _timeSpanRange;
			}
			set
			{
				_timeSpanRange = value;
				// Assigning null leaves the controls showing the previous object's values.
				UpdateView();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				// The day and time controls have their own ReadOnly mode, while the plain check
				// boxes and radio buttons are disabled instead.
				_readOnly = value;
				_editDaysCDC.ReadOnly = _readOnly;
				_editTimeSpanRangeCTRC.ReadOnly = _readOnly;
				_winterCheckBox.Enabled = !_readOnly;
				_summerCheckBox.Enabled = !_readOnly;
				_onRequestCheckBox.Enabled = !_readOnly;
				_onSheduleCheckBox.Enabled = !_readOnly;
				_holidaysCheckBox.Enabled = !_readOnly;
				_closeRadioButton.Enabled = !_readOnly;
				_openRadioButton.Enabled = !_readOnly;
			}
		}

		public TimeSpanRangeEditor()
		{
			InitializeComponent();
			if (!base.DesignMode)
			{
				// The time pickers are set to show hours and minutes with spin buttons instead of
				// a calendar drop-down.
				_editTimeSpanRangeCTRC.TimeSpanMode = true;
				_editTimeSpanRangeCTRC.CustomFormat = "HH:mm";
				_editTimeSpanRangeCTRC.FromDTP.ShowUpDown = true;
				_editTimeSpanRangeCTRC.ToDTP.ShowUpDown = true;
				InitializeEvents();
			}
		}

		private void InitializeEvents()
		{
			Load += delegate
			{
				// The visual style is applied here on Load, which is why ApplyVisualStyle below is
				// empty.
				ZENDALOR.VisualStyle.Apply(this);
			};
			SubscribeEvents();
		}

		/// <summary>
		/// This list must match UnsubscribeEvents exactly; a handler missing there would echo
		/// UpdateView's assignments back into the range.
		/// </summary>
		private void SubscribeEvents()
		{
			_editTimeSpanRangeCTRC.Changed += OnEditPeriodCTRCChanged;
			_editDaysCDC.Changed += OnEditDaysCDCChanged;
			_closeRadioButton.CheckedChanged += OnCloseRadioButtonCheckedChanged;
			_openRadioButton.CheckedChanged += OnOpenRadioButtonCheckedChanged;
			_winterCheckBox.CheckedChanged += OnWinterCheckBoxCheckedChanged;
			_summerCheckBox.CheckedChanged += OnSummerCheckBoxCheckedChanged;
			_onRequestCheckBox.CheckedChanged += OnRequestCheckBoxCheckedChanged;
			_onSheduleCheckBox.CheckedChanged += OnSheduleCheckBoxCheckedChanged;
			_holidaysCheckBox.CheckedChanged += OnHolidaysCheckBoxCheckedChanged;
		}

		private void UnsubscribeEvents()
		{
			_editTimeSpanRangeCTRC.Changed -= OnEditPeriodCTRCChanged;
			_editDaysCDC.Changed -= OnEditDaysCDCChanged;
			_closeRadioButton.CheckedChanged -= OnCloseRadioButtonCheckedChanged;
			_openRadioButton.CheckedChanged -= OnOpenRadioButtonCheckedChanged;
			_winterCheckBox.CheckedChanged -= OnWinterCheckBoxCheckedChanged;
			_summerCheckBox.CheckedChanged -= OnSummerCheckBoxCheckedChanged;
			_onRequestCheckBox.CheckedChanged -= OnRequestCheckBoxCheckedChanged;
			_onSheduleCheckBox.CheckedChanged -= OnSheduleCheckBoxCheckedChanged;
			_holidaysCheckBox.CheckedChanged -= OnHolidaysCheckBoxCheckedChanged;
		}

		private void UpdateView()
		{
			if (object.ReferenceEquals(null, _timeSpanRange))
			{
				return;
			}
			try
			{
				// Without this step, setting From before To would fire Changed and write the new
				// Begin together with the old End. Checking one radio button would also trigger
				// both radio handlers mid-load.
				UnsubscribeEvents();
				try
				{
					_closeRadioButton.Checked = _timeSpanRange.IntervalOfClosing;
					_openRadioButton.Checked = !_timeSpanRange.IntervalOfClosing;
					// The offsets are added to today's UTC date, and only TimeOfDay is read back,
					// so the date part never reaches the range. For example, Begin 08:30 shows as
					// 08:30, but Begin 25:00 shows as 01:00 and would be saved back as 01:00 after
					// an edit.
					_editTimeSpanRangeCTRC.From = DateTime.UtcNow.Date.Add(_timeSpanRange.Begin);
					_editTimeSpanRangeCTRC.To = DateTime.UtcNow.Date.Add(_timeSpanRange.End);
					_editDaysCDC.Days = _timeSpanRange.Days;
					_winterCheckBox.Checked = _timeSpanRange.Winter;
					_summerCheckBox.Checked = _timeSpanRange.Summer;
					_onRequestCheckBox.Checked = _timeSpanRange.OnRequest;
					_onSheduleCheckBox.Checked = _timeSpanRange.OnSchedule;
					_holidaysCheckBox.Checked = _timeSpanRange.Holidays;
				}
				catch (Exception ex)
				{
					// The inner catch makes sure handlers are reattached even if applying one
					// value fails. The outer catch covers failures of the subscribe and
					// unsubscribe calls themselves.
					Utils.Log.Add(ex);
				}
				SubscribeEvents();
			}
			catch (Exception ex2)
			{
				Utils.Log.Add(ex2);
			}
		}

		private void OnEditPeriodCTRCChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				// Begin and End are written inside one BeginUpdate/EndUpdate(true) pair, unlike
				// the single-property handlers below.
				_timeSpanRange.BeginUpdate();
				_timeSpanRange.Begin = _editTimeSpanRangeCTRC.From.TimeOfDay;
				_timeSpanRange.End = _editTimeSpanRangeCTRC.To.TimeOfDay;
				_timeSpanRange.EndUpdate(true);
			}
		}

		private void OnEditDaysCDCChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.Days = _editDaysCDC.Days;
			}
		}

		private void OnCloseRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				// When the user switches radio buttons, both handlers fire. Checking Close sets
				// true here, and the Open handler sets not-false, which is also true, so the two
				// never disagree.
				_timeSpanRange.IntervalOfClosing = _closeRadioButton.Checked;
			}
		}

		private void OnOpenRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.IntervalOfClosing = !_openRadioButton.Checked;
			}
		}

		private void OnWinterCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.Winter = _winterCheckBox.Checked;
			}
		}

		private void OnSummerCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.Summer = _summerCheckBox.Checked;
			}
		}

		private void OnRequestCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.OnRequest = _onRequestCheckBox.Checked;
			}
		}

		private void OnSheduleCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.OnSchedule = _onSheduleCheckBox.Checked;
			}
		}

		private void OnHolidaysCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _timeSpanRange))
			{
				_timeSpanRange.Holidays = _holidaysCheckBox.Checked;
			}
		}

		/// <summary>
		/// Returning true together with an empty ApplyVisualStyle means styling comes only from the
		/// Load handler.
		/// </summary>
		public override bool ItselfDefinesTheVisualStyle => true;

		public override void ApplyVisualStyle()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !object.ReferenceEquals(null, components))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The panel has 2 columns and 9 rows. Row 0 holds the Close and Open radio buttons, row 1
		/// the time range and row 2 the days, both spanning two columns. Rows 4 and 6 hold the
		/// season and request/schedule pairs, and row 8 holds the holidays box across both columns.
		/// Rows 3, 5 and 7 are left empty.
		/// </summary>
		private void InitializeComponent()
		{
			_editDaysCDC = new ChooseDaysControl();
			_tableLayoutPanel = new TableLayoutPanel();
			_editTimeSpanRangeCTRC = new ChooseTimeRangeControl();
			_openRadioButton = new RadioButton();
			_winterCheckBox = new CheckBox();
			_onRequestCheckBox = new CheckBox();
			_holidaysCheckBox = new CheckBox();
			_closeRadioButton = new RadioButton();
			_summerCheckBox = new CheckBox();
			_onSheduleCheckBox = new CheckBox();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			_editDaysCDC.AllowDrop = true;
			_editDaysCDC.BackColor = System.Drawing.SystemColors.Control;
			_tableLayoutPanel.SetColumnSpan(_editDaysCDC, 2);
			_editDaysCDC.Dock = System.Windows.Forms.DockStyle.Fill;
			_editDaysCDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			_editDaysCDC.HeaderText = "Дни недели";
			_editDaysCDC.Location = new System.Drawing.Point(0, 79);
			_editDaysCDC.Margin = new System.Windows.Forms.Padding(0);
			_editDaysCDC.Name = "_editDaysCDC";
			_editDaysCDC.Size = new System.Drawing.Size(210, 52);
			_editDaysCDC.TabIndex = 9;
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			_tableLayoutPanel.Controls.Add(_editTimeSpanRangeCTRC, 0, 1);
			_tableLayoutPanel.Controls.Add(_openRadioButton, 1, 0);
			_tableLayoutPanel.Controls.Add(_editDaysCDC, 0, 2);
			_tableLayoutPanel.Controls.Add(_winterCheckBox, 0, 4);
			_tableLayoutPanel.Controls.Add(_onRequestCheckBox, 0, 6);
			_tableLayoutPanel.Controls.Add(_holidaysCheckBox, 0, 8);
			_tableLayoutPanel.Controls.Add(_closeRadioButton, 0, 0);
			_tableLayoutPanel.Controls.Add(_summerCheckBox, 1, 4);
			_tableLayoutPanel.Controls.Add(_onSheduleCheckBox, 1, 6);
			_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.RowCount = 9;
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.Size = new System.Drawing.Size(210, 200);
			_tableLayoutPanel.TabIndex = 11;
			_editTimeSpanRangeCTRC.AllowDrop = true;
			_editTimeSpanRangeCTRC.BackColor = System.Drawing.SystemColors.Control;
			_tableLayoutPanel.SetColumnSpan(_editTimeSpanRangeCTRC, 2);
			_editTimeSpanRangeCTRC.Dock = System.Windows.Forms.DockStyle.Fill;
			_editTimeSpanRangeCTRC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			_editTimeSpanRangeCTRC.HeaderLabelText = "";
			_editTimeSpanRangeCTRC.Location = new System.Drawing.Point(0, 23);
			_editTimeSpanRangeCTRC.Margin = new System.Windows.Forms.Padding(0);
			_editTimeSpanRangeCTRC.Name = "_editTimeSpanRangeCTRC";
			_editTimeSpanRangeCTRC.ShowFromToLabels = false;
			_editTimeSpanRangeCTRC.ShowOkCancelButton = false;
			_editTimeSpanRangeCTRC.Size = new System.Drawing.Size(210, 56);
			_editTimeSpanRangeCTRC.TabIndex = 7;
			_openRadioButton.AutoSize = true;
			_openRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			_openRadioButton.Location = new System.Drawing.Point(96, 3);
			_openRadioButton.Name = "_openRadioButton";
			_openRadioButton.Size = new System.Drawing.Size(111, 17);
			_openRadioButton.TabIndex = 0;
			_openRadioButton.TabStop = true;
			_openRadioButton.Text = "Открыт";
			_openRadioButton.UseVisualStyleBackColor = true;
			_winterCheckBox.AutoSize = true;
			_winterCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			_winterCheckBox.Location = new System.Drawing.Point(6, 134);
			_winterCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			_winterCheckBox.Name = "_winterCheckBox";
			_winterCheckBox.Size = new System.Drawing.Size(84, 17);
			_winterCheckBox.TabIndex = 13;
			_winterCheckBox.Text = "Зима";
			_winterCheckBox.UseVisualStyleBackColor = true;
			_onRequestCheckBox.AutoSize = true;
			_onRequestCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			_onRequestCheckBox.Location = new System.Drawing.Point(6, 157);
			_onRequestCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			_onRequestCheckBox.Name = "_onRequestCheckBox";
			_onRequestCheckBox.Size = new System.Drawing.Size(84, 17);
			_onRequestCheckBox.TabIndex = 13;
			_onRequestCheckBox.Text = "По запросу";
			_onRequestCheckBox.UseVisualStyleBackColor = true;
			_holidaysCheckBox.AutoSize = true;
			_tableLayoutPanel.SetColumnSpan(_holidaysCheckBox, 2);
			_holidaysCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			_holidaysCheckBox.Location = new System.Drawing.Point(6, 180);
			_holidaysCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			_holidaysCheckBox.Name = "_holidaysCheckBox";
			_holidaysCheckBox.Size = new System.Drawing.Size(201, 17);
			_holidaysCheckBox.TabIndex = 13;
			_holidaysCheckBox.Text = "По праздничным дням";
			_holidaysCheckBox.UseVisualStyleBackColor = true;
			_closeRadioButton.AutoSize = true;
			_closeRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			_closeRadioButton.Location = new System.Drawing.Point(3, 3);
			_closeRadioButton.Name = "_closeRadioButton";
			_closeRadioButton.Size = new System.Drawing.Size(87, 17);
			_closeRadioButton.TabIndex = 0;
			_closeRadioButton.TabStop = true;
			_closeRadioButton.Text = "Закрыт";
			_closeRadioButton.UseVisualStyleBackColor = true;
			_summerCheckBox.AutoSize = true;
			_summerCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			_summerCheckBox.Location = new System.Drawing.Point(99, 134);
			_summerCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			_summerCheckBox.Name = "_summerCheckBox";
			_summerCheckBox.Size = new System.Drawing.Size(108, 17);
			_summerCheckBox.TabIndex = 13;
			_summerCheckBox.Text = "Лето";
			_summerCheckBox.UseVisualStyleBackColor = true;
			_onSheduleCheckBox.AutoSize = true;
			_onSheduleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			_onSheduleCheckBox.Location = new System.Drawing.Point(99, 157);
			_onSheduleCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			_onSheduleCheckBox.Name = "_onSheduleCheckBox";
			_onSheduleCheckBox.Size = new System.Drawing.Size(108, 17);
			_onSheduleCheckBox.TabIndex = 13;
			_onSheduleCheckBox.Text = "По расписанию";
			_onSheduleCheckBox.UseVisualStyleBackColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(_tableLayoutPanel);
			base.MinimumSize = new System.Drawing.Size(210, 200);
			base.Name = "TimeSpanRangeEditor";
			base.Size = new System.Drawing.Size(210, 200);
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
