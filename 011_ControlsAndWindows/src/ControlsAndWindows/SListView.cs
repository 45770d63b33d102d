/*
 * A ListView that guards focus queries, message processing, painting, background painting and
 * mouse-down handling against exceptions. Each is logged through Utils.LogErrorOnce and then
 * suppressed. LockSelectedIndexChangedEvent can silence SelectedIndexChanged, for example while
 * items are changed in bulk.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public class SListView : ListView
	{
		private bool _lockSelectedIndexChangedEvent;

		public bool LockSelectedIndexChangedEvent
		{
			get
			{
				return _lockSelectedIndexChangedEvent;
			}
			set
			{
				_lockSelectedIndexChangedEvent = value;
			}
		}

		public override bool Focused
		{
			get
			{
				try
				{
					// If the base property throws, the control reports itself as not focused
					// instead of passing the exception to the caller.
					return base.Focused;
				}
				catch (Exception ex)
				{
					Utils.LogErrorOnce("SListView.Focused", ex);
				}
				return false;
			}
		}

		protected override void WndProc(ref Message m)
		{
			ExecuteWndProc(ref m);
		}

		protected virtual void ExecuteWndProc(ref Message m)
		{
			try
			{
				base.WndProc(ref m);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SListView.ExecuteWndProc", ex);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ExecuteOnPaint(e);
		}

		/// <summary>
		/// A paint pass that throws is dropped after logging, so part of the control may stay
		/// unpainted until the next paint.
		/// </summary>
		protected virtual void ExecuteOnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SListView.ExecuteOnPaint", ex);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			ExecuteOnPaintBackground(pevent);
		}

		protected virtual void ExecuteOnPaintBackground(PaintEventArgs pevent)
		{
			try
			{
				base.OnPaintBackground(pevent);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SListView.OnPaintBackground", ex);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			ExecuteOnMouseDown(e);
		}

		protected virtual void ExecuteOnMouseDown(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown(e);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SListView.OnMouseDown", ex);
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// While locked, the event is not raised at all, and nothing is replayed on unlock.
			// Subscribers such as ListViewSelectionManager miss those changes unless the caller
			// refreshes afterwards.
			if (_lockSelectedIndexChangedEvent)
			{
				return;
			}
			base.OnSelectedIndexChanged(e);
		}
	}
}
