using System;
using System.Text;
using BaseCommonLibrary;
namespace ZENDALOR
{
	/// <summary>
	/// Построитель отчета по готам полётов
	/// </summary>
	public class FlightsTimeReportMaker : ReportMaker
	{
		public FlightsTimeReportMaker():base()
		{
			_dataRequired = false;
			_reportName = "АНО МДП";
			_needFromTo = true;
		}
		
		/// <summary>
		/// Построение отчета по готам полетов в формате HTML
		/// </summary>
		/// <param name="data">Данные для построения отчета (нет)</param>
		/// <returns>Отчет по готам полетов, полученный в виде строки HTML</returns>
		protected override string MakeHtmlReport(object data)
		{
			return GetHtmlDocument("АНО МДП", MakeTextReport(data));
		}

		protected override string MakeTextReport(object data)
		{
			var text = new StringBuilder();
			// Report days begin at TimeOfDateChanging, not midnight. Each step moves the loop
			// by one whole report day.
			var realFromTime = _fromDate + Utils.Settings.TimeOfDateChanging;
			var realToTime = _toDate + Utils.Settings.TimeOfDateChanging;
			for (var date = realFromTime; date < realToTime; date = date + TimeSpan.FromDays(1))
			{
				var correctedTo = date + TimeSpan.FromDays(1);
				// Each slice ends at the next day-change time or at the range end, whichever comes first.
				var to = Utils.Min(correctedTo, realToTime);
				var flights = FlightManager.GetFlights(date, to);
				if (flights.Count > 0)
				{
					text.Append(string.Format("АНОМДП {0}\r\n", date.ToString("ddMMyy")));
				}
				foreach (var flight in flights)
				{
					try
					{
						string error;
                        var reports = flight.FlightPlan.GetEntryExitReportings(date, to, out error, true);
						// A flight with a plan error prints the error in place of its rows.
						if (!string.IsNullOrEmpty(error))
						{
							text.AppendLine(string.Format("Ошибка при построении отчета для рейса {0}: \r\n{1}", flight.NumberWithReg, error));
							continue;
						}
						foreach (var report in reports)
						{
							var firstLetter = flight.GetReportStageLetter(report.First, true);
							var secondLetter = flight.GetReportStageLetter(report.Second, false);

							text.Append(string.Format("{0,-9}{1,-10}{2,-9}{3,-7}{4,-3}{5,-3}{6,-4}{7,-7}{8}\r\n",
							                          flight.DepartureTime.ToString("ddMMyy"),
							                          flight.Number,
							                          flight.RegNumber,
							                          flight.AircraftType.Code,
							                          firstLetter,
							                          secondLetter,
							                          flight.IsLiteral ? flight.Liter.Substring(0, 2) : "-",
							                          report.First.AccurateTime.ToString("HHmm") + (report.First.Reported ? "" : "*"),
                                                      report.Second.AccurateOffTime.ToString("HHmm") + (report.Second.Reported ? "" : "*")
							                         ));
						}
					}
					catch(Exception ex)
					{
						Utils.Log.Add(ex);
					}
				}
			}

			return text.ToString();
		}
	}
}
