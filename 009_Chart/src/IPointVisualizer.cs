/*
 * Declares a marker visualizer: anchor point, shift, size and PointShapeType shape, each with a
 * Set method whose notification flag defaults to false.
 */
using System.Drawing;
using BaseCommonLibrary;

namespace Chart
	{
	public interface IPointVisualizer : IVisualizer
		{
		ChartPoint Point { get; set; }
		ChartPoint Shift { get; set; }
		SizeF Size { get; set; }
		PointShapeType Shape { get; set; }
		void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false);
		void SetShift(ChartPoint shift, bool raisePropertyChangedEvent = false);
		void SetSize(SizeF size, bool raisePropertyChangedEvent = false);
		void SetShape(PointShapeType shape, bool raisePropertyChangedEvent = false);
		}
	}
