/*
 * Models one flight as the system holds it: identity, airports, planned and actual times, a
 * FlightPlan with its points, the operating company, source telegrams and the airspace volumes the
 * route crosses. Outgoing text is produced in two styles: ADEXP-like blocks (IARR, ICNL, IDEP,
 * IDLA, IFLI, IRPL, IFPL) built line by line from small Append helpers, and ICAO-style telegrams
 * (FPL, PLN, operative messages, field 18) built with String.Format. Route geometry, timing and
 * extrapolation are delegated to the owned FlightPlan, whose PropertyChanged is re-raised here
 * with a "FlightPlan;" prefix. Custom ISerializable code writes fields under short keys, and after
 * deserialization the OnDeserialized handler rebinds zones and company to the current map and
 * catalog and recreates the non-serialized objects. Tracked setters raise events only on a real
 * change and record first-old and latest-new values per property until the next BeginUpdate.
 */
namespace ZENDALOR {
	using System;
	using System.Linq;
	using Coordinates;
	using BaseCommonLibrary;
	using static BaseCommonLibrary.Utils;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using System.Text;
	
	[Serializable]
	public class Flight: AirspaceElement, IEquatable<Flight> {
		#region Поля
		/// <summary>
		/// Read and written only through RplId; its setter raises an event on every assignment,
		/// changed or not.
		/// </summary>
		protected decimal _rpl_id;
		/// <summary>
		/// Planned departure time. The DepartureTime setter moves TimeIn and ArrivialTime by the
		/// same delta, Calculate derives _Tarr from it, and EET values in GetEETList are offsets
		/// from it.
		/// </summary>
		protected DateTime _Tdep;
		/// <summary>
		/// Filled by Calculate as _Tdep plus the plan's fly time when it still holds
		/// DateTime.MinValue or DateTime.MaxValue.
		/// </summary>
		protected DateTime _Tarr;
		/// <summary>
		/// '\0' means unset; GenerateFPL and GeneratePLN print 'Ж' in that case.
		/// </summary>
		protected char _flightRule;
		/// <summary>
		/// Route text. UpdateRouteString overwrites it with the plan's generated route prefixed by
		/// speed and altitude, bypassing RouteString and its event.
		/// </summary>
		protected string _routeString;
		protected string _permission;
		protected string _meteoMinimum;
		protected string _fioKVS;
		protected string _equipment;
		protected string _vrlEquipment;
		protected string _eet;
		protected string _lce;
		protected string _rAlt;
		protected string _rtf;
		protected string _rtg;
		protected string _tre;
		protected string _typ;
		protected string _razr;
		/// <summary>
		/// Null means "derive it": the Transit getter then computes the value from the plan's land
		/// and uprise points.
		/// </summary>
		protected bool? _isTransit;
		protected bool _editing;
		/// <summary>
		/// Not written by GetObjectData, so a deserialized flight starts with Conflicted false.
		/// </summary>
		[NonSerialized]
		protected bool _conflicted;
		/// <summary>
		/// Recomputed from the number by the Number setter through IsCharterNumber; it is not among
		/// the keys written by GetObjectData.
		/// </summary>
		protected bool _charter;
		/// <summary>
		/// True only while Calculate runs.
		/// </summary>
		protected bool _preprocessing;
		/// <summary>
		/// Set to true by UpdateZoneIntersects.
		/// </summary>
		protected bool _zoneZntersected;
		/// <summary>
		/// Unknown makes the Priority getter derive a value; only the Liter outcome is stored back
		/// here.
		/// </summary>
		protected FlightPriority _priority;
		protected StatePriority _statePriority;
		/// <summary>
		/// Because GetObjectData writes values explicitly, this attribute does not stop
		/// _executeState from being saved under key "k"; the same holds for _flightState under "l".
		/// </summary>
		[NonSerialized]
		protected FlightExecuteState _executeState;
		/// <summary>
		/// Set by DetermineFlightRouteType or the RouteType setter; not among the serialized keys.
		/// </summary>
		protected FlightRouteType _routeType;
		[NonSerialized]
		protected FlightEditState _editState;
		[NonSerialized]
		protected FlightReportingState _reportState;
		protected FlightSpaceType _spaceType;
		protected FlightPlan _plan;
		protected Company _company;
		/// <summary>
		/// Recreated in OnDeserializedMethod; its setter only keeps the value when the log is
		/// enabled.
		/// </summary>
		[NonSerialized]
		protected CommandHistory _history;
		/// <summary>
		/// The three position objects are created in the parameterless constructor and again after
		/// deserialization, each bound to this flight.
		/// </summary>
		[NonSerialized]
		protected FlightMoment _currentPosition;
		[NonSerialized]
		protected FlightMoment _extrapolatedPosition;
		[NonSerialized]
		protected FlightMoment _prognosisPosition;

		protected DateTime _reportTime = DateTime.MaxValue;
		/// <summary>
		/// PointIn and PointOut are copied by the copy constructor, serialized under "pi" and "po",
		/// and pushed into SearchFlightInfo.
		/// </summary>
		public string PointIn = string.Empty;
		public string PointOut = string.Empty;
		protected string _regNumber = "";
		protected string _departureAirport = "";
		protected string _arrivialAirport = "";
		protected string _liter = "";
		protected string _remark = string.Empty;
		protected List<string> _altPorts = new List<string>();
		/// <summary>
		/// Cast to char when written into telegrams and XML, so each FlightType value doubles as a
		/// one-character code.
		/// </summary>
		protected FlightType _flightType = ZENDALOR.FlightType.Other;
		[NonSerialized]
		protected FlightTelegramState _flightState = FlightTelegramState.Planned;
		/// <summary>
		/// Default instance survives when key "di" is absent; the Diagnostics getter recreates it
		/// if it was replaced by null.
		/// </summary>
		protected Diagnostics _diagnostics = new Diagnostics();
		/// <summary>
		/// Telegrams and other inputs this flight was built from; after deserialization the first
		/// entry, if it is a Telegram, becomes Info.Telegram.
		/// </summary>
		protected EventedList<IFlightSource> _sources = new EventedList<IFlightSource>();
		protected EventedList<AftnAddress> _additionsMailingList = new EventedList<AftnAddress>();
		public FlightInfo Info = new FlightInfo();
		protected SearchFlightInfo _searchFlightInfo = new SearchFlightInfo();
		/// <summary>
		/// Keyed by property name; each Pair holds the value before the first change and the most
		/// recent value since the last BeginUpdate.
		/// </summary>
		protected Dictionary<string, Pair<object, object>> _changedPropertiesAndValues = new Dictionary<string, Pair<object, object>>();
		/// <summary>
		/// Keyed by airspace volume; SyncronizeReferences rebuilds it so keys are the current map's
		/// volume instances.
		/// </summary>
		protected Dictionary<AirspaceVolume, List<ZoneIntersect>> _zoneIntersects = new Dictionary<AirspaceVolume, List<ZoneIntersect>>();
		#endregion

		#region Методы для IFLI
		/// <summary>
		/// Arrival report: the ADA/ATA lines take date and HHmm time from ArrivialTime, and each
		/// line appears in the order of the Append calls below.
		/// </summary>
		public string GenerateIARR() {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("-TITLE IARR");

			AppendEobd(sb);

			AppendAda(sb, true);

			AppendArcid(sb);
			AppendAdep(sb);
			AppendAdes(sb);
			AppendAdarr(sb);
			AppendReg(sb);

			return sb.ToString();
		}

		/// <summary>
		/// Cancellation report with a fixed remark, which AppendRmk upper-cases and trims before
		/// writing.
		/// </summary>
		public string GenerateICNL() {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("-TITLE ICNL");

			AppendEobd(sb);

			AppendArcid(sb);
			AppendAdep(sb);
			AppendAdes(sb);

			AppendRmk(sb, "ОТМЕНА ВЫПОЛНЕНИЯ РЕЙСА");

			return sb.ToString();
		}

		/// <summary>
		/// Departure report; ADD and ATD both come from DepartureTime, so the actual departure is
		/// whatever that property holds when this runs.
		/// </summary>
		public string GenerateIDEP() {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("-TITLE IDEP");

			AppendEobd(sb);

			AppendAdd(sb, true);

			AppendArcid(sb);
			AppendAdep(sb);
			AppendAdes(sb);

			AppendReg(sb);

			return sb.ToString();
		}

		/// <summary>
		/// Delay report. EOBD/EOBT and IOBD/IOBT are both read from DepartureTime, so the two pairs
		/// always carry identical values.
		/// </summary>
		public string GenerateIDLA() {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("-TITLE IDLA");

			AppendEobd(sb, true);
			AppendIobd(sb, true);

			AppendArcid(sb);
			AppendAdep(sb);
			AppendAdes(sb);
			AppendReg(sb);

			return sb.ToString();
		}

		/// <summary>
		/// Single point report: title, aircraft id and one -PT line describing the given point.
		/// </summary>
		public string GenerateIFLI(FlightPointInfo point) {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("-TITLE IFLI");

			AppendIfplid(sb);
			AppendArcid(sb);
			AppendPt(sb, point);

			return sb.ToString();
		}

		/// <summary>
		/// Repetitive-plan block; the FSTDAY/LSTDAY/DAYS lines appear only when this object is an
		/// RPLFlight.
		/// </summary>
		public string GenerateIRPL() {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("-TITLE IRPL");

			AppendRplWorkTimes(sb);

			AppendArcid(sb);
			AppendArctyp(sb);

			AppendEobd(sb);

			AppendAdep(sb);
			AppendAdes(sb);

			AppendTtleet(sb);
			AppendSpeed(sb);
			AppendAltitude(sb);

			AppendRoute15(sb);

			AppendEet(sb);

			AppendOpr(sb);

			return sb.ToString();
		}

		/// <summary>
		/// Full ADEXP plan. Airports the map knows but marks as unofficial are replaced by ЗЗЗЗ and
		/// their map code goes into DEPZ or DESTZ; unofficial route points are declared in -GEO
		/// lines before the RTEPTS block.
		/// </summary>
		public string GenerateIFPL(string mailingList = null) {
			MapPoint departurePoint = Map.Current.FindPoint(_departureAirport);

			string departureAirport = _departureAirport,
				depz = String.Empty;

			// An airport code the map cannot find is written unchanged, with no DEPZ line.
			if (departurePoint != null && !departurePoint.IsOfficial()) {
				departureAirport = "ЗЗЗЗ";
				depz = String.Format("-DEPZ {0}\r\n", departurePoint.Code);
			}

			MapPoint arrivialPoint = Map.Current.FindPoint(_arrivialAirport);
			string arrivialAirport = _arrivialAirport,
				destz = String.Empty;

			if (arrivialPoint != null && !arrivialPoint.IsOfficial()) {
				arrivialAirport = "ЗЗЗЗ";
				destz = String.Format("-DESTZ {0}\r\n", arrivialPoint.Code);
			}

			// The REG line, with its own CRLF, is included only for a non-blank registration.
			string regNumber = String.IsNullOrWhiteSpace(RegNumber) ? String.Empty : "-REG " + RegNumber + "\r\n";

			string remark2 = String.IsNullOrWhiteSpace(_remark) ? String.Empty : "-RMK " + _remark;

			string waipointsString = String.Empty;
			int geoCount = 0;

			string points = String.Empty;
			geoCount = 0;
			// Walks plan points in order, building one -PT line per named route point or zone.
			for (int i = 0; i < _plan.Points.Count; i++) {
				FlightPoint p = _plan.Points[i];
				// Points that are neither named route points nor zones are left out of both the
				// GEO and the PT lists.
				if (!p.IsNamedRoutePointOrZone())
					continue;
				string ptid = String.Empty;
				// Official map points are referenced by code alone; any other point also needs a
				// -GEO definition.
				if (p.Point is MapPoint && (p.Point as MapPoint).IsOfficial()) {
					ptid = p.Point.Code;
				}
				else {
					string gname = String.Empty;
					// Unnamed points get generated ids: the counter is pre-incremented and
					// formatted "00", so the third unnamed point becomes GEO03. Named unofficial
					// points keep their code and get the "-GNAME " prefix.
					if (String.IsNullOrWhiteSpace((p.Point as MapPoint).Code)) {
						ptid = "GEO" + (++geoCount).ToString("00");
					}
					else {
						gname = "-GNAME ";
						ptid = p.Point.Code;
					}
					waipointsString += String.Format("-GEO {0}{1} -LATTD {2} -LONGTD {3}\r\n",
						gname,
						ptid,
						CoordinateFormat.Telegram15e.LatitudeToString(p.Point),
						CoordinateFormat.Telegram15e.LongitudeToString(p.Point)
					);
				}
				// PTID, the formatted altitude and ETO are written for each kept point.
				points += String.Format(" -PT -PTID {0} -FL {1} -ETO {2}\r\n", 
					ptid,
					FlightPlan.FormatAltitude(p.Altitude),
					p.Time.ToString("yyMMddhhmmss")
				);
			}

			// Slot {0} is filled with an empty string; {3} carries the DEPZ/DESTZ lines, {10} the
			// REG line, {19} the EETFIR lines, {20} the GEO definitions, {21} the PT lines and
			// {22} the remark. FILTIM is the current UTC time and TTLEET the plan's fly time.
			string iflp = String.Format("-TITLE IFPL\r\n" +
				"-BEGIN ADDR\r\n" +
				"-FAC ...\r\n" +
				"-END ADDR\r\n" +
				"{0}" +
				"-ADEP {1}\r\n" +
				"-ADES {2}\r\n" +
				"{3}" +
				"-ARCID {4}\r\n" +
				"-ARCTYP {5}\r\n" +
				"-CEQPT {6}\r\n" +
				"-EOBD {7}\r\n" +
				"-EOBT {8}\r\n" +
				"-FILTIM {9}\r\n" +
				"{10}" +
				"-FLTTYP {11}\r\n" +
				"-WKTRC {12}\r\n" +
				"-TTLEET {13}\r\n" +
				"-RFL {14}\r\n" +
				"-SPEED {15}\r\n" +
				"-FLTRUL {16}\r\n" +
				"-SEQPT {17}\r\n" +
				"-ROUTE {18}\r\n" +
				"{19}{20}" +
				"-BEGIN RTEPTS\r\n" +
				"{21}" +
				"-END RTEPTS\r\n" +
				"{22}"
				,
				string.Empty,
				departureAirport, 
				arrivialAirport,
				depz + destz,
				Number,
				_plan.AircraftType.Code,
				_equipment,
				_Tdep.Date.ToString("yyMMdd"),
				_Tdep.ToString("HHmm"),
				Manager.CurrentUTCTime.ToString("HHmmss"),
				regNumber,
				(char)_flightType,
				_plan.AircraftType.TurbulenceCategory,
				_plan.GetFlyTime().ToString("hhmm"),
				FlightPlan.FormatAltitude(_plan.Altitude),
				FlightPlan.FormatSpeed(_plan.Speed),
				_flightRule,
				Info.VRLEquipment,
				_routeString,
				GetAdexpEET(),
				waipointsString,
				points,
				remark2
			);

			return iflp;
		}

		/// <summary>
		/// Writes the date of DepartureTime as yyMMdd; with addTime it adds EOBT as HHmm.
		/// </summary>
		private void AppendEobd(StringBuilder sb, bool addTime = false) {
			sb.AppendLine(String.Format("-EOBD {0}", DepartureTime.ToString("yyMMdd")));

			if (addTime) {
				sb.AppendLine(String.Format("-EOBT {0}", DepartureTime.ToString("HHmm")));
			}
		}

		/// <summary>
		/// Same shape as AppendEobd but with IOBD/IOBT labels, still read from DepartureTime.
		/// </summary>
		private void AppendIobd(StringBuilder sb, bool addTime = false) {
			sb.AppendLine(String.Format("-IOBD {0}", DepartureTime.ToString("yyMMdd")));

			if (addTime) {
				sb.AppendLine(String.Format("-IOBT {0}", DepartureTime.ToString("HHmm")));
			}
		}

		/// <summary>
		/// Date and HHmm time are taken from ArrivialTime.
		/// </summary>
		private void AppendAda(StringBuilder sb, bool addTime = false) {
			sb.AppendLine(String.Format("-ADA {0}", ArrivialTime.ToString("yyMMdd")));

			if (addTime) {
				sb.AppendLine(String.Format("-ATA {0}", ArrivialTime.ToString("HHmm")));
			}
		}

		private void AppendAdd(StringBuilder sb, bool addTime = false) {
			sb.AppendLine(String.Format("-ADD {0}", DepartureTime.ToString("yyMMdd")));

			if (addTime) {
				sb.AppendLine(String.Format("-ATD {0}", DepartureTime.ToString("HHmm")));
			}
		}

		/// <summary>
		/// The cast returns null for a plain Flight, in which case nothing is written.
		/// </summary>
		private void AppendRplWorkTimes(StringBuilder sb) {
			RPLFlight rplFlight = this as RPLFlight;
			if (rplFlight == null)
				return;
			
			sb.AppendLine(String.Format("-FSTDAY {0}", rplFlight.BeginDate.ToString("yyMMdd")));
			sb.AppendLine(String.Format("-LSTDAY {0}", rplFlight.EndDate.ToString("yyMMdd")));
			sb.AppendLine(String.Format("-DAYS {0}", rplFlight.Days));
		}

		/// <summary>
		/// Uses the Hours and Minutes components only, so the day part is dropped: a fly time of 26
		/// h 10 min prints as "0210".
		/// </summary>
		private void AppendTtleet(StringBuilder sb) {
			TimeSpan flyTime = _plan.GetFlyTime();
			sb.AppendLine(String.Format("-TTLEET {0}{1}", flyTime.Hours.ToString("00"), flyTime.Minutes.ToString("00")));
		}

		private void AppendArcid(StringBuilder sb) {
			sb.AppendLine(String.Format("-ARCID {0}", Number));
		}

		private void AppendIfplid(StringBuilder sb) {
			string IFPLID = "";
			if (!String.IsNullOrEmpty(IFPLID))
				sb.AppendLine(String.Format("-IFPLID {0}", IFPLID));
		}

		/// <summary>
		/// Writes the Company through its string conversion; nothing is written when no company is
		/// set.
		/// </summary>
		private void AppendOpr(StringBuilder sb) {
			if (AirCompany != null)
				sb.AppendLine(String.Format("-OPR {0}", AirCompany));
		}

		/// <summary>
		/// True for any four-character string or for "AFIL" in any letter case; a null argument
		/// throws on Length.
		/// </summary>
		public static bool IsIcaoAirport(string departureAirport) {
			return departureAirport.Length == 4 ||
				String.Compare(departureAirport, "AFIL", StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// When IsIcaoAirport holds, ADEP carries ЗЗЗЗ and the real code follows in DEPZ; otherwise
		/// ADEP carries the code and no DEPZ line is written. "ABCD" gives "-ADEP ЗЗЗЗ" then "-DEPZ
		/// ABCD"; "AB1" gives "-ADEP AB1" only.
		/// </summary>
		private void AppendAdep(StringBuilder sb) {
			bool icao = IsIcaoAirport(DepartureAirport);
			sb.AppendLine(String.Format("-ADEP {0}", icao ? "ЗЗЗЗ" : DepartureAirport));
			if (icao)
				sb.AppendLine(String.Format("-DEPZ {0}", DepartureAirport));
		}

		/// <summary>
		/// Same rule as AppendAdep applied to the arrival airport, with DESTZ as the extra line.
		/// </summary>
		private void AppendAdes(StringBuilder sb) {
			bool icao = IsIcaoAirport(ArrivialAirport);
			sb.AppendLine(String.Format("-ADES {0}", icao ? "ЗЗЗЗ" : ArrivialAirport));
			if (icao)
				sb.AppendLine(String.Format("-DESTZ {0}", ArrivialAirport));
		}

		/// <summary>
		/// Same rule again, using the ADARR/ADARRZ labels for the arrival aerodrome.
		/// </summary>
		private void AppendAdarr(StringBuilder sb) {
			bool icao = IsIcaoAirport(ArrivialAirport);
			sb.AppendLine(String.Format("-ADARR {0}", icao ? "ЗЗЗЗ" : ArrivialAirport));
			if (icao)
				sb.AppendLine(String.Format("-ADARRZ {0}", ArrivialAirport));
		}

		private void AppendReg(StringBuilder sb) {
			if (!String.IsNullOrEmpty( RegNumber))
				sb.AppendLine(String.Format("-REG {0}", RegNumber));
		}

		/// <summary>
		/// Upper-cases and trims first, so a remark that is blank after trimming writes nothing; a
		/// null remark throws in ToUpper.
		/// </summary>
		private void AppendRmk(StringBuilder sb, string rmkText) {
			rmkText = rmkText.ToUpper().Trim();
			if (!String.IsNullOrEmpty(rmkText))
				sb.AppendLine(String.Format("-RMK {0}", rmkText));
		}

		/// <summary>
		/// A type with a code is written as ARCTYP ЗЗЗЗ plus TYPZ with the type's Name; a type
		/// without a code puts the code value itself in ARCTYP. WKTRC is written in both cases.
		/// </summary>
		private void AppendArctyp(StringBuilder sb) {
			bool icao = IsIcaoArctyp(AircraftType);
			sb.AppendLine(String.Format("-ARCTYP {0}", icao ? "ЗЗЗЗ" : AircraftType.Code));
			if (icao)
				sb.AppendLine(String.Format("-TYPZ {0}", AircraftType.Name));
			sb.AppendLine(String.Format("-WKTRC {0}", AircraftType.TurbulenceCategory));
		}

		/// <summary>
		/// Any non-empty code counts; the code's content is not examined.
		/// </summary>
		private bool IsIcaoArctyp(AircraftType type) {
			return !String.IsNullOrEmpty(type.Code);
		}

		/// <summary>
		/// Writes the raw speed value, unlike GenerateIFPL, which formats it with
		/// FlightPlan.FormatSpeed.
		/// </summary>
		private void AppendSpeed(StringBuilder sb) {
			sb.AppendLine(String.Format("-SPEED {0}", _plan.Speed));
		}

		/// <summary>
		/// Raw altitude value, unlike the FormatAltitude output used by GenerateIFPL.
		/// </summary>
		private void AppendAltitude(StringBuilder sb) {
			sb.AppendLine(String.Format("-RFL {0}", _plan.Altitude));
		}

		/// <summary>
		/// Each subfield is written only when set: non-empty code, non-zero altitude, time other
		/// than MinValue. Pieces follow one another without separators, e.g. "-PT -PTID ABC-FL
		/// 300-ATO 2401011230".
		/// </summary>
		private void AppendPt(StringBuilder sb, FlightPointInfo point) {
			sb.Append("-PT ");
			if (!String.IsNullOrEmpty(point.PointCode))
				sb.Append(String.Format("-PTID {0}", point.PointCode));
			if (!point.Altitude.Equals(0))
				sb.Append(String.Format("-FL {0}", point.Altitude));
			if (point.Time != DateTime.MinValue)
				sb.Append(String.Format("-ATO {0}", point.Time.ToString("yyMMddHHmm")));
			sb.AppendLine();
		}

		private void AppendRoute15(StringBuilder sb) {
			sb.AppendLine(String.Format("-ROUTE {0}", RouteString));
		}

		private void AppendEet(StringBuilder sb) {
			List<object> eetBlackBox = new List<object>();
			for (int i = 0; i < eetBlackBox.Count; i++) {
				sb.AppendLine(String.Format("-EETFIR {0} {1}", "Код FIR-а", "Время в HHmm"));
			}
		}
		#endregion

		#region События
		/// <summary>
		/// Static, so one subscription receives changes from every flight; the sender is the flight
		/// concerned.
		/// </summary>
		[field: NonSerialized]
		public static event EventHandler<FlightChangedArgs> FlightChanged;


		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		public static void RaiseChangedEvent(Flight flight, FlightChangedItem prm) {
			if (FlightChanged != null)
				FlightChanged(flight, new FlightChangedArgs(prm));
		}
		#endregion

		#region Конструкторы и сериализация
		/// <summary>
		/// The plan is assigned through the FlightPlan property so OnPlanChanged gets subscribed;
		/// the position objects are created after the plan exists.
		/// </summary>
		public Flight() {
			SetRaisePropertyChangedEventsInEndUpdate(false, false);
			History = new CommandHistory();
			FlightPlan = new FlightPlan(this);
			_currentPosition = new FlightMoment(this);
			_extrapolatedPosition = new FlightMoment(this);
			_prognosisPosition = new FlightMoment(this);
		}

		/// <summary>
		/// Copies selected fields onto a freshly constructed flight. _zoneIntersects, Info and
		/// _company are assigned by reference and so are shared with the source; the plan is a new
		/// FlightPlan built from the other's plan and owned by this flight. Fields not assigned
		/// here, such as _sources, _equipment and _altPorts, keep the values set by this().
		/// </summary>
		public Flight(Flight other) : this() {
			_code = other._code;
			_id = other._id;
			_flightState = other._flightState;
			_flightType = other._flightType;
			_departureAirport = other._departureAirport;
			_arrivialAirport = other._arrivialAirport;
			_executeState = other._executeState;
			_liter = other._liter;
			_lastUpdate = other._lastUpdate;
			_Tarr = other._Tarr;
			_Tdep = other._Tdep;
			FlightPlan = new FlightPlan(other._plan, this);
			_zoneIntersects = other._zoneIntersects;
			_regNumber = other._regNumber;
			PointIn = other.PointIn;
			PointOut = other.PointOut;
			IsInternational = other.IsInternational;
			// Entries are appended to this flight's own list, so later additions to either list do
			// not show up in the other.
			_additionsMailingList.AddRange(other.AdditionsMailingList);
			_permission = other._permission;
			_priority = other._priority;
			_remark = other._remark;
			_routeString = other._routeString;
			Info = other.Info;
			_isTransit = other._isTransit;
			_company = other._company;
		}

		/// <summary>
		/// Reads the keys written by GetObjectData; the two must stay in step, key for key and type
		/// for type. The base constructor restores the members it saved itself.
		/// </summary>
		protected Flight(SerializationInfo info, StreamingContext context) : base(info, context) {
			SetRaisePropertyChangedEventsInEndUpdate(false, false);
			_arrivialAirport = (string)info.GetValue("i", typeof(string));
			_departureAirport = (string)info.GetValue("j", typeof(string));
			_executeState = (FlightExecuteState)info.GetValue("k", typeof(FlightExecuteState));
			_flightState = (FlightTelegramState)info.GetValue("l", typeof(FlightTelegramState));
			_flightType = (FlightType)info.GetValue("m", typeof(FlightType));
			_plan = (FlightPlan)info.GetValue("n", typeof(FlightPlan));
			_regNumber = (string)info.GetValue("o", typeof(string));
			_Tarr = (DateTime)info.GetValue("p", typeof(DateTime));
			_Tdep = (DateTime)info.GetValue("q", typeof(DateTime));
			_sources = (EventedList<IFlightSource>)info.GetValue("r", typeof(EventedList<IFlightSource>));
			_permission = info.GetString("s");
			_remark = info.GetString("t");
			_liter = info.GetString("u");
			IsInternational = (bool?)info.GetValue("w", typeof(bool?));
			PointIn = info.GetString("pi");
			PointOut = info.GetString("po");
			// Only the company code is stored; the object is looked up again here and may come
			// back null.
			string companyCode = info.GetString("co");
			_company = Company.FindCompany(companyCode);
			_routeString = info.GetString("rt");
			// Appended into the list created by the field initializer, and only when the stored
			// list and its inner List are non-null.
			EventedList<AftnAddress> mailingList = (EventedList<AftnAddress>)info.GetValue("aml", typeof(EventedList<AftnAddress>));
			if (mailingList != null && mailingList.List != null)
				_additionsMailingList.List.AddRange(mailingList);
			_fioKVS = info.GetString("fi");
			_meteoMinimum = info.GetString("me");
			_equipment = info.GetString("eq");
			// "ap", "di" and "veq" are read inside try/catch so streams without these keys still
			// load, leaving the field-initializer defaults.
			try {
				_altPorts = (List<string>)info.GetValue("ap", typeof(List<string>));
			}
			catch {
			}
			try {
				_diagnostics = (Diagnostics)info.GetValue("di", typeof(Diagnostics));
			}
			catch {
			}
			try {
				_vrlEquipment = info.GetString("veq");
			}
			catch {
			}
		}

		/// <summary>
		/// Writes each value under a short key that the deserialization constructor reads back; the
		/// company is stored as its code, or as an empty string when none is set.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("i", _arrivialAirport);
			info.AddValue("j", _departureAirport);
			info.AddValue("k", _executeState);
			info.AddValue("l", _flightState);
			info.AddValue("m", _flightType);
			info.AddValue("n", _plan);
			info.AddValue("o", _regNumber);
			info.AddValue("p", _Tarr);
			info.AddValue("q", _Tdep);
			info.AddValue("r", _sources);
			info.AddValue("s", _permission);
			info.AddValue("t", _remark);
			info.AddValue("u", _liter);
			info.AddValue("w", IsInternational);
			info.AddValue("pi", PointIn);
			info.AddValue("po", PointOut);
			info.AddValue("co", _company == null ? string.Empty : _company.Code);
			info.AddValue("aml", _additionsMailingList);
			info.AddValue("rt", _routeString);
			info.AddValue("fi", _fioKVS);
			info.AddValue("me", _meteoMinimum);
			info.AddValue("eq", _equipment);
			info.AddValue("ap", _altPorts);
			info.AddValue("di", _diagnostics);
			info.AddValue("veq", _vrlEquipment);
		}

		/// <summary>
		/// Runs once the object graph is complete. It rebinds references and recreates
		/// non-serialized objects; any exception is logged and swallowed, so a partly restored
		/// flight may be returned.
		/// </summary>
		[OnDeserialized]
		protected void OnDeserializedMethod(StreamingContext context) {
			try {
				// Comes first so zone keys and the plan refer to current map objects before
				// anything else touches them.
				SyncronizeReferences();
				History = new CommandHistory();
				// The deserialization constructor sets _plan directly, bypassing the FlightPlan
				// setter, so the handler is attached here.
				_plan.PropertyChanged += OnPlanChanged;
				_extrapolatedPosition = new FlightMoment(this);
				_prognosisPosition = new FlightMoment(this);
				_plan.Owner = this;
				if (_sources.Count > 0 && _sources[0] is Telegram)
					Info.Telegram = _sources[0] as Telegram;
				// Prefers lookup by Id when it is non-zero, otherwise by Code; either lookup may
				// leave _company null.
				if (_company != null) {
					if (_company.Id != 0)
						_company = Company.FindCompany(_company.Id);
					else
						_company = Company.FindCompany(_company.Code);
				}
				_currentPosition = new FlightMoment(this);
			}
			catch (Exception ex) {
				Log.Add(ex);
			}
		}

		/// <summary>
		/// Builds a new dictionary keyed by the map's current volume of the same type and id, and
		/// points each intersect's Zone at that volume in place. If two stored keys resolve to the
		/// same current volume, Dictionary.Add throws.
		/// </summary>
		public void SyncronizeReferences() {
			_plan.SyncronizeReferences();
			Dictionary<AirspaceVolume, List<ZoneIntersect>> synchronizedIntersects = new Dictionary<AirspaceVolume, List<ZoneIntersect>>();
			if (_zoneIntersects != null) {
				foreach (AirspaceVolume vol in _zoneIntersects.Keys) {
					AirspaceVolume actualVolume = Manager.Map.FindVolume(vol.Type, vol.Id);
					List<ZoneIntersect> intersects = new List<ZoneIntersect>();
					foreach (ZoneIntersect intersect in _zoneIntersects[vol]) {
						intersect.Zone = actualVolume;
						intersects.Add(intersect);
					}
					synchronizedIntersects.Add(actualVolume, intersects);
				}
			}
			_zoneIntersects = synchronizedIntersects;
		}
		#endregion

		#region Основные свойства полета
		/// <summary>
		/// Compared by reference, so changing the list's contents in place raises no event. Like
		/// the other tracked setters, it raises only on a real change and passes old and new values
		/// so the change dictionary records them.
		/// </summary>
		public List<string> AlternateAirports {
			get {
				return _altPorts;
			}
			set {
				if (_altPorts != value) {
					List<string> oldValue = _altPorts;
					_altPorts = value;
					RaisePropertyChangedEvent("AlternateAirports", oldValue, value);
				}
			}
		}

		public string Liter {
			get {
				return _liter;
			}
			set {
				if (_liter != value) {
					string oldValue = _liter;
					_liter = value;
					RaisePropertyChangedEvent("Liter", oldValue, value);
				}
			}
		}

		/// <summary>
		/// Read-only; recomputed from the number whenever Number is set.
		/// </summary>
		public bool Charter {
			get {
				return _charter;
			}
		}

		/// <summary>
		/// Derives a priority when none is stored. A liter of exactly "А" or "К" is cached as
		/// Liter. Otherwise, with both airports on the map, equal two-character prefixes give the
		/// InZone variant and different prefixes the Internal variant; if either airport is
		/// missing, the International variant is used. The charter flag picks between Repeating and
		/// Charter. Only the Liter result is stored. Example: non-charter "ABCD" to "ABEF", both on
		/// the map, gives InZoneRepeating.
		/// </summary>
		public FlightPriority Priority {
			get {
				if (_priority == FlightPriority.Unknown) {
					if (_liter == "А" || _liter == "А" || _liter == "К") {
						_priority = FlightPriority.Liter;
						return _priority;
					}

					if (Manager.Map.FindPoint(_departureAirport) != null && Manager.Map.FindPoint(_arrivialAirport) != null) {
						// Both codes must be at least two characters long here, or Substring
						// throws.
						if (_departureAirport.Substring(0, 2) == _arrivialAirport.Substring(0, 2)) {
							if (!_charter)
								return FlightPriority.InZoneRepeating;
							return FlightPriority.InZoneCharter;
						}
						else {
							if (!_charter)
								return FlightPriority.InternalRepeating;
							return FlightPriority.InternalCharter;
						} 
					}
					else {
						if (!_charter)
							return FlightPriority.InternationalRepeating;
						return FlightPriority.InternationalCharter;
					}

				}
				return _priority;
			}
		}

		public StatePriority StatePriority {
			get {
				return _statePriority;
			}
			set {
				_statePriority = value;
			}
		}

		/// <summary>
		/// A stored value wins. Otherwise a flight counts as transit when its plan has neither a
		/// LandStartPoint nor an UpriseEndPoint; setting null returns to the derived value.
		/// </summary>
		public bool? Transit {
			get {
				return _isTransit ?? (_plan.LandStartPoint == null && _plan.UpriseEndPoint == null);
			}
			set {
				_isTransit = value;
			}
		}

		/// <summary>
		/// The flight number is held in the inherited _code; the charter flag is refreshed before
		/// listeners hear of the change.
		/// </summary>
		public string Number {
			get {
				return _code;
			}
			set {
				if (_code != value) {
					string oldValue = _code;
					_code = value;
					_charter = IsCharterNumber(value);
					RaisePropertyChangedEvent("Number", oldValue, value);
				}
			}
		}

		/// <summary>
		/// Appends the registration in parentheses when present, e.g. "XY1 (R1)".
		/// </summary>
		public string NumberWithReg {
			get {
				if (!String.IsNullOrEmpty(_regNumber))
					return _code + " (" + _regNumber + ")";
				return _code;
			}
		}

		public string RegNumber {
			get {
				return _regNumber;
			}
			set {
				if (_regNumber != value) {
					string oldValue = _regNumber;
					_regNumber = value;
					RaisePropertyChangedEvent("RegNumber", oldValue, value);
				}
			}
		}
		
		/// <summary>
		/// Raises on every assignment through the single-argument base overload, so Permission
		/// changes never enter ChangedPropertiesAndValues; EditState, TelegramState, ReportState,
		/// RplId, SpaceType, RouteType and Diagnostics do the same.
		/// </summary>
		public string Permission {
			get {
				return _permission;
			}
			set {
				_permission = value;
				RaisePropertyChangedEvent("Permission");
			}
		}

		/// <summary>
		/// Plain "departure-arrival" text built from the stored codes.
		/// </summary>
		public string GeneralRoute {
			get {
				return _departureAirport + "-" + _arrivialAirport;
			}
		}

		public string DepartureAirport {
			get {
				return _departureAirport;
			}
			set {
				if (_departureAirport != value) {
					string oldValue = _departureAirport;
					_departureAirport = value;
					RaisePropertyChangedEvent("DepartureAirport", oldValue, value);
				}
			}
		}

		public string ArrivialAirport {
			get {
				return _arrivialAirport;
			}
			set {
				if (_arrivialAirport != value) {
					string oldValue = _arrivialAirport;
					_arrivialAirport = value;
					RaisePropertyChangedEvent("ArrivialAirport", oldValue, value);
				}
			}
		}

		/// <summary>
		/// Detaches from the old plan before swapping, so its later changes no longer reach this
		/// flight; each new plan is subscribed.
		/// </summary>
		public FlightPlan FlightPlan {
			get {
				return _plan;
			}
			protected set {
				if (_plan != null)
					_plan.PropertyChanged -= OnPlanChanged;
				_plan = value;
				if (_plan != null)
					_plan.PropertyChanged += OnPlanChanged;
			}
		}

		/// <summary>
		/// Stored on the plan; the change event is raised by the flight, not by the plan.
		/// </summary>
		public AircraftType AircraftType {
			get {
				return _plan.AircraftType;
			}
			set {
				if (_plan.AircraftType != value) {
					AircraftType oldValue = _plan.AircraftType;
					_plan.AircraftType = value;
					RaisePropertyChangedEvent("AircraftType", oldValue, value);
				}
			}
		}

		#region Стартовые и плановые таймсы полета и точек маршрута
		/// <summary>
		/// Passes straight through to the plan and raises nothing at flight level.
		/// </summary>
		public DateTime? TimeIn {
			get {
				return _plan.TimeIn;
			}
			set {
				_plan.TimeIn = value;
			}
		}

		/// <summary>
		/// Moving the departure moves TimeIn and the arrival by the same amount. From 10:00 to
		/// 12:00, diff is -2 h, so TimeIn - diff adds two hours and ArrivialTime gains two hours
		/// through its own setter. The first assignment, from MinValue, shifts nothing.
		/// </summary>
		public DateTime DepartureTime {
			get {
				return _Tdep;
			}
			set {
				if (_Tdep != value) {
					if (_Tdep != DateTime.MinValue) {
						TimeSpan diff = _Tdep - value;
						try {
							// If the shifted value cannot be built, the catch keeps TimeIn's time
							// of day and moves it onto the new departure date.
							TimeIn = TimeIn - diff;
						}
						catch {
							TimeIn = new DateTime(
								value.Year, 
								value.Month, 
								value.Day, 
								TimeIn.Value.Hour, 
								TimeIn.Value.Minute, 
								TimeIn.Value.Second
							);
						}
						// The arrival is shifted only when it has been set.
						if (ArrivialTime > DateTime.MinValue)
							ArrivialTime -= diff;
					}
					DateTime oldValue = _Tdep;
					_Tdep = value;
					RaisePropertyChangedEvent("DepartureTime", oldValue, value);
				}
			}
		}

		public DateTime ArrivialTime {
			get {
				return _Tarr;
			}
			set {
				if (_Tarr != value) {
					DateTime oldValue = _Tarr;
					_Tarr = value;
					RaisePropertyChangedEvent("ArrivialTime", oldValue, value);
				}
			}
		}

		public DateTime ReportTime {
			get {
				return _reportTime;
			}
			set {
				if (_reportTime != value) {
					DateTime oldValue = _reportTime;
					_reportTime = value;
					RaisePropertyChangedEvent("ReportTime", oldValue, value);
				}
			}
		}
		#endregion

		#region Данные о маршруте
		/// <summary>
		/// Null is ignored, so the setter can never clear the route string.
		/// </summary>
		public string RouteString {
			get {
				return _routeString;
			}
			set {
				if (value != null && _routeString != value) {
					string oldValue = _routeString;
					_routeString = value;
					RaisePropertyChangedEvent("RouteString", oldValue, value);
				}
			}
		}

		public virtual string Remark {
			get {
				return _remark;
			}
			set {
				if (_remark != value) {
					string oldValue = _remark;
					_remark = value;
					RaisePropertyChangedEvent("Remark", oldValue, value);
				}
			}
		}

		/// <summary>
		/// Old and new values are recorded as one-character strings, matching the FlightType entry
		/// in GetAllProperties.
		/// </summary>
		public FlightType FlightType {
			get {
				return _flightType;
			}
			set {
				if (_flightType != value) {
					string oldValue = ((char)_flightType).ToString();
					_flightType = value;
					RaisePropertyChangedEvent("FlightType", oldValue, ((char)value).ToString());
				}
			}
		}

		public FlightMoment CurrentPosition {
			get {
				return _currentPosition;
			}
		}

		/// <summary>
		/// Returns a copy of the next reporting point when it is the plan's first point, or a
		/// land/work point whose off time is earlier than the current position time; otherwise the
		/// live current position object itself.
		/// </summary>
		public FlightPoint Spot {
			get {
				FlightPoint reportPoint = _plan.GetNextReportingPoint();
				if (reportPoint != null)
					if (reportPoint == _plan.First || (reportPoint.IsLandOrWorkPoint && reportPoint.OffTime < _currentPosition.Time))
						return new FlightPoint(reportPoint);
				return _currentPosition;
			}
		}

		public FlightMoment ExtrapolatedPosition {
			get{ 
				return _extrapolatedPosition;
			}
		}

		public Dictionary<AirspaceVolume, List<ZoneIntersect>> ZoneIntersects { 
			get { 
				return _zoneIntersects; 
			} 
		} 
		#endregion
		#endregion

		#region Дополнительные данные о полете
		/// <summary>
		/// When the log is disabled the setter returns at once, so _history stays as it was, and
		/// null after construction. When enabled, the old history is unregistered and unhooked, and
		/// the new one is registered as FlightUpdate and its Changed event routed to
		/// OnHistoryChanged.
		/// </summary>
		public CommandHistory History {
			get {
				return _history;
			}
			protected set {
				if (!Log.Enabled)
					return;
				if (_history != null) {
					Log.UnregisterHistory(_history);
					_history.Changed -= OnHistoryChanged;
					_history.CommandUndone -= OnHistoryCommandUndone;
				}
				_history = value;
				if (_history != null) {
					Log.RegisterHistory(_history, LogRecordType.FlightUpdate, true);
					_history.Changed += OnHistoryChanged;
					_history.CommandUndone += OnHistoryCommandUndone;
				}
			}
		}

		/// <summary>
		/// The event name is "Company", which is also the key GetAllProperties uses.
		/// </summary>
		public Company AirCompany {
			get {
				return _company;
			}
			set {
				if (_company != value) {
					Company oldValue = _company;
					_company = value;
					RaisePropertyChangedEvent("Company", oldValue, value);
				}
			}
		}
		#endregion

		#region Состояния полета
		#region Состояния выполнения полета
		/// <summary>
		/// The getter reports Invalid whenever the plan has fewer than two points, whatever is
		/// stored; InFlight and ActiveSpotNow read the stored field instead.
		/// </summary>
		public FlightExecuteState ExecuteState {
			get {
				return _plan.Points.Count < 2 ? FlightExecuteState.Invalid : _executeState;
			}
			set {
				if (_executeState != value) {
					FlightExecuteState oldValue = _executeState;
					_executeState = value;
					RaisePropertyChangedEvent("ExecuteState", oldValue, value);
					this.RaiseChangedEvent();
				}
			}
		}

		/// <summary>
		/// Departured or Landed, read from the stored state.
		/// </summary>
		public bool InFlight {
			get {
				return _executeState == FlightExecuteState.Departured || _executeState == FlightExecuteState.Landed;
			}
		}
		#endregion

		#region Состояния телеграмм, реализующих полет
		public FlightTelegramState TelegramState {
			get {
				return _flightState;
			}
			set {
				if (_flightState != value) {
					_flightState = value;
					RaisePropertyChangedEvent("TelegramState");
				}
			}
		}

		public FlightEditState EditState {
			get {
				return _editState;
			}
			set {
				_editState = value;
				RaisePropertyChangedEvent("EditState");
			}
		}

		public FlightReportingState ReportState {
			get {
				return _reportState;
			}
			set {
				if (_reportState != value) {
					_reportState = value;
					RaisePropertyChangedEvent("ReportState");
					this.RaiseChangedEvent();
				}
			}
		}

		/// <summary>
		/// No change event.
		/// </summary>
		public bool Conflicted {
			get {
				return _conflicted;
			}
			set {
				_conflicted = value;
			}
		}
		#endregion
		#endregion

		#region Маршрут полета
		/// <summary>
		/// The getter returns null for fewer than two points; each plan point contributes its zone
		/// when it has one, otherwise its coordinate. The setter replaces all plan points inside a
		/// BeginUpdate/EndUpdate pair and takes airport codes from the first and last points only
		/// when they are landable map points.
		/// </summary>
		public FlightRoute Route {
			get {
				if (_plan.Points.Count < 2)
					return null;
				FlightRoute route = new FlightRoute();
				foreach (FlightPoint p in _plan.Points) {
					route.Points.Add((p.Zone != null) ? (AirspaceElement)p.Zone : p.Point);
				}
				route.Code = _plan.First + "-" + _plan.Last;
				route.Route = _routeString;
				route.Name = route.GetRouteString();
				return route;
			}
			set {
				_plan.BeginUpdate();
				try {
					_plan.Points.Clear();
					foreach (AirspaceElement ae in value.Points) {
						FlightPoint fp = new FlightPoint();
						// Volumes become zone points; any other element is stored as a coordinate,
						// or null if it is not one.
						if (ae is AirspaceVolume)
							fp.Zone = ae as AirspaceVolume;
						else 
							fp.Point = ae as Coordinate;
						_plan.Points.Add(fp);
					}
					MapPoint mp = _plan.First.Point as MapPoint;
					if (mp != null && mp.CanLand)
						_departureAirport = mp.Code;
					mp = _plan.Last.Point as MapPoint;
					if (mp != null && mp.CanLand)
						_arrivialAirport = mp.Code;
					_plan.EndUpdate();
				}
				catch (Exception ex) {
					_plan.EndUpdate();
					Log.Add(ex);
					throw ex;
				}
				// The old value passed is the route string and the new value is the plan. The
				// route string is regenerated only afterwards, so listeners still see the previous
				// text.
				RaisePropertyChangedEvent("Route", _routeString, _plan);
				UpdateRouteString();
			}
		}
		#endregion

		#region Вспомогательные свойства полета
		public EventedList<IFlightSource> Sources {
			get {
				return _sources;
			}
		}
		
		/// <summary>
		/// Upper-cases the liter and looks for any of the listed fragments, covering both Cyrillic
		/// and Latin forms of "А" and "К"; "ГЗ-1" therefore counts. Blank or null gives false.
		/// </summary>
		public bool IsLiteral {
			get {
				if (String.IsNullOrWhiteSpace(_liter))
					return false;
				string upper = _liter.ToUpper();
				return
					upper.Contains("А") ||
					upper.Contains("A") ||
					upper.Contains("K") ||
					upper.Contains("К") ||
					upper.Contains("ГЗ") ||
					upper.Contains("HEAD");
			}
		}

		public EventedList<AftnAddress> AdditionsMailingList {
			get {
				return _additionsMailingList;
			}
		}
		#endregion

		#region Вспомогательные и невалидируемые свойства полета
		public decimal RplId {
			get {
				return _rpl_id;
			}
			set {
				_rpl_id = value;
				RaisePropertyChangedEvent("RplId");
			}
		}
		#endregion

		#region Свойства полета из телеграмм
		/// <summary>
		/// This region's setters follow the same pattern: no event when the value is unchanged,
		/// otherwise old and new values are recorded.
		/// </summary>
		public string MeteoMinimum {
			get {
				return _meteoMinimum;
			}
			set {
				if (_meteoMinimum != value) {
					string oldValue = _meteoMinimum;
					_meteoMinimum = value;
					RaisePropertyChangedEvent("MeteoMinimum", oldValue, value);
				}
			}
		}

		public string FioKVS {
			get {
				return _fioKVS;
			}
			set {
				if (_fioKVS != value) {
					string oldValue = _fioKVS;
					_fioKVS = value;
					RaisePropertyChangedEvent("FioKVS", oldValue, value);
				}
			}
		}

		public string Equipment {
			get {
				return _equipment;
			}
			set {
				if (_equipment != value) {
					string oldValue = _equipment;
					_equipment = value;
					RaisePropertyChangedEvent("Equipment", oldValue, value);
				}
			}
		}

		public string VRLEquipment {
			get {
				return _vrlEquipment;
			}
			set {
				if (_vrlEquipment != value) {
					string oldValue = _vrlEquipment;
					_vrlEquipment = value;
					RaisePropertyChangedEvent("VRLEquipment", oldValue, value);
				}
			}
		}
		
		/// <summary>
		/// Defaults to '\0', which the FPL and PLN builders treat as unset.
		/// </summary>
		public char FlightRule {
			get {
				return _flightRule;
			}
			set {
				if (_flightRule != value) {
					char oldValue = _flightRule;
					_flightRule = value;
					RaisePropertyChangedEvent("FlightRule", oldValue, value);
				}
			}
		}
		
		public string Rtf {
			get {
				return _rtf;
			}
			set {
				if (_rtf != value) {
					string oldValue = _rtf;
					_rtf = value;
					RaisePropertyChangedEvent("Rtf", oldValue, value);
				}
			}
		}
		
		public string Rtg {
			get {
				return _rtg;
			}
			set {
				if (_rtg != value) {
					string oldValue = _rtg;
					_rtg = value;
					RaisePropertyChangedEvent("Rtg", oldValue, value);
				}
			}
		}
		
		public string Tre {
			get {
				return _tre;
			}
			set {
				if (_tre != value) {
					string oldValue = _tre;
					_tre = value;
					RaisePropertyChangedEvent("Tre", oldValue, value);
				}
			}
		}
		
		public string Typ {
			get {
				return _typ;
			}
			set {
				if (_typ != value) {
					string oldValue = _typ;
					_typ = value;
					RaisePropertyChangedEvent("Typ", oldValue, value);
				}
			}
		}
		
		public string Razr {
			get {
				return _razr;
			}
			set {
				if (_razr != value) {
					string oldValue = _razr;
					_razr = value;
					RaisePropertyChangedEvent("Razr", oldValue, value);
				}
			}
		}
		
		public string RAlt {
			get {
				return _rAlt;
			}
			set {
				if (_rAlt != value) {
					string oldValue = _rAlt;
					_rAlt = value;
					RaisePropertyChangedEvent("RAlt", oldValue, value);
				}
			}
		}
		
		public string LCE {
			get {
				return _lce;
			}
			set {
				if (_lce != value) {
					string oldValue = _lce;
					_lce = value;
					RaisePropertyChangedEvent("LCE", oldValue, value);
				}
			}
		}
		
		public string EET {
			get {
				return _eet;
			}
			set {
				if (_eet != value) {
					string oldValue = _eet;
					_eet = value;
					RaisePropertyChangedEvent("EET", oldValue, value);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// A null left by deserialization or by the setter is replaced with a new instance on first
		/// read.
		/// </summary>
		public Diagnostics Diagnostics {
			get {
				if (_diagnostics == null) {
					_diagnostics = new Diagnostics();
				}
				return _diagnostics;
			}
			set {
				if (_diagnostics != value) {
					_diagnostics = value;
					RaisePropertyChangedEvent("Diagnostics");
				}
			}
		}

		/// <summary>
		/// Refreshes and returns the single cached instance on every read, so callers share one
		/// object whose contents change at the next read.
		/// </summary>
		public SearchFlightInfo SearchFlightInfo {
			get {
				_searchFlightInfo.BeginUpdate();
				_searchFlightInfo.AircraftType = _plan.AircraftType.Code;
				_searchFlightInfo.ArrivialAirport = _arrivialAirport;
				_searchFlightInfo.DepartureAirport = _departureAirport;
				_searchFlightInfo.FlightDate = DepartureTime.Date;
				_searchFlightInfo.Number = _code;
				_searchFlightInfo.RegNumber = _regNumber;
				_searchFlightInfo.PointIn = PointIn;
				_searchFlightInfo.PointOut = PointOut;
				_searchFlightInfo.EndUpdate(false);
				return _searchFlightInfo;
			}
		}

		public virtual Dictionary<string, Pair<object, object>> ChangedPropertiesAndValues {
			get {
				return _changedPropertiesAndValues;
			}
		}

		public virtual bool Editing {
			get {
				return _editing;
			}
			set {
				_editing = value;
			}
		}

		public FlightSpaceType SpaceType {
			get {
				return _spaceType;
			}
			set {
				if (_spaceType != value) {
					_spaceType = value;
					RaisePropertyChangedEvent("SpaceType");
				}
			}
		}

		public virtual FlightRouteType RouteType {
			get {
				return _routeType;
			}
			set {
				if (_routeType != value) {
					_routeType = value;
					RaisePropertyChangedEvent("RouteType");
				}
			}
		}

		public int CurrentAltitude { get; set; }

		public bool? IsInternational { get; set;}

		/// <summary>
		/// True when the equipment string contains 'W' anywhere, e.g. "SDFGW".
		/// </summary>
		public bool RVSMReady {
			get {
				return !String.IsNullOrWhiteSpace(_equipment) && _equipment.Contains("W");
			}
		}

		#region Методы для телеграмм
		/// <summary>
		/// Builds a space-separated AFTN address list: control units the route enters, in entry
		/// order, then the departure and arrival airports when the map knows them as airports. Each
		/// address is a code plus a fixed suffix, and the list goes through
		/// ListHandler.RemoveEquals before joining.
		/// </summary>
		public string GenerateSendAddress() {
			// Any configured control area type other than LCP is treated as Sector.
			VolumeType controlAreaType =
				App.Current.ControlAreaType == (int)VolumeType.LCP ? VolumeType.LCP : VolumeType.Sector;
			List<string> addresses = new List<string>();

			List<ZoneIntersect> intersects = new List<ZoneIntersect>();
			foreach (AirspaceVolume zone in _zoneIntersects.Keys) {
				if (zone.Type == controlAreaType)
					intersects.AddRange(_zoneIntersects[zone]);
			}

			// Ordering by entrance time makes the addresses follow the flight's path.
			intersects.Sort(delegate(ZoneIntersect i1, ZoneIntersect i2) {
				return i1.Entrance.Time.CompareTo(i2.Entrance.Time);
			});

			switch (controlAreaType) {
				// In Sector mode each intersect is mapped to the first ZC volume whose Children
				// pass ContainsByRE for the zone. A ZC is added only when it differs from the
				// previous one, so sectors in ZCs A, A, B, A yield A, B, A.
				case VolumeType.Sector: {
						AirspaceVolume lastZC = null;
						List<AirspaceVolume> cas = Manager.Map.Volumes.FindAll(v => v.Type == VolumeType.ZC);
						foreach (ZoneIntersect zi in intersects) {
							AirspaceVolume zc = cas.Find(v => v.Children.ContainsByRE(zi.Zone));
							if (zc != null && lastZC != zc) {
								addresses.Add(zc.Code + "ЗФЗЬ");
								lastZC = zc;
							}
						}
					}
					break;
				// In LCP mode every intersect adds its own zone's code, repeats included.
				default: {
						foreach (ZoneIntersect zi in intersects) {
							addresses.Add(zi.Zone.Code + "ЗФЗЬ");
						}
					}
					break;
			}
			MapPoint p = Manager.Map.FindPoint(DepartureAirport);
			if (p != null && p.Type == FacilityType.Airport) {
				addresses.Add(DepartureAirport + "ЗТЗЬ");
			}
			p = Manager.Map.FindPoint(ArrivialAirport);
			if (p != null && p.Type == FacilityType.Airport) {
				addresses.Add(ArrivialAirport + "ЗТЗЬ");
			}
			ListHandler.RemoveEquals(addresses);

			return string.Join(" ", addresses.ToArray());
		}

		/// <summary>
		/// One "-EETFIR code time" line per GetEETList entry, each ending in CRLF; an empty list
		/// gives an empty string.
		/// </summary>
		public string GetAdexpEET() {
			string a = String.Empty;
			List<Pair<string, string>> eets = GetEETList();
			foreach (Pair<string, string> eet in eets) {
				a += string.Format("-EETFIR {0} {1}\r\n", eet.First, eet.Second);
			}
			return a;
		}

		/// <summary>
		/// Code and time are joined without a separator and the entries with spaces, e.g. pairs (X,
		/// "0130") and (Y, "0245") give "X0130 Y0245".
		/// </summary>
		public string GetIcaoEET() {
			string a = String.Empty;
			List<Pair<string, string>> eets = GetEETList();
			foreach (Pair<string, string> eet in eets) {
				a += string.Format("{0}{1} ", eet.First, eet.Second);
			}
			return a.Trim();
		}

		/// <summary>
		/// Selects and orders intersects exactly as GenerateSendAddress does and pairs each unit
		/// code with its entry time minus _Tdep as "hhmm". Entry at 11:45 after a 10:00 departure
		/// gives "0145"; whole days in the offset are not printed.
		/// </summary>
		public List<Pair<string, string>> GetEETList() {
			VolumeType controlAreaType =
				App.Current.ControlAreaType == (int)VolumeType.LCP ? VolumeType.LCP : VolumeType.Sector;

			List<Pair<string, string>> eets = new List<Pair<string, string>>();

			List<ZoneIntersect> intersects = new List<ZoneIntersect>();
			foreach (AirspaceVolume zone in _zoneIntersects.Keys) {
				if (zone.Type == controlAreaType) {
					intersects.AddRange(_zoneIntersects[zone]);
				}
			}

			intersects.Sort(delegate(ZoneIntersect i1, ZoneIntersect i2) {
				return i1.Entrance.Time.CompareTo(i2.Entrance.Time);
			});

			switch (controlAreaType) {
				case VolumeType.Sector: {
						AirspaceVolume lastZC = null;
						List<AirspaceVolume> cas = Manager.Map.Volumes.FindAll(v => v.Type == VolumeType.ZC);
						foreach (ZoneIntersect zi in intersects) {
							AirspaceVolume zc = cas.Find(v => v.Children.ContainsByRE(zi.Zone));
							if (zc != null && lastZC != zc) {
								eets.Add(new Pair<string, string>(zc.Code, (zi.Entrance.Time - _Tdep).ToString("hhmm")));
								lastZC = zc;
							}
						}
					}
					break;
				default: {
						foreach (ZoneIntersect zi in intersects) {
							eets.Add(new Pair<string, string>(zi.Zone.Code, (zi.Entrance.Time - _Tdep).ToString("hhmm")));
						}
					}
					break;
			}

			return eets;
		}

		/// <summary>
		/// Builds the short ICAO-style message matching report.Type. Departure and arrival are
		/// replaced by ЗЗЗЗ when they are coordinate references or not four-letter map airports,
		/// and the real location moves into the trailing ДЕП/, ДЕСТ/ and РЕГ/ items.
		/// </summary>
		public string GenerateOperativeMessage(FlightReport report) {
			string message = string.Empty,
				field7_ADEPARR = string.Empty;
			string icaoDeparture = _departureAirport;

			MapPoint departurePoint = Map.Current.FindPoint(_departureAirport);

			// For a coordinate reference, ДЕП/ carries the coordinates of the plan's first point.
			if (departurePoint != null && FlightPlan.IsPointReference(_departureAirport)) {
				field7_ADEPARR = string.Format(" ДЕП/{0}", CoordinateFormat.Telegram11.ToString(_plan.First.Point));
				icaoDeparture = "ЗЗЗЗ";
			}
			else if (departurePoint != null) {
				// A non-airport, or a code not four characters long, is written as code followed
				// by coordinates.
				if (departurePoint.Type != FacilityType.Airport || !(departurePoint.Code.Length == 4)) {
					field7_ADEPARR = string.Format(" ДЕП/{0}{1}", departurePoint.Code, CoordinateFormat.Telegram11.ToString(departurePoint));
					icaoDeparture = "ЗЗЗЗ";
				}
			}

			MapPoint arrivialPoint = Map.Current.FindPoint(_arrivialAirport);
			string icaoArrivial = _arrivialAirport,
				field7_DESTDEST = string.Empty;

			// This branch is chosen by the departure lookup and departure reference check; when
			// taken, ДЕСТ/ carries the coordinates of the plan's last point.
			if (departurePoint == null && FlightPlan.IsPointReference(_departureAirport)) {
				field7_DESTDEST = string.Format(" ДЕСТ/{0}", CoordinateFormat.Telegram11.ToString(_plan.Last.Point));
				icaoArrivial = "ЗЗЗЗ";
			}
			else if (arrivialPoint != null) {
				if (arrivialPoint.Type != FacilityType.Airport || !(arrivialPoint.Code.Length == 4)) {
					field7_DESTDEST = string.Format(" ДЕСТ/{0}{1}", arrivialPoint.Code, CoordinateFormat.Telegram11.ToString(arrivialPoint));
					icaoArrivial = "ЗЗЗЗ";
				}
			}
			
			// Omitted when the registration is blank or equal to the flight number.
			string field7_reg = (!string.IsNullOrWhiteSpace(_regNumber) && _regNumber != _code) ?
				"РЕГ/" + _regNumber : 
				string.Empty;

			// Joined with single spaces even when parts are empty, so a message with only a
			// registration ends in "  РЕГ/X" with two leading spaces.
			string field7 = string.Join(" ", new string[] {
				field7_ADEPARR,
				field7_DESTDEST,
				field7_reg
			});

			// Manual and automatic variants share a format. Route, Parameters and any other type
			// return an empty string.
			switch (report.Type) {
				case FlightChangedItem.DLA:
				case FlightChangedItem.ManualDLA:
					message = string.Format(
						"(ДЛА-{0}-{1}{2}-{3}){4}",
						_code,
						icaoDeparture,
						_Tdep.ToString("HHmm"),
						icaoArrivial,
						field7
					);
					break;
				case FlightChangedItem.DEP:
				case FlightChangedItem.ManualDEP:
					message = string.Format(
						"(ДЕП-{0}-{1}{2}-{3}){4}",
						_code,
						icaoDeparture,
						_Tdep.ToString("HHmm"),
						icaoArrivial,
						field7
					);
					break;
				case FlightChangedItem.ARR:
				case FlightChangedItem.ManualARR:
					message = string.Format(
						"(АРР-{0}-{1}-{2}{3}){4}",
						_code,
						icaoDeparture,
						icaoArrivial,
						_Tarr.ToString("HHmm"),
						field7
					);
					break;
				// The user setting chooses between the ДОФ label with a yyMMdd date and the ДАТА
				// label with a ddMM date.
				case FlightChangedItem.CrewReport:
					message = string.Format(
						"(ФЛИ-{0}-{1}/{2}-АТО/{3}{4}-{5})",
						_code,
						BaseCommonLibrary.Utils.Settings.UserSettings.UseIcaoAmmendment ? "ДОФ" : "ДАТА",
						BaseCommonLibrary.Utils.Settings.UserSettings.UseIcaoAmmendment ? _Tdep.ToString("yyMMdd") : _Tdep.ToString("ddMM"),
						report.Point.Point,
						report.ATO.ToString("HHmm"),
						FlightPlan.FormatAltitude(report.Altitude)
					);
					break;
				case FlightChangedItem.CNL:
					message = string.Format(
						"(ЦНЛ-{0}-{1}-{2}){3}",
						_code,
						icaoDeparture,
						icaoArrivial,
						field7
					);
					break;
				case FlightChangedItem.PPN:
					message = string.Format(
						"(ППН-{0}-ДАТА/{1}-РМК/)",
						_code,
						_Tdep.ToString("ddMM")
					);
					break;
				case FlightChangedItem.Request:
					message = string.Format(
						"(ЗАП-{0}-{1}{2}-{3}-РМК/){4}",
						_code,
						icaoDeparture,
						_Tdep.ToString("HHmm"),
						icaoArrivial,
						field7
					);
					break;
				case FlightChangedItem.Permission:
					message = string.Format(
						"(РЗШ-{0}-{1}{2}-{3}-РМК/){4}",
						_code,
						icaoDeparture,
						_Tdep.ToString("HHmm"),
						icaoArrivial,
						field7
					);
					break;
				case FlightChangedItem.Route:
				case FlightChangedItem.Parameters:
				default:
					break;
			}
			return message;
		}
		
		/// <summary>
		/// The route is generated first because it fills paps, which field 18 then turns into tags.
		/// Airport substitution follows GenerateOperativeMessage.
		/// </summary>
		protected string GenerateFPL() {
			List<string> paps = new List<string>();
			string route = _plan.GenerateRoute(paps);

			string icaoDeparture = _departureAirport;
			MapPoint departurePoint = Map.Current.FindPoint(_departureAirport);

			if (departurePoint != null && FlightPlan.IsPointReference(_departureAirport)) {
				icaoDeparture = "ЗЗЗЗ";
			}
			else if (departurePoint != null) {
				if (departurePoint.Type != FacilityType.Airport || !(departurePoint.Code.Length == 4)) {
					icaoDeparture = "ЗЗЗЗ";
				}
			}

			MapPoint arrivialPoint = Map.Current.FindPoint(_arrivialAirport);
			string icaoArrivial = _arrivialAirport;

			if (departurePoint == null && FlightPlan.IsPointReference(_departureAirport)) {
				icaoArrivial = "ЗЗЗЗ";
			}
			else if (arrivialPoint != null) {
				if (arrivialPoint.Type != FacilityType.Airport || !(arrivialPoint.Code.Length == 4)) {
					icaoArrivial = "ЗЗЗЗ";
				}
			}

			// Blank fields get defaults: rule Ж, turbulence Л, equipment С and VRL equipment Н; a
			// set turbulence category is transliterated. Slots {0}, {1}, {12} and {14} are filled
			// with empty strings.
			string icaoTelegram = String.Format("{0}{1}({2}-{3}-{4}{5}\r\n" +
				"-{6}/{7}-{8}/{9}\r\n" +
				"-{10}{11}\r\n" +
				"-{12}{13}{14}{15} {16}\r\n" +
				"-{17}{18}\r\n-",
                string.Empty,
                string.Empty,
				"ФПЛ",
				_code,
				_flightRule == '\0' ? 'Ж' : _flightRule,
				(char)_flightType,
				_plan.AircraftType.Code,
				_plan.AircraftType.TurbulenceCategory == '\0' ? "Л" : BaseCommonLibrary.Utils.TransliterateToRus(new string(_plan.AircraftType.TurbulenceCategory, 1), false),
				string.IsNullOrEmpty(_equipment) ? "С" : _equipment,
				string.IsNullOrEmpty(_vrlEquipment) ? "Н" : _vrlEquipment,
				icaoDeparture,
				DepartureTime.ToString("HHmm"),
				string.Empty,
				FlightPlan.FormatSpeed(_plan.Speed),
				string.Empty,
				FlightPlan.FormatAltitude(_plan.Altitude),
				route,
				icaoArrivial,
				ArrivialTime.ToString("HHmm")
			);
			icaoTelegram += GenerateField18(paps, BaseCommonLibrary.Utils.Settings.UserSettings.UseIcaoAmmendment);
			icaoTelegram += ")";
			return icaoTelegram;
		}


		/// <summary>
		/// Differs from GenerateFPL: an airport is replaced only when the map lists it as a
		/// non-airport, with no four-character test; blank equipment becomes "С/Ц"; there is no VRL
		/// slot; field 18 is always in the older layout.
		/// </summary>
		protected string GeneratePLN() {
			List<string> paps = new List<string>();
			string route = _plan.GenerateRoute(paps);
			FlightPlan.GeneratePAPTags(paps);

			// Transliterated with no default for an unset '\0' category.
			string translatedRus = BaseCommonLibrary.Utils.TransliterateToRus(new string(_plan.AircraftType.TurbulenceCategory, 1), false);

			string icaoDeparture = _departureAirport;
			MapPoint departurePoint = Map.Current.FindPoint(_departureAirport);
			if (departurePoint != null && departurePoint.Type != FacilityType.Airport) {
				icaoDeparture = "ЗЗЗЗ";
			}

			string icaoArrivial = _arrivialAirport;
			MapPoint arrivialPoint = Map.Current.FindPoint(_arrivialAirport);
			if (arrivialPoint != null && arrivialPoint.Type != FacilityType.Airport) {
				icaoArrivial = "ЗЗЗЗ";
			}
			string icaoTelegram = string.Format("{0}{1}({2}-{3}-{4}{5}-" +
				"{6}/{7}-{8}-{9}{10}\r\n" +
				"-{11}{12}{13}{14} {15}\r\n" +
				"-{16}{17}\r\n-",
				string.Empty, string.Empty,
				"ПЛН",
				_code,
				_flightRule == '\0' ? 'Ж' : _flightRule,
				(char)_flightType,
				_plan.AircraftType.Code,
				translatedRus,
				string.IsNullOrEmpty(_equipment) ? "С/Ц" : _equipment,
				icaoDeparture,
				DepartureTime.ToString("HHmm"),
				string.Empty,
				FlightPlan.FormatSpeed(_plan.Speed),
				string.Empty,
				FlightPlan.FormatAltitude(_plan.Altitude),
				route,
				icaoArrivial,
				ArrivialTime.ToString("HHmm")
			);
			icaoTelegram += GenerateField18(paps, false);

			icaoTelegram += ")";

			return icaoTelegram;
		}

		/// <summary>
		/// FPL and PLN delegate to the full builders; the other types are short forms with the
		/// departure date as ddMM and the current UTC time as HHmm. The РЕГ/ and ФИО/ parts carry
		/// their own trailing space so they vanish cleanly when empty. Errors are logged and yield
		/// an empty string, as does an unlisted type.
		/// </summary>
		public string GenerateMessage(TelegramType type) {
			string reg = string.IsNullOrEmpty(RegNumber) ? string.Empty : string.Format("РЕГ/{0} ", RegNumber);
			string recipient = string.IsNullOrEmpty(FioKVS) ? string.Empty : string.Format("ФИО/{0} ", FioKVS);
			string f9 = _plan.AircraftType.ToStringAsField09();
			string date = _Tdep.ToString("ddMM");
			string utc = Manager.CurrentUTCTime.ToString("HHmm");
			string result = "";
			try {
				switch (type) {
					case TelegramType.FPL:
						result = GenerateFPL();
						break;
					case TelegramType.PLN:
						result = GeneratePLN();
						break;
					case TelegramType.FLA:
						result = string.Format("(ФЛА-{0}-{1}-{2}-{3}ДАТА/{4} УТЦ/{5} РМК/)", Number, _departureAirport, _arrivialAirport, reg, date, utc);
						break;
					case TelegramType.RCF:
						result = string.Format("(РЦФ-{0}-{1}ДАТА/{2} УТЦ/{3})", Number, reg, date, utc);
						break;
                    case TelegramType.ALR:
                        result = string.Format("(АЛР-{0}-{1}-{2}ДАТА/{3} УТЦ/{4} ТЧК/  ВИД/  МУ/  РМК/ )", Number, f9, reg, date, utc);
						break;
					case TelegramType.ANP:
						result = string.Format("(АНП-{0}-{1}-{2}ДАТА/{3} УТЦ/{4} РМК/)", Number, f9, reg, date, utc);
						break;
					case TelegramType.ANV:
						result = string.Format("(АНВ-{0}-{1}-{2}{3}ДАТА/{4} УТЦ/{5} РМК/ )", Number, f9, reg, recipient, date, utc);
						break;
				}
			}
			catch (Exception ex) {
				Log.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// newIcao selects the layout: STS, locations, ДОФ date, registration, EET/OPR, remark,
		/// then minima and tags; the older layout starts with the ДАТА date and places the remark
		/// last. СТС/ and ЕЕТ/ appear even when the liter or the EET list is empty.
		/// </summary>
		public string GenerateField18(List<string> papList, bool newIcao) {
			string field18 = string.Empty;
			string tags = FlightPlan.GeneratePAPTags(papList);

			string field7_ADEPARR = string.Empty;

			MapPoint departurePoint = Map.Current.FindPoint(_departureAirport);

			if (departurePoint == null && FlightPlan.IsPointReference(_departureAirport)) {
				field7_ADEPARR = string.Format(" ДЕП/{0}", CoordinateFormat.Telegram11.ToString(_plan.First.Point));
			}
			else if (departurePoint != null) {
				if ((departurePoint.Type != FacilityType.Airport) || !(departurePoint.Code.Length == 4)) {
					field7_ADEPARR = string.Format(" ДЕП/{0}{1}", departurePoint.Code, CoordinateFormat.Telegram11.ToString(departurePoint));
				}
			}

			MapPoint arrivialPoint = Map.Current.FindPoint(_arrivialAirport);

			string field7_DESTDEST = string.Empty;

			if (departurePoint == null && FlightPlan.IsPointReference(_departureAirport)) {
				field7_DESTDEST = string.Format(" ДЕСТ/{0}", CoordinateFormat.Telegram11.ToString(_plan.Last.Point));
			}
			else if (arrivialPoint != null) {
				if ((arrivialPoint.Type != FacilityType.Airport) || !(arrivialPoint.Code.Length == 4)) {
					field7_DESTDEST = string.Format(" ДЕСТ/{0}{1}", arrivialPoint.Code, CoordinateFormat.Telegram11.ToString(arrivialPoint));
				}
			}

			string date = string.Empty;

			if (newIcao) {
				date = string.Format(" ДОФ/{0}", DepartureTime.Date.ToString("yyMMdd"));
			}
			else {
                date = string.Format("ДАТА/{0}", DepartureTime.Date.ToString("ddMM"));
			}

			string transformedLiter = "СТС/" + Liter;
			string regNumber = string.IsNullOrWhiteSpace(RegNumber) ? string.Empty : " РЕГ/" + RegNumber;
			string field7_ZZZZ_ZZZZ_REG_CompanyName = field7_ADEPARR + field7_DESTDEST + date + regNumber;
			string eetString = GetIcaoEET();
			// ОПР/ is included only for a non-blank company code that the flight number does not
			// contain; code "AB" with flight "AB123" omits it.
			string company = _company != null && !_code.Contains(_company.Code) && !string.IsNullOrWhiteSpace(_company.Code) ? " ОПР/" + _company.Name : string.Empty;
			string field7_EET = " ЕЕТ/" + eetString;
			string field7_EET_OPR = field7_EET + company;

			string remark = string.IsNullOrWhiteSpace(_remark) ? string.Empty : " РМК/" + _remark;

			string meteoMin = string.IsNullOrWhiteSpace(_meteoMinimum) ? string.Empty : " МИН/" + _meteoMinimum;

			string mailingFieldsString = tags;
			// МИН/ and ФИО/ both depend on the meteo minimum being non-blank; the PAP tags sit
			// between them after one space.
			string field7_EET_OPR_REG_UVEDOMLENIE_REMARK =
				meteoMin + 
				" " + mailingFieldsString +
				(string.IsNullOrWhiteSpace(_meteoMinimum) ? string.Empty : " ФИО/" + _fioKVS);

			if (newIcao) {
				field18 = transformedLiter + field7_ZZZZ_ZZZZ_REG_CompanyName + field7_EET_OPR + remark + field7_EET_OPR_REG_UVEDOMLENIE_REMARK;
			}
			else {
				field18 = date + field7_EET + regNumber + company + " " + transformedLiter + field7_ADEPARR + field7_DESTDEST + field7_EET_OPR_REG_UVEDOMLENIE_REMARK + remark;
			}
			return field18;
		}

		/// <summary>
		/// With the flag, speed and altitude are prefixed and separated from the route by one
		/// space.
		/// </summary>
		public string GenerateRoute(List<string> paps, bool addLeadingSpeedAlt) {
			return !addLeadingSpeedAlt ? _plan.GenerateRoute(paps) : string.Format("{0}{1} {2}",
				FlightPlan.FormatSpeed(_plan.Speed),
				FlightPlan.FormatAltitude(_plan.Altitude),
				_plan.GenerateRoute(paps)
			);
		}

		#endregion

		#region Методы
		#region Экстраполяция
		public FlightPoint Extrapolate(DateTime time) {
			return _plan.Extrapolate(time);
		}

		/// <summary>
		/// Clamps to the plan: before the first point gives 0, after the last point gives the last
		/// point's Distance, otherwise the containing part extrapolates.
		/// </summary>
		public double ExtrapolateDistance(DateTime time) {
			if (time < _plan.First.Time)
				return 0;
			if (time > _plan.Last.Time)
				return _plan.Last.Distance;
			return GetFlightPart(time).ExtrapolateDistance(time);
		}

		/// <summary>
		/// An exact plan point, compared with ==, wins; otherwise the first part whose HitTest
		/// passes extrapolates; null when nothing matches.
		/// </summary>
		public FlightMoment ExtrapolateMoment(Coordinate location) {
			FlightPoint fp = _plan.Points.Find(p => p.Point == location);
			if (fp != null) {
				return new FlightMoment(this, fp);
			}
			foreach (FlightPart fpart in _plan.Parts) {
				if (fpart.HitTest(location)) {
					return fpart.ExtrapolateMoment(location);
				}
			}
			return null;
		}

		/// <summary>
		/// Snaps to the first plan point within 30 seconds. A point at 10:00:00 matches 10:00:25
		/// but not 10:00:30, which falls through to the containing part.
		/// </summary>
		public FlightMoment ExtrapolateMoment(DateTime time) {
			foreach (FlightPoint p in _plan.Points) {
				if (Math.Abs((p.Time - time).TotalSeconds) < 30) {
					return new FlightMoment(this, p);
				}
			}
			return GetFlightPart(time).ExtrapolateMoment(time);
		}
		#endregion
		
		public FlightPart GetFlightPart(DateTime time) {
			return _plan.GetFlightPart(time);
		}

		/// <summary>
		/// Notifies through the base first, then records the change. A second change keeps the
		/// original old value: Liter "" to "А" to "К" leaves Pair("", "К").
		/// </summary>
		protected virtual void RaisePropertyChangedEvent(string propertyName, object oldValue, object propertyValue) {
			base.RaisePropertyChangedEvent(propertyName);
			if (_changedPropertiesAndValues.ContainsKey(propertyName)) {
				_changedPropertiesAndValues[propertyName].Second = propertyValue;
				return;
			}
			_changedPropertiesAndValues.Add(propertyName, new Pair<object, object>(oldValue, propertyValue));
		}

		#region Обработчики событий полета
		/// <summary>
		/// Every history change is announced through the static FlightChanged event with
		/// FlightChangedItem.None.
		/// </summary>
		protected void OnHistoryChanged(object sender, EventArgs e) {
			RaiseChangedEvent(this, FlightChangedItem.None);
		}

		protected void OnHistoryCommandUndone(object sender, CommandPerformArgs e) {

		}

		/// <summary>
		/// Plan changes surface as flight changes named "FlightPlan;" plus the plan property.
		/// </summary>
		protected void OnPlanChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			RaisePropertyChangedEvent("FlightPlan;" + e.PropertyName);
		}
		#endregion
		#endregion

		#region Вспомогательные методы
		/// <summary>
		/// Writes fields directly, so no event fires and the charter flag is not refreshed. The
		/// number is Environment.TickCount modulo 10000, which is negative once TickCount has
		/// wrapped negative.
		/// </summary>
		public void PrepareNewFlight() {
			_code = (Environment.TickCount % 10000).ToString(); 
			_Tdep = Manager.CurrentUTCTime;
		}

		/// <summary>
		/// The flag is raised only for the span of the plan calculation; a missing arrival is
		/// filled in afterwards.
		/// </summary>
		public void Calculate() {
			_preprocessing = true;
			_plan.Calculate();
			if (_Tarr == DateTime.MaxValue || _Tarr == DateTime.MinValue)
				_Tarr = _Tdep + _plan.GetFlyTime();
			_preprocessing = false;
		}

		/// <summary>
		/// Replaces the entry for the volume; null or empty intersects just remove it.
		/// </summary>
		public void UpdateZoneIntersects(AirspaceVolume vol, List<ZoneIntersect> intersects) {
			if (_zoneIntersects.ContainsKey(vol))
				_zoneIntersects.Remove(vol);
			if (intersects != null && intersects.Count > 0)
				_zoneIntersects.Add(vol, intersects);
			_zoneZntersected = true;
		}

		/// <summary>
		/// Setting History to null unregisters the history from the log when logging is enabled;
		/// the first telegram source is marked Ignored.
		/// </summary>
		public void Detach() {
			History = null;
			Telegram src = _sources.Find(s => s is Telegram) as Telegram;
			if (src != null)
				src.ProcessState = TelegramProcessState.Ignored;
		}

		/// <summary>
		/// Keys match the names used by the tracked setters, so snapshots line up with
		/// ChangedPropertiesAndValues; "Route" maps to the plan, as the Route event's new value
		/// does.
		/// </summary>
		public Dictionary<string, object> GetAllProperties() {
			Dictionary<string, object> result = new Dictionary<string, object>() {
				{ "Liter", Liter },
				{ "Number", Number },
				{ "RegNumber", RegNumber },
				{ "DepartureAirport", DepartureAirport },
				{ "ArrivialAirport", ArrivialAirport },
				{ "AircraftType", AircraftType },
				{ "DepartureTime", DepartureTime },
				{ "ArrivialTime", ArrivialTime },
				{ "RouteString", RouteString },
				{ "Remark", Remark },
				{ "FlightType", ((char)FlightType).ToString() },
				{ "Company", AirCompany },
				{ "ExecuteState", ExecuteState },
				{ "Route", _plan },
				{ "MeteoMinimum", MeteoMinimum },
				{ "FioKVS", FioKVS },
				{ "Equipment", Equipment },
				{ "VRLEquipment", VRLEquipment },
				{ "FlightRule", FlightRule },
				{ "Rtf", Rtf },
				{ "Rtg", Rtg },
				{ "Tre", Tre },
				{ "Typ", Typ },
				{ "Razr", Razr },
				{ "RAlt", RAlt },
				{ "LCE", LCE },
				{ "EET", EET },
				{ "AlternateAirports", AlternateAirports }
			};
			return result;
		}

		/// <summary>
		/// Clearing comes before the base call so the new update records only its own changes.
		/// </summary>
		public override void BeginUpdate() {
			_changedPropertiesAndValues.Clear();
			base.BeginUpdate();
		}

		public override void EndUpdate() {
			base.EndUpdate();
		}

		/// <summary>
		/// Returns 0 for a non-flight. Flights with points compare by first point time, otherwise
		/// by number.
		/// </summary>
		public int CompareToByTime(object obj) {
			Flight f = obj as Flight;
			if (f == null)
				return 0;
			if (f.FlightPlan.Points.Count != 0 && _plan.Points.Count != 0)
				return _plan.Points[0].Time.CompareTo(f._plan.Points[0].Time);
			return _code.CompareTo(f.Number);
		}

		/// <summary>
		/// Equal when both share a non-zero id, or when departure, number, presence of TimeIn and
		/// its date all match, regardless of time of day. The typed overload below requires both
		/// ids to be positive.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is Flight) {
				Flight other = obj as Flight;
				return
					(_id != 0 && _id == other.Id) ||
					(_departureAirport == other._departureAirport &&
					_code == other._code &&
					_plan.TimeIn.HasValue == other._plan.TimeIn.HasValue &&
					(!_plan.TimeIn.HasValue || _plan.TimeIn.Value.Date == other._plan.TimeIn.Value.Date));
			}
			else {
				return base.Equals(obj);
			}
		}

		public bool Equals(Flight other) {
			return
				(_id == other.Id && _id > 0 && other._id > 0) ||
				(_departureAirport == other._departureAirport &&
				_code == other._code &&
				_plan.TimeIn.HasValue == other._plan.TimeIn.HasValue &&
				(!_plan.TimeIn.HasValue || _plan.TimeIn.Value.Date == other._plan.TimeIn.Value.Date));
		}

		/// <summary>
		/// Reference identity, not Equals: two distinct objects for the same flight are != yet
		/// Equals returns true.
		/// </summary>
		public static bool operator ==(Flight one, Flight two) {
			return ReferenceEquals(one, two);
		}

		public static bool operator !=(Flight one, Flight two) {
			return !ReferenceEquals(one, two);
		}

		/// <summary>
		/// Builds a report document carrying a stylesheet instruction, flight header elements and,
		/// when there are points, a FlightPlan element with one Point per plan point. FlightRule is
		/// written as a fixed value, not read from _flightRule.
		/// </summary>
		public System.Xml.XmlDocument ToXMLDoc() {
			EventedList<FlightPoint> fpList = new EventedList<FlightPoint>(this._plan.Points);
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("xml-stylesheet", "type = \"text/xsl\" href = \"FlightReport.xslt\""));
			System.Xml.XmlElement root = xmlDoc.CreateElement("FlightPlans");

			// Timestamp uses DateTime.UtcNow, not Manager.CurrentUTCTime.
			AppendSimpleTextNode(xmlDoc, root, "DateTime", DateTime.UtcNow.ToString("dd.MM.yyyy HH:mm"));
			AppendSimpleTextNode(xmlDoc, root, "User", Session.CurrentSession.UserName);

			AppendSimpleTextNode(xmlDoc, root, "Number", _code);
			AppendSimpleTextNode(xmlDoc, root, "Reg", _regNumber);
			AppendSimpleTextNode(xmlDoc, root, "FlightType", ((char)_flightType).ToString());
			AppendSimpleTextNode(xmlDoc, root, "FlightRule", "Ж");
			AppendSimpleTextNode(xmlDoc, root, "Type", _plan.AircraftType.Code);
			AppendSimpleTextNode(xmlDoc, root, "Category", _plan.AircraftType.TurbulenceCategory.ToString());
			AppendSimpleTextNode(xmlDoc, root, "Equipment", _equipment);
			AppendSimpleTextNode(xmlDoc, root, "AdFrom", _departureAirport);
			AppendSimpleTextNode(xmlDoc, root, "DepTime", _Tdep.ToString("dd.MM.yyyy HH:mm"));
			AppendSimpleTextNode(xmlDoc, root, "AdTo", _arrivialAirport);
			AppendSimpleTextNode(xmlDoc, root, "ArrTime", _Tarr.ToString("dd.MM.yyyy HH:mm"));
			AppendSimpleTextNode(xmlDoc, root, "Route15", _routeString);
			if (_company != null) {
				AppendSimpleTextNode(xmlDoc, root, "CompanyCode", _company.Code);
				AppendSimpleTextNode(xmlDoc, root, "CompanyName", _company.Name);
			}
			AppendSimpleTextNode(xmlDoc, root, "Status", _liter);

			AppendSimpleTextNode(xmlDoc, root, "Min", _meteoMinimum);
			AppendSimpleTextNode(xmlDoc, root, "FIO", _fioKVS);
			if (fpList.Count > 0) {
				System.Xml.XmlElement flp = xmlDoc.CreateElement("FlightPlan");
				foreach (FlightPoint fp in fpList) {
					System.Xml.XmlElement point = xmlDoc.CreateElement("Point");
					AppendSimpleTextNode(xmlDoc, point, "Code", fp.ToString());
					AppendSimpleTextNode(xmlDoc, point, "Coord", fp.ToString());
					AppendSimpleTextNode(xmlDoc, point, "H", ((int)fp.Altitude).ToString());
					AppendSimpleTextNode(xmlDoc, point, "V", ((int)fp.Speed).ToString());
					// The pass style picks which of ETO/ATO, ETA/ATA and ETD/ATD get times; the
					// rest are "-". An actual time still at MinValue is also shown as "-".
					switch (_plan.GetPointPassStyle(fp)) {
						case PointPassStyle.Overpass: {
								AppendSimpleTextNode(xmlDoc, point, "ETO", fp.Time.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ATO", fp.TimeActual == DateTime.MinValue ? "-" : fp.TimeActual.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ETA", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATA", "-");
								AppendSimpleTextNode(xmlDoc, point, "ETD", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATD", "-");
							}
							break;
						case PointPassStyle.Departure: {
								AppendSimpleTextNode(xmlDoc, point, "ETO", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATO", "-");
								AppendSimpleTextNode(xmlDoc, point, "ETA", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATA", "-");
								AppendSimpleTextNode(xmlDoc, point, "ETD", fp.Time.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ATD", fp.TimeActual == DateTime.MinValue ? "-" : fp.TimeActual.ToString("HHmm"));
							}
							break;
						case PointPassStyle.Arrivial: {
								AppendSimpleTextNode(xmlDoc, point, "ETO", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATO", "-");
								AppendSimpleTextNode(xmlDoc, point, "ETA", fp.Time.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ATA", fp.TimeActual == DateTime.MinValue ? "-" : fp.TimeActual.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ETD", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATD", "-");
							}
							break;
						case PointPassStyle.LandOrWork: {
								AppendSimpleTextNode(xmlDoc, point, "ETO", "-");
								AppendSimpleTextNode(xmlDoc, point, "ATO", "-");
								AppendSimpleTextNode(xmlDoc, point, "ETA", fp.Time.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ATA", fp.TimeActual == DateTime.MinValue ? "-" : fp.TimeActual.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ETD", fp.OffTime.ToString("HHmm"));
								AppendSimpleTextNode(xmlDoc, point, "ATD", fp.OffTimeActual == DateTime.MinValue ? "-" : fp.OffTimeActual.ToString("HHmm"));
							}
							break;
					}

					flp.AppendChild(point);
				}
				root.AppendChild(flp);
			}
			xmlDoc.AppendChild(root);
			return xmlDoc;
		}

		/// <summary>
		/// Null or empty text becomes an empty element; other text is trimmed.
		/// </summary>
		private System.Xml.XmlElement AppendSimpleTextNode(System.Xml.XmlDocument xmlDoc, System.Xml.XmlElement report, string name, string text) {
			if (String.IsNullOrEmpty(text))
				text = "";
			else text = text.Trim();
			System.Xml.XmlElement element = xmlDoc.CreateElement(name);
			element.AppendChild(xmlDoc.CreateTextNode(text));
			report.AppendChild(element);
			return element;
		}

		/// <summary>
		/// Serializes ToXMLDoc output with tab indentation into a string.
		/// </summary>
		public string ToXML() {
			System.Xml.XmlDocument xmlDoc = ToXMLDoc();
			System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.Encoding = System.Text.Encoding.Unicode;
			StringBuilder sb = new StringBuilder();
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(sb, settings))
				xmlDoc.WriteTo(writer);
			return sb.ToString();
		}

		/// <summary>
		/// The first character is always accepted, then further letters; the prefix must be two or
		/// three characters and be followed by exactly four digits starting with 9. "AB9123" and
		/// "AB9123X" are charter; "ABC1234" is not. A null value throws inside, is logged and gives
		/// false.
		/// </summary>
		public static bool IsCharterNumber(string value) {
			try {
				int i;
				for (i = 0; i < value.Length && (Char.IsLetter(value[i]) || i == 0); i++);
				if (i != 3 && i != 2) {
					return false;
				}
				int idx = i;
				for (; i < value.Length && Char.IsDigit(value[i]); i++);
				string digs = value.Substring(idx, i - idx);
				return (digs.Length == 4 && digs[0] == '9');
			}
			catch (Exception ex) {
				Log.Add(ex);
				return false;
			}
		}

		public IList<Coordinate> GetRoute() {
			return _plan.Points.ConvertAll<Coordinate>(fp => fp.Point);
		}

		/// <summary>
		/// Looks in Field15 of the parsed telegram info. A null element returns field 15 itself;
		/// otherwise the first subfield of the matching kind whose element is == to elem is
		/// returned, or null.
		/// </summary>
		public Field GetField(AirspaceElement elem) {
			Field fields = Info.Field;
			if (fields == null)
				return null;
			Field field15 = fields[FieldType.Field15, false];
			if (field15 == null)
				return null;
			if (elem == null)
				return field15;
			if (elem is MapPoint) {
				foreach (Field f in field15.Subfields) {
					if (f is PointField && (f as PointField).Point == elem) {
						return f;
					}
				}
			}
			else if (elem is Airway) {
				foreach (Field f in field15.Subfields) {
					if (f is TraceField && (f as TraceField).Airway == elem) {
						return f;
					}
				}
			}
			else if (elem is AirspaceVolume) {
				foreach (Field f in field15.Subfields) {
					if (f is ZoneField && (f as ZoneField).AirspaceVolume == elem) {
						return f;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Writes the field directly, so RouteString listeners are not notified.
		/// </summary>
		public void UpdateRouteString() {
			List<string> paps = new List<string>();
			_routeString = GenerateRoute(paps, true);
		}

		/// <summary>
		/// A positive id triggers a lookup; an existing company, found or already set, returns its
		/// code. Otherwise a blank companyCode is taken from the number's leading letters: "AB123"
		/// gives "AB", and fewer than two letters returns "" with no lookup. The code is returned
		/// even when no company matches. Exceptions are logged and rethrown.
		/// </summary>
		public string UpdateCompany(decimal companyId, string companyCode) {
			try {
				if (companyId > 0) {
					_company = Company.FindCompany(companyId);
				}
				if (_company != null) {
					return _company.Code;
				}
				if (String.IsNullOrWhiteSpace(companyCode)) {
					int charsEnd;
					for (charsEnd = 0; charsEnd < _code.Length && Char.IsLetter(_code[charsEnd]); charsEnd++) ;
					companyCode = _code.Substring(0, charsEnd);
					if (companyCode.Length < 2)
						return string.Empty;
				}
				_company = Company.FindCompany(companyCode);
				return companyCode;
			}
			catch (Exception ex) {
				Log.Add(ex);
				throw;
			}
		}

		/// <summary>
		/// Определяет тип маршрута полета
		/// </summary>
		public void DetermineFlightRouteType() {
			// List.TrueForAll is true for an empty list, so an empty plan ends as Trace; a plan
			// containing any non-MapPoint keeps its previous _routeType.
			if (_plan.Points.Count == 0) {
				_routeType = FlightRouteType.Undefined;
			}
			if (_plan.Points.TrueForAll(fp => fp.Point is MapPoint)) {
				_routeType = FlightRouteType.Trace;
			}
			if (_plan.Points.TrueForAll(fp => fp.Point is MapPoint)) {
				_routeType = FlightRouteType.Trace;
			}
		}

		/// <summary>
		/// Rebuilds the flags from zero. "23" in the liter adds G; a cruise part on a
		/// ZoneNavigational or RVSM airway adds C and one on any other airway adds A. A part
		/// without a segment adds C if either end has class C, otherwise G when its first point is
		/// below altitude 1500 and speed 450.
		/// </summary>
		public void DetermineSpaceType() {
			_spaceType = 0;
			if (_liter.Contains("23"))
				_spaceType |= FlightSpaceType.G;
			foreach (FlightPart part in FlightPlan.Parts) {
				AirwaySegment seg = part.First.Segment;
				if (part.IsCruiserPart && seg != null) {
					Airway airway = seg.Airway;
					if (airway.Type == AirwayType.ZoneNavigational || airway.Type == AirwayType.RVSM) {
						_spaceType |= FlightSpaceType.C;
					}
					else {
						_spaceType |= FlightSpaceType.A;
					}
				}
				if (seg == null) {
					if (part.First.HasClass(FlightSpaceType.C) || part.Second.HasClass(FlightSpaceType.C)) {
						_spaceType |= FlightSpaceType.C;
					}
					else if (part.First.Altitude < 1500 && part.First.Speed < 450) {
						_spaceType |= FlightSpaceType.G;
					}
				}
			}
		}

		/// <summary>
		/// No points, or a stored Executed or Invalid state, gives false; any InFlight state gives
		/// true. Errors are logged and give false.
		/// </summary>
		public bool ActiveSpotNow(DateTime dateTime) {
			try {
				if (_plan.Points.Count == 0 ||
					_executeState == FlightExecuteState.Executed ||
					_executeState == FlightExecuteState.Invalid)
					return false;
				if (InFlight)
					return true;
				return _executeState == FlightExecuteState.Departured &&
					_plan.First.AccurateTime < dateTime &&
					dateTime < _plan.Last.AccurateTime;
			}
			catch (Exception ex) {
				Log.Add(ex);
				return false;
			}
		}

		/// <summary>
		/// Flights under way or done are judged by the actual times of the first and last points,
		/// others by planned departure and arrival, each tested with IsLengthIntersect against the
		/// day running from midnight to the next midnight.
		/// </summary>
		public bool FliesOnDate(DateTime dateTime) {
			if (InFlight || _executeState == FlightExecuteState.Executed)
				return _plan.First.AccurateTime.IsLengthIntersect(_plan.Last.AccurateTime, dateTime.Date, dateTime.Date.AddDays(1));
			else
				return _Tdep.IsLengthIntersect(_Tarr, dateTime.Date, dateTime.Date.AddDays(1));
		}

		public bool FliesNow(DateTime dateTime) {
			return InFlight && dateTime.ValueBetween(_plan.First.AccurateTime, _plan.Last.AccurateTime);
		}

		/// <summary>
		/// Both texts are trimmed of N, Н, CR, LF and spaces at the ends and then stripped of all
		/// spaces; a source matches when either text contains the other. Only telegram types in
		/// TelegramsWithPlan are compared.
		/// </summary>
		public bool HasSource(FlightInfo info) {
			if (info.Field == null)
				return false;
			string str = info.Field.Value.Trim(new char[] { 'N', 'Н', '\r', '\n', ' ' }).Replace(" ", "");
			for (int i = 0; i < _sources.Count; i++) {
				if (_sources[i] is Telegram) {
					Telegram t = _sources[i] as Telegram;
					if (FlightManager.TelegramsWithPlan.Contains(t.Type)) {
						string sourceText = t.Text.Trim(new char[] { 'N', 'Н', '\r', '\n', ' ' }).Replace(" ", "");

						if (sourceText.Contains(str)
							|| str.Contains(sourceText)) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Matches by reference only; an equal-text copy of a telegram is not found.
		/// </summary>
		public bool HasSource(Telegram telegram) {
			return _sources.Find(fs => ReferenceEquals(fs, telegram)) != null;
		}

		/// <summary>
		/// Only Sector intersects are inserted, ordered by the part number of their entrance.
		/// </summary>
		public void InsertZoneIntersectsToPlan() {
			List<ZoneIntersect> volumes = new List<ZoneIntersect>();
			foreach (AirspaceVolume zone in _zoneIntersects.Keys) {
				if (zone.Type == VolumeType.Sector) {
					foreach (ZoneIntersect intersect in _zoneIntersects[zone]) {
						volumes.Add(intersect);
					}
				}
			}
			volumes.Sort((e1, e2) => e1.Entrance.PartNo.CompareTo(e2.Entrance.PartNo));
			_plan.InsertSectorCross(volumes);
		}

		public void InsertZoneIntersectsToPlan(AirspaceVolume zone) {
			if (_zoneIntersects.ContainsKey(zone))
				_plan.InsertSectorCross(_zoneIntersects[zone]);
		}

		public bool IsFlightFromVolume(AirspaceVolume zc) {			
			return true;
		}

		/// <summary>
		/// Merges, in order and without repeats: recipients parsed from the given list (prefixed
		/// with a space before parsing), AFTN addresses of sectors crossed by plan segments, and
		/// codes of landing airports, with "" for a null code.
		/// </summary>
		public List<string> GetMergedMailingList(string mailingList) {
			List<string> addresses = new List<string>();
			string mailingListAppended = " " + mailingList;
			MailingListField fields = Field.Parse<MailingListField>(null, mailingListAppended, 0, mailingListAppended.Length);
			List<Field> recipients = fields.GetFields(FieldType.Recipient);
			for (int i = 0; i < recipients.Count; i++) {
				string str = recipients[i].Value;
				if (!addresses.Contains(str))
					addresses.Add(str);
			}
			List<AirspaceVolume> volumes = GetVolumesFromPoints(new[] { VolumeType.Sector });

			for (int i = 0; i < volumes.Count; i++) {
				Sector z = volumes[i] as Sector;
				string addr = z.AftnAddr;
				if (!addresses.Contains(addr))
					addresses.Add(addr);
			}

			List<MapPoint> airports = GetAirports();
			for (int i = 0; i < airports.Count; i++) {
				Airport airport = airports[i] as Airport;
				string addr = airport.Code ?? "";
				if (!addresses.Contains(addr))
					addresses.Add(addr);
			}

			return addresses;
		}

		/// <summary>
		/// Checks each pair of consecutive points, optionally filters by type, and keeps the first
		/// occurrence of each volume by ContainsByRE; fewer than two points gives an empty list.
		/// </summary>
		public List<AirspaceVolume> GetVolumesFromPoints(IList<VolumeType> types = null) {
			List<AirspaceVolume> result = new List<AirspaceVolume>();
			for (int i = 0; i < _plan.Points.Count - 1; ++i) {
				FlightPoint fp1 = _plan.Points[i];
				FlightPoint fp2 = _plan.Points[i + 1];
				List<AirspaceVolume> controlAreasForSegment = Manager.Map.GetVolumesForSegment(fp1.Point, fp2.Point);
				if (controlAreasForSegment.Count != 0) {
					if (types != null) {
						controlAreasForSegment = controlAreasForSegment.FindAll(v => types.Contains(v.Type));
					}
					for (int j = 0; j < controlAreasForSegment.Count; j++) {
						if (!result.ContainsByRE(controlAreasForSegment[j]))
							result.Add(controlAreasForSegment[j]);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null rather than an empty list when there are no intersections; otherwise each
		/// ZC having at least one intersected volume as a child, listed once.
		/// </summary>
		public List<AirspaceVolume> GetZC() {
			List<AirspaceVolume> result = new List<AirspaceVolume>();
			if (_zoneIntersects == null || _zoneIntersects.Count == 0)
				return null;
			List<AirspaceVolume> zcList = Map.Current[VolumeType.ZC];
			foreach (AirspaceVolume zc in zcList) {
				foreach (AirspaceVolume vol in _zoneIntersects.Keys) {
					if (zc.HasChild(vol) && !result.ContainsByRE(zc))
						result.Add(zc);
				}
			}
			return result;
		}

		/// <summary>
		/// Only points before the last are examined, and only airports marked as landing points are
		/// kept.
		/// </summary>
		public List<MapPoint> GetAirports() {
			List<MapPoint> result = new List<MapPoint>();
			for (int i = 0; i < _plan.Points.Count - 1; ++i) {
				FlightPoint fp = _plan.Points[i];
				if (fp.Point is Airport && fp.IsLandPoint) {
					result.Add(fp.Point as MapPoint);
				}
			}
			return result;
		}

		/// <summary>
		/// Rejects null, the same telegram already present, and any telegram whose SourceText
		/// matches an existing source; true only when the telegram was added.
		/// </summary>
		public bool TryAddSource(Telegram telegram) {
			if (telegram == null)
				return false;
			if (_sources.ContainsByRE(telegram)) {
				return false;
			}
			List<Telegram> prevSources = _sources.FindAll(fs => fs is Telegram).ConvertAll<Telegram>(fs => fs as Telegram);
			if (prevSources.Find(t => t.SourceText == telegram.SourceText) == null) {
				_sources.Add(telegram);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the most recently received telegram mapped to the given state. The strict
		/// comparison keeps the earlier one on a tie and never picks a telegram whose receive time
		/// is MinValue.
		/// </summary>
		public Telegram GetTelegramByType(FlightTelegramState flightTelegramState) {
			int telegramIdx = -1;
			DateTime telegramDateTime = DateTime.MinValue;
			for (int i = 0; i < _sources.Count; i++) {
				Telegram telegram = _sources[i] as Telegram;
				if (telegram == null)
					continue;
				if (IcaoFlightDataProvider.TelegramTypeToFlightState(telegram.Type) == flightTelegramState &&
					telegramDateTime < telegram.TelegramReceivingDateTime) {
					telegramDateTime = telegram.TelegramReceivingDateTime;
					telegramIdx = i;
				}
			}
			return telegramIdx != -1 ? _sources[telegramIdx] as Telegram : null;
		}

		/// <summary>
		/// Warns when the plan's span differs from field 18's total by more than 20%: 150 computed
		/// against 120 declared gives 1.25 and warns, while 140 gives about 1.17 and passes.
		/// </summary>
		public void CheckTotalElapsedTime() {
			TimeSpan totalFromFld18 = Info.GetFlyTime();
			if (totalFromFld18 == TimeSpan.Zero || totalFromFld18 == TimeSpan.MinValue) {
				return;
			}
			TimeSpan calculated = _plan.Last.Time - _plan.First.Time;
			const double errorLevel = 0.2;
			double relaiton = calculated.TotalMinutes / totalFromFld18.TotalMinutes;

			if (relaiton < 1 - errorLevel || relaiton > 1 + errorLevel) {
				_diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.CalculatedETEMismatch, null, "");
			}
		}

		/// <summary>
		/// Puts the time of day onto the point's date, then moves it a day when it lands more than
		/// 20 hours away. Point at 23:30 with span 00:10 gives 00:10 the same day, 23 h 20 min
		/// earlier, so the result becomes 00:10 the next day.
		/// </summary>
		public DateTime GetNearTime(FlightPoint point, TimeSpan timeSpan) {
			DateTime result = point.Time.Date + timeSpan;
			if (result - point.Time > TimeSpan.FromHours(20)) {
				result = result - TimeSpan.FromDays(1);
			}
			if (point.Time - result > TimeSpan.FromHours(20)) {
				result = result + TimeSpan.FromDays(1);
			}
			return result;
		}

		/// <summary>
		/// Points whose reporting flag was set by the user are left as they are; all others are
		/// recomputed against the control area and the no-report volumes.
		/// </summary>
		public void UpdatePointReporting() {
			List<AirspaceVolume> volumesShouldReportIn = new List<AirspaceVolume>() { Manager.Map.ControlArea };
			List<AirspaceVolume> volumesShouldNotReportIn = Manager.Map[VolumeType.NoReport];
			foreach (FlightPoint point in _plan.Points) {
				if (point.ShouldReportSetByUser) {
					continue;
				}
				point.ShouldReport = ShouldReportPoint(volumesShouldReportIn, volumesShouldNotReportIn, point);
			}
		}

		/// <summary>
		/// A point reports when it is inside or near the border of any report volume and is not
		/// inside, away from the border, any no-report volume.
		/// </summary>
		public static bool ShouldReportPoint(List<AirspaceVolume> volumesShouldReportIn, List<AirspaceVolume> volumesShouldNotReportIn, FlightPoint p) {
			bool result = false;
			bool inRect = false;
			bool aroundRect = false;

			foreach (var controlOrTransfer in volumesShouldReportIn) {
				inRect |= controlOrTransfer.HasInsideOrNearBorder(p.Point);
			}
			foreach (var volume in volumesShouldNotReportIn) {
				aroundRect |= volume.HasInside(p.Point) && !volume.HasNear(p.Point);
			}
			result = inRect && !aroundRect;
			return result;
		}

		/// <summary>
		/// Возвращает однобуквенное обозначение стадии полета или её назваине для посещенной точки маршрута
		/// </summary>
		/// <param name="point">Точка, для которой определяется стадия полета</param>
		/// <param name="mayBeDeparture">Если true, предполагается что это первая точка маршрута, в противном случае последняя</param>
		public string GetReportStageLetter(FlightPoint point, bool mayBeDeparture) {
			// The first or last plan point, compared by reference, that is a landable map point
			// gets В or П; any other point with positive time on land gets the letter chosen by
			// the flag; everything else gets Ф.
			if (mayBeDeparture) {
				if (ReferenceEquals(point, _plan.First) && point.Point is MapPoint && ((MapPoint)point.Point).CanLand) {
					return "В";
				}
			}
			else {
				if (ReferenceEquals(point, _plan.Last) && point.Point is MapPoint && ((MapPoint)point.Point).CanLand) {
					return "П";
				}
			}
			if (point.TimeOnLand > TimeSpan.Zero) {
				return mayBeDeparture ? "В" : "П";
			}
			return "Ф";
		}

		/// <summary>
		/// Prefers the first point's text when it is a landable map point not flagged as a
		/// coordinate route point; otherwise the stored departure code.
		/// </summary>
		public string GetDepartureAirportName() {
			if (_plan.Points.Count > 0 &&
				(_plan.First.Point as MapPoint).CanLand &&
				(_plan.First.Purpose & SpecialPointPurpose.CoordinateRoutePoint) == 0) {
					return _plan.First.Point.ToString();
			}
			return _departureAirport;
		}

		/// <summary>
		/// Same rule as GetDepartureAirportName, applied to the plan's last point and the stored
		/// arrival code.
		/// </summary>
		public string GetArrivialAirportName() {
			if (_plan.Points.Count > 0 &&
				(_plan.Last.Purpose & SpecialPointPurpose.CoordinateRoutePoint) == 0 &&
				(_plan.Last.Point as MapPoint).CanLand) {
				return _plan.Last.Point.ToString();
			}
			return _arrivialAirport;
		}
		#endregion
	}
}
