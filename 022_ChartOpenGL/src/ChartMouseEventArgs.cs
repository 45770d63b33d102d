/*
 * Carries one mouse event on a chart to its handlers: the raw event args, the pointer position on
 * the control and on screen, the pressed chart buttons and the visualizers involved. The
 * constructor divides the zoomed chart coordinates by the chart's zoom and passes the results to
 * each axis's ValueFromChart, so handlers get both the unzoomed and the source values without
 * working them out again. Every field is set once in the constructor; the visualizer list is the
 * only part handlers can still change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Chart.OpenGL
{
    public class ChartMouseEventArgs : EventArgs
    {
        public ChartMouseEventArgs(EventArgs sourceEventArgs, Point locationOnChartControl, Point locationOnScreen,
            OpenGLChart chart, double x, double y,
            double xOnZoomedChart, double yOnZoomedChart,
            ChartMouseButtons chartMouseButtons,
            IEnumerable<Visualizer> visualizers)
        {
            _sourceEventArgs = sourceEventArgs;
            _locationOnChartControl = locationOnChartControl;
            _locationOnScreen = locationOnScreen;

            _chart = chart;
            _x = x;
            _y = y;
            _chartMouseButtons = chartMouseButtons;
            // Copies the given items into this instance's own list; a null sequence makes AddRange
            // throw ArgumentNullException.
            _visualizers.AddRange(visualizers);

            // Without a chart, the four derived coordinates stay 0. For example, xOnZoomedChart
            // 300 with Zoom 1.5 gives XOnChart100 200, and a Zoom of 0 yields infinity or NaN
            // rather than an exception.
            if (!ReferenceEquals(null, chart))
            {
                _xOnChart100 = xOnZoomedChart / chart.Zoom;
                _yOnChart100 = yOnZoomedChart / chart.Zoom;
                _xOnSource = _chart.AxisX.ValueFromChart(_xOnChart100);
                _yOnSource = _chart.AxisY.ValueFromChart(_yOnChart100);
            }
        }


        public EventArgs SourceEventArgs
        {
            get { return _sourceEventArgs; }
        }


        public OpenGLChart Chart
        {
            get { return _chart; }
        }


        public double XOnChart100
        {
            get { return _xOnChart100; }
        }


        public double YOnChart100
        {
            get { return _yOnChart100; }
        }


        public double XOnSource
        {
            get { return _xOnSource; }
        }


        public double YOnSource
        {
            get { return _yOnSource; }
        }

        public double X
        {
            get { return _x; }
        }


        public double Y
        {
            get { return _y; }
        }


        public Point LocationOnChartControl
        {
            get { return _locationOnChartControl; }
        }

        public Point LocationOnScreen
        {
            get { return _locationOnScreen; }
        }


        /// <summary>
        /// Returns the same list each time, so a handler that adds or removes items changes what
        /// later handlers see.
        /// </summary>
        public List<Visualizer> Visualizers
        {
            get { return _visualizers; }
        }


        public ChartMouseButtons ChartMouseButtons
        {
            get { return _chartMouseButtons; }
        }


        private readonly EventArgs _sourceEventArgs;
        private readonly OpenGLChart _chart;
        private readonly double _xOnChart100;
        private readonly double _yOnChart100;
        private readonly double _xOnSource;
        private readonly double _yOnSource;
        private readonly double _x;
        private readonly double _y;
        private readonly Point _locationOnChartControl;
        private readonly Point _locationOnScreen;
        private readonly ChartMouseButtons _chartMouseButtons;
        private readonly List<Visualizer> _visualizers = new List<Visualizer>();
    }
}
