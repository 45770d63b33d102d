/*
 * Enumerations displayed through EnumTypeConverter: data gateway kinds, daylight states and a set
 * of combinable conflict flags.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [TypeConverter(typeof(EnumTypeConverter))]
    [Serializable]
    public enum DataGateType
    {
        [Description("Шлюз через общие папки")]
        Directory,
        [Description("Шлюз через БД")]
        Database,
        [Description("Шлюз через FTP")]
        FTP,
        [Description("Шлюз АФТН")]
        AFTN,
    }

    [TypeConverter(typeof(EnumTypeConverter))]
    [Serializable]
    public enum DayLightState
    {
        /// <summary>
        /// Dusk and Dawn share the same Description and differ only in their Attachment text, while
        /// Day and Night have an empty Attachment.
        /// </summary>
        [Description("День"), Attachment("")]
        Day,
        [Description("Ночь"), Attachment("")]
        Night,
        [Description("Сумерки"), Attachment("Вечерние")]
        Dusk,
        [Description("Сумерки"), Attachment("Утренние")]
        Dawn,
    }

	/// <summary>
	/// Values are powers of two, so several can be combined with | and tested with &amp;; None is
	/// the empty set.
	/// </summary>
	[Serializable]
	[FlagsAttribute()]
	public enum ConflictParameter
	{
		None = 0,
		Active = 1,
		Actual = 2,
		Eliminated = 4,
		ID = 8,
		Recalculated = 0x10,
		Updated = 0x20,
	}
}
