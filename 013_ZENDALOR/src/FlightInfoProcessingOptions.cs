using System;

namespace ZENDALOR
{
    /// <summary>
    /// Параметры разбора полетной инофрмации
    /// </summary>
    [Serializable]
    [Flags()]
    public enum FlightInfoProcessingOptions
    {
        /// <summary>
        /// Отсутствуют
        /// </summary>
        None = 0,
        /// <summary>
        /// Рассчитать время на входе в зону по времени в полете
        /// </summary>
        GetTimeInFromEET = 0x01,
        /// <summary>
        /// Расчитывать пересечения с зонами
        /// </summary>
        CalcZoneIntersects = 0x02,
        /// <summary>
        /// Расчитывать пересечения с секторами
        /// </summary>
        CalcZoneIntersectsWithSectors = 0x04,
        /// <summary>
        /// Не проводить стыковку со списком доступных полетов
        /// </summary>
        SyncIsNotNeeded = 0x08,
        /// <summary>
        /// These members exist only to take the remaining single bits. Every member keeps a
        /// distinct power of two, so options combine with | and are tested with HasFlag or &amp;.
        /// </summary>
        b = 0x10,
        c = 0x20,
        d = 0x40,
        e = 0x80,
        f = 0x100,
        g = 0x200,
        h = 0x400,
        i = 0x800,
        j = 0x1000,
        k = 0x2000,
        l = 0x4000,
        m = 0x8000,
        /// <summary>
        /// План проверяется при расчёте маршрута (MessageProcessingServer).
        /// </summary>
        Validate = 0x10000
    }
}
