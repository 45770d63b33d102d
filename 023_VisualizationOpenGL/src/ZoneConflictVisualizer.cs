/*
 * Shows a conflict between a flight and a zone as a collapsed, read-only note at the conflict
 * point. Assigning Conflict moves inner-object registration to the new conflict and reapplies the
 * chart-wide ZoneConflict style. UpdatePaintData then fills the note from the conflict's flight,
 * zone and time.
 */
using System.Drawing;
using BaseCommonLibrary;
using ZENDALOR;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Визуализатор конфликта со зоной.
    /// </summary>
    public class ZoneConflictVisualizer : NoteVisualizer
    {
        #region Fields

        private ZoneConflict _conflict;

        #endregion

        #region Construction and destruction

        public ZoneConflictVisualizer() : base(true)
        {
            // Скорректируем инициализацию полей.
            SetIsBackground(false);

            // Starts collapsed, and the user cannot edit the note text.
            Note.IsCollapse = true;
            Note.AllowUserEdit = false;
        }
        /// <summary>
        /// Runs the parameterless constructor first, so the note flags are set before the conflict
        /// is registered and styled.
        /// </summary>
        public ZoneConflictVisualizer(ZoneConflict conflict) : this()
        {
            Conflict = conflict;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Стиль визуализатора.
        /// </summary>
        public new ZoneConflictStyle Style
        {
            get { return _style as ZoneConflictStyle; }
            set { SetStyle(value, false); }
        }

        /// <summary>
        /// Внутреннее визуализируемый объект.
        /// </summary>
        public override object TargetObject
        {
            get { return _conflict; }
        }

        /// <summary>
        /// Осуществляет сброс текущего обслуживаемого объекта.
        /// </summary>
        public override void ExecuteResetTargetObject()
        {
            Conflict = null;
        }

        /// <summary>
        /// Получает или задает конфликт.
        /// </summary>
        public ZoneConflict Conflict
        {
            get { return _conflict; }

            set
            {
                // Only a different reference triggers re-registration, restyling and the event.
                if (!ReferenceEquals(_conflict, value))
                {
                    UnregisterInnerObject(_conflict);

                    _conflict = value;

                    SetStyle(true);

                    RegisterInnerObject(_conflict);

                    RaisePropertyChangedEvent("Conflict");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает конфликт.
        /// </summary>
        public void SetConflict(ZoneConflict conflict, bool raisePropertyChangedEvent = false)
        {
            BeginUpdate();

            Conflict = conflict;

            EndUpdate(false);

            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Conflict");
        }

        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            // Takes the style from MapChartStyle.MapChart.Flights.ZoneConflict.
            var style = MapChartStyle.MapChart.Flights.ZoneConflict;

            if (raisePropertyChangedEvent) Style = style;
            else SetStyle(style, false);
        }

        #endregion

        #region Paint

        /// <summary>
        /// Обновляет данные формуляра при модификации значения каких-либо его полей.
        /// </summary>
        protected override void UpdatePaintData()
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, _conflict)) return;

            // Скорректируем внешний вид формуляра.
            Note.BeginUpdate();

            // The conflict's Flight and Point are read without null checks. Times use 24-hour
            // "HHmm", so a conflict at 14:05 gives content "<zone>/1405" and a collapsed header
            // "<flight number>/1405".
            Note.Header = _conflict.Flight.NumberWithReg;
            Note.Content = _conflict.ConflictZone + "/" + _conflict.Time.ToString("HHmm");
            Note.CollapseHeader = _conflict.Flight.Number + "/" + _conflict.Time.ToString("HHmm");
            Note.CollapseContent = "";
            // The note is anchored at the conflict point, in source coordinates.
            Note.SetPoint(new ChartPoint(ChartUnit.Source, _conflict.Point.X, _conflict.Point.Y));

            Note.EndUpdate(false);
        }

        #endregion
    }
}
