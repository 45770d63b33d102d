/*
 * Describes a pen in two ways: a stipple factor with a 16-bit pattern, and a dash style with a
 * pattern that CreatePen turns into a GDI+ Pen. Empty and Highlight give ready-made values. Empty
 * builds a new transparent pen on each call, while Highlight is one shared instance that any
 * caller can replace. GetProperties names only the color, width and stipple members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
	/// <summary>Класс для задания свойств пера</summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
	public class PenInfo : ISelectProperties
	{
        public static PenInfo Empty
        {
            // UInt16.MaxValue sets all 16 pattern bits, the same default that the constructor and
            // the fields use.
            get { return new PenInfo(Color.Transparent, 1, 1, UInt16.MaxValue); }
        }

		public static PenInfo Highlight
		{
			get { return _highlight; }
			set { _highlight = value; }
		}


		public PenInfo(Color? color = null, float width = 1, int stippleFactor = 1, UInt16 stipplePattern = UInt16.MaxValue, DashStyle dashStyle = DashStyle.Solid, float[] dashPattern = null)
		{
			_width = width;
			_color = color ?? Color.Black;
			_stippleFactor = stippleFactor;
			_stipplePattern = stipplePattern;
			_dashStyle = dashStyle;
			_dashPattern = dashPattern;
		}
		/// <summary>Конструктор копирования</summary>
		/// <param name="other">Объект, копию которого создают</param>
		public PenInfo(PenInfo other) : this(other.Color, other.Width, other.StippleFactor, other.StipplePattern, other.DashStyle, other.DashPattern) { }


		/// <summary>Цвет пера</summary>
		[SDisplayName("Цвет")]
		public Color Color
		{
			get { return _color; }
			set { _color = value; }
		}


		/// <summary>Ширина пера</summary>
		[SDisplayName("Ширина")]
		public float Width
		{
			get { return _width; }
			set { _width = value; }
		}


		/// <summary>Множитель шаблона линии</summary>
		[SDisplayName("Множитель шаблона линии")]
		public int StippleFactor
		{
			get { return _stippleFactor; }
			set { _stippleFactor = value; }
		}


		/// <summary>Шаблон линии</summary>
		[SDisplayName("Шаблон линии")]
		public UInt16 StipplePattern
		{
			get { return _stipplePattern; }
			set { _stipplePattern = value; }
		}


		/// <summary>Стиль линии</summary>
		[SDisplayName("Стиль линии")]
		public DashStyle DashStyle
		{
			get { return _dashStyle; }
			set { _dashStyle = value; }
		}


		/// <summary>Шаблон линии</summary>
		[SDisplayName("Шаблон линии")]
		public float[] DashPattern
		{
			get { return _dashPattern; }
			set { _dashPattern = value; }
		}


		public override string ToString()
		{
			return string.Format("Widht = {0}; Color = {1};", _width, _color);
		}


        /// <summary>
        /// The caller owns the returned Pen and must dispose of it. A solid style leaves the pen at
        /// its defaults. Any other style is applied, and the custom pattern is applied only when
        /// one is set, so DashStyle.Dash with a null pattern uses the built-in dash. Stipple values
        /// play no part here.
        /// </summary>
        public Pen CreatePen()
        {
            var pen = new Pen(_color, _width);
            if (_dashStyle != DashStyle.Solid)
            {
                pen.DashStyle = _dashStyle;
                if (!ReferenceEquals(null, _dashPattern))
                {
                    pen.DashPattern = _dashPattern;
                }
            }
            return pen;
        }


		/// <summary>
		/// Like the copy constructor, the clone shares the dash pattern array.
		/// </summary>
		public PenInfo Clone()
		{
			return new PenInfo(_color, _width, _stippleFactor, _stipplePattern, _dashStyle, _dashPattern);
		}


		#region ISelectProperties Members

		[NonSerialized]
		private static PenInfo _highlight = new PenInfo(Color.Black, 4, 1, UInt16.MaxValue);

		private float _width = 1;
		private Color _color;
		private int _stippleFactor = 1;
		private UInt16 _stipplePattern = UInt16.MaxValue;
		private DashStyle _dashStyle;
		private float[] _dashPattern;


		public bool ListDetermineOrder
		{
			get { return true;}
		}


		/// <summary>
		/// Returns a new list on each call; DashStyle and DashPattern are left out of it.
		/// </summary>
		public List<string> GetProperties()
		{
			return new List<string>{
				"Color",
				"Width",
				"StippleFactor",
				"StipplePattern",
			};
		}
		#endregion
	}
}
