/*
 * Keeps chart notes: text with an expanded and a collapsed form, a validity window, a type and
 * severity, and a binding to an AirspaceElement. The static Notes list holds every note, and
 * UpdateActiveNotes rebuilds ActiveNotes from it for a given time. Notes persist in two ways.
 * Binary serialization goes through the letter-keyed GetObjectData and the serialization
 * constructor. XML goes through SaveNotes and LoadNotes: PrepareToXmlSerialization must run before
 * writing and RestoreAfterXmlSerialization after, and RestoreAfterXmlDeserialization rebinds each
 * loaded note to its element. A change to a note that is in Notes calls Utils.SetCheck("Note")
 * before the usual change events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;
using ZENDALOR.Common;

namespace ZENDALOR
{
    /// <summary>
    /// The XmlInclude attributes register Coordinate, AirspaceElement and MeteoGridCell with the
    /// XML serializer, so objects of those types can appear in a serialized Note.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    [XmlInclude(typeof(Coordinate))]
    [XmlInclude(typeof(AirspaceElement))]
    [XmlInclude(typeof(MeteoGridCell))]
    public class Note : BaseBeginEndUpdateClass
    {
        #region Fields

        private ChartPoint _point;
        private ChartPoint _shift;
        private string _header = "";
        private string _content = "";
        private bool _isCollapse = false;
        private string _collapseHeader = "";
        private string _collapseContent = "";
        private NoteType _type = NoteType.Default;
        private SeverityLevel _severityLevel = SeverityLevel.None;
        private AirspaceElement _bindingElement;
        /// <summary>
        /// Holds the element prepared in PrepareToXmlSerialization. RestoreAfterXmlSerialization
        /// restores this one first and uses BindingElementObjRef.Object only when it is null, so
        /// the prepared element is the one restored even if ResetObject was called on the reference
        /// in between.
        /// </summary>
        private AirspaceElement _preparedBindingElement;
        /// <summary>
        /// Read per instance at construction, so a new note is active from its creation time. _end
        /// reads the clock again and adds six months, giving a window of about six months.
        /// </summary>
        private DateTime _begin = Manager.CurrentUTCTime;
        private DateTime _end = Manager.CurrentUTCTime.AddMonths(6);
        private string _source = "";
        private bool _isActive = true;
        private bool _hasImage = false;
        /// <summary>
        /// Holds file names without extension from the Images/WeatherImages folder, filled once by
        /// the static constructor. UpdateHasImageProperty tests headers against them with
        /// List.Contains, which is exact and case-sensitive.
        /// </summary>
        private static List<string> _weatherImagesKeys = new List<string>();
        private static EventedList<Note> _notes = new EventedList<Note>();
        private static EventedList<Note> _activeNotes = new EventedList<Note>();
        private bool _allowUserEdit = true;

        #endregion

        #region Propertyes

        public static EventedList<Note> Notes
        {
            get { return _notes; }
        }

        public static EventedList<Note> ActiveNotes
        {
            get { return _activeNotes; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes Notes to Notes.xml in the local data folder. Utils.SaveWithBackup receives the
        /// SaveNotes(string) overload as the callback that does the writing.
        /// </summary>
        public static void SaveNotes()
        {
            string noteFileName = Utils.ExtendPathToLocalData("Notes.xml");
            Utils.SaveWithBackup(noteFileName, SaveNotes);
        }

        /// <summary>
        /// Each note is prepared first, so its binding element is written through
        /// BindingElementObjRef, and restored afterwards, which clears that reference again. Only
        /// _notes.List is written, so ActiveNotes is not saved. Exceptions are logged and turned
        /// into false.
        /// </summary>
        public static bool SaveNotes(string fileName)
        {
            try
            {
                foreach (var item in _notes)
                {
                    item.PrepareToXmlSerialization();
                }

                StaticSerializer.SerializeToXml(fileName, _notes.List);
                foreach (var item in _notes)
                {
                    item.RestoreAfterXmlSerialization();
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads Notes.xml from the local data folder. Utils.LoadFromBackupAsNeed calls the
        /// LoadNotes(string) overload with the file to read.
        /// </summary>
        public static void LoadNotes()
        {
            string noteFileName = Utils.ExtendPathToLocalData("Notes.xml");
            Utils.LoadFromBackupAsNeed(noteFileName, LoadNotes);
        }
        public static bool LoadNotes(string fileName)
        {
            try
            {
                // The file text from FileDataLoader.LoadXmlOrText is wrapped in a StringReader, so
                // the serializer reads from memory. AirspaceElement and Coordinate are passed as
                // extra known types.
                var noteXmlReader = System.Xml.XmlReader.Create(new StringReader(FileDataLoader.LoadXmlOrText(fileName)));
                List<Note> notes = StaticSerializer.DeserializeFromXml<List<Note>>(noteXmlReader, false, typeof(AirspaceElement), typeof(Coordinate));
                foreach (var item in notes)
                {
                    // RestoreAfterXmlDeserialization binds the element from the embedded object or
                    // by ObjectId in Map.Current. RestoreAfterXmlSerialization then drops
                    // BindingElementObjRef, which is needed only during the XML round trip.
                    item.RestoreAfterXmlDeserialization(Map.Current);
                    item.RestoreAfterXmlSerialization();
                }
                // Notes whose element could not be resolved are dropped here, for example an
                // ObjectId-only entry when Map.Current is null. The rest are appended directly to
                // _notes.List as it stands.
                _notes.List.AddRange(notes.FindAll(i => !object.ReferenceEquals(null, i.BindingElement)));
                // "Note" is the same key that the two Raise overrides pass to Utils.SetCheck.
                Utils.ServiceDictionary.Remove("Note");

                return true;
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return false;
            }
        }

        /// <summary>
        /// Utils.SetCheck("Note") runs only when ContainsByRE finds this note in Notes. Notes not
        /// yet added, such as those still being loaded, skip it. The base event is raised in every
        /// case.
        /// </summary>
        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            if (_notes.ContainsByRE(this))
            {
                Utils.SetCheck("Note");
            }
            base.RaisePropertyChangedEvent(propertyName);
        }

        protected override void RaiseChangedEvent()
        {
            if (_notes.ContainsByRE(this))
            {
                Utils.SetCheck("Note");
            }
            base.RaiseChangedEvent();
        }

        public static void UpdateActiveNotes()
        {
            UpdateActiveNotes(Manager.CurrentUTCTime);
        }
        public static void UpdateActiveNotes(DateTime time)
        {
            _activeNotes.BeginUpdate();
            _activeNotes.Clear();
            // The lambda assigns as well as tests: each note in Notes gets IsActive set to
            // CheckIsActive(time), which raises IsActive where the state flipped, and the assigned
            // value decides whether the note is copied. Example: Begin 10:00 and End 12:00 give
            // true at 12:00 and false at 12:01.
            _activeNotes.AddRange(_notes.FindAll(n => n.IsActive = n.CheckIsActive(time)));
            _activeNotes.EndUpdate();
        }

        #endregion

        /// <summary>
        /// The Images/WeatherImages folder under the startup path must exist. Otherwise
        /// Directory.GetFiles throws, and an exception in a static constructor makes every later
        /// use of Note throw TypeInitializationException.
        /// </summary>
        static Note()
        {
            string imgPath = Path.Combine(Utils.GetStartupPath(), "Images", "WeatherImages");
            var filenames = Directory.GetFiles(imgPath, "*.*");
            for (int i = 0; i < filenames.Length; i++)
            {
                _weatherImagesKeys.Add(Path.GetFileNameWithoutExtension(filenames[i]));
            }
        }

        /// <summary>
        /// SetAllowRaiseEvents(true, false) runs here and in the serialization constructor, and the
        /// other constructors chain to this one.
        /// </summary>
        public Note()
        {
            SetAllowRaiseEvents(true, false);
        }

        /// <summary>
        /// Uses the same header and content for both forms, so CurrentHeader and CurrentContent
        /// read the same whatever IsCollapse is, until one form is edited.
        /// </summary>
        public Note(string header, string content)
            : this(header, content, header, content)
        {
        }

        /// <summary>
        /// Writes the fields directly rather than through the setters. No change events are raised,
        /// UpdateHasImageProperty is not run, and HasImage keeps its false default.
        /// </summary>
        public Note(string header, string content, string collapseHeader, string collapseContent)
            : this()
        {
            _header = header;
            _content = content;
            _collapseHeader = collapseHeader;
            _collapseContent = collapseContent;
        }

        #region Serialization

        /// <summary>
        /// Binary deserialization constructor. Its key letters must stay in step with those written
        /// by GetObjectData.
        /// </summary>
        protected Note(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SetAllowRaiseEvents(true, false);

            // Point and shift are first read as ChartPoint values under keys b and c. If that
            // fails, the data is read as four doubles b, c, d and e (point x, y and shift x, y)
            // and turned into ChartPoint values in ChartUnit.Source.
            try
            {
                _point = (ChartPoint)info.GetValue("b", typeof(ChartPoint));
                _shift = (ChartPoint)info.GetValue("c", typeof(ChartPoint));
            }
            catch
            {
                double x = (double)info.GetValue("b", typeof(double));
                double y = (double)info.GetValue("c", typeof(double));
                _point = new ChartPoint(ChartUnit.Source, x, y);

                x = (double)info.GetValue("d", typeof(double));
                y = (double)info.GetValue("e", typeof(double));
                _shift = new ChartPoint(ChartUnit.Source, x, y);
            }

            _header = (string)info.GetValue("f", typeof(string));
            _content = (string)info.GetValue("g", typeof(string));
            _isCollapse = (bool)info.GetValue("h", typeof(bool));
            _collapseHeader = (string)info.GetValue("i", typeof(string));
            _collapseContent = (string)info.GetValue("j", typeof(string));
            _type = (NoteType)info.GetValue("k", typeof(NoteType));
            _severityLevel = (SeverityLevel)info.GetValue("l", typeof(SeverityLevel));
            _begin = (DateTime)info.GetValue("m", typeof(DateTime));
            _end = (DateTime)info.GetValue("n", typeof(DateTime));
            _bindingElement = (AirspaceElement)info.GetValue("o", typeof(AirspaceElement));
            _source = (string)info.GetValue("p", typeof(string));
            // OnDeserializedMethod replaces this stored flag with a check against the current
            // time.
            _isActive = (bool)info.GetValue("q", typeof(bool));
            _hasImage = (bool)info.GetValue("r", typeof(bool));
            _allowUserEdit = (bool)info.GetValue("s", typeof(bool));
        }

        /// <summary>
        /// Writes each field under a one-letter key that matches the serialization constructor.
        /// Keys d and e are never written; only the constructor's fallback path reads them.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("b", _point);
            info.AddValue("c", _shift);
            info.AddValue("f", _header);
            info.AddValue("g", _content);
            info.AddValue("h", _isCollapse);
            info.AddValue("i", _collapseHeader);
            info.AddValue("j", _collapseContent);
            info.AddValue("k", _type);
            info.AddValue("l", _severityLevel);
            info.AddValue("m", _begin);
            info.AddValue("n", _end);
            info.AddValue("o", _bindingElement);
            info.AddValue("p", _source);
            info.AddValue("q", _isActive);
            info.AddValue("r", _hasImage);
            info.AddValue("s", _allowUserEdit);
        }

        /// <summary>
        /// Runs after the object graph is deserialized. It recomputes IsActive and HasImage, then,
        /// when Manager.Map exists, swaps the deserialized binding element for the instance the map
        /// holds. Any exception is logged and swallowed, leaving whatever was set so far.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            try
            {
                _isActive = CheckIsActive();
                UpdateHasImageProperty();
                if (object.ReferenceEquals(null, Manager.Map))
                {
                    return;
                }
                AirspaceElement updatedElement = Manager.Map.GetSynchronizedObject(_bindingElement);
                // A MeteoGridCell is looked up by Code in MeteoGridCell.Cells instead, replacing
                // the map result. Find returns the first cell with that code, or null.
                if (_bindingElement is MeteoGridCell)
                {
                    updatedElement = MeteoGridCell.Cells.Find(c => c.Code == _bindingElement.Code);
                }
                // When nothing matches, the error is logged and the deserialized element stays
                // bound.
                if (object.ReferenceEquals(null, updatedElement))
                {
                    Utils.Log.Add(new Exception("Ошибка синхронизации объекта \"" + _bindingElement + "\""));
                }
                else
                {
                    _bindingElement = updatedElement;
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
        }

        #endregion

        #region Public interface

        public ChartPoint Point
        {
            get { return _point; }
            // Assigns and raises Point on every set, even for the same value. Shift, by contrast,
            // raises only when the reference changes.
            set
            {
                _point = value;
                RaisePropertyChangedEvent("Point");
            }
        }

        public ChartPoint Shift
        {
            get { return _shift; }
            set
            {
                if (!object.ReferenceEquals(_shift, value))
                {
                    _shift = value;
                    RaisePropertyChangedEvent("Shift");
                }
            }
        }

        public string Header
        {
            get { return _header; }
            set
            {
                if (_header != value)
                {
                    _header = value;
                    // HasImage is recomputed before the event, so handlers see the new value. Type
                    // and CollapseHeader follow the same order.
                    UpdateHasImageProperty();
                    RaisePropertyChangedEvent("Header");
                }
            }
        }

        public string Content
        {
            get { return _content; }
            set
            {
                if (_content != value)
                {
                    _content = value;
                    RaisePropertyChangedEvent("Content");
                }
            }
        }

        public bool IsCollapse
        {
            get { return _isCollapse; }
            set
            {
                if (_isCollapse != value)
                {
                    _isCollapse = value;
                    RaisePropertyChangedEvent("IsCollapse");
                }

            }
        }

        public string CollapseHeader
        {
            get { return _collapseHeader; }
            set
            {
                if (_collapseHeader != value)
                {
                    _collapseHeader = value;
                    UpdateHasImageProperty();
                    RaisePropertyChangedEvent("CollapseHeader");
                }
            }
        }

        public string CollapseContent
        {
            get { return _collapseContent; }
            set
            {
                if (_collapseContent != value)
                {
                    _collapseContent = value;
                    RaisePropertyChangedEvent("CollapseContent");
                }
            }
        }

        /// <summary>
        /// Kept out of XML because it only forwards to Header or CollapseHeader according to
        /// IsCollapse. The setter goes through those properties, so events and HasImage update as
        /// for a direct set.
        /// </summary>
        [XmlIgnore]
        public string CurrentHeader
        {
            get
            {
                return (IsCollapse) ? CollapseHeader : Header;
            }
            set
            {
                if (_isCollapse)
                {
                    CollapseHeader = value;
                }
                else
                {
                    Header = value;
                }
            }
        }


        [XmlIgnore]
        public string CurrentContent
        {
            get
            {
                return (IsCollapse) ? CollapseContent : Content;
            }
            set
            {
                if (_isCollapse)
                {
                    CollapseContent = value;
                }
                else
                {
                    Content = value;
                }
            }
        }

        public NoteType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    UpdateHasImageProperty();
                    RaisePropertyChangedEvent("Type");
                }
            }
        }

        public SeverityLevel SeverityLevel
        {
            get { return _severityLevel; }
            set
            {
                if (_severityLevel != value)
                {
                    _severityLevel = value;
                    RaisePropertyChangedEvent("SeverityLevel");
                }
            }
        }

        public DateTime Begin
        {
            get { return _begin; }
            set
            {
                if (_begin != value)
                {
                    _begin = value;
                    RaisePropertyChangedEvent("Begin");
                }
            }
        }

        public DateTime End
        {
            get { return _end; }
            set
            {
                if (_end != value)
                {
                    _end = value;
                    RaisePropertyChangedEvent("End");
                }
            }
        }

        /// <summary>
        /// Kept out of XML; the element travels as BindingElementObjRef. Setting this property
        /// raises BindingElement, while SetBindingElement can change it without an event.
        /// </summary>
        [XmlIgnore]
        public AirspaceElement BindingElement
        {
            get { return _bindingElement; }
            set
            {
                SetBindingElement(value, true);
            }
        }

        /// <summary>
        /// Changes the element only when the reference differs, and raises the event only when
        /// asked; by default it does not.
        /// </summary>
        public void SetBindingElement(AirspaceElement value, bool raisePropertyChangedEvent = false)
        {
            if (!object.ReferenceEquals(_bindingElement, value))
            {
                _bindingElement = value;
                if (raisePropertyChangedEvent)
                {
                    RaisePropertyChangedEvent("BindingElement");
                }
            }
        }

        public string Source
        {
            get { return _source; }
            set
            {
                if (_source != value)
                {
                    _source = value;
                    RaisePropertyChangedEvent("Source");
                }
            }
        }

        /// <summary>
        /// UpdateActiveNotes and OnDeserializedMethod write this from the Begin/End window.
        /// Changing Begin or End does not recompute it.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChangedEvent("IsActive");
                }
            }
        }

        /// <summary>
        /// The value comes from UpdateHasImageProperty, which runs when Header, CollapseHeader or
        /// Type change and after binary deserialization.
        /// </summary>
        public bool HasImage
        {
            get { return _hasImage; }
        }

        public bool AllowUserEdit
        {
            get { return _allowUserEdit; }
            set
            {
                if (_allowUserEdit != value)
                {
                    _allowUserEdit = value;
                    RaisePropertyChangedEvent("AllowUserEdit");
                }
            }
        }

        #region Set...

        /// <summary>
        /// Unlike the Point setter, this assigns silently unless true is passed. SetShift works the
        /// same way and also skips the reference check that the Shift setter makes.
        /// </summary>
        public void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false)
        {
            _point = point;
            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Point");
        }

        public void SetShift(ChartPoint shift, bool raisePropertyChangedEvent = false)
        {
            _shift = shift;
            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Shift");
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Falls back from the current header to the current content, then to the base text.
        /// Example: with IsCollapse false, Header empty and Content "abc", the result is "abc".
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(CurrentHeader))
            {
                return String.IsNullOrEmpty(CurrentContent) ? base.ToString() : CurrentContent;
            }
            return CurrentHeader;
        }

        public bool CheckIsActive()
        {
            return CheckIsActive(Manager.CurrentUTCTime);
        }

        /// <summary>
        /// Both ends are inclusive. If Begin is later than End, no time passes.
        /// </summary>
        public bool CheckIsActive(DateTime time)
        {
            return _begin <= time && time <= _end;
        }

        /// <summary>
        /// True only when Type is NoteType.Meteo, Header equals CollapseHeader, and Header matches
        /// a weather image key exactly. Example: with storm.png in the folder, both headers "storm"
        /// give true, while "Storm" gives false.
        /// </summary>
        private void UpdateHasImageProperty()
        {
            _hasImage = _type == NoteType.Meteo && _header == _collapseHeader
                && _weatherImagesKeys.Contains(_header);
        }

        #region Static

        public static SeverityLevel GetSeverityLevelByWeatherImageName(string value)
        {
            return SeverityLevel.None;
        }

        #endregion

        #endregion

        #region Nested types

        #region XmlSerialization

        /// <summary>
        /// Written under the element name BindingElement. It is non-null only between
        /// PrepareToXmlSerialization and RestoreAfterXmlSerialization, or on a loaded note until
        /// LoadNotes restores it.
        /// </summary>
        [XmlElement("BindingElement")]
        public ObjectReference<AirspaceElement> BindingElementObjRef { get; set; }

        /// <summary>
        /// Wraps the binding element in an ObjectReference and prepares the element before the note
        /// is written. With Map.Current set, when SearchInMapAndAddToAdditionalListsIfRequared
        /// returns true, ResetObject is called on the reference. RestoreAfterXmlSerialization must
        /// follow each call.
        /// </summary>
        public override void PrepareToXmlSerialization()
        {
            base.PrepareToXmlSerialization();
            this.BindingElementObjRef = new ObjectReference<AirspaceElement>(_bindingElement);
            BindingElementObjRef.Object.PrepareToXmlSerialization();
            _preparedBindingElement = BindingElementObjRef.Object;
            if (!object.ReferenceEquals(null, Map.Current))
            {
                //если объекта нет в карте, то внедредняем его
                if (Map.SearchInMapAndAddToAdditionalListsIfRequared(this.BindingElementObjRef.Object))
                {
                    //если внедрен новый объект, то "невалидируем" ссылку
                    this.BindingElementObjRef.ResetObject();
                }
            }
        }

        public override void RestoreAfterXmlSerialization()
        {
            base.RestoreAfterXmlSerialization();

            // Takes the element remembered by PrepareToXmlSerialization. On a freshly loaded note
            // that field is null, so the object carried by the reference is used.
            AirspaceElement prepared = _preparedBindingElement ?? BindingElementObjRef.Object;
            _preparedBindingElement = null;
            if (!object.ReferenceEquals(null, prepared))
            {
                prepared.RestoreAfterXmlSerialization();
            }
            // With the reference gone, PrepareToXmlSerialization must run again before the next
            // save.
            BindingElementObjRef = null;
        }

        /// <summary>
        /// An object carried in the reference wins. Otherwise, given a Map, the element is looked
        /// up by ObjectId, and a miss is logged as a warning and leaves the element null. With
        /// neither, the element is left as it was, which is null for a freshly loaded note.
        /// </summary>
        public override void RestoreAfterXmlDeserialization(object parameter)
        {
            Map map = parameter as Map;
            base.RestoreAfterXmlDeserialization(parameter);
            if (!object.ReferenceEquals(null, BindingElementObjRef.Object))
            {
                _bindingElement = this.BindingElementObjRef.Object;
            }
            else if (!object.ReferenceEquals(null, map))
            {
                //биндинг по id
                AirspaceElement tmp = Guides.FindByObjectId(this.BindingElementObjRef.ObjectId, map) as AirspaceElement;
                _bindingElement = tmp;
                if (object.ReferenceEquals(null, tmp))
                {
                    Utils.Log.Add(string.Format("Объект с ObjectId == {0} не найден", this.BindingElementObjRef.ObjectId),
                        LogRecordType.Warning);
                }
            }
            // The bound element then gets its own restore step with the same parameter.
            if (!object.ReferenceEquals(null, _bindingElement))
            {
                _bindingElement.RestoreAfterXmlDeserialization(parameter);
            }
        }

        #endregion

        #endregion
    }
}
