/*
 * Static helpers that act on an OpenGLChart's visualizer list and its map of group visibility
 * flags. One rule holds throughout: a group name missing from chart.Groups counts as visible. The
 * group helpers lock chart.Visualizers while walking it, and exceptions are caught and logged
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace Chart.OpenGL {
    public static class ChartUtils {
        public static void UpdateVisualizersRegions(
            List<Visualizer> visualizers) {
            if (ReferenceEquals(null, visualizers)) {
                return;
            }

            // Each visualizer runs in its own try block, so an exception from one GetRegions call
            // is logged without leaving the lambda; null entries and visualizers not flagged
            // NeedUpdateRegionOnZoomChanged are skipped.
            ParallelManager.For(v => {
                try {
                    if (ReferenceEquals(null, v) ||
                        !v.NeedUpdateRegionOnZoomChanged) {
                        return;
                    }

                    v.GetRegions(true);
                }
                catch (Exception error) {
                    Utils.Log.Add(error);
                }
            }, visualizers, "UpdateVisualizersRegions");
        }

        public static bool GetGroupVisible(OpenGLChart chart, string groupName) {
            // A missing key means visible: with Groups = {"Grid": false}, "Grid" gives false and
            // "Axis" gives true.
            return !chart.Groups.ContainsKey(groupName) ||
                   chart.Groups[groupName];
        }

        public static void SetGroupVisible(OpenGLChart chart,
            string groupName, bool visible, out bool redrawBackground,
            out bool redrawActive) {
            // The flag is stored before the scan, so a group with no visualizers yet still keeps
            // its state.
            chart.Groups[groupName] = visible;

            redrawBackground = false;
            redrawActive = false;

            try {
                lock (chart.Visualizers) {
                    var visualizers = chart.Visualizers;

                    for (var index = 0; index < visualizers.Count; index++) {
                        var v = visualizers[index];

                        // Only visualizers whose visibility actually changes raise a flag:
                        // background ones ask for a background redraw, others for an active
                        // redraw; both outs stay false if nothing changed.
                        if (v.GroupName != groupName ||
                            v.Visible == visible) {
                            continue;
                        }

                        v.Visible = visible;

                        if (v.IsBackground) {
                            redrawBackground = true;
                        }
                        else {
                            redrawActive = true;
                        }
                    }
                }
            }
            catch (Exception error) {
                Utils.Log.Add(error);
            }
        }

        public static void ApplyAllGroupsVisibility(OpenGLChart chart) {
            try {
                lock (chart.Visualizers) {
                    var visualizers = chart.Visualizers;

                    ParallelManager.For(v => {
                        // Only background visualizers are updated here; the rest keep their
                        // current visibility.
                        if (!v.IsBackground) {
                            return;
                        }

                        var groupActive = true;

                        // Groups is read under its own lock, and an unknown group defaults to
                        // visible, matching GetGroupVisible.
                        lock (chart.Groups) {
                            if (chart.Groups.ContainsKey(v.GroupName)) {
                                groupActive = chart.Groups[v.GroupName];
                            }
                        }

                        v.SetVisible(groupActive, false);
                        v.GetRegions(true);
                    }, visualizers, "ApplyAllGroupsVisibility");
                }
            }
            catch (Exception error) {
                Utils.Log.Add(error);
            }
        }

        public static void OnChartMouseHover(OpenGLChart chart,
            ChartMouseEventArgs e) {
            // Hints of qualifying visualizers are joined with CRLF, so "A" and "B" become
            // "A\r\nB"; nothing is shown when none qualify or PopupVisualizer is null.
            var visualizers =
                e.Visualizers.FindAll(v => v.ShowHint && !string.IsNullOrEmpty(v.Hint));

            if (visualizers.Count == 0) {
                return;
            }

            var text = "";

            for (var index = 0; index < visualizers.Count; index++) {
                text += (index > 0 ? "\r\n" : "") + visualizers[index].Hint;
            }

            if (!ReferenceEquals(null, chart.PopupVisualizer)) {
                chart.PopupVisualizer.Show(chart, text,
                    new ChartPoint(ChartUnit.Source, e.XOnSource, e.YOnSource,
                        1, 0, 0));
            }
        }
    }
}
