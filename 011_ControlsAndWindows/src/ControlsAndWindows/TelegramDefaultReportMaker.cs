/*
 * Builds the standard report for a single received telegram: the HTML form wraps the telegram's
 * own HTML text in a full document, and the text form is the telegram text itself.
 */
using System;
using BaseCommonLibrary;

using ZENDALOR;

namespace ControlsAndWindows
{
  /// <summary>
  /// Формирование отчета об отдельной пришедшей телеграмме в стандартном формате
  /// </summary>
  [Serializable]
  [System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
  public class TelegramDefaultReportMaker : ReportMaker<Telegram>
  {
    public TelegramDefaultReportMaker() { }
    public TelegramDefaultReportMaker(Telegram data) : base(data) {}

    protected override string MakeHtmlReport(Telegram data)
    {
      return ReportMaker.GetHtmlDocument("", data.GetHTMLText());
    }

    protected override string MakeTextReport(Telegram data)
    {
      // The plain-text report is the telegram text unchanged, with no header or formatting added.
      return data.Text;
    }
  }
}
