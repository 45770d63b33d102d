/*
 * Holds the visibility settings shared by chart styles: a drawing order and a zoom range, each
 * with change notification. Setters raise PropertyChanged only when the new value differs, so
 * assigning the same value again produces no event. GetProperties supplies the property names to
 * expose, dropping the zoom pair when ShowMinMaxZoomProperties is false, and derived styles can
 * override it and GetRequiredFonts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    [Serializable]
    [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class BaseStyle : INotifyPropertyChanged, ISelectProperties
    {
        /// <summary>
        /// The event's backing field is excluded from serialization, so subscribers are not
        /// serialized with the style and a deserialized instance starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChangedEvent(string propertyName)
        {
            // With no subscribers the delegate is null, so raising without this check would throw.
            if (!ReferenceEquals(null, PropertyChanged))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Defaults to zIndex 0 and a zoom range of 0 to double.MaxValue through the full
        /// constructor.
        /// </summary>
        public BaseStyle() : this(0)
        {
        }

        private int _zIndex;
        private double _minZoom;
        private double _maxZoom = double.MaxValue;
        /// <summary>
        /// Starts true, so the zoom properties are listed unless a caller switches them off.
        /// </summary>
        private bool _showMinMaxZoomProperties = true;

        public BaseStyle(int zIndex, double minZoom = 0, double maxZoom = double.MaxValue)
        {
            _zIndex = zIndex;
            _minZoom = minZoom;
            _maxZoom = maxZoom;
        }

        [Description("")]
        [Category("Видимость")]
        [SDisplayName("ZIndex")]
        public int ZIndex
        {
            get { return _zIndex; }
            set
            {
                if (_zIndex != value)
                {
                    _zIndex = value;
                    RaisePropertyChangedEvent("ZIndex");
                }
            }
        }

        [Description("Минимальное значение Zoom, при котором объект виден на карте.")]
        [SDisplayName("Мин. Zoom")]
        [Category("Видимость")]
        public double MinZoom
        {
            get { return _minZoom; }
            set
            {
                if (_minZoom != value)
                {
                    _minZoom = value;
                    RaisePropertyChangedEvent("MinZoom");
                }
            }
        }

        [Description("Минимальное значение Zoom, при котором объект виден на карте.")]
        [SDisplayName("Макс. Zoom")]
        [Category("Видимость")]
        public double MaxZoom
        {
            get { return _maxZoom; }
            set
            {
                if (_maxZoom != value)
                {
                    _maxZoom = value;
                    RaisePropertyChangedEvent("MaxZoom");
                }
            }
        }

        [Browsable(false)]
        public bool ShowMinMaxZoomProperties
        {
            get { return _showMinMaxZoomProperties; }
            // Raises no change event; the flag only affects what GetProperties returns.
            set { _showMinMaxZoomProperties = value; }
        }

        public override string ToString()
        {
            return "";
        }

        public BaseStyle Clone()
        {
            return new BaseStyle(ZIndex, MinZoom, MaxZoom);
        }

        public bool ListDetermineOrder
        {
            get { return true; }
        }

        /// <summary>
        /// With the flag false the result is just ZIndex; with it true it is ZIndex, MinZoom,
        /// MaxZoom in that order.
        /// </summary>
        public virtual List<String> GetProperties()
        {
            var res = new List<String>();

            res.Add("ZIndex");

            if (_showMinMaxZoomProperties)
            {
                res.Add("MinZoom");
                res.Add("MaxZoom");
            }

            return res;
        }

        /// <summary>
        /// Returns a new empty list on each call, so a caller can add to it without touching shared
        /// state.
        /// </summary>
        public virtual List<Font> GetRequiredFonts()
        {
            return new List<Font>();
        }
    }
}
