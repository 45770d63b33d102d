/*
 * Declares an image visualizer with anchor point, shift, size, image, alignment and turn. Most
 * properties pair with a Set method whose notification flag defaults to false.
 */
using System.Drawing;
using BaseCommonLibrary;

namespace Chart
	{
	public interface IImageVisualizer : IVisualizer
		{
		ChartPoint Point { get; set; }
		ChartPoint Shift { get; set; }
		SizeF Size { get; set; }
		Image Image { get; set; }
		ContentAlignment Alignment { get; set; }
		double Turn { get; set; }
		void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false);
		void SetShift(ChartPoint shift, bool raisePropertyChangedEvent = false);
		void SetSize(SizeF size, bool raisePropertyChangedEvent = false);
		void SetImage(Image image, bool raisePropertyChangedEvent = false);
		void SetTurn(double turn, bool raisePropertyChangedEvent = false);
		}
	}
