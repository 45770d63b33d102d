/*
 * Keeps a Days flag value in sync with seven weekday check boxes laid out above their day labels.
 * A user toggle on any box ORs together the tags of all checked boxes into _days and raises
 * Changed. Setting Days works the other way: it sets each box from the flags while its handler is
 * detached, so no Changed event fires. ReadOnly disables the boxes, and HeaderText shows the top
 * label only when it is not empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows {
	public class ChooseDaysControl : ToolWindow {
		/// <summary>
		/// Flag set shown by the boxes; it is rebuilt from them on every user toggle.
		/// </summary>
		private Days _days;
		private bool _readOnly;

		[NonSerialized]
		private EventHandler _changedHandler;

		/// <summary>
		/// Lock-free subscription: if another thread changed _changedHandler between the read and
		/// the CompareExchange, the loop retries with the newer delegate, so no handler is lost.
		/// </summary>
		public event EventHandler Changed {
			add {
				EventHandler _prev;
				EventHandler _curr = _changedHandler;
				do {
					_prev = _curr;
					EventHandler _next = (EventHandler)Delegate.Combine(_prev, value);
					_curr = System.Threading.Interlocked.CompareExchange(ref _changedHandler, _next, _prev);
				} while (_curr != _prev);
			}
			remove {
				EventHandler _prev;
				EventHandler _curr = _changedHandler;
				do {
					_prev = _curr;
					EventHandler _next = (EventHandler)Delegate.Remove(_prev, value);
					_curr = System.Threading.Interlocked.CompareExchange(ref _changedHandler, _next, _prev);
				} while (_curr != _prev);
			}
		}
		protected void RaiseChangedEvent() {
			// Copying to a local keeps the null check and the call on the same delegate, even if a
			// handler is removed in between.
			var eventHandler = _changedHandler;
			if (eventHandler != null) {
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Holds the boxes Monday to Sunday; UpdateDays and UpdateView only walk this list.
		/// </summary>
		private readonly List<CheckBox> _checkBoxes = new List<CheckBox>();

		public ChooseDaysControl() {
			InitializeComponent();

			// In design mode the boxes get no tags and no handlers, so the casts of Tag to Days
			// are never reached there.
			if (DesignMode) {
				return;
			}

			_mondayCheckBox.Tag = Days.Monday;
			_tuesdayCheckBox.Tag = Days.Tuesday;
			_wednesdayCheckBox.Tag = Days.Wednesday;
			_thursdayCheckBox.Tag = Days.Thursday;
			_fridayCheckBox.Tag = Days.Friday;
			_saturdayCheckBox.Tag = Days.Saturday;
			_sundayCheckBox.Tag = Days.Sunday;

			_checkBoxes.Add(_mondayCheckBox);
			_checkBoxes.Add(_tuesdayCheckBox);
			_checkBoxes.Add(_wednesdayCheckBox);
			_checkBoxes.Add(_thursdayCheckBox);
			_checkBoxes.Add(_fridayCheckBox);
			_checkBoxes.Add(_saturdayCheckBox);
			_checkBoxes.Add(_sundayCheckBox);

			// An empty string hides the header label, replacing the designer text.
			HeaderText = "";

			InitializeEvents();
		}

		private void InitializeEvents() {
			// Styling is applied here on Load, so ApplyVisualStyle below does nothing.
			Load += (s, e) => ZENDALOR.VisualStyle.Apply(this);
			for(var i = 0; i < _checkBoxes.Count; i++) {
				_checkBoxes[i].CheckedChanged += OnChooseDaysControlCheckedChanged;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Days Days {
			get {
				return _days;
			}
			// Setting this does not raise Changed; only user toggles do.
			set {
				_days = value;
				UpdateView();
			}
		}
		public string HeaderText {
			get {
				return _headerLabel.Text;
			}
			set {
				_headerLabel.Text = value;
				_headerLabel.Visible = !string.IsNullOrEmpty(_headerLabel.Text);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ReadOnly {
			get {
				return _readOnly;
			}
			set {
				_readOnly = value;

				_mondayCheckBox.Enabled = !_readOnly;
				_tuesdayCheckBox.Enabled = !_readOnly;
				_wednesdayCheckBox.Enabled = !_readOnly;
				_thursdayCheckBox.Enabled = !_readOnly;
				_fridayCheckBox.Enabled = !_readOnly;
				_saturdayCheckBox.Enabled = !_readOnly;
				_sundayCheckBox.Enabled = !_readOnly;
			}
		}

		private void OnChooseDaysControlCheckedChanged(object sender, EventArgs e) {
			UpdateDays();
		}
		private void UpdateDays() {
			// Starting from zero means that with no box checked, Days becomes (Days)0.
			var result = (Days)0;
			for(var i = 0; i < _checkBoxes.Count; i++) {
				if(_checkBoxes[i].Checked) {
					result |= (Days)_checkBoxes[i].Tag;
				}
			}
			_days = result;

			RaiseChangedEvent();
		}
		private void UpdateView() {
			for(var i = 0; i < _checkBoxes.Count; i++) {
				// Detaching first stops the Checked assignment from calling UpdateDays, which
				// would rebuild _days and raise Changed once per box.
				_checkBoxes[i].CheckedChanged -= OnChooseDaysControlCheckedChanged;

				// A box is checked when its tag's flag is in _days; for example, Days of
				// Monday|Friday checks exactly those two boxes.
				var check = (_days & (Days)_checkBoxes[i].Tag) > 0;
				if(_checkBoxes[i].Checked != check) {
					_checkBoxes[i].Checked = check;
				}

				_checkBoxes[i].CheckedChanged += OnChooseDaysControlCheckedChanged;
			}
		}

		/// <summary>
		/// Reports that the control handles its own styling, which the Load handler does.
		/// </summary>
		public override bool ItselfDefinesTheVisualStyle {
			get {
				return true;
			}
		}
		public override void ApplyVisualStyle() {
		}

		#region Code 4 Component Editor
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this._mondayCheckBox = new System.Windows.Forms.CheckBox();
			this._tuesdayCheckBox = new System.Windows.Forms.CheckBox();
			this._wednesdayCheckBox = new System.Windows.Forms.CheckBox();
			this._thursdayCheckBox = new System.Windows.Forms.CheckBox();
			this._fridayCheckBox = new System.Windows.Forms.CheckBox();
			this._saturdayCheckBox = new System.Windows.Forms.CheckBox();
			this._sundayCheckBox = new System.Windows.Forms.CheckBox();
			this._mondayLabel = new System.Windows.Forms.Label();
			this._tuesdayLabel = new System.Windows.Forms.Label();
			this._wednesdayLabel = new System.Windows.Forms.Label();
			this._thursdayLabel = new System.Windows.Forms.Label();
			this._fridayLabel = new System.Windows.Forms.Label();
			this._saturdayLabel = new System.Windows.Forms.Label();
			this._sundayLabel = new System.Windows.Forms.Label();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._headerLabel = new System.Windows.Forms.Label();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// _mondayCheckBox
			this._mondayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._mondayCheckBox.AutoSize = true;
			this._mondayCheckBox.Location = new System.Drawing.Point(6, 22);
			this._mondayCheckBox.Name = "_mondayCheckBox";
			this._mondayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._mondayCheckBox.TabIndex = 0;
			this._mondayCheckBox.UseVisualStyleBackColor = true;
			// _tuesdayCheckBox
			this._tuesdayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._tuesdayCheckBox.AutoSize = true;
			this._tuesdayCheckBox.Location = new System.Drawing.Point(32, 22);
			this._tuesdayCheckBox.Name = "_tuesdayCheckBox";
			this._tuesdayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._tuesdayCheckBox.TabIndex = 0;
			this._tuesdayCheckBox.UseVisualStyleBackColor = true;
			// _wednesdayCheckBox
			this._wednesdayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._wednesdayCheckBox.AutoSize = true;
			this._wednesdayCheckBox.Location = new System.Drawing.Point(57, 22);
			this._wednesdayCheckBox.Name = "_wednesdayCheckBox";
			this._wednesdayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._wednesdayCheckBox.TabIndex = 0;
			this._wednesdayCheckBox.UseVisualStyleBackColor = true;
			// _thursdayCheckBox
			this._thursdayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._thursdayCheckBox.AutoSize = true;
			this._thursdayCheckBox.Location = new System.Drawing.Point(83, 22);
			this._thursdayCheckBox.Name = "_thursdayCheckBox";
			this._thursdayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._thursdayCheckBox.TabIndex = 0;
			this._thursdayCheckBox.UseVisualStyleBackColor = true;
			// _fridayCheckBox
			this._fridayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._fridayCheckBox.AutoSize = true;
			this._fridayCheckBox.Location = new System.Drawing.Point(109, 22);
			this._fridayCheckBox.Name = "_fridayCheckBox";
			this._fridayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._fridayCheckBox.TabIndex = 0;
			this._fridayCheckBox.UseVisualStyleBackColor = true;
			// _saturdayCheckBox
			this._saturdayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._saturdayCheckBox.AutoSize = true;
			this._saturdayCheckBox.Location = new System.Drawing.Point(135, 22);
			this._saturdayCheckBox.Name = "_saturdayCheckBox";
			this._saturdayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._saturdayCheckBox.TabIndex = 0;
			this._saturdayCheckBox.UseVisualStyleBackColor = true;
			// _sundayCheckBox
			this._sundayCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._sundayCheckBox.AutoSize = true;
			this._sundayCheckBox.Location = new System.Drawing.Point(161, 22);
			this._sundayCheckBox.Name = "_sundayCheckBox";
			this._sundayCheckBox.Size = new System.Drawing.Size(15, 14);
			this._sundayCheckBox.TabIndex = 0;
			this._sundayCheckBox.UseVisualStyleBackColor = true;
			// _mondayLabel
			this._mondayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._mondayLabel.AutoSize = true;
			this._mondayLabel.Location = new System.Drawing.Point(3, 39);
			this._mondayLabel.Name = "_mondayLabel";
			this._mondayLabel.Size = new System.Drawing.Size(21, 13);
			this._mondayLabel.TabIndex = 1;
			this._mondayLabel.Text = "Пн";
			// _tuesdayLabel
			this._tuesdayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._tuesdayLabel.AutoSize = true;
			this._tuesdayLabel.Location = new System.Drawing.Point(30, 39);
			this._tuesdayLabel.Name = "_tuesdayLabel";
			this._tuesdayLabel.Size = new System.Drawing.Size(19, 13);
			this._tuesdayLabel.TabIndex = 1;
			this._tuesdayLabel.Text = "Вт";
			// _wednesdayLabel
			this._wednesdayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._wednesdayLabel.AutoSize = true;
			this._wednesdayLabel.Location = new System.Drawing.Point(55, 39);
			this._wednesdayLabel.Name = "_wednesdayLabel";
			this._wednesdayLabel.Size = new System.Drawing.Size(20, 13);
			this._wednesdayLabel.TabIndex = 1;
			this._wednesdayLabel.Text = "Ср";
			// _thursdayLabel
			this._thursdayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._thursdayLabel.AutoSize = true;
			this._thursdayLabel.Location = new System.Drawing.Point(81, 39);
			this._thursdayLabel.Name = "_thursdayLabel";
			this._thursdayLabel.Size = new System.Drawing.Size(20, 13);
			this._thursdayLabel.TabIndex = 1;
			this._thursdayLabel.Text = "Чт";
			// _fridayLabel
			this._fridayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._fridayLabel.AutoSize = true;
			this._fridayLabel.Location = new System.Drawing.Point(107, 39);
			this._fridayLabel.Name = "_fridayLabel";
			this._fridayLabel.Size = new System.Drawing.Size(20, 13);
			this._fridayLabel.TabIndex = 1;
			this._fridayLabel.Text = "Пт";
			// _saturdayLabel
			this._saturdayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._saturdayLabel.AutoSize = true;
			this._saturdayLabel.Location = new System.Drawing.Point(133, 39);
			this._saturdayLabel.Name = "_saturdayLabel";
			this._saturdayLabel.Size = new System.Drawing.Size(20, 13);
			this._saturdayLabel.TabIndex = 1;
			this._saturdayLabel.Text = "Сб";
			// _sundayLabel
			this._sundayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._sundayLabel.AutoSize = true;
			this._sundayLabel.Location = new System.Drawing.Point(159, 39);
			this._sundayLabel.Name = "_sundayLabel";
			this._sundayLabel.Size = new System.Drawing.Size(20, 13);
			this._sundayLabel.TabIndex = 1;
			this._sundayLabel.Text = "Вс";
			// _tableLayoutPanel
			this._tableLayoutPanel.ColumnCount = 7;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.Controls.Add(this._mondayCheckBox, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._sundayLabel, 6, 2);
			this._tableLayoutPanel.Controls.Add(this._tuesdayCheckBox, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._saturdayLabel, 5, 2);
			this._tableLayoutPanel.Controls.Add(this._wednesdayCheckBox, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._fridayLabel, 4, 2);
			this._tableLayoutPanel.Controls.Add(this._thursdayCheckBox, 3, 1);
			this._tableLayoutPanel.Controls.Add(this._thursdayLabel, 3, 2);
			this._tableLayoutPanel.Controls.Add(this._fridayCheckBox, 4, 1);
			this._tableLayoutPanel.Controls.Add(this._wednesdayLabel, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._saturdayCheckBox, 5, 1);
			this._tableLayoutPanel.Controls.Add(this._tuesdayLabel, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._sundayCheckBox, 6, 1);
			this._tableLayoutPanel.Controls.Add(this._mondayLabel, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._headerLabel, 0, 0);
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 3;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(182, 52);
			this._tableLayoutPanel.TabIndex = 2;
			// _headerLabel
			this._headerLabel.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._headerLabel, 7);
			this._headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._headerLabel.Location = new System.Drawing.Point(3, 3);
			this._headerLabel.Margin = new System.Windows.Forms.Padding(3);
			this._headerLabel.Name = "_headerLabel";
			this._headerLabel.Size = new System.Drawing.Size(176, 13);
			this._headerLabel.TabIndex = 2;
			this._headerLabel.Text = "Заголовок";
			// ChooseDaysControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.MinimumSize = new System.Drawing.Size(182, 52);
			this.Name = "ChooseDaysControl";
			this.Size = new System.Drawing.Size(182, 52);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion Code 4 Component Editor

		private IContainer components;
		/// <summary>
		/// Each box gets its Days tag in the constructor and sits in the row above its label.
		/// </summary>
		private CheckBox _mondayCheckBox;
		private CheckBox _tuesdayCheckBox;
		private CheckBox _wednesdayCheckBox;
		private CheckBox _thursdayCheckBox;
		private CheckBox _fridayCheckBox;
		private CheckBox _saturdayCheckBox;
		private CheckBox _sundayCheckBox;
		private Label _mondayLabel;
		private Label _tuesdayLabel;
		private Label _wednesdayLabel;
		private Label _thursdayLabel;
		private Label _fridayLabel;
		private Label _saturdayLabel;
		private Label _sundayLabel;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _headerLabel;
	}
}
