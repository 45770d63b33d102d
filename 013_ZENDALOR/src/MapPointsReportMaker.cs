/*
 * Builds the plain-text points report from a copy of the map's point list, taken under its lock.
 * Each point gets one line with code, name, latitude, longitude and type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BaseCommonLibrary;
namespace ZENDALOR
{
	/// <summary>
	/// Построитель отчета по точкам
	/// </summary>
	public class MapPointsReportMaker : ReportMaker
	{
		public MapPointsReportMaker()
		{
			_dataRequired = false;
			_reportName = "Точки";
		}
		
		/// <summary>
		/// Построить отчет по точкам
		/// </summary>
		/// <param name="data">данные (нет)</param>
		/// <returns>Отчет по точкам</returns>
		protected override string MakeTextReport(object data)
		{
			var reportText = new StringBuilder();
			List<MapPoint> points;
			
			lock(Manager.Map.Points)
				points = new List<MapPoint>(Manager.Map.Points);

			foreach(var point in points)
			{
				// Points whose codes have 10 or more characters are left out. Code must not be
				// null here.
				if(point.Code.Length < 10)
				{
					reportText.Append(String.Format("{0,6};\t{1,30};\t{2};\t{3};\t{4};\r\n", point.Code, point.Name, CoordinateFormat.Classic.LatitudeToString(point), CoordinateFormat.Classic.LongitudeToString(point), EnumHandler.GetEnumDescription(point.Type)));
				}
			}
			
			return reportText.ToString();
		}
	}
}
