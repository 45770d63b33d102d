/*
 * Fills a Map with airspace structure read from a MySQL zentenor database, keeping only rows that
 * match the control area's two-letter code and lie inside the map's geographic view bounds. Five
 * queries run in a fixed order: two navaid tables, then waypoints, then airway legs, then airport
 * reference points, and each parsed row becomes a point in map.Points. The airway and airport
 * passes look up points already added by CodeLat, so they depend on that order. Progress is
 * reported through ShowProgressHandler between the steps, while the IDataConnection members do no
 * work.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BaseCommonLibrary;
using Meteo;
using ZENDALOR;
using MySql.Data.MySqlClient;
using DbLinq.MySql;



namespace Zentenor.Navigation
{
	public class ZentenorAirspaceStructureLoader : IDataConnection
	{

		public void LoadAirspaceStructure(Map map, DateTime date)
		{
			try
			{
				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(0, "Подключение...", 1);
				// Builds a new connection on every call, and the DbLinq MySqlDataContext maps the
				// same record types as the Zentenor context.
				MySqlConnection conn = new MySqlConnection("database=zentenor;server=127.0.0.1;port=3306;User Id=navuser;Password=<password>");
				MySqlDataContext db = new MySqlDataContext(conn);

				Bounds bounds = map.ViewArea.GetGeographicBounds();

				// Only the first two characters of the control area code are used, transliterated
				// to Latin, and every query filters on this value; a code shorter than two
				// characters throws, and that exception lands in the outer catch.
				string areaCode = Utils.TransliterateToLat(map.ControlArea.Code.Substring(0, 2));
				DateTime dt = DateTime.Now;
				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(16, "Запрос - Навигационные средства ОВЧ", 1);
				var result1 =
				   from d in db.GetTable<NavaidRecord>()
				   where d.Dvoricao == areaCode
				   select d;

				// Each record has its own try, so one malformed row is logged and skipped without
				// stopping the rest of the pass.
				foreach (var item in result1)
					try
					{
						// If the VOR latitude is empty the DME latitude is used, and rows with
						// neither are skipped; longitude falls back the same way but is tested
						// separately.
						string latitude = item.Dvorlatitude == string.Empty ? item.Ddmelatitude : item.Dvorlatitude;
						if (string.IsNullOrWhiteSpace(latitude))
							continue;
						string longitude = item.Dvorlongitude == string.Empty ? item.Ddmelongitude : item.Dvorlongitude;
						// The raw coordinates carry no decimal point, so a comma is inserted after
						// the 7th latitude and 8th longitude character before
						// CoordinateFormat.Zentenor parses the text.
						string str = latitude.Insert(7, ",") + " " + longitude.Insert(8, ",");
						Coordinate coord = CoordinateFormat.Zentenor.Parse(str);
						if (bounds.InBounds(coord.Longitude, coord.Latitude))
						{
							NavigationPoint navPoint = new NavigationPoint(coord);
							navPoint.Type = FacilityType.VORDME;
							navPoint.CodeLat = item.Dvorndbident.Trim();
							navPoint.Code = Utils.TransliterateToRus(navPoint.CodeLat, false);
							navPoint.Name = item.Dvorname.Trim();
							navPoint.Frequencies = item.VorNdbFreq;
							// The first character sets the sign, and the remaining text gets a
							// comma after its third digit: "W0123" becomes "012,3" with a negative
							// sign. double.Parse then relies on the current culture reading the
							// comma as the decimal separator.
							navPoint.MagneticDeclination = (item.Dstndec[0] == 'W' ? -1 : 1) * double.Parse(item.Dstndec.Substring(1).Insert(3, ","));
							// Elevation text gets a comma after its fourth character, so "01234"
							// becomes "0123,4".
							navPoint.Elevation = double.Parse(item.Ddmeelev.Insert(4, ","));
							map.Points.Add(navPoint);
						}
					}
					catch (Exception e)
					{
						Utils.Log.Add(e);
					}

				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(33, "Запрос - Навигационные средства ОПРС", 1);
				var result1_2 =
				   from d in db.GetTable<VorNdbRecord>()
				   where d.VorNdbIcao == areaCode
				   select d;

				foreach (var item in result1_2)
					try
					{
						string str = item.Dblatitudevorndb.Insert(7, ",") + " " + item.Dblongitudevorndb.Insert(8, ",");
						Coordinate coord = CoordinateFormat.Zentenor.Parse(str);
						if (bounds.InBounds(coord.Longitude, coord.Latitude))
						{
							NavigationPoint navPoint = new NavigationPoint(coord);
							navPoint.Type = FacilityType.OPRS;
							navPoint.CodeLat = item.Dbvorndbident.Trim();
							navPoint.Code = Utils.TransliterateToRus(navPoint.CodeLat, false);
							navPoint.Name = item.Dbnameoprs.Trim();
							navPoint.Frequencies = item.VorNdbFreq;
							navPoint.MagneticDeclination = (item.Dbmagvar[0] == 'W' ? -1 : 1) * double.Parse(item.Dbmagvar.Substring(1).Insert(3, ","));
							map.Points.Add(navPoint);
						}
					}
					catch (Exception e)
					{
						Utils.Log.Add(e);
					}

				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(50, "Запрос - ППМ на маршрутах", 1);
				var result2 =
				   from d in db.GetTable<WaypointRecord>()
				   where d.Eaicaocodeppm == areaCode
				   select d;

				foreach (var item in result2)
					try
					{
						string str = item.Ealatitudeppm.Insert(7, ",") + " " + item.Ealongitudeppm.Insert(8, ",");
						Coordinate coord = CoordinateFormat.Zentenor.Parse(str);
						if (bounds.InBounds(coord.Longitude, coord.Latitude))
						{
							MapPoint point = null;
							// A four-character identifier is treated as an airport, so the later
							// airport pass finds and updates this point instead of adding a second
							// one.
							if (item.Eafixident.Trim().Length == 4)
							{
								point = new Airport(coord);
								point.Type = FacilityType.Airport;
							}
							else
							{
								point = new MapPoint(coord);
								point.Type = FacilityType.GeoPoint;
							}
							point.CodeLat = item.Eafixident.Trim();
							point.Code = Utils.TransliterateToRus(point.CodeLat, false);
							point.Name = item.Eanamedesc.Trim();
							point.MagneticDeclination = (item.Eamagvarppm[0] == 'W' ? -1 : 1) * double.Parse(item.Eamagvarppm.Substring(1).Insert(3, ","));
							map.Points.Add(point);
						}
					}
					catch (Exception e)
					{
						Utils.Log.Add(e);
					}

				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(66, "Запрос - Воздушные трассы", 1);
				// Sorting by route and then by sequence number keeps each route's legs together
				// and in order, which the grouping loop below depends on.
				var result3 =
				   from d in db.GetTable<AirwayLegRecord>()
				   where d.Erfixicao == areaCode
				   orderby d.Errouteident, d.Erseqnr
				   select d;

				Airway awy = null;
				foreach (var item in result3)
					try
					{
						string code = item.Erfixident.Trim();
						// A new Airway starts whenever the route identifier changes, and the
						// previous airway is kept only if it collected at least two points.
						if (awy == null || item.Errouteident.Trim() != awy.Code)
						{
							if (awy != null && awy.Points.Count > 1)
								map.Airways.Add(awy);
							awy = new Airway();
							awy.Type = AirwayType.International;
							awy.Code = item.Errouteident.Trim();
						}

						// A leg whose fix was not loaded above, for example because it lies
						// outside the view bounds, is left out, so an airway can pass over missing
						// fixes.
						MapPoint point = map.Points.Find(p => p.CodeLat == code);
						if (point != null)
							awy.Points.Add(point);
					}
					catch (Exception e)
					{
						Utils.Log.Add(e);
					}
				// The last route never meets an identifier change inside the loop, so it is added
				// here under the same two-point rule.
				if (awy != null && awy.Points.Count > 1)
					map.Airways.Add(awy);

				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(83, "Запрос - Контрольные точки аэродромов", 1);
				var result4 =
				   from d in db.GetTable<Airport2>()
				   where d.Paicaocode == areaCode
				   select d;

				foreach (var o in result4)
					try
					{

						string str = o.Palatitudecp.Insert(7, ",") + " " + o.Palongitudecp.Insert(8, ",");
						Coordinate coord = CoordinateFormat.Zentenor.Parse(str);
						if (bounds.InBounds(coord.Longitude, coord.Latitude))
						{
							Airport ap = null;
							// An existing point with the same identifier is updated in place. The
							// cast throws if that point is not an Airport, and the record is then
							// logged and skipped.
							MapPoint mp = map.Points.Find(p => p.CodeLat == o.Paarptident.Trim());
							if (mp == null)
								ap = new Airport(coord);
							else
								ap = (Airport)mp;

							ap.Type = FacilityType.Airport;
							ap.CodeLat = o.Paarptident.Trim();
							ap.Code = Utils.TransliterateToRus(ap.CodeLat, false);
							ap.Name = o.Paarptname.Trim();
							ap.MagneticDeclination = (o.Pamagvar[0] == 'W' ? -1 : 1) * double.Parse(o.Pamagvar.Substring(1).Insert(3, ","));
							ap.Elevation = double.Parse(o.Paelev.Insert(4, ","));
							if (mp == null)
								map.Points.Add(ap);
						}
					}
					catch (Exception e)
					{
						Utils.Log.Add(e);
					}

				// Elapsed seconds are formatted with "00", so 7.4 seconds shows as "07".
				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(100, "Данные загружены за " + (DateTime.Now - dt).TotalSeconds.ToString("00") + " сек.", 1);
			}
			catch (Exception e)
			{
				// A failure outside the per-record handlers, such as in the connection or a query,
				// logs a generic message, then the innermost exception, and resets progress to 0.
				Utils.Log.Add(new Exception("Ошибка загрузки данных ZENTENOR"));
				while (e.InnerException != null) e = e.InnerException;
				Utils.Log.Add(e);
				if (ShowProgressHandler.Default != null) ShowProgressHandler.DefaultUpdate(0, "Ошибка загрузки данных ZENTENOR", 1);
			}
		}


		#region IDataConnection

		/// <summary>
		/// Reports no connection, because no connection is kept open between calls to
		/// LoadAirspaceStructure.
		/// </summary>
		public bool Open()
		{
			return false;
		}

		public bool CheckConnected()
		{
			return false;
		}

		/// <summary>
		/// The telegram and flight members of the interface are not supported here and throw for
		/// every input.
		/// </summary>
		public void ChangeTelegramProcessState(List<Telegram> tlgs, TelegramProcessState state)
		{
			throw new NotSupportedException();
		}

		public void ChangeTelegramReadedState(List<Telegram> tlgs, bool readed)
		{
			throw new NotSupportedException();
		}

		public void ChangeTelegramState(List<Telegram> tlgs, bool readed, TelegramProcessState state)
		{
			throw new NotSupportedException();
		}

		public List<Telegram> GetTelegrams(DateTime dateFrom, DateTime dateTo, long startID, long endID)
		{
			throw new NotSupportedException();
		}

		public void AddOrUpdateTelegram(Telegram tlg)
		{
			throw new NotSupportedException();
		}

		public void SendTelegram(Telegram tlg)
		{
			throw new NotSupportedException();
		}

		public int GetTaxiTime(int ID, DateTime Date)
		{
			throw new NotSupportedException();
		}

		public List<Flight> GetFlights(DateTime? flyDate = null,
				string number = null,
				string depAP = null,
				string destAP = null,
				string acft = null,
				string reg = null)
		{
			throw new NotSupportedException();
		}

		public void AddOrUpdateFlight(Flight flight, bool doTransaction = true)
		{
			throw new NotSupportedException();
		}

		public void LinkFlightWithTelegram(Flight f, Telegram telegram)
		{
			throw new NotSupportedException();
		}
		#endregion

	}
}
