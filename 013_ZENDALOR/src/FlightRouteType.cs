using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Undefined has the value 0 and is shown as "?". It is the default for an unassigned route
    /// type.
    /// </summary>
    [Serializable]
    public enum FlightRouteType
    {
        /// <summary>
        /// This member is the zero value and stands for a route kind that is not known.
        /// </summary>
        [Description("?")]
        Undefined,
        /// <summary>
        /// Трасса
        /// </summary>
        [Description("ТР")]
        Trace,
        /// <summary>
        /// Маршрут
        /// </summary>
        [Description("МР")]
        Route,
        /// <summary>
        /// Трассово-маршрутный полет
        /// </summary>
        [Description("МТ")]
        TraceRoute
    }
}
