/*
 * Builds the restrictions report. Under the telegram list lock it copies the list, then keeps
 * regime telegrams received on dates from _fromDate to _toDate inclusive. It prints each one's
 * text under a title line.
 */
using System.Collections.Generic;
using System.Text;
using BaseCommonLibrary;
namespace ZENDALOR
{
	/// <summary>
	/// Построитель отчета по ограничениям
	/// </summary>
	public class RestrictionsReportMaker : ReportMaker
	{
		public RestrictionsReportMaker():base()
		{
			_dataRequired = false;
			_reportName = "Ограничения";
			_needFromTo = true;
		}
		
		/// <summary>
		/// Построение отчета по ограничениям
		/// </summary>
		/// <param name="data">данные (нет)</param>
		/// <returns>Отчет по ограничениям</returns>
		protected override string MakeTextReport(object data)
		{
			StringBuilder reportText = new StringBuilder();
			
			List<Telegram> restrictions;

		    lock (TelegramManager.Telegrams)
		        restrictions = new List<Telegram>(TelegramManager.Telegrams);

            restrictions = restrictions.FindAll(t => t.IsRegime && t.TelegramReceivingDateTime.Date >= _fromDate && t.TelegramReceivingDateTime.Date <= _toDate);

			// A one-day range prints only the start date in the title.
			bool sameDays = _fromDate == _toDate;
			reportText.Append(string.Format("ОГРАНИЧЕНИЯ ПО МДП {0} {1}\r\n", _fromDate.ToString("ddMMyy"), sameDays ? string.Empty : _toDate.ToString("ddMMyy")));
			
			for(int i = 0; i < restrictions.Count; i++)
			{
				Telegram restriction = restrictions[i];
				// Uses the parsed field's value when there is one, otherwise the raw telegram
				// text. AppendLine("\r\n") then leaves two blank lines after each entry.
				string restrictionText = !ReferenceEquals(null, restriction.TelegramField) ? restriction.TelegramField.Value : restriction.Text;
				reportText.AppendLine(restrictionText);
				reportText.AppendLine("\r\n");
			}
			
			return reportText.ToString();
		}
	}
}
