// Stand-in for QuickFont (the OpenTK text library, not served by NuGet): only the members the chart
// code calls — QFont built from a System.Drawing.Font, Options.Colour, Measure and Print. Glyphs are
// drawn by System.Drawing into a texture atlas and printed as textured quads with fixed-function GL,
// in the units of the current modelview matrix (the chart draws text in screen pixels).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace QuickFont
{
	/// <summary>Options applied when printing: the text colour.</summary>
	public class QFontRenderOptions
	{
		public Color4 Colour = Color4.White;
	}

	/// <summary>
	/// A font for OpenGL text. Measure needs no GL context (it may run on worker threads);
	/// Print needs the context current on the calling thread.
	/// </summary>
	public class QFont : IDisposable
	{
		private const int PageSize = 512;

		private readonly Font _font;
		private readonly QFontRenderOptions _options = new QFontRenderOptions();
		private readonly object _sync = new object();
		private readonly Dictionary<char, Glyph> _glyphs = new Dictionary<char, Glyph>();
		private readonly List<int> _pages = new List<int>();
		private readonly int _lineHeight;
		private int _penX, _penY, _rowHeight;

		private class Glyph
		{
			public float Advance;
			public int Width, Height;
			public int Page = -1;
			public float U0, V0, U1, V1;
		}

		public QFont(Font font)
		{
			if (ReferenceEquals(null, font)) throw new ArgumentNullException("font");
			_font = (Font)font.Clone();
			_lineHeight = (int)Math.Ceiling(_font.GetHeight());
		}

		public QFontRenderOptions Options
		{
			get { return _options; }
		}

		public Font Font
		{
			get { return _font; }
		}

		public float LineSpacing
		{
			get { return _lineHeight; }
		}

		/// <summary>Size in pixels of the text; lines are split at '\n' ('\r' is ignored).</summary>
		public SizeF Measure(string text)
		{
			if (string.IsNullOrEmpty(text)) return SizeF.Empty;
			lock (_sync)
			{
				float width = 0, line = 0;
				int lines = 1;
				foreach (char c in text)
				{
					if (c == '\r') continue;
					if (c == '\n')
					{
						width = Math.Max(width, line);
						line = 0;
						lines++;
						continue;
					}
					line += GetGlyph(c).Advance;
				}
				width = Math.Max(width, line);
				return new SizeF(width, lines * _lineHeight);
			}
		}

		/// <summary>Draws the text with its top-left corner at position; returns its size.</summary>
		public SizeF Print(string text, Vector2 position)
		{
			if (string.IsNullOrEmpty(text)) return SizeF.Empty;
			lock (_sync)
			{
				GL.PushAttrib(AttribMask.EnableBit | AttribMask.ColorBufferBit | AttribMask.TextureBit | AttribMask.CurrentBit);
				try
				{
					GL.Enable(EnableCap.Texture2D);
					GL.Enable(EnableCap.Blend);
					GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
					GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)TextureEnvMode.Modulate);
					GL.Color4(_options.Colour);
					float x = position.X, y = position.Y, width = 0;
					int lines = 1;
					foreach (char c in text)
					{
						if (c == '\r') continue;
						if (c == '\n')
						{
							width = Math.Max(width, x - position.X);
							x = position.X;
							y += _lineHeight;
							lines++;
							continue;
						}
						Glyph g = GetGlyph(c);
						if (g.Width > 0)
						{
							if (g.Page < 0) Upload(c, g);
							GL.BindTexture(TextureTarget.Texture2D, _pages[g.Page]);
							GL.Begin(PrimitiveType.Quads);
							GL.TexCoord2(g.U0, g.V0); GL.Vertex2(x, y);
							GL.TexCoord2(g.U1, g.V0); GL.Vertex2(x + g.Width, y);
							GL.TexCoord2(g.U1, g.V1); GL.Vertex2(x + g.Width, y + g.Height);
							GL.TexCoord2(g.U0, g.V1); GL.Vertex2(x, y + g.Height);
							GL.End();
						}
						x += g.Advance;
					}
					width = Math.Max(width, x - position.X);
					return new SizeF(width, lines * _lineHeight);
				}
				finally
				{
					GL.BindTexture(TextureTarget.Texture2D, 0);
					GL.PopAttrib();
				}
			}
		}

		private static readonly StringFormat Format = CreateFormat();

		private static StringFormat CreateFormat()
		{
			var f = (StringFormat)StringFormat.GenericTypographic.Clone();
			f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
			return f;
		}

		/// <summary>Glyph metrics (no GL work): advance width and the cell size.</summary>
		private Glyph GetGlyph(char c)
		{
			Glyph g;
			if (_glyphs.TryGetValue(c, out g)) return g;
			g = new Glyph();
			using (var bmp = new Bitmap(1, 1))
			using (var gr = Graphics.FromImage(bmp))
			{
				gr.TextRenderingHint = TextRenderingHint.AntiAlias;
				g.Advance = gr.MeasureString(c.ToString(), _font, PointF.Empty, Format).Width;
			}
			g.Width = char.IsWhiteSpace(c) ? 0 : (int)Math.Ceiling(g.Advance) + 2;
			g.Height = _lineHeight;
			_glyphs.Add(c, g);
			return g;
		}

		/// <summary>Renders the glyph with System.Drawing and copies it into the current atlas page.</summary>
		private void Upload(char c, Glyph g)
		{
			if (_pages.Count == 0 || _penX + g.Width > PageSize)
			{
				_penX = 0;
				_penY += _rowHeight;
				_rowHeight = 0;
			}
			if (_pages.Count == 0 || _penY + g.Height > PageSize)
			{
				int tex = GL.GenTexture();
				GL.BindTexture(TextureTarget.Texture2D, tex);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Nearest);
				GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, PageSize, PageSize, 0,
					OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, new byte[PageSize * PageSize * 4]);
				_pages.Add(tex);
				_penX = _penY = _rowHeight = 0;
			}

			using (var bmp = new Bitmap(g.Width, g.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
			{
				using (var gr = Graphics.FromImage(bmp))
				{
					gr.Clear(Color.Black);
					gr.TextRenderingHint = TextRenderingHint.AntiAlias;
					gr.DrawString(c.ToString(), _font, Brushes.White, 1, 0, Format);
				}
				// White text on black: the brightness becomes the alpha of a white glyph, so
				// Options.Colour tints it through GL_MODULATE.
				var data = bmp.LockBits(new Rectangle(0, 0, g.Width, g.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				var pixels = new byte[g.Width * g.Height * 4];
				for (int row = 0; row < g.Height; row++)
				{
					System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + row * data.Stride, pixels, row * g.Width * 4, g.Width * 4);
				}
				bmp.UnlockBits(data);
				for (int i = 0; i < pixels.Length; i += 4)
				{
					byte a = Math.Max(pixels[i], Math.Max(pixels[i + 1], pixels[i + 2]));
					pixels[i] = pixels[i + 1] = pixels[i + 2] = 255;
					pixels[i + 3] = a;
				}
				g.Page = _pages.Count - 1;
				GL.BindTexture(TextureTarget.Texture2D, _pages[g.Page]);
				GL.PixelStore(PixelStoreParameter.UnpackAlignment, 4);
				GL.TexSubImage2D(TextureTarget.Texture2D, 0, _penX, _penY, g.Width, g.Height,
					OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, pixels);
			}
			g.U0 = (float)_penX / PageSize;
			g.V0 = (float)_penY / PageSize;
			g.U1 = (float)(_penX + g.Width) / PageSize;
			g.V1 = (float)(_penY + g.Height) / PageSize;
			_penX += g.Width;
			_rowHeight = Math.Max(_rowHeight, g.Height);
		}

		public void Dispose()
		{
			lock (_sync)
			{
				try
				{
					if (_pages.Count > 0 && !ReferenceEquals(null, GraphicsContext.CurrentContext))
						GL.DeleteTextures(_pages.Count, _pages.ToArray());
				}
				catch
				{
				}
				_pages.Clear();
				foreach (var g in _glyphs.Values) g.Page = -1;
				_font.Dispose();
			}
		}
	}
}
