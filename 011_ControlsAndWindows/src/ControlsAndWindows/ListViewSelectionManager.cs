/*
 * Merges bursts of SelectedIndexChanged notifications from a ListView into one
 * SelectedIndexChanged event, raised on the list view's UI thread. The list view's handler only
 * signals a ManualResetEvent. A lowest-priority background thread waits for that signal, absorbs
 * further signals until 10 ms pass quietly, and then marshals the event through
 * GuiUtils.BeginInvoke. Pause drops notifications, and StopWork ends the thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public class ListViewSelectionManager
	{
		private ListView _listView;

		private Thread _thread;

		private ManualResetEvent _ewh;

		private bool _pause;

		private bool _stopWork;

		[field: NonSerialized]
		public event EventHandler SelectedIndexChanged;

		protected void RaiseSelectedIndexChangedEvent(object sender, EventArgs e)
		{
			if (this.SelectedIndexChanged != null)
			{
				this.SelectedIndexChanged(sender, e);
			}
		}

		public ListViewSelectionManager(ListView listView, string name)
		{
			// Starts unsignalled, so the worker blocks until the first selection change.
			_ewh = new ManualResetEvent(initialState: false);
			_thread = new Thread(Work)
			{
				IsBackground = true,
				Name = IdManager.Common.GetId("ListViewSelection-" + name)
			};
			_thread.Priority = ThreadPriority.Lowest;
			_thread.Start();
			ListView = listView;
		}

		public ListView ListView
		{
			get
			{
				return _listView;
			}
			set
			{
				if (!object.ReferenceEquals(null, _listView))
				{
					_listView.SelectedIndexChanged -= OnListViewSelectedIndexChanged;
				}
				_listView = value;
				if (!object.ReferenceEquals(null, _listView))
				{
					_listView.SelectedIndexChanged += OnListViewSelectedIndexChanged;
				}
			}
		}

		public bool Pause
		{
			get
			{
				return _pause;
			}
			set
			{
				_pause = value;
			}
		}

		private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_pause)
			{
				// While paused, changes are discarded rather than queued, so unpausing raises
				// nothing by itself.
				_ewh.Set();
			}
		}

		private void Work()
		{
			Action action = null;
			while (true)
			{
				_ewh.WaitOne();
				_ewh.Reset();
				if (_stopWork)
				{
					break;
				}
				// Debounce: each signal restarts the 10 ms wait. For example, changes at 0, 5 and
				// 12 ms produce one event, raised after the wait times out at about 22 ms.
				while (_ewh.WaitOne(10))
				{
					_ewh.Reset();
					if (_stopWork)
					{
						return;
					}
				}
				// The snapshot is used as the invoke target, but the delegate reads _listView
				// again when it runs, so the sender is whatever is assigned at that moment. The
				// delegate is built once and then reused.
				ListView listView = _listView;
				if (action == null)
				{
					action = delegate
					{
						RaiseSelectedIndexChangedEvent(_listView, EventArgs.Empty);
					};
				}
				GuiUtils.BeginInvoke(listView, action);
			}
		}

		public void StopWork()
		{
			_stopWork = true;
			_ewh.Set();
		}
	}
}
