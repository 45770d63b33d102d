/*
 * Builds the plain-text airways report. The map's airway list is copied under its lock. Each
 * airway then gets a heading with its code, a dashed rule, and one line per route point with code,
 * name, latitude, longitude and type. A closing rule and a blank line end each airway.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BaseCommonLibrary;
namespace ZENDALOR
{
	/// <summary>
	/// Построитель отчета по Трассам
	/// </summary>
	public class AirwaysReportMaker : ReportMaker
	{
		public AirwaysReportMaker()
		{
			_dataRequired = false;
			_reportName = "Трассы";
		}
		
		/// <summary>
		/// Построить отчет по трассам
		/// </summary>
		/// <param name="data">Данные (нет)</param>
		/// <returns>Готовый отчет по трассам</returns>
		protected override string MakeTextReport(object data)
		{
			var reportText = new StringBuilder();
			List<Airway> airways;

		    // Copying the list under the lock lets the formatting below run without holding it.
		    lock (Manager.Map.Airways)
		        airways = new List<Airway>(Manager.Map.Airways);

		    foreach(Airway airway in airways)
			{
				reportText.Append(String.Format("{0,33}\r\n", airway.Code));
				reportText.Append("-----------------------------------------------------------------------\r\n");
				foreach(Coordinate point in airway.Points)
				{
					// Points that are not MapPoint carry only coordinates, so the code and type
					// columns show "г.т." and the name column shows a fixed text.
					MapPoint mp = point as MapPoint;
					bool isMapPont = !ReferenceEquals(null, mp);
					reportText.Append(String.Format("{0,6};\t{1,30};\t{2};\t{3};\t{4}\r\n", isMapPont ? mp.Code : "г.т.", isMapPont ? mp.Name : "географическая точка", CoordinateFormat.Classic.LatitudeToString(point), CoordinateFormat.Classic.LongitudeToString(point), isMapPont ? EnumHandler.GetEnumDescription(mp.Type) : "г.т."));
				}
				reportText.Append("-----------------------------------------------------------------------\r\n\r\n");
			}
			
			return reportText.ToString();
		}
	}
}
