/*
 * Holds a grid of ChartArea cells at one zoom, routes each visualizer into every cell its
 * chart-100 bounds overlap, and maps a chart-100 point back to its cell. Agents must be assigned
 * before any method except ToString is called. Row extents are read from column 0 and column
 * extents from row 0, so rows are expected in increasing Y and columns in increasing X, and the
 * scans stop early on that order.
 */
using System.Collections.Generic;
using BaseCommonLibrary;

namespace Chart.OpenGL {
    public class LayerManager {
        #region OpenGLChartAgent implementation

        /// <summary>
        ///     Hit-test objects.
        /// </summary>
        protected ChartArea[,] _agents;

        /// <summary>
        ///     Zoom (scale factor) of agents area relative to chart 100.
        /// </summary>
        protected double _zoom;

        /// <summary>
        ///     Check if visualizer can be selected before adding to agent.
        /// </summary>
        protected bool _checkCanSelect;

        public LayerManager() {
        }

        public ChartArea[,] Agents {
            get { return _agents; }
            set { _agents = value; }
        }

        public double Zoom {
            get { return _zoom; }
            set { _zoom = value; }
        }

        public bool CheckCanSelect {
            get { return _checkCanSelect; }
            set { _checkCanSelect = value; }
        }

        public override string ToString() {
            return string.Concat("Zoom = ", _zoom);
        }

        /// <summary>
        /// Takes the first row whose Y range holds the point, then the first column whose X range
        /// does; a point on a shared edge goes to the earlier cell. With rows [0,100] and
        /// [100,200], y = 150 picks row 1 and y = 100 picks row 0. A point outside the grid or in a
        /// gap returns null.
        /// </summary>
        public ChartArea GetAgent(double xOnChart100,
            double yOnChart100) {
            var rowIndex = -1;
            var colIndex = -1;
            var rowCount = _agents.GetLength(0);
            var colCount = _agents.GetLength(1);

            for (var index = 0; index < rowCount; index++) {
                Bounds bounds = _agents[index, 0].BoundsOnChart100;

                if (yOnChart100 > bounds.MaxY) {
                    continue;
                }

                if (yOnChart100 < bounds.MinY) {
                    break;
                }

                rowIndex = index;

                break;
            }

            if (rowIndex == -1) {
                return null;
            }

            for (var index = 0; index < colCount; index++) {
                Bounds bounds = _agents[0, index].BoundsOnChart100;

                if (xOnChart100 > bounds.MaxX) {
                    continue;
                }

                if (xOnChart100 < bounds.MinX) {
                    break;
                }

                colIndex = index;

                break;
            }

            if (colIndex == -1) {
                return null;
            }

            return _agents[rowIndex, colIndex];
        }

        /// <summary>
        /// With checkOnlyBounds true the null and CanSelect tests are skipped, because
        /// AddVisualizers has already applied the CanSelect filter; empty bounds are dropped either
        /// way.
        /// </summary>
        public void AddVisualizer(Visualizer visualizer,
            bool checkOnlyBounds = false) {
            if (!checkOnlyBounds) {
                if (ReferenceEquals(null, visualizer)) {
                    return;
                }

                if (_checkCanSelect && !visualizer.CanSelect) {
                    return;
                }
            }

            var bounds0 = visualizer.Bounds;

            if (bounds0.IsEmpty) {
                return;
            }

            var topIndex = -1;
            var bottomIndex = -1;
            var leftIndex = -1;
            var rightIndex = -1;
            var rowCount = _agents.GetLength(0);
            var colCount = _agents.GetLength(1);

            // Collects the contiguous rows the vertical extent touches: rows whose MaxY is below
            // Top are skipped, and the scan stops at the first row whose MinY exceeds Bottom. With
            // rows [0,100], [100,200], [200,300], Top 50 and Bottom 150, rows 0 and 1 are chosen.
            for (var index = 0; index < rowCount; index++) {
                Bounds bounds1 = _agents[index, 0].BoundsOnChart100;

                if (bounds0.Top > bounds1.MaxY) {
                    continue;
                }

                if (bounds0.Bottom < bounds1.MinY) {
                    break;
                }

                if (topIndex == -1) {
                    topIndex = index;
                }

                bottomIndex = index;
            }

            if (topIndex == -1) {
                return;
            }

            // Columns are chosen the same way, comparing Left and Right with each column's MaxX
            // and MinX.
            for (var index = 0; index < colCount; index++) {
                Bounds bounds1 = _agents[0, index].BoundsOnChart100;

                if (bounds0.Left > bounds1.MaxX) {
                    continue;
                }

                if (bounds0.Right < bounds1.MinX) {
                    break;
                }

                if (leftIndex == -1) {
                    leftIndex = index;
                }

                rightIndex = index;
            }

            if (leftIndex == -1) {
                return;
            }

            // Every cell in the chosen range receives the visualizer; false makes ChartArea skip
            // its own intersection test, since the range already fixes the overlap.
            for (var rowIndex = topIndex; rowIndex <= bottomIndex; rowIndex++) {
                for (var colIndex = leftIndex; colIndex <= rightIndex;
                     colIndex++) {
                    _agents[rowIndex, colIndex]
                        .AddVisualizer(visualizer, false);
                }
            }
        }

        public void AddVisualizers(List<Visualizer> vs) {
            if (ReferenceEquals(null, vs)) {
                return;
            }

            // With CanSelect filtering on, FindAll builds a new filtered list; otherwise the
            // caller's list is used as is.
            var visualizers = _checkCanSelect
                ? vs.FindAll(v => v.CanSelect)
                : vs;

            if (visualizers.Count == 0) {
                return;
            }

            // Each visualizer reaches AddVisualizer with checkOnlyBounds true through
            // ParallelManager.For, and ChartArea locks its list on every add.
            ParallelManager.For(visualizer => AddVisualizer(visualizer, true),
                visualizers, "LayerManager.AddVisualizers");
        }

        /// <summary>
        /// Visits every cell rather than recomputing the covered range; cells that never held the
        /// visualizer ignore the removal.
        /// </summary>
        public void RemoveVisualizer(Visualizer visualizer) {
            var rowCount = _agents.GetLength(0);
            var colCount = _agents.GetLength(1);

            for (var rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                for (var colIndex = 0; colIndex < colCount; colIndex++) {
                    _agents[rowIndex, colIndex].RemoveVisualizer(visualizer);
                }
            }
        }

        public void RemoveAllVisualizers() {
            var rowCount = _agents.GetLength(0);
            var colCount = _agents.GetLength(1);

            for (var rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                for (var colIndex = 0; colIndex < colCount; colIndex++) {
                    _agents[rowIndex, colIndex].RemoveAllVisualizers();
                }
            }
        }

        #endregion
    }
}
