/*
 * Holds two values of independent types plus an untyped Tag. Its text comes from the first value,
 * the second value or both, depending on ToStringByFirst. CompareTo orders pairs by that text, so
 * how they sort follows the same flag. Custom serialization stores the two values and the flag
 * under short keys and leaves Tag out.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Пара значений
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Pair<T1, T2> : ISerializable, IComparable
    {
        T1 _first;
        T2 _second;
        object _tag;
        protected Pair() { }

        /// <summary>
        /// The optional flag defaults to null, so a pair built here prints both values unless a
        /// flag is passed; this overrides the true from the field initializer.
        /// </summary>
        public Pair(T1 first, T2 second, bool? toStringByFirst = null)
        {
            this._first = first;
            this._second = second;
            this._toStringByFirst = toStringByFirst;
        }

        // ISerializable Members
        protected Pair(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones written in GetObjectData, or deserialization fails to
            // find the values.
            _first = (T1)info.GetValue("a", typeof(T1));
            _second = (T2)info.GetValue("b", typeof(T2));
            _toStringByFirst = (bool?)info.GetValue("c", typeof(bool?));
        }


        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("a", _first);
            info.AddValue("b", _second);
            info.AddValue("c", _toStringByFirst);
        }

        public T1 First
        {
            get { return _first; }
            set { _first = value; }
        }
        public T2 Second
        {
            get { return _second; }
            set { _second = value; }
        }

        /// <summary>
        /// The initial true survives only for pairs built through the protected parameterless
        /// constructor, since both other constructors assign this field.
        /// </summary>
        bool? _toStringByFirst = true;
        public bool? ToStringByFirst
        {
            get
            {
                return _toStringByFirst;
            }
            set
            {
                _toStringByFirst = value;
            }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public override string ToString()
        {

            // null prints both values, false prints only the second and true prints only the
            // first.
            if (!_toStringByFirst.HasValue)
                return string.Format("First: {0}, Second: {1}", _first, _second);
            if (!_toStringByFirst.Value)
            {
                // If the chosen value is null, the text falls back to object.ToString, which gives
                // the type name.
                if (object.ReferenceEquals(null, _second))
                    return base.ToString();
                return _second.ToString();
            }

            if (object.ReferenceEquals(null, _first))
                return base.ToString();

            return _first.ToString();
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (object.ReferenceEquals(null, obj))
                return 1;
            // Orders by display text with culture-sensitive string.Compare, so a pair showing "10"
            // sorts before one showing "9". A null argument sorts before this pair.
            return string.Compare(this.ToString(), obj.ToString());
        }

        #endregion
    }

}
