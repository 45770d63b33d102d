using System;
using System.IO;
using System.ComponentModel;

namespace BaseCommonLibrary
{
	//Настройки приложения, используемые при запуске,
	//не могут изменяться во время исполнения.
	[Serializable()]
	[TypeConverterAttribute(typeof(ExpandConverter))]
	public class RunSettings
	{
		#region Поля и свойства

		#region Поля

		/// <summary>
		/// Computed once in the static constructor. It does not change when Settings is replaced by
		/// LoadRunSettings.
		/// </summary>
		static bool _linux;

		#endregion Поля

		#region Свойства

		/// <summary>
		/// Replaced as a whole by LoadRunSettings, so callers should read Settings each time rather
		/// than caching the instance.
		/// </summary>
		private static RunSettings _settings = new RunSettings();

		public static RunSettings Settings
		{
			get
			{
				return _settings;
			}
		}

		public static bool Linux
		{
			get
			{
				return _linux;
			}
		}

		#region Инициализация

		static RunSettings()
		{
			// The value 128 is checked as well as the named Unix and MacOSX platforms.
			_linux = Environment.OSVersion.Platform == PlatformID.Unix ||
				Environment.OSVersion.Platform == PlatformID.MacOSX ||
				(int)Environment.OSVersion.Platform == 128;
		}

		#endregion Инициализация

		#region Общие

		#region UI
		//Загружать историю телеграмм при запуске.
		public bool LoadTelegrams { get; set; }

		//Загружать последнюю сессию работы программы.
		public bool LoadLastSession { get; set; }

		//Сохранять последнюю сессию работы программы.
		public bool SaveLastSession { get; set; }

		//Открывать диаграмму последнего дня.
		public bool ShowChart { get; set; }

		public bool LoadGis { get; set; }

		//Использовать пеленг по телеграмме AFK
		public bool UsePeleng { get; set; }

		//Использовать работу e-mail: отправка телеграмм, сообщения о не принятых телеграммах и т.д.
		public bool UseEMail { get; set; }

		#endregion UI
		#region Работа с базами данных
		//Подключаться к базам данных
		public bool DBConnect { get; set; }

		//Синхронизировать базу телеграмм.
		public bool DBTelegramSync { get; set; }

		//Синхронизировать базу плановых полетов.
		public bool DBFlightsSync { get; set; }
		#endregion Работа с базами данных
		#endregion Общие

		#region Флаги для глобального использования в разных программах.
		//Обрезать маршруты по контрольным зонам полетов (не использовать точки за пределами контрольной зоны)
		public bool CropRouteByControlArea { get; set; }

		//Использовать FlightId по телеграмме FPL
		public bool GetFlightIdFromFlightInfo { get; set; }

		//Показывать отчет о загрузке телеграмм
		public bool ShowTelegramParseProgress { get; set; }

		//Авиакомпанию определять по тексту телеграммы, а не по полю airline.
		public bool AirlineDeterminedByClient { get; set; }

		//Контрольная зона больше зоны МДП
		public bool ControlAreaLargerThenZone { get; set; }

		//Искать точки по имени для полей FPL
		public bool SearchMapPointsForFields { get; set; }

		//Использовать компонент Internet Explorer для отображения HTML.
		public bool UseWinFormsWebBrowser { get; set; }

		//Поддержка вращающихся подписей на диаграмме высот и скорости 
		public bool SupportRotatingCaptionsOnChart { get; set; }

		// Удалять пустые и повторяющиеся объемы после загрузки карты.
		public bool RemoveEmptyVolumesOnMapLoad { get; set; }

		// Автоматически проверять карту на корректность при запуске.
		public bool ValidateMapOnStart { get; set; }

		// Признак, по которому определяетяс, это АРМ обработки телеграмм или известный сервер обработки телеграмм.
		public bool IsMessageProcessingArmOrServer { get; set; }
		#endregion Флаги для глобального использования в разных программах.

		#region Тип рабочего места.
		/// <summary>
		/// The workplace flags are set together by DetermineOptions from one WorkplaceType string.
		/// IsGC and IsOBREREN are always opposite after that call, and IsRPL can be true alongside
		/// IsGC.
		/// </summary>
		public bool IsGC { get; set; }
		public bool IsOBREREN { get; set; }
		public bool IsRPL { get; set; }
		#endregion Тип рабочего места.

		#region Настройки для загрузки полетов из баз данных в бланки полетов
		public bool CheckAircraftSpeed { get; set; }
		public bool AllowFlightWoRoute { get; set; }
		public bool AcceptSecondFpl { get; set; }
		public bool RequireDepArr { get; set; }
		public bool RequireFli { get; set; }
		public bool RequirePapDepArr { get; set; }
		#endregion Настройки для загрузки полетов из баз данных в бланки полетов

		#region Настройки, используемые при παре FPL – DEP(DLA) – NPL
		//Автоматически добавлять новые точки.
		public bool AutoAddNewPoints { get; set; }
		#endregion Настройки, используемые при παре FPL – DEP(DLA) – NPL

		#region Настройки, используемые при загрузке полетов в диаграммы, таблицы и письма.
		//Автоматически прочитывать устаревшие телеграммы  
		public bool AutoIgnoreOutdatedTelegrams { get; set; }

		//Автоматически прочитывать устаревшие телеграммы  
		public bool AutoIgnoreTelegrams { get; set; }

		//Автоматически отправлять входящие автоматические телеграммы  
		public bool AutoAcceptTelegrams { get; set; }

		//Автоматически отправлять обновленные операт. телеграммы  
		public bool AutoAcceptOperativeTelegrams { get; set; }
		#endregion Настройки, используемые при загрузке полетов в диаграммы, таблицы и письма.

		#region Настройки по умолчанию для MapWindow.
		public double GridLatitudeStep { get; set; }

		public double GridLongitudeStep { get; set; }

		public bool MapWindowVectorLength { get; set; }
		public bool MapWindowVectors { get; set; }
		public bool MapWindowNotes { get; set; }
		public bool MapWindowWeather { get; set; }
		public bool MapWindowMeteoTSSB { get; set; }
		public bool MapWindowPlay { get; set; }

		public bool SupportKhabMeteoLayer { get; set; }
		public bool MapWindowFrequencysTSB { get; set; }
		public bool MapWindowRouteCaptionsTSB { get; set; }
		public bool MapWindowLprTSB { get; set; }
		#endregion Настройки по умолчанию для MapWindow.

		#endregion Свойства

		#endregion Поля и свойства

		#region Методы

		#region Открытые

		#region Сериализация.
		public static void SaveRunSettings()
		{
			try
			{
				// Errors are only logged, so a failed save leaves no trace for the caller except
				// the log.
				String filename = Utils.ExtendPathToLocalData(ZENDALOR.App.Current.DefaultRunSettingsFileName);
				StaticSerializer.SerializeToXml(filename, _settings);
			}
			catch (Exception e)
			{
				Utils.Log.Add(e);
			}
		}

		/// <summary>
		/// Returns true only if the file existed and parsed. A missing or broken file keeps the
		/// current Settings instance and returns false.
		/// </summary>
		public static bool LoadRunSettings()
		{
			try
			{
				String filename = Utils.ExtendPathToLocalData(ZENDALOR.App.Current.DefaultRunSettingsFileName);
				if (File.Exists(filename))
				{
					// Properties absent from the XML keep the values set by the parameterless
					// constructor.
					_settings = StaticSerializer.DeserializeFromXml<RunSettings>(filename);
					return true;
				}
			}
			catch (Exception e)
			{
				Utils.Log.Add(e);
			}
			return false;
		}
		#endregion Сериализация.

		#endregion Открытые

		#region Закрытые

		/// <summary>
		/// These defaults apply to a fresh instance and to values missing from a loaded file.
		/// DetermineOptions overwrites most of them.
		/// </summary>
		public RunSettings()
		{
			//Установка флагов многократного использования в разных программах в значения по умолчанию независимо
			//от программы и рабочего места
			#region Настройки

			UseEMail = true;
			GetFlightIdFromFlightInfo = true;
			ShowTelegramParseProgress = true;
			AirlineDeterminedByClient = true;
			RemoveEmptyVolumesOnMapLoad = true;
			
			GridLatitudeStep = 1;
			GridLongitudeStep = 1;

			UseWinFormsWebBrowser = true;

			IsGC = true;
			IsOBREREN = false;
			IsRPL = false;
			#endregion Настройки
		}

		//Устанавливает настройки зависимые от рабочего места и тех программ, которые запущены.
		public void DetermineOptions()
		{
			// The workplace flags are computed first because the options below read them through
			// Settings.
			IsMessageProcessingArmOrServer = Utils.Settings.WorkplaceType == "MessageProcessing" ||
											 Utils.Settings.WorkplaceType == "MessageProcessingServer";
			IsGC = Utils.Settings.WorkplaceType != "OBREREN";
			IsOBREREN = Utils.Settings.WorkplaceType == "OBREREN";
			IsRPL = Utils.Settings.WorkplaceType == "RPL";

			#region Настройки для рабочих мест
			LoadLastSession = IsOBREREN;
			UsePeleng = false;
			UseWinFormsWebBrowser = false;
			DBConnect = true;
			// This reads Settings.IsOBREREN, the static instance, not this object. It gives the right
			// result only when DetermineOptions is called on Settings itself.
			DBTelegramSync = Utils.Settings.WorkplaceType == "MessageProcessing" || Settings.IsOBREREN;

			DBFlightsSync = false;

			#region Настройки, используемые при загрузке полетов в диаграммы, таблицы и письма.
			// As above, this depends on the static instance, so call this method on
			// RunSettings.Settings.
			CropRouteByControlArea = !Settings.IsGC;
			AutoAcceptTelegrams = Utils.Settings.WorkplaceType == "MessageProcessing";
			#endregion Настройки, используемые при загрузке полетов в диаграммы, таблицы и письма.

			AutoAcceptOperativeTelegrams = true;
			AutoIgnoreTelegrams = true;

			AutoIgnoreOutdatedTelegrams = true;

			GetFlightIdFromFlightInfo = Utils.Settings.WorkplaceType != "MessageProcessing";
			ShowTelegramParseProgress = true;
			AirlineDeterminedByClient = Utils.Settings.WorkplaceType != "MessageProcessing";
			// Enabled for every workplace type except OBREREN and the four ARM types listed here.
			ControlAreaLargerThenZone = !Settings.IsOBREREN && Utils.Settings.WorkplaceType != "ARMADP" &&
										Utils.Settings.WorkplaceType != "ARMRC" &&
										Utils.Settings.WorkplaceType != "ARMZCUC" &&
										Utils.Settings.WorkplaceType != "ARMMDP";
			RemoveEmptyVolumesOnMapLoad = Settings.IsOBREREN;

			#region Настройки модуля редактировании FPL.
			AllowFlightWoRoute = false;
			AcceptSecondFpl = false;
			#endregion Настройки модуля редактировании FPL.

			ValidateMapOnStart = true;
			CheckAircraftSpeed = true;
			SearchMapPointsForFields = true;
			#region Настройки для загрузки полетов из баз данных в бланки полетов.
			RequireDepArr = true;
			RequireFli = true;
			RequirePapDepArr = true;
			#endregion Настройки для загрузки полетов из баз данных в бланки полетов.

			#region Настройки, используемые при паре FPL – DEP(DLA) – NPL
			AutoAddNewPoints = false;
			#endregion Настройки, используемые при паре FPL – DEP(DLA) – NPL

			#region Настройки по умолчанию для MapWindow.
			ShowChart = true;
			// Example: an OBREREN workplace gets a 0.25-degree map grid, and all others get 5 degrees.
			// Both differ from the constructor default of 1.
			GridLatitudeStep = Settings.IsOBREREN ? 0.25 : 5;
			GridLongitudeStep = Settings.IsOBREREN ? 0.25 : 5;

			MapWindowVectorLength = true;
			MapWindowVectors = true;
			MapWindowNotes = true;
			MapWindowWeather = true;
			MapWindowMeteoTSSB = true;
			MapWindowPlay = true;

			SupportKhabMeteoLayer = IsOBREREN;
			MapWindowFrequencysTSB = IsOBREREN;
			MapWindowRouteCaptionsTSB = true;
			MapWindowLprTSB = IsOBREREN;
			#endregion Настройки по умолчанию для MapWindow.
			#endregion Настройки для рабочих мест
		}
		#endregion Закрытые

		//Признак телеграммного вьювера.
		#region IsTelegramViewer
		public bool IsTelegramViewer { get; set; }
		#endregion IsTelegramViewer

		#endregion Методы
	}
}
