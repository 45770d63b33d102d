/*
 * A workplace variant whose constructor installs TelegramManagerOBREREN as the current telegram
 * manager and fixes the control area and the volume types that flights are intersected with. It
 * also supplies its own run settings, data layer and window list. Its flight context menu items
 * keep a telegram type or a return mode in Tag, so shared click handlers read the action from the
 * sender and the flight from the menu's Tag. These handlers queue urgent telegrams, rewrite a plan
 * for a return and send an FPL, or edit report time and altitude through an input dialog. Meteo
 * grid cells are refreshed after bulk processing and when a matching telegram finishes processing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;
using Visualization.OpenGL;

// ReSharper disable once CheckNamespace
namespace ControlsAndWindows
{
public class ArmOBREREN : Arm
	{
		#region Поля

		/// <summary>
		/// Both of these start with no image. _reportTimeItem gets one in
		/// InitializeFlightContextMenu, and _currentAltitudeItem keeps none.
		/// </summary>
		protected readonly ImageMenuItem _reportTimeItem = new ImageMenuItem("Время связи") { Image = null };
		protected readonly ImageMenuItem _currentAltitudeItem = new ImageMenuItem("Высота полета") { Image = null };
		/// <summary>
		/// OnMakeRcfAlrAnpAnvItemClick casts Tag back to TelegramType, so each of these four items
		/// must hold a TelegramType there.
		/// </summary>
		protected readonly ImageMenuItem _makeRCFItem = new ImageMenuItem("РЦФ") { Tag = TelegramType.RCF };
		protected readonly ImageMenuItem _makeALRItem = new ImageMenuItem("АЛР") { Tag = TelegramType.ALR };
		protected readonly ImageMenuItem _makeANPItem = new ImageMenuItem("АНП") { Tag = TelegramType.ANP };
		protected readonly ImageMenuItem _makeANVItem = new ImageMenuItem("АНВ") { Tag = TelegramType.ANV };
		/// <summary>
		/// ReturnClick treats Tag 1 as a direct return to the first plan point and any other value,
		/// here 2, as retracing the route.
		/// </summary>
		protected readonly ImageMenuItem _returnDirectly = new ImageMenuItem("Напрямую") { Tag = 1 };
		protected readonly ImageMenuItem _returnByRoute = new ImageMenuItem("По маршруту") { Tag = 2 };

		#endregion

		public ArmOBREREN()
		{
			AppName = "КСА ПИВП МДП";
			Description = "КСА ПИВП МДП";
			DefaultStructFileName = "struct_OBREREN.xml";
			// The control area type is stored as the integer value of VolumeType.LCP.
			ControlAreaType = (int)VolumeType.LCP;

			// The telegram manager is replaced in the constructor so that telegrams for this
			// variant go through TelegramManagerOBREREN from the start.
			TelegramManager.Current = (TelegramManager) new TelegramManagerOBREREN();
			// Restricts the volume types that FlightManager checks flights against to these four.
			FlightManager.VolumeTypesToIntersectWith = new List<VolumeType>
			                                           {
			                                           	VolumeType.Marker,
			                                           	VolumeType.SectorEshelon,
			                                           	VolumeType.SectorMinEshelon,
			                                           	VolumeType.Subsector
			                                           };
		}

		protected override void OnManagerStartProcessingLargeAmountsOfData(object sender, System.EventArgs e)
		{
			// Adds nothing to the base handling.
			base.OnManagerStartProcessingLargeAmountsOfData(sender, e);
		}

		protected override void OnManagerEndOfProcessingLargeAmountsOfData(object sender, System.EventArgs e)
		{
			// Once bulk processing ends, meteo grid cells are refreshed a single time, and nothing
			// happens if no MapChartManager element is registered.
			base.OnManagerEndOfProcessingLargeAmountsOfData(sender, e);

			var mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
			// ReSharper disable once InvertIf
			if (!ReferenceEquals(null, mapChartManager))
				mapChartManager.UpdateMeteoGridCells();
		}

		protected override void OnTelegramUpdated(object sender, TelegramUpdatedEventArgs e)
		{
			base.OnTelegramUpdated(sender, e);
			// All four conditions must hold: the layer is enabled, TelegramManagerOBREREN
			// classifies the telegram as a meteo grid one, and the update is a state change that
			// reached Processed. Other updates get only the base handling.
			if (RunSettings.Settings.SupportKhabMeteoLayer && 
				TelegramManagerOBREREN.Current.IsKhabarovskMeteoGridTelegram(e.Telegram) && 
				e.Reason == TelegramUpdatedReason.TelegramProcessStateChanged &&
				e.Telegram.ProcessState == TelegramProcessState.Processed)
			{
				//Обновление метеосетки МДП только для хабаровска
				var mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
				if (ReferenceEquals(null, mapChartManager))
					return;
				mapChartManager.UpdateMeteoGridCells();
			}
		}

		/// <summary>
		/// Hides the base Current and yields null when App.Current is not this variant.
		/// </summary>
		public static new ArmOBREREN Current => App.Current as ArmOBREREN;

		protected override void InitializeRunSettings(RunSettings runSettings)
		{
			// Only fixed values are assigned here. Flags reassigned in the additional block keep
			// their later value, so MapWindowMeteoTSSB ends true even though it is first set
			// false.
			runSettings.MapWindowVectorLength = true;
			runSettings.MapWindowVectors = true;
			runSettings.MapWindowNotes = true;
			runSettings.MapWindowWeather = true;
			runSettings.MapWindowMeteoTSSB = false;
			runSettings.MapWindowPlay = true;
			
			runSettings.IsMessageProcessingArmOrServer = false;
			runSettings.IsGC = false;
            runSettings.IsOBREREN = true;
            runSettings.IsRPL = false;

			runSettings.UsePeleng = true;
			runSettings.UseWinFormsWebBrowser = false;
			runSettings.DBConnect = true;
			runSettings.DBTelegramSync = true;
			runSettings.DBFlightsSync = false;

			runSettings.CropRouteByControlArea = true;

			runSettings.AutoAcceptTelegrams = false;
			runSettings.AutoIgnoreTelegrams = true;
			runSettings.AutoIgnoreOutdatedTelegrams = false;
			runSettings.AutoAcceptOperativeTelegrams = true;
			runSettings.AllowFlightWoRoute = false;
			runSettings.GetFlightIdFromFlightInfo = true;

			runSettings.ShowTelegramParseProgress = true;
			runSettings.AirlineDeterminedByClient = true;
			runSettings.ControlAreaLargerThenZone = false;
			runSettings.RequireDepArr = true;
			runSettings.RequireFli = true;
			runSettings.RequirePapDepArr = true;
			runSettings.RemoveEmptyVolumesOnMapLoad = true;
			// The 1.0 keeps the division in floating point, giving about 0.3333; integer 1/3 would
			// give 0.
			runSettings.GridLatitudeStep = 1.0/3.0;
			runSettings.GridLongitudeStep = 0.5;
			runSettings.LoadLastSession = true;
			runSettings.SaveLastSession = true;
			runSettings.ValidateMapOnStart = true;


			#region Доп. настройки

			runSettings.ShowChart = true;
			runSettings.MapWindowVectorLength = true;
			runSettings.MapWindowVectors = true;
			runSettings.MapWindowNotes = true;
			runSettings.MapWindowWeather = true;
			runSettings.MapWindowMeteoTSSB = true;
			runSettings.MapWindowPlay = true;

			runSettings.SupportKhabMeteoLayer = true;
			runSettings.MapWindowFrequencysTSB = true;
			runSettings.MapWindowRouteCaptionsTSB = true;
			runSettings.MapWindowLprTSB = true;
			#endregion

		}

		protected override void InitializeDBConnection()
		{
			// The equipment monitor, when present, receives the data layer only if it implements
			// IEquipmentStateControl, and null otherwise.
			Manager.DataConnection = new Zentenor.Navigation.DataAccessLayer_OBREREN();
			if (!ReferenceEquals(null, _subdDEIH))
				_subdDEIH.Equipment = Manager.DataConnection as IEquipmentStateControl;

			// With DBConnect off, the layer exists but is never opened here.
			if (RunSettings.Settings.DBConnect)
				Manager.DataConnection.Open();
		}

		protected override List<string> GetWindowsForWorkplaceType()
		{
			// List.Remove returns false for a name that is absent, so these removals don't fail
			// when the base list lacks one of them.
			var result = base.GetWindowsForWorkplaceType();
			result.Remove("TelegramTemplatesWindow");
			result.Remove("SectorLoadsWindow");
			result.Remove("RouteMakerWindow");
			return result;
		}
		
		protected override void OnArmStartWorking(object sender, System.EventArgs e)
		{
			base.OnArmStartWorking(sender, e);
			// The peleng manager is initialized after base start handling and before its manager
			// is handed to the equipment monitor, and that hand-off is skipped when the monitor is
			// null.
			PelengManager.PelengManagerInit();
			if (!ReferenceEquals(null, _arpDEIH))
				_arpDEIH.Equipment = PelengManager.Manager;
		}

		protected override void InitializeEvents()
		{
			// Base events are wired first. Four telegram items share one handler and two return
			// items share another, each telling itself apart by Tag. Each call adds the handlers
			// again, so one call per instance avoids duplicate firing.
			base.InitializeEvents();
			_makeRCFItem.Click += OnMakeRcfAlrAnpAnvItemClick;
			_makeALRItem.Click += OnMakeRcfAlrAnpAnvItemClick;
			_makeANPItem.Click += OnMakeRcfAlrAnpAnvItemClick;
			_makeANVItem.Click += OnMakeRcfAlrAnpAnvItemClick;

			_returnDirectly.Click += ReturnClick;
			_returnByRoute.Click += ReturnClick;

			_reportTimeItem.Click += OnReportTimeItemClick;
			_currentAltitudeItem.Click += OnCurrentAltitudeItem;
		}

		public override List<VolumeType> GetVolumeTypesListForCreateNewVolumeFromMenuOnMapWindow()
		{
			// A new list is built on every call, so a caller can change it without affecting later
			// calls.
			return new List<VolumeType>(new[]
				       {
					       VolumeType.Subsector,
					       VolumeType.Sector,
					       VolumeType.SectorMinEshelon,
					       VolumeType.SectorEshelon,
					       VolumeType.Marker
				       });
		}

		public override List<VolumeType> GetVolumeListForGuides()
		{
			// Ten volume types are offered for guides, again as a new list on each call.
			return new List<VolumeType>(new[]
				       {
					       VolumeType.StateBorderSpace,
					       VolumeType.AirportSpace,
					       VolumeType.Sector,
					       VolumeType.RestrictedZone,
						   VolumeType.Subsector,
						   VolumeType.Marker,
						   VolumeType.SectorMinEshelon,
						   VolumeType.SectorEshelon,
						   VolumeType.Special,
						   VolumeType.KDPMVL
				       });
		}

		protected override void InitializeFlightContextMenu()
		{
			// The image is set here because the field initializer left it null.
			_reportTimeItem.Image = Resources.AllImages["time.png"];

			// Меню "Прикрепить"
			var attachMenu = new ImageMenuItem("Прикрепить") { Image = Resources.AllImages["email_attach.png"] };
			attachMenu.MenuItems.Add(_addNoteItem);
			attachMenu.MenuItems.Add(_addFileItem);

			// Меню "Отправить срочное сообщение"
			var urgentMessageMenu = new ImageMenuItem("Отправить срочное сообщение") { Image = Resources.AllImages["page_add.png"] };
			urgentMessageMenu.MenuItems.AddRange(new[] { _makeRCFItem, _makeALRItem, _makeANPItem, _makeANVItem });

			// Меню возврата
			var returnMenu = new ImageMenuItem("Возврат") { Image = Resources.AllImages["arrow_rotate_clockwise.png"] };
			returnMenu.MenuItems.AddRange(new ImageMenuItem[] { _returnByRoute, _returnDirectly });

			// The array order is the order shown to the user, with separators between groups. The
			// items mix fields of this class with inherited ones such as _depItem and
			// _propertiesItem.
			_flightContextMenu.MenuItems.AddRange(new ImageMenuItem[]
			                                      {
			                                      	_depItem,
			                                      	_dlaItem,
			                                      	_reportItem,
			                                      	_arrItem,
			                                      	_cnlItem,
			                                      	new SeparatorMenuItem(),
			                                      	_reportTimeItem,
			                                      	_currentAltitudeItem,
			                                      	new SeparatorMenuItem(),
			                                      	urgentMessageMenu,
			                                      	new SeparatorMenuItem(),
			                                      	_makeFPLItem,
			                                      	_makeIFPLItem,
			                                      	new SeparatorMenuItem(),
			                                      	attachMenu,
			                                      	new SeparatorMenuItem(),
			                                      	returnMenu,
			                                      	_rerouteItem,
			                                      	new SeparatorMenuItem(),
			                                      	_makeRegularItem,
			                                      	_flightReportItem,
			                                      	_propertiesItem
			                                      });
		}

		protected void ReturnClick(object sender, System.EventArgs e)
		{
			// Tag holds 1 or 2. The flight comes from the context menu's Tag, and nothing happens
			// when that is unset.
			var returnBy = (int)(sender as Menu).Tag;

			if (ReferenceEquals(null, _flightContextMenu.Tag))
				return;

			var flight = (Flight)_flightContextMenu.Tag;

			// The plan needs at least two points and a position active at the current UTC time;
			// otherwise it is left untouched.
			if (flight.FlightPlan.Points.Count < 2 ||
				!flight.ActiveSpotNow(Manager.CurrentUTCTime))
				return;

			FlightPoint fp = flight.Spot;
			// fp1 copies the first plan point before trimming, so a direct return still has it
			// even if the trim removes every point.
			FlightPoint fp1 = new FlightPoint(flight.FlightPlan.First.Point);
			FlightPart fpart = flight.GetFlightPart(Manager.CurrentUTCTime);
			int indx = Utils.GetIndexByRE(flight.FlightPlan.Points, fpart.Second);
			// Points from the index of the current part's second point onward are dropped. For
			// example, a plan A,B,C,D,E with index 3 keeps A,B,C.
			flight.FlightPlan.Points.RemoveRange(indx, flight.FlightPlan.Points.Count - indx);

			//Промежуточная точка
			flight.FlightPlan.Points.Add(new FlightPoint(fp)
			                             	{
			                             		Purpose = SpecialPointPurpose.FlightReturn,
			                             		ShouldReport = false,
			                             		Time = Manager.CurrentUTCTime,
			                             		TimeActual = Manager.CurrentUTCTime
			                             	});

			// A direct return appends only the first point, giving A,B,C,R,A. Retracing the route
			// walks the kept points backwards, which still sit below indx because new points go to
			// the end, giving A,B,C,R,C,B,A.
			if (returnBy == 1)
				flight.FlightPlan.Points.Add(new FlightPoint(fp1.Point));
			else
			{
				for (int i = indx - 1; i >= 0; i--)
					flight.FlightPlan.Points.Add(new FlightPoint(flight.FlightPlan.Points[i].Point));
			}

			// The rewritten plan is recalculated before the execution state is set to Invalid and
			// an FPL is generated from it and queued with priority GG.
			flight.Calculate();
			flight.ExecuteState = FlightExecuteState.Invalid;

			var telegramText = flight.GenerateMessage(TelegramType.FPL);
			TelegramManager.Current.AddTelegram(telegramText,
					PriorityRank.GG, Utils.Settings.DefaultAftnMailingList, flight, false);
		}

		protected void OnMakeRcfAlrAnpAnvItemClick(object sender, System.EventArgs e)
		{
			// The type comes from the clicked item's Tag, which the four urgent items set in their
			// initializers.
			var telegramType = (TelegramType)(sender as Menu).Tag;

			if (ReferenceEquals(null, _flightContextMenu.Tag))
				return;

			// Generation and queueing errors are logged instead of reaching the menu. On success,
			// the new telegram, queued with priority DD, is raised as the selected draft.
			try
			{
				var flight = (Flight)_flightContextMenu.Tag;
				var text = flight.GenerateMessage(telegramType);
				var telegram = TelegramManager.Current.AddTelegram(text,
							   PriorityRank.DD,
							   Utils.Settings.DefaultAftnMailingList,
							   flight, false);
				TelegramManager.RaiseSelectedDraftTelegramEvent(telegram, true);
			}
			catch (System.Exception ex)
			{
				Utils.Log.Add(ex);
			}
		}

		protected virtual void OnReportTimeItemClick(object sender, System.EventArgs e)
		{
			if (ReferenceEquals(null, _flightContextMenu.Tag))
				return;

			var flight = _flightContextMenu.Tag as Flight;

			var window = new InputStringWindow();
			window.Header = flight.NumberWithReg;
			window.InputHeaderText = @"Время";
			// The default is one hour past the current UTC time in HHmm form, so 14:20 gives 1520.
			window.InputString = Manager.CurrentUTCTime.AddHours(1).ToString("HHmm");
			var res = DialogResult.None;
			res = window.ShowDialog();
			if (res != DialogResult.OK)
				return;

			// Null means the text didn't parse and leads to the message. A parsed span is turned
			// into the report time by GetNearTime, relative to the next reporting point.
			var timespanResult = FlightPlan.SafeParseSpan(window.InputString);
			if (timespanResult != null)
				flight.ReportTime = flight.GetNearTime(flight.FlightPlan.GetNextReportingPoint(), timespanResult.Value);
			else
				MessageBoxWindow.Show("Неправильное значение времени", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		protected virtual void OnCurrentAltitudeItem(object sender, System.EventArgs e)
		{
			if (ReferenceEquals(null, _flightContextMenu.Tag))
				return;

			var flight = _flightContextMenu.Tag as Flight;

			var window = new InputStringWindow();
			window.Header = flight.NumberWithReg;
			window.InputHeaderText = @"Высота";
			// Prefills the altitude of the current part's first point. "F00" is fixed-point with
			// precision 0, so 3500.6 shows as 3501.
			window.InputString = flight.GetFlightPart(Manager.CurrentUTCTime).First.Altitude.ToString("F00");
			var res = DialogResult.None;
			res = window.ShowDialog();
			if (res != DialogResult.OK)
				return;

			int intR;
			// Only whole numbers are accepted, so 3500.5 fails TryParse, shows the message and
			// leaves CurrentAltitude unchanged.
			if (int.TryParse(window.InputString, out intR))
				flight.CurrentAltitude = intR;
			else
				MessageBoxWindow.Show("Неправильное значение времени", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
		}
	}
}
