/*
 * Builds the daily plan as a text table for the single day _fromDate. Flights that fly on that
 * date are picked under the flight list lock, and each becomes a row keyed by column name.
 * TableReportMaker lays out the rows under a title line that shows the date as ddMMyy. The first
 * row holds the column captions under the same fifteen keys that every data row uses.
 */
using System.Collections.Generic;
using System.Text;
using BaseCommonLibrary;
namespace ZENDALOR
{
	/// <summary>
	/// Построитель суточного плана
	/// </summary>
	public class DailyPlanReportMaker : ReportMaker
	{
		public DailyPlanReportMaker():base()
		{
			_dataRequired = false;
			_reportName = "Суточный план";
			// _needFromTo asks for a date range, but this report reads only _fromDate.
			_needFromTo = true;
		}
		
		/// <summary>
		/// Построение суточного плана в текстовом формате
		/// </summary>
		/// <param name="data">Данные</param>
		/// <returns>Суточный план</returns>
		protected override string MakeTextReport(object data)
		{
			StringBuilder sb = new StringBuilder();
			
			List<Flight> flights;
			// FindAll returns a new list, so the rows below are built outside the lock.
			lock(FlightManager.Flights) flights = FlightManager.Flights.FindAll(flight => flight.FliesOnDate(_fromDate));

			sb.Append(string.Format("Суточный план {0}\r\n", _fromDate.ToString("ddMMyy")));
			
			List<Dictionary<string,string>> rows = new List<Dictionary<string, string>>();
			
			Dictionary<string, string> headerRow = new Dictionary<string, string>();
			headerRow.Add("FlightViewerDate", "Дата");
			headerRow.Add("FlightViewerFlightState", "Сост.");
			headerRow.Add("FlightViewerFlightNumber", "Рейс");
			headerRow.Add("FlightViewerFlightReg", "РЕГ");
			headerRow.Add("FlightViewerFlightPermission", "Разр.ИВП");
			headerRow.Add("FlightViewerCraftType", "ТВС");
			headerRow.Add("FlightViewerDeparture", "Авыл");
			headerRow.Add("FlightViewerETD_ATD", "ETD/ATD");
			headerRow.Add("FlightViewerPointIn", "Тчк. вх.");
			headerRow.Add("FlightViewerTimeIn", "ETO/ATO");
			headerRow.Add("FlightViewerPointOut", "Тчк.вых.");
			headerRow.Add("FlightViewerTimeOut", "ETO/ATO");
			headerRow.Add("FlightViewerArrivial", "Апос");
			headerRow.Add("FlightViewerFlightType", "ТП");
			headerRow.Add("FlightViewerLiter", "Статус");
			rows.Add(headerRow);
			
			for (int i = 0; i < flights.Count; i++)
			{
				Flight flight = flights[i];
				// headerRow is reused as the variable for each new data row. The caption row is
				// already in rows and is not changed.
				rows.Add(headerRow = new Dictionary<string, string>());
				headerRow.Add("FlightViewerFlightNumber", flight.Number);
				headerRow.Add("FlightViewerArrivial", flight.ArrivialAirport);
				headerRow.Add("FlightViewerCraftType", ReferenceEquals(null, flight.AircraftType) ? string.Empty : flight.AircraftType.Code);
				headerRow.Add("FlightViewerDeparture", flight.DepartureAirport);
				// A flight with an empty plan gets empty entry and exit times. Otherwise they are
				// the HHmm times of the first and last plan points.
				headerRow.Add("FlightViewerTimeIn", flight.FlightPlan.Points.Count == 0 ? string.Empty : flight.FlightPlan.First.Time.ToString("HHmm"));
				headerRow.Add("FlightViewerTimeOut", flight.FlightPlan.Points.Count == 0 ? string.Empty : flight.FlightPlan.Last.Time.ToString("HHmm"));
				headerRow.Add("FlightViewerETD_ATD", flight.DepartureTime.ToString("HHmm"));
				headerRow.Add("FlightViewerPointIn", flight.PointIn);
				headerRow.Add("FlightViewerPointOut", flight.PointOut);
				headerRow.Add("FlightViewerFlightPermission", string.IsNullOrEmpty(flight.Permission) ? "-" : flight.Permission);
				headerRow.Add("FlightViewerFlightReg", flight.RegNumber);
				headerRow.Add("FlightViewerFlightState", EnumHandler.GetEnumDescription(flight.TelegramState));
				// The flight type's numeric value is taken as a character code and printed as that
				// single character.
				headerRow.Add("FlightViewerFlightType", ((char)flight.FlightType).ToString());
				headerRow.Add("FlightViewerLiter", flight.Liter);
				headerRow.Add("FlightViewerDate", flight.DepartureTime.ToString("MMdd"));
			}
			
			// The caption row goes into FromRows together with the data, then is removed so that
			// GetTextReport gets only flight rows.
			TableReportMaker flightTable = TableReportMaker.FromRows(rows);
			rows.RemoveAt(0);
			sb.AppendLine(flightTable.GetTextReport(rows));
			return sb.ToString();
		}
	}
}
