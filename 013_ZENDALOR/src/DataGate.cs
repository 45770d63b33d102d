/*
 * Base for data sources that either poll on a timer or watch for pushed data, chosen by
 * Settings.PollPeriod: 0 selects watcher mode, -1 disables the timer, and any other value is the
 * delay in seconds between polls. Start either arms the first poll or calls ExecuteStartWatcher.
 * Poll runs the subclass's ExecutePoll, logs its exceptions and re-arms the timer as a one-shot.
 * Subclasses report results through RaiseDataReceivedEvent. Settings must be assigned before
 * Start, Stop or Poll, since each of them reads it.
 */
#region Using Directives

using System;
using System.Threading;

using BaseCommonLibrary;

#endregion

namespace ZENDALOR
{
	public abstract class DataGate
	{
		private DataGateSettings _settings;
		private bool _isWorking;

		private Timer _timer;

		[NonSerialized]
		private EventHandler<TextRecievedArgs> _dataRecievedEvent;
		public event EventHandler<TextRecievedArgs> DataReceived
		{
			add
			{
				_dataRecievedEvent += value;
			}

			remove
			{
				_dataRecievedEvent -= value;
			}
		}
		protected void RaiseDataReceivedEvent(TextRecievedArgs args)
		{
			if (_dataRecievedEvent != null)
			{
				_dataRecievedEvent(this, args);
			}
		}

		private bool _allowRaiseDataReceivedEvent = true;

		public DataGate()
		{
			// The timer starts disarmed; only Start and Poll give it a due time.
			_timer = new Timer(_ => { Poll(); });
		}

		public DataGateSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public bool IsWorking
		{
			get { return _isWorking; }
			set { _isWorking = value; }
		}

		public bool IsWatcherMode
		{
			get { return Settings.PollPeriod == 0; }
		}

		public override string ToString()
		{
			return base.ToString();
		}

		#region Методы

		#region Обертки

		public void Poll()
		{
			if (IsWatcherMode)
			{
				_timer.Change(-1, -1);
			}
			try
			{
				ExecutePoll();
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
			// Re-arming one shot after each poll ends means polls never overlap: with PollPeriod
			// 15, the next poll begins 15 seconds after this one finishes, however long it took.
			if (!IsWatcherMode && Settings.PollPeriod != -1)
			{
				_timer.Change(TimeSpan.FromSeconds(Settings.PollPeriod), TimeSpan.FromMilliseconds(-1d));
			}
		}

		/// <summary>
		/// Оболочка для <see cref="ExecuteSend"/>
		/// </summary>
		public void Send(object data, Settings settings = null)
		{
			try
			{
				ExecuteSend(data, settings);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
		}

		#endregion

		#region Абстрактные методы

		public abstract void ExecutePoll();
		public abstract void ExecuteSend(object data, Settings settings = null);

		#endregion

		#region Общие методы

		public void Start()
		{
			_isWorking = true;

			if (!IsWatcherMode)
			{
				if (Settings.PollPeriod != -1)
				{
					_timer.Change(TimeSpan.FromSeconds(Settings.PollPeriod), TimeSpan.FromMilliseconds(-1d));
				}
			}
			else
			{
				ExecuteStartWatcher();
			}
		}

		public void Stop()
		{
			if (!IsWatcherMode)
			{
				_timer.Change(-1, -1);
			}
			else
			{
				ExecuteStopWatcher();
			}
			_isWorking = false;
		}

		public virtual void ExecuteStartWatcher()
		{

		}

		public virtual void ExecuteStopWatcher()
		{

		}

		public bool AllowRaiseDataReceivedEvent
		{
			get { return _allowRaiseDataReceivedEvent; }
			set { _allowRaiseDataReceivedEvent = value; }
		}

		#endregion

		#endregion
	}
}
