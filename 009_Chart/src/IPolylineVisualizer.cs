/*
 * Declares a polyline visualizer with a point list, its units, a point radius and a polygon flag.
 */
using System.Drawing;
using BaseCommonLibrary;

namespace Chart
	{
	public interface IPolylineVisualizer : IVisualizer
		{
		/// <summary>
		/// Get-only, so callers edit this EventedList in place rather than replacing it.
		/// </summary>
		EventedList<PointF> Points { get; }
		ChartUnit PointsUnits { get; set; }
		float PointsRadius { get; set; }
		bool CanBePolygon { get; set; }
		void SetPointsUnits(ChartUnit pointsUnits, bool raisePropertyChangedEvent = false);
		void SetPointsRadius(float pointsRadius, bool raisePropertyChangedEvent = false);
		void SetCanBePolygon(bool canBePolygon, bool raisePropertyChangedEvent = false);
		}
	}
