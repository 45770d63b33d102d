/*
 * Extends the point visualizer with a turn angle and a LocateToCenter flag.
 */
namespace Chart
	{
	public interface ISmallTriangleVisualizer : IPointVisualizer
		{
		double Turn { get; set; }
		bool LocateToCenter { get; set; }
		void SetTurn(double turn, bool raisePropertyChangedEvent = false);
		void SetLocateToCenter(bool locateToCenter, bool raisePropertyChangedEvent = false);
		}
	}
