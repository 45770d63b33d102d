/*
 * Declares a manager bound to one IChart: it refreshes the chart, optionally asynchronously, and
 * selects, unselects or centers on objects, scoping selections by appender.
 */
using SelectObjectinfo = Chart.OpenGL.SelectObjectinfo;

namespace Chart
	{
	public interface IChartManager
		{
		IChart Chart { get; set; }
		void UpdateChart(bool async = false);
		SelectObjectinfo SelectObject(object obj, object appender, bool setToCenter);
		SelectObjectinfo UnSelectObject(object obj, object appender);
		void UnselectAllObjects();
		void UnselectAllObjectsForSpecifiedAppender(object appender);
		void CenterByObject(object obj);
		}
	}
