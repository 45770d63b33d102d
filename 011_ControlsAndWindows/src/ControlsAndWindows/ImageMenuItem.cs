/*
 * Draws a WinForms menu item by hand so it can show an optional image to the left of its text.
 * Every constructor ends in Initialize, which turns on owner drawing and hooks the measure and
 * draw events to the two handlers below. The measure handler asks ExecuteMeasureItem for a size.
 * The draw handler then places the image and text using the same margin and 4-pixel image gap, so
 * the two must be changed together. Failures in either step are logged rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace ControlsAndWindows
{
	[Serializable, TypeConverter(typeof(ExpandConverter))]
	public class ImageMenuItem : MenuItem
	{
		public ImageMenuItem()
		{
			Initialize();
		}
		
		public ImageMenuItem(string text) : base(text)
		{
			Initialize();
		}

		public ImageMenuItem(string text, EventHandler onClick): base(text, onClick)
		{
			Initialize();
		}

		public ImageMenuItem(string text, MenuItem[] items) : base(text, items)
		{
			Initialize();
		}

		public ImageMenuItem(string text, EventHandler onClick, Shortcut shortcut): base(text, onClick, shortcut)
		{
			Initialize();
		}


		public ImageMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick,
		             EventHandler onPopup, EventHandler onSelect, MenuItem[] items)
			: base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{
			Initialize();
		}
		
		Image _image;
		Font _font;
		Brush _enabledBrush;
		Brush _disabledBrush;
		Padding _margin = new Padding(3);


		/// <summary>
		/// Virtual and called from every constructor, so an override runs before the derived
		/// constructor's body; the disabled brush is a grey with all three channels at 100.
		/// </summary>
		protected virtual void Initialize()
		{
			this.OwnerDraw = true;
			this.MeasureItem += OnMenuItemMeasureItem;
			this.DrawItem += OnMenuItemDrawItem;
			_enabledBrush = new SolidBrush(Color.Black);
			int h = 100;
			_disabledBrush = new SolidBrush(Color.FromArgb(h, h, h));
		}

		#region Public Properties
		
		public Image Image
		{
			get { return _image; }
			set { _image = value; }
		}

		public Brush EnabledBrush
		{
			get { return _enabledBrush; }
			set { _enabledBrush = value; }
		}
		
		public Brush DisabledBrush
		{
			get { return _disabledBrush; }
			set { _disabledBrush = value; }
		}

		public Padding Margin
		{
			get { return _margin; }
			set { _margin = value; }
		}

		#endregion

		/// <summary>
		/// Width is the text width plus the image width and a 4-pixel gap, at least 60; height is
		/// the larger of text and image, at least 20; margins are added last. Example: 40x15 text,
		/// a 16x16 image and margin 3 give 66x26. On an exception the error is logged and result is
		/// returned as it stands, which is Size.Empty if text measuring had not finished.
		/// </summary>
		public virtual Size ExecuteMeasureItem(ImageMenuItem item, Graphics g)
		{
			Size result = Size.Empty;
			try
			{
				Image image = item.Image;
				Font font = !ReferenceEquals(null, _font) ? _font : ZENDALOR.VisualStyle.Current.MenuItemsFont;
				
				result = g.MeasureString(item.Text, font).ToSize();
				
				int width = result.Width + (!ReferenceEquals(null, image) ? image.Width + 4 : 0);
				int height = Math.Max(20, Math.Max(!ReferenceEquals(null, image) ? image.Height : 0, result.Height));
				width = Math.Max(60, width);
				result = new Size(width + _margin.Left + _margin.Right, height + _margin.Top + _margin.Bottom);
			}
			catch (Exception ex)
			{
				Log.Add(ex);
			}
			
			return result;
		}
		
		/// <summary>
		/// Both item dimensions come from ExecuteMeasureItem, so a subclass that overrides it
		/// changes the item's size without touching this handler.
		/// </summary>
		protected virtual void OnMenuItemMeasureItem(object sender, MeasureItemEventArgs e)
		{
			ImageMenuItem item = (ImageMenuItem) sender;
			
			Size r = ExecuteMeasureItem(item, e.Graphics);
            e.ItemHeight = r.Height;
            e.ItemWidth = r.Width;			
		}

		protected virtual void OnMenuItemDrawItem (object sender, DrawItemEventArgs e) 
		{
			try
			{
				ImageMenuItem item = (ImageMenuItem) sender;
				Image image = item.Image;
				Font font = !ReferenceEquals(null, _font) ? _font : ZENDALOR.VisualStyle.Current.MenuItemsFont;
				
				e.DrawBackground();
				
				if (!ReferenceEquals(null, image))
				{
					// The image sits 2 pixels inside the left margin, while the text starts image
					// width plus 4 after the margin, leaving a 2-pixel gap between them.
					e.Graphics.DrawImage(image, e.Bounds.Location.X + _margin.Left + 2, e.Bounds.Location.Y + _margin.Top);	
				}

				Brush brush = item.Enabled ? _enabledBrush : _disabledBrush;
				
				e.Graphics.DrawString(item.Text, font, brush,
				                       (float)(e.Bounds.X + _margin.Left + (!ReferenceEquals(null, image) ? image.Width + 4 : 0)), 
				                       (float)(e.Bounds.Y + _margin.Top));
				
				e.Graphics.Flush(FlushIntention.Flush);
			}
			catch (Exception ex)
			{
				Log.Add(ex);
			}
		}
	}
}
