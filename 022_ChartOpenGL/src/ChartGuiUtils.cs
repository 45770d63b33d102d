/*
 * Collects WinForms helpers for the chart: context menu setup, placing a form near the cursor,
 * drawing quality, a capped screen size, mouse button conversion, and Invoke and BeginInvoke
 * overloads that run an Action with zero to eight arguments on the thread that owns a control.
 * Every overload first rejects a null action and a null, disposed or disposing control, then asks
 * NeedsMarshal whether the action may run inline. If marshalling is needed but the control has no
 * handle yet, the call returns false and can register a retry on the control's HandleCreated
 * event. Otherwise a generic Utils method is found by reflection and passed to Control.Invoke or
 * Control.BeginInvoke. Any exception is logged through Utils.Log and reported as false.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    /// <summary>
    /// Has no fields. Every helper works only on its arguments and on process-wide WinForms state
    /// such as the cursor position and the screen list.
    /// </summary>
    public static class ChartGuiUtils
    {
        /// <summary>
        /// Builds a new menu and gives it the same font and Linux close handling that
        /// SetupContextMenuStrip applies to an existing menu.
        /// </summary>
        public static ContextMenuStrip GetNewContextMenuStrip()
        {
            return SetupContextMenuStrip(new ContextMenuStrip());
        }

        /// <summary>
        /// Changes the given menu and returns that same instance, so it can be chained or applied
        /// to a menu built elsewhere. Calling it twice on one menu subscribes two Closing handlers
        /// that both set the same Cancel value.
        /// </summary>
        public static ContextMenuStrip SetupContextMenuStrip(ContextMenuStrip cms)
        {
            // The font is read once here. The menu keeps whatever Font object
            // ZENDALOR.VisualStyle.Current.DefaultFont returns at this moment.
            cms.Font = ZENDALOR.VisualStyle.Current.DefaultFont;
            // Close behaviour is changed only when RunSettings.Linux is set. On other platforms
            // the menu closes by the normal WinForms rules.
            if (RunSettings.Linux)
            {
                cms.Closing += (s, e) =>
                {
                    // Cancels only a close caused by a click elsewhere in the application, so such
                    // a click leaves the menu open. Every other reason, such as ItemClicked,
                    // Keyboard, AppFocusChange or CloseCalled, still closes it.
                    e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.AppClicked;
                };
            }
            return cms;
        }

        /// <summary>
        /// Puts the form's top-left corner at the cursor, moved left or up just far enough to keep
        /// the form inside the chosen screen width and the primary working-area height. Only
        /// Location is assigned; the form is not shown or activated.
        /// </summary>
        public static void MoveFormToCursor(Form window, bool setStartPositionToManual = false)
        {
            // A form whose StartPosition is not Manual has its Location replaced by WinForms
            // placement when it is first shown. A caller positioning a form before Show therefore
            // passes true.
            if (setStartPositionToManual)
            {
                window.StartPosition = FormStartPosition.Manual;
            }
            // These are screen coordinates of the cursor, read once. The rest of the method only
            // clamps them.
            int X = Control.MousePosition.X;
            int Y = Control.MousePosition.Y;
            // This is a starting value only; each branch below assigns screenWidth before reading
            // it.
            int screenWidth = 1920;

            // On Linux, two screens are inferred when the primary working area is wider than 1920.
            // Elsewhere the test is exactly two attached screens, so one screen, or three or more,
            // takes the single-screen branch.
            bool twoScreens = RunSettings.Linux ? Screen.PrimaryScreen.WorkingArea.Width > 1920 : Screen.AllScreens.Length == 2;

            if (twoScreens)
            {
                // primLimit is used as the x coordinate where the second screen begins. Both
                // screens are given that same width through secondLimit.
                int primLimit = 1920;
                int secondLimit = 1920;
                // Example: cursor X 1800 with a 400-wide window. Since 1800 > 1920 - 400 = 1520, X
                // becomes 1520 and the form's right edge lands at 1920.
                if (X < primLimit)
                {
                    screenWidth = primLimit;
                    // Math.Max pins X to the left edge when the window is wider than the screen. A
                    // 2000-wide window gives max(0, -80) = 0.
                    if (X > (screenWidth - window.Width)) X = Math.Max(0, screenWidth - window.Width);
                }
                else
                {
                    // Moves X into the second screen's own coordinates, clamps it there and moves
                    // it back. Example: cursor X 3700 with a 400-wide window gives 3700 - 1920 =
                    // 1780, which is above 1520 and so clamped to 1520; adding 1920 back gives
                    // 3440.
                    X -= primLimit;
                    screenWidth = secondLimit;
                    if (X > (screenWidth - window.Width)) X = Math.Max(0, screenWidth - window.Width);
                    X += primLimit;
                }
            }
            else
            {
                // With one screen, X is clamped against the primary working-area width. Example:
                // area 1600 wide, window 400, cursor X 1500 gives 1500 > 1200, so X becomes 1200.
                screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
                if (X > (screenWidth - window.Width)) X = Math.Max(0, screenWidth - window.Width);
            }
            // Y is always clamped against the primary screen's working-area height, whichever
            // screen holds the cursor. A window taller than that area is pinned at Y 0.
            if (Y > (Screen.PrimaryScreen.WorkingArea.Height - window.Height)) Y = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Height - window.Height);
            window.Location = new Point(X, Y);
        }

        /// <summary>
        /// Sets two high-quality rendering modes on a Graphics owned by the caller. The previous
        /// modes are not saved or restored, so a caller sharing the object must restore them
        /// itself.
        /// </summary>
        public static void SetGraphicsQuality(Graphics g)
        {
            // A null Graphics is rejected with ArgumentNullException before any property is set.
            if (object.ReferenceEquals(null, g))
            {
                throw new ArgumentNullException("g");
            }
            // Bicubic interpolation affects scaled image drawing. Antialiasing affects lines,
            // curves and shape edges. Text rendering hints are left as they were.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        }

        /// <summary>
        /// Returns the largest width and the largest height over all screens, each taken on its own
        /// and then capped. The result can therefore combine the width of one screen with the
        /// height of another.
        /// </summary>
        public static Size GetMaxScreenSize()
        {
            Size res = new Size(0, 0);
            // Example: screens of 1920x1080 and 1280x1024 give 1920x1080. A single 2560x1440
            // screen gives 2560x1440 after the loop and 1920x1200 after the caps. An empty
            // AllScreens array leaves the result at 0x0.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                if (res.Width < Screen.AllScreens[i].Bounds.Width)
                {
                    res.Width = Screen.AllScreens[i].Bounds.Width;
                }
                if (res.Height < Screen.AllScreens[i].Bounds.Height)
                {
                    res.Height = Screen.AllScreens[i].Bounds.Height;
                }
            }
            // Each cap applies to one dimension only, so a 1600x1400 maximum becomes 1600x1200.
            if (res.Width > 1920) res = new Size(1920, res.Height);
            if (res.Height > 1200) res = new Size(res.Width, 1200);
            return res;
        }

        /// <summary>
        /// Translates the WinForms button into the chart's own ChartMouseButtons flags. A null
        /// event, or a button not listed below, gives ChartMouseButtons.None.
        /// </summary>
        public static ChartMouseButtons ConvertMouseButton(MouseEventArgs e)
        {
            ChartMouseButtons button = ChartMouseButtons.None;
            if (!object.ReferenceEquals(null, e))
            {
                // Each test compares the whole value for equality, so exactly one flag is set for
                // a single button. A value holding several WinForms flags at once matches none of
                // these tests and returns None.
                if (e.Button == MouseButtons.Left) button |= ChartMouseButtons.Left;
                if (e.Button == MouseButtons.Middle) button |= ChartMouseButtons.Middle;
                if (e.Button == MouseButtons.Right) button |= ChartMouseButtons.Right;
                if (e.Button == MouseButtons.XButton1) button |= ChartMouseButtons.XButton1;
                if (e.Button == MouseButtons.XButton2) button |= ChartMouseButtons.XButton2;
            }
            return button;
        }

        /// <summary>
        /// True when the call must be marshalled, deferred or dropped: on a foreign thread, or when
        /// the control has no handle yet and the calling thread has no WindowsFormsSynchronizationContext.
        /// Mono installs that context on each thread that constructs a control, so the interface
        /// thread has it before any handle exists.
        /// </summary>
        private static bool NeedsMarshal(Control control)
        {
            // Every Invoke and BeginInvoke overload calls this first, then chooses among inline
            // execution, deferral and marshalling.
            return control.InvokeRequired || (!control.IsHandleCreated && !(System.Threading.SynchronizationContext.Current is WindowsFormsSynchronizationContext));
        }

        /// <summary>
        /// Runs the eight-argument action on the control's thread and waits for it to finish. It
        /// returns true when the action ran inline or Control.Invoke returned. It returns false for
        /// an unusable control or action, for a missing handle when marshalling is needed, or when
        /// anything threw. Control.Invoke passes the action's own exceptions back to the caller, so
        /// those are also logged here and give false.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5, T6, T7, T8>(Control control, Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8, bool raiseOnHandleCreated = false)
        {
            // This check runs before the try, so unusable input returns false without touching the
            // control. Disposing is checked as well as IsDisposed, so a control that is already
            // being torn down is refused.
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                // InvokeRequired is true on a foreign thread but false while the control has no
                // handle (under Mono even when a parent has one), so NeedsMarshal also treats a
                // missing handle on a thread without an interface context as foreign. The handle
                // check below separates "wrong thread" from "too early to marshal".
                if (NeedsMarshal(control))
                {
                    // Control.Invoke cannot deliver a call to a control without a handle. The
                    // method therefore stops here and returns false, whether or not a retry was
                    // registered.
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            // The lambda captures the control, the action and the arguments. This
                            // method never reassigns them, so the retry uses the values passed
                            // now. The retry passes false, so it never registers a further
                            // handler, and its bool result is discarded. Exceptions are logged
                            // here because nothing above the event handler would catch them.
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // Reflection closes the non-public Utils.Execute8 over T1 to T8. The resulting
                    // delegate takes the action followed by its eight arguments, in the same order
                    // that control.Invoke passes them below. If the lookup or binding fails, the
                    // exception is raised inside the try and ends in the false return.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute8", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7, T8>, T1, T2, T3, T4, T5, T6, T7, T8>), mi);
                    // This call blocks until the owning thread has run the delegate. It returns
                    // only if that thread is pumping messages.
                    control.Invoke(del, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8);
                }
                else
                {
                    // On the owning thread, or before the handle exists on a thread with an
                    // interface context, the action runs inline at once.
                    executeMethod(args1, args2, args3, args4, args5, args6, args7, args8);
                    // Returning here bypasses the final return, which is reached only after
                    // Control.Invoke has completed.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, including one thrown by the action on
                // either path. Callers learn of a failure only from the false result.
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Seven-argument form of the blocking Invoke. Guards, deferral and return values are the
        /// same as in the eight-argument form, and Utils.Execute7 is the marshalled wrapper.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5, T6, T7>(Control control, Action<T1, T2, T3, T4, T5, T6, T7> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                // When this is false, the action runs synchronously on the calling thread inside
                // the try, so its exceptions are also turned into false.
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            // The handler is registered only when the caller opts in. The retry
                            // re-enters this overload with raiseOnHandleCreated false when
                            // HandleCreated is raised.
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // The type arguments given to MakeGenericMethod must match the Action type
                    // passed to CreateDelegate. If they do not, CreateDelegate throws, and the
                    // call is logged and returns false.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute7", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7>, T1, T2, T3, T4, T5, T6, T7>), mi);
                    // The wrapped action comes first, then args1 to args7, matching the parameter
                    // order of the wrapper delegate.
                    control.Invoke(del, executeMethod, args1, args2, args3, args4, args5, args6, args7);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4, args5, args6, args7);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Six-argument blocking Invoke. It follows the same flow, and Utils.Execute6 is closed
        /// over T1 to T6 for the marshalled path.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5, T6>(Control control, Action<T1, T2, T3, T4, T5, T6> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    // Reaching this point with no handle means the calling thread has no
                    // WindowsFormsSynchronizationContext. Running inline would therefore be on a
                    // thread that does not own the control.
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The deferred call is another full Invoke. Once the handle
                                    // exists, it runs inline only if the handler is on the owning
                                    // thread; otherwise it marshals.
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, args3, args4, args5, args6, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute6", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5, T6>, T1, T2, T3, T4, T5, T6>), mi);
                    // Waits for the owning thread to run the action with the six arguments.
                    control.Invoke(del, executeMethod, args1, args2, args3, args4, args5, args6);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4, args5, args6);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Five-argument blocking Invoke using Utils.Execute5. It returns false rather than
        /// throwing in every failure case shown here.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4, T5>(Control control, Action<T1, T2, T3, T4, T5> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    // When a retry is registered, the false result does not mean the action was
                    // dropped. It may still run once the handle is created.
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, args3, args4, args5, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // The method lookup and the generic instantiation are repeated on every
                    // marshalled call; nothing is cached between calls.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute5", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5>, T1, T2, T3, T4, T5>), mi);
                    control.Invoke(del, executeMethod, args1, args2, args3, args4, args5);
                }
                else
                {
                    // This inline branch is taken on the owning thread, or before the handle
                    // exists on a thread that has an interface context.
                    executeMethod(args1, args2, args3, args4, args5);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Four-argument blocking Invoke backed by Utils.Execute4. Apart from the argument count,
        /// its flow matches every larger overload.
        /// </summary>
        public static bool Invoke<T1, T2, T3, T4>(Control control, Action<T1, T2, T3, T4> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // Passing false prevents the retry from subscribing another
                                    // handler if the handle were somehow still missing.
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, args3, args4, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute4", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4>, T1, T2, T3, T4>), mi);
                    // Control.Invoke passes an exception thrown by the action back to this thread,
                    // where the catch below logs it.
                    control.Invoke(del, executeMethod, args1, args2, args3, args4);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Three-argument blocking Invoke backed by Utils.Execute3.
        /// </summary>
        public static bool Invoke<T1, T2, T3>(Control control, Action<T1, T2, T3> executeMethod, T1 args1, T2 args2, T3 args3, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    // Without a handle, the handle-creation event is the only way to run the
                    // action later; without raiseOnHandleCreated it is simply not run.
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, args3, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // The Utils method is found by name, so renaming Execute3 or changing it to
                    // public would make the lookup fail and every marshalled call return false.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute3", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3>, T1, T2, T3>), mi);
                    control.Invoke(del, executeMethod, args1, args2, args3);
                }
                else
                {
                    // The action runs on the calling thread before this method returns, which is
                    // what makes the true result mean it has completed.
                    executeMethod(args1, args2, args3);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Two-argument blocking Invoke backed by Utils.Execute2.
        /// </summary>
        public static bool Invoke<T1, T2>(Control control, Action<T1, T2> executeMethod, T1 args1, T2 args2, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            // The event handler runs on the thread that creates the handle. The
                            // retry's NeedsMarshal check decides from there whether to run inline.
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.Invoke(control, executeMethod, args1, args2, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute2", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2>, T1, T2>), mi);
                    // Both arguments follow the action in the order of the Action<Action<T1, T2>,
                    // T1, T2> signature.
                    control.Invoke(del, executeMethod, args1, args2);
                }
                else
                {
                    executeMethod(args1, args2);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// One-argument blocking Invoke backed by Utils.Execute1.
        /// </summary>
        public static bool Invoke<T1>(Control control, Action<T1> executeMethod, T1 args1, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The explicit type argument keeps this retry on the
                                    // one-argument overload.
                                    ChartGuiUtils.Invoke<T1>(control, executeMethod, args1, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute1", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1>, T1>), mi);
                    // Blocks until the owning thread has run the action with args1.
                    control.Invoke(del, executeMethod, args1);
                }
                else
                {
                    executeMethod(args1);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parameterless blocking Invoke. Its guards, deferral and result follow the generic forms.
        /// </summary>
        public static bool Invoke(Control control, Action executeMethod, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.Invoke(control, executeMethod, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // Execute0 is looked up without MakeGenericMethod because this form has no
                    // type arguments to supply.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute0", BindingFlags.Static | BindingFlags.NonPublic);
                    // Action<Action> means the wrapper receives the action as its only argument.
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action>), mi);
                    control.Invoke(del, executeMethod);
                }
                else
                {
                    executeMethod();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queues the eight-argument action on the control's thread without waiting. True means the
        /// action ran inline or was posted. An exception thrown later by a posted action on the
        /// owning thread does not reach this try block and does not change the result.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5, T6, T7, T8>(Control control, Action<T1, T2, T3, T4, T5, T6, T7, T8> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, T8 args8, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The retry calls BeginInvoke again, so once the handle exists
                                    // it still posts the action instead of blocking.
                                    ChartGuiUtils.BeginInvoke<T1, T2, T3, T4, T5, T6, T7, T8>(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // This builds the same Execute8 wrapper as the blocking form, so both forms
                    // hand the action and its arguments over the same way.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute8", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7, T8>, T1, T2, T3, T4, T5, T6, T7, T8>), mi);
                    // Control.BeginInvoke returns as soon as the message is posted. The returned
                    // IAsyncResult is discarded, so completion is never awaited or checked.
                    control.BeginInvoke(del, executeMethod, args1, args2, args3, args4, args5, args6, args7, args8);
                }
                else
                {
                    // Unlike the posted path, this inline path is synchronous, so the action has
                    // already finished when true is returned.
                    executeMethod(args1, args2, args3, args4, args5, args6, args7, args8);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Seven-argument non-blocking form backed by Utils.Execute7. Its result has the same
        /// meaning as in the eight-argument BeginInvoke.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5, T6, T7>(Control control, Action<T1, T2, T3, T4, T5, T6, T7> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, T7 args7, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The retry keeps the explicit type arguments of this overload
                                    // and passes false, so it cannot defer a second time.
                                    ChartGuiUtils.BeginInvoke<T1, T2, T3, T4, T5, T6, T7>(control, executeMethod, args1, args2, args3, args4, args5, args6, args7, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute7", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5, T6, T7>, T1, T2, T3, T4, T5, T6, T7>), mi);
                    // Only the posting can fail here. A failure inside the posted action later
                    // happens on the owning thread, outside this method.
                    control.BeginInvoke(del, executeMethod, args1, args2, args3, args4, args5, args6, args7);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4, args5, args6, args7);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // This catch covers guard-free failures on this thread only: a reflection error, a
                // posting failure, or an exception from an inline run.
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Six-argument non-blocking form backed by Utils.Execute6.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5, T6>(Control control, Action<T1, T2, T3, T4, T5, T6> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    // On a foreign thread with no handle, the action is not queued anywhere unless
                    // raiseOnHandleCreated registers the HandleCreated retry.
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.BeginInvoke<T1, T2, T3, T4, T5, T6>(control, executeMethod, args1, args2, args3, args4, args5, args6, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute6", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5, T6>, T1, T2, T3, T4, T5, T6>), mi);
                    // The values are handed to the posted call now. A later change to a
                    // reference-type argument's contents is visible when the action finally runs.
                    control.BeginInvoke(del, executeMethod, args1, args2, args3, args4, args5, args6);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4, args5, args6);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Five-argument non-blocking form backed by Utils.Execute5.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4, T5>(Control control, Action<T1, T2, T3, T4, T5> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The retry returns a bool that nobody reads. A failure at
                                    // that point shows only in the log.
                                    ChartGuiUtils.BeginInvoke<T1, T2, T3, T4, T5>(control, executeMethod, args1, args2, args3, args4, args5, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute5", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4, T5>, T1, T2, T3, T4, T5>), mi);
                    // Posts the action with its five arguments and returns without waiting for it.
                    control.BeginInvoke(del, executeMethod, args1, args2, args3, args4, args5);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4, args5);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Four-argument non-blocking form backed by Utils.Execute4.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3, T4>(Control control, Action<T1, T2, T3, T4> executeMethod, T1 args1, T2 args2, T3 args3, T4 args4, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // Explicit type arguments keep this retry on the four-argument
                                    // BeginInvoke rather than on the blocking Invoke.
                                    ChartGuiUtils.BeginInvoke<T1, T2, T3, T4>(control, executeMethod, args1, args2, args3, args4, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute4", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3), typeof(T4));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3, T4>, T1, T2, T3, T4>), mi);
                    // The calling thread continues at once, so the four argument values must stay
                    // valid until the owning thread runs the action.
                    control.BeginInvoke(del, executeMethod, args1, args2, args3, args4);
                }
                else
                {
                    executeMethod(args1, args2, args3, args4);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Three-argument non-blocking form backed by Utils.Execute3.
        /// </summary>
        public static bool BeginInvoke<T1, T2, T3>(Control control, Action<T1, T2, T3> executeMethod, T1 args1, T2 args2, T3 args3, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.BeginInvoke<T1, T2, T3>(control, executeMethod, args1, args2, args3, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    // As in the other overloads, the generic instantiation must list T1 to T3 in
                    // the same order as the Action type on the next line.
                    MethodInfo mi = typeof(Utils).GetMethod("Execute3", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2), typeof(T3));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2, T3>, T1, T2, T3>), mi);
                    control.BeginInvoke(del, executeMethod, args1, args2, args3);
                }
                else
                {
                    // Runs synchronously on the owning thread; posting is used only when
                    // NeedsMarshal reports that marshalling is needed.
                    executeMethod(args1, args2, args3);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Two-argument non-blocking form backed by Utils.Execute2.
        /// </summary>
        public static bool BeginInvoke<T1, T2>(Control control, Action<T1, T2> executeMethod, T1 args1, T2 args2, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        // With the option off, a call made too early on a foreign thread is simply
                        // dropped and returns false.
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    ChartGuiUtils.BeginInvoke<T1, T2>(control, executeMethod, args1, args2, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute2", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1), typeof(T2));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1, T2>, T1, T2>), mi);
                    // Posts the action with args1 and args2. Several posted calls to one control
                    // run on its thread in the order they were posted.
                    control.BeginInvoke(del, executeMethod, args1, args2);
                }
                else
                {
                    executeMethod(args1, args2);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// One-argument non-blocking form backed by Utils.Execute1.
        /// </summary>
        public static bool BeginInvoke<T1>(Control control, Action<T1> executeMethod, T1 args1, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The explicit type argument keeps this retry on the
                                    // one-argument BeginInvoke.
                                    ChartGuiUtils.BeginInvoke<T1>(control, executeMethod, args1, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute1", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(typeof(T1));
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action<T1>, T1>), mi);
                    // Returns immediately after posting; the action runs later on the owning
                    // thread with args1.
                    control.BeginInvoke(del, executeMethod, args1);
                }
                else
                {
                    executeMethod(args1);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parameterless non-blocking form. Execute0 is wrapped as an Action&lt;Action&gt; and
        /// posted.
        /// </summary>
        public static bool BeginInvoke(Control control, Action executeMethod, bool raiseOnHandleCreated = false)
        {
            if (object.ReferenceEquals(null, executeMethod) || object.ReferenceEquals(null, control) || control.IsDisposed || control.Disposing) return false;
            try
            {
                if (NeedsMarshal(control))
                {
                    if (!control.IsHandleCreated)
                    {
                        if (raiseOnHandleCreated)
                        {
                            control.HandleCreated += (s, e) =>
                            {
                                try
                                {
                                    // The retry uses the parameterless BeginInvoke with
                                    // raiseOnHandleCreated false, so the chain ends after one
                                    // deferral.
                                    ChartGuiUtils.BeginInvoke(control, executeMethod, false);
                                }
                                catch (Exception ex)
                                {
                                    Utils.Log.Add(ex);
                                }
                            };
                        }
                        return false;
                    }

                    MethodInfo mi = typeof(Utils).GetMethod("Execute0", BindingFlags.Static | BindingFlags.NonPublic);
                    Delegate del = Delegate.CreateDelegate(typeof(Action<Action>), mi);
                    // Only the wrapper and the action are passed, matching the single parameter of
                    // Action<Action>.
                    control.BeginInvoke(del, executeMethod);
                }
                else
                {
                    // The action runs inline and has finished before true is returned, unlike the
                    // posted path above.
                    executeMethod();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Logs and returns false for failures raised on this thread. Later failures inside
                // the posted action are not seen here.
                Utils.Log.Add(ex);
                return false;
            }
            return true;
        }
    }
}
