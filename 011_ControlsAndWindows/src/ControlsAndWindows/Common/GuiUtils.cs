/*
 * Collects WinForms helpers: context menus that restyle themselves each time they open, placing a
 * form at the mouse pointer inside screen limits, resolving a combo box item from its typed text,
 * hit-testing a ListView column, and running delegates on a control's thread. The Invoke and
 * BeginInvoke families each follow one pattern per argument count: reject null or disposed
 * targets, run the action directly when no marshaling is needed, optionally defer until the handle
 * exists, and otherwise marshal a wrapper built by reflection. The InvokeInMainThread and
 * BeginInvokeInMainThread families check the main form's state and then pass that form to Invoke
 * or BeginInvoke. Exceptions caught in the Invoke and BeginInvoke methods are logged through
 * Utils.Log and reported as false.
 */
using System;
using System.Windows.Forms;
using Location = System.Drawing.Point;
using System.Reflection;
using System.Linq;
using BaseCommonLibrary;
using ZENDALOR;
using System.Collections.Generic;

namespace ControlsAndWindows.Common
{
    /// <summary>
    /// The class has no fields, so calls share no state except the event handlers they attach to
    /// the controls and menus passed in.
    /// </summary>
    public static class GuiUtils
    {
        /// <summary>
        /// Creates a new strip and passes it through SetupContextMenuStrip, so both entry points
        /// get the same Opening hook; the caller owns the returned strip.
        /// </summary>
        public static ContextMenuStrip GetNewContextMenuStrip(bool applyVisualStyleOnOpening = true)
        {
            return SetupContextMenuStrip(new ContextMenuStrip(), applyVisualStyleOnOpening);
        }

        /// <summary>
        /// Attaches the styling hook to an existing strip and returns that same instance, so calls
        /// can be chained. Each call adds another Opening handler, so calling it twice on one strip
        /// runs the styling call twice at each opening.
        /// </summary>
        public static ContextMenuStrip SetupContextMenuStrip(ContextMenuStrip cms, bool applyVisualStyleOnOpening = true)
        {
            if (applyVisualStyleOnOpening)
                cms.Opening += (s,e)=> ZENDALOR.VisualStyle.ApplyCurrentStyle(cms, true);

            return cms;
        }

        /// <summary>
        /// Puts the window's top-left corner at the mouse pointer, then moves it left and up as far
        /// as needed to keep its right and bottom edges inside the computed limits, never below
        /// zero.
        /// </summary>
        public static void MoveFormToCursor(Form window, bool setStartPositionToManual = false)
        {
            // With any StartPosition other than Manual, WinForms picks the position when the form
            // is first shown, which can override the Location assigned at the end; true is meant
            // for a form that has not been shown yet.
            if (setStartPositionToManual)
            {
                window.StartPosition = FormStartPosition.Manual;
            }

            // Control.MousePosition is in screen coordinates, the same space as a top-level form's
            // Location, so x and y need no conversion.
            Location deltaMouse = Control.MousePosition;

            int x = deltaMouse.X;
            int y = deltaMouse.Y;

            int width = 1920;

            bool linux = RunSettings.Linux;
            // Two monitors are detected differently by platform: on Linux, by a primary working
            // area wider than 1920 pixels; elsewhere, by Screen.AllScreens having exactly two
            // entries. One screen, or three or more, takes the single-screen branch.
            bool dualScreen = linux ? Screen.PrimaryScreen.WorkingArea.Width > 1920 : System.Windows.Forms.Screen.AllScreens.Length == 2;

            if (dualScreen)
            {
                // The horizontal range is split at 1920: the left part covers x from 0 to 1920 and
                // the right part starts at 1920 and is also 1920 wide, and each part is clamped on
                // its own.
                int startX = 1920;
                int endX = 1920;
                // Left part. Example: window 400 wide, pointer x 1800: 1800 > 1920 - 400 = 1520,
                // so x becomes 1520 and the window spans 1520 to 1920. Math.Max stops a window
                // wider than the part from going negative.
                if (x < startX)
                {
                    width = startX;
                    if (x > width - window.Width)
                        x = Math.Max(0, width - window.Width);
                }
                else
                {
                    // Right part: shift into local coordinates, clamp, then shift back. Example:
                    // window 400 wide, pointer x 3700: local 1780 > 1520, so local x becomes 1520
                    // and the final x is 3440, spanning 3440 to 3840.
                    x -= startX;
                    width = endX;
                    if (x > width - window.Width)
                        x = Math.Max(0, width - window.Width);
                    // A window wider than 1920 ends with local x 0, so it starts exactly at the
                    // right part's left edge, 1920.
                    x += startX;
                }
            }
            else
            {
                // Single-screen case: the limit is the primary screen's working-area width,
                // measured from x = 0. Example: width 1366, window 500 wide, pointer x 1200: 1200
                // > 866, so x becomes 866.
                System.Drawing.Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                width = workingArea.Width;
                if (x > width - window.Width)
                    x = Math.Max(0, width - window.Width);
            }
            // Vertical clamping uses the primary screen's working-area height in every branch.
            // Example: height 1040, window 300 tall, pointer y 900: 900 > 740, so y becomes 740; a
            // window taller than the area gets y 0.
            if (y > Screen.PrimaryScreen.WorkingArea.Height - window.Height)
                y = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Height - window.Height);

            // Location is assigned once, after both axes are clamped, so the window moves in a
            // single step.
            window.Location = new Location(x, y);
        }


        /// <summary>
        /// Returns SelectedItem when it is set; otherwise it maps the combo box's Text to an item,
        /// but only when exactly one item's ToString() equals it. The string comparison is ordinal
        /// and case-sensitive, so "abc" does not match an item shown as "ABC".
        /// </summary>
        public static object GetSelectedItemFromComboBox(ComboBox cb)
        {
            var selectedItem = cb.SelectedItem;
            // SelectedItem can be null while Text still holds a value, such as text typed into an
            // editable combo box without picking from the list.
            if (ReferenceEquals(null, selectedItem))
            {
                string text = cb.Text;

                // Every match is collected instead of stopping at the first one, so duplicates are
                // detected rather than one being picked silently.
                List<object> itemsWithThisText = new List<object>();

                for (int i = 0; i < cb.Items.Count; i++)
                {
                    // Items are compared through ToString(), the same text a combo box shows for
                    // an item when no display member is set.
                    if (cb.Items[i].ToString() == text)
                    {
                        itemsWithThisText.Add(cb.Items[i]);
                    }
                }

                // No match, or several matches such as items "A", "B", "A" with text "A", leaves
                // selectedItem null; the method never chooses between items with equal text.
                if (itemsWithThisText.Count == 1)
                {
                    selectedItem = itemsWithThisText[0];
                }
            }

            // Null means neither a selection nor a single text match was found.
            return selectedItem;
        }

        /// <summary>
        /// Reports whether a point's X lies strictly inside the named column, with column edges
        /// found by adding widths from x = 0 in Columns order; Y is never checked. Example: widths
        /// 100, 80, 120 with the third one named: start 180, end 300; X 200 is inside, while X 180
        /// and X 300 are not, because both bounds are exclusive.
        /// </summary>
        public static bool IfClickOnColumn(ListView listView, string columnName, Location mouseLocation)
        {
            int columnStartX = 0;
            int columnEndX = 0;
            // Columns are matched by Name, not by header Text, and the loop stops at the first
            // match.
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                if (listView.Columns[i].Name == columnName)
                {
                    // End edge is the start plus the matched column's own width.
                    columnEndX = columnStartX + listView.Columns[i].Width;
                    break;
                }
                else
                {
                    // Each column that doesn't match pushes the start past its width, so when the
                    // match is found the start holds the sum of the widths before it.
                    columnStartX += listView.Columns[i].Width;
                }
            }

            // When no column has the name, start ends as the total width and end stays 0, so no X
            // passes both comparisons and the result is false.
            if (mouseLocation.X > columnStartX && mouseLocation.X < columnEndX)
                return true;

            return false;
        }

        #region InvokeInMainThread

        /// <summary>
        /// Targets the main form. Returns false without calling anything when the action is null,
        /// ZENDALOR.App.Current is null, the main form is null, the main form has no handle yet, or it
        /// is disposed or disposing. Otherwise the result of Invoke is returned.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2, T3, T4, T5, T6, T7, T8>(
             Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod,
             T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8
            )
        {
            // The checks run left to right and stop early, so MainForm is known not to be null
            // before IsHandleCreated is read; requiring a created handle means the Invoke call
            // below never takes its deferred HandleCreated path.
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            // Invoke is called with its default raiseOnHandleCreated of false; its result,
            // including false after a logged exception, is returned unchanged.
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8);
        }

        /// <summary>
        /// Seven-argument form, with the same main-form checks and results as the eight-argument
        /// form.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2, T3, T4, T5, T6, T7>(
            Action<T1, T2, T3, T4, T5, T6, T7> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7
           )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            // Invoke blocks until the main form's thread has run the action, unless the caller is
            // already on that thread.
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5, args6, args7);
        }

        /// <summary>
        /// Six-argument form; it returns false without logging anything when a guard check fails.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2, T3, T4, T5, T6>(
           Action<T1, T2, T3, T4, T5, T6> executeMethod,
           T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5, args6);
        }

        /// <summary>
        /// Five-argument form; the arguments keep their declared types, and the Invoke overload
        /// receives them together with their type parameters.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2, T3, T4, T5>(
         Action<T1, T2, T3, T4, T5> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5
              )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5);
        }

        /// <summary>
        /// Four-argument form of the same main-form guard.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2, T3, T4>(
         Action<T1, T2, T3, T4> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4
           )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4);
        }

        /// <summary>
        /// Three-argument form of the same main-form guard.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2, T3>(
         Action<T1, T2, T3> executeMethod,
            T1 args1, T2 args2, T3 args3
       )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2, args3);
        }
        /// <summary>
        /// Two-argument form of the same main-form guard.
        /// </summary>
        public static bool InvokeInMainThread<T1, T2>(
         Action<T1, T2> executeMethod,
            T1 args1, T2 args2
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod, args1, args2);
        }
        /// <summary>
        /// One-argument form of the same main-form guard.
        /// </summary>
        public static bool InvokeInMainThread<T1>(
           Action<T1> executeMethod,
           T1 args1
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod, args1);
        }
        /// <summary>
        /// Parameterless form; a lambda that captures its values can stand in for every typed
        /// argument list above.
        /// </summary>
        public static bool InvokeInMainThread(
          Action executeMethod
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return Invoke(Arm.Current.MainForm, executeMethod);
        }
        /// <summary>
        /// Queuing counterpart of InvokeInMainThread: the same main-form checks, but the work goes
        /// through BeginInvoke. True means the action already ran, when called on the form's
        /// thread, or was posted to that thread, not that it finished.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2, T3, T4, T5, T6, T7, T8>(
            Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8
           )
        {
            // As in the synchronous family, every check comes before the BeginInvoke call, so a
            // failed check posts nothing.
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            // Returns immediately after posting; the caller cannot wait on or observe the outcome
            // through this method.
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8);
        }
        /// <summary>
        /// Seven-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2, T3, T4, T5, T6, T7>(
           Action<T1, T2, T3, T4, T5, T6, T7> executeMethod,
           T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7
          )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5, args6, args7);
        }

        /// <summary>
        /// Six-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2, T3, T4, T5, T6>(
           Action<T1, T2, T3, T4, T5, T6> executeMethod,
           T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5, args6);
        }

        /// <summary>
        /// Five-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2, T3, T4, T5>(
            Action<T1, T2, T3, T4, T5> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4, args5);
        }

        /// <summary>
        /// Four-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2, T3, T4>(
         Action<T1, T2, T3, T4> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4
           )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2, args3, args4);
        }

        /// <summary>
        /// Three-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2, T3>(
         Action<T1, T2, T3> executeMethod,
            T1 args1, T2 args2, T3 args3
       )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2, args3);
        }
        /// <summary>
        /// Two-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1, T2>(
         Action<T1, T2> executeMethod,
            T1 args1, T2 args2
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1, args2);
        }
        /// <summary>
        /// One-argument queued form with the same checks.
        /// </summary>
        public static bool BeginInvokeInMainThread<T1>(
           Action<T1> executeMethod,
           T1 args1
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            return BeginInvoke(Arm.Current.MainForm, executeMethod, args1);
        }
        /// <summary>
        /// Parameterless queued form; the action is posted to the main form with no arguments.
        /// </summary>
        public static bool BeginInvokeInMainThread(
          Action executeMethod
        )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, ZENDALOR.App.Current) || ReferenceEquals(null, Arm.Current.MainForm)
                || !Arm.Current.MainForm.IsHandleCreated
                || Arm.Current.MainForm.IsDisposed
                || Arm.Current.MainForm.Disposing)
            {
                return false;
            }
            // BeginInvoke's default raiseOnHandleCreated of false is used; the handle check above
            // makes deferral unreachable here.
            return BeginInvoke(Arm.Current.MainForm, executeMethod);
        }

        #endregion

        #region Invoke

        /// <summary>
        /// Runs the action on the control's thread and waits for it. Returns true when it ran, and
        /// false when the call was rejected, deferred, or threw; exceptions are logged with
        /// Utils.Log.Add and never rethrown to the caller.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5, T6, T7, T8>(
            Control control,
            Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8,
            bool raiseOnHandleCreated = false
            )
        {
            // A disposed or disposing control is rejected before InvokeRequired or IsHandleCreated
            // is read, so nothing is run or marshaled against a control being torn down.
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                // No marshaling is needed: the action runs at once on the calling thread, and any
                // exception it throws is caught below and turned into false.
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5, args6, args7, args8);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    // Reached when marshaling is needed but this control's own handle is not
                    // created yet. The method does not marshal in this state; it either schedules
                    // the call for HandleCreated or gives up.
                    if (raiseOnHandleCreated)
                    {
                        // The handler re-enters this method with raiseOnHandleCreated false, so
                        // that inner call either runs or marshals the action and can never
                        // subscribe again. The arguments are captured by the lambda as they are
                        // now.
                        control.HandleCreated += 
                            (s, e) => 
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8, false);
                                }
                                catch (Exception exc)
                                {
                                    // Keeps an exception from escaping the HandleCreated event,
                                    // which fires while WinForms is creating the handle.
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    // False is returned even when the action was scheduled for HandleCreated, so
                    // the result can't tell deferred work from dropped work.
                    return false;
                }
                else
                {
                    // Reflection finds a non-public static method named Execute8 on Utils and
                    // closes it over T1..T8. If GetMethod finds nothing it returns null, the
                    // MakeGenericMethod call then throws, and the catch turns that into false.
                    var genericMethod = typeof(Utils).GetMethod("Execute8", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8));

                    // The wrapper delegate takes the action followed by its eight arguments, the
                    // same order passed to Control.Invoke below; CreateDelegate throws when the
                    // closed method's signature does not fit that type, which also ends in false.
                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7, T8>, T1, T2, T3, T4, T5, T6, T7, T8>),
                        genericMethod);

                    // Control.Invoke blocks until the UI thread has run the wrapper, and an
                    // exception thrown there is raised again on this thread, so it is logged and
                    // reported as false like a local failure. The arguments travel in an object
                    // array, so value types are boxed.
                    control.Invoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            // Reached only after a marshaled call completed; the direct branch has already
            // returned true and the deferred branch false.
            return true;
        }
        /// <summary>
        /// Seven-argument form of the same synchronous pattern; deferral re-enters this same
        /// overload.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5, T6, T7>(
                   Control control,
                   Action<T1, T2, T3, T4, T5, T6, T7> executeMethod,
                   T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7,
                   bool raiseOnHandleCreated = false
                   )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                // Same thread as the control: the action runs directly.
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5, args6, args7);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // The wrapper is found by the name Execute7 and closed over the seven type
                    // parameters; its count must match this overload or CreateDelegate fails.
                    var genericMethod = typeof(Utils).GetMethod("Execute7", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7>, T1, T2, T3, T4, T5, T6, T7>),
                        genericMethod);

                    // Waits for the UI thread; failures there come back here and end as logged
                    // false.
                    control.Invoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5, args6, args7);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Six-argument synchronous form.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5, T6>(
            Control control,
            Action<T1, T2, T3, T4, T5, T6> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, 
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5, args6);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, args3, args4, args5, args6, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the six-parameter wrapper over T1..T6.
                    var genericMethod = typeof(Utils).GetMethod("Execute6", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5, T6>, T1, T2, T3, T4, T5, T6>),
                        genericMethod);

                    control.Invoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5, args6);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Five-argument synchronous form.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5>(
            Control control,
            Action<T1, T2, T3, T4, T5> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, 
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, args3, args4, args5, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the five-parameter wrapper over T1..T5.
                    var genericMethod = typeof(Utils).GetMethod("Execute5", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5>, T1, T2, T3, T4, T5>),
                        genericMethod);

                    control.Invoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Four-argument synchronous form.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4>(
            Control control,
            Action<T1, T2, T3, T4> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, 
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, args3, args4, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the four-parameter wrapper over T1..T4.
                    var genericMethod = typeof(Utils).GetMethod("Execute4", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4>, T1, T2, T3, T4>),
                        genericMethod);

                    control.Invoke(delegateInstance, executeMethod, args1, args2, args3, args4);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Three-argument synchronous form.
        /// </summary>
        public static bool Invoke<T1, T2, T3>(
            Control control,
            Action<T1, T2, T3> executeMethod,
            T1 args1, T2 args2, T3 args3, 
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, args3, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the three-parameter wrapper over T1..T3.
                    var genericMethod = typeof(Utils).GetMethod("Execute3", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3>, T1, T2, T3>),
                        genericMethod);

                    control.Invoke(delegateInstance, executeMethod, args1, args2, args3);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

         /// <summary>
         /// Two-argument synchronous form.
         /// </summary>
         public static bool Invoke<T1, T2>(
            Control control, 
             Action<T1, T2> executeMethod,
             T1 args1, T2 args2, bool raiseOnHandleCreated = false)
        {
            // Uses == null instead of ReferenceEquals; Control has no == operator of its own and
            // Delegate's == handles null, so both forms agree here.
            if (null == executeMethod || null == control || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if(raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    Invoke(control, executeMethod, args1, args2, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the two-parameter wrapper over T1 and T2; the delegate type below
                    // lists the action first, then both arguments.
                    var genericMethod = typeof(Utils).GetMethod("Execute2", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2>, T1, T2>),
                        genericMethod);

                    control.Invoke(delegateInstance, executeMethod, args1, args2);
                }                
            }
            catch (Exception exc) 
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

         /// <summary>
         /// One-argument synchronous form.
         /// </summary>
         public static bool Invoke<T1>(Control control, Action<T1> executeMethod, T1 args1, bool raiseOnHandleCreated = false)
         {
             if (null == executeMethod || null == control || control.IsDisposed || control.Disposing)
                 return false;

             try
             {
                 if (control.InvokeRequired == false)
                 {
                     executeMethod(args1);
                     return true;
                 }
                 else if (control.IsHandleCreated == false)
                 {
                     if (raiseOnHandleCreated)
                     {
                         control.HandleCreated +=
                             (s, e) =>
                             {
                                 try
                                 {
                                     Invoke(control, executeMethod, args1, false);
                                 }
                                 catch (Exception exc)
                                 {
                                     Utils.Log.Add(exc);
                                 }
                             };
                     }
                     return false;
                 }
                 else
                 {
                     // Closes the one-parameter wrapper over T1.
                     var genericMethod = typeof(Utils).GetMethod("Execute1", BindingFlags.NonPublic | BindingFlags.Static)
                             .MakeGenericMethod(typeof(T1));

                     var delegateInstance = Delegate.CreateDelegate(
                         typeof(Action<Action<T1>, T1>),
                         genericMethod);

                     control.Invoke(delegateInstance, executeMethod, args1);
                 }
             }
             catch (Exception exc)
             {
                 Utils.Log.Add(exc);
                 return false;
             }

             return true;
         }

         /// <summary>
         /// Parameterless synchronous form; the same steps apply with no arguments to carry.
         /// </summary>
         public static bool Invoke(Control control, Action executeMethod, bool raiseOnHandleCreated = false)
         {
             if (null == executeMethod || null == control || control.IsDisposed || control.Disposing)
                 return false;

             try
             {
                 if (control.InvokeRequired == false)
                 {
                     executeMethod();
                     return true;
                 }
                 else if (control.IsHandleCreated == false)
                 {
                     if (raiseOnHandleCreated)
                     {
                         control.HandleCreated +=
                             (s, e) =>
                             {
                                 try
                                 {
                                     Invoke(control, executeMethod, false);
                                 }
                                 catch (Exception exc)
                                 {
                                     Utils.Log.Add(exc);
                                 }
                             };
                     }
                     return false;
                 }
                 else
                 {
                     // Execute0 is not generic, so the method found is used as it is, without
                     // MakeGenericMethod.
                     var genericMethod = typeof(Utils).GetMethod("Execute0", BindingFlags.NonPublic | BindingFlags.Static);

                     var delegateInstance = Delegate.CreateDelegate(
                         typeof(Action<Action>),
                         genericMethod);

                     // Only the action is passed, matching the Action<Action> wrapper type.
                     control.Invoke(delegateInstance, executeMethod);
                 }
             }
             catch (Exception exc)
             {
                 Utils.Log.Add(exc);
                 return false;
             }

             return true;
         }
        #endregion

        #region BeginInvoke


        /// <summary>
        /// Non-blocking counterpart of Invoke: off the control's thread, the wrapper is posted to
        /// the control's message queue and the method returns at once. True therefore means posted,
        /// and exceptions the action throws later on the UI thread never reach this catch or its
        /// log.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5, T6, T7, T8>(
            Control control,
            Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8,
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                // With no marshaling needed the action still runs synchronously here, so from the
                // UI thread this acts as an immediate call, not a queued one.
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5, args6, args7, args8);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        // Deferred work re-enters BeginInvoke with raiseOnHandleCreated false, so
                        // it cannot subscribe a second time.
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    // As in Invoke, scheduled work and rejected work both give false.
                    return false;
                }
                else
                {
                    // Uses the same Execute8 wrapper as the synchronous form; only the dispatch
                    // call below differs.
                    var genericMethod = typeof(Utils).GetMethod("Execute8", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7, T8>, T1, T2, T3, T4, T5, T6, T7, T8>),
                        genericMethod);

                    // The IAsyncResult from Control.BeginInvoke is discarded, so nothing here
                    // waits for the call or reads its outcome; only failures while posting reach
                    // the catch.
                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            // Reached after a successful post; the action may not have run yet.
            return true;
        }
        /// <summary>
        /// Seven-argument queued form; deferral re-enters this same overload.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5, T6, T7>(
                   Control control,
                   Action<T1, T2, T3, T4, T5, T6, T7> executeMethod,
                   T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7,
                   bool raiseOnHandleCreated = false
                   )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5, args6, args7);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the seven-parameter wrapper over T1..T7.
                    var genericMethod = typeof(Utils).GetMethod("Execute7", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7>, T1, T2, T3, T4, T5, T6, T7>),
                        genericMethod);

                    // Posts and returns without waiting.
                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5, args6, args7);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Six-argument queued form.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5, T6>(
            Control control,
            Action<T1, T2, T3, T4, T5, T6> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6,
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5, args6);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, args3, args4, args5, args6, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the six-parameter wrapper over T1..T6.
                    var genericMethod = typeof(Utils).GetMethod("Execute6", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5, T6>, T1, T2, T3, T4, T5, T6>),
                        genericMethod);

                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5, args6);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Five-argument queued form.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5>(
            Control control,
            Action<T1, T2, T3, T4, T5> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4, T5 args5,
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4, args5);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, args3, args4, args5, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the five-parameter wrapper over T1..T5.
                    var genericMethod = typeof(Utils).GetMethod("Execute5", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4, T5>, T1, T2, T3, T4, T5>),
                        genericMethod);

                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2, args3, args4, args5);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Four-argument queued form.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4>(
            Control control,
            Action<T1, T2, T3, T4> executeMethod,
            T1 args1, T2 args2, T3 args3, T4 args4,
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3, args4);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, args3, args4, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the four-parameter wrapper over T1..T4.
                    var genericMethod = typeof(Utils).GetMethod("Execute4", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3, T4>, T1, T2, T3, T4>),
                        genericMethod);

                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2, args3, args4);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Three-argument queued form.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3>(
            Control control,
            Action<T1, T2, T3> executeMethod,
            T1 args1, T2 args2, T3 args3,
            bool raiseOnHandleCreated = false
            )
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2, args3);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, args3, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the three-parameter wrapper over T1..T3.
                    var genericMethod = typeof(Utils).GetMethod("Execute3", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2, T3>, T1, T2, T3>),
                        genericMethod);

                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2, args3);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two-argument queued form.
        /// </summary>
        public static bool BeginInvoke<T1, T2>(
           Control control,
           Action<T1, T2> executeMethod,
           T1 args1, T2 args2, bool raiseOnHandleCreated = false)
        {
            if (ReferenceEquals(null, executeMethod) || ReferenceEquals(null, control) || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1, args2);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, args2, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the two-parameter wrapper over T1 and T2.
                    var genericMethod = typeof(Utils).GetMethod("Execute2", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1), typeof(T2));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1, T2>, T1, T2>),
                        genericMethod);

                    control.BeginInvoke(delegateInstance, executeMethod, args1, args2);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// One-argument queued form.
        /// </summary>
        public static bool BeginInvoke<T1>(Control control, Action<T1> executeMethod, T1 args1, bool raiseOnHandleCreated = false)
        {
            if (null == executeMethod || null == control || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod(args1);
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, args1, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // Closes the one-parameter wrapper over T1.
                    var genericMethod = typeof(Utils).GetMethod("Execute1", BindingFlags.NonPublic | BindingFlags.Static)
                            .MakeGenericMethod(typeof(T1));

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action<T1>, T1>),
                        genericMethod);

                    control.BeginInvoke(delegateInstance, executeMethod, args1);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parameterless queued form.
        /// </summary>
        public static bool BeginInvoke(Control control, Action executeMethod, bool raiseOnHandleCreated = false)
        {
            if (null == executeMethod || null == control || control.IsDisposed || control.Disposing)
                return false;

            try
            {
                if (control.InvokeRequired == false)
                {
                    executeMethod();
                    return true;
                }
                else if (control.IsHandleCreated == false)
                {
                    if (raiseOnHandleCreated)
                    {
                        control.HandleCreated +=
                            (s, e) =>
                            {
                                try
                                {
                                    BeginInvoke(control, executeMethod, false);
                                }
                                catch (Exception exc)
                                {
                                    Utils.Log.Add(exc);
                                }
                            };
                    }
                    return false;
                }
                else
                {
                    // The non-generic Execute0 is used as found, with no type arguments to supply.
                    var genericMethod = typeof(Utils).GetMethod("Execute0", BindingFlags.NonPublic | BindingFlags.Static);

                    var delegateInstance = Delegate.CreateDelegate(
                        typeof(Action<Action>),
                        genericMethod);

                    // Posts the wrapper with the action as its only argument and returns without
                    // waiting.
                    control.BeginInvoke(delegateInstance, executeMethod);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }

            // True here means posted; the action runs later on the control's thread.
            return true;
        }
        #endregion
    }
}
