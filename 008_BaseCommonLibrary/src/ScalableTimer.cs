using System;
using System.Timers;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Класс для передачи информации о таймере.
	/// </summary>
	public class TimerEventArgs : System.EventArgs
	{
		/// <summary>
		/// Текущее время в таймере.
		/// </summary>
		public DateTime Time;
		/// <summary>
		/// Счетчик срабатывания таймера.
		/// </summary>
		public int Counter;

		/// <summary>
		/// Counter is the number of ticks delivered before this one, starting at 0.
		/// </summary>
		public TimerEventArgs(DateTime time, int counter)
		{
			Time = time;
			Counter = counter;
		}

		/// <summary>
		/// Counter stays 0 with this constructor.
		/// </summary>
		public TimerEventArgs(DateTime time)
		{
			Time = time;
		}
	}

	/// <summary>
	/// Таймер, который может отображать время, увеличенное во столько раз,
	/// во сколько раз нужно увеличить интервал тиков.
	/// </summary>
	public class ScalableTimer
	{
		/// <summary>
		/// Внутренний таймер.
		/// </summary>
		public System.Timers.Timer Timer;
		#region Свойства
		/// <summary>
		/// Событие, сработавшее при тике таймера.
		/// </summary>
		public event EventHandler<TimerEventArgs> TimerTick;
		#endregion Свойства

		protected DateTime _time = DateTime.UtcNow;

		protected DateTime _prevTime = DateTime.UtcNow;

		/// <summary>
		/// Интервал опроса внутреннего таймера в некоторых единицах времени, заданных при инициализации.
		/// На сколько "прыгает" текущее время в таймере относительно прошлого тика.
		/// По умолчанию 1.
		/// </summary>
		protected int _scale = 1;

		/// <summary>
		/// Длительность обработки последнего тика таймера.
		/// </summary>
		protected int _frameLength;

		protected int _initialFrameLength;

		/// <summary>
		/// Для определения времени между соседними тиками
		/// </summary>
		protected int _prevTick = 0;

		private bool _hasPrevTick = false;

		protected int _counter = 0;

		protected bool _paused = false;

		protected TimeSpan _lastIncrement;

		/// <summary>
		/// Interval is the tick period in milliseconds. It is also the period the timer returns to
		/// after a slow tick. The timer is created stopped, and the caller starts it with
		/// Timer.Start.
		/// </summary>
		public ScalableTimer(int Interval)
		{
			_initialFrameLength = Interval;
			_time = DateTime.UtcNow;
			Timer = new Timer(Interval);
			Timer.AutoReset = true;
			Timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
		}

		#region Свойства

		#region LastIncrement
		public TimeSpan LastIncrement
		{
			get
			{
				return _lastIncrement;
			}
			set
			{
				_lastIncrement = value;
			}
		}
		#endregion LastIncrement

		#region Scale
		/// <summary>
		/// Интервал опроса внутреннего таймера в некоторых единицах времени, заданных при инициализации.
		/// На сколько "прыгает" текущее время в таймере относительно прошлого тика.
		/// По умолчанию 1.
		/// </summary>
		public int Scale
		{
			get
			{
				lock (this)
				{
					return _scale;
				}
			}
			set
			{
				lock (this)
				{
					// Clamped to the range 1..100. Example: setting 500 gives 100, and setting 0
					// gives 1.
					_scale = Math.Min(100, Math.Max(1, value));
				}
			}
		}
		#endregion Scale

		#region Time
		public DateTime Time
		{
			get
			{
				lock (this)
				{
					return _time;
				}
			}
			set
			{
				// Written without the lock, unlike the getter, so a write can race with a tick
				// that is advancing the time.
				_time = value;
			}
		}
		#endregion Time

		#region FrameLength
		/// <summary>
		/// Минимальный промежуток, установленный для ожидания таймера в случае затянувшегося срабатывания.
		/// </summary>
		public int FrameLength
		{
			get
			{
				lock (this)
				{
					return _frameLength;
				}
			}
			set
			{
				lock (this)
				{
					_frameLength = value;
				}
			}
		}
		#endregion FrameLength

		#endregion Свойства

		private void Timer_Elapsed(Object sender, ElapsedEventArgs e)
		{
			int curTick = Environment.TickCount;
			if (!_hasPrevTick)
			{
				_prevTick = curTick - _initialFrameLength;
				_hasPrevTick = true;
			}
			// The first tick counts one initial interval as its real gap.
			// With Scale 10, a real gap of 100 ms gives 1000 ms of model time.
			_lastIncrement = new TimeSpan((long)(curTick - _prevTick) * _scale * TimeSpan.TicksPerMillisecond);
			// While paused, LastIncrement is still computed but the time does not move and no
			// event is raised.
			if (!_paused)
			{
				lock (this)
				{
					_prevTime = _time;
					_time = _time + _lastIncrement;
				}
			}
			if (null != TimerTick && !_paused)
				TimerTick(this, new TimerEventArgs(_time, _counter++));

			_prevTick = curTick;
			// After this line curTick holds how long the handler took, not a tick count.
			curTick = Environment.TickCount - curTick;
			_frameLength = curTick;
			// If handling took longer than the interval, the next wait becomes that duration plus
			// 5 ms so ticks do not pile up. Example: with a 100 ms interval and a 130 ms tick, the
			// next interval is 135 ms. A fast tick restores the initial interval.
			if (curTick > Timer.Interval)
			{
				Timer.Interval = curTick + 5;
			}
			else if (Timer.Interval != _initialFrameLength)
			{
				Timer.Interval = _initialFrameLength;
			}
		}

	}
}
