/*
 * Handles clipboard and select-all shortcuts for a WinForms text box, using its PreviewKeyDown
 * arguments. One static method checks the key combinations in a fixed order, acts on the first
 * that matches and returns, so one press triggers at most one action. Paste and cut rebuild the
 * whole Text from the pieces around the selection and then place the caret by hand. Clipboard
 * errors and other exceptions are logged rather than thrown.
 */
using System;
using System.Windows.Forms;
using static BaseCommonLibrary.Utils;


namespace ControlsAndWindows
{

    #region --- ========== ---


    public class TextBoxShortcutsHandler
    {

        static TextBoxShortcutsHandler()
        {
        }


        public static void ProcessCopyCutPaste(PreviewKeyDownEventArgs e, TextBoxBase textBox)
        {
            try
            {

                if (e.Control && e.KeyCode == Keys.A)
                {
                    textBox.SelectAll();
                    return;
                }

                #region --- Копирование ---
                // Checked before paste, so Ctrl+Shift+Insert copies rather than pastes.
                if
                (
                    e.Control && e.KeyCode == Keys.C ||
                    e.Control && e.KeyCode == Keys.Insert
                )
                {
                    string tmp = textBox.SelectedText;
                    // With nothing selected the clipboard is left as it was.
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        try
                        {
                            Clipboard.SetText(tmp);
                        }
                        catch (Exception exc)
                        {
                            Log.Add(exc);
                        }
                    }
                    return;
                }
                #endregion

                #region --- Вставка ---
                if
                (
                    e.Control && e.KeyCode == Keys.V ||
                    e.Shift && e.KeyCode == Keys.Insert
                )
                {
                    if (Clipboard.ContainsText())
                    {
                        string tmp = Clipboard.GetText();
                        // Empty clipboard text leaves the box unchanged.
                        if (!string.IsNullOrEmpty(tmp))
                        {
                            // Negative selection values are clamped to zero. Example: Text
                            // "hello", start 1, length 3 and clipboard "XY" give "h" + "XY" + "o"
                            // = "hXYo", with the caret at 3, just after the pasted text.
                            int selStart = Math.Max(0, textBox.SelectionStart);
                            int selLength = Math.Max(0, textBox.SelectionLength);
                            textBox.Text = (selStart == 0 ? "" : textBox.Text.Substring(0, selStart)) +
                                tmp +
                                (selStart + selLength >= textBox.Text.Length ? "" : textBox.Text.Substring(selStart + selLength));
                            // The caret is moved only if that position fits inside the new text.
                            if (selStart + tmp.Length <= textBox.Text.Length)
                            {
                                textBox.SelectionStart = selStart + tmp.Length;
                            }
                        }
                    }
                    return;
                }
                #endregion

                #region --- Вырезание ---
                if
                (
                    e.Control && e.KeyCode == Keys.X ||
                    e.Shift && e.KeyCode == Keys.Delete
                )
                {
                    string tmp = textBox.SelectedText;
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        try
                        {
                            Clipboard.SetText(tmp);
                        }
                        catch (Exception exc)
                        {
                            Log.Add(exc);
                            return;
                        }
                        // The selection is removed only after the text was copied to the
                        // clipboard.
                        int selStart = Math.Max(0, textBox.SelectionStart);
                        // Example: Text "hello", start 1, length 3 leaves "h" + "o" = "ho", with
                        // the caret back at 1, where the cut text was.
                        int selLength = Math.Max(0, textBox.SelectionLength);
                        textBox.Text = (selStart == 0 ? "" : textBox.Text.Substring(0, selStart)) +
                            (selStart + selLength >= textBox.Text.Length ? "" : textBox.Text.Substring(selStart + selLength));
                        if (selStart <= textBox.Text.Length)
                        {
                            textBox.SelectionStart = selStart;
                        }
                    }
                }
                #endregion

            }
            catch (Exception exc)
            {
                // Any other failure during handling is logged and not passed on to the caller.
                Log.Add(exc);
            }
        }


    }


    #endregion


}
