/*
 * Hosts a DockingUserControl in a top-level form and forwards the form's Shown event to it. When
 * SizeKey is set, the form's size in the Normal window state is saved under that key in
 * Utils.SettingsDictionary. When ExtractByDragForm is on, moving the form with Ctrl held starts a
 * drag of its single docked control. On close, the form saves its size, runs the close callback
 * and may detach the hosted control. Window messages go through an overridable method that logs
 * exceptions instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	public class DockingForm : Form
	{
		private DockingUserControl _hostedControl;

		private Action _callbackOnClosed;

		private string _sizeKey;

		private bool _removeFromParentOnClose;

		private IContainer components;

		public DockingUserControl HostedControl
		{
			get
			{
				return _hostedControl;
			}
			set
			{
				_hostedControl = value;
			}
		}

		public Action CallbackOnClosed
		{
			get
			{
				return _callbackOnClosed;
			}
			set
			{
				_callbackOnClosed = value;
			}
		}

		public string SizeKey
		{
			get
			{
				return _sizeKey;
			}
			set
			{
				_sizeKey = value;
				// Removing the handler before adding it keeps at most one subscription, however
				// often the key is set; a null or empty key turns size tracking off.
				base.SizeChanged -= OnFormSizeChanged;
				if (!string.IsNullOrEmpty(_sizeKey))
				{
					base.SizeChanged += OnFormSizeChanged;
				}
			}
		}

		public bool ExtractByDragForm
		{
			set
			{
				// Same pattern as SizeKey: repeated true assignments never stack handlers, and
				// false detaches the handler.
				base.Move -= OnFormMove;
				if (value)
				{
					base.Move += OnFormMove;
				}
			}
		}

		public bool RemoveFromParentOnClose
		{
			get
			{
				return _removeFromParentOnClose;
			}
			set
			{
				_removeFromParentOnClose = value;
			}
		}

		public DockingForm()
		{
			InitializeComponent();
			ResizeRedraw = false;
			base.Shown += OnFormShown;
			FormClosed += OnFormClosed;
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
				Utils.Log.Add("Ошибка в DockingForm.WndProc", ex);
			}
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			if (!object.ReferenceEquals(null, _hostedControl))
			{
				_hostedControl.RaiseFormShownEvent();
			}
		}

		private void OnFormMove(object sender, EventArgs e)
		{
			// Keys.Control must be the only modifier held, so Ctrl+Shift does not start a drag;
			// the form must also hold exactly one control, and it must be a DockingUserControl.
			if (Control.ModifierKeys == Keys.Control && base.Controls.Count == 1 && base.Controls[0] is DockingUserControl dockingUserControl)
			{
				dockingUserControl.StartDragDrop();
			}
		}

		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			// Sizes while the form is maximized or minimized are ignored, so the stored value
			// stays the last normal-state size.
			if (base.WindowState != FormWindowState.Normal || string.IsNullOrEmpty(_sizeKey))
			{
				return;
			}
			BaseCommonLibrary.Utils.SettingsDictionary[_sizeKey] = Size;
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			base.SizeChanged -= OnFormSizeChanged;
			if (!string.IsNullOrEmpty(_sizeKey))
			{
				// Unlike OnFormSizeChanged, this write does not check WindowState, so a form
				// closed while maximized stores its maximized size.
				BaseCommonLibrary.Utils.SettingsDictionary[_sizeKey] = Size;
			}
			if (!object.ReferenceEquals(null, _callbackOnClosed))
			{
				// A throwing callback is only logged, so the detach step below still runs.
				try
				{
					_callbackOnClosed();
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}
			}
			if (_removeFromParentOnClose)
			{
				// Relies on HostedControl having been assigned whenever this flag is set.
				_hostedControl.RemoveFromParent();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			Text = "DockingForm";
		}
	}
}
