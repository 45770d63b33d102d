using System;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;

namespace ControlsAndWindows {
    /// <summary>
    /// Элемент управления - редактор временного диапазона или базовый временной уровень.
    /// </summary>
    public partial class TimeIntervalEditor : ToolWindow {

        /// <summary>
        /// Конструктор, создающий объект.
        /// </summary>
        public TimeIntervalEditor() {
            // Инициализация компонентов.
            InitializeComponent();
            // Components are created first so the list and the range control exist before the
            // lines below use them.
            if (DesignMode)
                return;
            ResizeRedraw = false;
            // Заполнение выпадающего списка.
            _typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeIntervalKind.Daily));
            // Daily is added first, so index 0 is Daily; the Load handler
            // relies on this when no interval is set.
            _typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeIntervalKind.Once));
            _typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeIntervalKind.AlwaysClosed));
            _typeComboBox.Items.Add(EnumHandler.GetEnumDescription(TimeIntervalKind.AlwaysOpened));
            ApplyTimeIntervalKind(TimeIntervalKind.Daily);
            // Инициализировать события.
            InitializeEvents();
        }

        /// <summary>
        /// Инициализировать события.
        /// </summary>
        private void InitializeEvents() {
            // Загрузка.
            Load += (s, e) => {
                VisualStyle.Apply(this);
                // Without an interval, index 0 (Daily) is selected. The selection handler is
                // not attached yet, so nothing is written back.
                if (!ReferenceEquals(null, _timeInterval))
                    UpdateView();
                else
                    _typeComboBox.SelectedIndex = 0;
            };
        }
        #region [.Public.]

        /// <summary>
        /// Редактируемый диапазон.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeInterval TimeInterval {
            get {
                return _timeInterval;
            }
            set {
                // Edits write Kind, Close and Open straight into the assigned object, and the
                // caller sees them there.
                _timeInterval = value;
                UpdateView();
            }
        }
        /// <summary>
        /// Только для чтения.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly {
            get {
                return _readOnly;
            }
            set {
                _readOnly = value;
                _editPeriodCTRC.ReadOnly = _readOnly;
                _typeComboBox.Enabled = !_readOnly;
            }
        }
        #endregion
        #region [.Private.]
        /// <summary>
        /// Редактируемый временной диапазон.
        /// </summary>
        private TimeInterval _timeInterval;

        /// <summary>
        /// Только для чтения.
        /// </summary>
        private bool _readOnly = false;
        #endregion
        #region [.Private helper methods.]
        /// <summary>
        /// Обновить представление.
        /// </summary>
        private void UpdateView() {
            // Handlers are detached so that setting the list and the range control from the model
            // does not write the same values back into _timeInterval.
            _typeComboBox.SelectedIndexChanged -= OnTypeComboBoxSelectedIndexChanged;
            _editPeriodCTRC.Changed -= OnEditPeriodCTRCChanged;
            // Если временной диапазон не определён, то выбираем тип "Период времени суток" и делаем
            // выпадающий список недоступным.
            if (ReferenceEquals(null, _timeInterval)) {
                ApplyTimeIntervalKind(TimeIntervalKind.Daily);
                _typeComboBox.Enabled = false;
                return;
            }
            // Делаем выпадающий список доступным.
            if (!_typeComboBox.Enabled)
                _typeComboBox.Enabled = true;
            // Настраиваем элементы управления согласно типу временного диапазона.
            ApplyTimeIntervalKind(_timeInterval.Kind);
            // Выбираем в выпадающем списке тип временного диапазона.
            SetTypeComboBox();
            // Настраиваем доступность выпадающего списка.
            _typeComboBox.Enabled = !_readOnly;
            // Обновляем значения моментов наступления для переходного периода.
            try {
                // Moments are pushed only for AlwaysClosed and AlwaysOpened. For Daily and Once the
                // range control is disabled and keeps whatever it last showed.
                if (_timeInterval.Kind != TimeIntervalKind.Daily && _timeInterval.Kind != TimeIntervalKind.Once) {
                    _editPeriodCTRC.From = _timeInterval.Close;
                    _editPeriodCTRC.To = _timeInterval.Open;
                }
            } catch (Exception ex) {
                // A failure here is only logged. Execution falls through so the handlers below are
                // still re-attached.
                Log.Add(ex);
            }
            // Re-attach only after the view fully mirrors the model, so later changes come from
            // the user.
            _typeComboBox.SelectedIndexChanged += OnTypeComboBoxSelectedIndexChanged;
            _editPeriodCTRC.Changed += OnEditPeriodCTRCChanged;
        }

        /// <summary>
        /// Выбрать тип временного диапазона в выпадающем списке.
        /// </summary>
        private void SetTypeComboBox() {
            string s = EnumHandler.GetEnumDescription(_timeInterval.Kind);
            for (int i = 0; i < _typeComboBox.Items.Count; i++) {
                // Matching is by description text, case-insensitive. If no item matches, the
                // current selection is left as is.
                if (string.Compare(s, (string)_typeComboBox.Items[i], true) == 0) {
                    if (_typeComboBox.SelectedIndex != i)
                        _typeComboBox.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Применить тип временного диапазона.
        /// </summary>
        /// <param name="type">Тип временного диапазона.</param>
        private void ApplyTimeIntervalKind(TimeIntervalKind type) {
            switch (type) {
                case TimeIntervalKind.Daily:
                case TimeIntervalKind.Once:
                    _editPeriodCTRC.Enabled = false;
                    break;
                case TimeIntervalKind.AlwaysClosed:
                case TimeIntervalKind.AlwaysOpened:
                    _editPeriodCTRC.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Срабатывает при изменении типа временного диапазона.
        /// </summary>
        /// <param name="sender">Объект, посылающий сообщение.</param>
        /// <param name="e">Аргументы.</param>
        private void OnTypeComboBoxSelectedIndexChanged(object sender, EventArgs e) {
            // Определяем его тип из выпадающего списка.
            string s = (string)_typeComboBox.SelectedItem;
            // This works only because the list holds exactly the descriptions added in the
            // constructor. A renamed description must still map back to its kind.
            TimeIntervalKind type = EnumHandler.GetEnumValueByDescription<TimeIntervalKind>(s);
            ApplyTimeIntervalKind(type);
            if (!ReferenceEquals(null, _timeInterval))
                _timeInterval.Kind = type;
        }

        /// <summary>
        /// Срабатывает при изменении момента наступления.
        /// </summary>
        /// <param name="sender">Объект, посылающий сообщение.</param>
        /// <param name="e">Аргументы.</param>
        private void OnEditPeriodCTRCChanged(object sender, EventArgs e) {
            if (ReferenceEquals(null, _timeInterval))
                return;
            // From maps to Close and To maps to Open, mirroring UpdateView. Both places must keep
            // the same mapping.
            _timeInterval.Close = _editPeriodCTRC.From;
            _timeInterval.Open = _editPeriodCTRC.To;
        }
        #endregion
    }
}
