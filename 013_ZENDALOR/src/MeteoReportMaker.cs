/*
 * Builds the plain-text meteo summary for the period: every meteo telegram received on a date from
 * _fromDate to _toDate inclusive, followed by every note of the Meteo type. Telegrams are written
 * first, then notes, and each block is preceded by a dashed separator line; notes are not filtered
 * by date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BaseCommonLibrary;
using ZENDALOR.Common;

namespace ZENDALOR
{
    public class MeteoReportMaker : ReportMaker
    {
        public MeteoReportMaker()
        {
            _dataRequired = false;
            _reportName = "Сводный отчет по метео";
            _needFromTo = true;
        }

        protected override string MakeTextReport(object data)
        {
            StringBuilder sb = new StringBuilder();
            bool sameDates = _fromDate == _toDate;

            sb.Append(string.Format("Сводный отчет по метеоинформации {0} {1}\r\n", _fromDate.ToString("ddMMyy"), sameDates ? string.Empty : _toDate.ToString("ddMMyy")));

            List<Telegram> meteoTelegrams = TelegramManager.Telegrams.FindAll(
                delegate(Telegram t)
                {
                    // Only the date part of the receiving time is compared, so every telegram
                    // received on the end date is included. If _fromDate carried a time of day,
                    // telegrams from that first date would fail the lower bound.
                    if (t.IsMeteo &&  //телеграмма имеет метеошный тип
                        t.TelegramReceivingDateTime.Date >= _fromDate && t.TelegramReceivingDateTime.Date <= _toDate) //и находится в заданном временном интервале
                    {                       
                        return true;
                    }
                    return false;
                });

            List<Note> meteoNotes = ZENDALOR.Note.Notes.FindAll(
                delegate(Note n)
                {
                    if (n.Type == NoteType.Meteo)
                    {
                        return true;
                    }
                    return false;
                });

            for (int i = 0; i < meteoTelegrams.Count; i++)
            {
                WriteTelegram(meteoTelegrams[i], sb);
            }
            for (int i = 0; i < meteoNotes.Count; i++)
            {
                WriteNote(meteoNotes[i], sb);
            }
            return sb.ToString();
        }

        private void WriteNote(Note note, StringBuilder sb)
        {
            sb.AppendLine("\r\n------------------------------------------------------------------------\r\n");
            sb.AppendLine(string.Format("{0} [{1} - {2}] - {3}\r\n{4}\r\n------------------------------------\r\nУровень опасности:   {5}\r\nИсточник информации: {6}\r\n",
                note.BindingElement, note.Begin.ToString("ddMMyy HHmm"), note.End.ToString("ddMMyy HHmm"), note.Header, note.Content, EnumHandler.GetEnumDescription(note.SeverityLevel),note.Source));
        }

        private void WriteTelegram(Telegram telegram, StringBuilder sb)
        {
            sb.AppendLine("\r\n------------------------------------------------------------------------\r\n");
            // Line endings are normalised to CRLF without doubling CR: "a\r\nb\nc" first becomes
            // "a\nb\nc", then "a\r\nb\r\nc".
            sb.AppendLine(telegram.Text.Replace("\r\n","\n").Replace("\n","\r\n"));
        }
    }
}
