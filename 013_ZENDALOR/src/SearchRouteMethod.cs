/*
 * Two ways to get a route: computing it (Calc, value 0) or picking it from the database.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum SearchRouteMethod
    {
        [Description("Рассчитать")]
        Calc,
        [Description("Подобрать из БД")]
        FromDatabase
    }
}
