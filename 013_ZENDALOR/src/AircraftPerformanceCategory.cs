/*
 * Holds one aircraft climb/descent performance category: scalar speed and cruise figures plus two
 * ordered lists of altitude layers, one for climbing and one for descending. GetAscendSpeed and
 * GetDescendSpeed pick a layer's vertical speed by searching those lists front to back, so the
 * order in which layers are stored decides the answer. Each instance also carries an object id
 * taken from a counter and lock shared through BaseBeginEndUpdateClass, assigned by SetObjectId
 * and during deserialization. The copy constructor and GetObjectData carry every field except the
 * object id, and equality also leaves out ID.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZENDALOR
{
	/// <summary>
	/// Характеристики набора/снижения ВС на эшелоне
	/// </summary>
	/// <noindex>
	/// Текст содержания раздела
	///     <b>Характеристики набора/снижения ВС на эшелоне</b>
	/// </noindex>
	///
	[Serializable]
	public struct AircraftCharacteristicsLayer
	{
		/// <summary>
		/// Возвращает или задаёт уровень начала слоя (для взлёта и захода)
		/// </summary>
		public short LevelStart;
		/// <summary>
		/// Возвращает или задаёт уровень окончания слоя (для маршрута и круга)
		/// </summary>
		public short LevelEnd;
		/// <summary>
		/// Градиент набора высоты (м/км)
		/// </summary>
		public short Gradient;
		/// <summary>
		/// Возвращает или задаёт скорость по прибору
		/// </summary>
		public short IAS;
		/// <summary>
		/// Возвращает или задаёт скорость набора или снижения (м/мин)
		/// </summary>
		public short Vy;

		/// <summary>
		/// Copies the five fields one by one; since the struct holds only short values this equals
		/// a plain assignment, and changing the result never touches the source.
		/// </summary>
		public AircraftCharacteristicsLayer Clone()
		{
			AircraftCharacteristicsLayer result = new AircraftCharacteristicsLayer();
			result.LevelStart = this.LevelStart;
			result.LevelEnd = this.LevelEnd;
			result.Gradient = this.Gradient;
			result.IAS = this.IAS;
			result.Vy = this.Vy;
			return result;
		}

		/// <summary>
		/// Shows the level range as "start-end", e.g. LevelStart 10 and LevelEnd 50 give "10-50"; a
		/// layer with both levels at zero shows the fixed caption instead of "0-0".
		/// </summary>
		public override string ToString()
		{
			if (LevelStart == 0 && LevelEnd == 0)
			{
				return "Характ. слоя";
			}
			return string.Format("{0}-{1}", LevelStart, LevelEnd);
		}
	}

	/// <summary>
	/// Категория набора/снижения воздушного судна
	/// </summary>
	/// <noindex>
	/// Текст содержания раздела
	///     <b>Категория набора/снижения воздушного судна</b>
	/// </noindex>
	///
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class AircraftPerformanceCategory : IEquatable<AircraftPerformanceCategory>, ICloneable, UniqueObject
	{
		/// <summary>
		/// Object id from the shared counter; 0 until SetObjectId assigns one, and the copy
		/// constructor leaves it at 0.
		/// </summary>
		private long _objectId;
		/// <summary>
		/// Category identifier; copied and serialized, but ignored by Equals and GetHashCode.
		/// </summary>
		private uint _id;
		private string _baseType;
		private short _vk;
		private int _hk;
		private short _maxIAS;
		private short _minIAS;
		private short _Vo;
		private short _vp;
		/// <summary>
		/// The setter goes through SetObjectId, so assigning -1 allocates the next counter value
		/// instead of storing -1, and any other value also pushes the shared counter past it.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(true)]
		public long ObjectId
		{
			set
			{
				SetObjectId(value);
			}
			get
			{
				return _objectId;
			}
		}
		/// <summary>
		/// With returnIfAlreadyHasValue set, a nonzero id is returned unchanged and the counter is
		/// not touched; that check runs before the lock is taken.
		/// </summary>
		public virtual long SetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
		{
			if (returnIfAlreadyHasValue == true)
			{
				if (_objectId != 0)
				{
					return _objectId;
				}
			}
			// The counter is shared by every object that uses BaseBeginEndUpdateClass, so reading
			// and advancing it under the one lock keeps two threads from receiving the same id.
			lock (BaseBeginEndUpdateClass._lockCurrentNewObjectIdObject)
			{
				// -1, the default, takes the next counter value: with the counter at 5 the object
				// gets 5 and the counter becomes 6.
				if (value == -1)
				{
					_objectId = BaseBeginEndUpdateClass._currentNewObjectId;
					BaseBeginEndUpdateClass._currentNewObjectId++;
				}
				else
				{
					_objectId = value;
					// An explicit id moves the counter past it so later automatic ids cannot
					// repeat it: counter 5 and value 9 give counter 10, while value 3 leaves the
					// counter at 5.
					if (value >= BaseBeginEndUpdateClass._currentNewObjectId)
					{
						BaseBeginEndUpdateClass._currentNewObjectId = value + 1;
					}
				}
			}
			return _objectId;
		}
		public virtual void PrepareToXmlSerialization()
		{
		}
		public virtual void RestoreAfterXmlSerialization()
		{
		}
		public virtual void RestoreAfterXmlDeserialization(object parameter)
		{
		}
		/// <summary>
		/// Climb layers, searched in list order by GetAscendSpeed, which falls back to the last
		/// entry; Equals and GetHashCode use this list object's identity, not its contents.
		/// </summary>
		private List<AircraftCharacteristicsLayer> _ascend = new List<AircraftCharacteristicsLayer>();
		/// <summary>
		/// Descent layers, searched in list order by GetDescendSpeed, which falls back to the first
		/// entry.
		/// </summary>
		private List<AircraftCharacteristicsLayer> _descent = new List<AircraftCharacteristicsLayer>();

		#region Constructors and destructor
		public AircraftPerformanceCategory() { }

		/// <summary>
		/// Scalars are copied and each layer list is rebuilt from cloned elements, so editing the
		/// copy's lists leaves the source's lists alone; _objectId is not copied and stays 0.
		/// </summary>
		public AircraftPerformanceCategory(AircraftPerformanceCategory other)
			: this()
		{
			//base
			_id = other._id;
			_baseType = other._baseType;
			_vk = other._vk;
			_hk = other._hk;
			_maxIAS = other._maxIAS;
			_minIAS = other._minIAS;
			_Vo = other._Vo;
			_vp = other._vp;

			int i;
			for (i = 0; i < other._ascend.Count; i++) _ascend.Add(other._ascend[i].Clone());
			for (i = 0; i < other._descent.Count; i++) _descent.Add(other._descent[i].Clone());
		}
		#endregion

		#region Serialization Members

		/// <summary>
		/// Reads the fields under the same key names GetObjectData writes; renaming a key on only
		/// one side makes this lookup throw.
		/// </summary>
		protected AircraftPerformanceCategory(SerializationInfo info, StreamingContext context)
		{
			_id = (uint)info.GetValue("_id", typeof(uint));
			_baseType = (string)info.GetValue("_baseType", typeof(string));
			_vk = (short)info.GetValue("_vk", typeof(short));
			_hk = (int)info.GetValue("_hk", typeof(int));
			_maxIAS = (short)info.GetValue("_maxIAS", typeof(short));
			_minIAS = (short)info.GetValue("_minIAS", typeof(short));
			_Vo = (short)info.GetValue("_Vo", typeof(short));
			_vp = (short)info.GetValue("_vp", typeof(short));
			_ascend = (List<AircraftCharacteristicsLayer>)info.GetValue("_ascend", typeof(List<AircraftCharacteristicsLayer>));
			_descent = (List<AircraftCharacteristicsLayer>)info.GetValue("_descent", typeof(List<AircraftCharacteristicsLayer>));
			// A nonzero stored objectId is kept and advances the shared counter past it; a stored
			// 0, or a missing or unreadable entry that makes GetInt64 throw, gets a fresh id from
			// the counter instead.
			try
			{
				long valueId = info.GetInt64("objectId");
				if (valueId != 0)
				{
					SetObjectId(valueId);
				}
				else
				{
					SetObjectId();
				}
			}
			catch
			{
				SetObjectId();
			}
		}

		/// <summary>
		/// Writes every field except the object id under the keys the serialization constructor
		/// reads; each layer list is stored as a whole list object.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
			Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_id", _id);
			info.AddValue("_baseType", _baseType);
			info.AddValue("_vk", _vk);
			info.AddValue("_hk", _hk);
			info.AddValue("_maxIAS", _maxIAS);
			info.AddValue("_minIAS", _minIAS);
			info.AddValue("_Vo", _Vo);
			info.AddValue("_vp", _vp);
			info.AddValue("_ascend", _ascend);
			info.AddValue("_descent", _descent);
		}

		[System.Runtime.Serialization.OnDeserialized]
		protected void OnDeserializedMethod(StreamingContext context)
		{
		}

		#endregion

		/// <summary>
		/// ReadOnly(true) only locks the value in property editors; code can still change it
		/// through the setter.
		/// </summary>
		[SDisplayName("ID")]
		[Order(100)]
		[Category("Идентификация")]
		[Description("Возвращает идентификатор")]
		[Browsable(true)]
		[ReadOnly(true)]
		public uint ID
		{
			get
			{
				return _id;
			}
			set
			{
				if (_id != value)
				{
					_id = value;
				}
			}
		}
		[SDisplayName("Исх. тип")]
		[Order(1)]
		[Category("Характеристики")]
		[Description("Исходный тип")]
		[Browsable(true)]
		[ReadOnly(false)]
		public string BaseType
		{
			get
			{
				return _baseType;
			}
			set
			{
				if (_baseType != value)
				{
					_baseType = value;
				}
			}
		}
		[SDisplayName("Vk, км/ч")]
		[Order(2)]
		[Category("Характеристики")]
		[Description("Крейсерская скорость")]
		[Browsable(true)]
		[ReadOnly(false)]
		public short Vk
		{
			get
			{
				return _vk;
			}
			set
			{
				if (_vk != value)
				{
					_vk = value;
				}
			}
		}
		[SDisplayName("Hk, м")]
		[Order(3)]
		[Category("Характеристики")]
		[Description("Крейсерский эшелон")]
		[Browsable(true)]
		[ReadOnly(false)]
		public int Hk
		{
			get
			{
				return _hk;
			}
			set
			{
				if (_hk != value)
				{
					_hk = value;
				}
			}
		}
		[SDisplayName("Max IAS")]
		[Order(4)]
		[Category("Характеристики")]
		[Description("Максимальная приборная скорость")]
		[Browsable(true)]
		[ReadOnly(false)]
		public short MaxIAS
		{
			get
			{
				return _maxIAS;
			}
			set
			{
				if (_maxIAS != value)
				{
					_maxIAS = value;
				}
			}
		}
		[SDisplayName("Min IAS")]
		[Order(5)]
		[Category("Характеристики")]
		[Description("Минимальная приборная скорость")]
		[Browsable(true)]
		[ReadOnly(false)]
		public short MinIAS
		{
			get
			{
				return _minIAS;
			}
			set
			{
				if (_minIAS != value)
				{
					_minIAS = value;
				}
			}
		}
		[SDisplayName("Vo, км/ч")]
		[Order(6)]
		[Category("Характеристики")]
		[Description("Скорость отрыва")]
		[Browsable(true)]
		[ReadOnly(false)]
		public short Vo
		{
			get
			{
				return _Vo;
			}
			set
			{
				if (_Vo != value)
				{
					_Vo = value;
				}
			}
		}
		[SDisplayName("Vp, км/ч")]
		[Order(7)]
		[Category("Характеристики")]
		[Description("Скорость посадки")]
		[Browsable(true)]
		[ReadOnly(false)]
		public short Vp
		{
			get
			{
				return _vp;
			}
			set
			{
				if (_vp != value)
				{
					_vp = value;
				}
			}
		}

		/// <summary>
		/// The setter stores the given list object itself, so the caller's list becomes shared with
		/// this instance; a null list makes GetAscendSpeed throw.
		/// </summary>
		[SDisplayName("Взлет")]
		[Order(8)]
		[Category("Набор/снижение высоты")]
		[Description("Параметры набора высоты")]
		[TypeConverter(typeof(CollectionTypeConverter))]
		[CollectionType(ShowText = "<Взлет...>")]
		[Browsable(true)]
		[ReadOnly(false)]
		public List<AircraftCharacteristicsLayer> Ascend
		{
			get
			{
				return _ascend;
			}
			set
			{
				if (_ascend != value)
				{
					_ascend = value;
				}
			}
		}
		[SDisplayName("Посадка")]
		[Order(9)]
		[Category("Набор/снижение высоты")]
		[Description("Параметры снижения")]
		[TypeConverter(typeof(CollectionTypeConverter))]
		[CollectionType(ShowText = "<Посадка...>")]
		[Browsable(true)]
		[ReadOnly(false)]
		public List<AircraftCharacteristicsLayer> Descent
		{
			get
			{
				return _descent;
			}
			set
			{
				if (_descent != value)
				{
					_descent = value;
				}
			}
		}
		/// <summary>
		/// Gives the ID followed by the base type in brackets, e.g. "12 (ABC)"; a null base type
		/// yields "12 ()".
		/// </summary>
		public override string ToString()
		{
			return _id.ToString() + " (" + _baseType + ")";
		}
		#region ICloneable Members
		public object Clone()
		{
			return new AircraftPerformanceCategory(this);
		}
		#endregion
		/// <summary>
		/// Returns Vy of the first climb layer whose LevelEnd is above pointAltitude. With layers
		/// [LevelEnd 30, Vy 600] and [LevelEnd 80, Vy 400], altitude 10 gives 600, 50 gives 400,
		/// and 100, matching none, falls back to the last layer's 400.
		/// </summary>
		public short GetAscendSpeed(short pointAltitude)
		{
			AircraftCharacteristicsLayer ch = _ascend.Find(delegate (AircraftCharacteristicsLayer l)
			{
				return (l.LevelEnd > pointAltitude);
			}
			);
			// List.Find returns an all-zero layer when nothing matches, so Vy 0 covers both no
			// match and a matching layer whose Vy is 0; on an empty list the fallback index is -1
			// and the indexer throws ArgumentOutOfRangeException.
			if (ch.Vy == 0)
			{
				ch = _ascend[_ascend.Count - 1];
			}
			return ch.Vy;
		}
		/// <summary>
		/// Same search over the descent layers, but on LevelStart and with the first layer as
		/// fallback: with [LevelStart 10, Vy 300] and [LevelStart 60, Vy 500], altitude 5 gives
		/// 300, 40 gives 500, and 70 falls back to 300.
		/// </summary>
		public short GetDescendSpeed(short pointAltitude)
		{
			AircraftCharacteristicsLayer ch = _descent.Find(delegate (AircraftCharacteristicsLayer l)
			{
				return (l.LevelStart > pointAltitude);
			}
			);
			// On an empty list the fallback index 0 throws ArgumentOutOfRangeException.
			if (ch.Vy == 0)
			{
				ch = _descent[0];
			}
			return ch.Vy;
		}
		#region IEquatable<AircraftPerformanceCategory> Members
		/// <summary>
		/// Compares base type, cruise figures, speed limits, Vo and Vp by value; the two lists go
		/// through object.Equals, which for List&lt;T&gt; is a reference check, so a Clone, holding
		/// new lists, never equals its source.
		/// </summary>
		public bool Equals(AircraftPerformanceCategory other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			return Equals(other._baseType, _baseType) && other._hk == _hk && other._vk == _vk &&
				other._maxIAS == _maxIAS && other._minIAS == _minIAS && other._Vo == _Vo && other._vp == _vp &&
				Equals(other._ascend, _ascend) && Equals(other._descent, _descent);
		}
		#endregion
		/// <summary>
		/// The exact type test means a derived-class instance never equals a base-class instance
		/// here, whatever its fields.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != typeof(AircraftPerformanceCategory))
			{
				return false;
			}
			return Equals((AircraftPerformanceCategory)obj);
		}
		/// <summary>
		/// Mixes the fields Equals compares with multiply-by-397 and XOR in unchecked arithmetic so
		/// overflow wraps; the lists add their reference-based hash, matching Equals, and the value
		/// changes whenever any of these fields changes.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = (_baseType != null ? _baseType.GetHashCode() : 0);
				result = (result * 397) ^ _hk;
				result = (result * 397) ^ _vk.GetHashCode();
				result = (result * 397) ^ _maxIAS.GetHashCode();
				result = (result * 397) ^ _minIAS.GetHashCode();
				result = (result * 397) ^ _Vo.GetHashCode();
				result = (result * 397) ^ _vp.GetHashCode();
				result = (result * 397) ^ (_ascend != null ? _ascend.GetHashCode() : 0);
				result = (result * 397) ^ (_descent != null ? _descent.GetHashCode() : 0);
				return result;
			}
		}
		/// <summary>
		/// The static object.Equals makes two nulls equal and one null unequal; otherwise it ends
		/// in Equals(object) with its exact type check.
		/// </summary>
		public static bool operator ==(AircraftPerformanceCategory left, AircraftPerformanceCategory right)
		{
			return Equals(left, right);
		}
		public static bool operator !=(AircraftPerformanceCategory left, AircraftPerformanceCategory right)
		{
			return !Equals(left, right);
		}
	}
}
