/*
 * Declares a two-ended line visualizer whose ends are given either as raw ChartPoints or as linked
 * point visualizers.
 */
using BaseCommonLibrary;

namespace Chart
	{
	public interface ILineVisualizer : IVisualizer
		{
		ChartPoint Point1 { get; set; }
		ChartPoint Point2 { get; set; }

		/// <summary>
		/// First and Second hold point visualizers for the ends, as an alternative to Point1 and
		/// Point2. SetPoint1Point2 and SetFirstSecond set both ends in a single call.
		/// </summary>
		IPointVisualizer First { get; set; }
		IPointVisualizer Second { get; set; }
		void SetPoint1(ChartPoint point, bool raisePropertyChangedEvent = false);
		void SetPoint2(ChartPoint point, bool raisePropertyChangedEvent = false);
		void SetPoint1Point2(ChartPoint point1, ChartPoint point2, bool raisePropertyChangedEvent = false);
		void SetFirst(IPointVisualizer first, bool raisePropertyChangedEvent = false);
		void SetSecond(IPointVisualizer second, bool raisePropertyChangedEvent = false);
		void SetFirstSecond(IPointVisualizer first, IPointVisualizer second, bool raisePropertyChangedEvent = false);
		}
	}
