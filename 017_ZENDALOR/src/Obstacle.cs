using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Препятствие
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class Obstacle : MapPoint, IEquatable<Obstacle>
	{
		/// <summary>
		/// Высота
		/// </summary>
        protected double _height;

        /// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public Obstacle()
        {
            // Both coordinate-taking and default constructors set the facility type; the copy
            // constructor relies on the base copy for it.
            _type = FacilityType.Obstacle;
        }

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="c">Координаты</param>
		public Obstacle(Coordinate c) : base(c)
		{
            _type = FacilityType.Obstacle;
        }

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="other">Препятствие</param>
		public Obstacle(Obstacle other) : base(other)
		{
			_height = other._height;
		}

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="info">Содержит данные, необходимые для сериализации или десериализации объекта</param>
        /// <param name="context">Описывает источник и положение потока, связанного с сериализованным потоком, правами доступа и состоянием процесса сериализации</param>
        protected Obstacle(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
            // A stream written by an older format may lack "a3"; the exception is swallowed so the
            // obstacle still loads with height 0.
            try
            {
                _height = info.GetInt16("a3");
            }
            catch {}
		}

		/// <summary>
		/// Сохранение данных препятствия от класса MapPoint
		/// </summary>
		/// <param name="info">Содержит данные, необходимые для сериализации или десериализации объекта</param>
		/// <param name="context">Описывает источник и положение потока, связанного с сериализованным потоком, правами доступа и состоянием процесса сериализации</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Height is stored as Int16, so the fractional part is truncated on save and values
			// beyond ±32767 overflow; a reloaded obstacle can differ from the saved one.
			info.AddValue("a3", (Int16)_height);
		}

		/// <summary>
		/// Присоединяет объекту событие <see cref="E:System.Runtime.Serialization.IDeserializationCallback.OnDeserialization"/>
		/// </summary>
		/// <param name="context">Описывает источник и назначение данного сериализованного потока, указанных вызывающей стороной</param>
		[OnDeserialized]
		protected void OnDeserializedMethod(StreamingContext context)
		{
		}

		/// <summary>
		/// Высота
		/// </summary>
        [Browsable(true), ReadOnly(false)]
        [SDisplayName("Высота препятствия, м"), Description("Относительная высота препятствия")]
        [Category("Высоты"), Order(20)]
		public double Height
		{
			get
			{
				return _height;
			}

			set
			{
				// Setting the height raises no change event, unlike other editable properties.
				_height = value;
			}
		}

        ///<summary> Порядок построения списка  </summary>
        public override bool ListDetermineOrder
        {
            get
            {
                // Always true for obstacles.
                return true;
            }
        }

		/// <summary>
		/// Возвращает список свойств для сравнения двух <see cref="AirspaceElement"/>
		/// </summary>
		/// <returns>Возвращает список свойств для сравнения двух <see cref="AirspaceElement"/></returns>
		public override List<string> GetProperties()
		{
			// Height is placed before the base properties so it comes first in comparisons.
			List<string> sl = new List<string>();
			sl.Add("Height");
			sl.AddRange(base.GetProperties());
            return sl;
		}
		
		/// <summary>
		/// Возвращает высоту в виде строки
		/// </summary>
        /// <returns>Возвращает высоту в виде строки</returns>
		public string GetHeightString()
		{
            // Format "000" pads to three digits and rounds the fraction: 45 gives "045", 12.6
            // gives "013".
            return _height.ToString("000") + "м.";
		}

		/// <summary>
		/// Истина, если точки равны
		/// </summary>
		/// <param name="other">Препятствие</param>
		/// <returns>Истина, если точки равны</returns>
		public bool Equals(Obstacle other)
		{
			if(ReferenceEquals(null, other))
			{
				return false;
			}
			if(ReferenceEquals(this, other))
			{
				return true;
			}

			// Heights compare exactly as doubles, so an obstacle reloaded after Int16 truncation
			// may not equal the one saved.
			return base.Equals(other) && other._height.Equals(_height);
		}

		/// <summary>
		/// Истина, если точки равны
		/// </summary>
		/// <param name="obj">Препятствие</param>
		/// <returns>Истина, если точки равны</returns>
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(null, obj))
			{
				return false;
			}
			if(ReferenceEquals(this, obj))
			{
				return true;
			}

			return Equals(obj as Obstacle);
		}

		/// <summary>
		/// Определяет хэш-код объекта
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() * 397 ^ _height.GetHashCode();
		}

		/// <summary>
		/// Оператор "==", определяющий равны ли две точки
		/// </summary>
		/// <param name="left">Препятствие (левый операнд)</param>
		/// <param name="right">Препятствие (правый операнд)</param>
		/// <returns>Истина, если точки равны</returns>
		public static bool operator == (Obstacle left, Obstacle right)
        {
			// The operators compare through Coordinate.Equals, not this class's Equals, so two
			// obstacles differing only in height may still be ==.
			return Coordinate.Equals(left, right);
		}

		/// <summary>
		/// Оператор "!=", определяющий не равны ли две точки
		/// </summary>
		/// <param name="left">Препятствие (левый операнд)</param>
		/// <param name="right">Препятствие  (правый операнд)</param>
		/// <returns>Истина, если точки не равны</returns>
		public static bool operator != (Obstacle left, Obstacle right)
		{
			return ! Coordinate.Equals(left, right);
		}
	}
}
