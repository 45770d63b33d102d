using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Перечисление, определяющее тип слова во внутреннем формате, 
    /// зарезервированное для отображения специальных признаков
    /// маршрута полета
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum ReservedWordType
    {
        /// <summary>
        /// Другой специальный признак
        /// </summary>
        [Description("Другой специальный признак")]
        [Attachment("")]
        Another,
        /// <summary>
        /// ДЦТ / DCT
        /// </summary>
        [Description("Признак ДЦТ / DCT")]
        [Attachment(@"(\s+ (?<DCT> ДЦТ | DCT) (\s | \z))")]
        DCT,
        /// <summary>
        /// ППП / IFR
        /// </summary>
        [Description("Признак ППП / IFR")]
        [Attachment(@"(\s+ (?<IFR> ППП | IFR) \s+)")]
        IFR,
        /// <summary>
        /// ПВП / VFR
        /// </summary>
        [Description("Признак ПВП / VFR")]
        [Attachment(@"(\s+ (?<VFR> ПВП | VFR) \s+)")]
        VFR,
        /// <summary>
        /// /РПУ/
        /// </summary>
        [Description("Признак /РПУ/")]
        [Attachment(@"(?<RPU> / [РP]ПУ /)")]
        RPU,
        /// <summary>
        /// /РАСХ/
        /// </summary>
        [Description("Признак /РАСХ/")]
        [Attachment(@"(?<Divergence> / [РP][АA][СC][ХX] /)")]
        Divergence,
        /// <summary>
        /// /СХОЖ/
        /// </summary>
        [Description("Признак /СХОЖ/")]
        [Attachment(@"(?<Closure> / [СC][ХX][ОO]Ж /)")]
        Closure,
        /// <summary>
        /// Unlike the other markers, MPVP is matched only in Cyrillic.
        /// </summary>
        [Description("Признак МПВП")]
        [Attachment(@"(?<MPVP> МПВП)")]
        MPVP,
        /// <summary>
        /// Далее по государственной границе до
        /// </summary>
        [Description("Признак далее по государственной границе до")]
        [Attachment(@"(?<FurtherByStateBorder> (далее \s по \s государственной \s границе \s до))")]
        FurtherByStateBorder
    }
}
