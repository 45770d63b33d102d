using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ZENDALOR;


using ControlsAndWindows.ARM_RPL;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    /// <summary>
    /// Гражданский вариант плана полетов
    /// </summary>
    public partial class FlightTimetableWindowGC : FlightTimetableWindowParent
    {
        #region Константы
        /// <summary>
        /// Единица измерения скорости по умолчанию
        /// </summary>
        public const string DefaultSpeedUnitMark = "км/ч";

        /// <summary>
        /// Обозначение эшелона по умолчанию
        /// </summary>
        public const string DefaultHeightLevelMark = "м 1:10";

        /// <summary>
        /// Format template for a missing mandatory field; {0} receives the field caption, so
        /// callers must pass exactly one argument to string.Format.
        /// </summary>
        public const string ErrMsg_CheckDataInput_FieldIsMandatory = "Поле \"{0}\" обязательно для заполнения";
        public const string ErrMsg_CheckDataInput_DateBeginRPLGreateThenDateEndRPL = "Дата начала полетов по расписанию должна быть меньше даты окончания полетов.";
        public const string ErrMsg_CheckDataInput_IncorrectTimeFormat = "Ошибка записи времени.";
        #endregion

        #region Конструктор
        /// <summary>
        /// Builds the window in a fixed order: designer controls, then input helpers, then list
        /// handlers, then event wiring, and only then the empty flight and the monitoring flag.
        /// </summary>
        public FlightTimetableWindowGC()
        {
            InitializeComponent();
            // In the designer no helpers, list handlers or subscriptions are created, so code
            // reached at design time must not rely on them.
            if (this.DesignMode)
                return;

            _frmChooseRouteFromStatistic = null;
            Header = "План полета";
            ImageKey = "table_link.png";
            _Color_ErrorInputFieldsColor = Color.Red;

            // Обработчики ввода высоты и скорости маршрута
            HeighInpitHelper = new RPL_RouteHeightInputHelper(_cbx_HeightLabel, _txt_HeightValue);
            // The same handler serves both a value change and a unit change, so either edit takes
            // the same path for the route's cruise level.
            HeighInpitHelper.Event_HeightChange += new RPL_RouteHeightInputHelper.EventHandler_HeightChange(OnEvent_RPLHeightChanged);
            HeighInpitHelper.Event_LabelChanged += new RPL_RouteHeightInputHelper.EventHandler_LabelChanged(OnEvent_RPLHeightChanged);

            SpeedInpitHelper = new RPL_RouteSpeedInputHelper(_cbx_SpeedLabel, _txt_SpeedValue);
            // As with height, a speed value change and a speed unit change are routed to one
            // handler.
            SpeedInpitHelper.Event_SpeedChange += new RPL_RouteSpeedInputHelper.EventHandler_SpeedChange(OnEvent_RPLSpeedChanged);
            SpeedInpitHelper.Event_LabelChanged += new RPL_RouteSpeedInputHelper.EventHandler_LabelChanged(OnEvent_RPLSpeedChanged);

            // Список маршрутов
            _lstHandler_Routes = new ListViewHandler("FlightTimetableGCRoutes", true);
            // Every route falls into a single group, so grouping never splits the list.
            _lstHandler_Routes.GetItemGroupMethod = p => "Routes";
            // Rows are drawn by the callback registered for the item's type; an item of any other
            // type has no matching updater here.
            _lstHandler_Routes.UpdateListViewItemMethods.Add(
                new Tuple<Type, UpdateListViewItem>(typeof(RPLRoute), OnUpdateRoutesListViewItem));
            // The handler is attached to its ListView before its columns are defined.
            _lstHandler_Routes.ListView = _lsv_Routes;
            _lstHandler_Routes.Columns = new List<ColumnHeaderInfo>();
            _lstHandler_Routes.Columns.Add(new ColumnHeaderInfo { Name = "Num", Text = "№", DisplayIndex = 0, Width = 40 });
            _lstHandler_Routes.Columns.Add(new ColumnHeaderInfo { Name = "Valid", Text = "Действ.", DisplayIndex = 1, Width = 60 });
            // Column widths are in pixels: 40 + 60 + 30 gives 130 for the route list.
            _lstHandler_Routes.Columns.Add(new ColumnHeaderInfo { Name = "IsMain", Text = "Г/А", DisplayIndex = 2, Width = 30 });
            _lstHandler_Routes.UpdateListViewColumns();
            _lsv_Routes.BorderStyle = BorderStyle.None;

            // Список альтернативных типов ВС
            _lstHandler_AlternateAircrafts = new ListViewHandler("AlternateAircraftTypes", true);
            _lstHandler_AlternateAircrafts.GetItemGroupMethod = p => "AircraftTypes";
            _lstHandler_AlternateAircrafts.UpdateListViewItemMethods.Add(
                new Tuple<Type, UpdateListViewItem>(typeof(AircraftType), OnUpdateAlternateCraftTypesListViewItem));
            _lstHandler_AlternateAircrafts.ListView = _lsv_AlternateAircrafts;
            _lstHandler_AlternateAircrafts.Columns = new List<ColumnHeaderInfo>();
            _lstHandler_AlternateAircrafts.Columns.Add(new ColumnHeaderInfo { Name = "CraftType", Text = "Тип ВС", DisplayIndex = 0, Width = 100 });
            _lstHandler_AlternateAircrafts.UpdateListViewColumns();
            _lsv_AlternateAircrafts.BorderStyle = BorderStyle.None;

            // Список аэродромов технической посадки
            _lstHandler_AirdromsOfTechLanding = new ListViewHandler("AirdromsOfTechLanding", true);
            _lstHandler_AirdromsOfTechLanding.GetItemGroupMethod = p => "AirdromsOfTechLanding";
            _lstHandler_AirdromsOfTechLanding.UpdateListViewItemMethods.Add(
                new Tuple<Type, UpdateListViewItem>(typeof(Airport), OnUpdateAirdromsOfTechLandingListViewItem));
            // Here the columns are defined before the ListView is attached, the reverse of the
            // other two lists; UpdateListViewColumns is still called last in all three.
            _lstHandler_AirdromsOfTechLanding.Columns = new List<ColumnHeaderInfo>();
            _lstHandler_AirdromsOfTechLanding.Columns.Add(new ColumnHeaderInfo { Name = "Code", Text = "Код", DisplayIndex = 0, Width = 20 });
            _lstHandler_AirdromsOfTechLanding.Columns.Add(new ColumnHeaderInfo { Name = "Name", Text = "Название", DisplayIndex = 1, Width = 70 });
            _lstHandler_AirdromsOfTechLanding.ListView = _lsv_AirportsOfTechnicalLanding;
            _lstHandler_AirdromsOfTechLanding.UpdateListViewColumns();
            _lsv_AirportsOfTechnicalLanding.BorderStyle = BorderStyle.None;

            // Subscriptions are made after the helpers and list handlers exist, because the
            // handlers they wire refer to those objects.
            InitializeEventHandlers();

            // Goes through the Flight setter, so the window starts with no plan shown.
            EditingRPLFlight = null;
            // Set last, so that nothing done during construction is reported as a user edit.
            IsMonitorForUserFieldChange = true;
        }
        #endregion

        #region Поля
        /// <summary>
        /// Пользователь изменил одно из полей ввода ППП
        /// </summary>
        public bool IsUserChangeRPLFields;

        /// <summary>
        /// Режим мониторинга пользовательского ввода значений в поля ППП
        /// </summary>
        protected bool IsMonitorForUserFieldChange;

        /// <summary>
        /// Формы выбора уже готового плана полета из статистики по маршруту и типу ВС
        /// </summary>
        protected RPLfrm_ChooseRouteFromStatistic _frmChooseRouteFromStatistic;

        /// <summary>
        /// Режим показа РПП. Определяется состояними GUIState_RPLShow - из которых
        /// наследуются режимы показа и GUIState_RPLEdit - режимы редактирования для
        /// заполнения нового РПП
        /// </summary>
        protected GUIState_RPLShowMode _GUIState_RPLShow= GUIState_RPLShowMode.NonDefine;
        protected GUIState_RPLEditMode _GUIState_RPLEdit = GUIState_RPLEditMode.NonDefine;
        #endregion

        #region Вспомогательные объекты - обработчики, конвертеры и т.п.
        /// <summary>
        /// Обработчик, обрабатывающий ввод и вывод высоты эшелана для маршрута
        /// </summary>
        private RPL_RouteHeightInputHelper HeighInpitHelper;

        /// <summary>
        /// Обработчик, обрабатывающий ввод и вывод скорости для маршрута
        /// </summary>
        private RPL_RouteSpeedInputHelper SpeedInpitHelper;

        //Обработчики списочных представлений для вывода информации по маршрутам,
        // по псевдонимам ВС и по аэродромам тех посадки        
        /// <summary>
        /// Обработчик вывода маршрутов ППП
        /// </summary>
        protected ListViewHandler _lstHandler_Routes;

        /// <summary>
        /// Обработчик вывода перечня основных точек маршрута
        /// </summary>
        protected ListViewHandler _pointsHandler;

        /// <summary>
        /// Обработчик вывода перечня альтернативных ВС
        /// </summary>
        protected ListViewHandler _lstHandler_AlternateAircrafts;

        /// <summary>
        /// Обработчик вывода перечня аэродромов тех.посадки
        /// </summary>
        protected ListViewHandler _lstHandler_AirdromsOfTechLanding;

        /// <summary>
        /// Цвет полей для ввода, поля для которых ввод некорректен.
        /// </summary>
        protected Color _Color_ErrorInputFieldsColor; 
        #endregion

        #region Текущий выводимый рплан

        private RPLRoute _CurrentShowRoute;


        #endregion

        #region Методы инициализации формы ввода плана полетов при создании формы
        /// <summary>
        /// Инициализация типовых обработчиков событий на элементах формы ввода ППП.
        /// Обработчики будут применяться многоразово при подготовке РПП к вводу.
        /// </summary>
        private void InitializeEventHandlers()
        {
            // Событие загрузки формы ввода РПП
            this.Load += new EventHandler(OnLoad);            

            // Выбор элемента списка маршрутов
            _lsv_Routes.SelectedIndexChanged += new EventHandler(OnRouteSelected);

            #region Типовые обработчики на событие изменения значения пользователем поля ввода ППП
            // Признак временного полета
            InitializeEventHandlers_ProcessUserDataInput(_chkbx_IsTemporal);
            // Выбор авиакомпании для заявки
            InitializeEventHandlers_ProcessUserDataInput(_cbx_Company);

            #region Общие данные полета  - условные обозначения
            InitializeEventHandlers_ProcessUserDataInput(_txt_FlightNumber);
            InitializeEventHandlers_ProcessUserDataInput(_dtp_DateFrom);
            InitializeEventHandlers_ProcessUserDataInput(_dtp_DateTo);
            InitializeEventHandlers_ProcessUserDataInput(_txt_WeekDays); 
            #endregion

            // Изменения значений аэропорта вылета, аэропорта назначения
            InitializeEventHandlers_ProcessUserDataInput(_cbx_AirportCode_Destination);
            InitializeEventHandlers_ProcessUserDataInput(_cbx_AirportCode_Departure);

            // Ввод времени вылета и длительности полета
            InitializeEventHandlers_ProcessUserDataInput(_txt_DepartureTime);
            InitializeEventHandlers_ProcessUserDataInput(_txt_FlyTime);

            #region Комментарии и примечания к РПП
            InitializeEventHandlers_ProcessUserDataInput(_txt_RPLComments);
            InitializeEventHandlers_ProcessUserDataInput(_txt_RPLNote); 
            #endregion

            // Контекстное меню над списком маршрутов  
            cmiRoutes_NewRoute.Click += new EventHandler(OncmiRoutes_NewRoute_Click);

            #region Типовой обработчик на событие изменения значения пользователем поля ввода для маршрута
            InitializeEventHandlers_ProcessUserDataInput(_cbx_HeightLabel);
            InitializeEventHandlers_ProcessUserDataInput(_txt_HeightValue);
            InitializeEventHandlers_ProcessUserDataInput(_cbx_SpeedLabel);
            InitializeEventHandlers_ProcessUserDataInput(_txt_SpeedValue);
            InitializeEventHandlers_ProcessUserDataInput(_cbx_GatwayOut);
            InitializeEventHandlers_ProcessUserDataInput(_cbx_GatwayIn);
            InitializeEventHandlers_ProcessUserDataInput(_cbx_PointIn);
            InitializeEventHandlers_ProcessUserDataInput(_cbx_PointOut);
            InitializeEventHandlers_ProcessUserDataInput(_txt_TimeIn);
            InitializeEventHandlers_ProcessUserDataInput(_txt_TimeOut);
            InitializeEventHandlers_ProcessUserDataInput(_txt_EET);
            InitializeEventHandlers_ProcessUserDataInput(_txt_Field15_RouteAsText);
            InitializeEventHandlers_ProcessUserDataInput(_txt_RouteWarning);
            InitializeEventHandlers_ProcessUserDataInput(_txt_RouteComment); 
            #endregion

            // Удаление полей словарей нажатием на крестики
            _pbxDelete_CraftType.Click += new EventHandler(OnClearDictionaryField);
            _pbxDelete_Litera.Click += new EventHandler(OnClearDictionaryField);
            _pbxDelete_GatewayIN.Click += new EventHandler(OnClearDictionaryField);
            _pbxDelete_GatewayOUT.Click += new EventHandler(OnClearDictionaryField);
            _pbxDelete_PointIN.Click += new EventHandler(OnClearDictionaryField);
            _pbxDelete_PointOUT.Click += new EventHandler(OnClearDictionaryField);

            #endregion
        }

        /// <summary>
        /// Handles every delete cross, told apart by sender reference. It always marks the plan as
        /// changed, and it clears the object reference, its database id and the visible text
        /// together so they cannot drift apart.
        /// </summary>
        protected void OnClearDictionaryField(object Sender, EventArgs args)
        {
            this.IsUserChangeRPLFields = true;

            // The aircraft type also clears the turbulence category, since that value belongs to
            // the type.
            if (object.ReferenceEquals(Sender, _pbxDelete_CraftType))
            {
                EditingRPLFlight.AircraftType = null;
                EditingRPLFlight.DB_RPLData.AcfthistId = null;
                _cbx_TypeVS.Text = string.Empty;
                _cbx_TurbulenceCategory.SelectedIndex = -1;
                return;
            }
            if (object.ReferenceEquals(Sender, _pbxDelete_Litera))
            {
                EditingRPLFlight.FlightLitera = null;
                EditingRPLFlight.DB_RPLData.Planstatus = null;
                _cbx_Litera.Text = string.Empty;
                return;
            }
            if (object.ReferenceEquals(Sender, _pbxDelete_PointIN))
            {
                // Clears the route shown at the moment, not every route of the plan.
                CurrentShowRoute.PointIn = null;
                CurrentShowRoute.DB_RPLRouteSource.PnthistInId = null;
                _cbx_PointIn.Text = string.Empty;
                return;
            }
            if (object.ReferenceEquals(Sender, _pbxDelete_PointOUT))
            {
                CurrentShowRoute.PointOut = null;
                CurrentShowRoute.DB_RPLRouteSource.PnthistOutId = null;
                _cbx_PointOut.Text = string.Empty;
                return;
            }
            if (object.ReferenceEquals(Sender, _pbxDelete_GatewayIN))
            {
                CurrentShowRoute.GatewayIn = null;
                CurrentShowRoute.DB_RPLRouteSource.GatewayInId = null;
                _cbx_GatwayIn.Text = string.Empty;
                return;
            }
            if (object.ReferenceEquals(Sender, _pbxDelete_GatewayOUT))
            {
                CurrentShowRoute.GatewayOut = null;
                CurrentShowRoute.DB_RPLRouteSource.GatewayOutId = null;
                _cbx_GatwayOut.Text = string.Empty; 
            }
        }
        #endregion
        #region Процессы инициализации
        /// <summary>
        /// Инициализация обработчиков для обработки пользовательского ввода данных плана полетов.
        /// </summary>
        /// <param name="RPLField">Поле ввода РПП, для которого подписываются обработчики.</param>
        protected void InitializeEventHandlers_ProcessUserDataInput(Control RPLField)
        {
            // Потеря фокуса - главный способ обработки изменения пользовательского поля
            RPLField.Leave += OnRPLField_LeaveFocus;

            // Нажатие на Enter - один из способов обработки изменения пользовательского поля
            RPLField.KeyDown += OnRPLField_EnterDown;

            // Изменение текста в текстовом поле
            TextBox te = RPLField as TextBox; 
            // Text boxes, MaskedTextBoxes excluded, also report every text change. Combo boxes
            // report a change of selection, and check boxes a change of the flag.
            if (!object.ReferenceEquals(te, null))
            {
                te.TextChanged += OnRPLField_EditFieldChange; 
            }

            // Выбор очередного пункта списка 
            ComboBox cbx = RPLField as ComboBox;
            if (!object.ReferenceEquals(cbx, null))
            {
                cbx.SelectedIndexChanged += OnRPLField_ComboItemChange; 
            }

            // Признак - проставленный флаг
            CheckBox chk = RPLField as CheckBox;
            if (!object.ReferenceEquals(chk, null))
            {
                chk.CheckedChanged += OnRPLField_CheckFlagChange; 
            }

        }

        /// <summary>
        /// Инициализация справочного окна выбора сущностей
        /// </summary>
        protected void InitializeEventHandlers_HelpChooseEntity(bool SubscribeStatus)
        {
            #region Подписка или отписка от событий выбора значений полей для плана полетов
            // Subscribing and unsubscribing must come in pairs; subscribing twice without
            // unsubscribing would open the chooser twice per click.
            if (SubscribeStatus)
            {
                // Выбор кода авиакомпании
                _cbx_Company.MouseDown += OnHelpChoose_CompanyCode;
                _cbx_Litera.MouseDown += OnHelpChoose_Litera;                
                _cbx_TypeVS.MouseDown += OnHelpChoose_CraftType;
                _cbx_AirportCode_Departure.MouseDown += OnHelpChoose_Airport;
                // Departure and destination share one handler, which must tell the two apart by
                // sender; the point and gateway pairs below work the same way.
                _cbx_AirportCode_Destination.MouseDown += OnHelpChoose_Airport;
                _cbx_PointIn.MouseDown += OnHelpChoose_PointInOut;
                _cbx_PointOut.MouseDown += OnHelpChoose_PointInOut;
                _cbx_GatwayIn.MouseDown += OnHelpChoose_GatewayInOut;
                _cbx_GatwayOut.MouseDown += OnHelpChoose_GatewayInOut;

                // Щелчок по списку псевдонимов с типами ВС - вызов справочного окна                
                _lsv_AlternateAircrafts.MouseDown += OnHelpChoose_CraftType;
                // Щелчок по списку дополнительных аэропортов ТО - вызов справочного окна
                _lsv_AirportsOfTechnicalLanding.MouseDown += OnHelpChoose_AirportOfTechnicalLandings;
            }
            else
            {
                // Выбор кода авиакомпании
                _cbx_Company.MouseDown -= OnHelpChoose_CompanyCode;
                _cbx_Litera.MouseDown -= OnHelpChoose_Litera;                
                _cbx_TypeVS.MouseDown -= OnHelpChoose_CraftType;
                _cbx_AirportCode_Departure.MouseDown -= OnHelpChoose_Airport;
                _cbx_AirportCode_Destination.MouseDown -= OnHelpChoose_Airport;
                _cbx_PointIn.MouseDown -= OnHelpChoose_PointInOut;
                _cbx_PointOut.MouseDown -= OnHelpChoose_PointInOut;
                _cbx_GatwayIn.MouseDown -= OnHelpChoose_GatewayInOut;
                _cbx_GatwayOut.MouseDown -= OnHelpChoose_GatewayInOut;

                // Щелчок по списку псевдонимов с типами ВС - вызов справочного окна                
                _lsv_AlternateAircrafts.MouseDown -= OnHelpChoose_CraftType;
                // Щелчок по списку дополнительных аэропортов ТО - вызов справочного окна
                _lsv_AirportsOfTechnicalLanding.MouseDown -= OnHelpChoose_AirportOfTechnicalLandings;
            }
            #endregion
        }
        #endregion

        #region Типовые обработчики
        /// <summary>
        /// Загрузка формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {         
            // Применение стиля отображения приложения
            VisualStyle.Apply(this);

            //Инициализация интерфейса ввода и отображения РПП
            HeighInpitHelper.InitializeGUI();
            // The helpers fill their controls on Load, after the constructor, so unit lists are
            // only ready once the form is loaded.
            SpeedInpitHelper.InitializeGUI();

            //Определение режима показа - ознакомительный, без РПП (a flight set before the first showing keeps its RPL mode)
            if (ReferenceEquals(null, _flight)) GUIState_RPLShow = GUIState_RPLShowMode.NoFlightMode;

            //Состояние интерфейса - просмотр РПП
            GUIState_RPLEdit = GUIState_RPLEditMode.RPLViewState;
        }
        #endregion

        #region Свойства класса
        /// <summary>
        /// План полетов
        /// </summary>
        public RPLFlight EditingRPLFlight
        {
            get
            {
                // Returns null when the stored flight is not an RPLFlight.
                return this._flight as RPLFlight;
            }
            set
            {
                // Writes through the base Flight property, not straight into _flight.
                Flight = value;
            }
        }

        /// <summary>
        /// Язык показа и ввода ППП
        /// </summary>
        public ELanguage RPLLanguage
        {
            get
            {
                // Hard cast: if _flight is not an RPLFlight this throws, while EditingRPLFlight
                // would return null. With no flight the language is Russian.
                RPLFlight rpl = (RPLFlight)this._flight;
                ELanguage lang = ELanguage.RU;
                if (!object.ReferenceEquals(rpl, null) && rpl.IsInternational)
                {
                    // An international plan is shown and entered in English.
                    lang = ELanguage.EN;
                }
                return lang;
            }
        }

        /// <summary>
        /// Режим показа РПП - для новых рейсов, для режима работы или информационного доступа.
        /// Свойство управляет видимостью на форме элементов управления
        /// </summary>
        public GUIState_RPLShowMode GUIState_RPLShow
        {
            get { return _GUIState_RPLShow; }
            set
            {
                switch (value)
                {
                    #region Режим показа ознакомительный - без РПП
                    case GUIState_RPLShowMode.NoFlightMode:
                        // Entering the intro mode again does nothing, so the plan is not cleared
                        // twice.
                        if (_GUIState_RPLShow == GUIState_RPLShowMode.NoFlightMode)
                            break;
                     
                        this.SuspendLayout();
                        SetGUIMode_NoFlight(true);
                        SetGUIMode_RPLFlight(false);
                        this.ResumeLayout();
                    
                        // Leaving edit mode first is what lets the clear below drop the plan.
                        this.GUIState_RPLEdit = GUIState_RPLEditMode.RPLViewState; //Переход не в состояние редактирования, а показа
                        // The fields are emptied before _flight is set to null, so the clear still
                        // runs while the old flight is stored.
                        ShowClearRPLFlight();

                        // Чистка поля РПП при переходе в режим ознакомления
                        this._flight = null;

                        //Сообщение о переходе в новое состояние
                        this._GUIState_RPLShow = value;

                        break;
                    #endregion
                    #region Состояние режима РПП при основной работе
                    case GUIState_RPLShowMode.RPLMode:
                        if (_GUIState_RPLShow == GUIState_RPLShowMode.RPLMode)
                            break;
                        
                        this.SuspendLayout();
                        SetGUIMode_NoFlight(false);
                        SetGUIMode_RPLFlight(true);
                        this.ResumeLayout();

                        //Сообщение о переходе в новое состояние
                        this._GUIState_RPLShow = value; 
                        break;
                    #endregion
                    #region Режим неопределенности - для внутреняя логика - установка нового значения для свойства РПП
                    // NonDefine hides both panels and is applied every time, even when it is
                    // already the state.
                    case GUIState_RPLShowMode.NonDefine:
                        this.SuspendLayout();
                        SetGUIMode_NoFlight(false);
                        SetGUIMode_RPLFlight(false);
                        this.ResumeLayout();
                        this._GUIState_RPLShow = value;
                        break;
                    #endregion
                }
            }
        } // end of GUIState_RPLShow

        /// <summary>
        /// Состояния формы ввода РПП - редактирование или просмотр данных РПП
        /// </summary>
        public GUIState_RPLEditMode GUIState_RPLEdit
        {
            get { return _GUIState_RPLEdit; }
            set
            {
                switch (value)
                {
                    // Entering edit mode also forces the work mode, so editable controls are never
                    // shown over the intro panel.
                    case GUIState_RPLEditMode.RPLEditState:
                        if (_GUIState_RPLEdit == GUIState_RPLEditMode.RPLEditState)
                            break;

                        // Layout is suspended during the switch so the panel changes are laid out
                        // once.
                        this.SuspendLayout();
                        SetGUIMode_RPLEdit(true);
                        this.ResumeLayout();
                        
                        // The state is stored before the show mode is switched, so code reached
                        // from that switch already sees edit mode.
                        this._GUIState_RPLEdit = value;

                        // Входим в состояние режима РПП на основной работе
                        this.GUIState_RPLShow = GUIState_RPLShowMode.RPLMode;

                        break;
                    case GUIState_RPLEditMode.RPLViewState:
                        if (_GUIState_RPLEdit == GUIState_RPLEditMode.RPLViewState)
                            break;

                        this.SuspendLayout();
                        SetGUIMode_RPLEdit(false);
                        this.ResumeLayout();

                        this._GUIState_RPLEdit = value;
                        break;
                }
            }
        } // end of GUIState_RPLEdit

        /// <summary>
        /// Маршрут, данные которого выводятся в режиме ввоода и показа ППП
        /// </summary>
        public RPLRoute CurrentShowRoute
        {
            get
            {
                return _CurrentShowRoute;
            }
            set
            {
                // Any assignment redraws the route fields, even when the same route is set again,
                // and a null value is passed on to the display.
                _CurrentShowRoute = value;
                ShowRouteProperties(_CurrentShowRoute);
            }
        } // end of свойства CurrentShowRoute 
        #endregion

        #region Библиотека событий формы ввода и показа плана полетов
        /// <summary>
        /// Событие наступает при нажатии на кнопку сохранения ППП в базе данных.
        /// Обработчики возвращают перечень ошибок анализа принятого РПП.
        /// </summary>
        public event EventHandler Event_RPLEditApprove;
        /// <summary>
        /// Returns the union of errors written by all handlers into one shared args object; with no
        /// subscribers the list is empty, so saving is not blocked.
        /// </summary>
        protected virtual List<string> RiseEvent_NewRPLAccept(RPLFlight AcceptedRPL)
        {
            // The delegate is copied first, so an unsubscribe happening at the same time cannot
            // null it between the check and the call.
            EventHandler handler = Event_RPLEditApprove;
            if (!object.ReferenceEquals(handler, null))
            {
                EventArgs_RPLInputArgs arg = new EventArgs_RPLInputArgs();
                arg.RPL = AcceptedRPL;

                handler(this, arg);
                // Handlers report errors through the args object, not through a return value.
                return arg.AnalizeErrors;
            }
            else
            {
                return new List<string>();
            }
        }

        #endregion Методы-события
    }
}
