/*
 * Extends an airspace volume with two capacity figures, Norm and MaxNorm. It carries them through
 * binary serialization, property listing, change notification and value equality. Each part calls
 * AirspaceVolume first and then adds the two fields: the copy and serialization constructors,
 * GetObjectData, GetProperties, Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class Sector : AirspaceVolume, IEquatable<Sector>
    {
        /// <summary>
        /// Stored as int but serialized as short, so only values from -32768 to 32767 come back
        /// unchanged.
        /// </summary>
        protected int _norm;
        protected int _maxNorm;

        public Sector() { }
        public Sector(Sector other)
            : base(other)
        {
            _norm = other._norm;
            _maxNorm = other._maxNorm;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys "t" and "u" must match those read in the serialization constructor. They share
            // the info bag with the base class, where a repeated name makes AddValue throw.
            info.AddValue("t", (short)_norm);
            info.AddValue("u", (short)_maxNorm);
        }
        protected Sector(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _norm = info.GetInt16("t");
            _maxNorm = info.GetInt16("u");
        }
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        [Order(11)]
        [Description("Норматив пропускной способности")]
        [SDisplayName("НПС")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int Norm
        {
            get { return _norm; }
            // Raises the change event only when the value differs, so assigning the current value
            // raises nothing.
            set
            {
                if (_norm != value)
                {
                    _norm = value;
                    RaisePropertyChangedEvent("Norm");
                }
            }
        }

        [SDisplayName("Макс. НПС")]
        [ReadOnly(false)]
        [Order(12)]
        [Description("Максимальный норматив пропускной способности")]
        [Browsable(true)]
        public int MaxNorm
        {
            get { return _maxNorm; }
            set
            {
                if (_maxNorm != value)
                {
                    _maxNorm = value;
                    RaisePropertyChangedEvent("MaxNorm");
                }
            }
        }

        /// <summary>
        /// Appends to the list the base class returns, so the two capacity names come after the
        /// base ones.
        /// </summary>
        public override List<string> GetProperties()
        {
            var list = base.GetProperties();
            list.Add("Norm");
            list.Add("MaxNorm");
            return list;
        }

        #region IEquatable<Sector>

        public bool Equals(Sector other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Equal only if the base fields match and then both capacities match.
            return base.Equals(other) && other._norm == _norm && other._maxNorm == _maxNorm;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as Sector);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                // Mixes each capacity into the base hash with multiply-by-397 and xor, so equal
                // sectors hash alike. For example, base 1 and Norm 5 give 397 ^ 5 = 392 before
                // MaxNorm is mixed in.
                result = (result * 397) ^ _norm;
                result = (result * 397) ^ _maxNorm;
                return result;
            }
        }
        public static bool operator ==(Sector left, Sector right)
        {
            // Static object.Equals treats two nulls as equal and one null as unequal, and
            // otherwise calls the virtual Equals(object).
            return Equals(left, right);
        }
        public static bool operator !=(Sector left, Sector right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
