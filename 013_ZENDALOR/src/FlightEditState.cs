using System;
using System.ComponentModel;

namespace ZENDALOR
{
    /// <summary>
    /// Состояние редактируемого полета
    /// </summary>
    [Serializable]
    public enum FlightEditState
    {
        /// <summary>
        /// None has the value 0 and is the state of a flight that is not being edited.
        /// </summary>
        [Description("")]
        None,

        /// <summary>
        /// Маршрут
        /// </summary>
        [Description("Маршрут")]
        Route
    }
}
