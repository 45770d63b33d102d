/*
 * Names telegram states, each paired with a short Cyrillic Description label and an explicit
 * integer code.
 */
using System;
using System.ComponentModel;

namespace ZENDALOR
{
    [Serializable]
    public enum FlightTelegramState
    {
        [Description("АРР")]
        Arrived = 1040,
        [Description("ВЫП")]
        Executed = 1042,
        [Description("ФЛИ")]
        BorderCrossed = 1043,
        [Description("ДЕП")]
        Departured = 1044,
        [Description("ППН")]
        Denied = 1047,
        [Description("ДЛА")]
        Delayed = 1048,
        [Description("ЦНЛ")]
        Canceled = 1054,
        [Description("ППЛ")]
        Planned = 1055,
        /// <summary>
        /// Codes are set explicitly and not in declaration order, so reordering members keeps each
        /// value, while editing a number changes which member an integer converts to.
        /// </summary>
        [Description("ФВП")]
        FactExecuted = 1053,
        [Description("ФПЛ")]
        FlightProduced = 1060,
        [Description("РПЛ")]
        Repeating = 1056,
        [Description("ПЛН")]
        Accepted = 1051
    }
}
