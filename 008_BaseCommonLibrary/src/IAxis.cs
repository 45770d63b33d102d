/*
 * Contract mapping positions and lengths between a value interval and a chart interval, with an
 * inversion switch and a Changed event.
 */
using System;

namespace BaseCommonLibrary
{
	public interface IAxis
	{
		event EventHandler Changed;

		Interval IntervalOfChartValues { get; set; }
		Interval IntervalOfValues { get; set; }
		bool Inverting { get; set; }

		double ValueToChart(double value);
		double ValueFromChart(double valueOnChart);
		double LengthToChart(double length);
		double LengthFromChart(double length);
	}
}
