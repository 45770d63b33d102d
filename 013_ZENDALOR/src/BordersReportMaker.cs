using System;
using System.Text;
using BaseCommonLibrary;
namespace ZENDALOR
{
	/// <summary>
	/// Построитель отчета по границам
	/// </summary>
	public class BordersReportMaker : ReportMaker
	{
		public BordersReportMaker()
		{
			_dataRequired = false;
			_reportName = "Границы";
		}
		
		/// <summary>
		/// Построить точки
		/// </summary>
		/// <param name="data">нет</param>
		/// <returns>отчет по границам</returns>
		protected override string MakeTextReport(object data)
		{
			var reportText = new StringBuilder();
			
			// Runs over the live border with no lock and no copy.
			foreach(Coordinate point in Manager.Map.ControlArea.Border)
			{
				reportText.Append(String.Format("{0};\t{1}\r\n", CoordinateFormat.Classic.LatitudeToString(point), CoordinateFormat.Classic.LongitudeToString(point)));
			}
			
			return reportText.ToString();
		}
	}
}
