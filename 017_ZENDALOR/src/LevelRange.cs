/*
 * Represents a level interval with minimum, maximum, direction and a by-agreement flag. Validation
 * requires the maximum to be at least the minimum and re-runs whenever either bound changes. Every
 * change notification first calls Utils.SetCheck("Map") and then raises the base event. Binary
 * serialization stores the levels as short and the direction as byte. Match tests inclusive
 * membership, and ToString renders "min-max", joining lists with "; ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// интервал по высоте
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class LevelRange : AirspaceElement
    {

        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            // Runs for every property change, before the base raises the event.
            Utils.SetCheck("Map");
            base.RaisePropertyChangedEvent(propertyName);
        }

        protected override void RaiseChangedEvent()
        {
            Utils.SetCheck("Map");
            base.RaiseChangedEvent();
        }

        #region ISerializable Member

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base state goes through BaseBeginEndUpdateClass.SerializeData rather than
            // base.GetObjectData, and the constructor below reads it back the same way.
            BaseBeginEndUpdateClass.SerializeData(this, info);
            // The cast to short only round-trips levels in −32768..32767; for example, 40000 comes
            // back as −25536 in an unchecked context.
            info.AddValue("b", (short)_minLevel);
            info.AddValue("c", (short)_maxLevel);
            // The direction is written as a byte, so only enum values from 0 to 255 survive the
            // round trip.
            info.AddValue("d", (byte)_direction);
            info.AddValue("e", _concurrence);
        }

        protected LevelRange(SerializationInfo info, StreamingContext context)
        {
            BaseBeginEndUpdateClass.DeserializeData(this, info);
            _minLevel = (int)info.GetInt16("b");
            _maxLevel = (int)info.GetInt16("c");
            _direction = (PartDirection)info.GetByte("d");
            _concurrence = info.GetBoolean("e");
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        #endregion ISerializable Member

        #region Constructors

        /// <summary>
        /// Пустой интервал
        /// </summary>
        public LevelRange()
        {
        }

        /// <summary>
        /// Copies only the four level fields; base-class state keeps its defaults.
        /// </summary>
        public LevelRange(LevelRange other)
        {
            _minLevel = other._minLevel;
            _maxLevel = other._maxLevel;
            _direction = other._direction;
            _concurrence = other._concurrence;
        }

        #endregion Constructors

        #region Properties

        int _minLevel = 0;
        /// <summary>
        /// минимальный эшелон
        /// </summary>
        [OrderAttribute(0)]
        [SDisplayName("Мин. эшелон")]
        [Description("Минимальный эшелон")]
        [Category("Эшелон")]
        [TypeConverter(typeof(ValidatePropertyInt32Converter))]
        public int MinLevel
        {
            get
            {
                return _minLevel;
            }
            set
            {
                if (_minLevel != value)
                {
                    _minLevel = value;
                    // Validation runs without raising its own event, so an inverted range is still
                    // stored but flagged. For example, raising MinLevel to 100 while MaxLevel is
                    // 50 fails with the message ending "(100)".
                    ExecuteValidate(false);
                    RaisePropertyChangedEvent("MinLevel");
                }
            }
        }

        int _maxLevel = 0;
        /// <summary>
        /// максимальный эшелон
        /// </summary>
        [OrderAttribute(1)]
        [SDisplayName("Макс. эшелон")]
        [Description("Максимальный эшелон")]
        [Category("Эшелон")]
        [TypeConverter(typeof(ValidatePropertyInt32Converter))]
        public int MaxLevel
        {
            get
            {
                return _maxLevel;
            }
            set
            {
                if (_maxLevel != value)
                {
                    _maxLevel = value;
                    // The same check runs from the other bound, so whichever bound is set last
                    // decides the result.
                    ExecuteValidate(false);
                    RaisePropertyChangedEvent("MaxLevel");
                }
            }
        }

        PartDirection _direction;
        /// <summary>
        /// направленность
        /// </summary>
        [OrderAttribute(2)]
        [SDisplayName("Направленность")]
        [Description("Направленность")]
        [Category("Эшелон")]
        public PartDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                    RaisePropertyChangedEvent("Direction");
                }
            }
        }

        bool _concurrence = false;
        /// <summary>
        /// По согласованию
        /// </summary>
        [OrderAttribute(3)]
        [SDisplayName("По согласованию")]
        [Description("")]
        [Category("Эшелон")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [BooleanType(True = "Да", False = "Нет")]
        public bool Concurrence
        {
            get
            {
                return _concurrence;
            }
            set
            {
                if (_concurrence != value)
                {
                    _concurrence = value;
                    RaisePropertyChangedEvent("Concurrence");
                }
            }
        }

        #endregion Properties

        #region Validate

        /// <summary>
        /// проверка свойства
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public override ValidateResult ValidateProperty(string propertyName, object newValue)
        {
            var res = base.ValidateProperty(propertyName, newValue);
            if (!res.Ok) return res;
            return res;
        }

        public override ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            var vr = base.ExecuteValidate(raisePropertyChangedEvent);
            // If the base check fails, its result is recorded and the level check is skipped.
            if (!vr.Ok) return SetIsValidate(vr, raisePropertyChangedEvent);
            // проверки
            // max не меньше min
            if (_maxLevel < _minLevel) return SetIsValidate(new ValidateResult(false, String.Format("Максимальный эшелон не может быть меньше минимального ({0})", _minLevel)), raisePropertyChangedEvent);
            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
        }


        #endregion Validate

        /// <summary>
        /// определить, входит ли высота в этот диапазон
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool Match(double p)
        {
            // Both ends are inclusive: for 100-200, 200.0 matches and 200.5 does not. If max <
            // min, no value matches.
            return _minLevel <= p && p <= _maxLevel;
        }

        public override string ToString()
        {
            // For example "100-200"; a negative minimum gives "-50-100".
            return String.Format("{0}-{1}", _minLevel, _maxLevel);
        }

        static public string ToString(List<LevelRange> levels)
        {
            // A null or empty list gives an empty string and one element gives its own text;
            // otherwise the items are joined with "; ", as in "100-200; 300-400".
            if (ReferenceEquals(null, levels) || levels.Count == 0) return "";
            if (levels.Count == 1) return levels[0].ToString();
            return string.Join("; ", levels.ConvertAll<string>(l => l.ToString()));
        }

        #region GetProperties

        public override List<string> GetProperties()
        {
            // Returns this type's property names, including the base-level Id, LocalChange and
            // LastUpdate.
            return new List<string>() {  "Id","LocalChange","LastUpdate"
								,"MinLevel"
								,"MaxLevel"
								,"Direction"
								,"Concurrence"
			};
        }

        #endregion GetProperties

    }
}
