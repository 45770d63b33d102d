/*
 * Draws a disabled menu item as a grey horizontal line, with its size taken from the other image
 * items in the same context menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace ControlsAndWindows
{
	[Serializable, TypeConverter(typeof(ExpandConverter))]
	public class SeparatorMenuItem : ImageMenuItem
	{
		public SeparatorMenuItem() {}
		
		Image _image;
		Font _font;
		Brush _enabledBrush;
		Brush _disabledBrush;
		Padding _margin = new Padding(3);
		
		
		protected override void Initialize()
		{
			base.Initialize();
			this.Enabled = false;			
		}
		
		/// <summary>
		/// Takes the widest and tallest non-separator ImageMenuItem among the context menu's items,
		/// then halves the height and rounds an odd result up to even. Example: a tallest item of
		/// 26 gives 13, then 14. The width matches the widest item so the separator never widens
		/// the menu.
		/// </summary>
		public override Size ExecuteMeasureItem (ImageMenuItem item, Graphics g)
		{
			ContextMenu cm = item.GetContextMenu();
			int width = 0;
			int height = 0;

			for (int i = 0; i < cm.MenuItems.Count; ++i)
			{
				if (cm.MenuItems[i] is ImageMenuItem && !(cm.MenuItems[i] is SeparatorMenuItem))
				{
					ImageMenuItem tmp = cm.MenuItems[i] as ImageMenuItem;
					Size s = tmp.ExecuteMeasureItem(tmp, g);
					if (s.Width > width) width = s.Width;
					if (s.Height > height) height = s.Height;
				}
			}
			
			height /= 2;
			if (height % 2 == 1) ++height;
			return new Size (width, height);
		}
		
		protected override void OnMenuItemDrawItem (object sender, DrawItemEventArgs e) 
		{
			try
			{
				e.DrawBackground();
				
				// The line runs through the vertical middle, inset by this class's own 3-pixel
				// margin field.
				int y = (e.Bounds.Top + e.Bounds.Bottom) / 2;
				e.Graphics.DrawLine(Pens.Gray, e.Bounds.Left + _margin.Left, y, e.Bounds.Right - _margin.Right, y);
				
				e.Graphics.Flush(FlushIntention.Flush);
			}
			catch (Exception ex)
			{
				Log.Add(ex);
			}
		}
		
	}
}
