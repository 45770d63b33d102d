/*
 * Draws chart primitives through the OpenGL fixed-function pipeline in immediate mode, with
 * coordinates in whatever units the current matrix maps. Each outline or fill method first
 * activates a pen or brush, which sets the current colour and optionally enables line or polygon
 * stippling. It then emits vertices between Begin and End, and finally deactivates so that stipple
 * state and line width do not carry into the next call. Activation returns false for a missing or
 * fully transparent pen or brush; the method then draws nothing and skips deactivation. Images are
 * uploaded as textures from a 32-bit ARGB copy and drawn as quads, and text is measured and
 * printed through QuickFont.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using QuickFont;

namespace Chart.OpenGL
{
	/// <summary>
	/// Рисование примитивов средствами OpenGL (фиксированный конвейер). Координаты — в единицах
	/// текущей матрицы вида: OpenGLChart рисует визуализаторы в Chart100 (матрица уже содержит
	/// масштаб и прокрутку); ширина пера задается в точках экрана. Вызывать только из отрисовки,
	/// когда контекст OpenGL текущий.
	/// </summary>
	public static class OpenGLPainter
	{
		/// <summary>
		/// Number of straight segments approximating a circle; 36 places one rim vertex every 10
		/// degrees.
		/// </summary>
		private const int CircleSegments = 36;

		#region Кисти и перья

		private static void SetColor(Color color)
		{
			// The byte overload sets the current colour, which applies to every following vertex
			// until the next colour call.
			GL.Color4(color.R, color.G, color.B, color.A);
		}

		/// <summary>
		/// Устанавливает цвет кисти и, если задан, шаблон закраски многоугольника. Возвращает false,
		/// если кисти нет или она полностью прозрачна (закрашивать нечего).
		/// </summary>
		public static bool ActivateBrushInfo(BrushInfo brush)
		{
			// Callers that get true are expected to pair the drawing with DeactivateBrushInfo so
			// the stipple is switched off again.
			if (ReferenceEquals(null, brush) || brush.Color.A == 0)
			{
				return false;
			}
			SetColor(brush.Color);
			if (!ReferenceEquals(null, brush.PolygonStipple))
			{
				GL.Enable(EnableCap.PolygonStipple);
				GL.PolygonStipple(brush.PolygonStipple.Pattern);
			}
			return true;
		}

		public static void DeactivateBrushInfo(BrushInfo brush)
		{
			// Mirrors ActivateBrushInfo: stippling is disabled only when the brush has a pattern,
			// so a brush without one leaves GL state untouched.
			if (!ReferenceEquals(null, brush) && !ReferenceEquals(null, brush.PolygonStipple))
			{
				GL.Disable(EnableCap.PolygonStipple);
			}
		}

		/// <summary>
		/// Устанавливает цвет, ширину и шаблон линии пера. Возвращает false, если пера нет или оно
		/// невидимо.
		/// </summary>
		private static bool ActivatePenInfo(PenInfo pen)
		{
			// A zero pattern has no bit set, so nothing would be drawn; it is treated as
			// invisible, the same as zero alpha or non-positive width.
			if (ReferenceEquals(null, pen) || pen.Color.A == 0 || pen.Width <= 0 || pen.StipplePattern == 0)
			{
				return false;
			}
			SetColor(pen.Color);
			GL.LineWidth(pen.Width);
			// All 16 bits set is a solid line, so stippling stays off.
			if (pen.StipplePattern != UInt16.MaxValue)
			{
				GL.Enable(EnableCap.LineStipple);
				// A factor below 1 is raised to 1. The unchecked cast keeps the bits of the ushort
				// pattern, so 0xF0F0 (61680) is passed as -3856.
				GL.LineStipple(Math.Max(1, pen.StippleFactor), unchecked((short)pen.StipplePattern));
			}
			return true;
		}

		private static void DeactivatePenInfo(PenInfo pen)
		{
			// There is no null check because this is only reached after ActivatePenInfo returned
			// true for the same pen.
			if (pen.StipplePattern != UInt16.MaxValue)
			{
				GL.Disable(EnableCap.LineStipple);
			}
			// Resets width to 1 so later primitives drawn without a pen do not inherit this pen's
			// width.
			GL.LineWidth(1f);
		}

		#endregion

		#region Прямоугольники

		public static void FillRectangle(RectangleF rect, Color color)
		{
			if (color.A == 0) return;
			SetColor(color);
			// GL.Rect fills between two opposite corners; this overload does not touch polygon
			// stipple.
			GL.Rect(rect.Left, rect.Top, rect.Right, rect.Bottom);
		}

		public static void FillRectangle(RectangleF rect, BrushInfo brush)
		{
			if (!ActivateBrushInfo(brush)) return;
			GL.Rect(rect.Left, rect.Top, rect.Right, rect.Bottom);
			DeactivateBrushInfo(brush);
		}

		public static void DrawRectangle(RectangleF rect, PenInfo pen)
		{
			if (!ActivatePenInfo(pen)) return;
			// LineLoop adds the closing edge from the fourth corner back to the first.
			GL.Begin(PrimitiveType.LineLoop);
			GL.Vertex2(rect.Left, rect.Top);
			GL.Vertex2(rect.Right, rect.Top);
			GL.Vertex2(rect.Right, rect.Bottom);
			GL.Vertex2(rect.Left, rect.Bottom);
			GL.End();
			DeactivatePenInfo(pen);
		}

		#endregion

		#region Линии

		public static void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
		{
			if (!ActivatePenInfo(pen)) return;
			GL.Begin(PrimitiveType.Lines);
			GL.Vertex2(x1, y1);
			GL.Vertex2(x2, y2);
			GL.End();
			DeactivatePenInfo(pen);
		}

		public static void DrawLine(PenInfo pen, PointF p1, PointF p2)
		{
			DrawLine(pen, p1.X, p1.Y, p2.X, p2.Y);
		}

		public static void DrawPolyline(PenInfo pen, PointF[] points)
		{
			// With fewer than two points there is no segment, so the pen is not even activated.
			if (ReferenceEquals(null, points) || points.Length < 2 || !ActivatePenInfo(pen)) return;
			GL.Begin(PrimitiveType.LineStrip);
			for (int i = 0; i < points.Length; i++)
			{
				GL.Vertex2(points[i].X, points[i].Y);
			}
			GL.End();
			DeactivatePenInfo(pen);
		}

		/// <summary>
		/// Как DrawPolyline, но точки с нечисловыми координатами (NaN, бесконечность) не рисуются:
		/// линия в этом месте прерывается.
		/// </summary>
		public static void DrawPolylineSafe(PenInfo pen, PointF[] points)
		{
			if (ReferenceEquals(null, points) || points.Length < 2 || !ActivatePenInfo(pen)) return;
			// Tracks whether a LineStrip Begin is still waiting for its End.
			bool open = false;
			for (int i = 0; i < points.Length; i++)
			{
				var p = points[i];
				if (float.IsNaN(p.X) || float.IsNaN(p.Y) || float.IsInfinity(p.X) || float.IsInfinity(p.Y))
				{
					// Ending the strip at an invalid point breaks the line. For A, B, NaN, C, D
					// the segments A-B and C-D are drawn, with no segment B-C.
					if (open) { GL.End(); open = false; }
					continue;
				}
				if (!open) { GL.Begin(PrimitiveType.LineStrip); open = true; }
				GL.Vertex2(p.X, p.Y);
			}
			if (open) GL.End();
			DeactivatePenInfo(pen);
		}

		#endregion

		#region Окружности и треугольники

		private static void CircleVertices(PointF center, float radius)
		{
			// The loop includes i == CircleSegments, so 37 vertices are emitted and the last
			// repeats the first at angle 2π, closing the shape.
			for (int i = 0; i <= CircleSegments; i++)
			{
				double a = 2 * Math.PI * i / CircleSegments;
				GL.Vertex2(center.X + radius * (float)Math.Cos(a), center.Y + radius * (float)Math.Sin(a));
			}
		}

		public static void FillCircle(PointF center, float radius, BrushInfo brush)
		{
			if (radius <= 0 || !ActivateBrushInfo(brush)) return;
			GL.Begin(PrimitiveType.TriangleFan);
			// The centre is the fan's hub; each rim vertex forms a triangle with it and the
			// previous rim vertex.
			GL.Vertex2(center.X, center.Y);
			CircleVertices(center, radius);
			GL.End();
			DeactivateBrushInfo(brush);
		}

		/// <summary>
		/// Радиус задан в точках экрана: при масштабе zoom он делится на zoom, поэтому круг на экране
		/// одного размера при любом масштабе.
		/// </summary>
		public static void FillCircle(PointF center, float radius, Color color, double zoom)
		{
			if (radius <= 0 || color.A == 0 || zoom <= 0) return;
			SetColor(color);
			// For example, radius 4 at zoom 2 gives 2 units, which the zoomed matrix scales back
			// to 4 screen points.
			float r = (float)(radius / zoom);
			GL.Begin(PrimitiveType.TriangleFan);
			GL.Vertex2(center.X, center.Y);
			CircleVertices(center, r);
			GL.End();
		}

		public static void DrawCircle(PointF center, float radius, PenInfo pen)
		{
			if (radius <= 0 || !ActivatePenInfo(pen)) return;
			// A LineStrip is enough because CircleVertices already repeats the starting vertex.
			GL.Begin(PrimitiveType.LineStrip);
			CircleVertices(center, radius);
			GL.End();
			DeactivatePenInfo(pen);
		}

		public static void FillTriangle(PointF[] points, BrushInfo brush)
		{
			// Only the first three points are used; any further points are ignored.
			if (ReferenceEquals(null, points) || points.Length < 3 || !ActivateBrushInfo(brush)) return;
			GL.Begin(PrimitiveType.Triangles);
			GL.Vertex2(points[0].X, points[0].Y);
			GL.Vertex2(points[1].X, points[1].Y);
			GL.Vertex2(points[2].X, points[2].Y);
			GL.End();
			DeactivateBrushInfo(brush);
		}

		public static void DrawTriangle(PointF[] points, PenInfo pen)
		{
			if (ReferenceEquals(null, points) || points.Length < 3 || !ActivatePenInfo(pen)) return;
			GL.Begin(PrimitiveType.LineLoop);
			GL.Vertex2(points[0].X, points[0].Y);
			GL.Vertex2(points[1].X, points[1].Y);
			GL.Vertex2(points[2].X, points[2].Y);
			GL.End();
			DeactivatePenInfo(pen);
		}

		#endregion

		#region Изображения

		/// <summary>
		/// Создает текстуру из изображения (нужен текущий контекст). linearFilter = false — без
		/// сглаживания при растяжении (пиксели как есть). Возвращает -1 при ошибке.
		/// </summary>
		public static int CreateTexture(Image image, bool linearFilter = true)
		{
			if (ReferenceEquals(null, image)) return -1;
			try
			{
				// Redrawing into a fresh ARGB bitmap cleared to transparent gives one known pixel
				// layout whatever the source format.
				using (var bmp = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
				{
					using (var g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.Transparent);
						g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
					}
					var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly,
						System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					try
					{
						int texture = GL.GenTexture();
						GL.BindTexture(TextureTarget.Texture2D, texture);
						var filter = linearFilter ? (int)TextureMinFilter.Linear : (int)TextureMinFilter.Nearest;
						GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, filter);
						GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, filter);
						GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
						GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);
						// The row length is given in pixels, Stride / 4; for example, a 400-byte
						// stride is 100 pixels. It is reset to 0 afterwards so later uploads
						// assume tightly packed rows.
						GL.PixelStore(PixelStoreParameter.UnpackRowLength, data.Stride / 4);
						GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0,
							OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
						GL.PixelStore(PixelStoreParameter.UnpackRowLength, 0);
						GL.BindTexture(TextureTarget.Texture2D, 0);
						return texture;
					}
					finally
					{
						bmp.UnlockBits(data);
					}
				}
			}
			catch (Exception error)
			{
				// Any failure is logged and reported as -1, which DrawImage treats as "nothing to
				// draw".
				BaseCommonLibrary.Utils.Log.Add(error);
				return -1;
			}
		}

		/// <summary>Рисует текстуру в прямоугольнике (верх изображения — у rect.Top).</summary>
		public static void DrawImage(RectangleF rect, int texture)
		{
			if (texture < 0) return;
			GL.Enable(EnableCap.Texture2D);
			GL.BindTexture(TextureTarget.Texture2D, texture);
			GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)TextureEnvMode.Modulate);
			// Modulate multiplies each texel by the current colour, so opaque white leaves the
			// image colours and alpha unchanged.
			GL.Color4(1f, 1f, 1f, 1f);
			GL.Begin(PrimitiveType.Quads);
			// The bitmap's first row is uploaded first, so texture coordinate v = 0 is the image
			// top and is placed at rect.Top.
			GL.TexCoord2(0f, 0f); GL.Vertex2(rect.Left, rect.Top);
			GL.TexCoord2(1f, 0f); GL.Vertex2(rect.Right, rect.Top);
			GL.TexCoord2(1f, 1f); GL.Vertex2(rect.Right, rect.Bottom);
			GL.TexCoord2(0f, 1f); GL.Vertex2(rect.Left, rect.Bottom);
			GL.End();
			GL.BindTexture(TextureTarget.Texture2D, 0);
			GL.Disable(EnableCap.Texture2D);
		}

		#endregion

		#region Текст

		/// <summary>Размер текста в точках экрана (округляется вверх); контекст не нужен.</summary>
		public static Size MeasureString(QFont font, string text)
		{
			if (ReferenceEquals(null, font) || string.IsNullOrEmpty(text)) return Size.Empty;
			SizeF size = font.Measure(text);
			// Both sides are rounded up; for example, 12.2 × 15.0 becomes 13 × 15.
			return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
		}

		/// <summary>Рисует текст цветом font.Options.Colour; position — левый верхний угол.</summary>
		public static void DrawString(string text, QFont font, Vector2 position)
		{
			if (ReferenceEquals(null, font) || string.IsNullOrEmpty(text)) return;
			// Print uses the font's own colour options rather than the current GL colour set by
			// the other methods.
			font.Print(text, position);
		}

		#endregion
	}
}
