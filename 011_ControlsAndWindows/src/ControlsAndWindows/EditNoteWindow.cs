/*
 * A WinForms tool window that edits one Note in place. Assigning Note runs UpdateData, which
 * copies the note's fields into the controls, and each control's change handler writes its edited
 * value straight back into that same note object. While UpdateData fills the controls it unhooks
 * the header, content, collapse and severity handlers, so the fill is not written back into the
 * note, and it hooks them again afterwards. The severity combo holds enum descriptions rather than
 * enum values, and the HideSeverityLevel setter grows or shrinks the content box to take or return
 * the combo's space.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class EditNoteWindow : ToolWindow
	{
		private ZENDALOR.Note _note;
		private bool _hideSeverityLevel;
		/// <summary>
		/// Pixel gap between the bottom of the content box and the top of the severity combo,
		/// measured once after layout; HideSeverityLevel uses it to restore the content box height.
		/// </summary>
		private int _diff;

		private IContainer components;
		private TextBox _headerTextBox;
		private TextBox _contentTextBox;
		private CheckBox _collapseCheckBox;
		private ComboBox _severityLevelComboBox;
		private Label _severityLevelLabel;
		private TextBox _sourceTextBox;
		private Label _headerLabel;
		private Label _contentLabel;
		private Label _sourceLabel;
		private TableLayoutPanel _tableLayoutPanel;
		private TableLayoutPanel _bottomTableLayoutPanel;
		private ChooseTimeRangeControl _chooseTimeRangeControl;
		private TableLayoutPanel _contentPanel;

		public EditNoteWindow()
		{
			 InitializeComponent();

		    // In the designer, return before filling the combo and hooking events.
		    if (DesignMode) return;

		    _diff = _severityLevelComboBox.Top - _contentTextBox.Bottom;

		    // Items are description strings in enum order; UpdateData selects by description and
		    // the selection handler parses the description back to the enum value.
		    foreach (object item in EnumHandler.GetEnumValues(typeof(SeverityLevel)))
		    {
		        _severityLevelComboBox.Items.Add(EnumHandler.GetEnumDescription(item));
		    }

		    _collapseCheckBox.ThreeState = false;
		    Header = "Редактор формуляров";

		    InitializeEvents();
		}

		private void InitializeEvents()
		{
            Load += (s,e) => VisualStyle.Apply(this);
		    
			_collapseCheckBox.CheckedChanged += OnCollapseCheckBoxCheckedChanged;
			_contentTextBox.TextChanged += OnContentTextBoxTextChanged;
			_headerTextBox.TextChanged += OnHeaderTextBoxTextChanged;
		    _sourceTextBox.TextChanged += OnSourceTextBoxTextChanged;
			_severityLevelComboBox.SelectedIndexChanged += OnSeverityLevelComboBoxSelectedIndexChanged;

		    _chooseTimeRangeControl.Changed += OnChooseTimeRangeControlChanged;
		}


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Note Note
		{
			get { return _note; }
			set
			{
				// Only a different instance triggers a refresh; assigning the note already shown
				// leaves the controls as they are.
				if (!ReferenceEquals(_note, value))
				{
					_note = value;
					UpdateData();
				}
			}
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HideSeverityLevel
        {
            get { return _hideSeverityLevel; }
            set { _hideSeverityLevel = value;
                 if (_hideSeverityLevel) {
                     // The content box stretches down over the hidden combo; e.g. top 120 and
                     // combo bottom 271 give height 151.
                     _contentTextBox.Height = _severityLevelComboBox.Bottom - _contentTextBox.Top;
                     _severityLevelComboBox.Visible = _severityLevelLabel.Visible = false;
                 }
                else {
                     // Gives back the combo's space and keeps the original gap; e.g. combo top
                     // 250, gap 3 and top 120 give height 127.
                     _contentTextBox.Height = _severityLevelComboBox.Top - _diff - _contentTextBox.Top;
                     _severityLevelComboBox.Visible = _severityLevelLabel.Visible = true;
                 }
            }
        }

		private void UpdateData()
		{
			if (!ReferenceEquals(null, _note))
			{
				// Unhooked so filling the controls does not write back into the note; the collapse
				// handler calls UpdateData itself and would otherwise re-enter it.
				_headerTextBox.TextChanged -= OnHeaderTextBoxTextChanged;
				_contentTextBox.TextChanged -= OnContentTextBoxTextChanged;
				_collapseCheckBox.CheckedChanged -= OnCollapseCheckBoxCheckedChanged;
				_severityLevelComboBox.SelectedIndexChanged -= OnSeverityLevelComboBoxSelectedIndexChanged;

				_sourceTextBox.Text = _note.Source;
				_headerTextBox.Text = _note.CurrentHeader;
				_contentTextBox.Text = _note.CurrentContent;
				_collapseCheckBox.Checked = _note.IsCollapse;
			    // Both pickers get the 2000-01-01 to 2050-12-31 range before From and To are
			    // assigned.
			    UpdateMinMaxDates();
				_chooseTimeRangeControl.From = _note.Begin;
				_chooseTimeRangeControl.To = _note.End;
				_severityLevelComboBox.SelectedItem = EnumHandler.GetEnumDescription(_note.SeverityLevel);
                // Only Default notes change the window title, with " - " and the binding element
                // appended when one is set.
                if (_note.Type == NoteType.Default)
                    Header = "Условия" +
                             (ReferenceEquals(null, _note.BindingElement) ? "" : (" - " + _note.BindingElement));
				_chooseTimeRangeControl.Enabled = _note.AllowUserEdit;
			    _headerTextBox.ReadOnly = _contentTextBox.ReadOnly = !_note.AllowUserEdit;
			    // The header box is also read-only when the note has an image.
			    _headerTextBox.ReadOnly = !_note.AllowUserEdit || _note.HasImage;
				
                // Any type other than Default hides the severity combo and its label.
                HideSeverityLevel = _note.Type != NoteType.Default;

			    _severityLevelComboBox.SelectedIndexChanged += OnSeverityLevelComboBoxSelectedIndexChanged;
				_collapseCheckBox.CheckedChanged += OnCollapseCheckBoxCheckedChanged;
				_contentTextBox.TextChanged += OnContentTextBoxTextChanged;
				_headerTextBox.TextChanged += OnHeaderTextBoxTextChanged;
			}


		}

	    private void UpdateMinMaxDates()
	    {
	        if (ReferenceEquals(null, _note)) return;
	        try
	        {
	            _chooseTimeRangeControl.FromDTP.MinDate = new DateTime(2000, 1, 1);
	            _chooseTimeRangeControl.FromDTP.MaxDate = new DateTime(2050, 12, 31);
	            _chooseTimeRangeControl.ToDTP.MinDate = new DateTime(2000, 1, 1);
	            _chooseTimeRangeControl.ToDTP.MaxDate = new DateTime(2050, 12, 31);
	        }
	        catch (Exception ex)
	        {
	            // Failures are logged and swallowed, so the pickers keep their previous limits.
	            BaseCommonLibrary.Utils.Log.Add(ex);
	        }
	    }

        private void OnHeaderTextBoxTextChanged(object sender, EventArgs e)
	    {
            if (!ReferenceEquals(null, _note))
                _note.CurrentHeader = _headerTextBox.Text;
	    }

	    private void OnContentTextBoxTextChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _note))
				_note.CurrentContent = _contentTextBox.Text;
		}

		private void OnCollapseCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _note))
			{
				_note.IsCollapse = _collapseCheckBox.Checked;
				// Refreshes every control from the note after the collapse flag changes.
				UpdateData();
			}
		}

		private void OnChooseTimeRangeControlChanged(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _note))
				return;
			_note.Begin = _chooseTimeRangeControl.From;
			_note.End = _chooseTimeRangeControl.To;
		    // An end earlier than the start is reset to one hour after the start and shown in the
		    // control; e.g. start 10:00 and end 09:00 become 10:00 to 11:00.
		    if (_note.End < _note.Begin)
            {
                _note.End = _note.Begin.AddHours(1);
                _chooseTimeRangeControl.To = _note.End;
		    }
		}

		private void OnSourceTextBoxTextChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _note))
				_note.Source = _sourceTextBox.Text;
		}

        private void OnSeverityLevelComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while nothing is chosen, and then the note is left unchanged.
            if (!ReferenceEquals(null, _note) && !ReferenceEquals(null, _severityLevelComboBox.SelectedItem))
                _note.SeverityLevel = EnumHandler.GetEnumValueByDescription<SeverityLevel>(_severityLevelComboBox.SelectedItem.ToString());
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && !ReferenceEquals(null, components))
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a one-column table from top to bottom: header label, header box, time range, a
		/// row with the content label and collapse box, the content box taking the leftover height,
		/// and a bottom panel holding severity and source.
		/// </summary>
		private void InitializeComponent()
		{
		    this._headerLabel = new System.Windows.Forms.Label();
		    this._contentLabel = new System.Windows.Forms.Label();
		    this._headerTextBox = new System.Windows.Forms.TextBox();
		    this._contentTextBox = new System.Windows.Forms.TextBox();
		    this._collapseCheckBox = new System.Windows.Forms.CheckBox();
		    this._severityLevelComboBox = new System.Windows.Forms.ComboBox();
		    this._severityLevelLabel = new System.Windows.Forms.Label();
		    this._sourceLabel = new System.Windows.Forms.Label();
		    this._sourceTextBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		    this._chooseTimeRangeControl = new ChooseTimeRangeControl();
            this._contentPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanel.SuspendLayout();
            this._bottomTableLayoutPanel.SuspendLayout();
            this._contentPanel.SuspendLayout();
            this.SuspendLayout();
		    // 
		    // _headerLabel
		    // 
		    this._headerLabel.AutoSize = true;
		    this._headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._headerLabel.Location = new System.Drawing.Point(3, 3);
		    this._headerLabel.Margin = new System.Windows.Forms.Padding(3);
		    this._headerLabel.Name = "_headerLabel";
		    this._headerLabel.Size = new System.Drawing.Size(274, 13);
		    this._headerLabel.TabIndex = 0;
		    this._headerLabel.Text = "Заголовок:";
		    // 
		    // _contentLabel
		    // 
		    this._contentLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._contentLabel.Location = new System.Drawing.Point(3, 0);
		    this._contentLabel.Name = "_contentLabel";
		    this._contentLabel.Size = new System.Drawing.Size(195, 23);
		    this._contentLabel.TabIndex = 1;
		    this._contentLabel.Text = "Содержание:";
		    this._contentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // _headerTextBox
		    // 
		    this._headerTextBox.AcceptsReturn = true;
		    this._headerTextBox.AcceptsTab = true;
		    this._headerTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._headerTextBox.Location = new System.Drawing.Point(3, 22);
		    this._headerTextBox.Multiline = true;
		    this._headerTextBox.Name = "_headerTextBox";
		    this._headerTextBox.Size = new System.Drawing.Size(274, 20);
		    this._headerTextBox.TabIndex = 2;
		    // 
		    // _contentTextBox
		    // 
		    this._contentTextBox.AcceptsReturn = true;
		    this._contentTextBox.AcceptsTab = true;
		    this._contentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._contentTextBox.Location = new System.Drawing.Point(3, 120);
		    this._contentTextBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
		    this._contentTextBox.Multiline = true;
		    this._contentTextBox.Name = "_contentTextBox";
		    this._contentTextBox.Size = new System.Drawing.Size(274, 124);
		    this._contentTextBox.TabIndex = 3;
		    // 
		    // _collapseCheckBox
		    // 
		    this._collapseCheckBox.AutoSize = true;
		    this._collapseCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._collapseCheckBox.Location = new System.Drawing.Point(204, 3);
		    this._collapseCheckBox.Name = "_collapseCheckBox";
		    this._collapseCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		    this._collapseCheckBox.Size = new System.Drawing.Size(73, 17);
		    this._collapseCheckBox.TabIndex = 4;
		    this._collapseCheckBox.Text = "Свернуть";
		    this._collapseCheckBox.UseVisualStyleBackColor = true;
		    // 
		    // _severityLevelComboBox
		    // 
		    this._severityLevelComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._severityLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this._severityLevelComboBox.FormattingEnabled = true;
		    this._severityLevelComboBox.Location = new System.Drawing.Point(67, 3);
		    this._severityLevelComboBox.Name = "_severityLevelComboBox";
		    this._severityLevelComboBox.Size = new System.Drawing.Size(210, 21);
		    this._severityLevelComboBox.TabIndex = 7;
		    // 
		    // _severityLevelLabel
		    // 
		    this._severityLevelLabel.AutoSize = true;
		    this._severityLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._severityLevelLabel.Location = new System.Drawing.Point(3, 0);
		    this._severityLevelLabel.Name = "_severityLevelLabel";
		    this._severityLevelLabel.Size = new System.Drawing.Size(58, 27);
		    this._severityLevelLabel.TabIndex = 8;
		    this._severityLevelLabel.Text = "Тип:";
		    this._severityLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // _sourceLabel
		    // 
		    this._sourceLabel.AutoSize = true;
		    this._sourceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._sourceLabel.Location = new System.Drawing.Point(3, 27);
		    this._sourceLabel.Name = "_sourceLabel";
		    this._sourceLabel.Size = new System.Drawing.Size(58, 26);
		    this._sourceLabel.TabIndex = 1;
		    this._sourceLabel.Text = "Источник:";
		    this._sourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // _sourceTextBox
		    // 
		    this._sourceTextBox.AcceptsReturn = true;
		    this._sourceTextBox.AcceptsTab = true;
		    this._sourceTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._sourceTextBox.Location = new System.Drawing.Point(67, 30);
		    this._sourceTextBox.Name = "_sourceTextBox";
		    this._sourceTextBox.Size = new System.Drawing.Size(210, 20);
		    this._sourceTextBox.TabIndex = 2;
		    // 
		    // _tableLayoutPanel
		    // 
		    this._tableLayoutPanel.ColumnCount = 1;
		    this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this._tableLayoutPanel.Controls.Add(this._bottomTableLayoutPanel, 0, 5);
		    this._tableLayoutPanel.Controls.Add(this._headerLabel, 0, 0);
		    this._tableLayoutPanel.Controls.Add(this._headerTextBox, 0, 1);
		    this._tableLayoutPanel.Controls.Add(this._chooseTimeRangeControl, 0, 2);
		    this._tableLayoutPanel.Controls.Add(this._contentTextBox, 0, 4);
		    this._tableLayoutPanel.Controls.Add(this._contentPanel, 0, 3);
		    this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
		    this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
		    this._tableLayoutPanel.Name = "_tableLayoutPanel";
		    this._tableLayoutPanel.RowCount = 6;
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this._tableLayoutPanel.Size = new System.Drawing.Size(280, 300);
		    this._tableLayoutPanel.TabIndex = 9;
		    // 
		    // _bottomTableLayoutPanel
		    // 
		    this._bottomTableLayoutPanel.AutoSize = true;
		    this._bottomTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    this._bottomTableLayoutPanel.ColumnCount = 2;
		    this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this._bottomTableLayoutPanel.Controls.Add(this._severityLevelLabel, 0, 0);
		    this._bottomTableLayoutPanel.Controls.Add(this._sourceLabel, 0, 1);
		    this._bottomTableLayoutPanel.Controls.Add(this._severityLevelComboBox, 1, 0);
		    this._bottomTableLayoutPanel.Controls.Add(this._sourceTextBox, 1, 1);
		    this._bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 247);
		    this._bottomTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
		    this._bottomTableLayoutPanel.Name = "_bottomTableLayoutPanel";
		    this._bottomTableLayoutPanel.RowCount = 2;
		    this._bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this._bottomTableLayoutPanel.Size = new System.Drawing.Size(280, 53);
		    this._bottomTableLayoutPanel.TabIndex = 10;
		    // 
		    // _chooseTimeRangeControl
		    // 
		    this._chooseTimeRangeControl.AllowDrop = true;
		    this._chooseTimeRangeControl.AutoSize = true;
		    this._chooseTimeRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    this._chooseTimeRangeControl.BackColor = System.Drawing.SystemColors.Control;
		    this._chooseTimeRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._chooseTimeRangeControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		    this._chooseTimeRangeControl.HeaderLabelText = "";
		    this._chooseTimeRangeControl.Location = new System.Drawing.Point(0, 45);
		    this._chooseTimeRangeControl.Margin = new System.Windows.Forms.Padding(0);
		    this._chooseTimeRangeControl.Name = "_chooseTimeRangeControl";
		    this._chooseTimeRangeControl.ShowFromToLabels = true;
		    this._chooseTimeRangeControl.ShowOkCancelButton = false;
		    this._chooseTimeRangeControl.Size = new System.Drawing.Size(280, 52);
		    this._chooseTimeRangeControl.TabIndex = 3;
		    // 
		    // _contentPanel
		    // 
		    this._contentPanel.AutoSize = true;
		    this._contentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    this._contentPanel.ColumnCount = 2;
		    this._contentPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this._contentPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    this._contentPanel.Controls.Add(this._collapseCheckBox, 1, 0);
		    this._contentPanel.Controls.Add(this._contentLabel, 0, 0);
		    this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._contentPanel.Location = new System.Drawing.Point(0, 97);
		    this._contentPanel.Margin = new System.Windows.Forms.Padding(0);
		    this._contentPanel.Name = "_contentPanel";
		    this._contentPanel.RowCount = 1;
		    this._contentPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this._contentPanel.Size = new System.Drawing.Size(280, 23);
		    this._contentPanel.TabIndex = 12;
		    // 
		    // EditNoteWindow
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this._tableLayoutPanel);
		    this.MinimumSize = new System.Drawing.Size(280, 300);
		    this.Name = "EditNoteWindow";
		    this.Size = new System.Drawing.Size(280, 300);
		    this._tableLayoutPanel.ResumeLayout(false);
		    this._tableLayoutPanel.PerformLayout();
		    this._bottomTableLayoutPanel.ResumeLayout(false);
		    this._bottomTableLayoutPanel.PerformLayout();
		    this._contentPanel.ResumeLayout(false);
		    this._contentPanel.PerformLayout();
		    this.ResumeLayout(false);
		}
	}
}
