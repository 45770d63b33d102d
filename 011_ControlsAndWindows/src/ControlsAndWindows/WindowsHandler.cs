/*
 * Shows a form without blocking, remembers its size under an optional settings key, and runs a
 * callback once the form closes. ShowDialogForm stores the callback and key in the form's Tag and
 * hooks the close and resize handlers, which read that tuple back. Tag must therefore stay
 * unchanged while the form is open. Sizes are written to Utils.SettingsDictionary during resizes
 * in the normal state and again on close.
 */
using System;
using BaseCommonLibrary;
using System.Windows.Forms;
using ControlsAndWindows.Common;
using System.Drawing;

namespace ControlsAndWindows
{
    public static class WindowsHandler
    {
        public static void ShowDialogForm(Form window, 
            Action callback, Size? size = null, string sizeKey = null, Size? defaultSize = null)
        {
            if (window == null)
            {
                throw new ArgumentNullException("window");
            }
            // A size stored under the key replaces any size passed in, and defaultSize is handed
            // to that lookup.
            if (!string.IsNullOrEmpty(sizeKey))
            {
                size = Utils.GetSizeFromSettingsDictionary(sizeKey, defaultSize);
            }

            window.TopMost = true;
            window.Tag = new Tuple<Action, string>(callback, sizeKey);
            window.FormClosed += OnFormClosed;
            if (size.HasValue)
            {
                // An empty size such as 0×0 leaves the form's own size in place.
                if (!size.Value.IsEmpty)
                {
                    window.Size = size.Value;
                }
            }
            if (!string.IsNullOrEmpty(sizeKey))
            {
                window.SizeChanged += OnFormSizeChanged;
            }
            GuiUtils.MoveFormToCursor(window, true);
            window.Show();
        }

        static void OnFormSizeChanged(object sender, EventArgs e)
        {
            var form = (Form)sender;
            // Maximized and minimized sizes are skipped so they don't overwrite the remembered
            // normal size.
            if (form.WindowState != FormWindowState.Normal)
            {
                return;
            }
            var tuple = form.Tag as Tuple<Action, string>;
            var sizeKey = tuple.Item2;
            if (!string.IsNullOrEmpty(sizeKey))
            {
                Utils.SettingsDictionary[sizeKey] = form.Size;
            }
        }

        static void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            var form = (Form)sender;
            // Both handlers are detached so the static handlers no longer hold the form. Removing
            // SizeChanged does nothing when it was never added.
            form.FormClosed -= OnFormClosed;
            form.SizeChanged -= OnFormSizeChanged;
            var tuple = form.Tag as Tuple<Action, string>;
            var sizeKey = tuple.Item2;
            if (!string.IsNullOrEmpty(sizeKey))
            {
                Utils.SettingsDictionary[sizeKey] = form.Size;
            }
            Action action = tuple.Item1;
            if (!ReferenceEquals(null, action))
            {
                action();
            }
        }
    }
}
