using System;
namespace ZENDALOR 
{
    using System.ComponentModel;
    using BaseCommonLibrary;

    /// <summary>Направление части воздушного пространства</summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum PartDirection : int
    {
        /// <summary>В обе стороны</summary>
        [Description("<->")]
        [Attachment("<->")]
        Both = 0,

        /// <summary>Вперед</summary>
        [Description("->")]
        [Attachment("->")]
        Forward = 1,

        /// <summary>Назад</summary>
        [Description("<-")]
        [Attachment("<-")]
        Backward = 2
    }
}
