/*
 * Two date pickers for a From/To range, with an optional header, labels and OK/Cancel buttons.
 * Their visibility is recomputed by UpdateView from the stored flags after each setter. Changing
 * either picker raises Changed. OK raises OkButtonClick first and then, only when hosted on a
 * form, closes it with OK, while Cancel only closes. Values written through From and To are
 * clamped to the picker's MinDate..MaxDate instead of throwing. TimeSpanMode switches both pickers
 * to an HH:mm up-down format.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	/// <summary>
	/// Выбор интервала времени "С" - "По" (два DateTimePicker), с необязательными заголовком и
	/// кнопками OK/Отмена. В форме (ShowDialog/ShowDialogForm) OK и Отмена закрывают форму с
	/// соответствующим DialogResult.
	/// </summary>
	public class ChooseTimeRangeControl : ToolWindow
	{
		private const string DefaultCustomFormat = "dd.MM.yyyy HH:mm";

		private TableLayoutPanel _tableLayoutPanel;
		private Label _headerLabel;
		private Label _fromLabel;
		private Label _toLabel;
		private DateTimePicker _fromDTP;
		private DateTimePicker _toDTP;
		private FlowLayoutPanel _buttonsPanel;
		private Button _okButton;
		private Button _cancelButton;

		private bool _showOkCancelButton = true;
		private bool _showFromToLabels = true;
		private bool _readOnly;
		private bool _timeSpanMode;

		public ChooseTimeRangeControl()
		{
			InitializeComponent();

			Header = "Выбор интервала";
			ImageKey = "date.png";

			// Fires both for user edits and for values set through From or To, since both go
			// through the pickers' Value.
			_fromDTP.ValueChanged += (s, e) => RaiseChangedEvent();
			_toDTP.ValueChanged += (s, e) => RaiseChangedEvent();

			_okButton.Click += (s, e) =>
			{
				RaiseOkButtonClickEvent();
				if (IsHostingOnForm)
					Close(DialogResult.OK);
			};
			_cancelButton.Click += (s, e) =>
			{
				if (IsHostingOnForm)
					Close(DialogResult.Cancel);
			};

			UpdateView();
		}

		#region Свойства

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTime From
		{
			get { return _fromDTP.Value; }
			// Clamping matters because DateTimePicker throws when Value falls outside its
			// MinDate..MaxDate range; for example, DateTime.MinValue becomes MinDate here.
			set { _fromDTP.Value = Clamp(_fromDTP, value); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTime To
		{
			get { return _toDTP.Value; }
			set { _toDTP.Value = Clamp(_toDTP, value); }
		}

		[Browsable(false)]
		public DateTimePicker FromDTP
		{
			get { return _fromDTP; }
		}

		[Browsable(false)]
		public DateTimePicker ToDTP
		{
			get { return _toDTP; }
		}

		[Browsable(false)]
		public Button OkButton
		{
			get { return _okButton; }
		}

		[Browsable(false)]
		public Button CancelButton
		{
			get { return _cancelButton; }
		}

		public string HeaderLabelText
		{
			get { return _headerLabel.Text; }
			set
			{
				_headerLabel.Text = value;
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

		public bool ShowFromToLabels
		{
			get { return _showFromToLabels; }
			set
			{
				_showFromToLabels = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Только просмотр: значения и кнопки недоступны
		/// </summary>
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
		/// Формат обоих DateTimePicker
		/// </summary>
		public string CustomFormat
		{
			get { return _fromDTP.CustomFormat; }
			set
			{
				// Format must be Custom for CustomFormat to take effect. The getter reads the From
				// picker only, since this setter writes the same value to both.
				_fromDTP.Format = _toDTP.Format = DateTimePickerFormat.Custom;
				_fromDTP.CustomFormat = _toDTP.CustomFormat = value;
			}
		}

		/// <summary>
		/// Выбирается только время суток (интервал внутри суток)
		/// </summary>
		public bool TimeSpanMode
		{
			get { return _timeSpanMode; }
			set
			{
				_timeSpanMode = value;
				// Leaving the mode restores the default date-and-time format, not one set earlier
				// through CustomFormat.
				CustomFormat = _timeSpanMode ? "HH:mm" : DefaultCustomFormat;
				// Up-down spinners replace the calendar drop-down when only a time of day is
				// chosen.
				_fromDTP.ShowUpDown = _toDTP.ShowUpDown = _timeSpanMode;
			}
		}

		#endregion

		#region События

		[field: NonSerialized]
		public event EventHandler Changed;

		private void RaiseChangedEvent()
		{
			if (!ReferenceEquals(null, Changed))
				Changed(this, EventArgs.Empty);
		}

		[field: NonSerialized]
		public event EventHandler OkButtonClick;

		private void RaiseOkButtonClickEvent()
		{
			if (!ReferenceEquals(null, OkButtonClick))
				OkButtonClick(this, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Limits a value to the picker's range: below MinDate gives MinDate, above MaxDate gives
		/// MaxDate, and anything else is returned unchanged.
		/// </summary>
		private static DateTime Clamp(DateTimePicker dtp, DateTime value)
		{
			if (value < dtp.MinDate)
				return dtp.MinDate;
			if (value > dtp.MaxDate)
				return dtp.MaxDate;
			return value;
		}

		private void UpdateView()
		{
			// The header hides itself when its text is null or empty, so an unset header takes no
			// space in its AutoSize row.
			_headerLabel.Visible = !string.IsNullOrEmpty(_headerLabel.Text);
			_fromLabel.Visible = _toLabel.Visible = _showFromToLabels;
			_buttonsPanel.Visible = _showOkCancelButton;

			// ReadOnly hides OK and Cancel one by one, separately from ShowOkCancelButton, which
			// hides the whole panel.
			_fromDTP.Enabled = _toDTP.Enabled = !_readOnly;
			_okButton.Visible = _cancelButton.Visible = !_readOnly;
		}

		// Hosts that auto-size it (ArchivesWindow's AutoSize table row) take the size of its table.
		public override Size GetPreferredSize(Size proposedSize)
		{
			return _tableLayoutPanel.GetPreferredSize(proposedSize);
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_headerLabel = new Label();
			_fromLabel = new Label();
			_toLabel = new Label();
			_fromDTP = new DateTimePicker();
			_toDTP = new DateTimePicker();
			_buttonsPanel = new FlowLayoutPanel();
			_okButton = new Button();
			_cancelButton = new Button();
			_tableLayoutPanel.SuspendLayout();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();
			//
			// _headerLabel
			//
			_headerLabel.AutoSize = true;
			_headerLabel.Dock = DockStyle.Fill;
			_headerLabel.Name = "_headerLabel";
			_headerLabel.TextAlign = ContentAlignment.MiddleLeft;
			//
			// _fromLabel
			//
			_fromLabel.AutoSize = true;
			_fromLabel.Dock = DockStyle.Fill;
			_fromLabel.Name = "_fromLabel";
			_fromLabel.Text = "С";
			_fromLabel.TextAlign = ContentAlignment.MiddleLeft;
			//
			// _toLabel
			//
			_toLabel.AutoSize = true;
			_toLabel.Dock = DockStyle.Fill;
			_toLabel.Name = "_toLabel";
			_toLabel.Text = "По";
			_toLabel.TextAlign = ContentAlignment.MiddleLeft;
			//
			// _fromDTP
			//
			_fromDTP.Dock = DockStyle.Fill;
			_fromDTP.Format = DateTimePickerFormat.Custom;
			_fromDTP.CustomFormat = DefaultCustomFormat;
			_fromDTP.Name = "_fromDTP";
			//
			// _toDTP
			//
			_toDTP.Dock = DockStyle.Fill;
			_toDTP.Format = DateTimePickerFormat.Custom;
			_toDTP.CustomFormat = DefaultCustomFormat;
			_toDTP.Name = "_toDTP";
			//
			// _okButton, _cancelButton, _buttonsPanel
			//
			LayoutOkCancelButtons(_buttonsPanel, _okButton, _cancelButton);
			//
			// _tableLayoutPanel
			//
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowCount = 5;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_headerLabel, 0, 0);
			_tableLayoutPanel.SetColumnSpan(_headerLabel, 2);
			_tableLayoutPanel.Controls.Add(_fromLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_fromDTP, 1, 1);
			_tableLayoutPanel.Controls.Add(_toLabel, 0, 2);
			_tableLayoutPanel.Controls.Add(_toDTP, 1, 2);
			_tableLayoutPanel.Controls.Add(_buttonsPanel, 0, 3);
			_tableLayoutPanel.SetColumnSpan(_buttonsPanel, 2);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Margin = new Padding(0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			//
			// ChooseTimeRangeControl
			//
			Controls.Add(_tableLayoutPanel);
			Name = "ChooseTimeRangeControl";
			Size = new Size(240, 110);
			_buttonsPanel.ResumeLayout(false);
			_buttonsPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}//public class ChooseTimeRangeControl
}
