using System;

namespace ZENDALOR
{
    /// <summary>
    /// Параметры события о применении фильтра к списку маршрутов.
    /// </summary>
    public class EventArgs_ApplyRPLFilter : EventArgs
    {
        /// <summary>
        /// Параметры фильтра.
        /// </summary>
        public RPLFilterOptions FilterOptions;
    }
}
