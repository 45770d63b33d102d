using System;
using System.Drawing;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
	/// <summary>Класс для отображения свойств кисти</summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
	public class BrushInfo
	{
        public static BrushInfo Empty
        {
            // Transparent, so filling with it draws nothing visible.
            get { return new BrushInfo(Color.Transparent); }
        }

		public static BrushInfo Highlight
		{
			get { return _highlight; }
			set { _highlight = value; }
		}


		/// <summary>Конструктор</summary>
		/// <param name="color">Цвет</param>
		/// <param name="polygonStipple">Шаблон для закраски многоугольника</param>
		public BrushInfo(Color? color = null, PolygonStipple polygonStipple = null)
		{
			// A null color becomes Color.Black; a null stipple is kept as is.
			_color = color ?? Color.Black;
			_polygonStipple = polygonStipple;
		}


		/// <summary>Цвет</summary>
		[SDisplayName("Цвет")]
		public Color Color
		{
			get { return _color; }
			set { _color = value; }
		}


		/// <summary>Шаблон для закраски многоугольника</summary>
		public PolygonStipple PolygonStipple
		{
			get { return _polygonStipple; }
			set { _polygonStipple = value; }
		}


		public override string ToString()
		{
			return string.Format("Color = {0};", _color);
		}


        /// <summary>
        /// The caller owns the returned Brush and must dispose it; PolygonStipple does not affect
        /// it.
        /// </summary>
        public Brush CreateBrush()
        {
            return new SolidBrush(_color);
        }


		/// <summary>Creates a copy of the instance</summary>
		public BrushInfo Clone()
		{
			// The stipple is copied too, so cloned styles keep their hatch.
			return new BrushInfo(_color, ReferenceEquals(null, _polygonStipple) ? null : _polygonStipple.Clone());
		}


		[NonSerialized]
		private static BrushInfo _highlight = new BrushInfo(Color.Red);
		private Color _color;
		private PolygonStipple _polygonStipple;
	}
}
