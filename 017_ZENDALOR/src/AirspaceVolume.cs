/*
 * Models one airspace zone whose geometry is a polygon border, a circle, ellipse or sector
 * described by a center, radii and angles, or a composite made of child volumes. Property setters
 * store the value and raise a property-change notification. The overridden change hooks also call
 * Utils.SetCheck("Map") and fire the static VolumeChanged event, so one subscriber sees edits to
 * any volume. Binary persistence goes through GetObjectData, the serialization constructor and
 * OnDeserializedMethod, which fills in defaults. XML persistence needs PrepareToXmlSerialization
 * before writing and RestoreAfterXmlDeserialization after reading, because children travel as
 * object references and the border as latitude/longitude pairs. Geometry queries first check
 * ShapeType, then the own border, then recurse into children; static MakeVolume builds a band
 * polygon by offsetting a polyline by a width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    ///   Представляет понятие "Зона" (зона ЗЦ, ЛКП, сектор, РАР, опасная зона, климат, зона АЦ, запрещенная зона, ограничения)
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Sector))]
    [TypeConverter(typeof(ExpandConverter))]
    public partial class AirspaceVolume : AirspaceElement, IEquatable<AirspaceVolume>, IMerge<AirspaceVolume>
    {
        /// <summary>
        /// Zone kind. It decides which properties GetProperties exposes, which defaults
        /// OnDeserializedMethod and the WorkingTimeRange getter apply, and how ToString formats the
        /// name.
        /// </summary>
        protected VolumeType _type;
        /// <summary>
        /// Starts as Polygon, so a new volume is described by its Border until ShapeType is
        /// changed.
        /// </summary>
        protected VolumeShapeType _shapeType = VolumeShapeType.Polygon;
        /// <summary>
        /// Assign through the Border property rather than directly, because the setter moves the
        /// AfterChanged handler to the new list. Without that, edits inside the list would not
        /// raise "Border". PostProcess and RestoreAfterXmlDeserialization can leave this null; the
        /// geometry methods then fall back to the children.
        /// </summary>
        protected EventedList<Coordinate> _border;
        /// <summary>
        /// Owned child volumes. When present, they stand in for the border in bounds, containment
        /// and nearness checks.
        /// </summary>
        protected EventedList<AirspaceVolume> _children = new EventedList<AirspaceVolume>();
        /// <summary>
        /// Center for the circle, ellipse and sector shapes. GetCenter returns it only while
        /// _radius is above zero; otherwise it uses the middle of the geographic bounds.
        /// </summary>
        protected Coordinate _center;
        /// <summary>
        /// Main radius, also exposed as semi-axis A through Ax. The ShapeType setter resets it to 0
        /// for Polygon and sets it to 10 when a circle or ellipse is chosen while it is 0.
        /// </summary>
        protected double _radius;
        /// <summary>
        /// Second radius, exposed as semi-axis B through By. GetProperties shows it only for
        /// SectorOfRing (as RadiusSmall) and Ellipse (as By).
        /// </summary>
        protected double _radiusSmall;
        /// <summary>
        /// Start angle, shown for both sector shapes and for the ellipse. It is stored under key
        /// "a1" in binary serialization.
        /// </summary>
        protected double _angle;
        /// <summary>
        /// End angle, shown only for the two sector shapes and stored under key "a2".
        /// </summary>
        double _angleEnd;
        /// <summary>
        /// Upper and lower heights. ExecuteValidate rejects any volume whose top is below its
        /// bottom.
        /// </summary>
        protected int _top;
        protected int _bottom;
        /// <summary>
        /// All three strings start empty rather than null. Binary deserialization overwrites them
        /// with whatever the stream holds.
        /// </summary>
        protected string _frequencies = string.Empty,_callLetter = string.Empty, _aftnAddr = string.Empty;
        /// <summary>
        /// Parent reference. It is set through SetParent so that notification can be suppressed
        /// while the tree is being rebuilt from XML.
        /// </summary>
        AirspaceVolume _parent;
        /// <summary>
        /// Activity schedule. The WorkingTimeRange getter and OnDeserializedMethod create it
        /// lazily. It is registered as an inner object so that its own changes reach the
        /// OnInnerObject* hooks below.
        /// </summary>
        TimeRange _workingTimeRange;
        /// <summary>
        /// Distribution parameters. OnDeserializedMethod creates default settings for ZC volumes
        /// that arrive without them.
        /// </summary>
        protected DistributionSettings _distributionSettings;
        /// <summary>
        /// Filled by the static constructor with every VolumeType for which IsRestrictionType
        /// returns true. The empty list from this initializer is replaced there.
        /// </summary>
        public static List<VolumeType> RestrictionZoneTypes = new List<VolumeType>();

        /// <summary>
        /// Hidden by default. OnDeserializedMethod forces it to true for restriction types, and for
        /// LCP volumes when RunSettings reports IsOBREREN.
        /// </summary>
        protected bool _showCaptionOnMap = false;
        /// <summary>
        /// Признак необходимости показывать подпись зоны на карте
        /// </summary>
        [SDisplayName("Подпись на карте")]
        [Description("Возвращает / Устанавливает флаг отображения подписи на карте")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [BooleanType(True = "Отображать", False = "Скрыть")]
        [Category("Отображение")]
        [Order(8)]
        [Browsable(true)]
        public bool ShowCaptionOnMap
        {
            get { return _showCaptionOnMap; }
            set
            {
                // Returning on an unchanged value keeps listeners from being notified, and keeps
                // the map from being flagged, when nothing actually changed.
                if (_showCaptionOnMap == value) return;
                _showCaptionOnMap = value;
                RaisePropertyChangedEvent(@"ShowCaptionOnMap");
            }
        }

        #region Геометрические координаты
        /// <summary>
        /// Cache for GetGeographicBounds. Once it is set, that method returns it without
        /// recomputing. The copy constructor carries the cached value over to the copy.
        /// </summary>
        Bounds _geographicBounds = null;
        #endregion

        #region Events

        /// <summary>
        /// Every property change first calls Utils.SetCheck with "Map" and only then lets the base
        /// class notify listeners. A subscriber reacting to the change therefore already sees that
        /// call made.
        /// </summary>
        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            Utils.SetCheck("Map");
            base.RaisePropertyChangedEvent(propertyName);

        }
        /// <summary>
        /// Does the same for the general change event: flag "Map" first, then raise through the
        /// base class.
        /// </summary>
        protected override void RaiseChangedEvent()
        {
            Utils.SetCheck("Map");
            base.RaiseChangedEvent();
        }

        /// <summary>
        /// A single static event shared by all volumes. The sender is always null and the changed
        /// volume travels in VolumeChangedEventArgs. Because the event is static, subscribers stay
        /// referenced until they unsubscribe.
        /// </summary>
        public static event EventHandler<VolumeChangedEventArgs> VolumeChanged;

        protected void RaiseVolumeChangedEvent(AirspaceVolume volume)
        {
            // Invokes only when at least one handler is attached, since invoking a null delegate
            // would throw.
            if (!ReferenceEquals(null, VolumeChanged))
                VolumeChanged(null, new VolumeChangedEventArgs(volume));
        }

        /// <summary>
        /// This and the five overrides after it wrap each base notification hook and add a
        /// VolumeChanged event afterwards. Any change path, whether on this object or on a
        /// registered inner object, therefore reaches the static listeners after the base handling
        /// has run.
        /// </summary>
        protected override void OnChanged(object sender, EventArgs e)
        {
            base.OnChanged(sender, e);
            RaiseVolumeChangedEvent(this);
        }

        protected override void OnAfterChanged(object sender, EventArgs e)
        {
            base.OnAfterChanged(sender, e);
            RaiseVolumeChangedEvent(this);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            RaiseVolumeChangedEvent(this);
        }

        /// <summary>
        /// Inner objects are those passed to RegisterInnerObject, such as the WorkingTimeRange. A
        /// change inside them counts as a change of this volume.
        /// </summary>
        protected override void OnInnerObjectChanged(object sender, EventArgs e)
        {
            base.OnInnerObjectChanged(sender, e);
            RaiseVolumeChangedEvent(this);
        }

        protected override void OnInnerObjectAfterChanged(object sender, EventArgs e)
        {
            base.OnInnerObjectAfterChanged(sender, e);
            RaiseVolumeChangedEvent(this);
        }

        protected override void OnInnerObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnInnerObjectPropertyChanged(sender, e);
            RaiseVolumeChangedEvent(this);
        }

        /// <summary>
        /// Вызывает событие об изменении параметров объема вручную
        /// </summary>
        public void CallRaiseVolumeChangedEvent()
        {
            // For callers that altered the volume without going through a notifying setter, for
            // example by writing to a child object; it fires the static event directly, with no
            // property-change notification.
            RaiseVolumeChangedEvent(this);
        }
        #endregion
        
        /// <summary>
        /// Runs once, before the type is first used. It takes the full list of VolumeType values
        /// from EnumHandler and keeps only those accepted by IsRestrictionType.
        /// </summary>
        static AirspaceVolume()
        {
            RestrictionZoneTypes = EnumHandler.GetEnumValues<VolumeType>();
            RestrictionZoneTypes.RemoveAll(vt => !IsRestrictionType(vt));
        }


        public AirspaceVolume()
        {
            // Goes through the Border property so the AfterChanged handler is attached from the
            // start. This also raises a "Border" property change on the fresh object.
            this.Border = new EventedList<Coordinate>();
        }

        /// <summary>
        /// Builds a copy of other; a null source leaves a default volume. It sets only the fields
        /// this class declares, after the parameterless constructor has run. Plain Coordinate
        /// instances are cloned, while coordinates of derived types are shared with the source.
        /// Children are copied recursively, but parent, time range and cached bounds are assigned,
        /// not rebuilt.
        /// </summary>
        public AirspaceVolume(AirspaceVolume other)
            : this()
        {
            if (ReferenceEquals(null, other))
                return;

            _type = other._type;

            _top = other._top;
            _bottom = other._bottom;
            _frequencies = other._frequencies;
            _callLetter = other._callLetter;
            _aftnAddr = other._aftnAddr;
            _radius = other._radius;
            _showCaptionOnMap = other._showCaptionOnMap;

            _shapeType = other._shapeType;
            _radiusSmall = other._radiusSmall;
            _angle = other._angle;
            _angleEnd = other._angleEnd;

            _geographicBounds = other._geographicBounds;

            if (!ReferenceEquals(null, other._center))
            {
            	// Clones only when the runtime type is exactly Coordinate. An instance of a
            	// subclass keeps the same object, so changing it later affects both volumes.
            	if (other._center.GetType() != typeof(Coordinate))
            		_center = other._center;
				else
					_center = other._center.Clone() as Coordinate;
            }

            if (!ReferenceEquals(null, other._border))
            {
            	// Appends to the empty list the parameterless constructor created. The point order
            	// is kept, and the same clone-or-share rule applies to each point as to the
            	// center.
            	for (int i = 0; i < other._border.Count; i++)
            	{
            		Coordinate c = other._border[i];
            		if (c.GetType() != typeof(Coordinate))
            			_border.Add(c);
            		else
            			_border.Add(c.Clone() as Coordinate);
				}
            }
            	
            for (int i = 0; i < other._children.Count; i++)
            {
                // Each child is copied with this same constructor, so the copies are
                // AirspaceVolume instances even when the source child was a Sector. Each copy
                // keeps its source child's parent reference rather than pointing to the new
                // volume.
                AirspaceVolume v = new AirspaceVolume(other._children[i]);
                _children.Add(v);
            }

            // The copy points to the same parent object as the source.
            _parent = other._parent;

            // A new DistributionSettings object is built from the source's settings, so the two
            // volumes do not hold the same settings instance.
            _distributionSettings = new DistributionSettings(other._distributionSettings);

            _workingTimeRange = other._workingTimeRange;
        }

        #region ISerializable Members

        protected AirspaceVolume(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Drops any inner-object registration of a previous time range before the field is
            // read from the stream. OnDeserializedMethod registers the final one.
            if (!ReferenceEquals(null, _workingTimeRange)) UnregisterInnerObject(_workingTimeRange);

            // Type and shape are written as single bytes, so their enum values must stay within
            // 0–255 for a write/read round trip to give back the same value.
            _type = (VolumeType)info.GetByte("i");

            _children = (EventedList<AirspaceVolume>)info.GetValue("j", typeof(EventedList<AirspaceVolume>));

            // Assigned through Border so the AfterChanged handler is attached. A null value in the
            // stream is replaced by an empty list, so the volume has a non-null border right after
            // loading.
            Border = (EventedList<Coordinate>)info.GetValue("k", typeof(EventedList<Coordinate>));
            if (ReferenceEquals(null, _border)) Border = new EventedList<Coordinate>();

            _top = info.GetInt32("m");
            _bottom = info.GetInt32("n");

            // Key "wtr" is read inside a try because GetValue throws when a stream lacks that
            // entry. The field then stays null and OnDeserializedMethod supplies a default
            // schedule.
            try
            {
                _workingTimeRange = (TimeRange) info.GetValue("wtr", typeof (TimeRange));
            }
            catch (Exception)
            {
            }

            _frequencies = info.GetString("p");
            _callLetter = info.GetString("q");

            // Center and parent are restored as part of the serialized object graph, so the parent
            // read under key "x" is the same deserialized instance that other objects in the graph
            // refer to.
            _center = (Coordinate)info.GetValue("r", typeof(Coordinate));
            _radius = info.GetDouble("s");

            _shapeType = (VolumeShapeType)info.GetByte("st");
            _radiusSmall = info.GetDouble("s2");
            _angle = info.GetDouble("a1");
            _angleEnd = info.GetDouble("a2");

            _aftnAddr = info.GetString("v");
            _distributionSettings = (DistributionSettings)info.GetValue("w", typeof(DistributionSettings));
            _parent = (AirspaceVolume)info.GetValue("x", typeof(AirspaceVolume));

            try
            {
                // Key "sc" is optional in the same way. When it is absent the flag keeps its false
                // default, unless OnDeserializedMethod later forces it on.
                _showCaptionOnMap = info.GetBoolean("sc");
            }
            catch
            {
            }
    }

        /// <summary>
        /// Every key written here must match a read in the serialization constructor above. The
        /// single-letter keys are the stored names, so renaming any of them makes existing streams
        /// unreadable.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("i", (byte)_type);

            info.AddValue("j", _children);
            info.AddValue("k", _border);
            info.AddValue("m", _top);
            info.AddValue("n", _bottom);
            info.AddValue("wtr", _workingTimeRange);

            info.AddValue("p", _frequencies);
            info.AddValue("q", _callLetter);

            info.AddValue("st", (byte)_shapeType);
            info.AddValue("r", _center);
            info.AddValue("s", _radius);
            info.AddValue("s2", _radiusSmall);
            info.AddValue("a1", _angle);
            info.AddValue("a2", _angleEnd);

            info.AddValue("v", _aftnAddr);
            info.AddValue("w", _distributionSettings);
            info.AddValue("x", _parent);
            info.AddValue("sc", _showCaptionOnMap);
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            // Runs after the whole graph is deserialized. A ZC volume without settings gets
            // DistributionSettings.CreateDefaultSettings(this), which is built after the rest of
            // the volume's fields are in place.
            if (_type == VolumeType.ZC  && ReferenceEquals(null, _distributionSettings))
                _distributionSettings = DistributionSettings.CreateDefaultSettings(this);

            if (_type == VolumeType.LCP && RunSettings.Settings.IsOBREREN)
                _showCaptionOnMap = true;

            // Restriction types always come back with their caption shown, whatever value was
            // stored under "sc".
            if (IsRestrictionType(_type)) _showCaptionOnMap = true;

            // When the stream had no schedule, creates a one-off TimeRange. IntervalOfClosing is
            // true only for ConstraintsZone, DangerousZone and RestrictedZone; for example, a
            // DangerousZone loaded without "wtr" gets Kind Once with IntervalOfClosing true.
            if (ReferenceEquals(null, _workingTimeRange))
                _workingTimeRange = new TimeRange
                {
                    Kind = TimeRangeKind.Once,
                    IntervalOfClosing = (_type == VolumeType.ConstraintsZone || _type == VolumeType.DangerousZone || _type == VolumeType.RestrictedZone) ? true : false
                };
            // Registers the schedule as an inner object so that edits to it raise this volume's
            // change hooks, matching the registration the WorkingTimeRange setter performs.
            if (!ReferenceEquals(null, _workingTimeRange)) RegisterInnerObject(_workingTimeRange);
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Возвращает / Устанавливает тип объема ВП
        /// </summary>
        [Description("Возвращает / Устанавливает тип объема ВП")]
        [Category("Идентификация")]
        [SDisplayName("Тип")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(0)]
        [RefreshProperties(RefreshProperties.All)]
        public VolumeType Type
        {
            get { return _type; }
            set
            {
                // To avoid a loop, validate that the value is changed:
                if (_type != value)
                {
                    // Assign it:
                    _type = value;

                    // Notice that the Volume Grid needs to know what is going on:
                    RaisePropertyChangedEvent("Type");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает вертикальную границу
        /// </summary>
        [Description("Возвращает / Устанавливает вертикальную границу")]
        [Category("Границы зоны")]
        [SDisplayName("Форма")]
        [Browsable(true)]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Order(2)]
        public VolumeShapeType ShapeType
        {
            get { return _shapeType; }
            set
            {
                if (_shapeType == value)
                    return;

                _shapeType = value;

                // Switching to Circle or Ellipse fills in whatever is still missing. A zero radius
                // becomes 10, and for Ellipse a zero small radius also becomes 10. A missing
                // center is taken from a clone of the first border point, else from the current
                // map's control area center, else (0,0). For example, a polygon [A,B,C] switched
                // to Circle gets radius 10 and a center equal to A.
                switch (value)
                {
                    case VolumeShapeType.Circle:
                    case VolumeShapeType.Ellipse:
                        if (_radius.Equals(0d))
                            _radius = 10d;
                        if (value == VolumeShapeType.Ellipse && _radiusSmall.Equals(0d))
                            _radiusSmall = 10d;

                        if (ReferenceEquals(null, _center))
                        {
                            if (!ReferenceEquals(null, _border) && _border.Count>0)
                                _center = (Coordinate)_border[0].Clone();
                            else
                            {
                                if (!ReferenceEquals(null, Map.Current) && !ReferenceEquals(null,Map.Current.ControlArea))
                                    _center = Map.Current.ControlArea.GetCenter();
                                else
                                    _center = new Coordinate(0, 0);
                            }

                        }

                        
                        break;

                    case VolumeShapeType.Polygon:
                        // Zeroing the radius makes IsCircle false, makes GetCenter fall back to
                        // the bounds midpoint, and lets the Polygon rule in ExecuteValidate
                        // require a border or children. The border itself is left unchanged.
                        _radius = 0d;
                        break;

                    case VolumeShapeType.SectorOfCircle:
                        break;

                    case VolumeShapeType.SectorOfRing:
                        break;
                }

                RaisePropertyChangedEvent("ShapeType");
            }
        }

        public bool IsCircle
        {
            // True only when all three hold: a center exists, the radius is positive, and the
            // shape is Circle. An Ellipse with a center and a radius still returns false.
            get { return !ReferenceEquals(null, _center) && _radius > 0 && _shapeType == VolumeShapeType.Circle; }
        }

        /// <summary>
        /// Возвращает / Устанавливает полигон зоны
        /// </summary>
        [XmlIgnore]
        [Description("Возвращает / Устанавливает вертикальную границу")]
        [Category("Границы зоны")]
        [SDisplayName("Граница")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(2)]
        public EventedList<Coordinate> Border
        {
            get { return _border; }
            set
            {
                // The comparison is by reference, so assigning the same list again does nothing.
                // Assigning a different list moves the AfterChanged handler from the old list to
                // the new one, so only the current list drives "Border" notifications.
                if (!ReferenceEquals(value, _border))
                {
                    if (!ReferenceEquals(null, _border)) _border.AfterChanged -= OnBorderAfterChanged;
                    _border = value;
                    if (!ReferenceEquals(null, _border)) _border.AfterChanged += OnBorderAfterChanged;

                    RaisePropertyChangedEvent("Border");
                }
            }
        }
        
        /// <summary>
        ///   Возвращает / Устанавливает координаты центра кольца/круга
        /// </summary>
        [Description("Возвращает / Устанавливает центр зоны")]
        [Category("Границы зоны")]
        [SDisplayName("Центр")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(9)]
        public Coordinate Center
        {
            get { return _center; }
            set
            {
                // Compares with Coordinate's == operator rather than ReferenceEquals, so whether a
                // different but equal instance counts as a change depends on that operator.
                if (_center == value)
                    return;
                _center = value;
                RaisePropertyChangedEvent("Center");
            }
        }

        /// <summary>
        ///   Возвращает или устанавливает радиус кольца (или радиус круга, если малый радиус = 0)
        /// </summary>
        [Description("Возвращает / Устанавливает радиус")]
        [Category("Границы зоны")]
        [SDisplayName("Радиус, км")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        [ReadOnly(false)]
        [Order(10)]        
        public double Radius
        {
            get { return _radius; }
            set
            {
                // Stores the value without any range check. A negative radius is accepted here and
                // only rejected later by ExecuteValidate.
                if (_radius.Equals(value))
                    return;

                _radius = value;

                RaisePropertyChangedEvent("Radius");
            }
        }

        [Description("Возвращает / Устанавливает длину полуоси A")]
        [Category("Границы зоны")]
        [SDisplayName("Полуось A, км")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        [ReadOnly(false)]
        [Order(10)]
        public double Ax
        {
            // Alias for Radius under the ellipse name. Writing Ax goes through the Radius setter,
            // so listeners receive "Radius" rather than "Ax".
            get { return Radius; }
            set { Radius = value; }
        }

        /// <summary>
        ///   Возвращает или устанавливает меньший радиус кольца (если равен 0, то является радиусом круга)
        /// </summary>
        [Description("Возвращает / Устанавливает второй радиус")]
        [Category("Границы зоны")]
        [SDisplayName("Малый радиус, км")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        [ReadOnly(false)]
        [Order(11)]        
        public double RadiusSmall
        {
            get { return _radiusSmall; }
            set
            {
                if (_radiusSmall.Equals(value)) return;

                _radiusSmall = value;
                RaisePropertyChangedEvent("RadiusSmall");
            }
        }

        [Description("Возвращает / Устанавливает длину полуоси B")]
        [Category("Границы зоны")]
        [SDisplayName("Полуось B, км")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        [ReadOnly(false)]
        [Order(11)]
        public double By
        {
            // Alias for RadiusSmall. Writing By raises "RadiusSmall".
            get { return RadiusSmall; }
            set { RadiusSmall = value; }
        }

        /// <summary>
        ///   Возвращает или устанавливает угол
        /// </summary>
        [Description("Возвращает / Устанавливает угол")]
        [Category("Границы зоны")]
        [SDisplayName("Угол")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        [ReadOnly(false)]
        [Order(10)]
        public double Angle
        {
            get { return _angle; }
            set
            {
                // GetProperties shows Angle for SectorOfCircle, SectorOfRing and Ellipse; the
                // value is stored without normalisation.
                if (_angle.Equals(value))
                    return;
                _angle = value;
                RaisePropertyChangedEvent("Angle");
            }
        }

        /// <summary>
        ///   Возвращает или устанавливает угол
        /// </summary>
        [Description("Возвращает / Устанавливает второй угол")]
        [Category("Границы зоны")]
        [SDisplayName("Угол 2")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        [ReadOnly(false)]
        [Order(10)]
        public double AngleEnd
        {
            get { return _angleEnd; }
            set
            {
                // Shown only for the two sector shapes. The value is stored as given, with no
                // ordering check against Angle.
                if (_angleEnd.Equals(value))
                    return;
                _angleEnd = value;
                RaisePropertyChangedEvent("AngleEnd");
            }
        }

        /// <summary>
        ///   Возвращает составляющие объема
        /// </summary>
        [XmlIgnore]
        [Description("Возвращает / Устанавливает составляющие объема")]
        [Category("Границы зоны")]
        [SDisplayName("Состав")]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(CollectionTypeConverter))]
        [CollectionType(ShowText = "<Состав...>")]
        [Order(1)]
        public EventedList<AirspaceVolume> Children
        {
            get { return _children; }
            set
            {
                // Replaces the whole list reference. The new children's Parent is not changed
                // here; parents are set only in RestoreAfterXmlDeserialization or by callers.
                if (_children == value)
                    return;
                _children = value;
                RaisePropertyChangedEvent("Children");
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает верхнюю границу
        /// </summary>
        [Description("Возвращает / Устанавливает верхнюю границу")]
        [Category("Высоты")]
        [SDisplayName("Верхняя граница, м")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyInt32Converter))]
        [ReadOnly(false)]
        [Order(4)]
        public int Top
        {
            get { return _top; }
            set
            {
                if (_top == value) return;
                _top = value;
                // Validation runs before the notification, so listeners reacting to "Top" already
                // see the updated validation state. For example, with Bottom at 1000, setting Top
                // to 500 fails with a message citing 1000.
                ExecuteValidate(false);
                RaisePropertyChangedEvent("Top");
            }
        }

        /// <summary>
        ///   Возвращает / Устанавливает нижнюю границу
        /// </summary>
        [Description("Возвращает / Устанавливает нижнюю границу")]
        [Category("Высоты")]
        [SDisplayName("Нижняя граница, м")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyInt32Converter))]
        [ReadOnly(false)]
        [Order(5)]
        public int Bottom
        {
            get { return _bottom; }
            set
            {
                if (_bottom == value) return;
                _bottom = value;
                // Same order as Top: the bound is stored, then validated, then announced, so the
                // top ≥ bottom rule is checked on every change of either height.
                ExecuteValidate(false);
                RaisePropertyChangedEvent("Bottom");
            }
        }

        /// <summary>
        ///   Возвращает / Устанавливает режим работы
        /// </summary>
        [Description("Режим работы")]
        [Category("Режим работы")]
        [SDisplayName("Режим работы")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(21)]
        [RefreshProperties(RefreshProperties.All)]
        public TimeRange WorkingTimeRange
        {
            get
            {
                // The getter creates the default schedule on first access, with the same
                // IntervalOfClosing rule as OnDeserializedMethod, so it never returns null. A
                // schedule created here is registered as an inner object only through the setter
                // or OnDeserializedMethod.
                if (ReferenceEquals(null, _workingTimeRange))
                    _workingTimeRange = new TimeRange
                    {
                        Kind = TimeRangeKind.Once,
                        IntervalOfClosing = (_type == VolumeType.ConstraintsZone || _type == VolumeType.DangerousZone || _type == VolumeType.RestrictedZone) ? true : false
                    };
                return _workingTimeRange;
            }
            set
            {
                if (_workingTimeRange != value)
                {
                    // Moves the inner-object registration from the old schedule to the new one, so
                    // only the current schedule raises this volume's change hooks.
                    if (!ReferenceEquals(null, _workingTimeRange)) UnregisterInnerObject(_workingTimeRange);
                    _workingTimeRange = value;
                    if (!ReferenceEquals(null, _workingTimeRange)) RegisterInnerObject(_workingTimeRange);
                    RaisePropertyChangedEvent("WorkingTimeRange");
                }
            }
        }

        /// <summary>
        ///   Возвращает / Устанавливает текстовое поле актуальных частот
        /// </summary>
        [Description("Возвращает / Устанавливает частоты")]
        [Category("Контактные данные")]
        [SDisplayName("Частоты")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(7)]
        public string Frequencies
        {
            get { return _frequencies; }
            set
            {
                if (_frequencies == value) return;
                _frequencies = value;
                RaisePropertyChangedEvent("Frequencies");
            }
        }

        /// <summary>
        ///   Возвращает / Устанавливает позывной
        /// </summary>
        [Description("Возвращает / Устанавливает позывной")]
        [Category("Контактные данные")]
        [SDisplayName("Позывной")]
        [Browsable(true)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ReadOnly(false)]
        [Order(8)]
        public string CallLetter
        {
            get { return _callLetter; }
            set
            {
                if (_callLetter == value) return;
                _callLetter = value;
                RaisePropertyChangedEvent("CallLetter");
            }
        }

        /// <summary>
        ///   Возвращает / Устанавливает адреса АФТН
        /// </summary>
        [Description("Возвращает / Устанавливает адреса АФТН")]
        [Category("Контактные данные")]
        [SDisplayName("АФТН")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(8)]
        public string AftnAddr
        {
            // The AFTN address is listed in the property grid only for ZC, FIR and LCP volumes;
            // see GetProperties.
            get { return _aftnAddr; }
            set
            {
                if (_aftnAddr == value) return;
                _aftnAddr = value;
                RaisePropertyChangedEvent("AftnAddr");
            }
        }

        [Description("Параметры рассылки")]
        [Category("Разное")]
        [SDisplayName("Рассылка")]
        public DistributionSettings DistributionSettings
        {
            get { return _distributionSettings; }
            set
            {
                // Compared by reference. Handing in an equal but distinct settings object still
                // replaces the field and raises a change.
                if (ReferenceEquals(_distributionSettings, value))
                    return;
                _distributionSettings = value;
                RaisePropertyChangedEvent("DistributionSettings");
            }
        }

        /// <summary>
        ///   Возвращает / Устанавливает родителя
        /// </summary>
        [XmlIgnore]
        [Description("Родитель")]
        [SDisplayName("Родитель")]
        public AirspaceVolume Parent
        {
            get { return _parent; }
            // Always notifies; use SetParent with false to link a child silently.
            set { SetParent(value); }
        }

        public void SetParent(AirspaceVolume value, bool raisePropertyChangedEvent = true)
        {
            // When raisePropertyChangedEvent is false the parent is set without any notification,
            // which RestoreAfterXmlDeserialization relies on while rebuilding the tree.
            if (ReferenceEquals(_parent, value))
                return;
            _parent = value;
            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("Parent");
        }

        public override string ToString()
        {
            // AirportSpace volumes get a fixed prefix and the enum attachment text for their type;
            // every other type gets the base text followed by the enum description.
            if (_type == VolumeType.AirportSpace) return @"РА " + base.ToString() + @" - " + EnumHandler.GetEnumAttachment(_type);

            return base.ToString() + @" - " + EnumHandler.GetEnumDescription(_type);
        }

        #endregion

        void OnBorderAfterChanged(object sender, ListEventArgs e)
        {
            // Any edit inside the current border list, such as adding or moving a point, is
            // reported as a change of the "Border" property, which also sets the "Map" check and
            // fires VolumeChanged.
            RaisePropertyChangedEvent("Border");
        }

        /// <summary>
        /// Возвращает геометрические границы пространства
        /// </summary>
        public Bounds GetBounds()
        {
            // Falls back to the children only when Border is null. An empty but non-null border
            // goes to Coordinate.ComputeBounds as it is. GetGeographicBounds treats the empty case
            // differently.
            if (ReferenceEquals(null, Border))
            {
				List<Bounds> sectorBounds = new List<Bounds>();
                foreach (AirspaceVolume c in Children)
                    sectorBounds.Add(c.GetBounds());
                return Bounds.GetCommonBounds(sectorBounds);
			}
            return Coordinate.ComputeBounds(Border);
        }
        
        /// <summary>
        /// Возвращает географические границы пространства
        /// </summary>
        public Bounds GetGeographicBounds()
        {
            // Returns the cached value whenever one exists, even if the border, center or children
            // changed after it was computed.
            if (!ReferenceEquals(null,_geographicBounds))
                return _geographicBounds;

            // A null or empty border means the volume is a composite. Its bounds are the common
            // bounds of the children's geographic bounds, and the result is cached.
            if (ReferenceEquals(null, Border) || Border.Count == 0)
            {
                List<Bounds> sectorBounds = new List<Bounds>();
                foreach (AirspaceVolume c in Children)
                    sectorBounds.Add(c.GetGeographicBounds());
                _geographicBounds = Bounds.GetCommonBounds(sectorBounds);
                return _geographicBounds;
            }
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                {
                    // For a circle, the box is the center shifted by the radius in X and Y, then
                    // read back as longitudes and latitudes. For example, center (100,50) and
                    // radius 10 give corners (90,60) and (110,40). This result is not cached.
                    Coordinate leftTop = new Coordinate(_center.X - _radius, _center.Y + _radius);
                    Coordinate rightBottom = new Coordinate(_center.X + _radius, _center.Y - _radius);
                    return new Bounds(leftTop.Longitude, rightBottom.Latitude, rightBottom.Longitude, leftTop.Latitude);
                }
                default:
                    break;
            }
            // After the empty-border return above, Border holds at least one point here, so the
            // cached geographic bounds come from Coordinate.ComputeGeoBounds.
            if (Border.Count == 0)
            {
                _geographicBounds = null;
                return _geographicBounds;
            }

            _geographicBounds = Coordinate.ComputeGeoBounds(Border);
            return _geographicBounds;
        }

        public Coordinate GetCenter()
        {
            // Any shape with a positive radius reports its stored center, including Ellipse and
            // the sectors, not only Circle.
            if (_radius > 0)
                return _center;

            Bounds b = GetGeographicBounds();
            // Otherwise takes the middle of the geographic bounds, latitude first. For example,
            // MinX 30, Width 4, MinY 50, Height 2 give latitude 51 and longitude 32.
            return Coordinate.FromGeographical(b.MinY + b.Height / 2, b.MinX + b.Width / 2);
        }

        /// <summary>
        ///   Выполняет постобработку объема
        /// </summary>
        public void PostProcess()
        {
            // Closes an open ring by appending the first point, using Coordinate's != operator, so
            // [A,B,C] becomes [A,B,C,A]. Borders with fewer than two points are left as they are.
            if (!ReferenceEquals(null, _border) && _border.Count > 1 && _border[0] != _border[_border.Count - 1])
                _border.Add(_border[0]);

            // Children are post-processed first, so a single child's border is already closed
            // before it is lifted into this volume below.
            foreach (AirspaceVolume volume in _children)
                volume.PostProcess();

            // A volume with exactly one child absorbs it: begin date, border, heights, center,
            // name and radius are taken from the child, and the child is removed. The border goes
            // through the Border property, so the change handler follows it. Shape type, small
            // radius and angles are not taken.
            if (_children.Count == 1)
            {
                _beginDate = _children[0]._beginDate;
                Border = _children[0]._border;
                _top = _children[0]._top;
                _bottom = _children[0]._bottom;
                _center = _children[0]._center;
                _name = _children[0]._name;
                _radius = _children[0]._radius;
                _children.Clear();
            }

            // A volume that still has several children keeps no border of its own. Its geometry
            // checks and bounds then come from the children.
            if (_children.Count > 0) _border = null;


        }

        /// <summary>
        /// Проверка наличия у зоны границы
        /// </summary>
        /// <returns></returns>
        public bool HasBorder()
        {
            // True only for a non-null border with at least one point. The containment checks use
            // it to choose between the own border and the children.
            return !ReferenceEquals(null, _border) && _border.Count > 0;
        }

        /// <summary>
        /// Проверка вхождения точки в зону или певедство точки к границе зоны 
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool HasInsideOrNearBorder(Coordinate point)
        {
            // Order of tests: the circle formula first, then the own border, then any child. The
            // circle accepts points up to the squared distance r² + 1; for r = 10 that is a
            // distance of about 10.05.
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                   return Coordinate.DistanceSquared(Center, point) <= Radius * Radius + 1d;
            }

            if (HasBorder())
            {
                // A polygon point counts when it is inside, or within 25 units of the border as
                // measured by NearBorder.
                return point.IsInside(_border) || point.NearBorder(_border, 25d);
            }

            // For a composite, true as soon as one child accepts the point; List.Find returns null
            // when none does.
            return !ReferenceEquals(null, _children.Find(c => c.HasInsideOrNearBorder(point)));
        }

		/// <summary>
		/// Проверка вхождения точки в зону
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public bool HasNear(Coordinate point)
        {
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                    // For a circle the difference is negative for every interior point, so this is
                    // true for the whole disc plus a thin rim where d² is less than r² + 1, not
                    // only near the edge.
                    return Coordinate.DistanceSquared(Center, point) - Radius * Radius < 1;
            }

            if (HasBorder())
            {
                // For a polygon only nearness counts: a point deep inside but more than 25 units
                // from every edge returns false.
                return point.NearBorder(_border, 25);
            }

            return !ReferenceEquals(null, _children.Find(c => c.HasNear(point)));
        }

        /// <summary>
        /// Проверка вхождения точки в зону
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool HasInside(Coordinate point)
        {
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                    // Strict inequality, so a point exactly at distance Radius is outside. Uses
                    // the same squared distance as the other circle checks.
                    return Coordinate.DistanceSquared(Center, point) < Radius * Radius;
            }

            if (HasBorder())
            {
                // Polygon containment goes to Coordinate.IsInside with no tolerance;
                // HasInsideOrNearBorder adds the 25-unit margin.
                return point.IsInside(_border);
            }

            return !ReferenceEquals(null, _children.Find(c => c.HasInside(point)));
        }

        public bool HasBorderPoint(Coordinate point)
        {
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                    // Circles have no vertices, so no point ever counts as one of their border
                    // points.
                    return false;
            }

            if (HasBorder())
            {
                // A point matches when it equals a vertex within precision 1 according to
                // SameWithPrecision. Points lying on an edge between two vertices do not match.
                return _border.Find(c => Coordinate.SameWithPrecision(c, point, 1)) != null;
            }

            return !ReferenceEquals(null, _children.Find(ch => ch.HasBorderPoint(point)));
        }

        /// <summary>
        /// Проверка вхождения части объема  в этот объем или нахождения его вплотную к границе этого объема.
        /// </summary>
        /// <param name="volume">Объем</param>
        /// <returns></returns>
        public bool HasInsideOrNearBorder(AirspaceVolume volume)
        {
            // Combines overlap (HasInside) and a shared vertex (IsNear). Either one is enough.
            return HasInside(volume) || IsNear(volume);

        }

        /// <summary>
        /// Проверка нахождения части объема вплотную к границе этого объема.
        /// </summary>
        /// <param name="volume">Объем</param>
        /// <returns></returns>
        public bool IsNear(AirspaceVolume volume)
        {
            // Nearness is defined only between vertex-based shapes: if either volume is a circle
            // the answer is false.
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                    return false;
            }

            switch (volume.ShapeType)
            {
                case VolumeShapeType.Circle:
                    return false;
            }

            if (HasBorder())
            {
                // True when any vertex of this border is also a border point of the other volume,
                // so two polygons touching only along an edge, without a shared vertex, do not
                // count.
                return _border.Find(p => volume.HasBorderPoint(p)) != null;
            }

            // Recursion runs only over this volume's children. The other volume's children are
            // reached through its own HasBorderPoint.
            return _children.Find(ch => ch.IsNear(volume)) != null;
        }

        /// <summary>
        /// Проверка вхождения части объема в этот объем
        /// </summary>
        /// <param name="volume">Объем</param>
        /// <returns></returns>
        public bool HasInside(AirspaceVolume volume)
        {
            // Returns true when the two volumes overlap, not only when one lies fully inside the
            // other. Circle-circle: the centers are closer than the sum of radii; for example,
            // radii 5 and 3 with centers 7 apart give 7 < 8, so true. Circle against a polygon
            // checks whether any vertex lies within the radius.
            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                    switch (volume.ShapeType)
                    {
                        case VolumeShapeType.Circle:
                            return Coordinate.DistanceBetween(Center, volume.Center) < Radius + volume.Radius;
                        default:
                            if (volume.HasBorder())
                            {
                                return !ReferenceEquals(null, volume.Border.Find(p => (Coordinate.DistanceBetween(Center, p) < Radius)));
                            }

                            // A composite other volume counts when any of its children overlaps
                            // this circle.
                            return !ReferenceEquals(null, volume.Children.Find(ch => HasInside(ch)));
                    }
            }

            switch (volume.ShapeType)
            {
                case VolumeShapeType.Circle:
                    // Against a circle, this polygon only tests the circle's center, so a circle
                    // that crosses the edge with its center outside returns false.
                    return HasInside(volume.Center);
            }
            
            if (volume.HasBorder())
            {
                // Any single vertex of the other border inside this volume is enough.
                return volume.Border.Find(p => HasInside(p)) != null;
            }

            return !ReferenceEquals(null, volume.Children.Find(c => HasInside(c)));
        }

        public override List<string> GetProperties()
        {
            // Builds the ordered list of property names the grid shows, starting from the base
            // list. Type-specific fields come first, then heights and shape, then the geometry
            // fields for the current shape. The Polygon shape adds nothing in the switch.
            List<string> list = base.GetProperties();

            list.Add("Type");

            // Frequencies and call sign appear only for the types accepted by
            // GetFrequenciesCallLetterVisible.
            if (GetFrequenciesCallLetterVisible(_type))
            {

                list.Add("Frequencies");

                list.Add("CallLetter");

            }

            if (_type == VolumeType.ZC || _type == VolumeType.FIR || _type == VolumeType.LCP) list.Add("AftnAddr");

            list.Add("Bottom");
            list.Add("Top");
            list.Add("ShapeType");

            switch (ShapeType)
            {
                case VolumeShapeType.Circle:
                    list.Add("Center");
                    list.Add("Radius");
                    break;

                case VolumeShapeType.SectorOfCircle:
                    list.Add("Center");
                    list.Add("Radius");
                    list.Add("Angle");
                    list.Add("AngleEnd");
                    break;

                case VolumeShapeType.SectorOfRing:
                    list.Add("Center");
                    list.Add("Radius");
                    list.Add("RadiusSmall");
                    list.Add("Angle");
                    list.Add("AngleEnd");
                    break;

                case VolumeShapeType.Ellipse:
                    list.Add("Center");
                    list.Add("Ax");
                    list.Add("By");
                    list.Add("Angle");
                    break;
            }

            list.Add("Children");

            // Distribution settings are shown only for ZC volumes outside OBREREN mode.
            if (_type == VolumeType.ZC && !RunSettings.Settings.IsOBREREN)
                list.Add("DistributionSettings");

            // ShowCaptionOnMap is listed for every type, even though restriction types have it
            // forced on when loaded.
            list.Add("ShowCaptionOnMap");

            return list;
        }

        public static bool GetFrequenciesCallLetterVisible(VolumeType type)
        {
            // Only FIR, LCP and KDPMVL volumes expose frequencies and call sign; every other type
            // returns false.
            switch (type)
            {
                case VolumeType.FIR:
                case VolumeType.LCP:
                case VolumeType.KDPMVL:
                    return true;
                default:
                    return false;
            }
        }

        public bool HasChild(AirspaceVolume s)
        {
            // A volume counts as containing itself. The search then goes depth-first through the
            // children and stops at the first match.
            if (ReferenceEquals(s, this))
                return true;
            foreach (AirspaceVolume volume in _children)
                if (volume.HasChild(s))
                    return true;
            return false;
        }

        public override ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            // The checks run in a fixed order and the first failure is stored through
            // SetIsValidate and returned. Later rules are not evaluated once an earlier one fails.
            ValidateResult res = base.ExecuteValidate(raisePropertyChangedEvent);
            if (!res.Ok)
                return SetIsValidate(res, raisePropertyChangedEvent);
            if (string.IsNullOrWhiteSpace(_code))
                return SetIsValidate(new ValidateResult(false, "Код должен быть определен"), raisePropertyChangedEvent);

            // For example, code "1ABC" passes the blank check but fails here because its first
            // character is a digit.
            if (!char.IsLetter(_code[0]))
                return SetIsValidate(new ValidateResult(false, "Код должен начинаться с буквы"), raisePropertyChangedEvent);

            // Only a trailing ordinary space is rejected; other trailing whitespace such as a tab
            // passes.
            if (_code.EndsWith(" "))
                return SetIsValidate(new ValidateResult(false, "Код не должен оканчиваться пробелами"), raisePropertyChangedEvent);

            switch (ShapeType)
            {
                case VolumeShapeType.Polygon:
                    // A Polygon volume is acceptable with either a border, children, or a nonzero
                    // radius. The other shapes skip this rule.
                    if (!HasBorder() && _children.Count == 0 && _radius.Equals(0d))
                        return SetIsValidate(new ValidateResult(false, "Граница должна быть определена"),
                                             raisePropertyChangedEvent);
                    break;
            }

            // The current map may turn res into a failure through the ref parameter, which the
            // next line checks; without a current map this check is skipped.
            if (!ReferenceEquals(null, Map.Current))
                Map.Current.CheckNewCode(_code, this, ref res);

            if (!res.Ok) return SetIsValidate(res, raisePropertyChangedEvent);

            // DateTime.MinValue marks an unset date, so the order rule applies only when both
            // dates are set.
            if (_endDate != DateTime.MinValue && _beginDate != DateTime.MinValue && _beginDate > _endDate)
                return SetIsValidate(new ValidateResult(false, "Дата окончания действия объекта не может быть раньше даты начала"), raisePropertyChangedEvent);

            if (_radius < 0)
                return SetIsValidate(new ValidateResult(false, "Радиус зоны не может быть меньше нуля"), raisePropertyChangedEvent);

            // Equal heights pass; only a top strictly below the bottom fails, and the message
            // quotes the bottom value.
            if (_top < _bottom)
                return SetIsValidate(new ValidateResult(false, string.Format("Верхняя граница зоны не может быть меньше нижней ({0})", _bottom)), raisePropertyChangedEvent);


            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);

        }

        #region Availability

        [XmlArray("Children")]
        [XmlArrayItem("Child")]
        public List<ObjectReference<AirspaceVolume>> ChildrenObjRef
        {
            get { return _childrenObjRef; }
            set { _childrenObjRef = value; }
        }
        List<ObjectReference<AirspaceVolume>> _childrenObjRef;

        [XmlArray("Border")]
        [XmlArrayItem("Coordinate")]
        public List<LatLonCoordinate> BorderObjRef
        {
            get { return _borderObjRef; }
            set { _borderObjRef = value; }
        }
        List<LatLonCoordinate> _borderObjRef;

        /// <summary>
        ///   Подготовка перед сериализацией.
        /// </summary>
        public override void PrepareToXmlSerialization()
        {
            base.PrepareToXmlSerialization();

            // Wraps every child in an ObjectReference and converts the border to
            // latitude/longitude. A null border is written as a null list, which the
            // deserialization side turns back into a null border.
            _childrenObjRef = _children.ConvertAll(p => new ObjectReference<AirspaceVolume>(p));

            _borderObjRef = ReferenceEquals(null, _border) ? null : _border.ConvertAll(p => new LatLonCoordinate { Latitude = p.Latitude, Longitude = p.Longitude });

            // Для всех children задается PrepareToXmlSerialization

            foreach (ObjectReference<AirspaceVolume> volume in _childrenObjRef)
            {
                // Children are prepared while their references still hold the object. The reset
                // below would make volume.Object unavailable for the ones the map owns.
                volume.Object.PrepareToXmlSerialization();
            }

            // Объемы из Map.Current удаляются из _childrenObjRef чтобы не дублировать их при сериализации
            if (!ReferenceEquals(null, Map.Current))
            {
                foreach (ObjectReference<AirspaceVolume> volume in _childrenObjRef)
                {
                    // Children that the current map also lists at top level keep only their
                    // reference, so the XML does not contain them twice.
                    // RestoreAfterXmlDeserialization resolves such references by ObjectId.
                    if (Map.Current.Volumes.ContainsByRE(volume.Object))
                        volume.ResetObject();
                }
            }
        }

        /// <summary>
        ///  Команда после сериализации
        /// </summary>
        public override void RestoreAfterXmlSerialization()
        {
            // Undoes the preparation after writing. Only children whose object was kept inline are
            // recursed into, then the reference list is dropped.
            base.RestoreAfterXmlSerialization();

            // для children восстнавока после сериализации
            for (int i = 0; i < _childrenObjRef.Count; i++)
                if (!ReferenceEquals(null, _childrenObjRef[i].Object))
                    _childrenObjRef[i].Object.RestoreAfterXmlSerialization();

            _childrenObjRef = null;
        }

        /// <summary>
        /// Команда после десериализации
        /// </summary>
        public override void RestoreAfterXmlDeserialization(object parameter)
        {
            // The parameter is expected to be the Map being loaded; any other value leaves map
            // null, and children stored only by reference are then skipped.
            Map map = parameter as Map;
            base.RestoreAfterXmlDeserialization(parameter);

            #region Восстанавливаем border

            // A missing border list turns the border into null. Otherwise the existing EventedList
            // is refilled through its List member instead of calling Add on the EventedList.
            if (ReferenceEquals(null, _borderObjRef))
                _border = null;
            else
            {
                _border.List.Clear();
                _border.List.AddRange(_borderObjRef.ConvertAll(p => Coordinate.FromGeographical(p.Latitude, p.Longitude)));
            }

            #endregion

            List<AirspaceVolume> children = new List<AirspaceVolume>(_childrenObjRef.Count);
            foreach (ObjectReference<AirspaceVolume> volume in _childrenObjRef)
            {
                // Inline children are used directly. Reference-only children are looked up in
                // map.Volumes by ObjectId; a missing one is logged as a warning and left out.
                if (!ReferenceEquals(null, volume.Object))
                    children.Add(volume.Object);
                else
                {
                    if (!ReferenceEquals(null, map))
                    {
                        AirspaceVolume v = map.Volumes.Find(obj => obj.ObjectId == volume.ObjectId);
                        if (ReferenceEquals(null, v))
                            Utils.Log.Add($"Пространство с ObjectId == {volume.ObjectId} не найдено", LogRecordType.Warning);
                        else
                            children.Add(v);
                    }
                }
            }

            for (int i = 0; i < children.Count; i++)
            {
                // Each child is restored recursively and linked to this parent without raising
                // "Parent", so rebuilding the tree produces no change notifications for the parent
                // link.
                children[i].RestoreAfterXmlDeserialization(parameter);
                children[i].SetParent(this, false);
            }

            // The contents are replaced through the underlying List, so the EventedList instance
            // and any handlers attached to it stay the same.
            _children.List.Clear();
            _children.List.AddRange(children);

        }
        #endregion

        #region IEquatable, IComparable

        public bool Equals(AirspaceVolume other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Equality covers the base fields, type, heights, the three contact strings, center
            // and radius. Shape type, small radius, angles, border, children and schedule are
            // ignored, so two volumes with different borders can still compare equal.
            return base.Equals(other) && Equals(other._type, _type) && other._top == _top && other._bottom == _bottom && Equals(other._frequencies, _frequencies) && Equals(other._callLetter, _callLetter) && Equals(other._aftnAddr, _aftnAddr) && Equals(other._center, _center) && other._radius.Equals(_radius);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The as cast yields null for any other type, which the typed Equals turns into false.
            return Equals(obj as AirspaceVolume);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                // The hash mixes fields with the factor 397 in an unchecked context, so overflow
                // wraps instead of throwing. Children and border are left out as in Equals, so
                // equal volumes get equal hash codes.
                result = (result * 397) ^ _type.GetHashCode();
                result = (result * 397) ^ _top;
                result = (result * 397) ^ _bottom;
                result = (result * 397) ^ (_frequencies != null ? _frequencies.GetHashCode() : 0);
                result = (result * 397) ^ (_callLetter != null ? _callLetter.GetHashCode() : 0);
                result = (result * 397) ^ (_aftnAddr != null ? _aftnAddr.GetHashCode() : 0);
                result = (result * 397) ^ (_center != null ? _center.GetHashCode() : 0);
                result = (result * 397) ^ _radius.GetHashCode();
                return result;
            }
        }

        public static bool operator ==(AirspaceVolume left, AirspaceVolume right)
        {
            // object.Equals(left, right) returns true for two nulls, false when exactly one is
            // null, and otherwise calls the virtual Equals, so these operators do not throw on
            // null operands.
            return Equals(left, right);
        }

        public static bool operator !=(AirspaceVolume left, AirspaceVolume right)
        {
            return !Equals(left, right);
        }
        #endregion

        #region BaseObject

        /// <summary>
        /// Поиск совпадающего объекта в списке
        /// </summary>
        public virtual AirspaceVolume FindEqual(List<AirspaceVolume> list)
        {
            // A match needs the same Type and a Code equal ignoring case. The first match in list
            // order is returned, or null when there is none.
            return list.Find(av => av.Type == Type && string.Compare(av.Code, Code, true) == 0);
        }
        #endregion

        #region Compare
        /// <summary>
        /// Сравнение объекта карты с заданным
        /// </summary>
        public virtual CompareResults<AirspaceVolume> GetCompareResults(AirspaceVolume another)
        {
            AirspaceVolume mapAV = this;
            AirspaceVolume foreignAV = another;
            CompareResults<AirspaceVolume> res = new CompareResults<AirspaceVolume>(mapAV, foreignAV);

            // The initial Type comes from Equals. When this volume is a Sector, another must also
            // be a Sector or the cast throws. The line near the end overwrites this value from the
            // number of differences.
            res.Type = (mapAV is Sector) ? (((Sector)mapAV).Equals((Sector)foreignAV) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals) : (mapAV.Equals(foreignAV) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals);

            if ((mapAV is Sector) && (foreignAV is Sector))
            {
                Sector mapSec = mapAV as Sector;
                Sector foreignSec = foreignAV as Sector;

                // Norm values are compared only when both volumes are sectors.
                if (!mapSec.MaxNorm.Equals(foreignSec.MaxNorm))
                    res.Differences.Add(new CRDiff("MaxNorm", mapSec.MaxNorm, foreignSec.MaxNorm));

                if (!mapSec.Norm.Equals(foreignSec.Norm))
                    res.Differences.Add(new CRDiff("Norm", mapSec.Norm, foreignSec.Norm));
            }

            if (mapAV.AftnAddr != foreignAV.AftnAddr) res.Differences.Add(new CRDiff("AftnAddr", mapAV.AftnAddr, foreignAV.AftnAddr));
            if (!mapAV.Angle.Equals(foreignAV.Angle)) res.Differences.Add(new CRDiff("Angle", mapAV.Angle, foreignAV.Angle));
            if (!mapAV.AngleEnd.Equals(foreignAV.AngleEnd)) res.Differences.Add(new CRDiff("AngleEnd", mapAV.AngleEnd, foreignAV.AngleEnd));
            if (!mapAV.Bottom.Equals(foreignAV.Bottom)) res.Differences.Add(new CRDiff("Bottom", mapAV.Bottom, foreignAV.Bottom));
            if (mapAV.CallLetter != foreignAV.CallLetter) res.Differences.Add(new CRDiff("CallLetter", mapAV.CallLetter, foreignAV.CallLetter));

            if (mapAV.Center != foreignAV.Center) res.Differences.Add(new CRDiff("Center", mapAV.Center, foreignAV.Center));
            if (mapAV.Frequencies != foreignAV.Frequencies) res.Differences.Add(new CRDiff("Frequencies", mapAV.Frequencies, foreignAV.Frequencies));
            if (!mapAV.Radius.Equals(foreignAV.Radius)) res.Differences.Add(new CRDiff("Radius", mapAV.Radius, foreignAV.Radius));
            if (!mapAV.RadiusSmall.Equals(foreignAV.RadiusSmall)) res.Differences.Add(new CRDiff("RadiusSmall", mapAV.RadiusSmall, foreignAV.RadiusSmall));
            if (!mapAV.ShapeType.Equals(foreignAV.ShapeType)) res.Differences.Add(new CRDiff("ShapeType", mapAV.ShapeType, foreignAV.ShapeType));
            if (!mapAV.Top.Equals(foreignAV.Top)) res.Differences.Add(new CRDiff("Top", mapAV.Top, foreignAV.Top));
            if (!mapAV.Type.Equals(foreignAV.Type)) res.Differences.Add(new CRDiff("Type", mapAV.Type, foreignAV.Type));
            // Both WorkingTimeRange getters create a default schedule when none exists, so both
            // values are non-null here and the comparison always runs.
            if (!ReferenceEquals(null, mapAV.WorkingTimeRange) && !ReferenceEquals(null, foreignAV.WorkingTimeRange))
                if (mapAV.WorkingTimeRange != foreignAV.WorkingTimeRange) res.Differences.Add(new CRDiff("WorkingTimeRange", mapAV.WorkingTimeRange, foreignAV.WorkingTimeRange));

            if (mapAV.BeginDate != foreignAV.BeginDate) res.Differences.Add(new CRDiff("BeginDate", mapAV.BeginDate, foreignAV.BeginDate));
            if (mapAV.Code != foreignAV.Code) res.Differences.Add(new CRDiff("Code", mapAV.Code, foreignAV.Code));

            if (mapAV.CodeLat != foreignAV.CodeLat) res.Differences.Add(new CRDiff("CodeLat", mapAV.CodeLat, foreignAV.CodeLat));
            if (mapAV.EndDate != foreignAV.EndDate) res.Differences.Add(new CRDiff("EndDate", mapAV.EndDate, foreignAV.EndDate));

            if (mapAV.Id != foreignAV.Id) res.Differences.Add(new CRDiff("Id", mapAV.Id, foreignAV.Id));
            try
            {
                if (mapAV.Name != foreignAV.Name) res.Differences.Add(new CRDiff("Name", mapAV.Name, foreignAV.Name));
            }
            catch (Exception)
            {
                throw;
            }


            // The final verdict depends only on the collected differences: any listed field that
            // differs makes the result ExistInBothListButNotEquals.
            res.Type = (res.Differences.Count == 0) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;

            // Display names for the differences are resolved against the map-side volume before
            // the result is returned.
            CompareHandler.SetDisplayNamesInDifferences(res, mapAV);
            return res;
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Проверяет, является ли тип зоны такой, что по умолчанию активация этой зоны закрыта
        /// </summary>
        public static bool IsDefaultClosed(VolumeType volumeType)
        {
            // Returns true for the same ten types that IsRestrictionType accepts. Editing one list
            // without the other makes default-closed and restriction zones diverge.
            switch (volumeType)
            {
                case VolumeType.RestrictedZone:
                case VolumeType.RAR:
                case VolumeType.Meteo:
                case VolumeType.ConstraintsZone:
                case VolumeType.DangerousZone:
                case VolumeType.MilitarySpace:
                case VolumeType.TrainingZone:
                case VolumeType.Notification:
                case VolumeType.TempRestriction:
                case VolumeType.LocalRestriction:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Constraint

        public static bool IsRestrictionType(VolumeType volumeType)
        {
            // Drives the static RestrictionZoneTypes list and the forced caption display in
            // OnDeserializedMethod.
            switch (volumeType)
            {
                case VolumeType.RestrictedZone:
                case VolumeType.ConstraintsZone:
                case VolumeType.RAR:
                case VolumeType.Meteo:
                case VolumeType.DangerousZone:
                case VolumeType.MilitarySpace:
                case VolumeType.TrainingZone:
                case VolumeType.Notification:
                case VolumeType.TempRestriction:
                case VolumeType.LocalRestriction:
                    return true;
                default:
                    return false;
            }
        }
		#endregion

        #region Make volume

        /// <summary>
        /// Объединение заранее распарсеных полигонов
        /// </summary>
        /// <param name="borders">Список границ полигонов</param>
        /// <returns>Объединенный полигон</returns>
        public static List<List<Coordinate>> UniteBorders(List<List<Coordinate>> borders)
        {
            // Returns an empty list when the union fails.
            List<List<Coordinate>> result = new List<List<Coordinate>>();
            // Clipper works on integer points, so all borders are mapped through one pair of axes.
            // The axes span their common bounds on the value side and 0 to long.MaxValue / 2 on
            // the chart side, which keeps every polygon on the same grid.
            Bounds bounds = Bounds.GetCommonBounds(borders.ConvertAll(b => Coordinate.ComputeBounds(b)));
            Axis axisX = new Axis { IntervalOfValues = new Interval(bounds.MinX, bounds.Width), IntervalOfChartValues = new Interval(0, long.MaxValue / 2) };
            Axis axisY = new Axis { IntervalOfValues = new Interval(bounds.MinY, bounds.Height), IntervalOfChartValues = new Interval(0, long.MaxValue / 2) };

            ClipperLib.Clipper cl = new ClipperLib.Clipper();

            for (int i = 0; i < borders.Count; i++)
            {
                // Every border is added as a subject polygon. Union needs no clip polygons, so
                // overlapping borders merge into one outline.
                cl.AddPolygon(borders[i].ConvertAll(c => new ClipperLib.IntPoint((long)Math.Round(axisX.ValueToChart(c.X)), (long)Math.Round(axisY.ValueToChart(c.Y)))), ClipperLib.PolyType.ptSubject);
            }

            List<ClipperLib.ExPolygon> solutionPoly = new List<ClipperLib.ExPolygon>();
            bool result_union = cl.Execute(ClipperLib.ClipType.ctUnion, solutionPoly);

            if (!result_union) return result;

            for (int i = 0; i < solutionPoly.Count; i++)
            {
                ClipperLib.ExPolygon ep = solutionPoly[i];
                // Only the outer ring of each resulting ExPolygon is converted back; holes are
                // dropped. Each output list is one separate merged outline.
                result.Add(ep.outer.ConvertAll(p => new Coordinate( axisX.ValueFromChart(p.X) , axisY.ValueFromChart(p.Y))));
            }

            return result;
        }

        /// <summary>
        /// Метод создает из ResRegion ZENDALORMap.AirspaceVolume
        /// </summary>
        /// <param name="border">Массив точек полигона</param>
        /// <param>Ширина приоритетной обработки</param>
        /// <returns>ZENDALORMap.AirspaceVolume</returns>
        public static AirspaceVolume MakeVolume(IList<Coordinate> border, double width, int side)
        {
            // Builds a closed band around the polyline. side 0 keeps the left strip between the
            // left offset and the line, side 1 the right strip, and side 2 the band between both
            // offsets. Any other side value leaves the border empty.
            AirspaceVolume volumeFinalResultRegion = new AirspaceVolume();
            List<Coordinate> newborderleft = new List<Coordinate>();
            List<Coordinate> newborderright = new List<Coordinate>();
            IList<Coordinate> intersectionPoints = new List<Coordinate>();
            IList<PointD> intersectionPointsFloat = new List<PointD>();
            List<CircleRegion> newcounteredcircles = new List<CircleRegion>();
            List<PointD> NewCounterBorder = new List<PointD>();
            // Resampling step and envelope radius for circle mode. width / sin(atan(20)) = width ·
            // √401 / 20 ≈ 1.00125 · width; for example, width 10 gives a step of 1 and a circle
            // radius of about 10.0125.
            double segmentDistance = width / 10;
            double circleRadius = (width / Math.Sin(Math.Atan(2 * width / segmentDistance)));
            // 0 means no offsetting, 1 means parallel-line offsetting, and 2 means the circle
            // envelope. The end-cap code below runs only for mode 2.
            int counterregiontype = 0;
            // In circle mode, pairs of circles whose indices differ by more than two thirds of the
            // circle count do not contribute points. With 30 circles, pairs with j − i above 20
            // are skipped.
            double maxdelta = (double)2 / 3;
            try
            {
                //Если ширина приоритетной обработки > 0 то выполняем сдвиг линии границы зоны
                if (width > 0 && border.Count > 1)
                {
                    // Both extremes are seeded from the first segment, then every segment is
                    // scanned.
                    double maxLineLength = Coordinate.DistanceBetween(border[0], border[1]);
                    double minLineLength = Coordinate.DistanceBetween(border[0], border[1]);
                    for (int i = 0; i < border.Count - 1; i++)
                        maxLineLength = Math.Max(maxLineLength, Coordinate.DistanceBetween(border[i], border[i + 1]));
                    for (int i = 0; i < border.Count - 1; i++)
                        minLineLength = Math.Min(minLineLength, Coordinate.DistanceBetween(border[i], border[i + 1]));
                    // Parallel offsetting is used only when every segment is longer than the width
                    // and there are at least three points. Otherwise the circle envelope is used,
                    // which also handles short segments.
                    if (minLineLength > width && border.Count > 2)
                    {
                        counterregiontype = 1;
                        // Walks consecutive vertex triples (i, i+1, i+2), so n points give n − 2
                        // corners. Each triple is projected with FromGeographical, and
                        // perpendiculars at the segment ends give points at distance width on both
                        // sides. Their left/right position relative to the segment direction
                        // decides which list each one joins.
                        for (int i = 0; i < border.Count - 2; i++)
                        {
                            Coordinate tmp1 = Coordinate.FromGeographical(border[i].Latitude, border[i].Longitude);
                            Coordinate tmp2 = Coordinate.FromGeographical(border[i + 1].Latitude, border[i + 1].Longitude);
                            Coordinate tmp3 = Coordinate.FromGeographical(border[i + 2].Latitude, border[i + 2].Longitude);
                            // The same list is reused here as the triangle of the three vertices
                            // that AddCornerPoint tests the corner against.
                            intersectionPointsFloat.Clear();
                            intersectionPointsFloat.Add(new PointD(tmp1.X, tmp1.Y));
                            intersectionPointsFloat.Add(new PointD(tmp2.X, tmp2.Y));
                            intersectionPointsFloat.Add(new PointD(tmp3.X, tmp3.Y));
                            Line line1 = Line.LineFromTwoPoints(tmp1.X, tmp1.Y, tmp2.X, tmp2.Y);
                            Line line2 = Line.LineFromTwoPoints(tmp2.X, tmp2.Y, tmp3.X, tmp3.Y);
                            Line perpLine1 = Line.GetPerpendicularLine(line1, tmp1.X, tmp1.Y);
                            Line perpLine2 = Line.GetPerpendicularLine(line1, tmp2.X, tmp2.Y);
                            Line perpLine3 = Line.GetPerpendicularLine(line2, tmp2.X, tmp2.Y);
                            Line perpLine4 = Line.GetPerpendicularLine(line2, tmp3.X, tmp3.Y);
                            PointD[] p1 = Line.GetPointsByDistance(perpLine1, tmp1.X, tmp1.Y, width);
                            PointD[] p2 = Line.GetPointsByDistance(perpLine2, tmp2.X, tmp2.Y, width);
                            PointD[] p3 = Line.GetPointsByDistance(perpLine3, tmp2.X, tmp2.Y, width);
                            PointD[] p4 = Line.GetPointsByDistance(perpLine4, tmp3.X, tmp3.Y, width);
                            CoordinatePosition posP1P2 = new Coordinate(p1[0].X, p1[0].Y).GetPointPosition(tmp1, tmp2);
                            CoordinatePosition posP2P1 = new Coordinate(p2[0].X, p2[0].Y).GetPointPosition(tmp1, tmp2);
                            CoordinatePosition posP3P4 = new Coordinate(p3[0].X, p3[0].Y).GetPointPosition(tmp2, tmp3);
                            CoordinatePosition posP4P3 = new Coordinate(p4[0].X, p4[0].Y).GetPointPosition(tmp2, tmp3);
                            // For the first triple only, the offset points at the first vertex
                            // start both lists: the left one goes to newborderleft and the right
                            // one to newborderright.
                            if (i == 0)
                            {
                                if (posP1P2 == CoordinatePosition.Left)
                                {
                                    newborderleft.Add(new Coordinate(p1[0].X, p1[0].Y));
                                    newborderright.Add(new Coordinate(p1[1].X, p1[1].Y));
                                }
                                if (posP1P2 == CoordinatePosition.Right)
                                {
                                    newborderleft.Add(new Coordinate(p1[1].X, p1[1].Y));
                                    newborderright.Add(new Coordinate(p1[0].X, p1[0].Y));
                                }
                            }

                            // The four branches cover the combinations of sides for p1[0] and
                            // p4[0]. Each branch intersects lines parallel to both segments
                            // through same-side points, giving the offset corner at the middle
                            // vertex. If either position is neither Left nor Right, no branch
                            // matches and that corner is skipped.
                            if (posP1P2 == CoordinatePosition.Left && posP4P3 == CoordinatePosition.Left)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderleft, CoordinatePosition.Left, CoordinatePosition.Right, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderright, CoordinatePosition.Right, CoordinatePosition.Left, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                            }

                            if (posP1P2 == CoordinatePosition.Right && posP4P3 == CoordinatePosition.Right)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderright, CoordinatePosition.Right, CoordinatePosition.Left, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderleft, CoordinatePosition.Left, CoordinatePosition.Right, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                            }

                            // Here p4's points are on opposite indices, so p4[1] pairs with p1[0]
                            // to keep both parallel lines on the same side of the path.
                            if (posP1P2 == CoordinatePosition.Left && posP4P3 == CoordinatePosition.Right)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderleft, CoordinatePosition.Left, CoordinatePosition.Right, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderright, CoordinatePosition.Right, CoordinatePosition.Left, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                            }

                            if (posP1P2 == CoordinatePosition.Right && posP4P3 == CoordinatePosition.Left)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderright, CoordinatePosition.Right, CoordinatePosition.Left, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                AddCornerPoint(newborderleft, CoordinatePosition.Left, CoordinatePosition.Right, pos11, tmp1, tmp2, tmp3, width, intersectionPointsFloat, p2, p3, posP2P1, posP3P4);
                            }

                            // For the last triple, the offset points at the final vertex end both
                            // lists.
                            if (i == border.Count - 3)
                            {
                                if (posP4P3 == CoordinatePosition.Left)
                                {
                                    newborderleft.Add(new Coordinate(p4[0].X, p4[0].Y));
                                    newborderright.Add(new Coordinate(p4[1].X, p4[1].Y));
                                }
                                if (posP4P3 == CoordinatePosition.Right)
                                {
                                    newborderleft.Add(new Coordinate(p4[1].X, p4[1].Y));
                                    newborderright.Add(new Coordinate(p4[0].X, p4[0].Y));
                                }
                            }
                        }
                    }
                    else
                    {

                        // Circle mode. Each segment is split every segmentDistance when the
                        // longest one exceeds it. The original last point is appended, and the
                        // parameter is rebound to the resampled list, which the side assembly
                        // below then uses.
                        if (maxLineLength > segmentDistance)
                        {
                            for (int i = 0; i < border.Count - 1; i++)
                            {
                                NewCounterBorder.AddRange(GeometryService.Split(new PointD(border[i].X, border[i].Y),
                                    new PointD(border[i + 1].X, border[i + 1].Y), segmentDistance));
                            }
                        }
                        Coordinate bordertmp = border[border.Count - 1];
                        border = new List<Coordinate>();
                        for (int i = 0; i < NewCounterBorder.Count; i++)
                        {
                            border.Add(new Coordinate(NewCounterBorder[i].X, NewCounterBorder[i].Y));
                        }
                        border.Add(bordertmp);
                        counterregiontype = 2;
                        // Places a circle of radius circleRadius on every resampled point; the
                        // outline of their union forms the offset lines.
                        for (int i = 0; i < border.Count; i++)
                        {
                            newcounteredcircles.Add(new CircleRegion(border[i].X, border[i].Y, circleRadius, 0, true));
                        }

                        // For every pair of intersecting circles, intersection points lying
                        // strictly inside any circle are removed, so only points on the outer
                        // envelope remain. k advances only after a point survives every circle,
                        // because RemoveAt shifts the next point into the current index.
                        for (int i = 0; i < newcounteredcircles.Count - 1; i++)
                        {
                            for (int j = i + 1; j < newcounteredcircles.Count; j++)
                            {
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(newcounteredcircles[i], newcounteredcircles[j]);
                                if (intersectionPointsFloat.Count > 0)
                                {
                                    int k = 0;
                                    do
                                    {
                                        for (int l = 0; l < newcounteredcircles.Count; l++)
                                        {
                                            bool a = RegionService.IsPointInsideCircleWithOutBorder(intersectionPointsFloat[k].X,
                                                intersectionPointsFloat[k].Y, newcounteredcircles[l].X, newcounteredcircles[l].Y, circleRadius);
                                            if (a == true)
                                            {
                                                intersectionPointsFloat.RemoveAt(k);
                                                break;
                                            }
                                            if (l == newcounteredcircles.Count - 1)
                                            {
                                                k++;
                                            }
                                        }
                                    } while (k != intersectionPointsFloat.Count);

                                    for (int m = 0; m < intersectionPointsFloat.Count; m++)
                                    {
                                        CoordinatePosition posPoint1 =
                                            new Coordinate(intersectionPointsFloat[m].X, intersectionPointsFloat[m].Y).GetPointPosition(
                                                new Coordinate(newcounteredcircles[i].X, newcounteredcircles[i].Y),
                                                new Coordinate(newcounteredcircles[j].X, newcounteredcircles[j].Y));

                                        // Points from pairs that are far apart along the path are
                                        // discarded by marking them Nowhere, so they join neither
                                        // list.
                                        if (j - i > maxdelta * newcounteredcircles.Count)
                                        {
                                            posPoint1 = CoordinatePosition.Nowhere;
                                        }

                                        // The side of a surviving point is measured against the
                                        // direction from circle i to circle j, which puts it into
                                        // the left or right list.
                                        if (posPoint1 == CoordinatePosition.Left)
                                        {
                                            newborderleft.Add(new Coordinate(intersectionPointsFloat[m].X,
                                                intersectionPointsFloat[m].Y));
                                        }
                                        if (posPoint1 == CoordinatePosition.Right)
                                        {
                                            newborderright.Add(new Coordinate(intersectionPointsFloat[m].X,
                                                intersectionPointsFloat[m].Y));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (side == 0)
                    {
                        for (int k = 0; k < newborderleft.Count; k++)
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[k]);
                        }
                        // For an open path in circle mode, a cap point is added. Two circles, one
                        // centred on the end vertex and one on the last offset point, both take
                        // the distance between them as radius, so each intersection forms an
                        // equilateral triangle with them. The intersection farther from the
                        // second-to-last vertex is kept, so the cap sits beyond the end.
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2 && newborderleft.Count > 0)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderleft[newborderleft.Count - 1], border[border.Count - 1]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[newborderleft.Count - 1].X, newborderleft[newborderleft.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                    Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }

                        }
                        else
                        {
                            // A closed path needs no cap: the first left point is repeated to join
                            // the left chain.
                            volumeFinalResultRegion.Border.Add(newborderleft[0]);
                        }
                        // The original path is appended in reverse, so the ring runs out along the
                        // left offset and back along the line.
                        for (int k = border.Count - 1; k >= 0; k--)
                        {
                            volumeFinalResultRegion.Border.Add(border[k]);
                        }
                        // Cap at the start of the path: same construction as above, but the kept
                        // intersection is the one farther from the second vertex.
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2 && newborderleft.Count > 0)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderleft[0], border[0]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[0].X, newborderleft[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(border[border.Count - 1]);
                        }
                        // Repeating the first point closes the ring.
                        volumeFinalResultRegion.Border.Add(volumeFinalResultRegion.Border[0]);
                    }

                    if (side == 1)
                    {
                        // Right strip: the original path runs forward, then a cap, then the right
                        // offset in reverse, so the ring keeps one turning direction.
                        for (int k = 0; k < border.Count; k++)
                        {
                            volumeFinalResultRegion.Border.Add(border[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2 && newborderright.Count > 0)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderright[newborderright.Count - 1], border[border.Count - 1]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderright[newborderright.Count - 1].X, newborderright[newborderright.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(border[0]);
                        }
                        for (int k = newborderright.Count - 1; k >= 0; k--)
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2 && newborderright.Count > 0)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderright[0], border[0]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderright[0].X, newborderright[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[newborderright.Count - 1]);
                        }
                        volumeFinalResultRegion.Border.Add(volumeFinalResultRegion.Border[0]);
                    }

                    if (side == 2)
                    {
                        // Full band: left offset forward, caps from both sides at the end, right
                        // offset in reverse, and caps from both sides at the start.
                        for (int k = 0; k < newborderleft.Count; k++)
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderleft[newborderleft.Count - 1], border[border.Count - 1]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[newborderleft.Count - 1].X, newborderleft[newborderleft.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                                // The second end cap is built from the right offset's last point,
                                // in the same way as the left one.
                                tmpradius = Coordinate.DistanceBetween(newborderright[newborderright.Count - 1], border[border.Count - 1]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(newborderright[newborderright.Count - 1].X, newborderright[newborderright.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[0]);
                        }
                        for (int k = newborderright.Count - 1; k >= 0; k--)
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderright[0], border[0]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(newborderright[0].X, newborderright[0].Y, tmpradius, 0, true),
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                                // The start cap from the left side, which leads the ring back
                                // toward the first left point.
                                tmpradius = Coordinate.DistanceBetween(newborderleft[0], border[0]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[0].X, newborderleft[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[newborderright.Count - 1]);
                        }
                        volumeFinalResultRegion.Border.Add(volumeFinalResultRegion.Border[0]);
                    }

                }
                else
                {
                    volumeFinalResultRegion.Border.AddRange(border);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and a volume with the plain border is returned instead.
                // In circle mode the parameter may already hold the resampled points by then.
                Utils.Log.Add(ex);

                //Создаем временную зону без приоритетной обработки
                volumeFinalResultRegion = new AirspaceVolume();
                volumeFinalResultRegion.Border.AddRange(border);
                return volumeFinalResultRegion;
            }

            return volumeFinalResultRegion;
        }

        /// <summary>
        /// Добавляет точку излома смещенной границы с учетом острых углов
        /// </summary>
        static void AddCornerPoint(List<Coordinate> target, CoordinatePosition sidePos, CoordinatePosition otherPos, PointD cornerPoint,
            Coordinate tmp1, Coordinate tmp2, Coordinate tmp3, double width, IList<PointD> trianglePoints,
            PointD[] p2, PointD[] p3, CoordinatePosition posP2P1, CoordinatePosition posP3P4)
        {
            // Parallel segments have no intersection, so no corner point is added for them.
            if (cornerPoint == null)
                return;

            // A corner more than 1.5 · width from the middle vertex and outside the triangle of
            // the three vertices marks a sharp turn, so it is beveled. For example, width 10
            // bevels a corner 20 away but keeps one 12 away.
            if (Line.GetLength(new PointD(tmp2.X, tmp2.Y), cornerPoint) > 3 * width / 2 && !RegionService.IsPointInside(cornerPoint, trianglePoints))
            {
                // Candidates at distance width from the middle vertex toward the corner. The one
                // on sidePos relative to the first segment is chosen; if neither qualifies,
                // nothing is added.
                PointD[] shifted = Line.GetPointsByDistance(Line.LineFromTwoPoints(tmp2.X, tmp2.Y, cornerPoint.X, cornerPoint.Y), tmp2.X, tmp2.Y, width);
                CoordinatePosition pos = new Coordinate(shifted[0].X, shifted[0].Y).GetPointPosition(tmp1, tmp2);
                int index;
                if (pos == sidePos)
                    index = 0;
                else if (pos == otherPos && new Coordinate(shifted[1].X, shifted[1].Y).GetPointPosition(tmp1, tmp2) == sidePos)
                    index = 1;
                else
                    return;

                // The shortened point replaces the corner only if it also lies on sidePos relative
                // to the second segment.
                if (new Coordinate(shifted[index].X, shifted[index].Y).GetPointPosition(tmp2, tmp3) == sidePos)
                    cornerPoint = shifted[index];

                // Chooses, from the perpendicular pairs at the middle vertex, the point on this
                // side for each segment. An unclassified side aborts without adding anything.
                int p2Index = posP2P1 == sidePos ? 0 : (posP2P1 == otherPos ? 1 : -1);
                int p3Index = posP3P4 == sidePos ? 0 : (posP3P4 == otherPos ? 1 : -1);
                if (p2Index < 0 || p3Index < 0)
                    return;

                // Adds the end of the first segment's offset, the corner, and the start of the
                // second segment's offset, in path order.
                target.Add(new Coordinate(p2[p2Index].X, p2[p2Index].Y));
                target.Add(new Coordinate(cornerPoint.X, cornerPoint.Y));
                target.Add(new Coordinate(p3[p3Index].X, p3[p3Index].Y));
            }
            else
            {
                target.Add(new Coordinate(cornerPoint.X, cornerPoint.Y));
            }
        }

        /// <summary>
        /// Same band construction as MakeVolume, with two differences. Each offset corner is the
        /// plain intersection of the two parallel lines, added whenever it exists, with no
        /// sharp-turn bevel. The circle-mode end caps run without checking that the offset lists
        /// are non-empty.
        /// </summary>
        public static AirspaceVolume MakeVolume1994(IList<Coordinate> border, double width, int side)
        {
            AirspaceVolume volumeFinalResultRegion = new AirspaceVolume();

            List<Coordinate> newborderleft = new List<Coordinate>();
            List<Coordinate> newborderright = new List<Coordinate>();
            IList<Coordinate> intersectionPoints = new List<Coordinate>();
            List<CircleRegion> newcounteredcircles = new List<CircleRegion>();
            List<PointD> NewCounterBorder = new List<PointD>();
            double segmentDistance = width / 10;
            double circleRadius = (width / Math.Sin(Math.Atan(2 * width / segmentDistance)));
            int counterregiontype = 0;
            double maxdelta = (double)2 / 3;
            try
            {
                //Если ширина приоритетной обработки > 0 то выполняем сдвиг линии границы зоны
                if (width > 0 && border.Count > 1)
                {
                    double maxLineLength = Coordinate.DistanceBetween(border[0], border[1]);
                    double minLineLength = Coordinate.DistanceBetween(border[0], border[1]);
                    for (int i = 0; i < border.Count - 1; i++)
                        maxLineLength = Math.Max(maxLineLength, Coordinate.DistanceBetween(border[i], border[i + 1]));
                    for (int i = 0; i < border.Count - 1; i++)
                        minLineLength = Math.Min(minLineLength, Coordinate.DistanceBetween(border[i], border[i + 1]));
                    if (minLineLength > width && border.Count > 2)
                    {
                        counterregiontype = 1;
                        for (int i = 0; i < border.Count - 2; i++)
                        {
                            Coordinate tmp1 = Coordinate.FromGeographical(border[i].Latitude, border[i].Longitude);
                            Coordinate tmp2 = Coordinate.FromGeographical(border[i + 1].Latitude, border[i + 1].Longitude);
                            Coordinate tmp3 = Coordinate.FromGeographical(border[i + 2].Latitude, border[i + 2].Longitude);
                            Line line1 = Line.LineFromTwoPoints(tmp1.X, tmp1.Y, tmp2.X, tmp2.Y);
                            Line line2 = Line.LineFromTwoPoints(tmp2.X, tmp2.Y, tmp3.X, tmp3.Y);
                            Line perpLine1 = Line.GetPerpendicularLine(line1, tmp1.X, tmp1.Y);
                            Line perpLine2 = Line.GetPerpendicularLine(line1, tmp2.X, tmp2.Y);
                            Line perpLine3 = Line.GetPerpendicularLine(line2, tmp2.X, tmp2.Y);
                            Line perpLine4 = Line.GetPerpendicularLine(line2, tmp3.X, tmp3.Y);
                            PointD[] p1 = Line.GetPointsByDistance(perpLine1, tmp1.X, tmp1.Y, width);
                            PointD[] p2 = Line.GetPointsByDistance(perpLine2, tmp2.X, tmp2.Y, width);
                            PointD[] p3 = Line.GetPointsByDistance(perpLine3, tmp2.X, tmp2.Y, width);
                            PointD[] p4 = Line.GetPointsByDistance(perpLine4, tmp3.X, tmp3.Y, width);
                            CoordinatePosition posP1P2 = new Coordinate(p1[0].X, p1[0].Y).GetPointPosition(tmp1, tmp2);
                            CoordinatePosition posP2P1 = new Coordinate(p2[0].X, p2[0].Y).GetPointPosition(tmp1, tmp2);
                            CoordinatePosition posP3P4 = new Coordinate(p3[0].X, p3[0].Y).GetPointPosition(tmp2, tmp3);
                            CoordinatePosition posP4P3 = new Coordinate(p4[0].X, p4[0].Y).GetPointPosition(tmp2, tmp3);
                            if (i == 0)
                            {
                                if (posP1P2 == CoordinatePosition.Left)
                                {
                                    newborderleft.Add(new Coordinate(p1[0].X, p1[0].Y));
                                    newborderright.Add(new Coordinate(p1[1].X, p1[1].Y));
                                }
                                if (posP1P2 == CoordinatePosition.Right)
                                {
                                    newborderleft.Add(new Coordinate(p1[1].X, p1[1].Y));
                                    newborderright.Add(new Coordinate(p1[0].X, p1[0].Y));
                                }
                            }

                            if (posP1P2 == CoordinatePosition.Left && posP4P3 == CoordinatePosition.Left)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                // The corner goes straight into the list; the distance and
                                // triangle tests that MakeVolume performs in AddCornerPoint are
                                // absent here.
                                if (pos11 != null)
                                {
                                    newborderleft.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderright.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                            }

                            if (posP1P2 == CoordinatePosition.Right && posP4P3 == CoordinatePosition.Right)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderright.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderleft.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                            }

                            if (posP1P2 == CoordinatePosition.Left && posP4P3 == CoordinatePosition.Right)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderleft.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderright.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                            }

                            if (posP1P2 == CoordinatePosition.Right && posP4P3 == CoordinatePosition.Left)
                            {
                                Line line111 = Line.GetParallelLine(line1, p1[0].X, p1[0].Y);
                                Line line211 = Line.GetParallelLine(line2, p4[1].X, p4[1].Y);
                                PointD pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderright.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                                line111 = Line.GetParallelLine(line1, p1[1].X, p1[1].Y);
                                line211 = Line.GetParallelLine(line2, p4[0].X, p4[0].Y);
                                pos11 = Line.GetInteresectionPoint(line111, line211);
                                if (pos11 != null)
                                {
                                    newborderleft.Add(new Coordinate(pos11.X, pos11.Y));
                                }
                            }

                            if (i == border.Count - 3)
                            {
                                if (posP4P3 == CoordinatePosition.Left)
                                {
                                    newborderleft.Add(new Coordinate(p4[0].X, p4[0].Y));
                                    newborderright.Add(new Coordinate(p4[1].X, p4[1].Y));
                                }
                                if (posP4P3 == CoordinatePosition.Right)
                                {
                                    newborderleft.Add(new Coordinate(p4[1].X, p4[1].Y));
                                    newborderright.Add(new Coordinate(p4[0].X, p4[0].Y));
                                }
                            }

                        }
                    }
                    else
                    {

                        if (maxLineLength > segmentDistance)
                        {
                            for (int i = 0; i < border.Count - 1; i++)
                            {
                                NewCounterBorder.AddRange(GeometryService.Split(new PointD(border[i].X, border[i].Y),
                                    new PointD(border[i + 1].X, border[i + 1].Y), segmentDistance));
                            }
                        }
                        // As in MakeVolume, the parameter is rebound to the resampled path plus
                        // the original last point, and every later step works on that list.
                        Coordinate bordertmp = border[border.Count - 1];
                        border = new List<Coordinate>();
                        for (int i = 0; i < NewCounterBorder.Count; i++)
                        {
                            border.Add(new Coordinate(NewCounterBorder[i].X, NewCounterBorder[i].Y));

                        }
                        border.Add(bordertmp);
                        counterregiontype = 2;
                        for (int i = 0; i < border.Count; i++)
                        {
                            newcounteredcircles.Add(new CircleRegion(border[i].X, border[i].Y, circleRadius, 0, true));
                        }
                        // Declared here because the side assembly below declares its own local of
                        // the same type in each cap block.
                        List<PointD> intersectionPointsFloat = new List<PointD>();
                        for (int i = 0; i < newcounteredcircles.Count - 1; i++)
                        {
                            for (int j = i + 1; j < newcounteredcircles.Count; j++)
                            {
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(newcounteredcircles[i], newcounteredcircles[j]);
                                if (intersectionPointsFloat.Count > 0)
                                {
                                    int k = 0;
                                    do
                                    {
                                        for (int l = 0; l < newcounteredcircles.Count; l++)
                                        {
                                            bool a = RegionService.IsPointInsideCircleWithOutBorder(intersectionPointsFloat[k].X,
                                                intersectionPointsFloat[k].Y, newcounteredcircles[l].X, newcounteredcircles[l].Y, circleRadius);
                                            if (a == true)
                                            {
                                                intersectionPointsFloat.RemoveAt(k);
                                                break;
                                            }
                                            if (l == newcounteredcircles.Count - 1)
                                            {
                                                k++;
                                            }
                                        }
                                    } while (k != intersectionPointsFloat.Count);

                                    for (int m = 0; m < intersectionPointsFloat.Count; m++)
                                    {
                                        CoordinatePosition posPoint1 =
                                            new Coordinate(intersectionPointsFloat[m].X, intersectionPointsFloat[m].Y).GetPointPosition(
                                                new Coordinate(newcounteredcircles[i].X, newcounteredcircles[i].Y),
                                                new Coordinate(newcounteredcircles[j].X, newcounteredcircles[j].Y));

                                        if (j - i > maxdelta * newcounteredcircles.Count)
                                        {
                                            posPoint1 = CoordinatePosition.Nowhere;
                                        }

                                        if (posPoint1 == CoordinatePosition.Left)
                                        {
                                            newborderleft.Add(new Coordinate(intersectionPointsFloat[m].X,
                                                intersectionPointsFloat[m].Y));
                                        }
                                        if (posPoint1 == CoordinatePosition.Right)
                                        {
                                            newborderright.Add(new Coordinate(intersectionPointsFloat[m].X,
                                                intersectionPointsFloat[m].Y));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Side assembly and caps follow the same order as in MakeVolume: offset
                    // points, end cap, reversed path or offset, start cap, then the repeated first
                    // point to close.
                    if (side == 0)
                    {
                        for (int k = 0; k < newborderleft.Count; k++)
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderleft[newborderleft.Count - 1], border[border.Count - 1]);
                                List<PointD> intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[newborderleft.Count - 1].X, newborderleft[newborderleft.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                    Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }

                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[0]);
                        }
                        for (int k = border.Count - 1; k >= 0; k--)
                        {
                            volumeFinalResultRegion.Border.Add(border[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderleft[0], border[0]);
                                List<PointD> intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[0].X, newborderleft[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(border[border.Count - 1]);
                        }
                        volumeFinalResultRegion.Border.Add(volumeFinalResultRegion.Border[0]);
                    }

                    if (side == 1)
                    {
                        for (int k = 0; k < border.Count; k++)
                        {
                            volumeFinalResultRegion.Border.Add(border[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderright[newborderright.Count - 1], border[border.Count - 1]);
                                List<PointD> intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderright[newborderright.Count - 1].X, newborderright[newborderright.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(border[0]);
                        }
                        for (int k = newborderright.Count - 1; k >= 0; k--)
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderright[0], border[0]);
                                List<PointD> intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderright[0].X, newborderright[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[newborderright.Count - 1]);
                        }
                        volumeFinalResultRegion.Border.Add(volumeFinalResultRegion.Border[0]);
                    }

                    if (side == 2)
                    {
                        for (int k = 0; k < newborderleft.Count; k++)
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderleft[newborderleft.Count - 1], border[border.Count - 1]);
                                List<PointD> intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[newborderleft.Count - 1].X, newborderleft[newborderleft.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                                tmpradius = Coordinate.DistanceBetween(newborderright[newborderright.Count - 1], border[border.Count - 1]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(newborderright[newborderright.Count - 1].X, newborderright[newborderright.Count - 1].Y, tmpradius, 0, true),
                                    new CircleRegion(border[border.Count - 1].X, border[border.Count - 1].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[border.Count - 2]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[border.Count - 2]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderleft[0]);
                        }
                        for (int k = newborderright.Count - 1; k >= 0; k--)
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[k]);
                        }
                        if (border[0] != border[border.Count - 1])
                        {
                            if (counterregiontype == 2)
                            {
                                double tmpradius = Coordinate.DistanceBetween(newborderright[0], border[0]);
                                List<PointD> intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(newborderright[0].X, newborderright[0].Y, tmpradius, 0, true),
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                                tmpradius = Coordinate.DistanceBetween(newborderleft[0], border[0]);
                                intersectionPointsFloat = RegionService.GetIntersectsPointsCircles(
                                    new CircleRegion(border[0].X, border[0].Y, tmpradius, 0, true),
                                    new CircleRegion(newborderleft[0].X, newborderleft[0].Y, tmpradius, 0, true));

                                if (Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[0].X, intersectionPointsFloat[0].Y), border[1]) >
                                   Coordinate.DistanceBetween(new Coordinate(intersectionPointsFloat[1].X, intersectionPointsFloat[1].Y), border[1]))
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[0].X,
                                        intersectionPointsFloat[0].Y));
                                }
                                else
                                {
                                    volumeFinalResultRegion.Border.Add(new Coordinate(intersectionPointsFloat[1].X,
                                        intersectionPointsFloat[1].Y));
                                }
                            }
                        }
                        else
                        {
                            volumeFinalResultRegion.Border.Add(newborderright[newborderright.Count - 1]);
                        }
                        // Closing the ring by repeating its first point gives the same
                        // closed-polygon form that PostProcess produces.
                        volumeFinalResultRegion.Border.Add(volumeFinalResultRegion.Border[0]);
                    }


                }
                else
                {
                    volumeFinalResultRegion.Border.AddRange(border);
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and returns a volume built from the current border list, so
                // callers always receive a volume.
                Utils.Log.Add(ex);

                //Создаем временную зону без приоритетной обработки
                volumeFinalResultRegion = new AirspaceVolume();
                volumeFinalResultRegion.Border.AddRange(border);
                return volumeFinalResultRegion;
            }

            return volumeFinalResultRegion;
        }
        #endregion

    }
}
