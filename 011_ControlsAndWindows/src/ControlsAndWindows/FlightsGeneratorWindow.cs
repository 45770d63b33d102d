using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	public partial class FlightsGeneratorWindow : ToolWindow
	{
		#region Fields

		int _flightsCount;

		DateTime _minTime;

		DateTime _maxTime;

		static readonly Random _sharedRandom = new Random();

		#endregion

		#region Constructors

		/// <summary>
		/// Создает экземпляр класса FlightGeneratorWindow
		/// </summary>
		public FlightsGeneratorWindow()
		{
			InitializeComponent();

			// если находимся в режиме дизайнера, то выходим
			if (DesignMode)
				return;

			// устанавливаем значения таблице
			_flightsCountNUD.Minimum = 1;
			_flightsCountNUD.Maximum = 100;
			// Assigns the field as well, so that it matches the control.
			_flightsCountNUD.Value = _flightsCount = 10;
			_minTimeDTP.Value = _minTime = Manager.CurrentUTCTime.Date;
			_maxTimeDTP.Value = _maxTime = Manager.CurrentUTCTime.Date.AddDays(1);

			// настраиваем окно
			Header = "Генератор планов полетов";
			ImageKey = "date_add.png";
			InitializeEvents();
		}

		#endregion

		#region Methods

		#region Events
		/// <summary>
		/// Инициализирует события
		/// </summary>
		private void InitializeEvents()
		{
			Load += (s, e) => VisualStyle.Apply(this);
			_generateButton.Click += (s, e) => Generate();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Возвращает или устанавливает количество генерируемых полетов
		/// </summary>
		public int FlightsCount
		{
			get { return _flightsCount; }
			set { _flightsCount = value; }
		}

		/// <summary>
		/// Возвращает или устанавливает минимальное время вылета генерируемых полетов
		/// </summary>
		public DateTime MinTime
		{
			get { return _minTime; }
			set { _minTime = value; }
		}

		/// <summary>
		/// Возвращает или устанавливает максимальное время вылета генерируемых полетов
		/// </summary>
		public DateTime MaxTime
		{
			get { return _maxTime; }
			set { _maxTime = value; }
		}
		#endregion

		/// <summary>
		/// Генерирует заданное количество полетов
		/// </summary>
		public void Generate()
		{
			// создаем свежий рандом
			Random rnd = new Random((int)DateTime.UtcNow.Ticks);

			// список воздушных судов, который должен быть добавлен
			List<Flight> flights = new List<Flight>();

			// список аэропортов, в которые будет осуществляться полет
			List<MapPoint> route = Manager.Map.Points.FindAll(p => p.Type == FacilityType.Airport);

            // точки входа-выхода
            List<MapPoint> inouts = Manager.Map.Points.FindAll(p => p.IsInOut || p.IsTransferPoint);

            // With no entry or exit points on the map, airports are used for entry and exit
            // instead.
            if (inouts.Count == 0)
                inouts.AddRange(route);

			// The values are read from the controls at click time, so anything set earlier through
			// the properties is overwritten here.
			_flightsCount = (int)_flightsCountNUD.Value;
			_minTime = _minTimeDTP.Value;
			_maxTime = _maxTimeDTP.Value;

			// точки внутри зоны управления
			List<MapPoint> points = Manager.Map.Points.FindAll(p => Manager.Map.ControlArea.HasInside(p));

			// генерируем полеты и добавляем их в список полетов
			for (int i = 0; i < _flightsCount; i++)
			{
				// создаем новый воздушный судно
				Flight flight = new Flight();

				Company company = null;

				if (Company.Companies.Count > 0)
					company = Company.Companies[rnd.Next(Company.Companies.Count)];
				else
				{
					// The code is built from letters only, so the company code is always three
					// capital letters.
					string cisCode = GenerateRandomString(3, false, true);
					company = new Company() { CisCode = cisCode.Substring(0, 3), Name = GenerateRandomString(15, false, true) };
				}

				flight.AirCompany = company;
				flight.AircraftType = AircraftType.Types[rnd.Next(AircraftType.Types.Count)];

				flight.Liter = Litera.Literas[rnd.Next(Litera.Literas.Count)].Value;

				// Four digits are appended to the company code, for example a three-letter code
				// followed by "0417".
				flight.Number = company.CisCode + GenerateRandomString(4, true, false);
				flight.RegNumber = GenerateRandomString(5, true, false);

				// генерируем время
				var sec = (int)Math.Abs((_maxTime - _minTime).TotalSeconds);
				// Picks a departure offset in whole seconds inside the window, from 0 up to one
				// second short of its length. For example, a one-day window gives an offset
				// between 0 and 86399 s. If both times are equal, every flight departs exactly at
				// the minimum time. If the maximum is earlier than the minimum, the window starts
				// at the maximum time instead.
				DateTime operationTime = (_maxTime < _minTime ? _maxTime : _minTime).AddSeconds(rnd.Next(sec));

				flight.DepartureAirport = route[rnd.Next(route.Count)].Code;
				flight.ArrivialAirport = route[rnd.Next(route.Count)].Code;

				flight.PointIn = inouts[rnd.Next(inouts.Count)].Code;
				flight.PointOut = inouts[rnd.Next(inouts.Count)].Code;

				GenerateFlightRoute(flight, operationTime, points);
				flight.ExecuteState = FlightExecuteState.Departured;

				// добавляем полет в список
				flights.Add(flight);
			}

			// добавляем сгенерированные полеты в список воздушных судов
			flights.ForEach(a =>
			{
				// Flights are added to the live list only after all of them have been built.
				FlightManager.Flights.Add(a);
			});
		}

		/// <summary>
		/// Генерирует маршрут полета
		/// </summary>
		/// <param name="flight">Полет, маршрут которого нужно сгенерировать</param>
		/// <param name="startTime">Время старта</param>
		/// <param name="routePoints">Точки, через которые будет проходить маршрут</param>
		void GenerateFlightRoute(Flight flight, DateTime startTime, List<MapPoint> routePoints)
		{
			// генерируем значения скорости и высоты
			Random r = _sharedRandom;

			// разброс в скорости - 20%, но +-20%
			double k = flight.AircraftType.Vk * (1 + (r.Next(10) % 2 == 0 ? 1 : -1) * r.Next(20) / 100.0);

			// разброс по высоте - от 70% до 100%
			double h = Level.Align(AltitudeUnit.Feet, flight.AircraftType.Hmax * (r.Next(70, 101) / 100.0)).GetValue();

			// генерируем маршрут
			List<MapPoint> route = new List<MapPoint>();

			// The route gets 3 to 9 points, because the upper bound is exclusive. Points are drawn
			// with repetition, so the same point can occur several times.
			int num_points = r.Next(3, 10);

			for (int i = 0; i < num_points; i++)
				route.Add(routePoints[r.Next(routePoints.Count)]);

			// The aligned altitude is divided by ten before it goes into the route string. For
			// example, a Hmax of 10000 ft scaled by 85% gives 8500, aligned, then 850, which is
			// written as "0850". The speed above varies from -19% to +19% of Vk, so a Vk of 800
			// with a draw of 15 and a negative sign gives 680.
			h /= 10;

			// генерируем строковое представление
			string routeString = string.Format("К{0}С{1}", k.ToString("0000"), h.ToString("0000"));

			for (int i = 0; i < route.Count; i++)
				routeString += " " + route[i].Code;

			flight.RouteString = routeString;

			// задаем время отправления
			flight.DepartureTime = startTime.AddMinutes(-5);

			// задаем время входа
			flight.TimeIn = startTime;

			// The additions are wrapped in BeginUpdate and EndUpdate, and reporting is turned off
			// before EndUpdate. Calculate runs only once the point list is complete.
			flight.FlightPlan.Points.BeginUpdate();
			for (int i = 0; i < route.Count; i++)
				flight.FlightPlan.Points.Add(new FlightPoint(route[i]));

			flight.FlightPlan.Points.ForEach(fp => fp.ShouldReport = false);
			flight.FlightPlan.Points.EndUpdate();

			flight.Calculate();
		}

		/// <summary>
		/// Генерирует рандомную строку
		/// </summary>		
		/// <param name="lenght">Длина строки</param>
		/// <param name="allowNumbers">Разрешить цифры</param>
		/// <param name="allowLetters">Разрешить буквы</param>
		public static string GenerateRandomString(int lenght, bool allowNumbers, bool allowLetters)
		{
			string r = "";
			string d = "";

			Random rd = _sharedRandom;

			if (allowLetters)
				d += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

			if (allowNumbers)
				d += "0123456789";

			// At least one character set must be allowed. Otherwise d is empty and indexing it
			// fails.
			for (int i = 0; i < lenght; i++)
				r += d[rd.Next(d.Length)];

			return r;
		}

		#endregion
	}
}
