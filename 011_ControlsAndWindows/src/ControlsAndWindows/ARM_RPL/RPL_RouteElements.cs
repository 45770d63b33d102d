using System;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows.ARM_RPL
{
    /// <summary>
    /// Представляет объект, выполняющий настройку и привязку к заданному контролу
    /// компонента ввода "Эшелон".
    /// </summary>
    public class RPL_RouteHeightInputHelper
    {
        #region События

        /// <summary>
        /// Представляет собой тип делегата,
        /// отслеживающего событие изменения параметра "Эшелон" маршрута.
        /// </summary>
        /// <param name="Sender">Объект, рожденнный событие.</param>
        /// <param name="HeightChangeParams">Параметры события.</param>
        public delegate void EventHandler_HeightChange(object Sender, EventArgs HeightChangeParams);

        /// <summary>
        /// Собятие, генерируемое при изменении значения эшелона.
        /// </summary>
        public event EventHandler_HeightChange Event_HeightChange;

        /// <summary>
        /// Генерация события Event_HeightChange.
        /// </summary>
        protected void RiseEvent_HeightChange()
        {
            // If nobody is subscribed, nothing is raised. A new, empty EventArgs is passed each
            // time.
            if (Event_HeightChange !=null)
            {
                EventArgs Params = new EventArgs();

                Event_HeightChange(this, Params);
            }
        }

        /// <summary>
        /// Представляет собой тип делегата,
        /// отслеживающего событие изменения метки высоты.
        /// </summary>
        /// <param name="Sender">Объект, рожденнный событие.</param>
        /// <param name="LabelChangedParams">Параметры события.</param>
        public delegate void EventHandler_LabelChanged(object Sender, EventArgs LabelChangedParams);

        /// <summary>
        /// Событие, генерируемое при изменении значения метки высоты.
        /// </summary>
        public event EventHandler_LabelChanged Event_LabelChanged;

        /// <summary>
        /// Генерация события Event_EventLabelChanged.
        /// </summary>
        protected void RiseEvent_EventLabelChanged()
        {
            if (Event_LabelChanged != null)
            {
                EventArgs Params = new EventArgs();

                Event_LabelChanged(this, Params);
            }
        }

        #endregion

        #region Построение

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="cbxHeightLabel">Комбобокс эшелона.</param>
        /// <param name="txtHeightValue">Текстовое поле ввода эшелона.</param>
        public RPL_RouteHeightInputHelper(ComboBox cbxHeightLabel, TextBox txtHeightValue)
        {
            // The mark is created before any event is attached, so the handlers never see a null
            // _HeightMark.
            _HeightMark = new RPL_RouteHeight();

            // Until a caller sets HeightLabel, FLPressureP is the label in effect. The combo box
            // stays empty until InitializeGUI and RefreshGUI have both run.
            _HeightMark.Label = ERPLRoute_HeighLabels.S;

            _cbxHeightLabel = cbxHeightLabel;
            _txtHeightValue = txtHeightValue;

            // Both handlers stay attached for the life of this helper. The controls keep a
            // reference to it through these delegates.
            _cbxHeightLabel.SelectedIndexChanged += new EventHandler(OnEvent_HeightLabelChange);
            // The value is committed only when the text box loses focus, not on each keystroke.
            // Event_HeightChange therefore fires once per edit.
            _txtHeightValue.Leave += new EventHandler(OnEvent_HeightValueChanged);
        }

        #endregion

        #region Параметры

        /// <summary>
        /// Язык отображения параметра контрола.
        /// </summary>
        public ELanguage Language
        {
            get 
            { 
                return _HeightMark.Language; 
            }
            
            set
            {
                Boolean IsChanged = false;

                // Language is compared before it is assigned, so the list is rebuilt only when the
                // language actually changes. Setting the same language again costs nothing.
                if (_HeightMark.Language != value)
                    IsChanged = true;


                _HeightMark.Language = value;

                if (IsChanged == true)
                {
                    // InitializeGUI must run before RefreshGUI. RefreshGUI looks up the index
                    // among the items, and those items are only created here.
                    InitializeGUI();
                    RefreshGUI();
                }
            }
        }

        /// <summary>
        /// Метка эшелона.
        /// </summary>
        public ERPLRoute_HeighLabels HeightLabel
        {
            get 
            {
                return _HeightMark.Label; 

            }
            set 
            { 
                _HeightMark.Label = value;
                // RefreshGUI runs on every assignment, even when the value is unchanged, and it
                // does not raise Event_LabelChanged.
                RefreshGUI();
            }
        }

        /// <summary>
        /// Метка эшелона в строчном варианте.
        /// </summary>
        public String HeightLabelAsStr
        {
            get
            {
                return _HeightMark.LabelAsStr;
            }
        }

        /// <summary>
        /// Значение эшелона.
        /// </summary>
        public String HeightValue
        {
            get {
                return _HeightMark.HeightValue;
            }
            set 
            {
                _HeightMark.HeightValue = value;
                // Setting the value from code updates the text box but does not raise
                // Event_HeightChange. Only the Leave handler raises it.
                RefreshGUI();
            }
        }

        /// <summary>
        /// Значение эшелона, переведенное в число.
        /// </summary>
        public Int32 HeighValueAsInt
        {
            get
            {
                return _HeightMark.HeighValueAsInt;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Преобразует эшелон в строку и возвращает её.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
 	        // The label and value are joined with no separator. For example, a label string "F"
 	        // and a value "350" give "F350".
 	        return HeightLabelAsStr + HeightValue;
        }

        #endregion

        #region Вспомогательные поля и методы

        /// <summary>
        /// Выпадающий список, представляющий метку эшелона
        /// </summary>
        private ComboBox _cbxHeightLabel;
        /// <summary>
        /// Текстовое поле, в котором отображается значение эшелона
        /// </summary>
        private TextBox  _txtHeightValue;

        /// <summary>
        /// Отображаемый эшелон.
        /// </summary>
        protected RPL_RouteHeight _HeightMark = null;

        /// <summary>
        /// Инициализация тадейбелаSelectItem (наполнения метками высоты выпадающего списка).
        /// </summary>
        public void InitializeGUI()
        {
            // Clearing the list drops any selection. RefreshGUI puts it back from
            // _HeightMark.Label.
            _cbxHeightLabel.Items.Clear();
            // The order of items here fixes the indexes that FindLabelIndex returns.
            _cbxHeightLabel.Items.Add(
                    new RPL_RouteHeightLabelComboItem(_HeightMark, ERPLRoute_HeighLabels.S, "      (десятки метров по давлению 760 мм рт.ст.)"));

            _cbxHeightLabel.Items.Add(
                    new RPL_RouteHeightLabelComboItem(_HeightMark, ERPLRoute_HeighLabels.M, "      (десятки метров от уровня моря (QNH))"));

            _cbxHeightLabel.Items.Add(
                    new RPL_RouteHeightLabelComboItem(_HeightMark, ERPLRoute_HeighLabels.A, "      (сотни футов над уровнем моря (QNH))"));

            _cbxHeightLabel.Items.Add(
                    new RPL_RouteHeightLabelComboItem(_HeightMark, ERPLRoute_HeighLabels.F, "      (сотни футов по давлению 760 мм рт.ст.)"));

            _cbxHeightLabel.Items.Add(
                    new RPL_RouteHeightLabelComboItem(_HeightMark, ERPLRoute_HeighLabels.VFR, "  (для полетов по правилам визуального полета ниже нижнего эшелона)"));
        }

        /// <summary>
        /// Обновление положения вложенных контролов.
        /// </summary>
        protected void RefreshGUI()
        {
            _cbxHeightLabel.SuspendLayout();

            // The handler is detached while the selection is set from code, so setting
            // SelectedIndex or SelectedItem here does not run OnEvent_HeightLabelChange. Without
            // this, a refresh would write the label back into _HeightMark and raise
            // Event_LabelChanged as if the dispatcher had picked it.
            _cbxHeightLabel.SelectedIndexChanged -= new EventHandler(OnEvent_HeightLabelChange);

            // FLUKN has no item in the list, so the selection is cleared instead of searched for.
            if (_HeightMark.Label == ERPLRoute_HeighLabels.Undef)
            {
                _cbxHeightLabel.SelectedItem = null;
            }
            else
            {
                // FindLabelIndex returns -1 when the label is not among the items, for example
                // before InitializeGUI has filled the list. Setting SelectedIndex to -1 leaves the
                // combo box with no selection.
                _cbxHeightLabel.SelectedIndex = FindLabelIndex(_HeightMark.Label);
            }

            _cbxHeightLabel.ResumeLayout();
            // The text box is updated after the combo box, so it always shows the value as
            // _HeightMark holds it after the label is applied.
            _txtHeightValue.Text = _HeightMark.HeightValue;

            // The handler is re-attached only after both controls are updated, so every detach in
            // this method is matched by exactly one attach and the handler is never subscribed
            // twice.
            _cbxHeightLabel.SelectedIndexChanged += new EventHandler(OnEvent_HeightLabelChange);
        }

        /// <summary>
        /// Поиск индекса выпадающего списка по его значению.
        /// </summary>
        /// <param name="eHeightLabel"></param>
        /// <returns></returns>
        protected Int32 FindLabelIndex(ERPLRoute_HeighLabels eHeightLabel)
        {
            // This is a linear search over the items. The first item with a matching label wins,
            // and any item that is not an RPL_RouteHeightLabelComboItem is skipped.
            for (int i = 0; i < _cbxHeightLabel.Items.Count; i++)
            {
                RPL_RouteHeightLabelComboItem comboItem = _cbxHeightLabel.Items[i] as RPL_RouteHeightLabelComboItem;

                if (comboItem != null && comboItem.HeightLabel == eHeightLabel)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Изменение значения выпадающего списка с эшелонами.
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        protected void OnEvent_HeightLabelChange(Object Sender, EventArgs e)
        {
            // A null selection comes from RefreshGUI clearing it for FLUKN, or from an empty list.
            // In both cases the mark keeps its current label.
            if(_cbxHeightLabel.SelectedItem == null)
                return;

            RPL_RouteHeightLabelComboItem comboItem = _cbxHeightLabel.SelectedItem as RPL_RouteHeightLabelComboItem;

            if(comboItem == null)
                return;

            _HeightMark.Label = comboItem.HeightLabel;
            // After the label changes, the value is shown again as _HeightMark now gives it.
            _txtHeightValue.Text = _HeightMark.HeightValue;

            RiseEvent_EventLabelChanged();
        }

        /// <summary>
        /// Изменение значения в текстовом поле значения эшелона.
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        protected void OnEvent_HeightValueChanged(Object Sender, EventArgs e)
        {
            // The text is passed through _HeightMark and then read back, so the box shows the
            // value in the form the mark stores it.
            _HeightMark.HeightValue = _txtHeightValue.Text;
            _txtHeightValue.Text = _HeightMark.HeightValue;

            // This event is raised on every Leave, even when the text did not change.
            RiseEvent_HeightChange();
        }

        #endregion
    }

    /// <summary>
    /// Представляет собой позицию выпадающего списка, представляющего метку высоты,
    /// и хранит её наименование.
    /// </summary>
    public class RPL_RouteHeightLabelComboItem
    {
        /// <summary>
        /// Метка высоты.
        /// </summary>
        protected ERPLRoute_HeighLabels _HeightLabel;

        /// <summary>
        /// Примечание к высоте.
        /// </summary>
        protected String _Comment;

        /// <summary>
        /// Объект - шаблон высоты.
        /// </summary>
        protected RPL_RouteHeight _HeightTemplate;

        /// <summary>
        /// Возвращает метку высоты.
        /// </summary>
        public ERPLRoute_HeighLabels HeightLabel
        {
            get
            {
                return _HeightLabel;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="HeightTemplate"></param>
        /// <param name="HeightLabel">Метка высоты</param>
        /// <param name="Comment">Примечаение.</param>
        public RPL_RouteHeightLabelComboItem(RPL_RouteHeight HeightTemplate, ERPLRoute_HeighLabels HeightLabel, String Comment)
        {
            _HeightTemplate = HeightTemplate;

            _HeightLabel = HeightLabel;
            _Comment = Comment;
        }

        /// <summary>
        /// Возвращает строчное представление элемента.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The template is the helper's own _HeightMark, shared by every item. A separate mark
            // in the template's Language is used for drawing, so the shared mark's Label is left as is.
            RPL_RouteHeight labelMark = new RPL_RouteHeight();
            labelMark.Language = _HeightTemplate.Language;
            labelMark.Label = _HeightLabel;

	        // The visible text is the label string, in the template's current Language, followed
	        // by the fixed comment.
	        return  labelMark.LabelAsStr + _Comment;
        }

        /// <summary>
        /// Тестирует объект на равенство.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // This first check catches the same instance before any type test is made.
            if (base.Equals(obj) == true)
                return true;

            RPL_RouteHeightLabelComboItem d = obj as RPL_RouteHeightLabelComboItem;
            if (Object.ReferenceEquals(d, null) == true)
                return false;

            // Two items count as equal when they carry the same height label, even if their
            // comments or templates differ. The combo box relies on Equals, for example in
            // IndexOf.
            return d._HeightLabel == this._HeightLabel;
        }

        /// <summary>
        /// Возвращает хешкод объекта.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash code comes from the object reference, not from the label.
            return base.GetHashCode();
        }

    }

    /// <summary>
    /// Представляет объект, выполняющий настройку и привязку к заданному контролу
    /// компонента ввода "Скорость".
    /// </summary>
    public class RPL_RouteSpeedInputHelper
    {
        #region События

        public delegate void EventHandler_SpeedChange(object Sender, EventArgs SpeedChangeParams);

        public event EventHandler_SpeedChange Event_SpeedChange;

        protected void RiseEvent_SpeedChange()
        {
            if (Event_SpeedChange != null)
            {
                EventArgs Params = new EventArgs();

                Event_SpeedChange(this, Params);
            }
        }

        public delegate void EventHandler_LabelChanged(object Sender, EventArgs LabelChangedParams);

        public event EventHandler_LabelChanged Event_LabelChanged;

        protected void RiseEvent_EventLabelChanged()
        {
            if (Event_LabelChanged != null)
            {
                EventArgs Params = new EventArgs();

                Event_LabelChanged(this, Params);
            }
        }

        #endregion

        #region Построение

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="cbxSpeedLabel">Комбобокс скорости.</param>
        /// <param name="txtSpeedValue">Текстовое поле ввода скорости.</param>
        public RPL_RouteSpeedInputHelper(ComboBox cbxSpeedLabel, TextBox txtSpeedValue)
        {
            _SpeedMark = new RPL_RouteSpeed();

            // Until a caller sets SpeedLabel, KilometersPerHourK is the label in effect.
            _SpeedMark.Label = ERPLRoute_SpeedLabels.K;

            _cbxSpeedLabel = cbxSpeedLabel;
            _txtSpeedValue = txtSpeedValue;

            _cbxSpeedLabel.SelectedIndexChanged += new EventHandler(OnEvent_SpeedLabelChange);
            // The speed value is committed only when the text box loses focus.
            _txtSpeedValue.Leave += new EventHandler(OnEvent_SpeedValueChanged);
        }
        #endregion

        #region Параметры

        public ELanguage Language
        {
            get { return _SpeedMark.Language; }

            set
            {
                Boolean IsChanged = false;

                if (_SpeedMark.Language != value)
                    IsChanged = true;


                _SpeedMark.Language = value;

                if (IsChanged == true)
                {
                    // The items must exist before RefreshGUI searches them for the current label.
                    InitializeGUI();
                    RefreshGUI();
                }
            }
        }

        /// <summary>
        /// Метка эшелона.
        /// </summary>
        public ERPLRoute_SpeedLabels SpeedLabel
        {
            get
            {
                return _SpeedMark.Label;

            }
            set
            {
                _SpeedMark.Label = value;
                RefreshGUI();
            }
        }

        /// <summary>
        /// Метка эшелона в строчном варианте.
        /// </summary>
        public String SpeedLabelAsStr
        {
            get
            {
                return _SpeedMark.LabelAsStr;
            }
        }

        /// <summary>
        /// Значение эшелона.
        /// </summary>
        public String SpeedValue
        {
            get
            {
                return _SpeedMark.SpeedValue;
            }
            set
            {
                _SpeedMark.SpeedValue = value;
                RefreshGUI();
            }
        }

        /// <summary>
        /// Значение эшелона, переведенное в число.
        /// </summary>
        public Int32 SpeedValueAsInt
        {
            get
            {
                return _SpeedMark.SpeedValueAsInt;
            }
        }

        #endregion

        #region Вспомогательные методы и поля

        private ComboBox _cbxSpeedLabel;
        private TextBox _txtSpeedValue;

        protected RPL_RouteSpeed _SpeedMark = null;
        
        /// <summary>
        /// Инициализация тадейбела SelectItem (наполнения метками скоростей выпадающего списка).
        /// </summary>
        public void InitializeGUI()
        {
            _cbxSpeedLabel.Items.Clear();

            // The order of items here fixes the indexes that FindSpeedIndex returns.
            _cbxSpeedLabel.Items.Add(
                    new RPL_RouteSpeedLabelComboItem(_SpeedMark, ERPLRoute_SpeedLabels.K, "  (км/ч)"));

            _cbxSpeedLabel.Items.Add(
                    new RPL_RouteSpeedLabelComboItem(_SpeedMark, ERPLRoute_SpeedLabels.M, "  (число Маха)"));

            _cbxSpeedLabel.Items.Add(
                    new RPL_RouteSpeedLabelComboItem(_SpeedMark, ERPLRoute_SpeedLabels.N, "  (узлы)"));
        }

        public override String ToString()
        {
            // The label and value are joined with no separator between them.
            return SpeedLabelAsStr + SpeedValue;
        }

        /// <summary>
        /// Обновление положения вложенных контролов.
        /// </summary>
        protected void RefreshGUI()
        {
            _cbxSpeedLabel.SuspendLayout();

            // The handler is detached while the selection is set from code, so a refresh does not
            // rewrite _SpeedMark.Label or raise Event_LabelChanged.
            _cbxSpeedLabel.SelectedIndexChanged -= new EventHandler(OnEvent_SpeedLabelChange);

            // SpeedNAvailable has no item in the list, so the selection is cleared.
            if (_SpeedMark.Label == ERPLRoute_SpeedLabels.Undef)
            {
                _cbxSpeedLabel.SelectedItem = null;
            }
            else
            {
                // This is -1 when the label is missing, which leaves the combo box with no
                // selection.
                _cbxSpeedLabel.SelectedIndex = FindSpeedIndex(_SpeedMark.Label);
            }

            _cbxSpeedLabel.ResumeLayout();
            _txtSpeedValue.Text = _SpeedMark.SpeedValue;

            // The handler is re-attached once per refresh, matching the single detach above.
            _cbxSpeedLabel.SelectedIndexChanged += new EventHandler(OnEvent_SpeedLabelChange);
        }

        /// <summary>
        /// Поиск индекса выпадающего списка по его значению.
        /// </summary>
        /// <param name="eSpeedLabel"></param>
        /// <returns></returns>
        protected Int32 FindSpeedIndex(ERPLRoute_SpeedLabels eSpeedLabel)
        {
            for (int i = 0; i < _cbxSpeedLabel.Items.Count; i++)
            {
                RPL_RouteSpeedLabelComboItem comboItem = _cbxSpeedLabel.Items[i] as RPL_RouteSpeedLabelComboItem;

                if (comboItem != null && comboItem.SpeedLabel == eSpeedLabel)
                {
                    return i;
                }
            }

            return -1;
        }

        protected void OnEvent_SpeedLabelChange(Object Sender, EventArgs e)
        {
            // A null selection, for example after SpeedNAvailable cleared it, leaves the mark
            // unchanged.
            if (_cbxSpeedLabel.SelectedItem == null)
                return;

            RPL_RouteSpeedLabelComboItem comboItem = _cbxSpeedLabel.SelectedItem as RPL_RouteSpeedLabelComboItem;

            if (comboItem == null)
                return;

            _SpeedMark.Label = comboItem.SpeedLabel;
            _txtSpeedValue.Text = _SpeedMark.SpeedValue;

            RiseEvent_EventLabelChanged();
        }

        protected void OnEvent_SpeedValueChanged(Object Sender, EventArgs e)
        {
            // The text is passed through _SpeedMark and read back, so the box shows the value in
            // the form the mark stores it.
            _SpeedMark.SpeedValue = _txtSpeedValue.Text;
            _txtSpeedValue.Text = _SpeedMark.SpeedValue;

            RiseEvent_SpeedChange();
        }

        #endregion
    }

    /// <summary>
    /// Представляет собой позицию выпадающего списка, представляющего метку скорости,
    /// и хранит её наименование.
    /// </summary>
    public class RPL_RouteSpeedLabelComboItem
    {
        /// <summary>
        /// Метка высоты.
        /// </summary>
        protected ERPLRoute_SpeedLabels _SpeedLabel;

        /// <summary>
        /// Примечание к высоте.
        /// </summary>
        protected String _Comment;

        /// <summary>
        /// Шаблон отображения скорости.
        /// </summary>
        protected RPL_RouteSpeed _SpeedTemplate;

        /// <summary>
        /// Метка высоты.
        /// </summary>
        public ERPLRoute_SpeedLabels SpeedLabel
        {
            get
            {
                return _SpeedLabel;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="SpeedTemplate"></param>
        /// <param name="SpeedLabel">Метка высоты</param>
        /// <param name="Comment">Комментарий.</param>
        public RPL_RouteSpeedLabelComboItem(RPL_RouteSpeed SpeedTemplate, ERPLRoute_SpeedLabels SpeedLabel, String Comment)
        {
            _SpeedTemplate = SpeedTemplate;

            _SpeedLabel = SpeedLabel;
            _Comment = Comment;
        }

        /// <summary>
        /// Представление объекта, как строки.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The template is the helper's shared _SpeedMark. A separate mark in the template's
            // Language is used for drawing, so the shared mark's Label is left as is.
            RPL_RouteSpeed labelMark = new RPL_RouteSpeed();
            labelMark.Language = _SpeedTemplate.Language;
            labelMark.Label = _SpeedLabel;

            return labelMark.LabelAsStr + _Comment;
        }

        /// <summary>
        /// Тестирует объект на равенство.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) == true)
                return true;

            RPL_RouteSpeedLabelComboItem d = obj as RPL_RouteSpeedLabelComboItem;

            if (Object.ReferenceEquals(d, null) == true)
                return false;

            // Items are equal when their speed labels match, whatever their comments are.
            return d._SpeedLabel == this._SpeedLabel;
        }

        /// <summary>
        /// Возвращает хешкод объекта.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash code comes from the object reference, not from the label.
            return base.GetHashCode();
        }
    }
}
