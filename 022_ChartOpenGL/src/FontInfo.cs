/*
 * Wraps a Font for property editing and falls back to Courier New 8.25 regular when no font is
 * given.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
	/// <summary>Класс для задания свойств шрифта</summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
	public class FontInfo
	{
		/// <summary>Конструктор</summary>
		/// <param name="font">Шрифт</param>
		public FontInfo(Font font = null)
		{
			_font = font == null ? new Font("Courier New", 8.25f, FontStyle.Regular) : font;
		}


		/// <summary>Шрифт</summary>
		[SDisplayName("Шрифт")]
		public Font Font
		{
			get { return _font; }
			set { _font = value; }
		}

		public override string ToString()
		{
			return string.Format("Font = {0};", _font);
		}


		/// <summary>
		/// The copy shares the same Font object rather than creating a new one.
		/// </summary>
		public FontInfo Clone()
		{
			return new FontInfo(_font);
		}


		private Font _font;
	}
}
