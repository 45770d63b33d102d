/*
 * Holds one airspace restriction: an identifier, the source text, a cancelled flag, and three
 * change-tracked lists of sources, affected elements and time ranges. Every property setter and
 * every change in one of the lists goes through RaiseChangedEvent. The object is binary-serialized
 * through ISerializable under short keys. After deserialization, ExecuteOnDeserializedMethod lets
 * source telegrams finish their own deserialization, swaps elements for the current map's
 * instances and hooks the list events. Time queries scan all ranges for the earliest begin, the
 * latest end, or an overlap with a period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using BaseCommonLibrary;
using ZENDALOR.Common;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Restriction : ISerializable, INotifyChanged
    {
        #region Constructors

        public Restriction()
        {
            _sources = new EventedList<object>();
            _elements = new EventedList<object>();
            _timeRanges = new EventedList<RestrictionTimeRange>();
            InitializeEvents();
        }

        /// <summary>
        /// Reads the fields under the keys written by GetObjectData. If a read throws, that field
        /// and the ones after it keep their defaults, and any list left null is replaced by an
        /// empty one. No list events are subscribed here.
        /// </summary>
        protected Restriction(SerializationInfo info, StreamingContext context)
        {
            try
            {
                _id = info.GetString("a");
                _sourceText = info.GetString("b");
                _isCancelled = info.GetBoolean("c");
                _sources = (EventedList<object>)info.GetValue("d", typeof(EventedList<object>));
                _elements = (EventedList<object>)info.GetValue("e", typeof(EventedList<object>));
                _timeRanges = (EventedList<RestrictionTimeRange>)info.GetValue("f", typeof(EventedList<RestrictionTimeRange>));
            }
            catch
            {                
            }
            if (object.ReferenceEquals(null, _sources))
            {
                _sources = new EventedList<object>();
            }
            if (object.ReferenceEquals(null, _elements))
            {
                _elements = new EventedList<object>();
            }
            if (object.ReferenceEquals(null, _timeRanges))
            {
                _timeRanges = new EventedList<RestrictionTimeRange>();
            }
        }

        /// <summary>
        /// All three lists share the check key "Restriction", the same key RaiseChangedEvent passes
        /// to Utils.SetCheck. Unsubscribing before subscribing keeps one handler per list even when
        /// this runs more than once, because removing a handler that was never added has no effect.
        /// </summary>
        private void InitializeEvents()
        {
            _sources.KeyForCheckChangesInUtilsServiceDictionary = "Restriction";
            _elements.KeyForCheckChangesInUtilsServiceDictionary = "Restriction";
            _timeRanges.KeyForCheckChangesInUtilsServiceDictionary = "Restriction";
            Unsubscribe();
            Subscribe();
        }

        private void Subscribe()
        {
            _sources.AfterChanged += OnListAfterChanged;
            _elements.AfterChanged += OnListAfterChanged;
            _timeRanges.AfterChanged += OnListAfterChanged;
        }

        private void Unsubscribe()
        {
            _sources.AfterChanged -= OnListAfterChanged;
            _elements.AfterChanged -= OnListAfterChanged;
            _timeRanges.AfterChanged -= OnListAfterChanged;
        }

        /// <summary>
        /// Keys a to f must match those read by the deserialization constructor. That constructor
        /// stops at the first key it cannot read, leaving that field and the ones after it unset.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("a", _id);
            info.AddValue("b", _sourceText);            
            info.AddValue("c", _isCancelled);            
            info.AddValue("d", _sources);
            info.AddValue("e", _elements);
            info.AddValue("f", _timeRanges);
        }

        public void ExecuteOnDeserializedMethod()
        {
            //if changes found in telegram, update corresponding airspace objects
            try
            {
                // Each source telegram runs its own OnDeserializedMethod first, with null
                // arguments. Errors here or during synchronization are logged and do not stop the
                // event hookup below.
                for (int i = 0; i < _sources.Count; i++)
                {
                    if (_sources[i] is Telegram)
                    {
                        (_sources[i] as Telegram).OnDeserializedMethod(null, null);
                    }
                }

                this.SynchronizeWithMap();
            }
            catch (Exception ex)
            {
                BaseCommonLibrary.Utils.Log.Add(ex);
            }       
            
            // Events are hooked last. On an object made by the deserialization constructor, the
            // Clear and AddRange done by SynchronizeWithMap in this call therefore raise no
            // Changed.
            InitializeEvents();
        }

        /// <summary>
        /// Replaces each element by the object Map.Current.GetSynchronizedObject returns for it,
        /// keeping their order. Null elements are dropped silently, and elements with no
        /// counterpart are logged and dropped. Without a current map the list is left untouched.
        /// </summary>
        public void SynchronizeWithMap()
        {
            if (ReferenceEquals(null, Map.Current))
            {
                return;
            }

            List<object> correctElements = new List<object>();
            for (int i = 0; i < _elements.Count; i++)
            {
                object element = _elements[i];
                if (!object.ReferenceEquals(null, element))
                {
                    AirspaceElement theElement = Map.Current.GetSynchronizedObject(element);
                    if (!object.ReferenceEquals(null, theElement))
                    {
                        correctElements.Add(theElement);
                    }
                    else
                    {
                        BaseCommonLibrary.Utils.Log.Add(new Exception(@"Ошибка синхронизации объекта """ + (object.ReferenceEquals(null, element) ? "" : element) + @""""));
                    }
                }
            }
            _elements.Clear();
            _elements.AddRange(correctElements);
        }

        #endregion //Constructors

        #region Events

        /// <summary>
        /// Event subscribers are not serialized, so they must attach again to a deserialized
        /// object.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;

        [field: NonSerialized]
        public event EventHandler AfterChanged;

        /// <summary>
        /// Marks the "Restriction" check key, then raises Changed and AfterChanged in that order.
        /// </summary>
        public void RaiseChangedEvent()
        {
            BaseCommonLibrary.Utils.SetCheck("Restriction");
            if (!object.ReferenceEquals(null, this.Changed))
            {
                this.Changed(this, EventArgs.Empty);
            }
            if (!object.ReferenceEquals(null, this.AfterChanged))
            {
                this.AfterChanged(this, EventArgs.Empty);
            }
        }

        #endregion //Events

        #region Fields

        private string _id = ""; // Идентификатор ограничения
        private readonly EventedList<object> _elements;
        private readonly EventedList<RestrictionTimeRange> _timeRanges;
        private string _sourceText = ""; // Текст телеграммы
        private readonly EventedList<object> _sources;
        private bool _isCancelled;

        #endregion //Fields

        #region Properties

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaiseChangedEvent();
            }
        }

        public EventedList<object> Elements
        {
            get { return _elements; }
        }

        public EventedList<RestrictionTimeRange> TimeRanges
        {
            get { return _timeRanges; }
        }

        public EventedList<object> Sources
        {
            get { return _sources; }
        }

        public string SourceText
        {
            get { return _sourceText; }
            set
            {
                _sourceText = value;
                this.RaiseChangedEvent();
            }
        }

        public bool IsCancelled
        {
            get { return _isCancelled; }
            set
            {
                _isCancelled = value;
                this.RaiseChangedEvent();
            }
        }

        #endregion //Properties

        private void OnListAfterChanged(object sender, ListEventArgs e)
        {
            this.RaiseChangedEvent();
        }

        /// <summary>
        /// An empty list gives an empty string and a single element gives its own ToString; with
        /// more than one element, they are joined by "; ".
        /// </summary>
        public string GetElementsString()
        {
            if (_elements.Count == 0)
            {
                return "";
            }
            else if (_elements.Count == 1)
            {
                return _elements[0].ToString();
            }
            else
            {
                return string.Join("; ", _elements);
            }
        }

        /// <summary>
        /// Returns the earliest Begin, or DateTime.MaxValue when there are no ranges. For example,
        /// ranges 10:00-12:00 and 08:00-09:00 give 08:00 here and 12:00 from GetEndTime.
        /// </summary>
        public DateTime GetBeginTime()
        {
            DateTime ret = DateTime.MaxValue;
            for (int i = 0; i < _timeRanges.Count; i++)
            {
                if (ret > _timeRanges[i].Begin)
                {
                    ret = _timeRanges[i].Begin;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the latest End, or DateTime.MinValue when there are no ranges.
        /// </summary>
        public DateTime GetEndTime()
        {
            DateTime ret = DateTime.MinValue;
            for (int i = 0; i < _timeRanges.Count; i++)
            {
                if (ret < _timeRanges[i].End)
                {
                    ret = _timeRanges[i].End;
                }
            }
            return ret;
        }

        /// <summary>
        /// A single moment is checked as a zero-length period from time to time.
        /// </summary>
        public bool IsIntersect(DateTime time)
        {
            return IsIntersect(time, time);
        }

        /// <summary>
        /// Returns true as soon as any range intersects the period, and false when there are no
        /// ranges.
        /// </summary>
        public bool IsIntersect(DateTime from, DateTime to)
        {
            for (int i = 0; i < TimeRanges.Count; i++)
            {
                if (TimeRanges[i].IsIntersect(from, to))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Falls back to the type's default string when the Id is null or empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(_id))
            {
                return _id;
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Returns a new list holding all time ranges; the element argument is not read, so every
        /// element gets the same ranges. Callers may change the returned list without touching the
        /// restriction.
        /// </summary>
        public List<RestrictionTimeRange> GetTimeRanges(object element)
        {
            return new List<RestrictionTimeRange>(_timeRanges);
        }

        /// <summary>
        /// Returns false if any Daily range has no TimeSpanRanges; an empty list of ranges passes.
        /// The foreach reads each range as a TimeRange.
        /// </summary>
        public bool CheckTimeSpanRanges()
        {
            foreach (TimeRange tr in this._timeRanges)
            {
                if (tr.Kind == TimeRangeKind.Daily)
                {
                    if (tr.TimeSpanRanges.Count == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
