/*
 * Carries one change notification: the object that changed, the kind of change and, when filled, a
 * property name with its old and new values.
 */
using System;
using System.ComponentModel;

namespace ZENDALOR
{
    [Serializable, TypeConverter(typeof(global::BaseCommonLibrary.ExpandConverter))]
    public class ElementChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Exposed read-only and set only by the constructors, so the parameterless form leaves it
        /// null.
        /// </summary>
        private object _element;
        private ElementChangesType _changesType;
        private string _propertyName;
        private object _oldValue;
        private object _newValue;

        /// <summary>
        /// Leaves ChangesType at Append, the zero value, and every other field null until the
        /// setters assign them.
        /// </summary>
        public ElementChangedEventArgs()
        {
        }
        public ElementChangedEventArgs(object element, ElementChangesType changesType)
        {
            _element = element;
            _changesType = changesType;
        }
        /// <summary>
        /// The only constructor that fills the property fields. The two-argument form leaves
        /// PropertyName, OldValue and NewValue null.
        /// </summary>
        public ElementChangedEventArgs(object element, ElementChangesType changesType, string propertyName, object oldValue, object newValue)
        {
            _element = element;
            _changesType = changesType;
            _propertyName = propertyName;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        public object Element
        {
            get { return _element; }
        }
        public ElementChangesType ChangesType
        {
            get { return _changesType; }
            set { _changesType = value; }
        }
        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }
        public object OldValue
        {
            get { return _oldValue; }
            set { _oldValue = value; }
        }
        public object NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }
    }
}
