/*
 * Declares a transient popup text visualizer with point, text, alignment and show time.
 */
using System.Drawing;
using BaseCommonLibrary;

namespace Chart
	{
	public interface IPopupVisualizer : IVisualizer
		{
		ChartPoint Point { get; set; }
		string Text { get; set; }
		ContentAlignment Alignment { get; set; }
		int ShowTime { get; set; }
		void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false);
		void SetText(string text, bool raisePropertyChangedEvent = false);
		void SetAlignment(ContentAlignment alignment, bool raisePropertyChangedEvent = false);
		/// <summary>
		/// Show supplies the chart, text and point together in a single call.
		/// </summary>
		void Show(IChart chart, string text, ChartPoint point);
		void Hide();
		}
	}
