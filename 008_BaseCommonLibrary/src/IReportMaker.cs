/*
 * Contract for a report generator that takes source data, a name and an optional date range, and
 * returns the report as HTML, plain text or RTF strings.
 */
using System;

namespace BaseCommonLibrary
{
	public interface IReportMaker
	{
		object SourceData { get; set; }
		object Tag { get; set; }
		string ReportName { get; set; }
		DateTime FromDate { get; set; }
		DateTime ToDate { get; set; }
		bool DataRequired { get; set; }
		bool NeedFromTo { get; set; }

		string GetHtmlReport();
		string GetTextReport();
		string GetRtfReport();
	}
}
