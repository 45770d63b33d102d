/*
 * Maps values along one chart axis from a value interval onto a chart interval, with the direction
 * optionally reversed. The axis subscribes to whichever two Interval objects it holds. Any change
 * inside them, a swap of either interval or a toggle of Inverting raises the axis's own Changed
 * event. The conversion methods read the current fields on every call.
 */
using System;

namespace BaseCommonLibrary
{
	[Serializable]
	public class Axis: IAxis
	{
		Interval _intervalOfValues;
		Interval _intervalOfChartValues;
		bool _inverting;

		[field: NonSerialized]
		public event EventHandler Changed;
		private void RaiseChangedEvent()
		{
			if (!ReferenceEquals(null, Changed))
				Changed(this, EventArgs.Empty);
		}

		public Axis()
		{
			IntervalOfValues = new Interval();
			IntervalOfChartValues = new Interval();
		}

		public Interval IntervalOfValues
		{
			get { return _intervalOfValues; }
			set
			{
				// Null and the instance already held are ignored, so the property never becomes
				// null and a no-op raises no event. The handler moves from the old interval to the
				// new one, so only the current interval notifies this axis.
				if (!ReferenceEquals(_intervalOfValues, value) && !ReferenceEquals(null, value))
				{
					if (!ReferenceEquals(null, _intervalOfValues))
						_intervalOfValues.Changed -= OnIntervalsChanged;
					_intervalOfValues = value;
					_intervalOfValues.Changed += OnIntervalsChanged;

					RaiseChangedEvent();
				}
			}
		}

		public Interval IntervalOfChartValues
		{
			get { return _intervalOfChartValues; }
			set
			{
				if (!ReferenceEquals(_intervalOfChartValues, value) && !ReferenceEquals(null, value))
				{
					if (!ReferenceEquals(null, _intervalOfChartValues))
						_intervalOfChartValues.Changed -= OnIntervalsChanged;
					_intervalOfChartValues = value;
					_intervalOfChartValues.Changed += OnIntervalsChanged;
					
					RaiseChangedEvent();
				}
			}
		}

		public bool Inverting
		{
			get { return _inverting; }
			set
			{
				if (_inverting != value)
				{
					_inverting = value;

					RaiseChangedEvent();
				}
			}
		}

		protected void OnIntervalsChanged(object sender, EventArgs e)
		{
			RaiseChangedEvent();
		}

		/// <summary>
		/// Linear map from the value interval to the chart interval. Example: values start 0,
		/// length 10; chart start 0, length 100. A value of 2.5 gives 0 + 100 * 2.5 / 10 = 25, or
		/// 100 - 25 = 75 when inverted.
		/// </summary>
		public double ValueToChart(double value)
		{
			if (_inverting)
				return _intervalOfChartValues.End  - _intervalOfChartValues.Length * (value - _intervalOfValues.Start) / _intervalOfValues.Length;

			return _intervalOfChartValues.Start + _intervalOfChartValues.Length * (value - _intervalOfValues.Start) / _intervalOfValues.Length;
		}

		/// <summary>
		/// Inverse of ValueToChart. With the same intervals, 25 gives 0 + 10 * (25 / 100) = 2.5.
		/// When inverted, 75 gives 0 + 10 * ((100 - 75) / 100) = 2.5.
		/// </summary>
		public double ValueFromChart(double valueOnChart)
		{
			if (_inverting)
				return _intervalOfValues.Start + _intervalOfValues.Length * ((_intervalOfChartValues.End - valueOnChart) / _intervalOfChartValues.Length);

			return _intervalOfValues.Start + _intervalOfValues.Length * ((valueOnChart - _intervalOfChartValues.Start) / _intervalOfChartValues.Length);
		}

		/// <summary>
		/// Lengths use only the scale factor, not the interval starts, and inversion just flips the
		/// sign. Example: value length 10 and chart length 100 turn a length of 2 into 20, or -20
		/// when inverted.
		/// </summary>
		public double LengthToChart(double length)
		{
			return _intervalOfChartValues.Length * (length / _intervalOfValues.Length) * (_inverting ? -1 : 1);
		}

		public double LengthFromChart(double length)
		{
			return _intervalOfValues.Length * (length / _intervalOfChartValues.Length) * (_inverting ? -1 : 1);
		}
	}
}
