using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Serialization;

using Coordinates;
using System.Xml.XPath;

namespace ZENDALOR
{
	/// <summary>
	/// Сведения о рейсе, разобранные из сообщения
	/// </summary>
	[Serializable]
	public class FlightInfo : IEquatable<FlightInfo>
	{
		private int _speed;
		private int _altitude;
		#region Members
		/// <summary>
		/// Идентификатор IFPL
		/// </summary>
		public string IfplId = string.Empty;
		public DateTime ArrTime = DateTime.MinValue;
		public DateTime EobtTime = DateTime.MinValue;
		public DateTime IobtTime = DateTime.MinValue;
		/// <summary>
		/// Номер рейса
		/// </summary>
		public string FlightNumber = string.Empty;
		/// <summary>
		/// Код типа самолета, например: HELI
		/// </summary>
		public string AircraftTypeCode = string.Empty;
		/// <summary>
		/// Категория типа ВС
		/// </summary>
		public string AircraftCategory = string.Empty;
		/// <summary>
		/// Оборудование ВС
		/// </summary>
		public string Equipment = string.Empty;
		public string VRLEquipment = string.Empty;
		/// <summary>
		/// Код ВРЛ
		/// </summary>
		public string VRLCode = string.Empty;
		/// <summary>
		/// Состояние рейса
		/// </summary>
		public char PlanState;
		/// <summary>
		/// Тип полета
		/// </summary>
		public char FlightType = 'И';
		public char FlightRule = 'Ь';
		/// <summary>
		/// Авиакомпания
		/// </summary>
		public string AirCompany = string.Empty;
		/// <summary>
		/// Идентификатор авиакомпании
		/// </summary>
		public decimal AirCompanyId = -1;
		/// <summary>
		/// Код аэродрома вылета
		/// </summary>
		public string DepartureAirport = string.Empty;
		/// <summary>
		/// Код аэродрома назначения
		/// </summary>
		public string ArrivialAirport = string.Empty;
		/// <summary>
		/// Запасные аэродромы
		/// </summary>
		public List<string> AlternateAirports = new List<string>();
		/// <summary>
		/// Точка входа
		/// </summary>
		public string PointIn = string.Empty;
		/// <summary>
		/// Точка выхода
		/// </summary>
		public string PointOut = string.Empty;
		/// <summary>
		/// Время полета
		/// </summary>
		public string EET = string.Empty;
		/// <summary>
		/// Время входа
		/// </summary>
		public string TimeIn = string.Empty;
		/// <summary>
		/// Дата входа.
		/// </summary>
		public DateTime DateIn;
		/// <summary>
		/// Регистрационный номер ВС
		/// </summary>
		public string REG = string.Empty;
		/// <summary>
		/// Эксплуатант
		/// </summary>
		public string OPR = string.Empty;
		public string STS = string.Empty;
		/// <summary>
		/// Примечания
		/// </summary>
		public string RMK = string.Empty;
		/// <summary>
		/// От кого получено сообщение
		/// </summary>
		public string ORGN = string.Empty;
		public string FIO = string.Empty;
		public string MIN = string.Empty;
		public string LCE = string.Empty;
		public string RALT = string.Empty;
		public string RAZR = string.Empty;
		public string RTF = string.Empty;
		public string RTG = string.Empty;
		public string TRE = string.Empty;
		public string TYP = string.Empty;
		/// <summary>
		/// Оборудование связи
		/// </summary>
		public string COM = string.Empty;
		/// <summary>
		/// Бортовая навигационная аппаратура
		/// </summary>
		public string NAV = string.Empty;
		public string PER = string.Empty;
		/// <summary>
		/// Код SELCAL
		/// </summary>
		public string SEL = string.Empty;
		public string EUR = string.Empty;
		public List<int> Changes = new List<int>();
		/// <summary>
		/// Адрес отправителя
		/// </summary>
		public string Sender;
		/// <summary>
		/// Тип сообщения
		/// </summary>
		public TelegramType TelegramType;
		/// <summary>
		/// Время вылета
		/// </summary>
		public string DepartureTime = string.Empty;
		/// <summary>
		/// Скорость
		/// </summary>
		public string SpeedStr = string.Empty;
		/// <summary>
		/// Эшелон
		/// </summary>
		public string AltitudeStr = string.Empty;
		/// <summary>
		/// Маршрут полета
		/// </summary>
		public string Route = string.Empty;
		/// <summary>
		/// Профиль полета
		/// </summary>
		public string Profile = string.Empty;

		public string Sid = string.Empty;
		public string Star = string.Empty;

		/// <summary>
		/// Продолжительность полета
		/// </summary>
		public string FlyTime = string.Empty;

        /// <summary>
        /// Точки маршрута
        /// </summary>
        private List<FlightPointInfo> _routePoints;
        public List<FlightPointInfo> RoutePoints
        {
            get 
            {
                // Created on first read, so callers never get null even when the list was not set.
                if (object.ReferenceEquals(null, _routePoints))
                    _routePoints = new List<FlightPointInfo>();
                return _routePoints; 
            }
        }

        /// <summary>
        /// Географические точки
        /// </summary>
        private List<FlightPointInfo> _geoPoints;
        public List<FlightPointInfo> GeoPoints
        {
            get 
            {
                if (object.ReferenceEquals(null, _geoPoints))
                    _geoPoints = new List<FlightPointInfo>();
                return _geoPoints; 
            }
        }

		public FlightPointInfo Point;

		/// <summary>
		/// Признак международного рейса
		/// </summary>
		public bool IsInternational;

		/// <summary>
		/// Текст сообщения
		/// </summary>
		public string Text = string.Empty;

		public decimal Key;

        public int Speed
        {
            get 
            {
                // Zero or negative counts as not yet parsed, so each get retries the string until
                // a positive value is cached. An assigned positive value is never replaced from
                // SpeedStr.
                if (_speed <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(SpeedStr))
                        _speed = (int)(FlightPlan.ParseSpeed(SpeedStr));
                    else
                        _speed = 0;
                }
                return _speed; 
            }
            set { _speed = value; }
        }
        public int Altitude
        {
            get 
            {
                // Same lazy rule as Speed: a non-positive cached level is parsed again from
                // AltitudeStr on every get.
                if (_altitude <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(AltitudeStr))
                        _altitude = (int)(Level.Parse(AltitudeStr));
                    else
                        _altitude = 0;
                }
                return _altitude;
            }
            set { _altitude = value; }
        }


		public string GatewayIn;
		public string GatewayOut;
		#endregion
		#region Methods

		/// <summary>
		/// Entry time depends on message type; relative entry time is added to the departure time,
		/// and message types not listed also fall back to that path.
		/// </summary>
		public DateTime GetTimeIn()
		{
			if (RelativeTimeIn)
				return GetTimeInTLG();
			if (TelegramType == ZENDALOR.TelegramType.PRC
				|| TelegramType == ZENDALOR.TelegramType.PLR
				|| TelegramType == ZENDALOR.TelegramType.DLA
				|| TelegramType == ZENDALOR.TelegramType.DEP
				|| TelegramType == ZENDALOR.TelegramType.REJ)
				return DOF + TimeSpan.Parse(TimeIn.Insert(2, ":"));
			if (TelegramType == ZENDALOR.TelegramType.ARR
				|| TelegramType == ZENDALOR.TelegramType.PCN)
				return DateIn;
			if (TelegramType == ZENDALOR.TelegramType.FLI)
				return DateIn
				+ TimeSpan.Parse(TimeIn.Insert(2, ":"));
			if (TelegramType == ZENDALOR.TelegramType.RPL
				)
				return DateTime.Parse(TimeIn.Insert(2, ":"));
			// для остальных типов телеграмм также расчитываем время на основании времени и даты вылета
			return GetTimeInTLG();
		}
		/// <summary>
		/// Время входа, составленное из даты входа и времени входа.
		/// </summary>
		public DateTime GetTimeInDB()
		{
			return DateIn + TimeSpan.Parse(TimeIn.Insert(2, ":"));
		}

		public TimeSpan GetFlyTime()
		{
			// With no FlyTime the span runs from DOF to ArrTime; TimeSpan.MinValue marks that
			// neither is known.
			if (string.IsNullOrWhiteSpace(FlyTime))
			{
				if (ArrTime != DateTime.MinValue)
					return ArrTime-DOF;
				return TimeSpan.MinValue;
			}
			var result = new TimeSpan();
			result = FlightPlan.ParseSpan(FlyTime);
			return result;
		}

		public DateTime GetDepartureTime()
		{
			// Clock time is added only when DOF carries no time of day and DepartureTime is
			// exactly four characters; otherwise DOF is returned as is.
			if (DOF.Date == DOF)
			{
				if (DepartureTime.Length == 4)
					return DOF + TimeSpan.Parse(DepartureTime.Insert(2, ":"));
				return DOF;
			}
			return DOF;
		}

		private DateTime GetTimeInTLG()
		{
			DateTime timein = GetDepartureTime();
			// Equal strings mean the entry time repeats the departure time, so it is not added a
			// second time; otherwise "0130" after a 10:00 departure gives 11:30.
			if (DepartureTime != TimeIn)
				timein += TimeSpan.Parse(TimeIn.Insert(2, ":"));
			// Side effect: DateIn is overwritten with the computed date, which GetTimeInDB and
			// ToHTML then read.
			DateIn = timein.Date;
			return timein;
		}

		/// <summary>
		/// Order: an explicit arrival time wins, then for an ARR its arrival time on the day of
		/// departure (the next day when earlier than the departure), then departure plus flight
		/// time. DateTime.MaxValue means the arrival time cannot be derived.
		/// </summary>
		public DateTime GetArrivialTime()
		{
			if (ArrTime != DateTime.MinValue)
				return ArrTime;
			if (TelegramType == ZENDALOR.TelegramType.ARR)
			{
				DateTime arrival = DOF + FlightPlan.ParseSpan(FlyTime);
				return arrival < GetDepartureTime() ? arrival.AddDays(1) : arrival;
			}
			if (!string.IsNullOrEmpty(DepartureTime) && !string.IsNullOrEmpty(FlyTime) && DOF != DateTime.MinValue)
				return GetDepartureTime() + GetFlyTime();
			return DateTime.MaxValue;
		}
		#endregion

		#region Public Members

		/// <summary>
		/// Дата вылета.
		/// </summary>
		public DateTime DOF;
		/// <summary>
		/// Период таблицы RPL.
		/// </summary>
		public DateTime RPLStart;
		public DateTime RPLEnd;
		/// <summary>
		/// Номера дней, в которые действует RPL.
		/// </summary>
		public string RPLDays = string.Empty;

		/// <summary>
		/// Разобранное поле сообщения.
		/// </summary>
		[NonSerialized]
		public Field Field;
		/// <summary>
		/// Сообщение ИПС.
		/// </summary>
		[NonSerialized]
		public Telegram Telegram;
		/// <summary>
		/// Признак рейса RPL.
		/// </summary>
		public bool IsRPL;
		/// <summary>
		/// Данный план является изменением другого плана.
		/// </summary>
		public bool IsChange;
		/// <summary>
		/// Время входа отсчитывается от времени вылета.
		/// </summary>
		public bool RelativeTimeIn;
		public bool IsOutgoing;

		public DateTime UpdateDate;

		public FlightInfoProcessingOptions ProcessingOptions;

		#endregion

		#region Public Methods

		/// <summary>
		/// Выводит сведения о рейсе в HTML.
		/// </summary>
		/// <param name="sb">Построитель, в который добавляется HTML.</param>
		public void ToHTML(StringBuilder sb)
		{
			sb.AppendLine("<hr />");
			sb.AppendLine("<table>");
			sb.AppendLine("<tr>");
			sb.AppendLine(string.Format("<td style=\"width: 185px;\"><b>{0}&nbsp;</b></b></td>", "Описание ошибки"));
			sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", string.Empty));
			sb.AppendLine("</tr>");
			// A full table is written only for an identified flight; otherwise the table is closed
			// empty and only the message text follows.
			if (Key != 0 || !string.IsNullOrEmpty(FlightNumber))
			{
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Ключ"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", Key.ToString()));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Номер рейса"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(FlightNumber)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Тип ВС"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(AircraftTypeCode)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Дата и время вылета"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(DOF.ToShortDateString() + " " + DepartureTime)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Аэродром вылета"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(DepartureAirport)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Аэродром посадки"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(ArrivialAirport)));
				sb.AppendLine("</tr>");
				if (!string.IsNullOrEmpty(PointIn))
				{
					sb.AppendLine("<tr>");
					sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Точка входа"));
					sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(PointIn)));
					sb.AppendLine("</tr>");
				}
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Дата и время входа"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(DateIn.ToShortDateString() + " " + TimeIn)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Скорость входа"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(SpeedStr)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Эшелон входа"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>",HtmlText(AltitudeStr)));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Состояние рейса"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(PlanState.ToString())));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Тип полета"));
				sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(FlightType.ToString())));
				sb.AppendLine("</tr>");
				sb.AppendLine("<tr>");
				sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Маршрут"));
				//Если телеграмму не разбирали, то вывод исходного маршрута
				if (object.ReferenceEquals(null, this.Telegram))
					sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(Route)));
				else
				{
					//Вывод маршрута вместе с телеграммой
					string routeHTML = Field.GetHTMLText(Telegram.Text);
					// No encoding here: routeHTML is already HTML produced by Field.
					sb.AppendLine(string.Format("<td>{0}</td>", routeHTML));
				}
				sb.AppendLine("</tr>");

				if (!string.IsNullOrEmpty(Profile))
				{
					sb.AppendLine("<tr>");
					sb.AppendLine(string.Format("<td><b>{0}&nbsp;</b></td>", "Профиль полета"));
					sb.AppendLine(string.Format("<td>{0}&nbsp;</td>", HtmlText(Profile)));
					sb.AppendLine("</tr>");
				}
				sb.AppendLine("</table>");
			}
			else
            {
				sb.AppendLine("</table>");
                if (!object.ReferenceEquals(null, this.Telegram))
                    sb.AppendLine(Telegram.GetHTMLText()); 
            }
		}

		/// <summary>
		/// Every plain value goes through HTML encoding before it is placed in a cell.
		/// </summary>
		private static string HtmlText(string value)
		{
			return System.Net.WebUtility.HtmlEncode(value);
		}

		public override string ToString()
		{
			// FlightNumber starts as an empty string, so the message type is shown only when it
			// has been set to null.
			if (object.ReferenceEquals(null, FlightNumber))
				return TelegramType.ToString();
			else
				return FlightNumber;
		}

		public bool Equals(FlightInfo other)
		{
			// A non-zero Key identifies the flight alone; without one, number, departure date and
			// departure airport must all match. The result depends on which side has the key, so
			// a.Equals(b) and b.Equals(a) can differ.
			if (Key != 0)
				return Key == other.Key;
			else
				return FlightNumber == other.FlightNumber &&
					DOF == other.DOF &&
					DepartureAirport == other.DepartureAirport;
		}

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(null, obj))
				return false;
			if (obj is FlightInfo)
				return Equals((FlightInfo)obj);
			else
				return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			if (Key != 0)
				return Key.GetHashCode();
			int hash = FlightNumber == null ? 0 : FlightNumber.GetHashCode();
			hash = unchecked(hash * 31 + DOF.GetHashCode());
			hash = unchecked(hash * 31 + (DepartureAirport == null ? 0 : DepartureAirport.GetHashCode()));
			return hash;
		}

		#endregion

        /// <summary>
        /// Возвращает диагностику рейса: из телеграммы, если она есть, иначе из разобранных полей.
        /// </summary>
        public Diagnostics GetDiagnostics()
        {
            // Message diagnostics take priority and are refreshed first; otherwise the parsed
            // Field is used, then fields 15 and 18 together or field 18 alone.
            if (!object.ReferenceEquals(null, this.Telegram))
            {
                this.Telegram.UpdateStatus();
                return this.Telegram.Diagnostics;
            }
            Diagnostics tDiagnostics = new Diagnostics();
            if (!object.ReferenceEquals(null, Field))
                Field.FillDiagnostics(tDiagnostics);
            else if (!object.ReferenceEquals(null, Field15))
            {
                Field15.FillDiagnostics(tDiagnostics);
                if (!object.ReferenceEquals(null, Field18))
                    Field18.FillDiagnostics(tDiagnostics);
            }
            else if (!object.ReferenceEquals(null, Field18))
                Field18.FillDiagnostics(tDiagnostics);
            return tDiagnostics;
        }

        /// <summary>
        /// Строка поля 18
        /// </summary>
        public string Field18Str;
        /// <summary>
        /// Разобранное поле 18
        /// </summary>
        public Field18Field Field18;
        /// <summary>
        /// Разобранное поле 15
        /// </summary>
        public Field15Field Field15;
	}
}
