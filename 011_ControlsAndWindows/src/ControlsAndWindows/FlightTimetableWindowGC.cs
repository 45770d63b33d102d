using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using BaseCommonLibrary;

using ZENDALOR;
using ZENDALOR.NHibernateModel;
using Airport = ZENDALOR.Airport;
using static ZENDALOR.Manager;

using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public partial class FlightTimetableWindowGC : FlightTimetableWindowParent
	{
		#region РПЛ - событие обработки редактирования РПЛ

		/// <summary>
		/// Рапортуемся о том, что РПЛ надо отменить ввод нового плана
		/// </summary>
		public event EventHandler Event_RPLEditCancel;
		/// <summary>
		/// Выполняет событие о том, что РПЛ надо отменить ввод нового плана
		/// <para>Данный метод - это шаблон. Он должен быть переопределен при наследовании и выполнении этого класса.
		/// При вызове этого метода, отдающий класс рапортует в указанное в нем событие Event_RPLEditCancel,
		/// куда передает параметры отменяемого полета</para> 
		/// </summary>
		/// <param name="RPLInputCancelParams">Отменяемый РПЛ с перелетами</param>
		protected virtual void RiseEvent_RPLInputCancel(EventArgs RPLInputCancelParams)
		{
			// Subscribers get null arguments when called from the cancel button.
			if (!object.ReferenceEquals(Event_RPLEditCancel, null)) { Event_RPLEditCancel(this, RPLInputCancelParams); }
		}

		#endregion
		
		#region РПЛ - режимы отображения окна полетов c РПЛ

		/// <summary>
		/// Формат отображения - нет полета
		/// </summary>
		/// <param name="ModeStatus">да - установить, нет - снять</param>
		protected void SetGUIMode_NoFlight(bool ModeStatus)
		{
			lbl_NoFlightPlanMessage.Visible = ModeStatus;
			this.Header = "РПЛ";
			lbl_NoFlightPlanMessage.BringToFront();
		}
		/// <summary>
		/// Формат отображения - полет есть, РПЛ
		/// </summary>
		/// <param name="ModeStatus">да - установить, нет - снять</param>
		protected void SetGUIMode_RPLFlight(bool ModeStatus)
		{
			// Общие атрибуты полета по РПЛ
			pnl_RPLFLightData_Route.Visible = ModeStatus;
			pnl_RPLFlightData_AirportsOfTechnicalLanding.Visible = ModeStatus;
			pnl_RPLFlightData_AlternateAircrafts.Visible = ModeStatus;
			pnl_RPLFlightData_Comments.Visible = ModeStatus;
			pnl_RPLFlightData_FlightOrderSelector.Visible = ModeStatus;
			pnl_FlightFromToData.Visible = ModeStatus;
			_chkbx_IsTemporal.Visible = ModeStatus;

			// Поле лиетры расчета полета
			pnl_ID.Visible = ModeStatus;

			// Категории полета
			if (ModeStatus)
				pnl_FlightCategoriesData.Visible = true;

			// Атрибут - периодический полет
			pnl_RPLFlightData_PeriodicData.Visible = ModeStatus;

			// Корректируем размом верхней панели общих данных
			if (ModeStatus)
				this.pnl_Upper.Height = pnl_RPLFlightData_Comments.Bottom + 10;
		}
		/// <summary>
		/// РПЛ - Режим редактирования полета по РПЛ - да или нет
		/// </summary>
		/// <param name="ModeStatus"></param>
		protected void SetGUIMode_RPLEdit(bool ModeStatus)
		{	
			// Маска редактирования поля входящего плана
			if (ModeStatus)
			{
				// Установка признаков фиксации параметров режима изменения плана
				this._GUIState_RPLEdit = GUIState_RPLEditMode.RPLEditState;

				// Кнопка подтверждения ввода
				btnSaveInputedRPL.Visible = true;
				btnCancelRPLInput.Visible = true;
				_btnChooseProperRouteFromStatistic.Visible = true;
				// The handler is removed before it is added, so switching to edit mode many times
				// keeps a single subscription and one click opens one dialog.
				_btnChooseProperRouteFromStatistic.Click -= OnRequest_ChooseRouteFromStatistic;
				_btnChooseProperRouteFromStatistic.Click += OnRequest_ChooseRouteFromStatistic;
				// In edit mode the route text box is narrowed to end 5 pixels before the
				// statistics button; in view mode it goes back to the EET width.
				_txt_Field15_RouteAsText.Width = _btnChooseProperRouteFromStatistic.Left - 5 - _txt_Field15_RouteAsText.Left;

				this.pnl_Upper.BackColor = Color.FromArgb(250, 225, 165);
				this._txt_DepartureTime.ReadOnly = false;
				this._txt_FlyTime.ReadOnly = false;
				// Arrival time stays read-only even while editing, because it is derived from
				// departure and fly time.
				this._txt_ArriveTime.ReadOnly = true;
				this._cbx_HeightLabel.Enabled = true;
				this._txt_HeightValue.ReadOnly = false;
				this._cbx_SpeedLabel.Enabled = true;
				this._txt_SpeedValue.ReadOnly = false;
				this._txt_TimeIn.ReadOnly = false;
				this._txt_TimeOut.ReadOnly = false;
				this._txt_Field15_RouteAsText.ReadOnly = false;
				this._txt_EET.ReadOnly = false;
				this._txt_RouteComment.ReadOnly = false;
				this._txt_RouteWarning.ReadOnly = false;
				this._txt_RPLNote.ReadOnly = false;
				this._txt_RPLComments.ReadOnly = false;
				this._txt_RPLNote.ReadOnly = false;
				this._txt_BackFlight.ReadOnly = false;
				this._txt_RPLSource.ReadOnly = false;
				this._chkbx_IsTemporal.Enabled = true;

				this._pbxDelete_CraftType.Visible = true;
				this._pbxDelete_GatewayIN.Visible = true;
				this._pbxDelete_GatewayOUT.Visible = true;
				this._pbxDelete_PointIN.Visible = true;
				this._pbxDelete_PointOUT.Visible = true;
				this._pbxDelete_Litera.Visible = true; this._pbxDelete_Litera.BringToFront();

				// Подключаем УБП
				this.InitializeEventHandlers_HelpChooseEntity(true);

				// Контекстное меню для редактирования маршрутов
				this._lsv_Routes.ContextMenuStrip = this.cmenu_Routes;
			}
			else
			{
				// Установка признаков фиксации параметров обычного режима просмотра плана
				this._GUIState_RPLEdit = GUIState_RPLEditMode.RPLViewState;

				// Кнопка подтверждения ввода
				btnSaveInputedRPL.Visible = false;
				btnCancelRPLInput.Visible = false;
				_btnChooseProperRouteFromStatistic.Visible = false;
				_txt_Field15_RouteAsText.Width = this._txt_EET.Width;

				this.pnl_Upper.BackColor = SystemColors.Control;	// убрать признак редактирования РПЛ
				this._txt_DepartureTime.ReadOnly = true;
				this._txt_FlyTime.ReadOnly = true;
				this._txt_ArriveTime.ReadOnly = true;
				this._cbx_HeightLabel.Enabled = false;
				this._txt_HeightValue.ReadOnly = true;
				this._cbx_SpeedLabel.Enabled = false;
				this._txt_SpeedValue.ReadOnly = true;
				this._txt_TimeIn.ReadOnly = true;
				this._txt_TimeOut.ReadOnly = true;
				this._txt_Field15_RouteAsText.ReadOnly = true;
				this._txt_EET.ReadOnly = true;
				this._txt_RouteComment.ReadOnly = true;
				this._txt_RouteWarning.ReadOnly = true;
				this._txt_RPLNote.ReadOnly = true;
				this._txt_RPLComments.ReadOnly = true;
				this._txt_RPLNote.ReadOnly = true;
				this._txt_BackFlight.ReadOnly = true;
				this._txt_RPLSource.ReadOnly = true;
				this._chkbx_IsTemporal.Enabled = false;

				this._pbxDelete_CraftType.Visible = false;
				this._pbxDelete_GatewayIN.Visible = false;
				this._pbxDelete_GatewayOUT.Visible = false;
				this._pbxDelete_PointIN.Visible = false;
				this._pbxDelete_PointOUT.Visible = false;
				// BringToFront is also called when hiding, so the litera delete icon keeps its
				// place on top of the other controls when it is shown again.
				this._pbxDelete_Litera.Visible = false; this._pbxDelete_Litera.BringToFront();

				// Заливаем контрол основаного поля литером 
				Color zolColor = SystemColors.Control;
				_cbx_Company.BackColor = zolColor;
				_txt_FlightNumber.BackColor = zolColor;
				_dtp_DateFrom.BackColor = zolColor;
				_dtp_DateTo.BackColor = zolColor;
				_txt_WeekDays.BackColor = zolColor;
				_cbx_TypeVS.BackColor = zolColor;
				_cbx_AirportCode_Destination.BackColor = zolColor;
				_cbx_AirportCode_Departure.BackColor = zolColor;
				_txt_DepartureTime.BackColor = zolColor;
				_txt_FlyTime.BackColor = zolColor;

				// Отключаем УБП
				this.InitializeEventHandlers_HelpChooseEntity(false);

				// Контекстное меню для редактирования маршрутов
				this._lsv_Routes.ContextMenuStrip = null;
			}
		}

		#endregion

		#region РПЛ - установка полета по РПЛ в окно и отображение его простого и детального представления
		protected override void SetFlight(Flight FlightToShow)
		{
			// Если рассматриваемый полет остался тем же, то не надо ничего лишний раз перезагружать
			if (object.ReferenceEquals(FlightToShow, null) == false && FlightToShow == _flight)
				return;
			// Перед сменой полета отключаем показ маршрута и событиия об изменении маршрута
			if (!object.ReferenceEquals(_flight, null))
			{
				_flight.FlightPlan.AfterChanged -= OnFlightPlanAfterChanged;
				_flight.Changed -= OnFlightChanged;
			}
			_flight = FlightToShow;

			// Очистка свойств
			ShowClearRPLFlight();

			// Если ссылка пустая, выход
			if (object.ReferenceEquals(null, _flight))
			{
				this.GUIState_RPLShow = GUIState_RPLShowMode.NoFlightMode;
				return;
			}

			// После установки ссылки полета общие свойства устанавливаются автоматически,
			// а конкретные свойства полета (плана или РПЛ) уже - в соответствующих методах
			ShowCommonProperties();

			// В зависимости от типа устанавливаем соответствующий режим и показываем типизированные свойства полета
			{
				// ++ РПЛ
				if (_flight is RPLFlight)
				{
					// РПЛ
					RPLFlight _rplFlight = _flight as RPLFlight;
					this.GUIState_RPLShow = GUIState_RPLShowMode.RPLMode;

					// Показываем свойства РПЛ
					ShowRPLProperties();
					// Текущий маршрут полета
					if (_rplFlight.HasMainRoute)		// для редактора
						this._CurrentShowRoute = _rplFlight.MainRoute;		// отображаемый маршрут = главный маршрут
					else if (_rplFlight.RPLRoutes.Count > 1)	// для обычного пользователя
						this._CurrentShowRoute = _rplFlight.RPLRoutes[1];	// отображаемый маршрут = второй по порядку маршрут, т.к. в этом режиме существует только один маршрут
					else						// без маршрутов
						this._CurrentShowRoute = null;
					// Показываем свойства маршрута и прочие данные относительно маршрута
					ShowRouteProperties(_CurrentShowRoute);
				}
				// -- РПЛ
			}

			// После установки полета после его подгрузки вновь устанавливаем события на перерисовку интерфейса
			_flight.FlightPlan.AfterChanged += OnFlightPlanAfterChanged;
			// Changed may arrive from a non-UI thread, so the refresh is marshalled to the window
			// through BeginInvoke instead of touching controls directly.
			_flight.Changed += OnFlightChanged;

			// Loading a flight fills the controls programmatically; the change flag is reset last
			// so that this filling is not counted as a user edit.
			this.IsUserChangeRPLFields = false;
		}
		private void OnFlightPlanAfterChanged(object s, EventArgs e)
		{
			_pointsHandler.UpdateList(null);
		}
		private void OnFlightChanged(object s, EventArgs e)
		{
			// Показываем общие фиксированные свойства
			GuiUtils.BeginInvoke(this, ShowCommonProperties, false);
		}
		private void ShowClearRPLFlight()
		{
			// Литера расчета и числа и дни выполнения полетов из РПЛ
			this._cbx_Litera.Text = "";
			this._txt_WeekDays.Text = "";
			this._dtp_DateTo.Text = "";
			this._dtp_DateFrom.Text = "";
			// Бортовой номер из РПЛ
			this._txt_FlightNumber.Text = "";
			// Оборудование и тип ВС
			this._cbx_AircraftEquipment.Text = "";
			this._cbx_TurbulenceCategory.Text = "";
			this._cbx_TypeVS.Text = "";
			// Подразделение авиакомпании
			this._txt_CompanyName.Text = "";
			this._cbx_Company.Text = "";
			// Полет по РПЛ
			this._txt_IDRPL.Text = "";
			this._txt_RPLSource.Text = "";
			this._txt_BackFlight.Text = "";
			this._txt_RPLComments.Text = "";
			this._txt_RPLNote.Text = "";
			// Международный и межзоновый полет
			this._txt_IsFlightInternationalOrInner.Text = "";
			this._txt_InZone.Text = "";
			this._txt_IsTranzit.Text = "";
			// Полет по РПЛ - признак временного полета
			this._chkbx_IsTemporal.Checked = false;
			// Количество полетов в сутки. Порядок выполнения полетов
			this._txt_TotalFlyOrders.Text = "";
			// Аэропорты вылета и назначения
			this._txt_AirportName_Destination.Text = "";
			this._txt_AirportName_Departure.Text = "";
			// Аэропорты вылета и назначения
			this._txt_DepartureTime.Text = "";
			this._txt_ArriveTime.Text = "";
			this._txt_FlyTime.Text = "";
			// Комбобоксы для редактирования плановых и фактических полей
			this._cbx_AirportCode_Departure.Text = "";
			this._cbx_AirportCode_Destination.Text = "";

			// Очищаем список запасных типов самолетов
			this._lstHandler_AlternateAircrafts.SetItems(new List<AircraftType>(), null);
			
			// Очередь маршрутов по РПЛ
			this.ShowClearRPLRoute();
		}
		protected void ShowClearRPLRoute()
		{
			// Маршрут полета по РПЛ
			this._txt_IDRoute.Text = "";
			this._txt_HeightValue.Text = "";
			this._txt_SpeedValue.Text = "";
			this._cbx_GatwayOut.Text = "";
			this._cbx_GatwayIn.Text = "";
			this._cbx_PointIn.Text = "";
			this._cbx_PointOut.Text = "";
			this._txt_TimeIn.Text = "";
			this._txt_TimeOut.Text = "";
			this._txt_EET.Text = "";
			this._txt_Field15_RouteAsText.Text = "";
			this._txt_Field15_ReadonlyPrefix.Text = "";
			this._txt_RouteWarning.Text = "";
			this._txt_RouteComment.Text = "";
		}
		/// <summary>
		/// Показ общих свойств
		/// </summary>
		private void ShowCommonProperties()
		{
			if (object.ReferenceEquals(null, _flight)) return;

			// The "as" cast gives null for a non-RPL flight, and the lines below use it unguarded,
			// so this method expects _flight to be an RPLFlight.
			RPLFlight _rplFlight = _flight as RPLFlight;

			// Идентификатор полета по РПЛ
			_txt_IDRPL.Text = _rplFlight.DB_RPLData.RplId.ToString(CultureInfo.InvariantCulture);

			// Тип ВС должен устанавливаться по принципу ВС-ЭТАЛОН, иначе его нельзя будет установить
			_cbx_TypeVS.Text = "";
			_cbx_TurbulenceCategory.Text = "";
			if (!object.ReferenceEquals(_flight.AircraftType, null))
			{
				_cbx_TypeVS.SelectedItem = _flight.AircraftType;
				_cbx_TypeVS.Text = _flight.AircraftType.ToString();
				// TurbulenceCategory is a single char, turned into a one-letter string, for
				// example 'M' becomes "M".
				_cbx_TurbulenceCategory.Text = new string(new char[] { _flight.AircraftType.TurbulenceCategory });
			}
			// Null type clears the turbulence selection with index -1; otherwise the same
			// one-letter string is selected from the list.
			if (object.ReferenceEquals(null, _flight.AircraftType)) _cbx_TurbulenceCategory.SelectedIndex = -1;
			else _cbx_TurbulenceCategory.SelectedItem = new string(_flight.AircraftType.TurbulenceCategory, 1);

			// Расчетное время полета (на основе первого и последнего уже установленных точек маршрута)
			TimeSpan _flyTime = _flight.FlightPlan.GetFlyTime();
			// Zero or negative fly time (for example, first and last points with the same time) is
			// not shown and is logged as a diagnostic error on the flight.
			if (_flyTime.TotalMinutes > 0.0)
				_txt_FlyTime.Text = _flyTime.TimeSpanToString("HHmm");
			else _flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.FlyTimeError, null, "", null);

			// Литера
			this._cbx_Litera.Text = EditingRPLFlight.Liter;

			// Принадлежность к подразделению авиакомпании
			this._cbx_Company.Text = (_flight.AirCompany == null) ? string.Empty : _flight.AirCompany.Code;
			this._txt_CompanyName.Text = (_flight.AirCompany == null) ? string.Empty : _flight.AirCompany.Name;

			// Даты начала и завершения выполнения полетов
			try { _dtp_DateFrom.Value = _rplFlight.DB_RPLData.FromDate.Value; }
			catch { }
			try { _dtp_DateTo.Value = _rplFlight.DB_RPLData.UntilDate.Value; }
			catch { }

			// Дни выполнения полетов
			if (_flight is RPLFlight) _txt_WeekDays.Text = (_flight as RPLFlight).WeekDays;

			// Начальная и конечная точки полета
			{
				// With no plan points both point fields keep the values set by the earlier clear.
				if (_flight.FlightPlan.Points.Count > 0)
				{
					// Начальная точка полета
					if (!_flight.FlightPlan.IsOutgoing())
					{
						this._cbx_PointIn.Text = _flight.FlightPlan.First.ToString();
						this._txt_TimeIn.Text = _flight.FlightPlan.First.Time.ToString("HHmm");
					}
					else
					{
						this._txt_TimeIn.Text = string.Empty;
					}

					// Конечная точка полета
					if (!_flight.FlightPlan.IsIncoming())
					{
						this._cbx_PointOut.Text = _flight.FlightPlan.Last.ToString();
						this._txt_TimeOut.Text = _flight.FlightPlan.Last.Time.ToString("HHmm");
					}
					else
					{
						this._txt_TimeOut.Text = string.Empty;
					}
				}
			}

			// Признак полета по РПЛ - внутри зоны выполнения полета или выполняемого по правилам международных полетов
			if (!object.ReferenceEquals(null, _rplFlight))
			{
				// Each nullable flag maps to one of three states: null shows empty, true and false
				// show their captions.
				if (_rplFlight.DB_RPLData.Iszonein == null)
					_txt_InZone.Text = "";
				else _txt_InZone.Text = _rplFlight.DB_RPLData.Iszonein.Value ? "Межзон." : "Внутр.";

				if (_rplFlight.DB_RPLData.Isinterflight == null)
					_txt_IsFlightInternationalOrInner.Text = "";
				else _txt_IsFlightInternationalOrInner.Text = _rplFlight.DB_RPLData.Isinterflight.Value ? "Междунар." : "Внутр.";

				// Признак полета по РПЛ - транзитный полет
				if (_rplFlight.DB_RPLData.Istransit == null)
					_txt_IsTranzit.Text = "";
				else _txt_IsTranzit.Text = _rplFlight.DB_RPLData.Istransit.Value ? "Да" : "Нет";
			}

			// Флаг полета по РПЛ: временный/постоянный полет
			this._chkbx_IsTemporal.Checked = _rplFlight.DB_RPLData.Istemporal.HasValue && _rplFlight.DB_RPLData.Istemporal.Value;

			// Запасные типы ВС
			this._lstHandler_AlternateAircrafts.UpdateList(null);
		}
		/// <summary>
		/// Показ свойств, относящихся только к полетам по РПЛ
		/// </summary>
		private void ShowRPLProperties()
		{
			// Если полет не по РПЛ - выходим
			if (object.ReferenceEquals(null, _flight)) return;
			if ((_flight is RPLFlight) == false) return;
			RPLFlight _rplFlight = (RPLFlight)_flight;

			// Литера расчета и числа и дни выполнения полетов из РПЛ
			this._txt_DepartureTime.Text = (object.ReferenceEquals(null, _rplFlight.DB_RPLData.DepTimePlan)) ? string.Empty : _rplFlight.DB_RPLData.DepTimePlan;
			this._txt_FlyTime.Text = (object.ReferenceEquals(null, _rplFlight.DB_RPLData.FlyTime)) ? string.Empty : _rplFlight.DB_RPLData.FlyTime;
			// Arrival is derived as departure plus fly time; for example "0930" plus "0215" gives
			// "1145". The "hhmm" format of a TimeSpan shows only the hours component, so a sum of
			// 24 hours or more drops the days.
			this._txt_ArriveTime.Text = (FlightPlan.ParseSpan(this._txt_DepartureTime.Text) + FlightPlan.ParseSpan(this._txt_FlyTime.Text)).ToString("hhmm");

			// Аэпропорты планового вылета и прилета
			this._cbx_AirportCode_Departure.Text = "";
			this._cbx_AirportCode_Destination.Text = "";
			this._txt_AirportName_Departure.Text = "";
			this._txt_AirportName_Destination.Text = "";
			if (!object.ReferenceEquals(null, _rplFlight.AirportDeparture))
			{
				this._cbx_AirportCode_Departure.Text = _rplFlight.AirportDeparture_ICAOCode;
				this._txt_AirportName_Departure.Text = _rplFlight.AirportDepartureCaption;
			}
			if (!object.ReferenceEquals(null, _rplFlight.AirportDestination))
			{
				this._cbx_AirportCode_Destination.Text = _rplFlight.AirportDestination_ICAOCode;
				this._txt_AirportName_Destination.Text = _rplFlight.AirportDestinationCaption;
			}

			// На что планируется полет
			if (!object.ReferenceEquals(null, _rplFlight.DB_RPLData))
			{
				_txt_RPLComments.Text = _rplFlight.DB_RPLData.Commentplan;
				_txt_RPLNote.Text = _rplFlight.DB_RPLData.Remarks;
			}
			if (!object.ReferenceEquals(null, _rplFlight.AirCompany))
			{
				_cbx_Company.Text = _rplFlight.AirCompany.Code;
				_txt_CompanyName.Text = _rplFlight.AirCompany.Name;
			}
			_txt_FlightNumber.Text = _rplFlight.FlightCode;

			// Количество полетов в сутки. Порядок выполнения полетов
			if (!object.ReferenceEquals(null, _rplFlight.DB_RPLData))
			{
				_txt_FlyOrder.Text = _rplFlight.DB_RPLData.Flyorder.ToString();
				// The total number of flights per day comes from a database query on every
				// display.
				_txt_TotalFlyOrders.Text = DAL_RPL.CountTotalRPLFlyOrders(_rplFlight).ToString();
			}

			// Все маршруты полета по РПЛ
			List<RPLRoute> rplRoutes = _rplFlight.RPLRoutes;
			this._lstHandler_Routes.SetItems(rplRoutes, null);
			this._lstHandler_Routes.UpdateList(null);
		}
		/// <summary>
		/// Показ параметров маршрута
		/// </summary>
		/// <param name="Route">Маршрут</param>
		public void ShowRouteProperties(RPLRoute Route)
		{
			// Маршрут полета по РПЛ
			this.ShowClearRPLRoute();
			// With no route the fields stay cleared and the technical-landing list is emptied.
			if (object.ReferenceEquals(null, Route)) { _lstHandler_AirdromsOfTechLanding.SetItems(new List<Airport>(), null); return; }	// выход
			this._txt_IDRoute.Text = Route.Id.ToString(CultureInfo.InvariantCulture);
			HeighInpitHelper.Language = ELanguage.EN;
			HeighInpitHelper.HeightLabel = HeighInpitHelper.HeightLabel.Parse(Route.DB_RPLRouteSource.Flylevelunitmark);
			// A missing flight level or speed is shown as "0", not left empty.
			HeighInpitHelper.HeightValue = (Route.DB_RPLRouteSource.Flylevel.HasValue) ? Convert.ToString(Route.DB_RPLRouteSource.Flylevel.Value) : "0";
			SpeedInpitHelper.Language = RPLLanguage;
			SpeedInpitHelper.SpeedLabel = SpeedInpitHelper.SpeedLabel.Parse(Route.DB_RPLRouteSource.Speedunitmark);
			SpeedInpitHelper.SpeedValue = (Route.DB_RPLRouteSource.Speed.HasValue) ? Convert.ToString(Route.DB_RPLRouteSource.Speed.Value) : "0";
			_txt_Field15_RouteAsText.Text = Route.DB_RPLRouteSource.RouteMsg;
			// The read-only prefix of field 15 is speed followed by level, rebuilt from the
			// helpers set just above.
			_txt_Field15_ReadonlyPrefix.Text = SpeedInpitHelper.ToString() + HeighInpitHelper.ToString();
			_txt_EET.Text = Route.DB_RPLRouteSource.Eet;
			if (!object.ReferenceEquals(Route.PointIn, null)) _cbx_PointIn.Text = Route.PointIn.DB_PntHist.Icaorus5;
			if (!object.ReferenceEquals(Route.PointOut, null)) _cbx_PointOut.Text = Route.PointOut.DB_PntHist.Icaorus5;
			this._txt_TimeIn.Text = Route.DB_RPLRouteSource.TimeIn ?? string.Empty; // Mono's MaskedTextBox takes no null
			this._txt_TimeOut.Text = Route.DB_RPLRouteSource.TimeOut ?? string.Empty;
			if (!object.ReferenceEquals(Route.GatewayIn, null)) _cbx_GatwayIn.Text = Route.GatewayIn.DB_PntHist.Icaorus5;
			if (!object.ReferenceEquals(Route.GatewayOut, null)) _cbx_GatwayOut.Text = Route.GatewayOut.DB_PntHist.Icaorus5;
			this._txt_RouteComment.Text = Route.DB_RPLRouteSource.RouteComment;
			this._txt_RouteWarning.Text = Route.DB_RPLRouteSource.RouteWarning;

			// Аэродромы запасного базирования
			if (!object.ReferenceEquals(_CurrentShowRoute, null)) _lstHandler_AirdromsOfTechLanding.SetItems(_CurrentShowRoute.AirportsOfTechLanding, null);
			else _lstHandler_AirdromsOfTechLanding.SetItems(new List<Airport>(), null);
		}

		/// <summary>
		/// Заполняет свойства класса полета по РПЛ реквизитами из контролов окна отображения
		/// </summary>
		/// <param name="RPL">Добавляемый/редактируемый полет по РПЛ</param>
		public bool FillRPLFromForm(RPLFlight RPL)
		{
			// Если полета с РПЛ нет, выход
			RPLFlight _rpl = _flight as RPLFlight;
			// The values are written to the displayed _flight, not to the RPL argument; a non-RPL
			// flight returns false with nothing written.
			if (object.ReferenceEquals(_rpl, null)) return false;
			
			// Даты начала и завершения выполнения регулярных полетов - т.к. в БД они хранятся как timestamp, то указываем вручную DatePart
			_rpl.DB_RPLData.FromDate = _dtp_DateFrom.Value.Date;
			_rpl.DB_RPLData.UntilDate = _dtp_DateTo.Value.Date;
			_rpl.DB_RPLData.Begindate	// прописываем дату вступления РПЛ в действие
				= _rpl.BeginDate = _dtp_DateFrom.Value.Date;
			// The end date is always set to a fixed maximum date; the pickers only set the range
			// in which the regular flights run.
			_rpl.DB_RPLData.Enddate		// тут ВСЕГДА макс. допустимое значение, т.к. даты - это только диапазон выполнения регулярных полетов
				= _rpl.EndDate = new DateTime(2099, 12, 31);

			return true;
		}
		/// <summary>
		/// Выводит сообщение об ошибках ввода данных, описанных в ErrorMssgs, записывая их построчно
		/// </summary>
		/// <param name="ErrMsgs">Список сообщений об ошибках ввода</param>
		public void FillRPLFromForm_ShowInputError(List<string> ErrMsgs)
		{
			// Only the first message is shown, and an empty list throws here.
			MessageBoxWindow.Show(ErrMsgs[0], "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		#region РПЛ - действия при событиии так или иным путем вызванных при работе и этого же окна и других слоев
		/// <summary>
		/// Событие при выборе маршрута из списка
		/// </summary>
		private void OnRouteSelected(object Sender, EventArgs e)
		{
			// Routes are chosen one at a time; only the first selected item is used.
			if (this._lsv_Routes.SelectedIndices.Count == 0) return;
			ListViewItem _item = this._lsv_Routes.SelectedItems[0];
			
			// Если в элементе маршрута не заполнен идентификатор элемента - это неправильно, сообщаем о ошибке и выходим
			if (_item.Tag == null || (_item.Tag is RPLRoute) == false)
			{
				this.ShowClearRPLRoute();
				Utils.Log.Add("FLightTimetableWindwoGC.OnRouteSelected: У элемента ListViewItem из списка маршрутов нет ассоциированного SchedRplRoute!");
				return;
			}

			// А если все нормально, то устанавливаем текущий показываемый маршрут и выходим
			_CurrentShowRoute = (RPLRoute)_item.Tag;

			// Подгрузим данные по контрольным пунктам
			DAL_RPL.GetRplRoute_JoinAirportsOfTechLanding(_CurrentShowRoute);

			// Показываем выбранный маршрут
			this.ShowRouteProperties(_CurrentShowRoute);
		}
		/// <summary>
		/// Событие при изменении высоты
		/// </summary>
		protected void OnEvent_RPLHeightChanged(object Sender, EventArgs e)
		{
			// Если нет выбранного маршрута, выходим
			if (object.ReferenceEquals(this.CurrentShowRoute, null)) return;

			// Иначе записываем
			this.CurrentShowRoute.DB_RPLRouteSource.Flylevelunitmark = this.HeighInpitHelper.HeightLabelAsStr;
			// Edits are written straight into the route's database source object, with no
			// validation at this point.
			this.CurrentShowRoute.DB_RPLRouteSource.Flylevel = this.HeighInpitHelper.HeighValueAsInt;
		}
		/// <summary>
		/// Событие при изменении скорости
		/// </summary>
		protected void OnEvent_RPLSpeedChanged(object Sender, EventArgs e)
		{
			// Если нет выбранного маршрута, выходим
			if (object.ReferenceEquals(this.CurrentShowRoute, null)) return;

			// Иначе записываем
			this.CurrentShowRoute.DB_RPLRouteSource.Speedunitmark = this.SpeedInpitHelper.SpeedLabelAsStr;
			this.CurrentShowRoute.DB_RPLRouteSource.Speed = this.SpeedInpitHelper.SpeedValueAsInt;
		}
		/// <summary>
		/// При обновлении списка маршрутов
		/// </summary>
		protected void OnUpdateRoutesListViewItem(ListViewItem listViewItem, Object item)
		{
			// Item must be an RPLRoute; any other type gives a null and throws on the next line.
			SchedRplRoute Route = (item as RPLRoute).DB_RPLRouteSource;
			// Null validity counts as invalid and is shown in red.
			if (Route.Isvalid != null && Route.Isvalid == true)
			{
				if (listViewItem.SubItems.ContainsKey("Valid")) listViewItem.SubItems["Valid"].Text = "да";
				listViewItem.ForeColor = Color.Green;
			}
			else
			{
				if (listViewItem.SubItems.ContainsKey("Valid")) listViewItem.SubItems["Valid"].Text = "нет";
				listViewItem.ForeColor = Color.Red;
			}
			
			// Признак основного маршрута полета
			if (listViewItem.SubItems.ContainsKey("IsMain")) listViewItem.SubItems["IsMain"].Text = (Route.Ismainroute != null && Route.Ismainroute == true) ? "Г" : "A";

			// Порядковый номер
			if (listViewItem.SubItems.ContainsKey("Num")) listViewItem.SubItems["Num"].Text = string.Format("{0}", listViewItem.Index + 1);
		}
		/// <summary>
		/// При смене списка альтернативных типов ВС (в списке указаны все ВС *кроме* главного!!)
		/// </summary>
		protected void OnUpdateAlternateCraftTypesListViewItem(ListViewItem listViewItem, Object item)
		{
			AircraftType Craft = (AircraftType)item;
			if (listViewItem.SubItems.ContainsKey("CraftType")) listViewItem.SubItems["CraftType"].Text = Craft.ToString();
		}
		/// <summary>
		/// При смене списка аэродромов запасного базирования - установка данных
		/// </summary>
		/// <param name="listViewItem">Устанавливаемый элемент</param>
		/// <param name="item">Данные для отображения в элементе</param>
		protected void OnUpdateAirdromsOfTechLandingListViewItem(ListViewItem listViewItem, Object item)
		{
			Airport airport = (Airport)item;
			if (listViewItem.SubItems.ContainsKey("Code")) listViewItem.SubItems["Code"].Text = Utils.RP(airport.Code);
			if (listViewItem.SubItems.ContainsKey("Name")) listViewItem.SubItems["Name"].Text = Utils.RP(airport.Name);
		}
		#endregion

		#region Независимые обработчики событий об изменении режима отображения полета по РПЛ
		private void OnbtnSaveInputedRPL_Click(object sender, EventArgs e)
		{
			List<string> _ErroMessages = new List<string>();
			bool _Checked = false;

			// Заполнение данных редактируемого плана с формы.
			FillRPLFromForm(this.EditingRPLFlight);

			// Если временный полет введен, то проверку не делаем
			if (EditingRPLFlight.DB_RPLData.Istemporal != null && EditingRPLFlight.DB_RPLData.Istemporal.Value == true)
				_Checked = true;

			// Иначе проверка обязательных полей полета
			else _Checked = Do_CheckRPLFieldInput(_ErroMessages);
			// A failed check shows the first message and leaves the window in edit mode.
			if (_Checked == false)
			{
				FillRPLFromForm_ShowInputError(_ErroMessages);
				return;
			}

			// Вступление в действие введенного или измененного РПЛ.
			if (_Checked == true) RiseEvent_NewRPLAccept(this.EditingRPLFlight);
		}
		private void OnbtnCancelRPLInput_Click(object sender, EventArgs e)
		{
			// Вступление в действие введенного или измененного РПЛ.
			RiseEvent_RPLInputCancel(null);
		}
		/// <summary>
		/// The gateways of the shown route are passed to the dialog as filters; a missing route or
		/// gateway passes null.
		/// </summary>
		private void OnRequest_ChooseRouteFromStatistic(object sender, EventArgs e)
		{
			// Привзяка шлюзов для статистического покаля выбора фактического маршрута
			_frmChooseRouteFromStatistic = new RPLfrm_ChooseRouteFromStatistic();
			_frmChooseRouteFromStatistic.refTemplateFlight = this.EditingRPLFlight;
			_frmChooseRouteFromStatistic.refGate_IN	= (!object.ReferenceEquals(CurrentShowRoute, null) && !object.ReferenceEquals(CurrentShowRoute.GatewayIn, null)) ? CurrentShowRoute.GatewayIn.DB_PntHist : null;
			_frmChooseRouteFromStatistic.refGate_OUT = (!object.ReferenceEquals(CurrentShowRoute, null) && !object.ReferenceEquals(CurrentShowRoute.GatewayOut, null)) ? CurrentShowRoute.GatewayOut.DB_PntHist : null;

			// Выполняем выбор маршрута по статистике вылетов
			this._frmChooseRouteFromStatistic.ShowDialog(this);

			// Если выьрали новый маршрут, то заполняем текущий маршрут выбранным и заново показываем его
			if (this._frmChooseRouteFromStatistic.IsRouteSelected && !object.ReferenceEquals(this._CurrentShowRoute, null))
			{
				// Only the route text of field 15 is replaced. If no route is shown,
				// nothing is replaced.
				this._CurrentShowRoute.DB_RPLRouteSource.RouteMsg = this._frmChooseRouteFromStatistic.SelectedRoute.Item2;
				this.ShowRouteProperties(_CurrentShowRoute);
			}
		}
		#endregion Внутренние обработчики событий

		#region Обработчики для отслеживания редактирования в режиме ввода/редактирования полета по РПЛ

		private void OnRPLField_LeaveFocus(object sender, EventArgs e)
		{
			if (sender is Control)
			{
				// Change tracking is paused while the entered value is checked and the fields are
				// refilled, so refilling does not mark the form as changed by the user.
				IsMonitorForUserFieldChange = false;
				this.OnRPLFieldInput(sender as Control);
				IsMonitorForUserFieldChange = true;
			}
		}
		private void OnRPLField_EnterDown(object sender, KeyEventArgs e)
		{
			if (sender is Control && e.KeyCode == Keys.Return) 
				this.OnRPLFieldInput(sender as Control);
			// Any key press marks the form as user-changed, not only Return, and even when change
			// tracking is paused.
			IsUserChangeRPLFields = true;
		}
		private void OnRPLField_EditFieldChange(object sender, EventArgs e)
		{
			if (IsMonitorForUserFieldChange) IsUserChangeRPLFields = true;
		}
		private void OnRPLField_ComboItemChange(object sender, EventArgs e)
		{
			if (IsMonitorForUserFieldChange) IsUserChangeRPLFields = true;
		}
		private void OnRPLField_CheckFlagChange(object sender, EventArgs e)
		{
			if (IsMonitorForUserFieldChange) IsUserChangeRPLFields = true;
		}
		private void OnRPLFieldInput(Control Field)
		{
			string _Msg = "";
			// If the check fails, nothing is saved and nothing is refreshed; the control keeps the
			// text that was typed.
			if (this.Do_CheckRPLFieldInput(Field, ref _Msg))
			{
				// After saving, all three views are redrawn, because one field can affect derived
				// values such as arrival time and the route prefix.
				this.SaveFieldInput(Field);
				this.ShowCommonProperties();
				this.ShowRPLProperties();
				this.ShowRouteProperties(this.CurrentShowRoute);
			}
		}
		#endregion
	}
}
