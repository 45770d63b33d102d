/*
 * Declares two serializable enums shown through the shared enum converter. VisualizerShowState
 * lists the Normal, Select and Edit states that selectors use as keys. PointShapeType offers
 * circle and rectangle, each with a Russian display description.
 */
using BaseCommonLibrary;
using System;
using System.ComponentModel;

namespace Chart.OpenGL
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(BaseCommonLibrary.EnumTypeConverter))]
    public enum VisualizerShowState
    {
        [Attachment("")]
        [Description("")]
        Normal = 0,

        [Attachment("")]
        [Description("")]
        Select = 1,

        [Attachment("")]
        [Description("")]
        Edit = 2
    }

    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(BaseCommonLibrary.EnumTypeConverter))]
    public enum PointShapeType
    {
        [Description("Круг")]
        Circle = 0,

        [Description("Прямоугольник")]
        Rectangle = 1
    }
}
