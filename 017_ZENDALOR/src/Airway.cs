/*
 * Models an airway as two lists kept in step: an ordered list of coordinates and a list of
 * segments, where segment i runs from point i to point i+1. Editing the Points list fires
 * OnPointsChanged, which patches the segments in place. Editing the segments fires OnPartsChanged,
 * which rebuilds the points from each segment's Begin plus the last End. While each handler works,
 * the other is detached or suppressed, so edits don't bounce back and forth. Binary serialization
 * stores only segments and rebuilds points afterwards, and XML restore relinks segment ends before
 * the same rebuild. The class also validates, compares and matches airways for merging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using BaseCommonLibrary;
using System.Data;
using Utils = BaseCommonLibrary.Utils;

namespace ZENDALOR {
	[Serializable]
	[XmlInclude(typeof(MapPoint))]
	[TypeConverter(typeof(ExpandConverter))]
	public class Airway : AirspaceElement, IEquatable<Airway>, IMerge<Airway> {
		#region Поля
		protected AirwayType _type;
		protected bool _isCompleted;
		protected LevelType _typeLevel;
		#endregion

		/// <summary>
		/// Every property change and general change notification first calls Utils.SetCheck with
		/// "Map", then raises the base event.
		/// </summary>
		protected override void RaisePropertyChangedEvent(string propertyName) {
			Utils.SetCheck("Map");
			base.RaisePropertyChangedEvent(propertyName);
		}

		protected override void RaiseChangedEvent() {
			Utils.SetCheck("Map");
			base.RaiseChangedEvent();
		}

		#region Конструкторы
		/// <summary>Конструктор по умолчанию</summary>
		public Airway() {
			// These handlers tie the two lists together; without them an edit to Points would
			// leave Parts stale, and the other way round.
			_points.Changed += OnPointsChanged;
			_parts.Changed += OnPartsChanged;
		}

		/// <summary>Конструктор копирования</summary>
		/// <param name="other">Объект копирования</param>
		public Airway(Airway other)
			: base(other) {
			// The handlers are detached while copying so that filling the lists runs neither
			// synchronization handler, then attached again at the end.
			_points.Changed -= OnPointsChanged;
			_parts.Changed -= OnPartsChanged;

			_type = other._type;
			_isCompleted = other._isCompleted;
			_typeLevel = other._typeLevel;
			// The copy holds the same Coordinate instances as the source, while each segment is a
			// new AirwaySegment owned by this airway.
			_points.List.AddRange(other._points);

			for (var i = 0; i < other._parts.Count; i++) {
				var part = new AirwaySegment(other._parts[i]) {Airway = this};
				_parts.List.Add(part);
			}
			_points.Changed += OnPointsChanged;
			_parts.Changed += OnPartsChanged;
		}
		#endregion

		#region Band 3 Сериализация
		/// <summary>Конструктор для десериализации</summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected Airway(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			// Keys and byte casts must match GetObjectData exactly. Points are not stored; only
			// the segment list is read, and points are rebuilt in OnDeserializedMethod.
			_type = (AirwayType)info.GetByte("i");
			_parts = (EventedList<AirwaySegment>)info.GetValue("j", typeof(EventedList<AirwaySegment>));
			_isCompleted = info.GetBoolean("k");
			_typeLevel = (LevelType)info.GetByte("l");
			// The handlers are attached to the deserialized segment list, which replaced the one
			// created by the field initializer.
			_points.Changed += OnPointsChanged;
			_parts.Changed += OnPartsChanged;
		}

		/// <summary>Сериализация</summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			// Enums are written as bytes, so their underlying values must fit in a byte to
			// round-trip.
			info.AddValue("i", (byte)_type);
			info.AddValue("j", _parts);
			info.AddValue("k", _isCompleted);
			info.AddValue("l", (byte)_typeLevel);
		}

		/// <summary>Необходимо для синхронизации Point-ов и Part-ов при десериализации</summary>
		/// <param name="context"> The context.</param>
		[OnDeserialized]
		protected void OnDeserializedMethod(StreamingContext context) {
			// Runs after the object graph is deserialized, when the segments are available, and
			// rebuilds points without raising a change event.
			SyncPointsByParts(false);
		}
		#endregion

		#region Свойства
		/// <summary>Тип трассы</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("Идентификация")]
		[SDisplayName("Тип"), Description("Тип трассы")]
		[Order(0)]
		public AirwayType Type {
			get { return _type; }
			set {
				// Setting the same value raises nothing; only a real change notifies.
				if (_type != value) {
					_type = value;
					RaisePropertyChangedEvent("Type");
				}
			}
		}

		/// <summary>
		/// Has no setter; callers edit this list in place, and each edit drives OnPointsChanged.
		/// </summary>
		protected EventedList<Coordinate> _points = new EventedList<Coordinate>();

		/// <summary>Точки маршрута</summary>
		[XmlIgnore]
		[Browsable(false)]
		[ReadOnly(false)]
		[SDisplayName("Точки"), Description("Возвращает / Устанавливает точки трассы")]
		[Order(1)]
		public EventedList<Coordinate> Points {
			get { return _points; }
		}

		protected EventedList<AirwaySegment> _parts = new EventedList<AirwaySegment>();

		/// <summary>Интервалы маршрута</summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[SDisplayName("Сегменты"), Description("Возвращает / Устанавливает сегменты трассы")]
		[Order(2)]
		public EventedList<AirwaySegment> Parts {
			get { return _parts; }
			// Replacing the list raises a property change but does not rebuild Points.
			set {
				if (_parts != value) {
					_parts = value;
					RaisePropertyChangedEvent("Parts");
				}
			}
		}

		/// <summary>Признак завершения</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("Признаки")]
		[SDisplayName("Признак завершения"), Description("Признак завершения")]
		[Order(3)]
		[TypeConverter(typeof(BooleanTypeConverter))]
		[BooleanType(True = "Нет", False = "Да")]
		public bool IsCompleted {
			get { return _isCompleted; }
			set {
				if (_isCompleted != value) {
					_isCompleted = value;
					RaisePropertyChangedEvent("IsCompleted");
				}
			}
		}

		/// <summary>Получает / Устанавливает тип эшелона</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("Характеристики")]
		[SDisplayName("Тип эшелона"), Description("Возвращает / Устанавливает тип эшелона")]
		[Order(4)]
		public LevelType TypeLevel {
			get { return _typeLevel; }
			set {
				if (_typeLevel != value) {
					_typeLevel = value;
					RaisePropertyChangedEvent("TypeLevel");
				}
			}
		}
		#endregion

		#region Внутренние методы
		/// <summary>
		/// Skips the rebuild while the airway is in update mode.
		/// </summary>
		protected void OnPartsChanged(object sender, ListEventArgs e) {
			if (InUpdateMode)
				return;
			SyncPointsByParts();
		}

		/// <summary>Синхронизация Point-ов по Parts-ам</summary>
		/// <param name="raiseChangedEvent">Признак генерации события</param>
		public void SyncPointsByParts(bool raiseChangedEvent = true) {
			// Example: segments A-B and B-C give points A, B, C. Only each Begin and the last End
			// are read, so this relies on each End equalling the next Begin. An empty segment list
			// leaves no points.
			_points.List.Clear();
			if (_parts.Count > 0) {
				_points.Capacity = _parts.Count + 1;
				for (var i = 0; i < _parts.Count; i++)
					_points.List.Add(_parts[i].Begin);
				_points.List.Add(_parts[_parts.Count - 1].End);
			}
			if (raiseChangedEvent)
				RaiseChangedEvent();
		}

		/// <summary>
		/// Patches the segments to match a single point edit instead of rebuilding them, so
		/// untouched segment objects keep their data. OnPartsChanged is detached and the segment
		/// list is put in update mode, so these segment edits don't rebuild the points.
		/// </summary>
		protected void OnPointsChanged(object sender, ListEventArgs e) {
			_parts.Changed -= OnPartsChanged;
			_parts.BeginUpdate();
			switch (e.Operation) {
				case ListOperation.Add:
					// With no segments yet, all segments are built from consecutive points, and a
					// single point yields none. Otherwise one segment is appended from the last
					// End to the added point; for example, A-B plus C adds B-C.
					if (_parts.Count == 0) {
						if (_points.Count > 1)
							for (var i = 0; i < _points.Count - 1; i++)
								_parts.List.Add(new AirwaySegment(this, _points[i], _points[i + 1]));
					}
					else {
						var lastPart = _parts[_parts.Count - 1];
						_parts.List.Add(new AirwaySegment(this, lastPart.End, e.Target as Coordinate));
					}
					break;
				case ListOperation.AddRange:
					if (_parts.Count == 0) {
						if (_points.Count > 1)
							for (var i = 0; i < _points.Count - 1; i++)
								_parts.List.Add(new AirwaySegment(this, _points[i], _points[i + 1]));
					}
					else {
						// Each new segment starts at the End of the segment appended just before
						// it, so appending C and D to A-B yields B-C, then C-D.
						var pointsToAppend = e.Target as System.Collections.IList;
						for (var i = 0; i < pointsToAppend.Count; i++) {
							var lastPart = _parts[_parts.Count - 1];
							_parts.List.Add(new AirwaySegment(this, lastPart.End, pointsToAppend[i] as Coordinate));
						}
					}
					break;
				case ListOperation.Insert:
					// An insert at the last index acts as an append, linking the previous last
					// point to the new one.
					if (e.Index == _points.Count - 1) {
						if (_points.Count > 1)
							_parts.List.Add(new AirwaySegment(this, _points[_points.Count - 2], _points[_points.Count - 1]));
					}
					else {
						// The new segment starts at the inserted point and copies the levels of
						// the segment it now precedes, or of the one before it when none follows.
						var newPart = new AirwaySegment(this, _points[e.Index], _points[e.Index + 1]);
						_parts.List.Insert(e.Index, newPart);
						// Example: inserting X at index 1 turns points A, B, C into A, X, B, C.
						// X-B goes into the segments at index 1 and A-B is cut to A-X, giving A-X,
						// X-B, B-C. At index 0 there is no earlier segment to cut.
						if (e.Index > 0)
							_parts[e.Index - 1].End = _points[e.Index];
						var neighbour = e.Index + 1 < _parts.Count ? _parts[e.Index + 1] : (e.Index > 0 ? _parts[e.Index - 1] : null);
						if (neighbour != null)
							newPart.Levels.AddRange(neighbour.Levels);
					}
					break;
				case ListOperation.Remove:
					// The point is already gone from the list, so an index equal to the new count
					// means the last point was removed, and the last segment is dropped.
					if (e.Index == _points.Count) {
						if (_parts.Count > 0)
							_parts.List.RemoveAt(_parts.Count - 1);
					}
					else {
						// Example: removing X from A, X, B, C with segments A-X, X-B, B-C
						// stretches A-X to A-B and drops X-B. Removing the first point just drops
						// the first segment.
						if (e.Index > 0)
							_parts[e.Index - 1].End = _points[e.Index];
						_parts.List.RemoveAt(e.Index);
					}
					break;
				case ListOperation.RemoveRange:
					// Removing several points in one operation is rejected with an exception.
					throw new NotImplementedException("Не реализована синхронизация Part-ов при удалении нескольких точек из трассы");
				default:
					// Any other operation rebuilds all segments from scratch, so n points give n-1
					// segments, and data on the old segment objects is not carried over.
					_parts.List.Clear();
					_parts.Capacity = _points.Count;
					for (var i = 0; i < _points.Count - 1; i++)
						_parts.List.Add(new AirwaySegment(this, _points[i], _points[i + 1]));
					break;
			}
			// The batch ends before OnPartsChanged is reattached, so whatever EndUpdate raises is
			// not seen by it.
			_parts.EndUpdate(true);
			_parts.Changed += OnPartsChanged;
		}

		/// <summary>Принадлежит ли точка трассе</summary>
		/// <param name="p">Точка</param>
		/// <returns>True - да / False - нет</returns>
		public bool ContainsCoordinate(Coordinate p) {
			for (var i = 0; i < _points.Count; i++) {
				// Returns at the first point for which Coordinate.Equals holds, and false for an
				// airway with no points.
				if (Coordinate.Equals(p, _points[i]))
					return true;
			}
			return false;
		}

		/// <summary>Поиск точки по ее коду</summary>
		/// <param name="pointCode">Код точки</param>
		/// <returns>Найденная точка или null</returns>
		public Coordinate FindPoint(string pointCode) {
			for (var i = 0; i < _points.Count; i++) {
				// Matches Code or CodeLat with case-sensitive string equality and returns the
				// first hit in route order, or null.
				if (pointCode == _points[i].Code || pointCode == _points[i].CodeLat)
					return _points[i];
			}
			return null;
		}

		/// <summary>Строковое представление объекта</summary>
		/// <returns>Строковое представление объекта</returns>
		public override string ToString() {
			return base.ToString();
		}
		#endregion

		#region Реализация интерфейса IBaseCheckValidate
		/// <summary>Выполняет проверку объекта на корректность</summary>
		/// <param name="raisePropertyChangedEvent">Признак вызова события</param>
		public override ValidateResult ExecuteValidate(bool raisePropertyChangedEvent) {
			var validate = base.ExecuteValidate(raisePropertyChangedEvent);
			if (validate.Ok == false)
				return SetIsValidate(validate, raisePropertyChangedEvent);
			// A pairwise search for segments with the same Begin and End under Coordinate's ==
			// operator. Direction matters, so A-B and B-A are not duplicates, and the first
			// duplicate found ends the check.
			if (_parts.Count > 1) {
				for (var i = 0; i < _parts.Count; i++) {
					var part = _parts[i];
					for (var j = i + 1; j < _parts.Count; j++) {
						var part1 = _parts[j];
						if (part.Begin == part1.Begin && part.End == part1.End)
							return SetIsValidate(new ValidateResult(false, string.Format("Трасса содержит повторяющийся участок \"{0}-{1}\"", part.Begin, part.End)), raisePropertyChangedEvent);
					}
				}
			}
			return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
		}
		#endregion

		#region Реализация интерфейса IBasePropertyClass
		/// <summary>Метод получения свойств класса (в алфавитном порядке)</summary>
		/// <returns>Список свойств</returns>
		public override List<string> GetProperties() {
			// Appends this class's own property names after the base list; Points is not among
			// them.
			List<string> result = base.GetProperties();
			result.Add("Type");
			result.Add("IsCompleted");
			result.Add("TypeLevel");
			result.Add("Parts");
			return result;
		}
		#endregion

		#region Реализация интерфейса IEquatable<Airway>
		public bool Equals(Airway other) {
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			// Points and segments are compared with the lists' own Equals, so the result depends
			// on how EventedList defines equality.
			return base.Equals(other) && Equals(other._type, _type) && Equals(other._points, _points) && Equals(other._parts, _parts) && other._isCompleted.Equals(_isCompleted) && Equals(other._typeLevel, _typeLevel);
		}

		public override bool Equals(object obj) {
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return Equals(obj as Airway);
		}

		public override int GetHashCode() {
			unchecked {
				int result = base.GetHashCode();
				// Combines the same fields as Equals, using multiply-by-397 and XOR, and wraps on
				// overflow inside unchecked.
				result = (result * 397) ^ _type.GetHashCode();
				result = (result * 397) ^ (_points != null ? _points.GetHashCode() : 0);
				result = (result * 397) ^ (_parts != null ? _parts.GetHashCode() : 0);
				result = (result * 397) ^ _isCompleted.GetHashCode();
				result = (result * 397) ^ _typeLevel.GetHashCode();
				return result;
			}
		}

		public static bool operator ==(Airway left, Airway right) {
			return Equals(left, right);
		}

		public static bool operator !=(Airway left, Airway right) {
			return !Equals(left, right);
		}
		#endregion

		#region Реализация интерфейса IMerge<Airway>
		public virtual Airway FindEqual(List<Airway> list) {
			// Matches on Type and a case-insensitive Code, returning the first match or null when
			// there is none.
			return list.Find(aw => aw.Type == Type && string.Compare(aw.Code, Code, true) == 0);
		}

		public virtual CompareResults<Airway> GetCompareResults(Airway another) {
			var thisAirway = this;
			var anotherAirway = another;
			var compareResult = new CompareResults<Airway>(thisAirway, anotherAirway);
			// This value is replaced at the end; the final type depends only on whether any of the
			// listed fields differ, and points and segments are not among them.
			compareResult.Type = thisAirway.Equals(anotherAirway) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
			if (thisAirway.IsCompleted != anotherAirway.IsCompleted)
				compareResult.Differences.Add(new CRDiff("IsCompleted", thisAirway.IsCompleted, anotherAirway.IsCompleted));
			if (thisAirway.Type != anotherAirway.Type)
				compareResult.Differences.Add(new CRDiff("Type", thisAirway.Type, anotherAirway.Type));
			if (thisAirway.TypeLevel != anotherAirway.TypeLevel)
				compareResult.Differences.Add(new CRDiff("TypeLevel", thisAirway.TypeLevel, anotherAirway.TypeLevel));
			if (thisAirway.BeginDate != anotherAirway.BeginDate)
				compareResult.Differences.Add(new CRDiff("BeginDate", thisAirway.BeginDate, anotherAirway.BeginDate));
			if (thisAirway.Code != anotherAirway.Code)
				compareResult.Differences.Add(new CRDiff("Code", thisAirway.Code, anotherAirway.Code));
			if (thisAirway.CodeLat != anotherAirway.CodeLat)
				compareResult.Differences.Add(new CRDiff("CodeLat", thisAirway.CodeLat, anotherAirway.CodeLat));
			if (thisAirway.EndDate != anotherAirway.EndDate)
				compareResult.Differences.Add(new CRDiff("EndDate", thisAirway.EndDate, anotherAirway.EndDate));
			if (thisAirway.Id != anotherAirway.Id)
				compareResult.Differences.Add(new CRDiff("Id", thisAirway.Id, anotherAirway.Id));
			if (thisAirway.Name != anotherAirway.Name)
				compareResult.Differences.Add(new CRDiff("Name", thisAirway.Name, anotherAirway.Name));
			compareResult.Type = compareResult.Differences.Count == 0 ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
			CompareHandler.SetDisplayNamesInDifferences(compareResult, thisAirway);
			return compareResult;
		}
		#endregion

		/// <summary>Является ли трасса МВЛ</summary>
		public bool IsMvl() {
			// True only for the LAL1 and LAL2 types.
			return _type == AirwayType.LAL1 || _type == AirwayType.LAL2;
		}

		#region Сохранение в ХРФ
		/// <summary>Подготовка к Xml сериализации</summary>
		public override void PrepareToXmlSerialization() {
			base.PrepareToXmlSerialization();
			// Forwards the same step to each segment after the base object has done its part.
			for (var i = 0; i < _parts.Count; i++)
				_parts[i].PrepareToXmlSerialization();
		}

		/// <summary>Восстановление после Xml сериализации</summary>
		public override void RestoreAfterXmlSerialization() {
			base.RestoreAfterXmlSerialization();
			for (var i = 0; i < _parts.Count; i++)
				_parts[i].RestoreAfterXmlSerialization();
		}

		/// <summary>Восстановление после Xml десериализации</summary>
		/// <param name="parameter">Параметр</param>
		public override void RestoreAfterXmlDeserialization(object parameter) {
			base.RestoreAfterXmlDeserialization(parameter);
			int i;
			for (i = 0; i < _parts.Count; i++) {
				_parts[i].RestoreAfterXmlDeserialization(parameter);
				// Points each restored segment back at this airway.
				_parts[i].SetAirway(this, false);
			}
			// Relinks the chain by setting each segment's Begin to the previous segment's End; for
			// example, A-B, B'-C becomes A-B, B-C. Points are then rebuilt from the chain without
			// raising an event.
			for (i = 0; i < _parts.Count - 1; i++) {
				_parts[i + 1].Begin = _parts[i].End;
			}
			SyncPointsByParts(false);
		}
		#endregion
	}
}
