/*
 * Represents one rectangular tile of a zoomed chart and keeps the visualizers whose bounds overlap
 * it. The constructor converts the tile's zoomed bounds once to chart-100 units through the chart
 * and builds a text id from the zoom and the rounded rectangle. The add methods test visualizer
 * bounds directly against those chart-100 bounds, and every list change locks the visualizer list
 * itself.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace Chart.OpenGL {
    public class ChartArea {
        #region OpenGLChartAgent implementation

        protected string _id;

        protected double
            _zoom; // Zoom (scale factor) of area relative to chart 100.

        /// <summary>
        ///     Bounds of area on scaled (zoomed) chart: agent.ZoomChart.ChartArea.
        /// </summary>
        protected ChartRectangle _boundsOnZoomedChart;

        /// <summary>
        ///     Bounds of area on chart 100: chart.Top/LeftBackground.
        /// </summary>
        protected Bounds _boundsOnChart100;

        /// <summary>
        ///     Independent list of visualizers within bounds.
        ///     Used for visualizers updating and rendering.
        /// </summary>
        protected List<Visualizer> _visualizers = new List<Visualizer>();

        public ChartArea(OpenGLChart chart, double zoom,
            ChartRectangle boundsOnZoomedChart) {
            if (ReferenceEquals(null, chart)) {
                throw new ArgumentNullException("chart");
            }

            if (ReferenceEquals(null, boundsOnZoomedChart)) {
                throw new ArgumentNullException("boundsOnZoomedChart");
            }

            _zoom = zoom;

            // The id holds the zoom as a percentage and the corners rounded to whole units; zoom
            // 0.5 with corners (0,0)-(256,256) gives "zoom = 50; rec = [0; 0] - [256; 256].bmp".
            _id = string.Format("zoom = {0}; rec = [{1}; {2}] - [{3}; {4}].bmp",
                (zoom * 100).ToString(),
                boundsOnZoomedChart.Min.X.ToString("0"),
                boundsOnZoomedChart.Min.Y.ToString("0"),
                boundsOnZoomedChart.Max.X.ToString("0"),
                boundsOnZoomedChart.Max.Y.ToString("0"));

            _boundsOnZoomedChart = boundsOnZoomedChart;
            // The chart-100 bounds are computed here and stored, so every later intersection test
            // uses this value.
            _boundsOnChart100 = chart
                .Convert(ChartUnit.Chart100, _boundsOnZoomedChart)
                .GetBounds();
        }

        #endregion

        /// <summary>
        ///     Id of area.
        /// </summary>
        public string Id {
            get { return _id; }
        }

        /// <summary>
        ///     Zoom (scale factor) of area relative to chart 100.
        /// </summary>
        public double Zoom {
            get { return _zoom; }
        }

        /// <summary>
        ///     Bounds of area on scaled (zoomed) chart: agent.ZoomChart.ChartArea.
        /// </summary>
        public ChartRectangle BoundsOnZoomedChart {
            get { return _boundsOnZoomedChart; }
        }

        /// <summary>
        ///     Bounds of area on chart 100.
        /// </summary>
        public Bounds BoundsOnChart100 {
            get { return _boundsOnChart100; }
        }

        /// <summary>
        ///     Visualizers this area contains.
        /// </summary>
        public List<Visualizer> Visualizers {
            // Returns the live list, not a copy; code that walks it while adds or removes may run
            // should lock on this same object.
            get { return _visualizers; }
        }

        public override string ToString() {
            if (string.IsNullOrEmpty(_id)) {
                return base.ToString();
            }

            return _id;
        }

        /// <summary>
        /// With checkVisualizer true, a null visualizer, empty bounds or bounds missing this tile
        /// are dropped silently; false skips all three tests, as LayerManager does once its grid
        /// scan has chosen this tile. Duplicates are not checked, so one visualizer can be stored
        /// twice.
        /// </summary>
        public void AddVisualizer(Visualizer visualizer,
            bool checkVisualizer = true) {
            if (checkVisualizer) {
                if (ReferenceEquals(null, visualizer)) {
                    return;
                }

                var bounds0 = visualizer.Bounds;

                if (bounds0.IsEmpty ||
                    !_boundsOnChart100.IntersectsWith(bounds0)) {
                    return;
                }
            }

            lock (_visualizers) {
                _visualizers.Add(visualizer);
            }
        }

        /// <summary>
        /// Filters outside the lock with the same null, empty and intersection tests, then appends
        /// the survivors in one AddRange, taking the lock once for the batch.
        /// </summary>
        public void AddVisualizers(List<Visualizer> visualizers) {
            if (ReferenceEquals(null, visualizers)) {
                return;
            }

            var newVisualizers = new List<Visualizer>();

            for (var index = 0; index < visualizers.Count; index++) {
                var v = visualizers[index];

                if (!ReferenceEquals(null, v)) {
                    var br = v.Bounds;

                    if (!br.IsEmpty && _boundsOnChart100.IntersectsWith(br)) {
                        newVisualizers.Add(v);
                    }
                }
            }

            lock (_visualizers) {
                _visualizers.AddRange(newVisualizers);
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching entry and does nothing when the visualizer is
        /// absent.
        /// </summary>
        public void RemoveVisualizer(Visualizer visualizer) {
            if (ReferenceEquals(null, visualizer)) {
                return;
            }

            lock (_visualizers) {
                _visualizers.Remove(visualizer);
            }
        }

        public void RemoveAllVisualizers() {
            lock (_visualizers) {
                _visualizers.Clear();
            }
        }
    }
}
