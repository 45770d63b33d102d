using System;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Обработка отображения информации об оборудовании
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class DisplayEquipmentInfoHandler
    {
        /// <summary>
        /// Оборудование
        /// </summary>
        protected BaseCommonLibrary.IEquipmentStateControl _equipment;

        /// <summary>
        /// Информация об оборудовании
        /// </summary>
        protected BaseCommonLibrary.EquipmentInfo _equipmentInfo;

        /// <summary>
        /// ToolStripLabel для отображения наименования оборудовании
        /// </summary>
        protected ToolStripLabel _captionTSL;

        /// <summary>
        /// ToolStripLabel для отображения состояния оборудовании
        /// </summary>
        protected ToolStripLabel _stateTSL;

        /// <summary>
        /// ToolStripLabel для отображения активности оборудовании
        /// </summary>
        protected ToolStripLabel _activityTSL;

        /// <summary>
        /// Создает новый экземпляр класса
        /// </summary>
        public DisplayEquipmentInfoHandler()
            : base()
        { }

        #region Коммуникация
        /// <summary>
        /// Описывает класс, предоставляющий информацию об активности связи
        /// </summary>
        public virtual BaseCommonLibrary.IEquipmentStateControl Equipment
        {
            get
            {
                return _equipment;
            }
            set
            {
                // The handler is detached from the old equipment first, so that a replaced
                // equipment object can no longer change this display.
                if (!ReferenceEquals(null, _equipment))
                    _equipment.EquipmentStateChanged -= OnEquipmentStateChanged;

                _equipment = value;

                // The state is copied only when both objects are present; setting them in either
                // order gives the same result.
                if (!ReferenceEquals(null, _equipment) && !ReferenceEquals(null, _equipmentInfo))
                {
                    _equipmentInfo.State = _equipment.EquipmentState;
                    Update();
                }

                if (!ReferenceEquals(null, _equipment))
                    _equipment.EquipmentStateChanged += OnEquipmentStateChanged;
            }
        }

        /// <summary>
        /// Информация об оборудовании
        /// </summary>
        public BaseCommonLibrary.EquipmentInfo EquipmentInfo
        {
            get
            {
                return _equipmentInfo;
            }

            set
            {
                // Both events are detached from the old info object so that it no longer triggers
                // Update here.
                if (!ReferenceEquals(null, _equipmentInfo))
                {
                    _equipmentInfo.PropertyChanged -= OnEquipmentInfoPropertyChanged;
                    _equipmentInfo.AfterChanged -= OnEquipmentInfoAfterChanged;
                }

                _equipmentInfo = value;

                if (!ReferenceEquals(null, _equipment) && !ReferenceEquals(null, _equipmentInfo))
                {
                    _equipmentInfo.State = _equipment.EquipmentState;
                    Update();
                }

                if (!ReferenceEquals(null, _equipmentInfo))
                {
                    _equipmentInfo.PropertyChanged += OnEquipmentInfoPropertyChanged;
                    _equipmentInfo.AfterChanged += OnEquipmentInfoAfterChanged;
                }

                // Update is called unconditionally, so assigning null leaves the labels showing
                // their last content, because Update returns early when there is no info.
                Update();
            }
        }
        #endregion

        #region Отображая информация об оборудовании
        /// <summary>
        /// ToolStripLabel для отображения наименования оборудовании
        /// </summary>
        public ToolStripLabel CaptionTSL
        {
            get
            {
                return _captionTSL;
            }
            set
            {
                _captionTSL = value;
                Update();
            }
        }

        /// <summary>
        /// ToolStripLabel для отображения состояния оборудовании
        /// </summary>
        public ToolStripLabel StateTSL
        {
            get
            {
                return _stateTSL;
            }
            set
            {
                _stateTSL = value;
                Update();
            }
        }

        /// <summary>
        /// ToolStripLabel для отображения активности оборудовании
        /// </summary>
        public ToolStripLabel ActivityTSL
        {
            get
            {
                return _activityTSL;
            }
            set
            {
                _activityTSL = value;
                Update();
            }
        }
        #endregion

        /// <summary>
        /// Текстовое представление данных объекта
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (ReferenceEquals(null, _equipmentInfo))
                return base.ToString();

            return _equipmentInfo.ToString();
        }

        /// <summary>
        /// Обработка события изменения состояния активности коммуникации
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные о событии</param>
        private void OnEquipmentStateChanged(object sender, BaseCommonLibrary.EquipmentStateEventArgs e)
        {
            // A state change that arrives while EquipmentInfo is not set is ignored; the state is
            // copied when the info object is assigned.
            if (ReferenceEquals(null, _equipmentInfo))
                return;

            _equipmentInfo.State = e.State;
            Update();
        }

        /// <summary>
        /// Обработка события изменения свойств информации об оборудовании
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные о событии</param>
        private void OnEquipmentInfoPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Обработка события окончания изменения свойств информации об оборудовании
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">данные о событии</param>
        private void OnEquipmentInfoAfterChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Обновляет вывод информации на форме
        /// </summary>
        private void Update()
        {
            // Labels that are not yet assigned are skipped individually, so they can be connected
            // in any order.
            if (ReferenceEquals(null, _equipmentInfo))
                return;

            if (!ReferenceEquals(null, _captionTSL))
                CustomizeToolStripLabel(_captionTSL, false, _equipmentInfo.Caption, null);

            // An error takes priority over a warning; the state label shows an image, and the
            // wording is placed in its tooltip.
            if (!ReferenceEquals(null, _stateTSL))
                CustomizeToolStripLabel(_stateTSL, true,
                    _equipmentInfo.IsError ? "Нет соединения" : (_equipmentInfo.IsWarning ? "Ошибка" : "Подключен"),
                    _equipmentInfo.IsError ? ZENDALOR.Resources.AllImages["LedRed.png"] : (_equipmentInfo.IsWarning ? ZENDALOR.Resources.AllImages["LedYellow.png"] : ZENDALOR.Resources.AllImages["LedGreen.png"]));

            if (!ReferenceEquals(null, _activityTSL))
                CustomizeToolStripLabel(_activityTSL, true,
                    _equipmentInfo.IsActive ? "Соединение активно" : "Соединение неактивно",
                    _equipmentInfo.IsActive ? ZENDALOR.Resources.AllImages["LedGreen.png"] : ZENDALOR.Resources.AllImages["LedGray.png"]);
        }

        /// <summary>
        /// Модифицирует ToolStripLabel
        /// </summary>
        /// <param name="tsl">модифицируемый ToolStripLabel</param>
        /// <param name="imageOrText">да - отображается Image, нет - отображается Text</param>
        /// <param name="text">текст, который должен быть отображен</param>
        /// <param name="image">иконка, которая должна быть отображена</param>
        private void CustomizeToolStripLabel(ToolStripLabel tsl, bool imageOrText, string text, System.Drawing.Image image)
        {
            // A label that is not yet placed on a toolstrip inside a form has no thread to marshal
            // to, so the update is dropped rather than queued.
            ToolStrip parent = tsl.GetCurrentParent();

            if (ReferenceEquals(null, parent))
                return;

            Form form = parent.FindForm();

            if (ReferenceEquals(null, form))
                return;

            try
            {
                // The change is posted to the form's UI thread because the state events may arrive
                // on other threads; errors such as a disposed form are ignored.
                Common.GuiUtils.BeginInvoke<ToolStripLabel, bool, string, System.Drawing.Image>(form, ExecuteCustomizeToolStripLabel, tsl, imageOrText, text, image, false);
            }
            catch
            { }
        }

        /// <summary>
        /// Модифицирует ToolStripLabel
        /// </summary>
        /// <param name="tsl">модифицируемый ToolStripLabel</param>
        /// <param name="imageOrText">да - отображается Image, нет - отображается Text</param>
        /// <param name="text">текст, который должен быть отображен</param>
        /// <param name="image">иконка, которая должна быть отображена</param>
        private void ExecuteCustomizeToolStripLabel(ToolStripLabel tsl, bool imageOrText, string text, System.Drawing.Image image)
        {
            tsl.DisplayStyle = imageOrText ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            tsl.Image = image;
            tsl.Margin = new Padding(2);

            // White text is set for every style except LinuxVisualStyle.
            if (!(ZENDALOR.VisualStyle.Current is LinuxVisualStyle))
                tsl.ForeColor = System.Drawing.Color.White;

            // The text is written only when it differs, which avoids a needless relayout on every
            // repeated update.
            if (!imageOrText && tsl.Text != text)
                tsl.Text = text;

            if (imageOrText && tsl.ToolTipText != text)
                tsl.ToolTipText = text;
        }
    }
}
