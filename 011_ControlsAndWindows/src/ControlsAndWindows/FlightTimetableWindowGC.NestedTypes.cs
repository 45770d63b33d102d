using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    /// <summary>
    /// Дочернее окно расписания рейсов GC
    /// </summary>
    public partial class FlightTimetableWindowGC : FlightTimetableWindowParent
    {
        /// <summary>
        /// Класс параметров, которые передаются с событием <see cref="EventArgs_RPLInputArgs"/>
        /// </summary>
        public class EventArgs_RPLInputArgs : EventArgs
        {
            /// <summary>
            /// РПЛ
            /// </summary>
            public ZENDALOR.RPLFlight RPL;
            /// <summary>
            /// Ошибки парсинга
            /// </summary>
            public List<string> AnalizeErrors = new List<string>();
        }

        /// <summary>
        /// Состояния графического интерфейса пользовательского при работе со строкой рейса
        /// </summary>
        [Serializable]
        public enum GUIState_RPLEditMode
        {
            /// <summary>
            /// Состояние заполнения РПЛ
            /// </summary>
            RPLEditState,
            /// <summary>
            /// Состояние просмотра РПЛ
            /// </summary>
            RPLViewState,
            /// <summary>
            /// Состояние не определено
            /// </summary>
            NonDefine,
        }

        /// <summary>
        /// Состояния графического интерфейса пользовательского при работе со строкой рейса
        /// </summary>
        [Serializable]
        public enum GUIState_RPLShowMode
        {
            /// <summary>
            /// Состояние - нет данных плана полета для отображения
            /// </summary>
            NoFlightMode,
            /// <summary>
            /// Состояние - данные плана полета для отображения
            /// </summary>
            RPLMode,
            /// <summary>
            /// Состояние - не определено
            /// </summary>
            NonDefine,
        }
    }
}
