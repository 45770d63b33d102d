/*
 * Holds an airport as a map point: its working-time range, runway list, contact strings and three
 * type enums plus an airspace class, each property setter raising a change event only when the
 * value actually changes. The time range is kept registered with the base class as an inner object
 * whenever it is replaced or after deserialization. Persistence goes through custom serialization
 * under short keys, which the reading constructor must match. Equality and hashing defer to the
 * base point, so none of the airport-specific fields affect them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;


namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
	public class Airport : MapPoint, IEquatable<Airport>
	{
		#region О свойствах

		private TimeRange _workingTimeRange;
        private AirportType _airportType;
        private AirportUsageType _airportUsageType;
        private AirportOwnerType _airportOwnerType;

        #endregion

		public Airport()
		{
            // Unless set otherwise, the airport is treated as open at all times with no closing
            // interval.
            _workingTimeRange = new TimeRange {Kind = TimeRangeKind.Always, IntervalOfClosing = false};
		}

		public Airport(Coordinate c)
			: base(c)
		{
            _workingTimeRange = new TimeRange { Kind = TimeRangeKind.Always, IntervalOfClosing = false };
		}
		/// <summary>
		/// Builds a copy from another airport. The copy gets its own runway list holding the same
		/// entries as the source's list, not the source list object itself.
		/// </summary>
		public Airport(Airport other)
			: base(other)
		{
			// Скопировали пока что только внутренние переменные объекта
			_workingTimeRange = other._workingTimeRange;
			_runways.AddRange(other._runways);
            _airportType = other._airportType;
            _airportUsageType = other._airportUsageType;
            _airportOwnerType = other._airportOwnerType;
		    _frequencies = other._frequencies;
            _callLetter = other._callLetter;
            _class = other._class;
            _aftnAddr = other._aftnAddr;
		}

		#region Сериализация

		/// <summary>
		/// Reads the values written by GetObjectData. The base part is restored first, then the
		/// airport fields are read under the same keys.
		/// </summary>
		protected Airport(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Any time range already held is unregistered before it is replaced, so the base does
			// not keep tracking an object this airport no longer uses.
			if (!ReferenceEquals(null, _workingTimeRange))
				UnregisterInnerObject(_workingTimeRange);
			// A stream without the "wtr" key makes GetValue throw; the exception is swallowed and
			// the field is left as it was. OnDeserializedMethod then supplies the always-open
			// default.
			try
			{
				_workingTimeRange = (TimeRange)info.GetValue("wtr", typeof(TimeRange));
			}
			catch (Exception) { /*только на момент отладки*/ }

			// The keys "a2" through "a6" are read outside any try, so a stream lacking any of them
			// fails the whole read.
			_runways = (List<Runway>)info.GetValue("a2", typeof(List<Runway>));
			_aprtHistId = info.GetDecimal("a3");
			_airportType = (AirportType)info.GetByte("a4");
			_airportOwnerType = (AirportOwnerType)info.GetByte("a5");
			_airportUsageType = (AirportUsageType)info.GetByte("a6");
            // All four reads share one try, so the first missing key skips the rest. For example,
            // if "fr" is absent, the frequencies, call sign and AFTN address keep their
            // empty-string initial values and the class stays Unknown.
            try
            {
                _frequencies = info.GetString("fr");
                _callLetter = info.GetString("cl");
                _class = (AirportSpaceClass)info.GetByte("CG");
                _aftnAddr = info.GetString("af");
            }
            catch
            {
                /*только на момент отладки*/
            }
        }

		/// <summary>
		/// Writes every airport field after the base data. The enums are stored as bytes, which
		/// matches the GetByte reads in the serialization constructor. A key renamed here must also
		/// be renamed there.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("wtr", _workingTimeRange);
			info.AddValue("a2", _runways);
			info.AddValue("a3", _aprtHistId);
			info.AddValue("a4", (byte)_airportType);
			info.AddValue("a5", (byte)_airportOwnerType);
			info.AddValue("a6", (byte)_airportUsageType);
            info.AddValue("fr", _frequencies);
            info.AddValue("cl", _callLetter);
            info.AddValue("CG", (byte)_class);
            info.AddValue("af", _aftnAddr);
		}


		/// <summary>
		/// Runs once deserialization has finished. It guarantees a non-null time range and
		/// registers it as an inner object, which the serialization constructor does not do itself.
		/// </summary>
		[System.Runtime.Serialization.OnDeserialized]
		protected void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
		{
			// в случае старой истории проверяем чтоб был создан обязательный объект класса TimeRange.
			if (ReferenceEquals(null, _workingTimeRange))
				_workingTimeRange = new TimeRange { Kind = TimeRangeKind.Always, IntervalOfClosing = false };
			if (!ReferenceEquals(null, _workingTimeRange))
				RegisterInnerObject(_workingTimeRange);
		}

		#endregion // Сериализация

		#region Свойства

		#region Идентификация
		// Оставил идентификатор в PointBase, т.к. непонятно нужно ли его выводить в отдельное свойство
		protected decimal _aprtHistId;

		[RefreshProperties(RefreshProperties.All)]
		[ReadOnly(true)]
		[Order(22)]
		[Browsable(false)]
		[Description("AprtHist_Id")]
		[SDisplayName("AprtHist_Id")]
		[Category("Идентификация")]
		public decimal AprtHistId 
		{
			get { return _aprtHistId; }
			// Assigning the same value does nothing and raises no event.
			set
			{
				if (_aprtHistId != value)
				{
					_aprtHistId = value;
					RaisePropertyChangedEvent("AprtHistId");
				}
			}
		}
		#endregion

		#region Режим работы
		[Order(21)]
		[RefreshProperties(RefreshProperties.All)]
		[SDisplayName("Режим работы")]
		[Category("Режим работы")]
		[Description("Режим работы")]
		[Browsable(true)]
		[ReadOnly(false)]
		public TimeRange WorkingTimeRange 
		{
			get { return _workingTimeRange; }
			// When the value differs, the old range is unregistered before the new one is stored
			// and registered. This keeps exactly the current range tracked as the inner object.
			// Null is accepted, in which case nothing new is registered.
			set
			{
				if (_workingTimeRange != value)
				{
					if (!ReferenceEquals(null, _workingTimeRange))
						UnregisterInnerObject(_workingTimeRange);
					_workingTimeRange = value;
					if (!ReferenceEquals(null, _workingTimeRange))
						RegisterInnerObject(_workingTimeRange);
					RaisePropertyChangedEvent("WorkingTimeRange");
				}
			}
		}
		#endregion // Режим работы

		#region ВПП
		protected List<Runway> _runways = new List<Runway>();
		[CollectionType(ShowText = "<ВПП...>")]
		[Browsable(true)]
		[TypeConverter(typeof(CollectionTypeConverter))]
		[Description("ВПП")]
		[ReadOnly(false)]
		[Order(20)]
		[CompareIgnore]
		[SDisplayName("ВПП")]
		public List<Runway> Runways
		{
			get { return _runways; }
			// Replaces the list reference outright without raising a change event, so listeners
			// are not told about a swapped list.
			set
			{
				_runways = value;
			}
		}
		#endregion // ВПП

		#region Контактные данные
        #region Airtn

        /// <summary>
        /// Starts as an empty string, so a stream without the "af" key leaves the address empty
        /// rather than null.
        /// </summary>
        protected string _aftnAddr = string.Empty;
        [Order(8)]
        [Description("Возвращает / Устанавливает адреса АФТН")]
        [Browsable(true)]
        [ReadOnly(false)]
        [SDisplayName("АФТН")]
        [Category("Контактные данные")]
        public string AftnAddr
        {
            get
            {
                return _aftnAddr;
            }
            set
            {
                if (_aftnAddr != value)
                {
                    _aftnAddr = value;
                    RaisePropertyChangedEvent("AftnAddr");
                }
            }
        }
        #endregion //Airtn
        #region Frequency
        /// <summary>
        /// Holds the frequencies as a single string. It starts empty, for the same reason as the
        /// AFTN address.
        /// </summary>
        protected string _frequencies = string.Empty;
        [ReadOnly(false)]
        [Description("Возвращает / Устанавливает частоты")]
        [Category("Контактные данные")]
        [Order(23)]
        [SDisplayName("Частоты")]
        [Browsable(true)]
        public string Frequencies
        {
            get { return _frequencies; }
            set
            {
                if (_frequencies != value)
                {
                    _frequencies = value;
                    RaisePropertyChangedEvent("Frequencies");
                }
            }
        }
        #endregion // Frequency

        /// <summary>
        /// Starts empty, for the same reason as the AFTN address. The property exposes it through a
        /// validating string converter.
        /// </summary>
        protected string _callLetter = string.Empty;

        [Description("Возвращает / Устанавливает позывной")]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [Category("Контактные данные")]
        [SDisplayName("Позывной")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(24)]
        public string CallLetter
        {
            get
            {
                return _callLetter;
            }
            set
            {
                if (_callLetter != value)
                {
                    _callLetter = value;
                    RaisePropertyChangedEvent("CallLetter");
                }
            }
        }
		#endregion // Контактные данные

        #region Характеристики
        [Description("Тип аэропорта")]        
        [Order(20)]
		[SDisplayName("Тип аэропорта")]
        [Category("Характеристики")]
        [Browsable(true)]
        [ReadOnly(false)]
        public AirportType AirportType
        {
            get
            {
            return _airportType;
            }
            // Like the other setters, it compares with the stored value first, so repeated
            // assignments raise no event.
            set
            {
                if (_airportType != value)
                {
                    _airportType = value;
                    RaisePropertyChangedEvent("AirportType");
                }
            }
        }
        [Order(20)]
        [SDisplayName("Тип использования аэропорта")]
        [Category("Характеристики")]
        [Description("Тип использования аэропорта")]
        [Browsable(true)]
        [ReadOnly(false)]
        public AirportUsageType AirportUsageType
        {
            get
            {
                return _airportUsageType;
            }
            set
            {
                if (_airportUsageType != value)
                {
                    _airportUsageType = value;
                    RaisePropertyChangedEvent("AirportUsageType");
                }
            }
        }
        [ReadOnly(false)]
        [Order(20)]
        [SDisplayName("Принадлежность аэропорта")]
        [Category("Характеристики")]
        [Description("Принадлежность аэропорта")]
        [Browsable(true)]
        public AirportOwnerType AirportOwnerType
        {
            get
            {
                return _airportOwnerType;
            }
            set
            {
                if (_airportOwnerType != value)
                {
                    _airportOwnerType = value;
                    RaisePropertyChangedEvent("AirportOwnerType");
                }
            }
        }

        /// <summary>
        /// Unknown is the value kept when the "CG" key cannot be read from a stream.
        /// </summary>
        protected AirportSpaceClass _class = AirportSpaceClass.Unknown;
        [Order(20)]
        [Browsable(true)]
        [ReadOnly(false)]
        [SDisplayName("Класс ВП аэродрома")]
        [Category("Характеристики")]
        [Description("Класс ВП аэродрома")]
        public AirportSpaceClass Class
        {
            get
            {
                return _class;
            }
            set
            {
                if(_class != value)
                {
                    _class = value;
                    RaisePropertyChangedEvent("Class");
                }
            }
        }
		#endregion // Характеристики

		#endregion // Свойства

		#region IOwnedDataSerializable Members

		/// <summary>
		/// Does nothing, so a change inside the registered time range produces no reaction at the
		/// airport level.
		/// </summary>
		public override void UpdateOnInnerObjectChanged(object innerObject)
		{
			return;
		}

		#endregion

		#region IComparableClasses

		/// <summary>
		/// Always returns true for airports.
		/// </summary>
		public override bool ListDetermineOrder
		{
			get
			{
				return true;
			}
		}

		#endregion // IComparableClasses

        #region IPropertyStringPersistence Members

        /// <summary>
        /// Дополнение метода базового класса
        /// </summary>
        /// <returns>Возвращает сформированный список доступных к конфигурированию свойств</returns>
        public override List<string> GetProperties()
        {
            // The base list is extended in place. Runways are offered only when the IsOBREREN run
            // setting is false, while the other seven airport properties are always appended, in
            // this order.
            List<string> listProperties = base.GetProperties();
            // Убираем пока свойства используемые в миракле - только в АС НГУВД
            if (!RunSettings.Settings.IsOBREREN)
                listProperties.Add("Runways");
            listProperties.Add("AftnAddr");
            listProperties.Add("Frequencies");
            listProperties.Add("CallLetter");
            listProperties.Add("AirportType");
            listProperties.Add("AirportUsageType");
            listProperties.Add("AirportOwnerType");
            listProperties.Add("Class");
            return listProperties;
        }

        #endregion

        #region IEquatable<Airport> Members
        /// <summary>
        /// Returns false for null and true for the same instance. Otherwise only the base
        /// comparison decides, so two airports that differ only in runways, contacts, types or
        /// class are equal.
        /// </summary>
        public bool Equals(Airport other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other);
        }

        /// <summary>
        /// Any object that is not an Airport becomes null through the cast and so compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as Airport);
        }

        /// <summary>
        /// Builds the hash only from the base hash, multiplied by 397. This keeps it in step with
        /// Equals, which also looks only at base data.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = hashCode * 397;
            // The runways are left out as in Equals, so equal airports get equal hash codes.
            return hashCode;
        }

        /// <summary>
        /// Both operators delegate to Coordinate.Equals with the two operands rather than to the
        /// instance Equals above.
        /// </summary>
        public static bool operator ==(Airport left, Airport right)
        {
            return Coordinate.Equals(left, right);
        }

        public static bool operator !=(Airport left, Airport right)
        {
            return !Coordinate.Equals(left, right);
        }
        #endregion
    }
}
