/*
 * Point shapes for IPointVisualizer.Shape, with Description attributes giving display names.
 */
using System;
using System.ComponentModel;

namespace Chart
	{
	[Serializable]
	[TypeConverter(typeof(BaseCommonLibrary.EnumTypeConverter))]
	public enum PointShapeType
		{
		[Description("Круг")]
		Circle,
		[Description("Прямоугольник")]
		Rectangle
		}
	}
