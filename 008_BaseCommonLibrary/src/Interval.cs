/*
 * Holds a numeric interval as a start and a length, with the end cached as start + length. Every
 * setter keeps the cached end in step and raises Changed, which Axis listens to.
 */
using System;

namespace BaseCommonLibrary
{
	[Serializable]
	public class Interval
	{
		double _start;
		double _length = 1;
		double _end = 1;

		[field: NonSerialized]
		public event EventHandler Changed;
		private void RaiseChangedEvent()
		{
			if (!ReferenceEquals(null, Changed))
				Changed(this, EventArgs.Empty);
		}

		public Interval()
			: this(0, 1)
		{
		}

		public Interval(double start, double length)
		{
			_start = start;
			_length = length;

			_end = _start + _length;
		}

		public double Start
		{
			get { return _start; }
			set
			{
				if (!_start.Equals(value))
				{
					_start = value;
					_end = _start + _length;

					RaiseChangedEvent();
				}
			}
		}

		public double Length
		{
			get { return _length; }
			set
			{
				// Only a positive length that differs from the current one is accepted. Zero,
				// negative or equal values are ignored without an event.
				if (!_length.Equals(value) && (value > 0))
				{
					_length = value;
					_end = _start + _length;

					RaiseChangedEvent();
				}
			}
		}

		public double End
		{
			get { return _end; }
		}

		/// <summary>
		/// Unlike the property setters, this assigns without checking for change or sign and always
		/// raises Changed.
		/// </summary>
		public void SetInterval(double start, double length)
		{
			_start = start;
			_length = length;
			_end = _start + _length;

			RaiseChangedEvent();
		}

		public bool Contains(double value)
		{
			// Both ends are inclusive. For start 0 and length 1, both 0 and 1 are contained.
			return _start <= value && value <= _end;
		}
	}
}
