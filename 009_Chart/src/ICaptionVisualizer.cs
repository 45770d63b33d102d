/*
 * Declares a text caption visualizer: anchor point, shift, padding, text, alignment and turn. Each
 * property has a matching Set method whose raisePropertyChangedEvent flag defaults to false.
 */
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace Chart
	{
	public interface ICaptionVisualizer : IVisualizer
		{
		ChartPoint Point { get; set; }
		ChartPoint Shift { get; set; }
		Padding Padding { get; set; }
		string Text { get; set; }
		ContentAlignment Alignment { get; set; }
		double Turn { get; set; }
		void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false);
		void SetShift(ChartPoint shift, bool raisePropertyChangedEvent = false);
		void SetPadding(Padding padding, bool raisePropertyChangedEvent = false);
		void SetText(string text, bool raisePropertyChangedEvent = false);
		void SetAlignment(ContentAlignment alignment, bool raisePropertyChangedEvent = false);
		void SetTurn(double turn, bool raisePropertyChangedEvent = false);
		}
	}
