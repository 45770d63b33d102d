/*
 * Models a route as an ordered, change-tracked list of airspace elements and points, and keeps a
 * space-separated text form in Route that is rebuilt whenever the list raises AfterChanged. Binary
 * serialization writes the list, the route text and the group under short keys. XML serialization
 * works differently: it swaps the live list for ObjectReference wrappers in ElementsObjRef before
 * writing, and after reading it rebuilds the list from them, resolving reset references through a
 * Map by ObjectId. The class also validates the code, provides value equality, builds a
 * property-by-property comparison, and offers geometric lookups over its points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;
using Coordinates;

namespace ZENDALOR
{
    /// <summary>
    /// маршрут
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
	[XmlInclude( typeof(Coordinate))]
    [XmlInclude(typeof(MapPoint))]
	[XmlInclude( typeof(AirspaceVolume))]
    public class FlightRoute : AirspaceElement, IEquatable<FlightRoute>, IMerge<FlightRoute>
    {
        #region ISerializable

        /// <summary>
        /// Writes the base state first, then the list, route text and group under "i", "j" and "k";
        /// the deserialization constructor below must read the same keys with the same types.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("i", _elements);
            info.AddValue("j", _route);
            info.AddValue("k", _group);
        }

        /// <summary>
        /// Field initializers run before the base constructor, so _elements already holds an empty
        /// list here; it is then swapped for the stored one.
        /// </summary>
        protected FlightRoute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SetAllowRaiseEvents(true, false);
            if (!ReferenceEquals(null, _elements)) _elements.AfterChanged -= OnPointsAfterChanged;
            // The handler moves to the deserialized list, so later edits to the restored points
            // still rebuild Route.
            _elements = (EventedList<AirspaceElement>)info.GetValue("i", typeof(EventedList<AirspaceElement>));
            if (!ReferenceEquals(null, _elements)) _elements.AfterChanged += OnPointsAfterChanged;
            // Route is taken from the stored text rather than recomputed from the list, so the
            // saved text is kept as it was written.
            _route = info.GetString("j");
            _group = info.GetString("k");
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        #endregion ISerializable

        #region Constructors

        /// <summary>
        /// пустой маршрут
        /// </summary>
        public FlightRoute()
        {
            // The field initializer always supplies a list, so the handler attaches and every
            // later change to Points refreshes Route.
            if (!ReferenceEquals(null, _elements)) _elements.AfterChanged += OnPointsAfterChanged;
        }

        /// <summary>
        /// The copy shares the other route's element objects: only references are added to this
        /// route's own new list. Route and Group are then assigned from the source rather than
        /// recomputed.
        /// </summary>
        public FlightRoute(FlightRoute other)
            : base(other)
        {
            SetAllowRaiseEvents(true, false);
            if (!ReferenceEquals(null, _elements)) _elements.AfterChanged += OnPointsAfterChanged;
            _elements.List.AddRange(other._elements);
            _route = other._route;
            _group = other._group;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The override only adds Browsable(true); getting and setting behave exactly as in the
        /// base.
        /// </summary>
        [Browsable(true)]
        public override decimal Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }

        }

        /// <summary>
        /// Normally written by UpdateRouteString, but the Route setter accepts any text, and that
        /// text is replaced on the next list change.
        /// </summary>
        string _route;
        /// <summary>
        /// строковая запись маршрута
        /// </summary>
        [OrderAttribute(10)]
        [SDisplayName("Маршрут")]
        [Category("Описаниие")]
        [Browsable(true)]
        public string Route
        {
            get
            {
                return _route;
            }
            set
            {
                // String inequality compares by value, so assigning identical text raises no
                // PropertyChanged.
                if (_route != value)
                {
                    _route = value;
                    RaisePropertyChangedEvent("Route");
                }
            }
        }

        string _group;
        /// <summary>
        /// группа
        /// </summary>
        [SDisplayName("Группа")]
        [Browsable(true)]
        [Category("Описание")]
        [OrderAttribute(11)]
        public string Group
        {
            get
            {
                return _group;
            }
            set
            {
                if (_group != value)
                {
                    _group = value;
                    RaisePropertyChangedEvent("Group");
                }
            }
        }

        /// <summary>
        /// Marked XmlIgnore: XML output carries the elements through ElementsObjRef instead of this
        /// list.
        /// </summary>
        EventedList<AirspaceElement> _elements = new EventedList<AirspaceElement>();
        /// <summary>
        /// Список точек. В маршруте может быть как AirspaceElement-собственно пространство, которое проходит маршрут, так и точки (MapPoint).
        /// </summary>
        [OrderAttribute(12)]
        [XmlIgnore]
        [SDisplayName("Точки")]
        [Browsable(false)]
        public EventedList<AirspaceElement> Points
        {
            get
            {
                return _elements;
            }
            // The new list takes over the AfterChanged handler from the old one, so changes to it
            // rebuild Route.
            set
            {
                if (_elements != value)
                {
                    if (!ReferenceEquals(null, _elements)) _elements.AfterChanged -= OnPointsAfterChanged;
                    _elements = value;
                    // Route is recomputed at once only for a non-null list, and its own change
                    // event fires before the "Points" notification.
                    if (!ReferenceEquals(null, _elements)) { _elements.AfterChanged += OnPointsAfterChanged; UpdateRouteString(); }
                    RaisePropertyChangedEvent("Points");
                }
            }
        }

        #endregion Properties

        #region GetProperties

        /// <summary>
        /// Returns the property names this type exposes; on Linux "CoverForCode" is listed in place
        /// of "Code".
        /// </summary>
        public override List<string> GetProperties()
        {
            return new List<string>() {
								"Id"
								,RunSettings.Linux ? "CoverForCode" : "Code"
								,"CodeLat"
								,"Name"
								,"Group"
								,"Route"
			};
        }

        #endregion GetProperties

        #region EventedList handlers

        /// <summary>
        /// Reacts to every kind of list change the same way, by rebuilding the whole text.
        /// </summary>
        private void OnPointsAfterChanged(object sender, ListEventArgs e)
        {
            UpdateRouteString();
        }

        #endregion EventedList handlers

        #region Route

        /// <summary>
        /// Assigning through the property means a "Route" change event is raised only when the
        /// rebuilt text differs.
        /// </summary>
        void UpdateRouteString()
        {
            Route = GetRouteString();
        }

        /// <summary>
        /// Appends each element's text plus a space, then trims; for elements printing "A" and "B"
        /// this gives "A B " and then "A B". An empty list yields an empty string.
        /// </summary>
        public string GetRouteString()
        {
            var route = string.Empty;
            foreach (var p in _elements)
                route += p + " ";
            return route.Trim();
        }

        #endregion Route

        #region IEquatable

        /// <summary>
        /// метод IEquatable<FlightRoute>.Equals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(FlightRoute other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The list is compared with object.Equals, so its result depends on the equality
            // EventedList defines.
            return base.Equals(other) && Equals(other._elements, _elements) && Equals(other._route, _route) && Equals(other._group, _group);
        }

        /// <summary>
        /// присоединение к object.Equals метода IEquatable<FlightRoute>.Equals 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The "as" cast gives null for other types, which the typed Equals turns into false.
            return Equals(obj as FlightRoute);
        }

        /// <summary>
        /// Расчет хэш-кода
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Each field is folded in by multiplying by 397 and XOR-ing; a null field contributes
            // 0.
            int result = base.GetHashCode();
            result = (result * 397) ^ (_elements != null ? _elements.GetHashCode() : 0);
            result = (result * 397) ^ (_route != null ? _route.GetHashCode() : 0);
            result = (result * 397) ^ (_group != null ? _group.GetHashCode() : 0);
            return result;
        }

        /// <summary>
        /// проверка на равенство
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(FlightRoute left, FlightRoute right)
        {
            // Static object.Equals returns true for two nulls and false for one null; otherwise it
            // calls the overridden Equals above.
            return Equals(left, right);
        }

        /// <summary>
        /// проверка на неравенство
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(FlightRoute left, FlightRoute right)
        {
            return !Equals(left, right);
        }

        #endregion IEquatable

        #region Validate

        public override ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            // Checks stop at the first failure and every exit records its result through
            // SetIsValidate. Order: base, code present, first char a letter, no trailing space,
            // unique in Map.Current. For example, " A1" fails the letter check and "A1 " fails the
            // trailing-space check.
            var vr = base.ExecuteValidate(raisePropertyChangedEvent);
            if (!vr.Ok) return SetIsValidate(vr, raisePropertyChangedEvent);
            // проверки
            // код определен
            if (string.IsNullOrWhiteSpace(_code)) return SetIsValidate(new ValidateResult(false, "Код должен быть определен"), raisePropertyChangedEvent);
            // начинается с буквы
            if (!Char.IsLetter(_code[0])) return SetIsValidate(new ValidateResult(false, "Код должен начинаться с буквы"), raisePropertyChangedEvent);
            // без пробелов сзади
            if (_code.EndsWith(" ")) return SetIsValidate(new ValidateResult(false, "Код не должен оканчиваться пробелами"), raisePropertyChangedEvent);
            // уникальный для Map.Current
            if (!ReferenceEquals(null, Map.Current))
            {
                // vr still holds the base's passing result, and CheckNewCode may replace it by
                // ref; the check is skipped when there is no current map.
                Map.Current.CheckNewCode(_code, this, ref vr);
                if (!vr.Ok) return SetIsValidate(vr, raisePropertyChangedEvent);
            }
            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
        }

        #endregion Validate

        /// <summary>
        /// Возвращает FlightRoute из списка, такой же по коду
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public virtual FlightRoute FindEqual(List<FlightRoute> list)
        {
            // Matches Code ignoring case and returns the first hit in list order, or null if none.
            // Two null codes compare as equal.
            return list.Find(fr => 0 == String.Compare(fr.Code, this.Code, true));
        }

        /// <summary>
        /// Сравнение, результат которого может быть трансформирован в скрипты
        /// </summary>
        /// <param name="another"></param>
        /// <returns></returns>
        public virtual CompareResults<FlightRoute> GetCompareResults(FlightRoute another)
        {
            FlightRoute thisRoute = this;
            FlightRoute anotherRoute = another;

            var cr = new CompareResults<FlightRoute>(thisRoute, anotherRoute);
            // This type is provisional: it is overwritten below once the differences are known.
            cr.Type = thisRoute.Equals(anotherRoute) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;

            // Each listed property that differs adds one CRDiff with both values; properties not
            // listed here, such as Points, count only through their effect on Route.
            if (thisRoute.Group != anotherRoute.Group) cr.Differences.Add(new CRDiff("Group", thisRoute.Group, anotherRoute.Group, null, null, null, null, null));
            if (thisRoute.Id != anotherRoute.Id) cr.Differences.Add(new CRDiff("Id", thisRoute.Id, anotherRoute.Id, null, null, null, null, null));
            if (thisRoute.Route != anotherRoute.Route) cr.Differences.Add(new CRDiff("Route", thisRoute.Route, anotherRoute.Route, null, null, null, null, null));
            if (thisRoute.BeginDate != anotherRoute.BeginDate) cr.Differences.Add(new CRDiff("BeginDate", thisRoute.BeginDate, anotherRoute.BeginDate, null, null, null, null, null));
            if (thisRoute.Code != anotherRoute.Code) cr.Differences.Add(new CRDiff("Code", thisRoute.Code, anotherRoute.Code, null, null, null, null, null));
            if (thisRoute.CodeLat != anotherRoute.CodeLat) cr.Differences.Add(new CRDiff("CodeLat", thisRoute.CodeLat, anotherRoute.CodeLat, null, null, null, null, null));
            if (thisRoute.EndDate != anotherRoute.EndDate) cr.Differences.Add(new CRDiff("EndDate", thisRoute.EndDate, anotherRoute.EndDate, null, null, null, null, null));
            if (thisRoute.Name != anotherRoute.Name) cr.Differences.Add(new CRDiff("Name", thisRoute.Name, anotherRoute.Name, null, null, null, null, null));

            // The final Type depends only on whether any listed property differs.
            cr.Type = cr.Differences.Count == 0 ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
            CompareHandler.SetDisplayNamesInDifferences(cr, thisRoute);
            return cr;
        }

        /// <summary>
        /// Returns the first point of fr, in list order, that has a counterpart in nextRoute within
        /// precision 1.0. It returns null when nothing matches or the match is not a Coordinate.
        /// </summary>
        public static Coordinate GetIntesectPoint(FlightRoute fr, FlightRoute nextRoute)
        {
            return fr.Points.Find(p => nextRoute.Points.Find(np => Coordinate.SameWithPrecision(np as Coordinate, p as Coordinate, 1.0)) != null) as Coordinate;
        }

        /// <summary>
        /// определить индекс ближайшей к точке
        /// </summary>
        /// <param name="point"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public int IndexOfNearestPoint(Coordinate point, double precision)
        {
            // если в маршруте есть такая точка, то возвращается найденный индекс
            if (_elements.ContainsByRE(point)) return _elements.IndexOf(point);
            // ищем точку по ссылке
            var e = _elements.Find(p => ReferenceEquals(p, point));
            // определяем точку с учетом точности
            if (ReferenceEquals(null, e)) e = _elements.Find(p => Coordinate.SameWithPrecision(p as Coordinate, point, precision));
            // если не нашли, то ищем точку, ближайшую к заданной
            if (ReferenceEquals(null, e))
            {
                // Fallback: a linear scan keeping the smallest squared distance. Squared values
                // keep the same ordering as true distances, and the strict "<" keeps the first of
                // tied points. For squared distances 4, 1, 1 the result is index 1. On an empty
                // list e stays null.
                double dist = double.MaxValue;
                double curDist = double.MaxValue;
                _elements.ForEach(p =>
                {
                    curDist = Coordinate.DistanceSquared(p as Coordinate, point);
                    if (curDist < dist)
                    {
                        dist = curDist;
                        e = p;
                    }
                });
            }
            // возвращаем индекс
            return _elements.IndexOf(e);
        }

        /// <summary>
        /// Used only for XML: PrepareToXmlSerialization fills it, RestoreAfterXmlDeserialization
        /// reads it, RestoreAfterXmlSerialization sets it back to null.
        /// </summary>
        [XmlArray("Elements")]
        [XmlArrayItem("Element")]
        public List<ObjectReference<AirspaceElement>> ElementsObjRef
        {
            get
            {
                return _elementsObjRef;
            }
            set
            {
                _elementsObjRef = value;
            }
        }

        List<ObjectReference<AirspaceElement>> _elementsObjRef;

        public override void PrepareToXmlSerialization()
        {
            base.PrepareToXmlSerialization();
            // Each element is prepared while its Object is still set, because the loop below may
            // reset references to an ObjectId only.
            _elementsObjRef = _elements.ConvertAll(p => new ObjectReference<AirspaceElement>(p));
            foreach (var eObjRef in _elementsObjRef) eObjRef.Object.PrepareToXmlSerialization();
            // если есть вложенные объекты, то сбрасывают ссылки если объект вложен в Map, в противном случае добавляют в списки дополнительных объектов
            if (!ReferenceEquals(null, Map.Current))
                foreach (var eObjRef in _elementsObjRef)
                    if (Map.SearchInMapAndAddToAdditionalListsIfRequared(eObjRef.Object)) eObjRef.ResetObject();
        }

        public override void RestoreAfterXmlSerialization()
        {
            base.RestoreAfterXmlSerialization();
            // References reset during preparation hold no Object, so those elements are not
            // restored here.
            for (int n = 0; n < _elementsObjRef.Count; n++) if (!ReferenceEquals(null, _elementsObjRef[n].Object)) _elementsObjRef[n].Object.RestoreAfterXmlSerialization();
            _elementsObjRef = null;
        }

        public override void RestoreAfterXmlDeserialization(object parameter)
        {
            // Any parameter that is not a Map gives null here, and then reset references are
            // dropped without a log entry.
            var map = parameter as Map;
            base.RestoreAfterXmlDeserialization(parameter);

            var newElements = new List<AirspaceElement>(_elementsObjRef.Count);
            foreach (var elementObjRef in _elementsObjRef)
            {
                // если Object не null, то присоединяем его к списку
                if (!ReferenceEquals(null, elementObjRef.Object))
                    newElements.Add(elementObjRef.Object);
                else
                {
                    // если объект ==null и Map был передан, то ищем объект по ObjectId
                    if (!ReferenceEquals(null, map))
                    {
                        // When an ObjectId is not found, it is logged and skipped, so the rebuilt
                        // list can be shorter than the stored one.
                        var e = map.FindByObjectId(elementObjRef.ObjectId, true, true, true, true);
                        if (ReferenceEquals(null, e))
                        {
                            Utils.Log.Add(string.Format("Объект с ObjectId == {0} не найден", elementObjRef.ObjectId), LogRecordType.Error);
                            continue;
                        }
                        newElements.Add(e);
                    }
                }
            }
            // восстановление по всем объектам
            for (int n = 0; n < newElements.Count; n++) newElements[n].RestoreAfterXmlDeserialization(parameter);

            // Contents are replaced inside the same list object, so the AfterChanged handler
            // attached to it stays in place.
            _elements.List.Clear();
            _elements.List.AddRange(newElements);
        }

    }
}
