/*
 * Adds handling of incoming telegrams to the telegram manager. Outgoing, template, ignored and
 * already processed telegrams are dropped, and SS priority telegrams trigger an alarm sound.
 * Flight-plan types are passed to FlightManager. When the setting is on, Khabarovsk meteo grid
 * telegrams of undefined type are applied to the shared MeteoGridCell set. Such a telegram is then
 * marked processed, announced, kept as LastMeteoTelegram and saved if database sync is configured;
 * the processed state makes later calls with it return early.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BaseCommonLibrary;

namespace ZENDALOR
{
    public class TelegramManagerOBREREN : TelegramManager
    {
        /// <summary>
        /// Returns null when the shared TelegramManager instance is not a TelegramManagerOBREREN.
        /// </summary>
        public static TelegramManagerOBREREN Current { get { return TelegramManager.Current as TelegramManagerOBREREN; } }

        #region Работа с последней метеотелеграммой

        private Telegram _lastMeteoTelegram;

        #region Свойство LastMeteoTelegram (Последняя полученная или разобранная метеотелеграмма)

        /// <summary>
        /// Последняя полученная или разобранная метеотелеграмма.
        /// </summary>
        public Telegram LastMeteoTelegram
        {
            get { return _lastMeteoTelegram; }
            set
            {
                // Telegrams are compared by reference, so assigning the same instance again raises
                // no LastMeteoTelegramChanged event, while any other instance does.
                if (!object.ReferenceEquals(_lastMeteoTelegram, value))
                {
                    _lastMeteoTelegram = value;
                    RaiseLastMeteoTelegramChangedEvent();
                }
            }
        }

        #endregion // LastMeteoTelegram (Последняя полученная или разобранная метеотелеграмма)

        #region Событие LastMeteoTelegramChanged (Возникает после смены последней метеотелеграммы)

        /// <summary>
        /// Событие, возникающее после смены последней метеотелеграммы.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler LastMeteoTelegramChanged;

        /// <summary>
        /// Выполняет обработку события LastMeteoTelegramChanged.
        /// </summary>
        protected void RaiseLastMeteoTelegramChangedEvent()
        {
            if (LastMeteoTelegramChanged != null)
                LastMeteoTelegramChanged(this, EventArgs.Empty);
        }

        #endregion // Событие LastMeteoTelegramChanged (Возникает после смены последней метеотелеграммы)

        #endregion // Работа с последней метеотелеграммой

        #region Обработка телеграмм (HandleTelegram)

        /// <summary>
        /// Выполняет обработку телеграммы.
        /// </summary>
        /// <param name="telegram">Телеграмма.</param>
        public override void HandleTelegram(Telegram telegram, TelegramChangedEventArgs args)
        {
            // Телеграммы-шаблоны и ложные тревоги пропускаем
            if (!telegram.Incoming || telegram.IsTemplate || telegram.IsIgnored || telegram.ProcessState == TelegramProcessState.Processed)
                return;

            // Если была получена аварийная телеграмма, то проигрываем звук тревоги
            if (telegram.PriorityRank == PriorityRank.SS)
                Manager.PlaySound(SoundNotificationEventType.UrgentTelegram);

            // Types not listed here get no handling, although the SS alarm above has already
            // played for them.
            switch (telegram.Type)
            {
                // Grid detection runs only for undefined telegrams and only while
                // SupportKhabMeteoLayer is on. An undefined telegram without the marker is left
                // untouched.
                case TelegramType.Undefined:
                    // Если включена поддержка сеточного вывода на карты, то для любой телеграммы
                    // проверяем, не телеграмма ли это, содержащая данные о погоде (ФЛРА), и обрабатываем ее.
                    if (RunSettings.Settings.SupportKhabMeteoLayer && IsKhabarovskMeteoGridTelegram(telegram))
                        HandleKhabarovskMeteoGridTelegram(telegram);
                    break;

                #region Телеграммы с данными о полетах

                case TelegramType.FPL:
                case TelegramType.PPL:
                case TelegramType.CHG:
                case TelegramType.PCH:
                case TelegramType.CNL:
                case TelegramType.PCN:
                case TelegramType.PLN:
                case TelegramType.RPL:
                case TelegramType.CRP:
                case TelegramType.PLR:
                case TelegramType.UTP:
                case TelegramType.DEP:
                case TelegramType.DLA:
                case TelegramType.ARR:
                case TelegramType.FLI:
                case TelegramType.PLS:
                case TelegramType.PLP:
                case TelegramType.PRC:
                    // All the listed flight types go to the same FlightManager call, together with
                    // the change arguments.
                    FlightManager.HandleFlightTelegram(telegram, args);
                    break;

                #endregion // Телеграммы с данными о полетах
            }
        }

        /// <summary>
        /// Возвращает значение, определяющее, является ли телеграмма Хабаровской
        /// метеорологической сеточной телеграммой (ФЛРА).
        /// </summary>
        /// <param name="telegram">Телеграмма.</param>
        public bool IsKhabarovskMeteoGridTelegram(Telegram telegram)
        {
            // Получаем y текст телеграммы (без ограничения длины)
            if (telegram.Text.Contains("\nФЛРА32 ХБАЦ") ||
                telegram.Text.StartsWith("ФЛРА32 ХБАЦ", StringComparison.OrdinalIgnoreCase))
                return true;
            // The marker counts either at the very start of the text, compared ignoring case, or
            // right after any line feed, where the Contains check is case-sensitive.
            return false;
        }

        /// <summary>
        /// Выполняет обработку телеграммы, содержащей данные о погоде (ФЛРА).
        /// </summary>
        /// <param name="telegram">Телеграмма.</param>
        public void HandleKhabarovskMeteoGridTelegram(Telegram telegram)
        {
            string text = telegram.Text;

            // fromIndex moves forward as fields are consumed. Each pressure field is searched from
            // fromIndex to the end, and cell fields only between fromIndex and that pressure
            // field's start. So for cells A, B, pressure P1, cells C, pressure P2, cells A and B
            // get P1 and C gets P2.
            int fromIndex = 0;
            MeteoGridCellsField cellsField;
            MeteoGridCellsAirPressureField baseField;
            var processedCells = new List<MeteoGridCell>();
            // Both loops end on an empty field as well as on no field, since an empty match would
            // not move the scan forward.
            while (!object.ReferenceEquals(
                null,
                baseField = Field.Parse<MeteoGridCellsAirPressureField>(null, text, fromIndex, text.Length - fromIndex)) &&
                baseField.Length > 0)
            {
                int index = baseField.StartIndex;
                string pressure = baseField.Pressure.ToString();
                while (!object.ReferenceEquals(
                    null,
                    cellsField = Field.Parse<MeteoGridCellsField>(null, text, fromIndex, index - fromIndex)) &&
                    cellsField.Length > 0)
                {
                    fromIndex = cellsField.End;
                    for (int i = 0; i < cellsField.Cells.Count; i++)
                    {
                        processedCells.Add(cellsField.Cells[i]);
                        // Each cell's pressure is set to the text form of the parsed Pressure,
                        // between BeginUpdate and EndUpdate(false).
                        cellsField.Cells[i].BeginUpdate();
                        cellsField.Cells[i].Pressure = pressure;
                        cellsField.Cells[i].EndUpdate(false);
                    }
                }
                // Once a pressure field's cells are taken, scanning resumes after that pressure
                // field.
                fromIndex = baseField.End;
            }

            // Ячейки, которых нет в данной телеграмме, скрываем и обновляем дату обновления
            var utcNow = DateTime.UtcNow;
            // A copy of MeteoGridCell.Cells is looped over, and every cell in it is updated. Cells
            // found in this telegram become actual, all with the same timestamp and a reason
            // naming the telegram. All others are marked not actual and keep their previous update
            // time.
            var cells = new List<MeteoGridCell>(MeteoGridCell.Cells);
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].BeginUpdate();
                if (!processedCells.ContainsByRE(cells[i]))
                {
                    cells[i].IsActual = false;
                }
                else
                {
                    cells[i].IsActual = true;
                    cells[i].LastUpdate = utcNow;
                    cells[i].LastUpdateReason = "Обновлено по телеграмме \"" + telegram.Identifier + "\"";
                }
                cells[i].EndUpdate(false);
            }

            // Setting Processed here is what makes HandleTelegram skip this telegram if it arrives
            // again.
            telegram.ProcessState = TelegramProcessState.Processed;
            RaiseTelegramUpdatedEvent(telegram, TelegramUpdatedReason.TelegramProcessStateChanged);

            LastMeteoTelegram = telegram;

            // Сохраняем телеграмму в БД
            try
            {
                // The save runs only when database connection and telegram sync are both enabled
                // and a connection exists. A failure is logged and does not undo the processing
                // above.
                if (RunSettings.Settings.DBConnect &&
                    RunSettings.Settings.DBTelegramSync &&
                    !object.ReferenceEquals(null, Manager.DataConnection))
                    Manager.DataConnection.AddOrUpdateTelegram(telegram);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }

        #endregion Обработка телеграмм (HandleTelegram)
    }
}
