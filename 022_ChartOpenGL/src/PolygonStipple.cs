using System;

namespace Chart.OpenGL
{
	/// <summary>
	/// Шаблон закраски многоугольника: маска 32x32 точки (128 байт, строки по 4 байта снизу вверх),
	/// как её принимает glPolygonStipple. Сериализуется вместе со стилями карты.
	/// </summary>
	[Serializable]
	public class PolygonStipple
	{
		/// <summary>Болота: короткие горизонтальные черточки в шахматном порядке.</summary>
		public static byte[] Bogs
		{
			get
			{
				var mask = new byte[128];
				for (int row = 0; row < 32; row++)
				{
					// Every fourth row carries dashes; rows 0 and 16 are shifted by half a period
					// against rows 8 and 24, so the dashes stagger.
					if (row % 8 == 0)
					{
						uint bits = (row % 16 == 0) ? 0x00FF00FFu : 0xFF00FF00u;
						mask[row * 4] = (byte)(bits >> 24);
						mask[row * 4 + 1] = (byte)(bits >> 16);
						mask[row * 4 + 2] = (byte)(bits >> 8);
						mask[row * 4 + 3] = (byte)bits;
					}
				}
				return mask;
			}
		}

		/// <param name="pattern">128 байт маски; короткий массив дополняется нулями, длинный обрезается.</param>
		public PolygonStipple(byte[] pattern)
		{
			if (ReferenceEquals(null, pattern)) throw new ArgumentNullException("pattern");
			_pattern = new byte[128];
			Array.Copy(pattern, _pattern, Math.Min(128, pattern.Length));
		}

		/// <summary>Маска (128 байт).</summary>
		public byte[] Pattern
		{
			get { return _pattern; }
		}

		public PolygonStipple Clone()
		{
			return new PolygonStipple(_pattern);
		}

		private readonly byte[] _pattern;
	}
}
