using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32;
using System.ComponentModel;

using ZENDALOR;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace ControlsAndWindows
{
    /// <summary>
    /// Прослойка между формой и PropertyGrid, присоединенной к базе. Если грид не прицеплен к базе ему можно указать компоненты на закрывающие форму кнопки
    /// </summary>
    public partial class PropertyGridCover : ToolWindow
    {
        bool _showOkCancelButtons;

        /// <summary>
        /// Объект PropertyGrid
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertyGrid PropertyGrid
        {
            get { return _propertyGrid; }
        }

        /// <summary>
        /// Сообщение, появляющееся под панелью команд\верхней панелью, проверяет в том числе и наличие сообщения, которое "накинула" база
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Message
        {
            get { return _messageLabel.Text; }
            set { ShowMessage(value); }
        }

        /// <summary>
        /// Показывать ли кнопки Ok\Cancel
        /// </summary>
        public bool ShowOkCancelButtons
        {
            get { return _showOkCancelButtons; }
            set
            {
                // Only remembers the flag; the buttons row is hidden and shown here, and the
                // buttons close a form only when _form is set.
                _showOkCancelButtons = value;

                _buttonsTLP.Visible = _showOkCancelButtons;
            }
        }

        //конструктор
        /// <summary>
        /// Конструктор
        /// </summary>
        public PropertyGridCover()
        {
            InitializeComponent();

            // Designer instances stop here, so the grid settings, the hidden message panel and
            // every handler below are wired only at run time.
            if (DesignMode) return;

            ResizeRedraw = false;

            _propertyGrid.ToolbarVisible = false;
            _propertyGrid.PropertySort = PropertySort.NoSort;

            //спрячем по умолчанию кнопки
            ShowOkCancelButtons = false;

            //скроем панель с сообщением
            HideMessage();

            //событие для применения визуальных настроек
            Load += new EventHandler((s, e) => VisualStyle.Apply(this));

            //события на кнопки. Показывают что диалоговое окно закрылось
            _okButton.Click += new EventHandler((s, e) =>
            {
                // With no host form the OK and Cancel buttons do nothing.
                if (_form == null) return;

                _form.DialogResult = DialogResult.OK;
                _form.Close();
            });
            _cancelButton.Click += new EventHandler((s, e) =>
            {
                if (_form == null) return;

                _form.DialogResult = DialogResult.Cancel;
                _form.Close();
            });
            //и кнопку для закрытия панели
            _closeMessageButton.Click += new EventHandler((s, e) => _splitContainer.Panel1Collapsed = true);

            // событие
            _propertyGrid.PropertyValueChanged += OnPropertyGridPropertyValueChanged;
        }

        //обработчик события - изменения значения поля
        private void OnPropertyGridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            //если объекты не выбирались
            if (_propertyGrid.SelectedObjects.Length == 0) return;

            // ChangedItem can lack a descriptor, for example for a grid category, so the attribute
            // lookup is guarded against null.
            var refreshPropertiesAttribute = e.ChangedItem.PropertyDescriptor == null ? null : 
                e.ChangedItem.PropertyDescriptor.Attributes[typeof(RefreshPropertiesAttribute)];

            // это патч для линукса, который залагивает при изменении свойств объекта с перерасчетом значений всех свойств,  
            // но не обновляет грид, при этом при несвернутой группе "Другие свойства" зависает форма, в которой находится контрол PropertyGridCover. 2017!
            // http://social.msdn.microsoft.com/forums/windowsdesktop/en-US/53335ea8-3e1a-40ce-a587-e8e21b1ec9af/propertychanged-seems-to-be-locking-the-ui-thread-under-mono?forum=winformsdesigner
            // очень несистемный патч, но другого способа устранения этой проблемы пока нет

            if (refreshPropertiesAttribute != null && ((RefreshPropertiesAttribute)refreshPropertiesAttribute).RefreshProperties == RefreshProperties.All
                && RunSettings.Linux)
            {
                // Refreshed explicitly only on Linux and only for RefreshProperties.All; on other
                // platforms the grid's own refresh is relied on.
                var propertyGrid = (PropertyGrid)s;

                propertyGrid.Refresh();
            }

            //объект, который поменяли
            var selObject = _propertyGrid.SelectedObjects[0];

            //запись в лог
            Log.Add(string.Format("Диспетчер изменил свойство \"{0}\" объекта \"{1}\" c \"{2}\" на \"{3}\".",
                   e.ChangedItem.Label, selObject, e.OldValue, e.ChangedItem.Value),
                selObject, LogRecordType.Event);

            //выбранный объект требуется поменять что он был изменен локально
            try
            {
                var selObjType = selObject.GetType();
                // Marking is by reflection: only types with a public Boolean LocalChange property
                // are marked, and others leave through the return below.
                PropertyInfo p = selObjType.GetProperty("LocalChange", typeof(Boolean));
                
                if (p == null) return;

                p.SetValue(selObject, true, null);
            }
            catch (Exception ex)
            {
                // A failing setter is only logged, so a broken LocalChange never interrupts
                // editing.
                Log.Add(ex);
            }
        }

        //установить выбранный объект
        /// <summary>
        /// Установка выбранного объекта
        /// </summary>
        /// <param name="selectedObject">Объект</param>
        public void SetSelectedObject(object selectedObject)
        {
            //скрыть сообщение об ошибке
            HideMessage();

            //отвязать событие получения сообщений об ошибках
            ConverterService.ShowErrorMessage -= OnConverterServiceShowErrorMessage;

            _propertyGrid.SelectedObject = selectedObject;

            //если объект был зарегистрирован тоже могут прилетать сообщения об ошибке
            if (selectedObject != null) ConverterService.ShowErrorMessage += OnConverterServiceShowErrorMessage;
        }

        /// <summary>
        /// Установка выбранного объекта
        /// </summary>
        /// <param name="selectedObjects">Объекты</param>
        public void SetSelectedObjects(object[] selectedObjects)
        {
            // Unlike SetSelectedObject, this neither hides the message nor subscribes to error
            // messages, so database errors are not shown for several objects.
            _propertyGrid.SelectedObjects = selectedObjects;
        }

        //показать сообщение
        /// <summary>
        /// Установка сообщения
        /// </summary>
        /// <param name="message">Сообщение</param>
        public void ShowMessage(string message)
        {
            _messageLabel.Text = message;

            //tooltip-ом покажем на случай сообщений с подробностями об ошибке
            _toolTip.SetToolTip(_messageLabel, message);

            _splitContainer.Panel1Collapsed = false;

            // Removing first keeps exactly one handler when ShowMessage is called repeatedly, so
            // the message hides on the next grid item change.
            _propertyGrid.SelectedGridItemChanged -= OnPropertyGridSelectedGridItemChanged;
            _propertyGrid.SelectedGridItemChanged += OnPropertyGridSelectedGridItemChanged;
        }

        /// <summary>
        /// Скрыть сообщение
        /// </summary>
        public void HideMessage()
        {
            // Unhooked so that moving around the grid no longer tries to hide an already hidden
            // panel.
            _propertyGrid.SelectedGridItemChanged -= OnPropertyGridSelectedGridItemChanged;

            _splitContainer.Panel1Collapsed = true;
        }
        
        //обработчик события генерации сообщения об ошибке в базе
        private void OnConverterServiceShowErrorMessage(object sender, ShowErrorMessageEventArgs e)
        {
            // Only errors raised for exactly the selected object, compared by reference, reach the
            // panel; messages about other objects are ignored.
            if (e.Object == null || _propertyGrid.SelectedObject == null || e.Object != _propertyGrid.SelectedObject) return;

            ShowMessage(e.Message);
        }

        //обработчик события клика по грид
        private void OnPropertyGridSelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            HideMessage();
        }

        //переопределение некоторых функций
        /// <summary>
        /// Применение визуального стиля
        /// </summary>
        public override void ApplyVisualStyle()
        {
            base.ApplyVisualStyle();

            _splitContainer.Panel1.BackColor = SystemColors.Control;
            _splitContainer.Panel2.BackColor = SystemColors.Control;
            _messageTLP.BackColor = SystemColors.Control;
        }

        public override bool ItselfDefinesTheVisualStyle
        {
            get
            {
                return true;
            }
        }
    }
}
