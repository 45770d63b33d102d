using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Описывает навигационную точку
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class NavigationPoint : MapPoint, IEquatable<NavigationPoint>
	{
        /// <summary>
        /// Частоты
        /// </summary>
        protected string _frequencies;

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public NavigationPoint()
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="coord">Координаты</param>
		public NavigationPoint(Coordinate coord) : base(coord)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="other">Точка карты</param>
		public NavigationPoint(NavigationPoint other) : base(other)
		{
            // Copies the frequency string; the rest of the point is copied by the base
            // constructor.
            _frequencies = other._frequencies;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="info">Содержит данные, необходимые для сериализации или десериализации объекта</param>
		/// <param name="context">Описывает источник и положение потока, связанного с сериализованным потоком, правами доступа и состоянием процесса сериализации</param>
		protected NavigationPoint(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
            _frequencies = info.GetString("fr");
		}

		/// <summary>
		/// Сохранение данных точки от класса MapPoint
		/// </summary>
		/// <param name="info">Содержит данные, необходимые для сериализации или десериализации объекта</param>
		/// <param name="context">Описывает источник и положение потока, связанного с сериализованным потоком, правами доступа и состоянием процесса сериализации</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
            info.AddValue("fr", _frequencies);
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
		/// Возвращает список свойств для сравнения двух <see cref="AirspaceElement"/>
		/// </summary>
		/// <returns>Возвращает список свойств для сравнения двух <see cref="AirspaceElement"/></returns>
		public override List<string> GetProperties()
		{
            List<string> sl = base.GetProperties();
            sl.Add("Frequencies");
            return sl;
		}

        /// <summary>
        /// Частоты
        /// </summary>
		[Browsable(true),ReadOnly(false)]
        [SDisplayName("Частоты"), Description("Возвращает / Устанавливает частоты")]
        [Category("Контактные данные"), Order(2)]
		public string Frequencies
		{
            get
			{
                return _frequencies;
			}

            set
			{
                if (_frequencies != value)
				{
                    _frequencies = value;
                    RaisePropertyChangedEvent("Frequencies");
				}
			}
		}

		/// <summary>
		/// Истина, если точки равны
		/// </summary>
		/// <param name="other">Точка карты</param>
		/// <returns>Истина, если точки равны</returns>
		public bool Equals(NavigationPoint other)
		{
			if(ReferenceEquals(null, other))
			{
				return false;
			}
			if(ReferenceEquals(this, other))
			{
				return true;
			}

            // Frequencies join equality by ordinal string comparison; null equals only null.
            return base.Equals(other) && Equals(other._frequencies, _frequencies);
		}

		/// <summary>
		/// Истина, если точки равны
		/// </summary>
		/// <param name="obj">Точка карты</param>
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

			return Equals(obj as NavigationPoint);
		}

		/// <summary>
		/// Определяет хэш-код объекта
		/// </summary>
		public override int GetHashCode()
		{
            // Combines the base hash with the frequencies so that points equal under Equals hash
            // the same; null frequencies contribute 0.
            return base.GetHashCode() * 397 ^ (_frequencies != null ? _frequencies.GetHashCode() : 0);
		}

		/// <summary>
		/// Оператор "==", определяющий равны ли две точки
		/// </summary>
		/// <param name="left">Координата (левый операнд)</param>
		/// <param name="right">Координата (правый операнд)</param>
		/// <returns>Истина, если точки равны</returns>
		public static bool operator == (NavigationPoint left, NavigationPoint right)
		{
			// The operators go through Coordinate.Equals rather than this class's Equals, so ==
			// may differ from Equals when only the frequencies differ.
			return Coordinate.Equals(left, right);
		}

		/// <summary>
		/// Оператор "!=", определяющий не равны ли две точки
		/// </summary>
		/// <param name="left">Координата (левый операнд)</param>
		/// <param name="right">Координата (правый операнд)</param>
		/// <returns>Истина, если точки не равны</returns>
		public static bool operator != (NavigationPoint left, NavigationPoint right)
		{
			return ! Coordinate.Equals(left, right);
		}
	}
}
