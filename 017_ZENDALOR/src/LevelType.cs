using System;
namespace ZENDALOR
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using BaseCommonLibrary;

    /// <summary>Тип имен эшелонов, которые следует использовать</summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum LevelType : int
    {
        /// <summary>Все</summary>
        [Description("Все эшелоны")]
        All,

        /// <summary>Верхние</summary>
        [Description("Верхние эшелоны")]
        Upper,

        /// <summary>Нижние</summary>
        [Description("Нижние эшелоны")]
        Lower
    }
}
