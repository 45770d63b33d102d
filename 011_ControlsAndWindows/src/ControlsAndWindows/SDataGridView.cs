/*
 * A DataGridView whose message processing, painting, background painting and mouse-down handling
 * each go through a protected virtual Execute method. Each Execute method calls the base
 * implementation inside a try block and passes any exception to Utils.LogErrorOnce with its own
 * tag. Derived classes override the Execute methods, not the framework overrides.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	public class SDataGridView : DataGridView
	{
		protected override void WndProc(ref Message m)
		{
			ExecuteWndProc(ref m);
		}

		protected virtual void ExecuteWndProc(ref Message m)
		{
			try
			{
				// If the base call throws, the rest of that message's processing is abandoned, and
				// the grid carries on with the next message.
				base.WndProc(ref m);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SDataGridView.WndProc", ex);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ExecuteOnPaint(e);
		}

		protected virtual void ExecuteOnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SDataGridView.OnPaint", ex);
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
				Utils.LogErrorOnce("SDataGridView.OnPaintBackground", ex);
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
				Utils.LogErrorOnce("SDataGridView.OnMouseDown", ex);
			}
		}
	}
}
