/*
 * A tool window that edits one flight's search criteria through text boxes and a date picker,
 * two-way bound to a SearchFlightInfo object. The constructor registers each input under a key and
 * fills autocomplete lists from the aircraft types and a snapshot of map points. It then calls
 * UpdateView, which copies the object's fields into the inputs and stamps each input's Tag with
 * its key. Edits flow back through OnTextBoxTextChanged and OnDateTimeValueChanged. Each direction
 * detaches the other side's handlers while it writes, so an update is not echoed back. Changes
 * made elsewhere raise PropertyChanged or AfterChanged, and either one reruns UpdateView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
    /// <summary>
    /// Пользовательский компонент для редактирования критериев поиска информации о полете
    /// </summary>
    public partial class EditSearchFlightInfoUserControl : ToolWindow
    {
        #region ==== Поля класса ===

        #region --- Компоненты ---

        /// <summary>
        /// The bound criteria object; while it is null, the inputs show defaults and edits are not
        /// stored anywhere.
        /// </summary>
        protected SearchFlightInfo _searchFlightInfo;

        /// <summary>
        /// Names of all map points, shared by the entry and exit point boxes.
        /// </summary>
        private AutoCompleteStringCollection _pointsAutoCompleteStringCollection;
        /// <summary>
        /// Airport-type points only, shared by the departure and arrival boxes.
        /// </summary>
        private AutoCompleteStringCollection _airportsAutoCompleteStringCollection;
        private AutoCompleteStringCollection _aircraftTypeAutoCompleteStringCollection;

        #endregion --- Компоненты ---

        #region -- Вспомогательные --

        /// <summary>
        /// Maps a key to its input; UpdateView copies each key into the input's Tag, and
        /// OnTextBoxTextChanged switches on that Tag, so keys must match those case labels exactly.
        /// Because it is sorted, iteration follows key order, not insertion order, and adding a
        /// duplicate key throws.
        /// </summary>
        private SortedList<string, Control> _controls = new SortedList<string, Control>();

        #endregion

        #endregion ==== Поля класса ===

        #region === Конструкторы и инициализация формы ===

        /// <summary>
        /// Конструктор
        /// </summary>
        public EditSearchFlightInfoUserControl()
        {
            InitializeComponent();

            if (DesignMode)
            {
                // Игнорируем конструктор в дизайнере
                return;
            }

            // "ArrivialAirport" is spelled as the case label in OnTextBoxTextChanged expects;
            // changing only one side would silently stop that field from saving.
            _controls.Add("Number", _numberTextBox);
            _controls.Add("FlightDate", _flightDateTimePicker);
            _controls.Add("DepartureAirport", _departureAirportTextBox);
            _controls.Add("ArrivialAirport", _arrivialAirportTextBox);
            _controls.Add("RegNumber", _regNumberTextBox);
            _controls.Add("AircraftType", _aircraftTypeTextBox);
            _controls.Add("PointIn", _pointInTextBox);
            _controls.Add("PointOut", _pointOutTextBox);


            _aircraftTypeAutoCompleteStringCollection = new AutoCompleteStringCollection();

            // Each type's ToString text is both the suggestion shown and the text later matched
            // when the user types a type.
            for (int i = 0; i < AircraftType.Types.Count; i++)
            {
                _aircraftTypeAutoCompleteStringCollection.Add(AircraftType.Types[i].ToString());
            }
            
            _pointsAutoCompleteStringCollection = new AutoCompleteStringCollection();
            _airportsAutoCompleteStringCollection = new AutoCompleteStringCollection();

            List<MapPoint> points;

            // The list is copied under the same lock used by the lookups in OnTextBoxTextChanged,
            // so the loop below runs without holding it.
            lock (Manager.Map.Points)
            {
                points = new List<MapPoint>(Manager.Map.Points);
            }

            for (int i = 0; i < points.Count; i++)
            {
                _pointsAutoCompleteStringCollection.Add(points[i].ToString());

                // Airports go into both collections, so they are also offered as entry and exit
                // points.
                if (points[i].Type == FacilityType.Airport)
                {
                    _airportsAutoCompleteStringCollection.Add(points[i].ToString());
                }
            }

            _departureAirportTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _departureAirportTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _departureAirportTextBox.AutoCompleteCustomSource = _airportsAutoCompleteStringCollection;

            _arrivialAirportTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _arrivialAirportTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _arrivialAirportTextBox.AutoCompleteCustomSource = _airportsAutoCompleteStringCollection;

            _aircraftTypeTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _aircraftTypeTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _aircraftTypeTextBox.AutoCompleteCustomSource = _aircraftTypeAutoCompleteStringCollection;
            
            _pointInTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _pointInTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _pointInTextBox.AutoCompleteCustomSource = _pointsAutoCompleteStringCollection;

            _pointOutTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _pointOutTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _pointOutTextBox.AutoCompleteCustomSource = _pointsAutoCompleteStringCollection;

            // At this point no criteria object is set, so the inputs show the current UTC time and
            // empty text; this first pass also assigns every Tag before any edit can arrive.
            UpdateView();
            
            InitializeEvents();
        }

        private void InitializeEvents()
        {
            // Styling waits for Load, after the control has been placed in its parent.
            this.Load += (s, e) => VisualStyle.Apply(this);
        }

        #endregion === Конструкторы и инициализация формы ===

        #region === Свойства ===

        /// <summary>
        /// Параметры полета
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchFlightInfo SearchFlightInfo
        {
            get
            {
                return _searchFlightInfo;
            }
            // The old object is detached first so it can no longer refresh this control. The view
            // is refreshed before the new object is attached, and assigning null clears every
            // input.
            set
            {
                if (_searchFlightInfo != null)
                {
                    _searchFlightInfo.PropertyChanged -= OnSearchFlightInfoPropertyChanged;
                    _searchFlightInfo.AfterChanged -= OnSearchFlightInfoAfterChanged;
                }

                _searchFlightInfo = value;

                UpdateView();

                if (_searchFlightInfo != null)
                {
                    _searchFlightInfo.PropertyChanged += OnSearchFlightInfoPropertyChanged;
                    _searchFlightInfo.AfterChanged += OnSearchFlightInfoAfterChanged;
                }
            }
        }

        /// <summary>
        /// Exposed for the owning window; this control never reads or handles the check box itself.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CheckBox CheckBox
        {
            get { return _checkBox; }
        }

        #endregion === Свойства ===

        #region === Методы ===

        #region --- Обновление ---

        /// <summary>
        /// Обновление отображения
        /// </summary>
        private void UpdateView()
        {
            // Handlers are removed before the inputs are filled, so showing values is not taken as
            // user edits written back into the object. The removal also keeps each input at one
            // subscription after it is re-added below.
            for (int i = 0; i < _controls.Count; i++)
            {
                if (_controls.Values[i] is TextBox)
                {
                    (_controls.Values[i] as TextBox).TextChanged -= OnTextBoxTextChanged;
                }

                if (_controls.Values[i] is DateTimePicker)
                {
                    (_controls.Values[i] as DateTimePicker).ValueChanged -= OnDateTimeValueChanged;
                }
            }

            if (_searchFlightInfo == null)
            {
                _flightDateTimePicker.Value = Manager.CurrentUTCTime;
                _numberTextBox.Text = _departureAirportTextBox.Text = _arrivialAirportTextBox.Text = 
                    _regNumberTextBox.Text = _aircraftTypeTextBox.Text = _pointInTextBox.Text = _pointOutTextBox.Text = "";
            }
            else
            {
                _numberTextBox.Text = _searchFlightInfo.Number;
                // A null FlightDate is displayed as the current UTC time, but the object keeps
                // null until the user changes the picker.
                _flightDateTimePicker.Value = _searchFlightInfo.FlightDate.HasValue ? _searchFlightInfo.FlightDate.Value : Manager.CurrentUTCTime;
                _departureAirportTextBox.Text = _searchFlightInfo.DepartureAirport;
                _arrivialAirportTextBox.Text = _searchFlightInfo.ArrivialAirport;
                _regNumberTextBox.Text = _searchFlightInfo.RegNumber;
                // These fields display the stored value's ToString, while edits store the matched
                // item's Code, so the displayed text is whatever that code prints as.
                _aircraftTypeTextBox.Text  = _searchFlightInfo.AircraftType == null ? "" : _searchFlightInfo.AircraftType.ToString();
                _pointInTextBox.Text = _searchFlightInfo.PointIn == null ? "" : _searchFlightInfo.PointIn.ToString();
                _pointOutTextBox.Text = _searchFlightInfo.PointOut == null ? "" : _searchFlightInfo.PointOut.ToString();
            }

            for (int i = 0; i < _controls.Count; i++)
            {
                if (_controls.Values[i] is TextBox)
                {
                    (_controls.Values[i] as TextBox).TextChanged += OnTextBoxTextChanged;
                }

                if (_controls.Values[i] is DateTimePicker)
                {
                    (_controls.Values[i] as DateTimePicker).ValueChanged += OnDateTimeValueChanged;
                }

                // Tags are rewritten on every pass; OnTextBoxTextChanged depends on them to know
                // which property an input feeds.
                _controls.Values[i].Tag = _controls.Keys[i];
            }
        }

        /// <summary>
        /// Stores the picker value as the flight date. The object's events are detached around the
        /// write so the write does not re-enter UpdateView and reset the inputs mid-edit.
        /// </summary>
        private void OnDateTimeValueChanged(object sender, EventArgs e)
        {
            if (_searchFlightInfo == null)
            {
                return;
            }

            _searchFlightInfo.PropertyChanged -= OnSearchFlightInfoPropertyChanged;
            _searchFlightInfo.AfterChanged -= OnSearchFlightInfoAfterChanged;

            _searchFlightInfo.FlightDate = _flightDateTimePicker.Value;

            _searchFlightInfo.PropertyChanged += OnSearchFlightInfoPropertyChanged;
            _searchFlightInfo.AfterChanged += OnSearchFlightInfoAfterChanged;
        }

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            if (_searchFlightInfo == null)
            {
                return;
            }

            _searchFlightInfo.PropertyChanged -= OnSearchFlightInfoPropertyChanged;
            _searchFlightInfo.AfterChanged -= OnSearchFlightInfoAfterChanged;

            // The edited text comes from the sender; which property it belongs to comes from the
            // key stored in the sender's Tag.
            string value = (sender as TextBox).Text, lvalue = (sender as TextBox).Tag as string;

            switch (lvalue)
            {
                case "Number":
                    _searchFlightInfo.Number = value;
                    break;
                case "DepartureAirport":
                    _searchFlightInfo.DepartureAirport = value;
                    break;
                case "ArrivialAirport":
                    _searchFlightInfo.ArrivialAirport = value;
                    break;
                case "RegNumber":
                    _searchFlightInfo.RegNumber = value;
                    break;
                case "AircraftType":
                    // Matching ignores case and takes the first type whose text equals the input.
                    // Until the text spells out a full type name, for example while typing, the
                    // stored type is null.
                    AircraftType aircraftType = AircraftType.Types.Find(t => string.Compare(t.ToString(), value, true) == 0);
                    _searchFlightInfo.AircraftType = aircraftType == null ? null : aircraftType.Code;
                    break;
                case "PointIn":
                    // Searches the live point list under the same lock as the constructor's
                    // snapshot. A failed match stores null rather than keeping the previous point.
                    lock (Manager.Map.Points)
                    {
                        MapPoint pointIn = Manager.Map.Points.Find(p => string.Compare(p.ToString(), value, true) == 0);
                        _searchFlightInfo.PointIn = pointIn == null ? null : pointIn.Code;
                    }
                    break;
                case "PointOut":
                    lock (Manager.Map.Points)
                    {
                        MapPoint pointOut = Manager.Map.Points.Find(p => string.Compare(p.ToString(), value, true) == 0);
                        _searchFlightInfo.PointOut = pointOut == null ? null : pointOut.Code;
                    }
                    break;
                // Inputs whose key has no case here, such as the date picker, change nothing.
                default:
                    break;
            }

            // Handlers are reattached only after the property write, so the object's own
            // notifications from that write are not seen here.
            _searchFlightInfo.PropertyChanged += OnSearchFlightInfoPropertyChanged;
            _searchFlightInfo.AfterChanged += OnSearchFlightInfoAfterChanged;
        }

        /// <summary>
        /// Any bulk change to the object redraws all inputs from it.
        /// </summary>
        private void OnSearchFlightInfoAfterChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// A single property change also redraws every input, not just the one affected.
        /// </summary>
        private void OnSearchFlightInfoPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateView();
        }

        #endregion --- Обновление ---

        #endregion === Методы ===
    }
}
