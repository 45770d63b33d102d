/*
 * A WinForms user control that lays out the fields of a flight plan and shows one Flight object.
 * The designer-built controls carry sample text, and the constructor resets them through
 * UpdateView. While no flight is assigned, UpdateView empties every input, clears the tag panel
 * and the related-data list, and sets both date pickers to the current UTC time. Assigning Flight
 * refreshes the view only when a different instance is given. ShowChangedTimes and ShowFactTimes
 * hide or show two narrow time columns through ApplySettings, which also slides the center and
 * right panels and resizes the bottom panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    public class FlightPlanWindow : System.Windows.Forms.UserControl
    {
        public FlightPlanWindow()
        {
            // InitializeComponent must run first because InitializeEvents and UpdateView use the
            // controls it creates. Before it runs, those fields are still null.
            InitializeComponent();

            // When DesignMode reports true, UpdateView is not called, so the designer's sample
            // values stay in place.
            if (this.DesignMode)
                return;

            InitializeEvents();
            // _flight is still null here, so UpdateView replaces the designer's sample values (for
            // example the flight number "AAL134") with empty fields.
            UpdateView();
        }

        #region FlightPlanWindow properties

        /// <summary>
        /// Null until a caller assigns Flight; null is the state that UpdateView renders as an
        /// empty form.
        /// </summary>
        ZENDALOR.Flight _flight = null;

        public ZENDALOR.Flight Flight
        {
            get
            {
                return _flight;
            }
            set
            {
                // Compared by reference, not by value. Assigning the same instance again does not
                // call UpdateView, so changes made inside that object are not redrawn by
                // re-assigning it. Setting null after a flight does pass this check and clears the
                // form.
                if (!object.ReferenceEquals(_flight, value))
                {
                    object.ReferenceEquals(null, _flight);
                    _flight = value;
                    object.ReferenceEquals(null, _flight);

                    UpdateView();
                }
            }
        }

        #endregion

        #region FlightPlanWindow private methods

        /// <summary>
        /// Starts true to match the designer, where _changedTimesPanel is visible. The setter calls
        /// ApplySettings only on a real change, so this initial state is never applied explicitly.
        /// </summary>
        bool _showChangedTimes = true;

        public bool ShowChangedTimes
        {
            get { return _showChangedTimes; }
            set
            {
                if (_showChangedTimes != value)
                {
                    _showChangedTimes = value;

                    ApplySettings();
                }
            }
        }

        bool _showFactTimes = true;

        /// <summary>
        /// True while the center and right panels sit shifted left because the actual-times column
        /// is hidden. ApplySettings reads and updates it, so each hide moves the panels once and
        /// each show moves them back once.
        /// </summary>
        bool _factTimesShifted = false;

        public bool ShowFactTimes
        {
            get { return _showFactTimes; }
            set
            {
                if (_showFactTimes != value)
                {
                    _showFactTimes = value;

                    ApplySettings();
                }
            }
        }

        private void ApplySettings()
        {
            _changedTimesPanel.Visible = ShowChangedTimes;
            _factTimesPanel.Visible = ShowFactTimes;
            // The actual-arrival label and combo box in the bottom panel follow the same switch as
            // the actual-times column.
            _actualArrivalLabel.Visible = _actualArrivalCB.Visible = ShowFactTimes;

            // When actual times are hidden, the gap between the actual-times column and the
            // changed-times column is taken as the shift; with the designer layout that is 257 -
            // 211 = 46 pixels. When they are shown again the panels move back by the same amount.
            int gap = _factTimesPanel.Left - _changedTimesPanel.Left;
            // A shift is needed only when ShowFactTimes equals _factTimesShifted. With the
            // designer gap of 46: at the start shown=true and shifted=false, so difference is 0.
            // On hide, shown=false and shifted=false give +46, and shifted becomes true. A later
            // ShowChangedTimes change sees shown=false and shifted=true and gives 0. Showing
            // again, with shown=true and shifted=true, gives -46. The gap stays 46 because neither
            // time panel is ever moved.
            int difference = (ShowFactTimes == _factTimesShifted) ? (ShowFactTimes ? -gap : gap) : 0;
            // Updated only after difference is computed, because the comparison above needs the
            // old value.
            _factTimesShifted = !ShowFactTimes;

            if (difference != 0)
            {
                // The center and right panels move left and the bottom panel narrows by the same
                // amount, so hiding the column closes its gap. Showing the column again moves
                // them back, and the shift is applied only once per hide, whichever setter calls
                // this method.
                _centerPanel.Left -= difference;
                _rightPanel.Left -= difference;
                _bottomPanel.Width -= difference;
            }
        }

        private void UpdateView()
        {
            // Only the no-flight case sets the controls here: text boxes become empty, combo boxes
            // lose their selection, check boxes are unchecked and lists are emptied.
            if (object.ReferenceEquals(null, _flight))
            {
                _sourceCB.SelectedItem = null;
                _flightNumberTB.Text = "";
                _rulesCB.SelectedItem = null;
                _flightTypeCB.SelectedItem = null;
                _equipmentTB.Text = "";
                _statusCB.SelectedItem = null;
                _squawkCodeTB.Text = "";
                // The designer sets 1 here. The value 0 is accepted because the designer leaves
                // the NumericUpDown Minimum at its default of 0.
                _flightsCountNUD.Value = 0;
                _aircraftTypeCB.SelectedItem = null;
                _turbulenceCategoryTB.Text = "";
                _regNumberTB.Text = "";
                _ownerTB.Text = "";
                // A DateTimePicker always holds a value, so it gets the current UTC time instead
                // of being cleared. Its Short format shows only the date, and the arrival picker
                // below is handled the same way.
                _departureDateDTP.Value = System.DateTime.UtcNow;
                _departureCB.SelectedItem = null;
                _eobtTB.Text = "";
                _eobtChangedTB.Text = "";
                _atdTB.Text = "";
                _pointInCB.SelectedItem = null;
                _timeInTB.Text = "";
                _entryCorridorTB.Text = "";
                _arrivalDateDTP.Value = System.DateTime.UtcNow;
                _arrivalCB.SelectedItem = null;
                _etaTB.Text = "";
                _etaChangedTB.Text = "";
                _ataTB.Text = "";
                _pointOutCB.SelectedItem = null;
                _timeOutTB.Text = "";
                _exitCorridorTB.Text = "";
                _flyingTimeTB.Text = "";
                _flyingTimeChangedTB.Text = "";
                _flyingTimeFactTB.Text = "";
                _permissionCB.SelectedItem = null;
                _speedTB.Text = "";
                _speedCB.SelectedItem = null;
                _flightLevelTB.Text = "";
                _flightLevelCB.SelectedItem = null;
                _routesCB.SelectedItem = null;
                _routeLenghtTB.Text = "";
                _routeRTB.Text = "";
                _actualArrivalCB.SelectedItem = null;
                _reserveAirportsTB.Text = "";
                _zcTB.Text = "";
                _eetTB.Text = "";
                // Removes the three sample tag rows (panel1 to panel3 with their children) from
                // the flow panel. Nothing in this class adds them back.
                _tagsFLP.Controls.Clear();
                _field18RTB.Text = "";
                _transitChB.Checked = false;
                _inboardChB.Checked = false;
                _leaderRequiredChB.Checked = false;
                _foreignOperatorChB.Checked = false;
                _underControlChB.Checked = false;
                _authorTB.Text = "";
                _modifierTB.Text = "";
                _stateTB.Text = "";
                _commentTB.Text = "";
                // Empties the related-data list at the bottom of the right panel.
                _flightSourcesListView.Items.Clear();
            }
        }

        #endregion

        #region FlightPlanWindow InitializeEvents

        private void InitializeEvents()
        {

        }

        #endregion

        #region FlightPlanWindow override methods

        /// <summary>
        /// Adds nothing to the inherited result and returns it unchanged.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        #endregion

        #region FlightPlanWindow auto-generated code

        /// <summary>
        /// Dispose checks this container for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        System.Windows.Forms.Label label1;
        System.Windows.Forms.ComboBox _sourceCB;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.TextBox _flightNumberTB;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.ComboBox _rulesCB;
        System.Windows.Forms.ComboBox _flightTypeCB;
        System.Windows.Forms.NumericUpDown _flightsCountNUD;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.ComboBox _aircraftTypeCB;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.TextBox _equipmentTB;
        System.Windows.Forms.Label label9;
        System.Windows.Forms.TextBox _squawkCodeTB;
        System.Windows.Forms.DateTimePicker _departureDateDTP;
        System.Windows.Forms.Label label10;
        System.Windows.Forms.Label label11;
        System.Windows.Forms.ComboBox _departureCB;
        System.Windows.Forms.Label label12;
        System.Windows.Forms.TextBox _eobtTB;
        System.Windows.Forms.TextBox _atdTB;
        System.Windows.Forms.Label label15;
        System.Windows.Forms.Label label16;
        SRichTextBox _routeRTB;
        System.Windows.Forms.Label label17;
        System.Windows.Forms.Button _editRouteButton;
        System.Windows.Forms.Button _enterFromMapButton;
        /// <summary>
        /// ApplySettings shows and hides this label together with _actualArrivalCB.
        /// </summary>
        System.Windows.Forms.Label _actualArrivalLabel;
        System.Windows.Forms.ComboBox _actualArrivalCB;
        System.Windows.Forms.Label label23;
        System.Windows.Forms.TextBox _eetTB;
        System.Windows.Forms.Label label24;
        System.Windows.Forms.DateTimePicker _arrivalDateDTP;
        System.Windows.Forms.Label label25;
        System.Windows.Forms.ComboBox _arrivalCB;
        System.Windows.Forms.Label label27;
        System.Windows.Forms.TextBox textBox14;
        System.Windows.Forms.Label label28;
        System.Windows.Forms.TextBox _etaTB;
        System.Windows.Forms.Label label29;
        System.Windows.Forms.Label label30;
        System.Windows.Forms.ComboBox _pointInCB;
        System.Windows.Forms.ComboBox _pointOutCB;
        System.Windows.Forms.Label label31;
        System.Windows.Forms.TextBox _timeInTB;
        System.Windows.Forms.Label label32;
        System.Windows.Forms.TextBox _timeOutTB;
        System.Windows.Forms.TextBox _ataTB;
        System.Windows.Forms.TextBox _turbulenceCategoryTB;
        System.Windows.Forms.Label label19;
        System.Windows.Forms.Label label20;
        System.Windows.Forms.TextBox _flyingTimeTB;
        System.Windows.Forms.Label label21;
        System.Windows.Forms.ComboBox _permissionCB;
        System.Windows.Forms.Label label22;
        System.Windows.Forms.Label label33;
        System.Windows.Forms.TextBox _ownerTB;
        System.Windows.Forms.CheckBox _transitChB;
        System.Windows.Forms.Label label34;
        System.Windows.Forms.TextBox _commentTB;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.TextBox _entryCorridorTB;
        System.Windows.Forms.Label label35;
        System.Windows.Forms.TextBox _exitCorridorTB;
        System.Windows.Forms.Label label36;
        System.Windows.Forms.TextBox _regNumberTB;
        System.Windows.Forms.Button _searchRouteButton;
        System.Windows.Forms.ComboBox _statusCB;
        System.Windows.Forms.ComboBox _routesCB;
        System.Windows.Forms.TextBox _speedTB;
        System.Windows.Forms.TextBox _flightLevelTB;
        System.Windows.Forms.CheckBox _inboardChB;
        System.Windows.Forms.CheckBox _leaderRequiredChB;
        System.Windows.Forms.CheckBox _underControlChB;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.TextBox _reserveAirportsTB;
        /// <summary>
        /// UpdateView removes every row from this panel when no flight is set.
        /// </summary>
        System.Windows.Forms.FlowLayoutPanel _tagsFLP;
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.Panel panel2;
        System.Windows.Forms.Label label39;
        System.Windows.Forms.TextBox textBox26;
        System.Windows.Forms.ComboBox comboBox14;
        System.Windows.Forms.ComboBox comboBox7;
        System.Windows.Forms.Panel panel3;
        System.Windows.Forms.Label label26;
        System.Windows.Forms.TextBox textBox12;
        System.Windows.Forms.ComboBox comboBox15;
        System.Windows.Forms.Label label40;
        System.Windows.Forms.Label label41;
        System.Windows.Forms.TextBox _authorTB;
        System.Windows.Forms.Label label42;
        System.Windows.Forms.TextBox _modifierTB;
        System.Windows.Forms.Label label43;
        System.Windows.Forms.TextBox _zcTB;
        System.Windows.Forms.Label label44;
        System.Windows.Forms.TextBox _routeLenghtTB;
        System.Windows.Forms.Label label45;
        System.Windows.Forms.TabControl tabControl1;
        System.Windows.Forms.TabPage tabPage1;
        System.Windows.Forms.TabPage tabPage2;
        SRichTextBox _field18RTB;
        System.Windows.Forms.CheckBox _foreignOperatorChB;
        System.Windows.Forms.TextBox _stateTB;
        System.Windows.Forms.ComboBox _flightLevelCB;
        System.Windows.Forms.ComboBox _speedCB;
        System.Windows.Forms.Label label37;
        System.Windows.Forms.Label label38;
        System.Windows.Forms.TextBox _flyingTimeFactTB;
        System.Windows.Forms.Label label46;
        /// <summary>
        /// ApplySettings moves this panel horizontally by the same amount as _rightPanel.
        /// </summary>
        private System.Windows.Forms.Panel _centerPanel;
        private System.Windows.Forms.Panel _rightPanel;
        /// <summary>
        /// Its Left minus the Left of _changedTimesPanel is the shift distance that ApplySettings
        /// uses. Neither time panel is repositioned, only hidden or shown.
        /// </summary>
        private System.Windows.Forms.Panel _factTimesPanel;
        private System.Windows.Forms.Panel _changedTimesPanel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox _flyingTimeChangedTB;
        private System.Windows.Forms.TextBox _eobtChangedTB;
        private System.Windows.Forms.TextBox _etaChangedTB;
        /// <summary>
        /// Its width changes by the same amount that the center and right panels move.
        /// </summary>
        private System.Windows.Forms.Panel _bottomPanel;
        System.Windows.Forms.ListView _flightSourcesListView;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true, while base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._sourceCB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this._flightNumberTB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._rulesCB = new System.Windows.Forms.ComboBox();
            this._flightTypeCB = new System.Windows.Forms.ComboBox();
            this._flightsCountNUD = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._aircraftTypeCB = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this._equipmentTB = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this._squawkCodeTB = new System.Windows.Forms.TextBox();
            this._departureDateDTP = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this._departureCB = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this._eobtTB = new System.Windows.Forms.TextBox();
            this._atdTB = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this._routeRTB = new ControlsAndWindows.SRichTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this._editRouteButton = new System.Windows.Forms.Button();
            this._enterFromMapButton = new System.Windows.Forms.Button();
            this._actualArrivalLabel = new System.Windows.Forms.Label();
            this._actualArrivalCB = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this._eetTB = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this._arrivalDateDTP = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this._arrivalCB = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this._etaTB = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this._pointInCB = new System.Windows.Forms.ComboBox();
            this._pointOutCB = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this._timeInTB = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this._timeOutTB = new System.Windows.Forms.TextBox();
            this._ataTB = new System.Windows.Forms.TextBox();
            this._turbulenceCategoryTB = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this._flyingTimeTB = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this._permissionCB = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this._ownerTB = new System.Windows.Forms.TextBox();
            this._transitChB = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this._commentTB = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this._entryCorridorTB = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this._exitCorridorTB = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this._regNumberTB = new System.Windows.Forms.TextBox();
            this._searchRouteButton = new System.Windows.Forms.Button();
            this._statusCB = new System.Windows.Forms.ComboBox();
            this._routesCB = new System.Windows.Forms.ComboBox();
            this._speedTB = new System.Windows.Forms.TextBox();
            this._flightLevelTB = new System.Windows.Forms.TextBox();
            this._inboardChB = new System.Windows.Forms.CheckBox();
            this._leaderRequiredChB = new System.Windows.Forms.CheckBox();
            this._underControlChB = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this._reserveAirportsTB = new System.Windows.Forms.TextBox();
            this._tagsFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox14 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.comboBox15 = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this._authorTB = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this._modifierTB = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this._zcTB = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this._routeLenghtTB = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this._field18RTB = new ControlsAndWindows.SRichTextBox();
            this._foreignOperatorChB = new System.Windows.Forms.CheckBox();
            this._stateTB = new System.Windows.Forms.TextBox();
            this._flightLevelCB = new System.Windows.Forms.ComboBox();
            this._speedCB = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this._flyingTimeFactTB = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this._centerPanel = new System.Windows.Forms.Panel();
            this._rightPanel = new System.Windows.Forms.Panel();
            this._flightSourcesListView = new System.Windows.Forms.ListView();
            this._factTimesPanel = new System.Windows.Forms.Panel();
            this._changedTimesPanel = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this._flyingTimeChangedTB = new System.Windows.Forms.TextBox();
            this._eobtChangedTB = new System.Windows.Forms.TextBox();
            this._etaChangedTB = new System.Windows.Forms.TextBox();
            this._bottomPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._flightsCountNUD)).BeginInit();
            this._tagsFLP.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this._centerPanel.SuspendLayout();
            this._rightPanel.SuspendLayout();
            this._factTimesPanel.SuspendLayout();
            this._changedTimesPanel.SuspendLayout();
            this._bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Источник";
            // 
            // _sourceCB
            // 
            this._sourceCB.FormattingEnabled = true;
            this._sourceCB.Location = new System.Drawing.Point(3, 19);
            this._sourceCB.Name = "_sourceCB";
            this._sourceCB.Size = new System.Drawing.Size(75, 21);
            this._sourceCB.TabIndex = 1;
            this._sourceCB.Text = "IFPL";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(81, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Номер рейса";
            // 
            // _flightNumberTB
            // 
            this._flightNumberTB.Location = new System.Drawing.Point(84, 19);
            this._flightNumberTB.Name = "_flightNumberTB";
            this._flightNumberTB.Size = new System.Drawing.Size(75, 20);
            this._flightNumberTB.TabIndex = 3;
            this._flightNumberTB.Text = "AAL134";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(162, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Пр. / Тип полета";
            // 
            // _rulesCB
            // 
            this._rulesCB.FormattingEnabled = true;
            this._rulesCB.Location = new System.Drawing.Point(165, 19);
            this._rulesCB.Name = "_rulesCB";
            this._rulesCB.Size = new System.Drawing.Size(40, 21);
            this._rulesCB.TabIndex = 1;
            this._rulesCB.Text = "Ж";
            // 
            // _flightTypeCB
            // 
            this._flightTypeCB.FormattingEnabled = true;
            this._flightTypeCB.Location = new System.Drawing.Point(211, 19);
            this._flightTypeCB.Name = "_flightTypeCB";
            this._flightTypeCB.Size = new System.Drawing.Size(40, 21);
            this._flightTypeCB.TabIndex = 1;
            this._flightTypeCB.Text = "М";
            // 
            // _flightsCountNUD
            // 
            this._flightsCountNUD.Location = new System.Drawing.Point(3, 78);
            this._flightsCountNUD.Name = "_flightsCountNUD";
            this._flightsCountNUD.Size = new System.Drawing.Size(40, 20);
            this._flightsCountNUD.TabIndex = 4;
            this._flightsCountNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Кол-во";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(47, 62);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Тип ВС";
            // 
            // _aircraftTypeCB
            // 
            this._aircraftTypeCB.FormattingEnabled = true;
            this._aircraftTypeCB.Location = new System.Drawing.Point(49, 78);
            this._aircraftTypeCB.Name = "_aircraftTypeCB";
            this._aircraftTypeCB.Size = new System.Drawing.Size(75, 21);
            this._aircraftTypeCB.TabIndex = 1;
            this._aircraftTypeCB.Text = "B772";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(-3, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Оборудование";
            // 
            // _equipmentTB
            // 
            this._equipmentTB.Location = new System.Drawing.Point(0, 19);
            this._equipmentTB.Name = "_equipmentTB";
            this._equipmentTB.Size = new System.Drawing.Size(75, 20);
            this._equipmentTB.TabIndex = 3;
            this._equipmentTB.Text = "С/Н";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(159, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Код отв.";
            // 
            // _squawkCodeTB
            // 
            this._squawkCodeTB.Location = new System.Drawing.Point(162, 19);
            this._squawkCodeTB.Name = "_squawkCodeTB";
            this._squawkCodeTB.Size = new System.Drawing.Size(40, 20);
            this._squawkCodeTB.TabIndex = 3;
            this._squawkCodeTB.Text = "2000";
            // 
            // _departureDateDTP
            // 
            this._departureDateDTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._departureDateDTP.Location = new System.Drawing.Point(3, 137);
            this._departureDateDTP.Name = "_departureDateDTP";
            this._departureDateDTP.Size = new System.Drawing.Size(75, 20);
            this._departureDateDTP.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(2, 121);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Дата вылета";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(81, 121);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "А/д вылета";
            // 
            // _departureCB
            // 
            this._departureCB.FormattingEnabled = true;
            this._departureCB.Location = new System.Drawing.Point(84, 137);
            this._departureCB.Name = "_departureCB";
            this._departureCB.Size = new System.Drawing.Size(75, 21);
            this._departureCB.TabIndex = 1;
            this._departureCB.Text = "WWWW";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(162, 121);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "EOBT";
            // 
            // _eobtTB
            // 
            this._eobtTB.Location = new System.Drawing.Point(165, 137);
            this._eobtTB.Name = "_eobtTB";
            this._eobtTB.Size = new System.Drawing.Size(40, 20);
            this._eobtTB.TabIndex = 3;
            this._eobtTB.Text = "0250";
            // 
            // _atdTB
            // 
            this._atdTB.Location = new System.Drawing.Point(0, 16);
            this._atdTB.Name = "_atdTB";
            this._atdTB.Size = new System.Drawing.Size(40, 20);
            this._atdTB.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(-1, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "Скорость";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(113, 0);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(46, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Эшелон";
            // 
            // _routeRTB
            // 
            this._routeRTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._routeRTB.Location = new System.Drawing.Point(0, 70);
            this._routeRTB.Name = "_routeRTB";
            this._routeRTB.Size = new System.Drawing.Size(521, 95);
            this._routeRTB.TabIndex = 7;
            this._routeRTB.Text = "К0160МПВП 047ИИ/0005 5719С11933В/0020";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label17.Location = new System.Drawing.Point(-3, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 13);
            this.label17.TabIndex = 8;
            this.label17.Text = "Маршрут:";
            // 
            // _editRouteButton
            // 
            this._editRouteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._editRouteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._editRouteButton.Location = new System.Drawing.Point(497, 41);
            this._editRouteButton.Name = "_editRouteButton";
            this._editRouteButton.Size = new System.Drawing.Size(23, 23);
            this._editRouteButton.TabIndex = 9;
            this._editRouteButton.Text = "Изменить";
            this._editRouteButton.UseVisualStyleBackColor = true;
            // 
            // _enterFromMapButton
            // 
            this._enterFromMapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._enterFromMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._enterFromMapButton.Location = new System.Drawing.Point(468, 41);
            this._enterFromMapButton.Name = "_enterFromMapButton";
            this._enterFromMapButton.Size = new System.Drawing.Size(23, 23);
            this._enterFromMapButton.TabIndex = 9;
            this._enterFromMapButton.Text = "Ввод по карте";
            this._enterFromMapButton.UseVisualStyleBackColor = true;
            // 
            // _actualArrivalLabel
            // 
            this._actualArrivalLabel.AutoSize = true;
            this._actualArrivalLabel.Location = new System.Drawing.Point(-3, 174);
            this._actualArrivalLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._actualArrivalLabel.Name = "_actualArrivalLabel";
            this._actualArrivalLabel.Size = new System.Drawing.Size(83, 13);
            this._actualArrivalLabel.TabIndex = 0;
            this._actualArrivalLabel.Text = "Факт. посадка";
            // 
            // _actualArrivalCB
            // 
            this._actualArrivalCB.FormattingEnabled = true;
            this._actualArrivalCB.Location = new System.Drawing.Point(86, 171);
            this._actualArrivalCB.Name = "_actualArrivalCB";
            this._actualArrivalCB.Size = new System.Drawing.Size(75, 21);
            this._actualArrivalCB.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label23.Location = new System.Drawing.Point(-1, 201);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(95, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "EET по маршруту";
            // 
            // _eetTB
            // 
            this._eetTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._eetTB.Location = new System.Drawing.Point(0, 223);
            this._eetTB.Multiline = true;
            this._eetTB.Name = "_eetTB";
            this._eetTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._eetTB.Size = new System.Drawing.Size(521, 45);
            this._eetTB.TabIndex = 3;
            this._eetTB.Text = "УИАА0005 УЕЛЛ0020\r\nУИАА0005 УЕЛЛ0020\r\nУИАА0005 УЕЛЛ0020";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(2, 173);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(78, 13);
            this.label24.TabIndex = 5;
            this.label24.Text = "Дата посадки";
            // 
            // _arrivalDateDTP
            // 
            this._arrivalDateDTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._arrivalDateDTP.Location = new System.Drawing.Point(3, 190);
            this._arrivalDateDTP.Name = "_arrivalDateDTP";
            this._arrivalDateDTP.Size = new System.Drawing.Size(75, 20);
            this._arrivalDateDTP.TabIndex = 6;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(81, 173);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(70, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "А/д посадки";
            // 
            // _arrivalCB
            // 
            this._arrivalCB.FormattingEnabled = true;
            this._arrivalCB.Location = new System.Drawing.Point(84, 190);
            this._arrivalCB.Name = "_arrivalCB";
            this._arrivalCB.Size = new System.Drawing.Size(75, 21);
            this._arrivalCB.TabIndex = 1;
            this._arrivalCB.Text = "УУЕЕ";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(54, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(12, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "/";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(70, 0);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(412, 20);
            this.textBox14.TabIndex = 3;
            this.textBox14.Text = "ифыи гфывфыгш игфы";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(162, 173);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(28, 13);
            this.label28.TabIndex = 2;
            this.label28.Text = "ETA";
            // 
            // _etaTB
            // 
            this._etaTB.Location = new System.Drawing.Point(165, 190);
            this._etaTB.Name = "_etaTB";
            this._etaTB.Size = new System.Drawing.Size(40, 20);
            this._etaTB.TabIndex = 3;
            this._etaTB.Text = "0435";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(-3, 121);
            this.label29.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Тчк. вх.";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(-3, 173);
            this.label30.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Тчк. вых.";
            // 
            // _pointInCB
            // 
            this._pointInCB.FormattingEnabled = true;
            this._pointInCB.Location = new System.Drawing.Point(0, 137);
            this._pointInCB.Name = "_pointInCB";
            this._pointInCB.Size = new System.Drawing.Size(75, 21);
            this._pointInCB.TabIndex = 1;
            this._pointInCB.Text = " BISIV";
            // 
            // _pointOutCB
            // 
            this._pointOutCB.FormattingEnabled = true;
            this._pointOutCB.Location = new System.Drawing.Point(0, 190);
            this._pointOutCB.Name = "_pointOutCB";
            this._pointOutCB.Size = new System.Drawing.Size(75, 21);
            this._pointOutCB.TabIndex = 1;
            this._pointOutCB.Text = "BESAT";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(78, 121);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(40, 13);
            this.label31.TabIndex = 2;
            this.label31.Text = "Вр. вх.";
            // 
            // _timeInTB
            // 
            this._timeInTB.Location = new System.Drawing.Point(81, 137);
            this._timeInTB.Name = "_timeInTB";
            this._timeInTB.Size = new System.Drawing.Size(40, 20);
            this._timeInTB.TabIndex = 3;
            this._timeInTB.Text = "0250";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(78, 173);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(48, 13);
            this.label32.TabIndex = 2;
            this.label32.Text = "Вр. вых.";
            // 
            // _timeOutTB
            // 
            this._timeOutTB.Location = new System.Drawing.Point(81, 190);
            this._timeOutTB.Name = "_timeOutTB";
            this._timeOutTB.Size = new System.Drawing.Size(40, 20);
            this._timeOutTB.TabIndex = 3;
            this._timeOutTB.Text = "0435";
            // 
            // _ataTB
            // 
            this._ataTB.Location = new System.Drawing.Point(0, 69);
            this._ataTB.Name = "_ataTB";
            this._ataTB.Size = new System.Drawing.Size(40, 20);
            this._ataTB.TabIndex = 3;
            // 
            // _turbulenceCategoryTB
            // 
            this._turbulenceCategoryTB.Location = new System.Drawing.Point(139, 78);
            this._turbulenceCategoryTB.Name = "_turbulenceCategoryTB";
            this._turbulenceCategoryTB.Size = new System.Drawing.Size(20, 20);
            this._turbulenceCategoryTB.TabIndex = 3;
            this._turbulenceCategoryTB.Text = "M";
            this._turbulenceCategoryTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(126, 81);
            this.label19.Margin = new System.Windows.Forms.Padding(0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(12, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "/";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label20.Location = new System.Drawing.Point(81, 219);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(78, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "Время полета";
            // 
            // _flyingTimeTB
            // 
            this._flyingTimeTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._flyingTimeTB.Location = new System.Drawing.Point(165, 216);
            this._flyingTimeTB.Name = "_flyingTimeTB";
            this._flyingTimeTB.Size = new System.Drawing.Size(40, 20);
            this._flyingTimeTB.TabIndex = 3;
            this._flyingTimeTB.Text = "0145";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label21.Location = new System.Drawing.Point(-3, 219);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(106, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Разрешение ЦПДУ";
            // 
            // _permissionCB
            // 
            this._permissionCB.FormattingEnabled = true;
            this._permissionCB.Location = new System.Drawing.Point(0, 235);
            this._permissionCB.Name = "_permissionCB";
            this._permissionCB.Size = new System.Drawing.Size(202, 21);
            this._permissionCB.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(78, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 13);
            this.label22.TabIndex = 2;
            this.label22.Text = "Статус";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(-3, 62);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(94, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "Принадлежность";
            // 
            // _ownerTB
            // 
            this._ownerTB.Location = new System.Drawing.Point(0, 78);
            this._ownerTB.Name = "_ownerTB";
            this._ownerTB.Size = new System.Drawing.Size(202, 20);
            this._ownerTB.TabIndex = 3;
            this._ownerTB.Text = "РОСТО КУРТАМЫШСКИЙ АТСК";
            // 
            // _transitChB
            // 
            this._transitChB.AutoSize = true;
            this._transitChB.Location = new System.Drawing.Point(0, 18);
            this._transitChB.Name = "_transitChB";
            this._transitChB.Size = new System.Drawing.Size(68, 17);
            this._transitChB.TabIndex = 10;
            this._transitChB.Text = "Транзит";
            this._transitChB.UseVisualStyleBackColor = true;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(-3, 260);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(70, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "Примечание";
            // 
            // _commentTB
            // 
            this._commentTB.AcceptsReturn = true;
            this._commentTB.AcceptsTab = true;
            this._commentTB.Location = new System.Drawing.Point(0, 277);
            this._commentTB.Multiline = true;
            this._commentTB.Name = "_commentTB";
            this._commentTB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._commentTB.Size = new System.Drawing.Size(202, 148);
            this._commentTB.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(124, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Кор. вх.";
            // 
            // _entryCorridorTB
            // 
            this._entryCorridorTB.Location = new System.Drawing.Point(127, 137);
            this._entryCorridorTB.Name = "_entryCorridorTB";
            this._entryCorridorTB.Size = new System.Drawing.Size(75, 20);
            this._entryCorridorTB.TabIndex = 3;
            this._entryCorridorTB.Text = "SENOR";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(124, 173);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(54, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "Кор. вых.";
            // 
            // _exitCorridorTB
            // 
            this._exitCorridorTB.Location = new System.Drawing.Point(127, 190);
            this._exitCorridorTB.Name = "_exitCorridorTB";
            this._exitCorridorTB.Size = new System.Drawing.Size(75, 20);
            this._exitCorridorTB.TabIndex = 3;
            this._exitCorridorTB.Text = "IRKAN";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(162, 62);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(63, 13);
            this.label36.TabIndex = 2;
            this.label36.Text = "Рег. номер";
            // 
            // _regNumberTB
            // 
            this._regNumberTB.Location = new System.Drawing.Point(165, 78);
            this._regNumberTB.Name = "_regNumberTB";
            this._regNumberTB.Size = new System.Drawing.Size(86, 20);
            this._regNumberTB.TabIndex = 3;
            this._regNumberTB.Text = "1234567";
            // 
            // _searchRouteButton
            // 
            this._searchRouteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._searchRouteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._searchRouteButton.Location = new System.Drawing.Point(439, 41);
            this._searchRouteButton.Name = "_searchRouteButton";
            this._searchRouteButton.Size = new System.Drawing.Size(23, 23);
            this._searchRouteButton.TabIndex = 9;
            this._searchRouteButton.Text = "Подбор";
            this._searchRouteButton.UseVisualStyleBackColor = true;
            // 
            // _statusCB
            // 
            this._statusCB.FormattingEnabled = true;
            this._statusCB.Location = new System.Drawing.Point(81, 19);
            this._statusCB.Name = "_statusCB";
            this._statusCB.Size = new System.Drawing.Size(75, 21);
            this._statusCB.TabIndex = 1;
            this._statusCB.Text = "MEDEVAC";
            // 
            // _routesCB
            // 
            this._routesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._routesCB.FormattingEnabled = true;
            this._routesCB.Location = new System.Drawing.Point(81, 43);
            this._routesCB.Name = "_routesCB";
            this._routesCB.Size = new System.Drawing.Size(121, 21);
            this._routesCB.TabIndex = 1;
            this._routesCB.Text = "Альтернативный 1";
            // 
            // _speedTB
            // 
            this._speedTB.Location = new System.Drawing.Point(0, 17);
            this._speedTB.Name = "_speedTB";
            this._speedTB.Size = new System.Drawing.Size(40, 20);
            this._speedTB.TabIndex = 3;
            this._speedTB.Text = "1200";
            // 
            // _flightLevelTB
            // 
            this._flightLevelTB.Location = new System.Drawing.Point(116, 17);
            this._flightLevelTB.Name = "_flightLevelTB";
            this._flightLevelTB.Size = new System.Drawing.Size(40, 20);
            this._flightLevelTB.TabIndex = 3;
            this._flightLevelTB.Text = "9600";
            // 
            // _inboardChB
            // 
            this._inboardChB.AutoSize = true;
            this._inboardChB.Location = new System.Drawing.Point(0, 39);
            this._inboardChB.Name = "_inboardChB";
            this._inboardChB.Size = new System.Drawing.Size(117, 17);
            this._inboardChB.TabIndex = 10;
            this._inboardChB.Text = "Внутризональный";
            this._inboardChB.UseVisualStyleBackColor = true;
            // 
            // _leaderRequiredChB
            // 
            this._leaderRequiredChB.AutoSize = true;
            this._leaderRequiredChB.Location = new System.Drawing.Point(0, 60);
            this._leaderRequiredChB.Name = "_leaderRequiredChB";
            this._leaderRequiredChB.Size = new System.Drawing.Size(178, 17);
            this._leaderRequiredChB.TabIndex = 10;
            this._leaderRequiredChB.Text = "Необходимость лидеровщика";
            this._leaderRequiredChB.UseVisualStyleBackColor = true;
            // 
            // _underControlChB
            // 
            this._underControlChB.AutoSize = true;
            this._underControlChB.Location = new System.Drawing.Point(0, 102);
            this._underControlChB.Name = "_underControlChB";
            this._underControlChB.Size = new System.Drawing.Size(113, 17);
            this._underControlChB.TabIndex = 10;
            this._underControlChB.Text = "Подконтрольный";
            this._underControlChB.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 174);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Запасные А/д";
            // 
            // _reserveAirportsTB
            // 
            this._reserveAirportsTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._reserveAirportsTB.Location = new System.Drawing.Point(280, 171);
            this._reserveAirportsTB.Name = "_reserveAirportsTB";
            this._reserveAirportsTB.Size = new System.Drawing.Size(241, 20);
            this._reserveAirportsTB.TabIndex = 3;
            this._reserveAirportsTB.Text = "УЕЕЕ УМНП УХВЕ";
            // 
            // _tagsFLP
            // 
            this._tagsFLP.AutoScroll = true;
            this._tagsFLP.Controls.Add(this.panel1);
            this._tagsFLP.Controls.Add(this.panel2);
            this._tagsFLP.Controls.Add(this.panel3);
            this._tagsFLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tagsFLP.Location = new System.Drawing.Point(0, 0);
            this._tagsFLP.Name = "_tagsFLP";
            this._tagsFLP.Size = new System.Drawing.Size(511, 164);
            this._tagsFLP.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.textBox14);
            this.panel1.Controls.Add(this.comboBox14);
            this.panel1.Location = new System.Drawing.Point(0, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 20);
            this.panel1.TabIndex = 12;
            // 
            // comboBox14
            // 
            this.comboBox14.FormattingEnabled = true;
            this.comboBox14.Location = new System.Drawing.Point(0, 0);
            this.comboBox14.Name = "comboBox14";
            this.comboBox14.Size = new System.Drawing.Size(50, 21);
            this.comboBox14.TabIndex = 1;
            this.comboBox14.Text = "РМК";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label39);
            this.panel2.Controls.Add(this.textBox26);
            this.panel2.Controls.Add(this.comboBox7);
            this.panel2.Location = new System.Drawing.Point(0, 29);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(465, 20);
            this.panel2.TabIndex = 12;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(54, 3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(12, 13);
            this.label39.TabIndex = 2;
            this.label39.Text = "/";
            // 
            // textBox26
            // 
            this.textBox26.Location = new System.Drawing.Point(70, 0);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new System.Drawing.Size(412, 20);
            this.textBox26.TabIndex = 3;
            this.textBox26.Text = "01221  1210 1012 ";
            // 
            // comboBox7
            // 
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new System.Drawing.Point(0, 0);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(50, 21);
            this.comboBox7.TabIndex = 1;
            this.comboBox7.Text = "МИН";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label26);
            this.panel3.Controls.Add(this.textBox12);
            this.panel3.Controls.Add(this.comboBox15);
            this.panel3.Location = new System.Drawing.Point(0, 55);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(465, 20);
            this.panel3.TabIndex = 12;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(54, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(12, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "/";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(70, 0);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(412, 20);
            this.textBox12.TabIndex = 3;
            // 
            // comboBox15
            // 
            this.comboBox15.FormattingEnabled = true;
            this.comboBox15.Location = new System.Drawing.Point(0, 0);
            this.comboBox15.Name = "comboBox15";
            this.comboBox15.Size = new System.Drawing.Size(50, 21);
            this.comboBox15.TabIndex = 1;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(-3, 219);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(61, 13);
            this.label40.TabIndex = 2;
            this.label40.Text = "Состояние";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(-3, 121);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(72, 13);
            this.label41.TabIndex = 2;
            this.label41.Text = "Составитель";
            // 
            // _authorTB
            // 
            this._authorTB.Location = new System.Drawing.Point(0, 137);
            this._authorTB.Name = "_authorTB";
            this._authorTB.Size = new System.Drawing.Size(202, 20);
            this._authorTB.TabIndex = 3;
            this._authorTB.Text = "Иванов";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(-3, 173);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 13);
            this.label42.TabIndex = 2;
            this.label42.Text = "Модификатор";
            // 
            // _modifierTB
            // 
            this._modifierTB.Location = new System.Drawing.Point(0, 190);
            this._modifierTB.Name = "_modifierTB";
            this._modifierTB.Size = new System.Drawing.Size(202, 20);
            this._modifierTB.TabIndex = 3;
            this._modifierTB.Text = "Петров";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(192, 201);
            this.label43.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(22, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "ЗЦ";
            // 
            // _zcTB
            // 
            this._zcTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._zcTB.Location = new System.Drawing.Point(220, 197);
            this._zcTB.Name = "_zcTB";
            this._zcTB.Size = new System.Drawing.Size(301, 20);
            this._zcTB.TabIndex = 3;
            this._zcTB.Text = "УЕЕЕ УМНП УХВЕ";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(205, 26);
            this.label44.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(40, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Длина";
            // 
            // _routeLenghtTB
            // 
            this._routeLenghtTB.Location = new System.Drawing.Point(208, 43);
            this._routeLenghtTB.Name = "_routeLenghtTB";
            this._routeLenghtTB.Size = new System.Drawing.Size(40, 20);
            this._routeLenghtTB.TabIndex = 3;
            this._routeLenghtTB.Text = "2849";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(250, 46);
            this.label45.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(21, 13);
            this.label45.TabIndex = 0;
            this.label45.Text = "км";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(2, 274);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(519, 190);
            this.tabControl1.TabIndex = 12;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this._tagsFLP);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(511, 164);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Подполя";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this._field18RTB);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(511, 164);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Прочая информация";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // _field18RTB
            // 
            this._field18RTB.AcceptsTab = true;
            this._field18RTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this._field18RTB.Location = new System.Drawing.Point(0, 0);
            this._field18RTB.Margin = new System.Windows.Forms.Padding(0);
            this._field18RTB.Name = "_field18RTB";
            this._field18RTB.Size = new System.Drawing.Size(472, 169);
            this._field18RTB.TabIndex = 0;
            this._field18RTB.Text = "";
            // 
            // _foreignOperatorChB
            // 
            this._foreignOperatorChB.AutoSize = true;
            this._foreignOperatorChB.Location = new System.Drawing.Point(0, 81);
            this._foreignOperatorChB.Name = "_foreignOperatorChB";
            this._foreignOperatorChB.Size = new System.Drawing.Size(161, 17);
            this._foreignOperatorChB.TabIndex = 10;
            this._foreignOperatorChB.Text = "Иностранный эксплуатант";
            this._foreignOperatorChB.UseVisualStyleBackColor = true;
            // 
            // _stateTB
            // 
            this._stateTB.AcceptsReturn = true;
            this._stateTB.AcceptsTab = true;
            this._stateTB.Location = new System.Drawing.Point(0, 236);
            this._stateTB.Name = "_stateTB";
            this._stateTB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._stateTB.Size = new System.Drawing.Size(202, 20);
            this._stateTB.TabIndex = 3;
            // 
            // _flightLevelCB
            // 
            this._flightLevelCB.FormattingEnabled = true;
            this._flightLevelCB.Location = new System.Drawing.Point(162, 17);
            this._flightLevelCB.Name = "_flightLevelCB";
            this._flightLevelCB.Size = new System.Drawing.Size(40, 21);
            this._flightLevelCB.TabIndex = 1;
            this._flightLevelCB.Text = "м";
            // 
            // _speedCB
            // 
            this._speedCB.FormattingEnabled = true;
            this._speedCB.Location = new System.Drawing.Point(46, 17);
            this._speedCB.Name = "_speedCB";
            this._speedCB.Size = new System.Drawing.Size(50, 21);
            this._speedCB.TabIndex = 1;
            this._speedCB.Text = "км/ч";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(-3, 52);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(28, 13);
            this.label37.TabIndex = 2;
            this.label37.Text = "ATA";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(-3, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(29, 13);
            this.label38.TabIndex = 2;
            this.label38.Text = "ATD";
            // 
            // _flyingTimeFactTB
            // 
            this._flyingTimeFactTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._flyingTimeFactTB.Location = new System.Drawing.Point(0, 95);
            this._flyingTimeFactTB.Name = "_flyingTimeFactTB";
            this._flyingTimeFactTB.Size = new System.Drawing.Size(40, 20);
            this._flyingTimeFactTB.TabIndex = 3;
            this._flyingTimeFactTB.Text = "0145";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(-3, 434);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(105, 13);
            this.label46.TabIndex = 2;
            this.label46.Text = "Связанные данные";
            // 
            // _centerPanel
            // 
            this._centerPanel.Controls.Add(this.label8);
            this._centerPanel.Controls.Add(this.label21);
            this._centerPanel.Controls.Add(this.label29);
            this._centerPanel.Controls.Add(this.label30);
            this._centerPanel.Controls.Add(this._statusCB);
            this._centerPanel.Controls.Add(this._permissionCB);
            this._centerPanel.Controls.Add(this._pointInCB);
            this._centerPanel.Controls.Add(this._pointOutCB);
            this._centerPanel.Controls.Add(this.label31);
            this._centerPanel.Controls.Add(this._timeInTB);
            this._centerPanel.Controls.Add(this.label22);
            this._centerPanel.Controls.Add(this.label33);
            this._centerPanel.Controls.Add(this.label32);
            this._centerPanel.Controls.Add(this._ownerTB);
            this._centerPanel.Controls.Add(this._timeOutTB);
            this._centerPanel.Controls.Add(this._equipmentTB);
            this._centerPanel.Controls.Add(this.label7);
            this._centerPanel.Controls.Add(this._entryCorridorTB);
            this._centerPanel.Controls.Add(this.label35);
            this._centerPanel.Controls.Add(this._squawkCodeTB);
            this._centerPanel.Controls.Add(this._exitCorridorTB);
            this._centerPanel.Controls.Add(this.label9);
            this._centerPanel.Location = new System.Drawing.Point(321, 0);
            this._centerPanel.Name = "_centerPanel";
            this._centerPanel.Size = new System.Drawing.Size(210, 260);
            this._centerPanel.TabIndex = 13;
            // 
            // _rightPanel
            // 
            this._rightPanel.Controls.Add(this._flightSourcesListView);
            this._rightPanel.Controls.Add(this._transitChB);
            this._rightPanel.Controls.Add(this.label41);
            this._rightPanel.Controls.Add(this.label34);
            this._rightPanel.Controls.Add(this._foreignOperatorChB);
            this._rightPanel.Controls.Add(this.label42);
            this._rightPanel.Controls.Add(this._underControlChB);
            this._rightPanel.Controls.Add(this.label46);
            this._rightPanel.Controls.Add(this._leaderRequiredChB);
            this._rightPanel.Controls.Add(this.label40);
            this._rightPanel.Controls.Add(this._inboardChB);
            this._rightPanel.Controls.Add(this._authorTB);
            this._rightPanel.Controls.Add(this._modifierTB);
            this._rightPanel.Controls.Add(this._commentTB);
            this._rightPanel.Controls.Add(this._stateTB);
            this._rightPanel.Location = new System.Drawing.Point(551, 0);
            this._rightPanel.Name = "_rightPanel";
            this._rightPanel.Size = new System.Drawing.Size(210, 720);
            this._rightPanel.TabIndex = 14;
            // 
            // _flightSourcesListView
            // 
            this._flightSourcesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._flightSourcesListView.Location = new System.Drawing.Point(0, 457);
            this._flightSourcesListView.Name = "_flightSourcesListView";
            this._flightSourcesListView.Size = new System.Drawing.Size(202, 263);
            this._flightSourcesListView.TabIndex = 11;
            this._flightSourcesListView.UseCompatibleStateImageBehavior = false;
            // 
            // _factTimesPanel
            // 
            this._factTimesPanel.Controls.Add(this.label38);
            this._factTimesPanel.Controls.Add(this.label37);
            this._factTimesPanel.Controls.Add(this._flyingTimeFactTB);
            this._factTimesPanel.Controls.Add(this._atdTB);
            this._factTimesPanel.Controls.Add(this._ataTB);
            this._factTimesPanel.Location = new System.Drawing.Point(257, 121);
            this._factTimesPanel.Name = "_factTimesPanel";
            this._factTimesPanel.Size = new System.Drawing.Size(42, 120);
            this._factTimesPanel.TabIndex = 15;
            // 
            // _changedTimesPanel
            // 
            this._changedTimesPanel.Controls.Add(this.label13);
            this._changedTimesPanel.Controls.Add(this.label14);
            this._changedTimesPanel.Controls.Add(this._flyingTimeChangedTB);
            this._changedTimesPanel.Controls.Add(this._eobtChangedTB);
            this._changedTimesPanel.Controls.Add(this._etaChangedTB);
            this._changedTimesPanel.Location = new System.Drawing.Point(211, 121);
            this._changedTimesPanel.Name = "_changedTimesPanel";
            this._changedTimesPanel.Size = new System.Drawing.Size(42, 120);
            this._changedTimesPanel.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(-3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Изм.";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(-3, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Изм.";
            // 
            // _flyingTimeChangedTB
            // 
            this._flyingTimeChangedTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._flyingTimeChangedTB.Location = new System.Drawing.Point(0, 95);
            this._flyingTimeChangedTB.Name = "_flyingTimeChangedTB";
            this._flyingTimeChangedTB.Size = new System.Drawing.Size(40, 20);
            this._flyingTimeChangedTB.TabIndex = 3;
            this._flyingTimeChangedTB.Text = "0145";
            // 
            // _eobtChangedTB
            // 
            this._eobtChangedTB.Location = new System.Drawing.Point(0, 16);
            this._eobtChangedTB.Name = "_eobtChangedTB";
            this._eobtChangedTB.Size = new System.Drawing.Size(40, 20);
            this._eobtChangedTB.TabIndex = 3;
            // 
            // _etaChangedTB
            // 
            this._etaChangedTB.Location = new System.Drawing.Point(0, 69);
            this._etaChangedTB.Name = "_etaChangedTB";
            this._etaChangedTB.Size = new System.Drawing.Size(40, 20);
            this._etaChangedTB.TabIndex = 3;
            // 
            // _bottomPanel
            // 
            this._bottomPanel.Controls.Add(this.label15);
            this._bottomPanel.Controls.Add(this._actualArrivalLabel);
            this._bottomPanel.Controls.Add(this.label4);
            this._bottomPanel.Controls.Add(this.label16);
            this._bottomPanel.Controls.Add(this.label43);
            this._bottomPanel.Controls.Add(this.tabControl1);
            this._bottomPanel.Controls.Add(this.label44);
            this._bottomPanel.Controls.Add(this.label17);
            this._bottomPanel.Controls.Add(this.label45);
            this._bottomPanel.Controls.Add(this._routeRTB);
            this._bottomPanel.Controls.Add(this._routesCB);
            this._bottomPanel.Controls.Add(this._searchRouteButton);
            this._bottomPanel.Controls.Add(this._actualArrivalCB);
            this._bottomPanel.Controls.Add(this._flightLevelCB);
            this._bottomPanel.Controls.Add(this._speedCB);
            this._bottomPanel.Controls.Add(this._enterFromMapButton);
            this._bottomPanel.Controls.Add(this.label23);
            this._bottomPanel.Controls.Add(this._eetTB);
            this._bottomPanel.Controls.Add(this._reserveAirportsTB);
            this._bottomPanel.Controls.Add(this._editRouteButton);
            this._bottomPanel.Controls.Add(this._zcTB);
            this._bottomPanel.Controls.Add(this._speedTB);
            this._bottomPanel.Controls.Add(this._flightLevelTB);
            this._bottomPanel.Controls.Add(this._routeLenghtTB);
            this._bottomPanel.Location = new System.Drawing.Point(3, 260);
            this._bottomPanel.Name = "_bottomPanel";
            this._bottomPanel.Size = new System.Drawing.Size(525, 460);
            this._bottomPanel.TabIndex = 16;
            // 
            // FlightPlanWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bottomPanel);
            this.Controls.Add(this._changedTimesPanel);
            this.Controls.Add(this._factTimesPanel);
            this.Controls.Add(this._rightPanel);
            this.Controls.Add(this._centerPanel);
            this.Controls.Add(this._arrivalDateDTP);
            this.Controls.Add(this._departureDateDTP);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._flightsCountNUD);
            this.Controls.Add(this._regNumberTB);
            this.Controls.Add(this.label36);
            this.Controls.Add(this._flyingTimeTB);
            this.Controls.Add(this._etaTB);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label28);
            this.Controls.Add(this._eobtTB);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label19);
            this.Controls.Add(this._turbulenceCategoryTB);
            this.Controls.Add(this._flightNumberTB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._flightTypeCB);
            this.Controls.Add(this._rulesCB);
            this.Controls.Add(this._aircraftTypeCB);
            this.Controls.Add(this._arrivalCB);
            this.Controls.Add(this._departureCB);
            this.Controls.Add(this._sourceCB);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(720, 720);
            this.Name = "FlightPlanWindow";
            this.Size = new System.Drawing.Size(1563, 720);
            ((System.ComponentModel.ISupportInitialize)(this._flightsCountNUD)).EndInit();
            this._tagsFLP.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this._centerPanel.ResumeLayout(false);
            this._centerPanel.PerformLayout();
            this._rightPanel.ResumeLayout(false);
            this._rightPanel.PerformLayout();
            this._factTimesPanel.ResumeLayout(false);
            this._factTimesPanel.PerformLayout();
            this._changedTimesPanel.ResumeLayout(false);
            this._changedTimesPanel.PerformLayout();
            this._bottomPanel.ResumeLayout(false);
            this._bottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
