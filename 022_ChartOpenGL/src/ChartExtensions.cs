/*
 * Extension methods on OpenGLChart that build ChartPoint and ChartRectangle values in a chosen
 * unit and attach the zoom and offset that unit needs. Panel values carry the chart's zoom plus
 * the minimum corner of the buffer area. ZoomedChart values carry the zoom with no offset, and any
 * other unit gets zoom 1 and no offset. The rectangle overloads convert each corner through the
 * point conversion, which delegates the arithmetic to ChartPoint.Convert.
 */
using System;
using BaseCommonLibrary;

namespace Chart.OpenGL {
    public static class ChartExtensions {
        /// <summary>
        /// Uses the point's own zoom and offsets as the source, and the chart's current zoom and
        /// buffer-area offset as the target; axes left null fall back to the chart's own axes.
        /// </summary>
        public static ChartPoint Convert(this OpenGLChart chart, ChartUnit toUnit, ChartPoint point, IAxis axisX = null, IAxis axisY = null) {
            if (Object.ReferenceEquals(null, point)) {
                throw new ArgumentNullException("point");
            }

            // Independent can only appear as a source unit here; as a target it is rejected.
            if (toUnit == ChartUnit.Independent) {
                throw new ArgumentException("Конвертирование в ChartUnit.Independent не поддерживается", "toUnit");
            }

            if (Object.ReferenceEquals(null, axisX)) {
                axisX = chart.AxisX;
            }

            if (Object.ReferenceEquals(null, axisY)) {
                axisY = chart.AxisY;
            }

            double areaX = 0.0, areaY = 0.0;
            // Without a buffer area the offset stays zero, so Panel coordinates then coincide
            // with ZoomedChart ones.
            var area = chart.GetBufferArea();
            if (!Object.ReferenceEquals(null, area)) {
                areaX = area.Min.X;
                areaY = area.Min.Y;
            }

            double x, y;
            // The computed coordinates come back through the out parameters x and y.
            ChartPoint.Convert(point.Unit, toUnit, axisX, axisY, point.X, point.Y, point.Zoom, point.DX, point.DY, out x, out y, chart.Zoom, areaX, areaY);
            // The result carries the chart zoom and buffer offset whatever toUnit is, whereas
            // GetChartPoint gives ZoomedChart a zero offset and other units zoom 1.
            return new ChartPoint(toUnit, x, y, chart.Zoom, areaX, areaY);
        }

        /// <summary>
        /// Both corners are converted separately through the ChartPoint overload of
        /// GetChartRectangle, so they must share one zoom.
        /// </summary>
        public static ChartRectangle Convert(this OpenGLChart chart, ChartUnit unit, ChartRectangle rec) {
            return chart.GetChartRectangle(unit, rec.Min, rec.Max);
        }
        public static ChartPoint GetChartPoint(this OpenGLChart chart, ChartUnit unit, double x, double y) {
            switch (unit) {
                case ChartUnit.Panel:
                    double areaX = 0.0, areaY = 0.0;
                    var area = chart.GetBufferArea();
                    if (!Object.ReferenceEquals(null, area)) {
                        areaX = area.Min.X;
                        areaY = area.Min.Y;
                    }

                    return new ChartPoint(unit, x, y, chart.Zoom, areaX, areaY);
                case ChartUnit.ZoomedChart:
                    return new ChartPoint(unit, x, y, chart.Zoom, 0.0, 0.0);
                // Any unit that is neither Panel nor ZoomedChart lands here with zoom 1 and no
                // offset.
                default://ChartUnit.Chart100
                    return new ChartPoint(unit, x, y, 1.0, 0.0, 0.0);
            }
        }

        public static ChartRectangle GetChartRectangle(this OpenGLChart chart, ChartUnit unit, double minX, double minY, double maxX, double maxY) {
            switch (unit) {
                case ChartUnit.Panel:
                    double areaX = 0.0, areaY = 0.0;
                    var area = chart.GetBufferArea();
                    if (!Object.ReferenceEquals(null, area)) {
                        areaX = area.Min.X;
                        areaY = area.Min.Y;
                    }

                    return new ChartRectangle(unit, minX, minY, maxX, maxY, chart.Zoom, areaX, areaY);
                case ChartUnit.ZoomedChart:
                    return new ChartRectangle(unit, minX, minY, maxX, maxY, chart.Zoom, 0.0, 0.0);
                default://ChartUnit.Chart100
                    return new ChartRectangle(unit, minX, minY, maxX, maxY, 1.0, 0.0, 0.0);
            }
        }

        public static ChartRectangle GetChartRectangle(this OpenGLChart chart, ChartUnit unit, ChartPoint min, ChartPoint max) {
            if (Object.ReferenceEquals(null, min)) {
                throw new ArgumentNullException("min");
            }

            if (Object.ReferenceEquals(null, max)) {
                throw new ArgumentNullException("max");
            }

            // A rectangle stores a single zoom, so both corners must agree on it.
            if(!min.Zoom.Equals(max.Zoom)) {
                throw new System.ArgumentException("min.Zoom != max.Zoom");
            }

            // A corner already in the target unit is kept as it is, with its own zoom and offsets;
            // any other corner is converted using the chart's axes.
            var emin = (unit == min.Unit ? min : chart.Convert(unit, min));
            var emax = (unit == max.Unit ? max : chart.Convert(unit, max));
            // The zoom and offsets come from the min corner alone.
            return new ChartRectangle(unit, emin.X, emin.Y, emax.X, emax.Y, emin.Zoom, emin.DX, emin.DY);
        }
    }
}
