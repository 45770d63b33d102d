/*
 * Builds the HTML report for a flights list view from an HTML table made from the view's rows.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class FlightsListWindowReportMaker : SpecialListViewReportMaker
	{
		public FlightsListWindowReportMaker() { }
		
		public FlightsListWindowReportMaker(SpecialListView data) 
			: base(data) 
		{
		}		

		/// <summary>
		/// The table is built with the current PrintVariant, a level-one heading is placed in
		/// front, and the result is wrapped as a full document that also carries that heading.
		/// </summary>
		protected override string MakeHtmlReport(SpecialListView data)
		{
			string body = ReportService.SpecialListViewToHtmlTable
				(data, PrintVariant);
			string header = "";

			FlightsListWindow fw = (FlightsListWindow)_tag;
			header = "План";
			body = "<h1>"+header+"</h1>" + body;
			return ReportMaker.GetHtmlDocument(header, body);
		}
	}
}
