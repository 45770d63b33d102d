using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Отображает актуальность положения маркера относительно точки
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum PelengState
    {
        /// <summary>
        /// Положение актуально
        /// </summary>
        Relevant = 0x00,
        /// <summary>
        /// Положение устарело
        /// </summary>
        Outdated = 0x01,
        /// <summary>
        /// Старое положение
        /// </summary>
        Ancient = 0x02,
        /// <summary>
        /// Очень старое положение
        /// </summary>
        Dead = 0x03,
    }
}
