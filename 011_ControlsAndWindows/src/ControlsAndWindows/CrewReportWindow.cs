/*
 * Shows a small dialog where a crew report, delay, departure or arrival is entered for one point
 * of a flight's plan, then applies it to the flight. A caller sets Flight first, which fills both
 * point lists, and then calls SetReportType, which stores the type, picks the next reporting point
 * through the Point setter and reshapes the form. The Point setter fills the planned and actual
 * time and altitude boxes and estimates the next point's time. On OK, AppendReport validates the
 * inputs, writes them into the shared _report, runs a FlightOperationCommand and can also queue an
 * outgoing telegram. _report must already be assigned before Point, SetReportType or Load run,
 * because each reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class CrewReportWindow : Form , IVisualStyle
	{
		/// <summary>
		/// Flight being reported on; its plan supplies every point shown in both combos.
		/// </summary>
		protected Flight _flight;
		/// <summary>
		/// Report object that the Point setter, SetReportType and AppendReport all read and fill,
		/// then hand to FlightOperationCommand.
		/// </summary>
		protected FlightReport _report;

		private System.Windows.Forms.Label _timesLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label _altLabel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox _pointsCombo;
		private System.Windows.Forms.TextBox _etoBox;
		private System.Windows.Forms.TextBox _atoBox;
		private System.Windows.Forms.TextBox _aAltBox;
		private System.Windows.Forms.TextBox _eAltBox;
		private System.Windows.Forms.Label _altSlash;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox _nextPointCombo;
		private System.Windows.Forms.TextBox _nextEtoBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox _createMessageCheckBox;

		private System.Windows.Forms.Panel _bottomPanel;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Occupies the same spot as _aAltBox, so arrival reports show this box in place of the
		/// altitude row.
		/// </summary>
		private TextBox _landTimeBox;
		private Label _landLabel;

		public CrewReportWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			if (DesignMode)
				return;
			Text = "CrewReport";
			_atoBox.GotFocus += (s, e) => _atoBox.SelectAll();
			_aAltBox.GotFocus += (s, e) => _aAltBox.SelectAll();
			_nextEtoBox.GotFocus += (s, e) => _nextEtoBox.SelectAll();
			// Enter and Escape on the form reach the same two handlers as the buttons.
			_okButton.Click += (s, e) => AppendReport();
			_cancelButton.Click += (s, e) => Cancel();
			KeyPress += (s, e) =>
			                 	{
			                 		if (e.KeyChar == 13)
			                 			AppendReport();
			                 		if (e.KeyChar == 27)
			                 			Cancel();
			                 	};
			// Lets the form's KeyPress see Enter and Escape before the focused control takes them.
			KeyPreview = true;
			Load += (s, e) =>
			        	{
			        		VisualStyle.Apply(this);
			        		if (_report.Type == FlightChangedItem.CrewReport)
			        		{
			        			_pointsCombo.SelectedItem = _flight.FlightPlan.GetNextReportingPoint();
			        		}
			        		_atoBox.Text = Manager.CurrentUTCTime.ToString("HHmm");
			        		ActiveControl = _atoBox;
			        		// Subscribed only after the initial selection above, so that selection
			        		// does not run the Point setter.
			        		_pointsCombo.SelectedValueChanged += OnPointsComboSelectedValueChanged;
			        	};
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Flight Flight
		{
			get { return _flight; }
			set
			{
				if (!ReferenceEquals(null, value) && value != _flight)
				{
					_flight = value;
					// Items are appended and the list is not cleared first, so both combos hold
					// the plan's points in plan order.
					_flight.FlightPlan.Points.ForEach(fp => _pointsCombo.Items.Add(fp));
					_flight.FlightPlan.Points.ForEach(fp => _nextPointCombo.Items.Add(fp));
					Text = _flight.NumberWithReg;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FlightPoint Point
		{
			get { return _report.Point; }
			set
			{
				// Ignoring the point that is already selected stops the combo's change event from
				// running this setter again.
				if (!ReferenceEquals(null, value) && !ReferenceEquals(value, _report.Point))
				{
					_report.Point = value;
					_pointsCombo.SelectedItem = _report.Point;
					// Delay and departure reports show the point's off-block time as the planned
					// value; the other types show its planned pass time.
					if (_report.Type == FlightChangedItem.DLA ||
						_report.Type == FlightChangedItem.DEP)
						_etoBox.Text = _report.Point.OffTime.ToString("HHmm");
					else
						_etoBox.Text = _report.Point.Time.ToString("HHmm");

					if (_report.Type == FlightChangedItem.ARR ||
						_report.Type == FlightChangedItem.ARR)
					{
						// An arrival report with no land time yet gets 30 minutes, which the box
						// shows as 0030.
						if (_report.LandTime == TimeSpan.Zero)
							_report.LandTime = TimeSpan.FromMinutes(30);
					}
					_landTimeBox.Text = _report.LandTime.ToString("hhmm");
					_landLabel.Text = _report.Point.IsWorkPoint ? "Время работы" : "Время посадки";

					if (_report.Type == FlightChangedItem.DLA)
						_timesLabel.Text = _report.Point.IsWorkPoint ? "Работа до" : "ETD/DLA";

					_atoBox.Text = Manager.CurrentUTCTime.ToString("HHmm");
					_eAltBox.Text = _report.Point.Altitude.ToString();
					// An actual altitude of zero means none is recorded, so the planned altitude
					// is offered instead.
					_aAltBox.Text = _report.Point.AltitudeActual == 0 ? _report.Point.Altitude.ToString() : _report.Point.AltitudeActual.ToString();
					int idx = _flight.FlightPlan.Points.IndexOf(_report.Point);
					FlightPoint nextPoint = _flight.FlightPlan.GetNextReportingPoint(idx);
					if (!ReferenceEquals(null, nextPoint))
					{
						_nextPointCombo.SelectedItem = nextPoint;
						// Moves the next point's planned time by this point's current lateness;
						// with this point planned at 10:00, now 10:07 and the next point at 10:30,
						// the difference is -7 min and the box shows 1037.
						_nextEtoBox.Text = (nextPoint.Time - (_report.Point.Time - Manager.CurrentUTCTime)).ToString("HHmm");
					}
					else
					{
						// With no later reporting point there is nothing to estimate, so both
						// next-point inputs are disabled.
						_nextPointCombo.Enabled = false;
						_nextEtoBox.Enabled = false;
					}
				}
			}
		}


		private void AppendReport()
		{
			// The next estimate is checked only for level-off reports with the next point enabled;
			// for other types the box is hidden, yet it is still parsed below. The land time is
			// checked for the arrival report, the one type that shows its box.
			if (!FlightPlan.CheckSpan(_atoBox.Text) ||
				(_nextEtoBox.Enabled && _report.Type == FlightChangedItem.CrewReport && !FlightPlan.CheckSpan(_nextEtoBox.Text)) ||
				(_report.Type == FlightChangedItem.ARR && !FlightPlan.CheckSpan(_landTimeBox.Text)))
			{
				MessageBoxWindow.Show("Неправильное значение времени", "Ошибка", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}
			// The altitude must lie above 10 and at most 16000. A failed parse also writes zero
			// into _report.Altitude before the message appears.
			if (!double.TryParse(_aAltBox.Text, out _report.Altitude) || _report.Altitude <= 10 || _report.Altitude > 16000)
			{
				MessageBoxWindow.Show("Неправильное значение высоты", "Ошибка", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			// Values are written into _report only after every check has passed, so a rejected
			// entry changes nothing except Altitude.
			_report.ATO = _flight.GetNearTime(_report.Point, FlightPlan.ParseSpan(_atoBox.Text));
			_report.LandTime = FlightPlan.ParseSpan(_landTimeBox.Text);
			_report.NextETO = _flight.GetNearTime(_report.Point, FlightPlan.ParseSpan(_nextEtoBox.Text));
			if (!ReferenceEquals(null, _nextPointCombo.SelectedItem))
				_report.NextPoint = _nextPointCombo.SelectedItem as FlightPoint;

			// The report is applied to the flight first; the optional telegram below is built from
			// the same filled report.
			var command = new FlightOperationCommand(_flight, _report);
			command.Perform();

			if (_createMessageCheckBox.Checked)
			{
				string body = string.Empty;
                // The header line is a fixed prefix followed by the configured default mailing
                // list. The telegram gets the header plus body as its full text and the body on
                // its own.
                string header = String.Format("{0} {1}\r\n","ГГ", Utils.Settings.DefaultAftnMailingList);
				body = _flight.GenerateOperativeMessage(_report);
				Telegram telegram = Telegram.CreateTelegram(header + body, body);
				// Both timestamps are the current UTC time because the telegram is created here,
				// not received.
				telegram.TelegramSendingDateTime =
				telegram.TelegramReceivingDateTime = Manager.CurrentUTCTime;
				telegram.Source = TelegramSource.Manual;
				telegram.Incoming = false;
				TelegramManager.Current.AddTelegram(telegram);
				FlightManager.LinkFlightWithTelegram(_flight, telegram);
			}
			Arm.ForceAutoStoreSessionLogData();
			Close();
		}

		private void Cancel()
		{
			Close();
		}


		private void OnPointsComboSelectedValueChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _pointsCombo.SelectedItem))
				Point = _pointsCombo.SelectedItem as FlightPoint;
		}

		public void SetReportType(FlightChangedItem type)
		{
			_report.Type = type;
			// The type is stored first because the Point setter reads it to choose the planned
			// time and the land-time default.
			Point = _flight.FlightPlan.GetNextReportingPoint();
			bool isLanding = type == FlightChangedItem.ARR || type == FlightChangedItem.ARR;
			if (type != FlightChangedItem.CrewReport)
			{
				_pointsCombo.Enabled = false;
				// Keeps the space that sits below the next-ETO box and drops the rows from the
				// planned-time row down. If Height were 360: 360-273=87, and 33+87+54-35 gives
				// 139.
				int labDelta = Height-_nextEtoBox.Bottom;
				Height = _etoBox.Top + labDelta + _bottomPanel.Height - 10 - 25;
				if (isLanding)
					Height += _landTimeBox.Height;

				// Arrival reports show the land-time row in place of the altitude row, and the
				// form grows by one box height to fit it.
				_landLabel.Visible = _landTimeBox.Visible = isLanding;
				_altLabel.Visible = _altSlash.Visible = _aAltBox.Visible = _eAltBox.Visible = !isLanding;
				// Setting both limits to the computed size stops the user from resizing the
				// trimmed form.
				MinimumSize = MaximumSize = Size;
				switch (type)
				{
					case FlightChangedItem.DLA:
						_timesLabel.Text = _report.Point.IsWorkPoint ? "Работа до" : "ETD/DLA";
						break;
					case FlightChangedItem.DEP:
						_timesLabel.Text = "ETD/ATD";
						break;
					case FlightChangedItem.ARR:
						_timesLabel.Text = "ETA/ATA";
						break;
				}
			}
			else
			{
				// Crew reports keep the full layout with the altitude row and no land-time row.
				_landLabel.Visible = _landTimeBox.Visible = false;
				_altLabel.Visible = _altSlash.Visible = _aAltBox.Visible = _eAltBox.Visible = true;
			}

		}

		#region IVisualStyle Members

		public virtual bool ItselfDefinesTheVisualStyle
		{
			// Returns false and leaves ApplyVisualStyle empty; both are virtual, so a subclass can
			// override them.
			get { return false; }
		}

		public virtual void ApplyVisualStyle()
		{
		}

		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is released here; the base class disposes the child
			// controls.
			if (disposing)
			{
				if (!ReferenceEquals(null, components))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._createMessageCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this._aAltBox = new System.Windows.Forms.TextBox();
			this._eAltBox = new System.Windows.Forms.TextBox();
			this._altSlash = new System.Windows.Forms.Label();
			this._atoBox = new System.Windows.Forms.TextBox();
			this._nextEtoBox = new System.Windows.Forms.TextBox();
			this._etoBox = new System.Windows.Forms.TextBox();
			this._nextPointCombo = new System.Windows.Forms.ComboBox();
			this._pointsCombo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this._altLabel = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._timesLabel = new System.Windows.Forms.Label();
			this._bottomPanel = new System.Windows.Forms.Panel();
			this._cancelButton = new System.Windows.Forms.Button();
			this._okButton = new System.Windows.Forms.Button();
			this._landTimeBox = new System.Windows.Forms.TextBox();
			this._landLabel = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this._bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _createMessageCheckBox
			// 
			this._createMessageCheckBox.AutoSize = true;
			this._createMessageCheckBox.Location = new System.Drawing.Point(16, 7);
			this._createMessageCheckBox.Name = "_createMessageCheckBox";
			this._createMessageCheckBox.Size = new System.Drawing.Size(128, 17);
			this._createMessageCheckBox.TabIndex = 19;
			this._createMessageCheckBox.Text = "Создать сообщение";
			this._createMessageCheckBox.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Location = new System.Drawing.Point(12, 85);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 135);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Метео / Условия";
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point(3, 16);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(178, 116);
			this.textBox1.TabIndex = 17;
			// 
			// _aAltBox
			// 
			this._aAltBox.Location = new System.Drawing.Point(160, 59);
			this._aAltBox.Name = "_aAltBox";
			this._aAltBox.Size = new System.Drawing.Size(36, 20);
			this._aAltBox.TabIndex = 4;
			// 
			// _eAltBox
			// 
			this._eAltBox.Location = new System.Drawing.Point(100, 59);
			this._eAltBox.Name = "_eAltBox";
			this._eAltBox.ReadOnly = true;
			this._eAltBox.Size = new System.Drawing.Size(36, 20);
			this._eAltBox.TabIndex = 16;
			this._eAltBox.TabStop = false;
			// 
			// _altSlash
			// 
			this._altSlash.AutoSize = true;
			this._altSlash.Location = new System.Drawing.Point(142, 62);
			this._altSlash.Name = "_altSlash";
			this._altSlash.Size = new System.Drawing.Size(12, 13);
			this._altSlash.TabIndex = 15;
			this._altSlash.Text = "/";
			// 
			// _atoBox
			// 
			this._atoBox.Location = new System.Drawing.Point(160, 33);
			this._atoBox.Name = "_atoBox";
			this._atoBox.Size = new System.Drawing.Size(36, 20);
			this._atoBox.TabIndex = 2;
			// 
			// _nextEtoBox
			// 
			this._nextEtoBox.Location = new System.Drawing.Point(100, 253);
			this._nextEtoBox.Name = "_nextEtoBox";
			this._nextEtoBox.Size = new System.Drawing.Size(36, 20);
			this._nextEtoBox.TabIndex = 10;
			this._nextEtoBox.TabStop = false;
			// 
			// _etoBox
			// 
			this._etoBox.Location = new System.Drawing.Point(100, 33);
			this._etoBox.Name = "_etoBox";
			this._etoBox.ReadOnly = true;
			this._etoBox.Size = new System.Drawing.Size(36, 20);
			this._etoBox.TabIndex = 10;
			this._etoBox.TabStop = false;
			// 
			// _nextPointCombo
			// 
			this._nextPointCombo.FormattingEnabled = true;
			this._nextPointCombo.Location = new System.Drawing.Point(100, 226);
			this._nextPointCombo.Name = "_nextPointCombo";
			this._nextPointCombo.Size = new System.Drawing.Size(96, 21);
			this._nextPointCombo.TabIndex = 1;
			// 
			// _pointsCombo
			// 
			this._pointsCombo.FormattingEnabled = true;
			this._pointsCombo.Location = new System.Drawing.Point(100, 6);
			this._pointsCombo.Name = "_pointsCombo";
			this._pointsCombo.Size = new System.Drawing.Size(96, 21);
			this._pointsCombo.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(142, 37);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(12, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "/";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(13, 229);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 13);
			this.label8.TabIndex = 1;
			this.label8.Text = "Следующий";
			// 
			// _altLabel
			// 
			this._altLabel.AutoSize = true;
			this._altLabel.Location = new System.Drawing.Point(13, 62);
			this._altLabel.Name = "_altLabel";
			this._altLabel.Size = new System.Drawing.Size(45, 13);
			this._altLabel.TabIndex = 3;
			this._altLabel.Text = "Высота";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(13, 256);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(29, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "ЕТO";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Пункт доклада";
			// 
			// _timesLabel
			// 
			this._timesLabel.AutoSize = true;
			this._timesLabel.Location = new System.Drawing.Point(13, 36);
			this._timesLabel.Name = "_timesLabel";
			this._timesLabel.Size = new System.Drawing.Size(56, 13);
			this._timesLabel.TabIndex = 0;
			this._timesLabel.Text = "ЕТO/ATO";
			// 
			// _bottomPanel
			// 
			this._bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._bottomPanel.Controls.Add(this._cancelButton);
			this._bottomPanel.Controls.Add(this._createMessageCheckBox);
			this._bottomPanel.Controls.Add(this._okButton);
			this._bottomPanel.Location = new System.Drawing.Point(0, 278);
			this._bottomPanel.Name = "_bottomPanel";
			this._bottomPanel.Size = new System.Drawing.Size(204, 54);
			this._bottomPanel.TabIndex = 20;
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.Location = new System.Drawing.Point(45, 28);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 21;
			this._cancelButton.Text = "Отмена";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// _okButton
			// 
			this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._okButton.Location = new System.Drawing.Point(126, 28);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 21;
			this._okButton.Text = "Ok";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _landTimeBox
			// 
			this._landTimeBox.Location = new System.Drawing.Point(160, 59);
			this._landTimeBox.Name = "_landTimeBox";
			this._landTimeBox.Size = new System.Drawing.Size(36, 20);
			this._landTimeBox.TabIndex = 22;
			// 
			// _landLabel
			// 
			this._landLabel.AutoSize = true;
			this._landLabel.Location = new System.Drawing.Point(13, 62);
			this._landLabel.Name = "_landLabel";
			this._landLabel.Size = new System.Drawing.Size(84, 13);
			this._landLabel.TabIndex = 21;
			this._landLabel.Text = "Время стоянки";
			// 
			// CrewReportWindow
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(204, 332);
			this.ControlBox = false;
			this.Controls.Add(this._landTimeBox);
			this.Controls.Add(this._landLabel);
			this.Controls.Add(this._bottomPanel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._aAltBox);
			this.Controls.Add(this._eAltBox);
			this.Controls.Add(this._altSlash);
			this.Controls.Add(this._atoBox);
			this.Controls.Add(this._nextEtoBox);
			this.Controls.Add(this._etoBox);
			this.Controls.Add(this._nextPointCombo);
			this.Controls.Add(this._pointsCombo);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label8);
			this.Controls.Add(this._altLabel);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._timesLabel);
			this.Name = "CrewReportWindow";
			this.Text = "CrewReportWindow";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this._bottomPanel.ResumeLayout(false);
			this._bottomPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
