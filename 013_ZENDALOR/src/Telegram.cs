/*
 * Holds one telegram as normalised text plus a parsed tree of Field objects, and builds that tree
 * from raw text. The CreateTelegram factories clean the text with Preprocess, set it as the
 * undo-history baseline and call Parse. Parse splits off the header parts (receipt header, mailing
 * lists, sender info) and finds the sub-telegrams by type marker or NOTAM header. It passes each
 * one to ParseSubTelegram or ParseNotam, then lets SetSendingDateTimeInParseEnd complete the send
 * and receive dates and UpdateStatus collect diagnostics. SetNewText, Undo and Redo change the
 * text, re-parse and raise the static TelegramChanged event, which every instance shares.
 * Serialization stores text, times and flags but no tree, so OnDeserializedMethod must run after
 * loading to parse again.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml;
using BaseCommonLibrary;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Adexp;
using System.Collections.Generic;
using System;
using Tuple = System.Tuple<string, string>;

namespace ZENDALOR
{
    /// <summary>
    /// Базовое телеграммы.
    /// </summary>
    [Serializable]
    public class Telegram : IFlightSource, ISerializable
    {
        #region Статические поля и свойства

        /// <summary>
        /// Таймер.
        /// </summary>
        [XmlIgnore]
        public static ScalableTimer Timer;

        /// <summary>
        /// Регулярные выражения для поиска полей НОТАМ.
        /// </summary>
        protected static Regex _searchNotamQField = new Regex(@"\n  \s*(?<field> (Q|Щ) \) )", Field.RegexOptions);
        /// <summary>
        /// Together with the Q) pattern just before them, these find the NOTAM item markers, each
        /// accepting the Latin letter or the Cyrillic letter paired with it, followed by ')'. The
        /// named group field covers only letter and parenthesis, and CreateNotamField takes its
        /// index as the item start. As written, the Q, A, D, E and F patterns require a line break
        /// before the marker, while B, C and G make it optional, so B), C) and G) may share a line
        /// with the item before them.
        /// </summary>
        protected static Regex _searchNotamAField = new Regex(@"\n  \s*(?<field> (A|А) \) )", Field.RegexOptions);
        protected static Regex _searchNotamBField = new Regex(@"\n? \s*(?<field> (B|Б) \) )", Field.RegexOptions);
        protected static Regex _searchNotamCField = new Regex(@"\n? \s*(?<field> (C|Ц) \) )", Field.RegexOptions);
        protected static Regex _searchNotamDField = new Regex(@"\n  \s*(?<field> (D|Д) \) )", Field.RegexOptions);
        protected static Regex _searchNotamEField = new Regex(@"\n  \s*(?<field> (E|Е) \) )", Field.RegexOptions);
        protected static Regex _searchNotamFField = new Regex(@"\n  \s*(?<field> (F|Ф) \) )", Field.RegexOptions);
        protected static Regex _searchNotamGField = new Regex(@"\n? \s*(?<field> (G|Г) \) )", Field.RegexOptions);


        // Public
        /// <summary>
        /// Кодировка для RTF текста.
        /// </summary>
        public static Encoding RtfEncoding;

        //Semi-private
        /// <summary>
        /// Регулярное выражение для корректировки перепутанных английских и русских букв внутри телеграмм.
        /// </summary>
        private static readonly string _correctLtoD = @"\d (?<correct>(О|O|Ч)) \d"; //для чисел
        /// <summary>
        /// Pattern strings used with the static Regex methods in Preprocess. The one just before
        /// this targets О, O or Ч placed between digits; this one targets 0, 3 or 4 placed between
        /// letters.
        /// </summary>
        private static readonly string _correctDtoL = @"\p{L} (?<correct>(0|3|4)) \p{L}"; //для букв
        /// <summary>
        /// Speed/altitude group: a speed code К, М, K, M or N with three or four digit-like
        /// characters, optional whitespace, then an altitude that is either a code with three or
        /// four digit-like characters or an optional code with ПВП, ППП, IFR or VFR. Digit-like
        /// means a digit or one of О, O, Ч, so letters typed in place of digits still match.
        /// </summary>
        private static readonly string _correctSpeedAltitude = @"(?<speedAndAltitude> (?<speed> (?<speedCode> (К|М|K|M|N)) (?<speedValue> (\d|О|O|Ч){3,4}))\s* (?<altitude> ((?<altitudeCode> (С|C|S|F|М|M|А|A))(?<altitudeValue> (\d|О|O|Ч){3,4}))|((?<altitudeCode> (С|C|S|F|М|M|А|A))?(?<altitudeValue> П(В|B|П)П | IFR | VFR))))"; //для чисел
        /// <summary>
        /// Same shape as the plain speed/altitude pattern, but with exactly one О or O captured as
        /// group remove right after the speed code. Only CutSpeedAltitudeEvaluator reads that
        /// group.
        /// </summary>
        private static readonly string _correctKOSpeedAltitude = @"(?<speedAndAltitude> (?<speed> (?<speedCode> (К|М|K|M|N))(?<remove>[ОO])(?<speedValue> (\d|О|O|Ч){3,4}))\s* (?<altitude> (?<altitudeCode> (С|C|S|F|М|M|А|A))(?<altitudeValue> (\d|О|O|Ч){3,4})|(?<altitudeCode> (С|C|S|F|М|M|А|A))?(?<altitudeValue> П(В|B|П)П | IFR | VFR)))"; //для чисел

        /// <summary>
        /// Chooses code page 1251 for the RTF header. If the platform cannot supply it, the
        /// exception is swallowed and RtfEncoding stays null. Later RTF rendering then fails inside
        /// GetRtfTextForField's catch and returns an empty string.
        /// </summary>
        static Telegram()
        {
            try
            {
                RtfEncoding = Encoding.GetEncoding(1251);
            }
            catch { }
        }

        #region Events

        /// <summary>
        /// Backing delegate for TelegramChanged. Because it is static, all telegram instances share
        /// one subscriber list, and the sender argument tells handlers which telegram changed.
        /// </summary>
        [field: NonSerialized]
        static EventHandler<TelegramChangedEventArgs> RaiseEvent = null;
        /// <summary>
        /// Произошло изменение телеграммы.
        /// </summary>
        public static event EventHandler<TelegramChangedEventArgs> TelegramChanged
        {
            add
            {
                // Lock-free subscribe: combine the handler with a snapshot and publish the result
                // with CompareExchange only if the field still holds that snapshot. If another
                // thread changed the field in between, CompareExchange returns the newer value and
                // the loop retries from it, so concurrent subscriptions are not lost.
                EventHandler<TelegramChangedEventArgs> raiseEvent = RaiseEvent;
                EventHandler<TelegramChangedEventArgs> comparand;

                // ReSharper disable CSharpWarnings::CS3006
                do
                {
                    comparand = raiseEvent;
                    // Delegates are immutable, so Combine returns a new delegate and leaves the
                    // snapshot in comparand intact for the reference comparison that ends the
                    // loop.
                    raiseEvent = System.Threading.Interlocked.CompareExchange(ref RaiseEvent, (EventHandler<TelegramChangedEventArgs>)Delegate.Combine(comparand, value), comparand);
                }
                // ReSharper restore CSharpWarnings::CS3006
                while ((object)raiseEvent != (object)comparand);
            }

            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove. Removing a handler
                // that was never added leaves the delegate unchanged, and the loop exits on its
                // first pass.
                EventHandler<TelegramChangedEventArgs> raiseEvent = RaiseEvent;
                EventHandler<TelegramChangedEventArgs> comparand;

                // ReSharper disable CSharpWarnings::CS3006
                do
                {
                    comparand = raiseEvent;
                    raiseEvent = System.Threading.Interlocked.CompareExchange(ref RaiseEvent, (EventHandler<TelegramChangedEventArgs>)Delegate.Remove(comparand, value), comparand);
                }
                // ReSharper restore CSharpWarnings::CS3006
                while ((object)raiseEvent != (object)comparand);
            }
        }

        /// <summary>
        /// Calls the TelegramChanged subscribers synchronously on the calling thread, with the
        /// telegram as sender. It does nothing when there are none. SetNewText, Undo and Redo call
        /// it after re-parsing.
        /// </summary>
        protected static void RaiseTelegramChangedEvent(Telegram telegram, TelegramChangedEventArgs args)
        {
            if (!ReferenceEquals(null, RaiseEvent)) RaiseEvent(telegram, args);
        }

        /// <summary>
        /// Backing delegate for TelegramLookedStateChanged, static and shared across all instances
        /// like the TelegramChanged delegate.
        /// </summary>
        [field: NonSerialized]
        static EventHandler LookedPropertyChanged = null;
        /// <summary>
        /// Произошло изменение свойства Looked.
        /// </summary>
        public static event EventHandler TelegramLookedStateChanged
        {
            add
            {
                // Same compare-and-swap subscription loop as TelegramChanged, here for the
                // looked-state event.
                EventHandler lookedPropertyChanged = LookedPropertyChanged;
                EventHandler comparand;

                // ReSharper disable CSharpWarnings::CS3006
                do
                {
                    comparand = lookedPropertyChanged;
                    lookedPropertyChanged = System.Threading.Interlocked.CompareExchange(ref LookedPropertyChanged, (EventHandler)Delegate.Combine(comparand, value), comparand);
                }
                // ReSharper restore CSharpWarnings::CS3006
                while ((object)lookedPropertyChanged != (object)comparand);
            }

            remove
            {
                // Unsubscribe with the same retry loop, using Delegate.Remove on the current
                // snapshot.
                EventHandler lookedPropertyChanged = LookedPropertyChanged;
                EventHandler comparand;

                // ReSharper disable CSharpWarnings::CS3006
                do
                {
                    comparand = lookedPropertyChanged;
                    lookedPropertyChanged = System.Threading.Interlocked.CompareExchange(ref LookedPropertyChanged, (EventHandler)Delegate.Remove(comparand, value), comparand);
                }
                // ReSharper restore CSharpWarnings::CS3006
                while ((object)lookedPropertyChanged != (object)comparand);
            }
        }

        /// <summary>
        /// Public, unlike the TelegramChanged raiser, so code holding a telegram can announce a
        /// looked-state change. It passes EventArgs.Empty and does nothing without subscribers.
        /// </summary>
        public static void RaiseTelegramLookedStateChangedEvent(Telegram telegram)
        {
            if (!ReferenceEquals(null, LookedPropertyChanged)) LookedPropertyChanged(telegram, EventArgs.Empty);
        }

        #endregion //Events
        #endregion //Статические поля и свойства

        #region Поля и свойства

        #region Private

        /// <summary>
        /// Starts at -1. The parameterless constructor replaces it with a new id, the
        /// deserialization constructor with the stored one, and the full CreateTelegram overload
        /// with the id passed in.
        /// </summary>
        private long _id = -1;
        /// <summary>
        /// Working text that all Field offsets refer to; it is uppercased and uses \n line ends
        /// when it comes through Preprocess.
        /// </summary>
        private string _text;
        /// <summary>
        /// Text as received, kept apart from the working text; derived telegrams set it to the text
        /// they were built from, or to empty.
        /// </summary>
        private string _sourceText;
        /// <summary>
        /// Read and written directly by the serializer and by the full factory, bypassing the
        /// ProcessState setter and its LastUpdate stamp.
        /// </summary>
        private TelegramProcessState _processState;
        /// <summary>
        /// DateTime.MinValue until parsing copies the send time from the sender-info header part;
        /// SetSendingDateTimeInParseEnd then completes its month and year.
        /// </summary>
        private DateTime _telegramSendingDateTime = DateTime.MinValue;
        private DateTime _telegramReceivingDateTime;
        /// <summary>
        /// New telegrams count as incoming unless a factory or caller sets otherwise.
        /// </summary>
        private bool _incoming = true;
        private bool _readed;
        private DateTime _lastUpdate;
        private bool _localChange;
        private TelegramSource _source;
        private bool _isDuty;
        /// <summary>
        /// Both start empty; Parse sets the channel number from the receipt header and resets the
        /// sender when no sender info is found.
        /// </summary>
        private string _channelNumber = "";
        private string _sender = "";
        /// <summary>
        /// Undefined until Parse finds a mailing list; the first parsed list decides it.
        /// </summary>
        private PriorityRank _priorityRank = PriorityRank.Undefined;
        /// <summary>
        /// Recipient subfields of all parsed mailing lists. Parse clears and refills it, and it
        /// feeds the automatic address registration.
        /// </summary>
        private readonly List<Field> _recepients = new List<Field>();
        private string _xmlText;
        private bool _isAdexpXml;
        /// <summary>
        /// Root of the parsed tree; every Parse replaces it, and it stays null until the first
        /// Parse.
        /// </summary>
        private Field _telegramField;
        /// <summary>
        /// Container for the header parts (receipt header, mailing lists, sender info). Parse
        /// replaces it with a fresh empty Field before searching.
        /// </summary>
        private Field _telegramHeaderField;
        /// <summary>
        /// Read-only list that Parse empties at its start and UpdateStatus refills from the field
        /// tree.
        /// </summary>
        private readonly Diagnostics _diagnostics = new Diagnostics();
        private bool _isMeteo;
        /// <summary>
        /// Parse sets it to true and clears it as soon as any header part or type marker is
        /// recognised.
        /// </summary>
        private bool _faulty;
        private string _identifier = "";
        private bool _isLiter;
        private TelegramType _type;
        private TelegramCharset _charset;
        /// <summary>
        /// Parse sets it to null; field parsers create it on demand when they find a flight number,
        /// aircraft type, airport, registration or date, so it stays null for telegrams with none
        /// of these.
        /// </summary>
        private SearchFlightInfo _searchFlightInfo = new SearchFlightInfo();
        private EventedList<string> _sourceFiles = new EventedList<string>();
        private string _sts;
        /// <summary>
        /// Undo/redo store for the text. The factories and deserialization set its starting value,
        /// SetNewText pushes new values, and Undo and Redo walk it.
        /// </summary>
        private readonly StringHistory _changesHistory = new StringHistory();
        private bool _isEditing;

        #endregion

        #region Public

        /// <summary>
        /// Конструктор.
        /// </summary>
        protected Telegram()
        {
            // Every instance built this way draws a new id from TelegramManager, including
            // throwaway telegrams such as the one GetTextWithHeader parses to cut out a header.
            _id = TelegramManager.GetNewTelegramId();
        }

        /// <summary>
        /// Идентификатор телеграммы в системе.
        /// </summary>
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Текст телеграммы.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Исходный текст телеграммы.
        /// </summary>
        public string SourceText
        {
            get { return _sourceText; }
            set { _sourceText = value; }
        }

        /// <summary>
        /// Состояние обработки телеграммы.
        /// </summary>
        public TelegramProcessState ProcessState
        {
            get { return _processState; }
            set
            {
                _processState = value;
                // Every change of processing state stamps LastUpdate with Manager's UTC clock.
                _lastUpdate = Manager.CurrentUTCTime;
            }
        }

        //Меняются в Parse
        /// <summary>
        /// Время, указанное отправителем, это не время отправки в системе.
        /// </summary>
        [XmlElement("SendingTime")]
        public DateTime TelegramSendingDateTime
        {
            get { return _telegramSendingDateTime; }
            set { _telegramSendingDateTime = value; }
        }

        /// <summary>
        /// Время принятия телеграммы в системе.
        /// </summary>
        [XmlElement("ReceivingTime")]
        public DateTime TelegramReceivingDateTime
        {
            get { return _telegramReceivingDateTime; }
            set { _telegramReceivingDateTime = value; }
        }

        //Неизменяемые
        /// <summary>
        /// Входящая телеграмма.
        /// </summary>
        public bool Incoming
        {
            get { return _incoming; }
            set { _incoming = value; }
        }

        /// <summary>
        /// Просмотрена телеграмма.
        /// </summary>
        public bool Readed
        {
            get { return _readed; }
            set
            {
                // Read state is one-way: clearing it after it was set throws, while setting it to
                // true again is allowed and still refreshes LastUpdate.
                if (_readed && !value) throw new Exception("Просмотренная телеграмма не может стать не просмотренной");
                _readed = value;
                _lastUpdate = Manager.CurrentUTCTime;
            }
        }

        /// <summary>
        /// Время последнего изменения телеграммы.
        /// </summary>
        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        /// <summary>
        /// Обновлена телеграмма локально (обновить в базе).
        /// </summary>
        public bool LocalChange
        {
            get { return _localChange; }
            set { _localChange = value; }
        }

        /// <summary>
        /// Откуда телеграмма.
        /// </summary>
        public TelegramSource Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Принадлежит дежурству, исходя от него создана ЕРПД данного дежурства.
        /// </summary>
        public bool IsDuty
        {
            get { return _isDuty; }
            set { _isDuty = value; }
        }

        /// <summary>
        /// Список файлов, в которых данная телеграмма сохранена.
        /// </summary>
        public EventedList<string> SourceFiles
        {
            get { return _sourceFiles; }
            set { _sourceFiles = value; }
        }

        /// <summary>
        /// Шаблон ли телеграмма.
        /// </summary>
        public bool IsTemplate { get; set; }

        /// <summary>
        /// История изменений телеграммы.
        /// </summary>
        public StringHistory ChangesHistory
        {
            get { return _changesHistory; }
        }

        /// <summary>
        /// Тэг телеграммы.
        /// </summary>
        [XmlIgnore]
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        /// <summary>
        /// Поле, представляющее телеграмму целиком.
        /// </summary>
        public Field TelegramField
        {
            get { return _telegramField; }
        }

        /// <summary>
        /// Поле, представляющее заголовок телеграммы. Будет null до тех пор, пока не будет выполнен метод Parse.
        /// </summary>
        public Field TelegramHeaderField
        {
            get { return _telegramHeaderField; }
        }

        /// <summary>
        /// Список диагностик данной телеграммы.
        /// </summary>
        public Diagnostics Diagnostics
        {
            get { return _diagnostics; }
        }

        /// <summary>
        /// Номер канала связи. Только для входящих АФТН телеграмм.
        /// </summary>
        [XmlIgnore]
        public string ChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; }
        }

        /// <summary>
        /// Отправитель.
        /// </summary>
        public string Sender
        {
            // Filled only by Parse from the sender-info header part; empty when none was found.
            get { return _sender; }
        }

        /// <summary>
        /// Тип телеграммы. Будет Undefined до тех пор, пока не будет выполнен метод Parse.
        /// </summary>
        public TelegramType Type
        {
            // Set by Parse from the first type marker, to NOTAM for a NOTAM header, by the
            // service-type search, or from the ADEXP root element.
            get { return _type; }
        }

        /// <summary>
        /// Метеотелеграмма.
        /// </summary>
        [XmlIgnore]
        public bool IsMeteo
        {
            get { return _isMeteo; }
            set { _isMeteo = value; }
        }

        /// <summary>
        /// Телеграмма содержит ошибку.
        /// Телеграмма будет иметь признак ошибки до тех пор, пока телеграмма не будет разобрана,
        /// или же будет полностью пуста.
        /// </summary>
        public bool Faulty
        {
            // Read-only outside the class; Parse decides it from whether any header part or type
            // marker was recognised.
            get { return _faulty; }
        }

        /// <summary>
        /// Телеграмма-литер.
        /// </summary>
        public bool IsLiter
        {
            // Set by ParseSubTelegram from the STS tag of field 18; Parse resets it before the
            // sub-telegrams are parsed.
            get { return _isLiter; }
        }

        /// <summary>
        /// Приоритетность.
        /// </summary>
        [XmlIgnore]
        public PriorityRank PriorityRank
        {
            get { return _priorityRank; }
            set { _priorityRank = value; }
        }

        /// <summary>
        /// Адресаты телеграммы.
        /// </summary>
        [XmlIgnore]
        public List<Field> Recepients
        {
            get { return _recepients; }
        }

        #region Computed

        /// <summary>
        /// Режимная ли телеграмма.
        /// </summary>
        public bool IsRegime
        {
            // Decided by the type alone, through the static IsRegimeType list.
            get { return IsRegimeType(_type); }
        }

        public bool IsIgnored
        {
            // True for both the automatic and the manual ignored states.
            get { return _processState == TelegramProcessState.AutoIgnored || _processState == TelegramProcessState.Ignored; }
        }

        /// <summary>
        /// Кодировка, в которой написана телеграмма.
        /// </summary>
        public TelegramCharset Charset
        {
            // Computed by Parse from all letters of the whole text through DetermineCharset.
            get { return _charset; }
        }

        public string Sts
        {
            // Trimmed, uppercased STS tag value of field 18. Parse resets it to empty, and each
            // sub-telegram that has the tag overwrites it.
            get { return _sts; }
        }

        #endregion

        #region Adexp

        /// <summary>
        /// Текст содержит сообщение ADEXP в формате XML.
        /// </summary>
        [XmlIgnore]
        public string XmlText
        {
            get { return _xmlText; }
            set { _xmlText = value; }
        }

        /// <summary>
        /// Текст телеграммы адексп Xml.
        /// </summary>
        [XmlIgnore]
        public bool IsAdexpXml
        {
            get { return _isAdexpXml; }
            set { _isAdexpXml = value; }
        }

        #endregion //Adexp

        /// <summary>
        /// Информация для поиска рейса в системе.
        /// </summary>
        public SearchFlightInfo SearchFlightInfo
        {
            get { return _searchFlightInfo; }
        }

        /// <summary>
        /// Идет редактирование полей телеграммы в текстовом виде.
        /// </summary>
        [XmlIgnore]
        public bool IsEditing
        {
            get { return _isEditing; }
            set { _isEditing = value; }
        }

        #region ITreeviewItem Members

        public string Caption
        {
            // Same value as Identifier, the whole sender-info text.
            get { return _identifier; }
        }

        #endregion

        #region IModified Members

        [XmlIgnore]
        public DateTime ModificationDate
        {
            get { return _telegramReceivingDateTime; }
            // The setter discards its value, so the modification date changes only through
            // TelegramReceivingDateTime.
            set { }
        }

        #endregion

        #region IFlightSource Members

        /// <summary>
        /// Текст.
        /// </summary>
        [XmlIgnore]
        string IFlightSource.Text
        {
            get { return _text; }
            // Through IFlightSource the text is read-only; assigning it throws
            // NotImplementedException.
            set { throw new NotImplementedException("Нельзя установить это свойство"); }
        }

        #region Pieces

        /// <summary>
        /// Часть телеграммы.
        /// </summary>
        [XmlIgnore]
        public bool Piece { get; set; }

        /// <summary>
        /// Номер первой части телеграммы. Только до отображения1.
        /// </summary>
        [XmlIgnore]
        public int FirstPieceNumber { get; set; }

        /// <summary>
        /// Номер последней части телеграммы. Только до отображения1.
        /// </summary>
        [XmlIgnore]
        public int LastPieceNumber { get; set; }

        #endregion //Pieces

        #endregion //IFlightSource Members

        #endregion //Public

        #endregion //Поля и свойства

        #region Методы

        #region Protected

        protected Telegram(SerializationInfo info, StreamingContext context)
        {
            // Restores only the raw state stored by GetObjectData under single-letter keys. Type,
            // header, recipients, tree and diagnostics are not stored and stay empty until
            // OnDeserializedMethod re-parses. Field initialisers still run for this constructor,
            // so _sourceFiles and _changesHistory exist before they are filled.
            _text = info.GetString("a");
            // Makes the restored text the starting value of the undo history.
            _changesHistory.String = _text;
            _sourceText = info.GetString("b");
            _processState = (TelegramProcessState)info.GetValue("c", typeof(TelegramProcessState));
            _id = info.GetInt64("d");
            _telegramSendingDateTime = info.GetDateTime("e");
            _telegramReceivingDateTime = info.GetDateTime("f");
            _incoming = info.GetBoolean("g");
            _readed = info.GetBoolean("h");
            // Key i is read inside a try, so a stream without it still loads and leaves the
            // source-file list empty.
            try
            {
                _sourceFiles.List.AddRange((EventedList<string>)info.GetValue("i", typeof(EventedList<string>)));
            }
            catch { }
            _isDuty = info.GetBoolean("j");
            _source = (TelegramSource)info.GetValue("k", typeof(TelegramSource));
            _lastUpdate = info.GetDateTime("l");
            // Keys m and n are read together inside a try; if either read fails, the ADEXP fields
            // keep whatever the failed block had already set, or their defaults.
            try
            {
                _xmlText = info.GetString("m");
                _isAdexpXml = info.GetBoolean("n");
            }
            catch { }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the fourteen keys a to n that the deserialization constructor reads. A key
            // added or renamed here must be read there as well, and none of the parsed fields are
            // stored.
            info.AddValue("a", _text, typeof(string));
            info.AddValue("b", _sourceText, typeof(string));
            info.AddValue("c", _processState, typeof(TelegramProcessState));
            info.AddValue("d", _id, typeof(long));
            info.AddValue("e", _telegramSendingDateTime);
            info.AddValue("f", _telegramReceivingDateTime);
            info.AddValue("g", _incoming, typeof(bool));
            info.AddValue("h", _readed, typeof(bool));
            info.AddValue("i", _sourceFiles, typeof(EventedList<string>));
            info.AddValue("j", _isDuty, typeof(bool));
            info.AddValue("k", _source, typeof(TelegramSource));
            info.AddValue("l", _lastUpdate);
            info.AddValue("m", _xmlText);
            info.AddValue("n", _isAdexpXml);
        }

        /// <summary>
        /// Метод, вызываемый при завершении десериализации.
        /// </summary>
        /// <param name="newText"></param>
        /// <param name="lastUpdateTime"></param>
        public void OnDeserializedMethod(string newText = null, DateTime? lastUpdateTime = null)
        {
            // Finishes loading. It optionally swaps in new text, then re-parses with times kept
            // (second argument true) so the stored send and receive times survive. LastUpdate ends
            // as the given time or, without one, as its value before the call.
            DateTime lastUpdateOld = _lastUpdate;

            if (!ReferenceEquals(null, newText)) _text = newText;
            // Parse must run here because the stream carries no field tree; without it
            // TelegramField and TelegramHeaderField remain null.
            Parse(true, true);

            _lastUpdate = lastUpdateTime.HasValue ? lastUpdateTime.Value : lastUpdateOld;
        }

        public void RestoreAfterDeserialization()
        {
            // Re-seeds the undo history from the current text without re-parsing.
            _changesHistory.String = _text;
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Строковое представление телеграммы.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the identifier taken from the sender info, or the description of the type when
            // there is no identifier.
            if (!string.IsNullOrEmpty(_identifier)) return _identifier;
            return EnumHandler.GetEnumDescription(_type);
        }

        /// <summary>
        /// Создать телеграмму на основании текста.
        /// </summary>
        /// <returns></returns>
        public static Telegram CreateTelegram(string sourceText, string bodyText)
        {
            // Keeps the header of sourceText and puts bodyText under it. The combined text is
            // normalised, becomes the history baseline, and is parsed with send and receive times
            // taken from the new header (second argument false).
            Telegram telegram = new Telegram();
            string textWithHeader = GetTextWithHeader(sourceText, bodyText);
            telegram._sourceText = sourceText;
            telegram._text = Preprocess(textWithHeader);
            telegram._changesHistory.String = telegram._text;
            telegram.Parse(true, false);
            return telegram;
        }

        /// <summary>
        /// Создать телеграмму на основании текста.
        /// </summary>
        /// <returns></returns>
        public static Telegram CreateTelegram(string text, bool parse = true, TelegramSource source = TelegramSource.Unknown)
        {
            // Plain factory: the given text is the source text and, after Preprocess, the working
            // text. Parse reads times from the header, so the receiving time becomes the current
            // UTC time when the header has none.
            Telegram telegram = new Telegram();
            telegram._sourceText = text;
            telegram._text = Preprocess(text);
            telegram._changesHistory.String = telegram._text;
            telegram._source = source;
            telegram.Parse(true, false);
            return telegram;
        }

        /// <summary>
        /// Создать телеграмму, уже другой телеграммы. Параметры, не указанные в списке, не меняются.
        /// </summary>
        /// <returns></returns>
        public static Telegram CreateTelegram(string sourceText, string bodyText, long id, bool incoming, bool readed, TelegramProcessState processState, DateTime lastUpdate, DateTime recieveTime, DateTime sendTime, TelegramSource source = TelegramSource.AFTN)
        {
            // Rebuilds a telegram whose identity and times are known. Id, flags and times are set
            // before Parse, and Parse keeps them (second argument true). Process state and
            // LastUpdate are written to the fields after Parse, so they end exactly as passed,
            // without the ProcessState setter stamping LastUpdate.
            Telegram telegram = new Telegram();
            string textWithHeader = GetTextWithHeader(sourceText, bodyText);
            telegram._sourceText = sourceText;
            telegram._text = Preprocess(textWithHeader);
            telegram._changesHistory.String = telegram._text;
            telegram._id = id;
            telegram._incoming = incoming;
            telegram._readed = readed;
            telegram._source = source;
            telegram._telegramReceivingDateTime = recieveTime;
            telegram._telegramSendingDateTime = sendTime;
            telegram.Parse(true, true);
            telegram._processState = processState;
            telegram._lastUpdate = lastUpdate;
            return telegram;
        }

        public static string Preprocess(string text)
        {
            // Null or empty input comes back unchanged; for anything else the steps run in a fixed
            // order.
            if (string.IsNullOrEmpty(text)) return text;

            // Field offsets and the NOTAM marker patterns work with bare \n, so CRLF is collapsed
            // first; after this step a line break is one character.
            text = text.Replace("\r\n", "\n"); //иначе все будет не так
            //все заглавными
            text = text.ToUpper();
            // A run of four 3s becomes four Z letters: Latin when the text holds only Latin
            // letters, Cyrillic otherwise, mixed text included. Replace scans left to right
            // without overlap, so 33333 becomes ZZZZ followed by 3.
            text = text.Replace("3333", DetermineCharset(text) == TelegramCharset.Lat ? "ZZZZ" : "ЗЗЗЗ");

            // Each correction first tests for a match and only then replaces. Here О, O or Ч
            // between digits turn into 0, 0 and 4, so a matched value 1О5 comes back as 105.
            if (Regex.Match(text, _correctLtoD, Field.RegexOptions).Success)
                //Корректировка всех букв ОЧ на цифры в числовых контекстах
                text = Regex.Replace(text, _correctLtoD, LtoDEvaluator, Field.RegexOptions);

            // The reverse step: 0, 3 or 4 between letters become the Cyrillic О, З and Ч, also in
            // Latin text, so a matched value А0Б becomes АОБ.
            if (Regex.Match(text, _correctDtoL, Field.RegexOptions).Success)
                //Корректировка всех цифр 034 на буквы в буквенных контекстах
                text = Regex.Replace(text, _correctDtoL, DtoLEvaluator, Field.RegexOptions);

            // The cut variant must run before the plain speed/altitude pass. It drops one О or O
            // right after the speed code, so a matched КО850С0330 becomes К850С0330. The plain
            // pass alone would read that letter as part of the value and yield К0850С0330.
            if (Regex.Match(text, _correctKOSpeedAltitude, Field.RegexOptions).Success)
                //Приводим чистые буквы для скорости и высоты
                text = Regex.Replace(text, _correctKOSpeedAltitude, CutSpeedAltitudeEvaluator, Field.RegexOptions);

            // Speed/altitude groups that are left get their letter-like digits mapped to digits,
            // so a matched К08О0 becomes К0800; the codes the pattern allows contain none of О, O
            // or Ч.
            if (Regex.Match(text, _correctSpeedAltitude, Field.RegexOptions).Success)
                //Корректировка всех букв ОЧ на цифры в скорости и высоте
                text = Regex.Replace(text, _correctSpeedAltitude, LtoDEvaluator, Field.RegexOptions);

            return text;
        }

        /// <summary>
        /// Перезатереть изменения текста телеграммы.
        /// </summary>
        public bool SetNewText(string newText, bool raiseTelegramChangedEvent)
        {
            // Takes the text as given, without Preprocess, and pushes it onto the history. It then
            // stamps LastUpdate and re-parses with the send and receive times kept; the return
            // value is always true.
            _changesHistory.SetNewValue(newText);
            _lastUpdate = Manager.CurrentUTCTime;
            _text = newText;
            Parse(true, true);
            // The event is optional here, while Undo and Redo always raise it.
            if (raiseTelegramChangedEvent)
                RaiseTelegramChangedEvent(this, new TelegramChangedEventArgs { Telegram = this, UpdateReson = TelegramUpdatedReason.TelegramTextChanged });
            return true;
        }

        /// <summary>
        /// Отменить последнее действие.
        /// </summary>
        public bool Undo(int undoToCount = -1)
        {
            // Returns false without any change when nothing can be undone. The default -1 undoes
            // one step; any other value undoes until the undo list holds no more entries than that
            // value or the history runs out.
            if (!_changesHistory.CanUndo) return false;
            string text = _text;
            if (undoToCount == -1)
                text = _changesHistory.Undo();
            else while (_changesHistory.CanUndo && _changesHistory.UndoList.Count > undoToCount)
                    text = _changesHistory.Undo();
            // Re-parses with times kept and always raises the event, even when a target count left
            // nothing to undo. Unlike SetNewText, LastUpdate is not touched.
            _text = text;
            Parse(true, true);
            RaiseTelegramChangedEvent(this, new TelegramChangedEventArgs { Telegram = this, UpdateReson = TelegramUpdatedReason.TelegramTextChanged });
            return true;
        }

        /// <summary>
        /// Вернуть последнее действие.
        /// </summary>
        public bool Redo()
        {
            // One step forward in the history. It re-parses with times kept and raises the event,
            // or returns false when there is nothing to redo.
            if (_changesHistory.CanRedo)
            {
                _text = _changesHistory.Redo();
                Parse(true, true);
                RaiseTelegramChangedEvent(this, new TelegramChangedEventArgs { Telegram = this, UpdateReson = TelegramUpdatedReason.TelegramTextChanged });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Обновить диагностики.
        /// </summary>
        public void UpdateStatus()
        {
            // Copies the diagnostics gathered in the field tree into the telegram's list, which
            // Parse empties first. It needs a parsed tree, since the root field is null before the
            // first Parse.
            _telegramField.FillDiagnostics(_diagnostics);
        }

        /// <summary>
        /// Получить RTF текст телеграммы согласно цветовым настройкам полей.
        /// </summary>
        /// <returns></returns>
        public string GetRTFText(bool sourceText = false)
        {
            // The source text has no parse tree, so one custom field spanning all of it is
            // rendered instead of the coloured field tree.
            if (sourceText)
                return GetRtfTextForField(new Field().Custom(0, _sourceText.Length, _sourceText), _sourceText);
            return GetRtfTextForField(_telegramField, _text);
        }

        /// <summary>
        /// Получить HTML текст телеграммы согласно цветовым настройкам полей.
        /// </summary>
        /// <returns></returns>
        public string GetHTMLText()
        {
            StringBuilder b = new StringBuilder();
            _telegramField.WriteText(_text, b, false, Common.Color.Black);
            string rtfText = b.ToString();
            rtfText = _text;
            // The HTML form is the working text with each \n turned into <br/>, wrapped in a bold
            // paragraph.
            rtfText = rtfText.Replace("\n", "<br/>");
            return "<p><b>" + rtfText + "</b></p>";
        }

        /// <summary>
        /// Определить кодировку текста.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static TelegramCharset DetermineCharset(string text)
        {
            // Null or empty text, and text without Latin or Russian letters (digits and
            // punctuation only), count as Rus. Text with both kinds counts as Mixed.
            TelegramCharset result = TelegramCharset.Rus;
            if (string.IsNullOrEmpty(text)) return result;

            var r = false;
            var l = false;

            for (var i = 0; i < text.Length; i++)
            {
                if (char.IsLetter(text[i]))
                {
                    // Lowercasing first lets one range test cover both cases. Code points 1072 to
                    // 1103 are what the code treats as Russian letters, and a to z as Latin; other
                    // letters are ignored. So ABC ГГ gives Mixed and 1234 gives Rus.
                    var c = char.ToLower(text[i]);
                    if (1072 <= c && c <= 1103)
                        r = true;
                    else if ('a' <= c && c <= 'z')
                        l = true;
                }
            }

            if (r && l != false)
                result = TelegramCharset.Mixed;
            else if (r)
                result = TelegramCharset.Rus;
            else if (l)
                result = TelegramCharset.Lat;

            return result;
        }

        /// <summary>
        /// Получить информацию по положению в телеграмме.
        /// </summary>
        /// <returns></returns>
        public TelegramPositionInfo GetTelegramPositionInfo(int index)
        {
            // Describes a caret position for editing support: the leaf field it lies in (On), the
            // field just before it (Left), the enclosing fields (Owners), and whether it sits
            // right at Left's end. Outside every field only PositionIndex is set.
            TelegramPositionInfo telegramPositionInfo = new TelegramPositionInfo();
            telegramPositionInfo.PositionIndex = index;
            List<Field> fieldsIntersectionIndex = _telegramField.GetFieldsAtIndex(index);
            if (fieldsIntersectionIndex.Count == 0) return telegramPositionInfo;
            // After reversing, the code treats the first entry as the innermost field at the index
            // and the second as that field's owner.
            fieldsIntersectionIndex.Reverse();
            Field on = fieldsIntersectionIndex[0];
            // Leaf case: On is the leaf, Left is its previous sibling in the owner when there is
            // one, and Owners is the rest of the list without the leaf.
            if (on.Subfields.Count == 0)
            {
                telegramPositionInfo.On = on;
                if (fieldsIntersectionIndex.Count > 1)//получение левого поля
                {
                    Field owner = fieldsIntersectionIndex[1];
                    var indexOfOn = owner.Subfields.IndexOf(on);
                    if (indexOfOn - 1 >= 0)
                        telegramPositionInfo.Left = owner.Subfields[indexOfOn - 1];
                }
                fieldsIntersectionIndex.RemoveAt(0);
                telegramPositionInfo.Owners = fieldsIntersectionIndex;
            }
            else
            {
                // Container case: On stays null, and Left is the child before the first child that
                // starts after index. With children starting at 0 and 6 and index 5, Left is the
                // child at 0. When no child starts after index, the loop ends without setting
                // Left.
                for (int i = 0; i < on.Subfields.Count; i++)   //получение левого поля
                {
                    if (on.Subfields[i].StartIndex > index)
                    {
                        if (i - 1 < 0) break;
                        telegramPositionInfo.Left = on.Subfields[i - 1];
                        break;
                    }
                }
                telegramPositionInfo.Owners = fieldsIntersectionIndex;
            }
            // Marks a caret placed exactly at Left.End, directly after the left field;
            // GetIntelliSenseList then offers hints for that field.
            if (!ReferenceEquals(null, telegramPositionInfo.Left) && index == telegramPositionInfo.Left.End)
                telegramPositionInfo.CloseToLeft = true;
            return telegramPositionInfo;
        }

        /// <summary>
        /// Получить список значений для Intellisense.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Пары:
        /// Item1 - отображаемая информация по введенному
        /// Item2 - подсказка для добавления в текст</returns>
        public List<Tuple> GetIntelliSenseList(int index)
        {
            // Tuple here is the string-pair alias from the usings: Item1 is the text shown, Item2
            // the text to insert. Hints come from the leaf under the caret, else from the left
            // field when the caret touches its end; otherwise the list is empty.
            List<Tuple> result = new List<Tuple>();
            TelegramPositionInfo telegramPositionInfo = GetTelegramPositionInfo(index);
            if (!ReferenceEquals(null, telegramPositionInfo.On) || telegramPositionInfo.CloseToLeft)
            {
                Field field = !ReferenceEquals(null, telegramPositionInfo.On) ? telegramPositionInfo.On : telegramPositionInfo.Left;
                result.AddRange(GetIntelliSenseListForField(field));
            }
            return result;
        }

        /// <summary>
        /// Получить список подходящих значений для поля для подсказки.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public List<Tuple> GetIntelliSenseListForField(Field field)
        {
            List<Tuple> result = new List<Tuple>();
            // A null field gives an empty list. Otherwise hints come from two sources that can
            // both apply: replacement words of a special-word field, then known points of a point
            // field.
            if (ReferenceEquals(null, field)) return result;

            if (field is SpecialWordField)
            {
                List<string> replaceItems = (field as SpecialWordField).SpecialWord.GetReplaceItems();
                for (int i = 0; i < replaceItems.Count; i++)
                    result.Add(new Tuple("Заменить на: " + replaceItems[i], replaceItems[i]));
            }

            // A point name inside a point field is widened to the point itself, so a caret in the
            // name part still lists candidate points.
            if (field.FieldType == FieldType.PointName && field.Owner != null && field.Owner.FieldType == FieldType.Point)
                field = field.Owner;
            if (field.FieldType == FieldType.Point)
            {
                PointField pointField = field as PointField;
                if (!ReferenceEquals(null, pointField) && !ReferenceEquals(null, pointField.Points) && pointField.Points.Count > 0)
                {
                    // Points with a code are shown as the code with the name in brackets, and
                    // insert only the code. Points without one both show and insert
                    // name/coordinates in the Telegram11a coordinate format.
                    result.AddRange(pointField.Points.ConvertAll((mp) =>
                    {
                        if (!string.IsNullOrEmpty(mp.Code)) return new Tuple(string.Format("{0} ({1})", mp.Code, mp.Name), mp.Code);
                        return new Tuple(string.Format("{0}/{1}", mp.Name, CoordinateFormat.Telegram11a.ToString(mp)), string.Format("{0}/{1}", mp.Name, CoordinateFormat.Telegram11a.ToString(mp)));
                    }));
                }
            }
            return result;
        }

        /// <summary>
        /// Получить транзитную телеграмму на основе родительской. В транзитной переадресовка.
        /// </summary>
        /// <returns></returns>
        public Telegram GetTransmitTelegram()
        {//ПЕРЕАДРЕСОВКА=
            // Builds a forwarding copy. It starts with a new header: a ГГ line with the default
            // mailing list, a line with the current UTC time as ddHHmm and the configured AFTN
            // address, and ПЕРЕАДРЕСОВКА=. The original text follows.
            string text = string.Format("{0} {1}\r\n{2} {3}\r\nПЕРЕАДРЕСОВКА=\r\n",
                "ГГ", Utils.Settings.DefaultAftnMailingList, //можно оставить рускую, т.к. это нормальный адрес, а не статус
                Manager.CurrentUTCTime.ToString("ddHHmm"), Utils.Settings.AftnAddress);
            Field headerField = _telegramHeaderField[FieldType.TelegramHeader, false];
            if (!ReferenceEquals(null, headerField))
            {
                // Everything after the line break that follows the TelegramHeader part is
                // appended, with leading breaks trimmed. If that part is missing or no break
                // follows it (IndexOf gives -1), the whole text is appended.
                int startIndex = _text.IndexOf("\n", headerField.End);
                if (startIndex >= headerField.End)
                    text += _text.Substring(startIndex).TrimStart('\r', '\n');
                else text += _text;
            }
            else text += _text;

            // The copy is parsed from scratch (Preprocess turns the CRLF of the new header into
            // \n), marked outgoing and manual, and keeps this telegram's text as its source text.
            Telegram transmit = CreateTelegram(text, true, TelegramSource.Unknown);
            transmit._sourceText = _text;
            transmit.Incoming = false;
            transmit.Source = TelegramSource.Manual;
            return transmit;
        }

        /// <summary>
        /// Получить текст телеграммы с учетом смены приоритетности.
        /// </summary>
        /// <param name="priorityRank"></param>
        /// <returns></returns>
        public string GetTextForNewPriorityRank(PriorityRank priorityRank)
        {
            // Returns the text with the rank token of every mailing-list line replaced and the
            // rest copied unchanged; the telegram itself is not modified. The rank is written as
            // the enum description unless the text is all Latin, in which case the enum name is
            // used. Every mailing list must carry a PriorityRank subfield, since its position is
            // read without a null check.
            int index = 0;
            bool rus = _charset != TelegramCharset.Lat;
            string result = "";
            string priorityRankStr = rus ? EnumHandler.GetEnumDescription(priorityRank) : priorityRank.ToString();
            List<Field> mailingListFields = _telegramHeaderField.GetFields(FieldType.MailingList);
            for (int i = 0; i < mailingListFields.Count; i++)
            {
                Field rankField = mailingListFields[i][FieldType.PriorityRank, false];
                // index walks forward through the text: copy up to the rank, write the new rank,
                // skip the old one. The final Substring adds everything after the last rank.
                result += _text.Substring(index, rankField.StartIndex - index);
                result += priorityRankStr;
                index = rankField.End;
            }
            result += _text.Substring(index);
            return result;
        }

        public string GetTextForNewRecepients(List<string> recepients)
        {
            // Rewrites the address block. The span from the first mailing list's start to the last
            // one's end is replaced by lines built from recepients, each led by the current
            // priority rank.
            bool rus = _charset != TelegramCharset.Lat;
            string oldPart = "";
            string endPart = "";
            string newPart = "";
            string priorityRankStr = rus ? EnumHandler.GetEnumDescription(_priorityRank) : _priorityRank.ToString();
            List<Field> mailingListFields = _telegramHeaderField.GetFields(FieldType.MailingList);
            // With no parsed mailing lists nothing is removed, and the new lines go directly in
            // front of the whole text with no line break in between.
            if (mailingListFields.Count > 0)
            {
                oldPart = _text.Substring(0, mailingListFields[0].StartIndex);
                endPart = _text.Substring(mailingListFields[mailingListFields.Count - 1].End, _text.Length - mailingListFields[mailingListFields.Count - 1].End);
            }
            else
            {
                oldPart = "";
                endPart = _text;
            }
            List<string> currentList = new List<string>();
            List<List<string>> allLists = new List<List<string>>();
            int i;
            // currentList joins allLists when it receives its first item. After 7 items a new list
            // starts only while fewer than two lists exist, so the second list takes all the rest.
            // 20 addresses give lines of 7 and 13, 5 give one line, and none give no lines, which
            // removes the old block.
            for (i = 0; i < recepients.Count; i++)
            {
                currentList.Add(recepients[i]);
                if (currentList.Count == 1) allLists.Add(currentList);
                if (currentList.Count == 7 && allLists.Count < 2) currentList = new List<string>();
            }
            for (i = 0; i < allLists.Count; i++)
            {
                currentList = allLists[i];
                // Lines are joined with \r\n, each holding the rank text and the addresses
                // separated by spaces. No break is added before endPart, which starts exactly
                // where the old last list ended.
                newPart += (string.IsNullOrEmpty(newPart) ? "" : "\r\n") + priorityRankStr;
                for (int j = 0; j < currentList.Count; j++)
                    newPart += " " + currentList[j];
            }
            return oldPart + newPart + endPart;
        }

        public Telegram CreateNewTelegramBaseOnTelegram(bool incoming)
        {
            // Puts this telegram's body under a new header. Cyrillic header words are used unless
            // the body is all Latin; a telegram without a root field counts as Cyrillic.
            bool rus = ReferenceEquals(null, _telegramField) || DetermineCharset(_telegramField.Value) != TelegramCharset.Lat;
            // Outgoing header: one line with ГГ or GG and the default mailing list.
            string text = string.Format("{0} {1}\r\n", rus ? "ГГ" : "GG", Utils.Settings.DefaultAftnMailingList);
            //входящая телеграмма
            if (incoming) text = string.Format("{0} {1} {2}\r\n{3} {4}\r\n{5} {6}\r\n",
                rus ? "ЗЦЗЦ" : "ZCZC", rus ? "ААА000" : "AAA000", Manager.CurrentUTCTime.ToString("HHmm"),
                rus ? "ГГ" : "GG", Utils.Settings.AftnAddress, Manager.CurrentUTCTime.ToString("ddHHmm"),
                rus ? Utils.TransliterateToRus(Utils.Settings.AftnAddress, false) : Utils.TransliterateToLat(Utils.Settings.AftnAddress));
            // An incoming header has three lines instead: the ЗЦЗЦ/ZCZC line with a fixed literal
            // and the current HHmm, the ГГ/GG line with the configured address, and ddHHmm with
            // that address transliterated to the chosen script. The body is the root field's
            // value, so the old header is not copied.
            if (!ReferenceEquals(null, _telegramField)) text += _telegramField.Value;
            // The new telegram is parsed from scratch, keeps this text as its source, and is
            // marked manual with the requested direction.
            Telegram telegram = CreateTelegram(text, true, TelegramSource.Unknown);
            telegram._sourceText = _text;
            telegram.Incoming = incoming;
            telegram.Source = TelegramSource.Manual;
            return telegram;
        }

        /// <summary>
        /// Определить дату отправки телеграммы исходя из даты получения. Дата получения обязательно должна быть в UTC.
        /// </summary>
        /// <param name="receive"></param>
        /// <param name="day"></param>
        /// <param name="hours"></param>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static DateTime GetSendTimeByReceiveTime(DateTime receive, int day, int hours, int minutes)
        {
            // Recovers a full send time from a day of month and time, taken to lie at or before
            // receive. On the same day it is that date, or the previous day when the time is later
            // than the receive time rounded to minutes: received on day 10 at 12:00 and sent on
            // day 10 at 13:00 gives day 9 at 13:00. An earlier day number falls in the receive
            // month.
            int sendDay = day;
            int receiveDay = receive.Day;

            TimeSpan sendTime = new TimeSpan(hours, minutes, 0);
            TimeSpan receiveTime = Utils.RoundToMinutes(receive).TimeOfDay;
            if (sendDay == receiveDay)
            {
                if (sendTime <= receiveTime) return receive.Date + sendTime;
                return receive.Subtract(TimeSpan.FromDays(1)).Date + sendTime;
            }
            if (sendDay < receiveDay) return new DateTime(receive.Year, receive.Month, sendDay) + sendTime;
            // A later day number belongs to a past month. Start from the last day of the previous
            // month and step back one month at a time until the day fits. Received on day 2, sent
            // on day 31, previous month of 30 days: one more step back reaches a 31-day month, and
            // day 31 of that month is returned.
            DateTime tempReceive = receive.Date.AddDays(-receiveDay);
            while (sendDay > DateTime.DaysInMonth(tempReceive.Year, tempReceive.Month))
                tempReceive = tempReceive.Subtract(TimeSpan.FromDays(DateTime.DaysInMonth(tempReceive.Year, tempReceive.Month)));

            return new DateTime(tempReceive.Year, tempReceive.Month, sendDay) + sendTime;
        }

        public static string GetRtfTextForField(Field field, string text)
        {
            try
            {
                // A null field gives an empty string. Any exception, including a null RtfEncoding
                // or a failure inside WriteText, is logged and also gives an empty string.
                if (ReferenceEquals(null, field)) return "";
                StringBuilder b = new StringBuilder();
                field.WriteText(text, b, true, Field.Black);
                string rtfText = b.ToString();
                // The replacements run after WriteText, so line breaks and tabs inside field text
                // also become the RTF control words \par and \tab.
                rtfText = rtfText.Replace("\n", "\\par ");
                rtfText = rtfText.Replace("\t", "\\tab ");
                bool isLinux = RunSettings.Linux;
                string CF = "cf0";
                var codePage = RtfEncoding.CodePage;
                // Builds a minimal RTF document. The code page comes from RtfEncoding, while
                // default language and font table depend on RunSettings.Linux. The colour table's
                // order fixes which colour each \cf index names, so reordering it changes the
                // colours of all written text.
                return @"{\rtf1\ansi\ansicpg" + codePage + "\\deff0\\deflang" + (isLinux ? "1033" : "1049")
                    + @"{\fonttbl" + (isLinux ? @"{\f0\fnil\fcharset0 Liberation Mono;}" : @"{\f0\fnil\fcharset204{\*\fname Courier New;}Courier New CYR;}") + "}\r\n"
                    + @"{\colortbl ;\red0\green0\blue255;\red0\green128\blue0;\red128\green128\blue128;\red165\green42\blue42;\red255\green0\blue0;\red138\green43\blue226;\red255\green140\blue0;\red0\green0\blue0;}" + "\r\n"
                    + (isLinux ? @"\pard\b\f0\fs24 " + rtfText + "\r\n" : @"\viewkind4\uc1\pard\" + CF + @"\b\f0\fs24 " + rtfText + "\r\n") + "}";
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
                return "";
            }
        }

        /// <summary>
        /// Получить ранг приоритета по умолчанию для типа телеграммы.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static PriorityRank GetDefaultRank(TelegramType type)
        {
            // Reads the rank attached to the type's enum value; types without an attachment
            // default to FF.
            object attachment = EnumHandler.GetEnumAttachment2(type);
            if (ReferenceEquals(null, attachment)) return PriorityRank.FF;
            return (PriorityRank)attachment;
        }

        /// <summary>
        /// Создать чистую телеграмму по заголовкам
        /// </summary>
        /// <param name="incoming"></param>
        /// <returns></returns>
        public static Telegram CreateClearTelegram(bool incoming)
        {
            // Builds a header-only telegram, always in Cyrillic. An outgoing one gets the ГГ line
            // with the default mailing list; an incoming one gets the three-line ЗЦЗЦ header with
            // the current UTC time rounded to minutes. The source text is empty and the telegram
            // is marked manual.
            string text = string.Format("{0} {1}\r\n", "ГГ", Utils.Settings.DefaultAftnMailingList);
            if (incoming)
            {
                DateTime current = Utils.RoundToMinutes(Manager.CurrentUTCTime);
                text = string.Format("ЗЦЗЦ {0} {1}\r\n{2} {3}\r\n{4} {5}\r\n", "ААА000",
                    current.ToString("HHmm"), "ГГ", Utils.Settings.AftnAddress,
                    current.ToString("ddHHmm"), Utils.Settings.AftnAddress);
            }
            Telegram result = CreateTelegram(text, true, TelegramSource.Unknown);
            result._sourceText = "";
            result.Incoming = incoming;
            result.Source = TelegramSource.Manual;
            return result;
        }

        /// <summary>
        /// Создать телеграмму на основани шаблона.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="incoming"></param>
        /// <returns></returns>
        public static Telegram CreateTelegramFromTemplate(TelegramTemplate template, bool incoming = false)
        {
            // Returns null for a null template. The template is parsed once; if its header lacks a
            // mailing list, a ГГ/GG line with the default list is put in front (script taken from
            // the first parse) and the text is parsed again. The first telegram is then dropped,
            // having used up an id.
            if (ReferenceEquals(null, template)) return null;
            string text = template.Value;
            Telegram telegram = CreateTelegram(text, true, TelegramSource.Unknown);
            if (ReferenceEquals(null, telegram.TelegramHeaderField[FieldType.MailingList, false]))
            {
                bool rus = telegram.Charset != TelegramCharset.Lat;
                text = string.Format("{0} {1}\r\n", rus ? "ГГ" : "GG", Utils.Settings.DefaultAftnMailingList);
                text += template.Value;
                telegram = CreateTelegram(text, true, TelegramSource.Unknown);
            }
            telegram._sourceText = "";
            telegram.Incoming = incoming;
            telegram.Source = TelegramSource.Manual;
            return telegram;
        }

        public static Telegram GetTelegramWithTimes(Telegram telegram, DateTime send, DateTime receive, DateTime flightDate, bool incoming)
        {
            // Returns a new telegram whose texts carry the given times: sender-info day as dd and
            // time as HHmm from send, receipt-header time as HHmm from receive, and from
            // flightDate the field 18 tags DATA as ddMM and DOF as yyMMdd. The source telegram is
            // not modified.
            string text = telegram.Text;

            // Offsets come from the original parse and are not shifted after a replacement. Each
            // new value must therefore keep the width of the text it replaces for the offsets of
            // later parts to stay valid.
            TelegramHeaderSenderInfoField field = telegram.TelegramHeaderField[FieldType.SenderInfo, false] as TelegramHeaderSenderInfoField;
            if (!ReferenceEquals(null, field))
            {
                Field senderInfoDay = field[FieldType.SendingDateDay, false];
                if (!ReferenceEquals(null, senderInfoDay))
                {
                    text = text.Remove(senderInfoDay.StartIndex, senderInfoDay.Length);
                    text = text.Insert(senderInfoDay.StartIndex, send.ToString("dd"));
                }
                Field senderInfoTime = field[FieldType.Time, false];
                if (!ReferenceEquals(null, senderInfoTime))
                {
                    text = text.Remove(senderInfoTime.StartIndex, senderInfoTime.Length);
                    text = text.Insert(senderInfoTime.StartIndex, send.ToString("HHmm"));
                }
            }
            TelegramHeaderField headerField = telegram.TelegramHeaderField[FieldType.TelegramHeader, false] as TelegramHeaderField;
            if (!ReferenceEquals(null, headerField))
            {
                // The receipt-header part must carry a time: it is replaced without a null check,
                // unlike the sender-info parts.
                Field headerTime = headerField[FieldType.Time, false];
                text = text.Remove(headerTime.StartIndex, headerTime.Length);
                text = text.Insert(headerTime.StartIndex, receive.ToString("HHmm"));
            }
            Field18Field f18Field = telegram.TelegramField[FieldType.Field18, false] as Field18Field;
            if (!ReferenceEquals(null, f18Field))
            {
                Field dataField = f18Field[TagFieldType.DATA];
                if (!ReferenceEquals(null, dataField))
                {
                    text = text.Remove(dataField.StartIndex, dataField.Length);
                    text = text.Insert(dataField.StartIndex, flightDate.ToString("ddMM"));
                }
                Field dofField = f18Field[TagFieldType.DOF];
                if (!ReferenceEquals(null, dofField))
                {
                    text = text.Remove(dofField.StartIndex, dofField.Length);
                    text = text.Insert(dofField.StartIndex, flightDate.ToString("yyMMdd"));
                }
            }
            // Parsed as a manual telegram, so send and receive times are read again from the
            // rewritten header.
            Telegram result = CreateTelegram(text, true, TelegramSource.Manual);
            result.Incoming = incoming;
            return result;
        }

        public static string GetTelegramTextFromReceiveTime(Telegram telegram)
        {
            // Returns the text from the receipt header's time onward, dropping what precedes it.
            // It requires a parsed receipt-header part with a time, which is read without null
            // checks.
            TelegramHeaderField field = telegram.TelegramHeaderField[FieldType.TelegramHeader, false] as TelegramHeaderField;
            Field headerTime = field[FieldType.Time, false];
            return telegram.Text.Substring(headerTime.StartIndex);
        }

        /// <summary>
        /// Проверить, является ли указанный тип режимным типом.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsRegimeType(TelegramType type)
        {
            // Nine types count as regime types; GetFieldsForTelegramType also leaves out the field
            // 19 entry for exactly these.
            switch (type)
            {
                case TelegramType.AHR:
                case TelegramType.UTP:
                case TelegramType.APZ:
                case TelegramType.APV:
                case TelegramType.RVM:
                case TelegramType.RVI:
                case TelegramType.AER:
                case TelegramType.SHAR:
                case TelegramType.SPV:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsGuidesType(TelegramType type)
        {
            // These eight types are parsed by ParseSubTelegram as runs of repeated items through
            // their own Parse…Telegram methods instead of the numbered-field parser.
            return type == TelegramType.PLR || type == TelegramType.TVS || type == TelegramType.ARD
                || type == TelegramType.KMP || type == TelegramType.TVT || type == TelegramType.SGM || type == TelegramType.TRS || type == TelegramType.MPL;
        }

        public static bool IsOperativeType(TelegramType type)
        {
            // Depends on the declaration order of TelegramType: every value from DEP to FLA
            // inclusive counts as operative, so a member inserted between them changes the result.
            return !(type < TelegramType.DEP || type > TelegramType.FLA);
        }

        /// <summary>
        /// Разбирает НОТАМ-телеграмму.
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        public Field ParseNotam(int startIndex, int endIndex, bool notChangeSendReceiveTimes = false)
        {
            // Splits a NOTAM into its header and items Q) to G) under a SubTelegram field from
            // startIndex to endIndex. Each item runs from its marker to the next marker found, the
            // last one to the closing bracket. Q), A) and B) are required; C) is required unless
            // the header's NOTAM type is C.
            int oldEnd = endIndex;

            int length = endIndex - startIndex;
            Field result = null;
            Field subTelegramField = new Field().Custom(startIndex, length, _text, FieldType.SubTelegram);
            try
            {
                // Only the bracket index is used; every item search is limited to the text before
                // it.
                var indexes = FindCloseBracketIndex(startIndex, oldEnd);
                int closeBracketIndex = indexes.Item2;

                #region Header

                // The header is searched over the whole span, and the item searches start at its
                // end.
                NotamHeaderField notamHeaderField = Field.Create<NotamHeaderField>(null, _text, startIndex, length);
                if (ReferenceEquals(null, notamHeaderField)) throw new ParseException("Не найдено поле: Заголовок НОТАМ", "\"Заголовок НОТАМ\"", null);
                subTelegramField.Subfields.Add(notamHeaderField);
                startIndex = notamHeaderField.End;
                length = closeBracketIndex - startIndex;

                #endregion //Header

                #region Q

                Match matchQ = _searchNotamQField.Match(_text, startIndex, length);
                if (!matchQ.Success || matchQ.Length == 0) throw new ParseException("Не найдено поле: Q(Щ)", "\"Q(Щ)\"", null);

                #endregion //Q

                #region A

                Match matchA = _searchNotamAField.Match(_text, startIndex, length);
                // Without A), Q) is still built up to the bracket and its value split, so the Q
                // subfields stay in the tree next to the error that the catch adds.
                if (!matchA.Success || matchA.Length == 0)
                {
                    result = CreateNotamField(FieldType.NotamFieldQ, matchQ, null, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                    ParseNotamFieldQ(result[FieldType.NotamFieldValue, false]);
                    throw new ParseException("Не найдено поле: A(А)", "\"A(А)\"", null);
                }

                // Q) spans from its marker to the A) marker, and CreateNotamField moves the search
                // start past it.
                result = CreateNotamField(FieldType.NotamFieldQ, matchQ, matchA, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                ParseNotamFieldQ(result[FieldType.NotamFieldValue, false]);

                //Последнее найденное поле
                Match matchPreviousField = matchQ;
                if (!ReferenceEquals(null, matchA))
                    matchPreviousField = matchA;

                #endregion //A

                #region B

                Match matchB = _searchNotamBField.Match(_text, startIndex, length);
                // Missing B): A) runs to the bracket and the error field follows it.
                if (!matchB.Success || matchB.Length == 0)
                {
                    CreateNotamField(FieldType.NotamFieldA, matchPreviousField, null, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                    throw new ParseException("Не найдено поле: B(Б)", "\"B(Б)\"", null);
                }

                CreateNotamField(FieldType.NotamFieldA, matchPreviousField, matchB, closeBracketIndex, subTelegramField, ref startIndex, ref length);

                #endregion B

                #region C

                // These flags decide which later items are built. A flag turns false only when its
                // marker was searched for and not found, so true means not yet ruled out.
                bool foundC = true;
                bool foundD = true;
                bool foundE = true;
                bool foundF = true;
                bool foundG = true;

                //Последнее найденное поле
                matchPreviousField = matchB;
                if (!ReferenceEquals(null, matchB))
                    matchPreviousField = matchB;

                Match matchC = _searchNotamCField.Match(_text, startIndex, length);

                #region Search Other Fields If No C Field

                // With no C) this is an error unless the header says NOTAM type C. In that case B)
                // ends at the next present marker among D) to G), or at the bracket when none is
                // found.
                if (!matchC.Success || matchC.Length == 0)
                {
                    foundC = false;
                    if (notamHeaderField.NotamType != NotamType.C)
                    {
                        CreateNotamField(FieldType.NotamFieldB, matchPreviousField, null, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                        throw new ParseException("Не найдено поле: C(Ц)", "\"C(Ц)\"", null);
                    }

                    matchC = _searchNotamDField.Match(_text, startIndex, length);
                    if (!matchC.Success || matchC.Length == 0)
                    {
                        foundD = false;
                        matchC = _searchNotamEField.Match(_text, startIndex, length);

                        if (!matchC.Success || matchC.Length == 0)
                        {
                            foundE = false;
                            matchC = _searchNotamFField.Match(_text, startIndex, length);

                            if (!matchC.Success || matchC.Length == 0)
                            {
                                foundF = false;
                                matchC = _searchNotamGField.Match(_text, startIndex, length);

                                if (!matchC.Success || matchC.Length == 0)
                                {
                                    foundG = false;
                                    matchC = null;
                                }
                            }
                        }
                    }
                    CreateNotamField(FieldType.NotamFieldB, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                }
                else CreateNotamField(FieldType.NotamFieldB, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);

                #endregion //Search Other Fields If No C Field

                #region Remaining Fields

                //если нашлось поле С
                if (foundC)
                {
                    // C) found: it ends at the next present marker among D) to G), and the flags
                    // of the skipped markers are cleared.
                    matchPreviousField = matchC;
                    matchC = _searchNotamDField.Match(_text, startIndex, length);
                    if (!matchC.Success || matchC.Length == 0)
                    {
                        foundD = false;
                        matchC = _searchNotamEField.Match(_text, startIndex, length);

                        if (!matchC.Success || matchC.Length == 0)
                        {
                            foundE = false;
                            matchC = _searchNotamFField.Match(_text, startIndex, length);

                            if (!matchC.Success || matchC.Length == 0)
                            {
                                foundF = false;
                                matchC = _searchNotamGField.Match(_text, startIndex, length);

                                if (!matchC.Success || matchC.Length == 0)
                                {
                                    foundG = false;
                                    matchC = null;
                                }
                            }
                        }
                    }

                    CreateNotamField(FieldType.NotamFieldC, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                }

                //если нашлось поле D
                if (foundD)
                {
                    // Each following block repeats this: the marker that ended the previous item
                    // starts this one, and the next present marker or the bracket ends it.
                    matchPreviousField = matchC;
                    matchC = _searchNotamEField.Match(_text, startIndex, length);

                    if (!matchC.Success || matchC.Length == 0)
                    {
                        foundE = false;
                        matchC = _searchNotamFField.Match(_text, startIndex, length);

                        if (!matchC.Success || matchC.Length == 0)
                        {
                            foundF = false;
                            matchC = _searchNotamGField.Match(_text, startIndex, length);

                            if (!matchC.Success || matchC.Length == 0)
                            {
                                foundG = false;
                                matchC = null;
                            }
                        }
                    }

                    CreateNotamField(FieldType.NotamFieldD, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                }

                //если нашлось поле E
                if (foundE)
                {
                    matchPreviousField = matchC;
                    matchC = _searchNotamFField.Match(_text, startIndex, length);

                    if (!matchC.Success || matchC.Length == 0)
                    {
                        foundF = false;
                        matchC = _searchNotamGField.Match(_text, startIndex, length);

                        if (!matchC.Success || matchC.Length == 0)
                        {
                            foundG = false;
                            matchC = null;
                        }
                    }

                    CreateNotamField(FieldType.NotamFieldE, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                }

                //если нашлось поле F
                if (foundF)
                {
                    matchPreviousField = matchC;
                    matchC = _searchNotamGField.Match(_text, startIndex, length);
                    if (!matchC.Success || matchC.Length == 0)
                    {
                        foundG = false;
                        matchC = null;
                    }

                    CreateNotamField(FieldType.NotamFieldF, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                }

                //если нашлось поле G
                if (foundG)
                {
                    // G) is the last item, so it runs to the bracket.
                    matchPreviousField = matchC;
                    matchC = null;

                    CreateNotamField(FieldType.NotamFieldG, matchPreviousField, matchC, closeBracketIndex, subTelegramField, ref startIndex, ref length);
                }

                #endregion //Remaining Fields

                #endregion //C
            }
            catch (Exception e)
            {
                // Any failure keeps the items built so far and adds one error field from the end
                // of the last of them to endIndex, carrying the exception message as its
                // diagnostic.
                int indexStartFieldItem = subTelegramField.Subfields[subTelegramField.Subfields.Count - 1].End;
                var f = new Field().Custom(indexStartFieldItem, endIndex - indexStartFieldItem, _text);
                var error = e.Message;
                f.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, f, error, default(Nullable<DateTime>)));
                subTelegramField.Subfields.Add(f);
            }
            // Send and receive dates are completed here unless the caller asked to keep them.
            if (!notChangeSendReceiveTimes) SetSendingDateTimeInParseEnd(subTelegramField);
            return subTelegramField;
        }

        /// <summary>
        /// Создает поле НОТАМ между найденными заголовками полей.
        /// </summary>
        private Field CreateNotamField(FieldType notamFieldType, Match match1, Match match2, int closeBracketIndex, Field subTelegramField, ref int startIndex, ref int length)
        {
            // Builds one NOTAM item from match1's marker to match2's marker, or with a null match2
            // to one character before closeBracketIndex. When closeBracketIndex equals the text
            // length and the text does not end with ')', the item runs to the end instead.
            int currentStart = match1.Groups["field"].Index;
            int currentEnd = ReferenceEquals(null, match2) ? closeBracketIndex - 1 : match2.Groups["field"].Index;

            if (ReferenceEquals(null, match2) && closeBracketIndex == _text.Length && !_text.EndsWith(")"))
                currentEnd = closeBracketIndex;

            Field result = new Field().Custom(currentStart, currentEnd - currentStart, _text, notamFieldType, false);
            subTelegramField.Subfields.Add(result);

            // Subfields: the marker as NotamFieldHeader and, when non-blank text follows it, that
            // text retyped as NotamFieldValue, which ParseNotamFieldQ splits for Q).
            var notamFieldHeader = Field.Create(match1.Groups["field"], FieldType.NotamFieldHeader);
            result.Subfields.Add(notamFieldHeader);
            notamFieldHeader = Field.Create<AnyNotEmptyField>(null, _text, notamFieldHeader.End, result.End - notamFieldHeader.End);
            if (!ReferenceEquals(null, notamFieldHeader))
            {
                result.Subfields.Add(notamFieldHeader);
                notamFieldHeader.Custom(notamFieldHeader.StartIndex, notamFieldHeader.Length, notamFieldHeader.Value, FieldType.NotamFieldValue, true);
            }
            // The caller's search window moves to this item's end and stops one character before
            // the bracket. This happens before SetBySubfields recomputes the item's bounds from
            // its subfields.
            startIndex = result.End;
            length = closeBracketIndex - 1 - startIndex;

            result.SetBySubfields(false, false, _text);
            return result;
        }

        private void ParseNotamFieldQ(Field field)
        {
            // Splits the Q) value on '/' into at most eight segments, typed in order with the
            // FieldType values 93 to 100. A segment for which Create returns null still uses up
            // its type, so later segments keep their positional type. Text after the eighth
            // segment is not split; A/B/C gives three subfields typed 93, 94 and 95.
            List<FieldType> fields = new List<FieldType>();
            for (int i = 93; i <= 100; i++)
                fields.Add((FieldType)i);
            int begin = field.StartIndex;
            int end = begin;
            while (fields.Count > 0 && begin < field.End)
            {
                end = _text.IndexOf('/', begin, field.End - begin);
                if (end == -1) end = field.End;
                Field subField = Field.Create<AnyNotEmptyField>(null, _text, begin, end - begin);
                if (!ReferenceEquals(null, subField)) subField.Custom(subField.StartIndex, subField.Length, subField.Value, fields[0], true);
                fields.RemoveAt(0);
                if (!ReferenceEquals(null, subField)) field.Subfields.Add(subField);
                begin = end + 1;
            }
        }

        #endregion //Public

        #region Semi-Private

        /// <summary>
        /// Замена перепутанных цифр на буквы.
        /// </summary>
        protected static string DtoLEvaluator(Match match)
        {
            // Maps the digits 0, 3 and 4 anywhere in the matched text to the Cyrillic letters О, З
            // and Ч.
            return match.Value.Replace('0', 'О').Replace('3', 'З').Replace('4', 'Ч');
        }
        protected static string LtoDEvaluator(Match match)
        {
            // Cyrillic О and Latin O become 0 and Ч becomes 4 across the whole match, not only in
            // the captured group.
            return match.Value.Replace('О', '0').Replace('O', '0').Replace('Ч', '4');
        }
        protected static string CutSpeedAltitudeEvaluator(Match match)
        {
            // The remove group's index counts from the start of the text, so it is made relative
            // to the match before the cut. The same letter-to-digit mapping then applies:
            // КО850С0330 with remove at offset 1 gives К850С0330.
            Group group = match.Groups["remove"];
            return match.Value.Remove(group.Index - match.Index, group.Length).Replace('О', '0').Replace('O', '0').Replace('Ч', '4');
        }

        /// <summary>
        /// Получить текст телеграммы из заголовка исходного текста и тела телеграммы.
        /// </summary>
        /// <returns></returns>
        private static string GetTextWithHeader(string sourceText, string bodyText)
        {
            // Parses sourceText into a throwaway telegram only to read its header field's value,
            // then returns that value, a CRLF and bodyText. It calls the plain overload, so there
            // is no recursion back into the overload that uses it.
            string textHeader = "";
            Telegram temp = CreateTelegram(sourceText, true, TelegramSource.Unknown);
            if (!ReferenceEquals(null, temp.TelegramHeaderField))
                textHeader += temp.TelegramHeaderField.Value + "\r\n";

            return textHeader + bodyText;
        }

        public void ClearFields()
        {

        }

        /// <summary>
        /// Разобрать текст телеграммы.
        /// </summary>
        /// <param name="updateStatus"></param>
        /// <param name="notChangeSendReceiveTimes"></param>
        public void Parse(bool updateStatus, bool notChangeSendReceiveTimes)
        {
            // Rebuilds all parsed state from _text in a fixed order: ADEXP check, reset,
            // sub-telegram discovery, header, body by type, then address registration, meteo flag,
            // date completion and diagnostics. updateStatus controls the final UpdateStatus, and
            // notChangeSendReceiveTimes keeps the stored send and receive times.
            _diagnostics.Clear();
            // Text containing -TITLE is converted to ADEXP XML. Text that already contains
            // ADEXP_XML skips the conversion and keeps the XML fields as they were.
            if (_text.Contains("-TITLE") && !_text.Contains("ADEXP_XML"))
            {
                _xmlText = Adexp.AdexpConverter.TextToXML(_text.ToUpper());
                _isAdexpXml = _xmlText.Contains("ADEXP_XML");
            }

            // ADEXP path: only the root field and type are set, and any XML error is swallowed.
            // The reset, header, recipient registration, date completion and UpdateStatus are all
            // skipped, so header, sender and recipients keep earlier values.
            if (_isAdexpXml)
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(_xmlText);
                    ParseAdexpXml(xmlDoc);
                }
                catch { }
                return;
            }

            int startIndex = 0;
            int endIndex = _text.Length;
            int length = endIndex - startIndex;

            List<int> startSubTelegramIndexes = new List<int>();
            List<TelegramTypeField> telegramTypeFields = new List<TelegramTypeField>();

            TelegramTypeField telegramTypeField = null;
            bool skipRecipientsSearch = false;

            try
            {
                // Reset before parsing: the telegram is faulty until a header part or type marker
                // is recognised, and flight search info comes back only if a field parser finds
                // something.
                _priorityRank = PriorityRank.Undefined;
                _sts = "";
                _charset = DetermineCharset(_text);
                _faulty = true;
                _isLiter = false;
                _searchFlightInfo = null;
                _recepients.Clear();
                _telegramHeaderField = new Field();
                // The root starts as the whole text; it is later narrowed to begin at the first
                // sub-telegram or after the header.
                _telegramField = new SubTelegramField() { Telegram = this }.Custom(0, endIndex, _text, FieldType.Telegram);


                #region SubTelegram

                // Each round finds the nearest NOTAM header and the nearest type marker after
                // startIndex. A NOTAM header that comes first ends the loop and makes the rest one
                // NOTAM. Otherwise the type marker is parsed and recorded with its start, and the
                // search continues after it. The && binds tighter than ||, so the type marker wins
                // when there is no NOTAM header or it starts earlier.
                while (true)
                {
                    bool neededCheckHeader = true;
                    int indexFindSubTelegram = Field.Find<NotamHeaderField>(null, _text, startIndex, length);
                    int indexFindTelegramType = Field.Find<TelegramTypeField>(null, _text, startIndex, length);
                    if (indexFindSubTelegram == -1 || indexFindTelegramType != -1
                        && indexFindTelegramType < indexFindSubTelegram)
                    {
                        neededCheckHeader = false;
                        indexFindSubTelegram = indexFindTelegramType;
                    }
                    if (indexFindSubTelegram == -1) break;
                    // The first hit moves the root's start to it, keeping header text out of the
                    // body.
                    if (startSubTelegramIndexes.Count == 0) //первое поле)
                        _telegramField.Custom(indexFindSubTelegram, endIndex - indexFindSubTelegram, _text.Substring(indexFindSubTelegram, endIndex - indexFindSubTelegram), FieldType.Telegram);
                    if (neededCheckHeader)
                    {
                        _type = TelegramType.NOTAM;
                        startSubTelegramIndexes.Add(indexFindSubTelegram);
                        break;
                    }
                    telegramTypeField = Field.Create<TelegramTypeField>(null, _text, startIndex, length);
                    if (ReferenceEquals(null, telegramTypeField)) break;
                    startSubTelegramIndexes.Add(indexFindSubTelegram);
                    telegramTypeFields.Add(telegramTypeField);
                    startIndex = telegramTypeField.End;
                    length = endIndex - startIndex;
                }

                #endregion //SubTelegram

                // The first type marker decides the type. With no marker and no NOTAM the type is
                // Undefined, and the header search covers the whole text.
                telegramTypeField = telegramTypeFields.Count == 0 ? null : telegramTypeFields[0];

                int firstSubTelegramIndex;
                if (ReferenceEquals(null, telegramTypeField) && _type != TelegramType.NOTAM)
                {
                    _type = TelegramType.Undefined;
                    firstSubTelegramIndex = endIndex;
                }
                else
                {
                    _faulty = false;
                    if (!ReferenceEquals(null, telegramTypeField))
                    {
                        _type = telegramTypeField.TelegramType;
                        firstSubTelegramIndex = telegramTypeField.StartIndex;
                    }
                    else firstSubTelegramIndex = startSubTelegramIndexes[0];
                }
                startIndex = 0;

                length = firstSubTelegramIndex - startIndex;

                #region Parse Header

                #region ParseTime

                // The receipt header is accepted only when nothing but blank text precedes it. Its
                // receive time is put on today's UTC date, or yesterday's when it is later in the
                // day than now: 23:55 read at 00:10 gives yesterday 23:55. Without a time the
                // current UTC time is used; both happen only when times are not kept.
                TelegramHeaderField parsedTimeHeaderField = Field.Create<TelegramHeaderField>(null, _text, startIndex, length);
                if (!ReferenceEquals(null, parsedTimeHeaderField))
                {
                    if (Field.Find<AnyNotEmptyField>(null, _text, 0, parsedTimeHeaderField.StartIndex) != -1) parsedTimeHeaderField = null;
                    else
                    {
                        _faulty = false;
                        _telegramHeaderField.Subfields.Add(parsedTimeHeaderField);
                        _channelNumber = parsedTimeHeaderField.ChannelNumber.Value;
                        DateTime currentDateTime = Manager.CurrentUTCTime;
                        if (ReferenceEquals(null, parsedTimeHeaderField.TelegramReceivingTime))
                        {
                            if (!notChangeSendReceiveTimes) _telegramReceivingDateTime = currentDateTime;
                        }
                        else
                        {
                            if (parsedTimeHeaderField.TelegramReceivingTime.Time > currentDateTime.TimeOfDay) currentDateTime = currentDateTime.AddDays(-1);
                            if (!notChangeSendReceiveTimes) _telegramReceivingDateTime = currentDateTime.Date + parsedTimeHeaderField.TelegramReceivingTime.Time;
                        }
                        startIndex = parsedTimeHeaderField.End;
                    }
                }
                length = firstSubTelegramIndex - startIndex;

                #endregion //ParseTime

                #region ParseSenderInfo

                // Sender info is searched after the receipt header. Its whole value becomes the
                // identifier and, unless times are kept, its send time is copied. The mailing-list
                // search is then limited to the text before it.
                TelegramHeaderSenderInfoField parsedSenderInfoField = Field.Create<TelegramHeaderSenderInfoField>(null, _text, startIndex, length);
                if (ReferenceEquals(null, parsedSenderInfoField)) _sender = _identifier = "";
                else
                {
                    _faulty = false;
                    _sender = parsedSenderInfoField.Sender;
                    _identifier = parsedSenderInfoField.Value;
                    if (!notChangeSendReceiveTimes) _telegramSendingDateTime = parsedSenderInfoField.TelegramSendingDateTime;

                    length = parsedSenderInfoField.StartIndex - startIndex;
                }

                #endregion //ParseSenderInfo

                #region ParseMailingList

                // Mailing lists are collected as consecutive lines: each start found is paired
                // with the end of its line. The search stops at the first list separated from the
                // previous line end by non-blank text.
                List<int> mailingListFields = new List<int>();
                List<int> newRowFields = new List<int>();

                int foundIndex = 0;
                int endHeaderForSearch = !ReferenceEquals(null, parsedSenderInfoField) ? parsedSenderInfoField.StartIndex : firstSubTelegramIndex;
                length = endHeaderForSearch - startIndex;
                while ((foundIndex = Field.Find<MailingListField>(null, _text, startIndex, length)) != -1)
                {
                    if (newRowFields.Count > 0)
                    {
                        int previousRowIndex = newRowFields[newRowFields.Count - 1];
                        if (Field.IfNotEmpty(_text, previousRowIndex, foundIndex)) break;
                    }
                    mailingListFields.Add(foundIndex);
                    // Resumes three characters after the start found, so the same list is not
                    // found again. The line end comes from GetNewRowIndex, or is the search end
                    // when no break follows.
                    startIndex = foundIndex + 3;
                    length = endHeaderForSearch - startIndex;
                    var newRowIndex = GetNewRowIndex(startIndex, endHeaderForSearch);
                    newRowFields.Add(newRowIndex != -1 ? newRowIndex : endHeaderForSearch);
                }

                MailingListField lastParsedMailingList = null;
                List<MailingListField> parsedMailingLists = new List<MailingListField>();
                // Each list is parsed within its own line. The first one that parses sets the
                // telegram's priority rank, and all of them add recipients.
                for (int i = 0; i < mailingListFields.Count; i++)
                {
                    startIndex = mailingListFields[i];
                    length = newRowFields[i] - startIndex;
                    lastParsedMailingList = Field.Create<MailingListField>(null, _text, startIndex, length);
                    if (!ReferenceEquals(null, lastParsedMailingList))
                    {
                        if (parsedMailingLists.Count == 0) _priorityRank = lastParsedMailingList.PriorityRank;
                        parsedMailingLists.Add(lastParsedMailingList);
                        _recepients.AddRange(lastParsedMailingList.GetFields(FieldType.Recipient));
                    }
                }
                _telegramHeaderField.Subfields.AddRange(parsedMailingLists);

                if (!ReferenceEquals(null, lastParsedMailingList))
                {
                    _faulty = false;
                    startIndex = lastParsedMailingList.End;
                    length = endIndex - startIndex;
                }

                #endregion //ParseMailingList

                // Decides where the body starts. Without sender info it starts on the line after
                // the last header part. When other text separates the header parts from the sender
                // info, the sender info stays out of the header and the body starts at the first
                // non-blank text after the header parts. Otherwise the sender info joins the
                // header and the body starts at the first non-blank text after it.
                int lastTelegramHeaderFieldIndex = _telegramHeaderField.Subfields.Count == 0 ? 0 : _telegramHeaderField.Subfields[_telegramHeaderField.Subfields.Count - 1].End;
                //остаток поля заголовка телеграммы
                if (ReferenceEquals(null, parsedSenderInfoField))
                {
                    if (_telegramHeaderField.Subfields.Count > 0)
                    {
                        int headerFieldEnd = _text.IndexOf("\n", lastTelegramHeaderFieldIndex, endHeaderForSearch - lastTelegramHeaderFieldIndex);
                        if (headerFieldEnd != -1) lastTelegramHeaderFieldIndex = headerFieldEnd + 1;
                        _telegramField.Custom(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex, _text.Substring(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex), FieldType.Telegram);
                    }
                }
                else if (Field.IfNotEmpty(_text, lastTelegramHeaderFieldIndex, parsedSenderInfoField.StartIndex))
                {
                    lastTelegramHeaderFieldIndex = Field.Find<AnyNotEmptyField>(null, _text, lastTelegramHeaderFieldIndex, parsedSenderInfoField.StartIndex - lastTelegramHeaderFieldIndex);
                    if (lastTelegramHeaderFieldIndex != -1)
                        _telegramField.Custom(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex, _text.Substring(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex), FieldType.Telegram);
                }
                else //остаток поля заголовка телеграммы
                {
                    _telegramHeaderField.Subfields.Add(parsedSenderInfoField);

                    startIndex = parsedSenderInfoField.End;
                    length = endIndex - startIndex;

                    if (_telegramField.StartIndex - parsedSenderInfoField.End >= 0)
                    {
                        lastTelegramHeaderFieldIndex = Field.Find<AnyNotEmptyField>(null, _text, parsedSenderInfoField.End, _telegramField.StartIndex - parsedSenderInfoField.End);
                        if (lastTelegramHeaderFieldIndex != -1)
                            _telegramField.Custom(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex, _text.Substring(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex), FieldType.Telegram);
                    }
                }

                // The header's bounds are set from the parts collected so far.
                _telegramHeaderField.SetBySubfields(false, false, _text);

                #endregion //Parse Header

                #region SubTelegram

                // No type known yet: look for a service type from the current position with
                // ServiceTypes enabled. The body then starts on the line after the header parts,
                // and the address registration is skipped for such telegrams.
                if (_type == TelegramType.Undefined) //если еще не был определен тип телеграммы
                {
                    telegramTypeField = Field.Create<TelegramTypeField>(new TelegramTypeFieldParseSettings { ServiceTypes = true }, _text, startIndex, length);
                    if (!ReferenceEquals(null, telegramTypeField))
                    {
                        _type = telegramTypeField.TelegramType;
                        _telegramField.Subfields.Add(telegramTypeField);
                    }
                    if (_telegramHeaderField.Subfields.Count > 0) //остаток поля заголовка телеграммы
                    {
                        lastTelegramHeaderFieldIndex = _telegramHeaderField.Subfields[_telegramHeaderField.Subfields.Count - 1].End;
                        var headerFieldEnd = _text.IndexOf("\n", lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex);
                        if (headerFieldEnd != -1) lastTelegramHeaderFieldIndex = headerFieldEnd + 1;
                        _telegramField.Custom(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex, _text.Substring(lastTelegramHeaderFieldIndex, endIndex - lastTelegramHeaderFieldIndex), FieldType.Telegram);
                    }
                    skipRecipientsSearch = true;
                }
                else if (_type == TelegramType.NOTAM)
                {
                    // The NOTAM items become direct children of the root.
                    Field notamTelegram = ParseNotam(startSubTelegramIndexes[0], endIndex, notChangeSendReceiveTimes);
                    _telegramField.Subfields.AddRange(notamTelegram.Subfields);
                }
                else if (telegramTypeFields.Count == 1)
                {
                    // A single sub-telegram has its subfields spliced into the root and its
                    // diagnostics copied into the root's, so single-part and multi-part telegrams
                    // differ in tree depth.
                    Field subTelegram = ParseSubTelegram(telegramTypeField, startSubTelegramIndexes[0], endIndex, notChangeSendReceiveTimes);
                    if (!ReferenceEquals(null, subTelegram))
                    {
                        _telegramField.Subfields.AddRange(subTelegram.Subfields);
                        if (!ReferenceEquals(null, subTelegram.Diagnostics))
                            subTelegram.FillDiagnostics(_telegramField.GetDiagnostics());
                    }
                }
                else for (int i = 0; i < telegramTypeFields.Count; i++)
                    {
                        // With several sub-telegrams, each spans from its start to the next one's
                        // start (the last to the text end) and is added as a nested field.
                        Field subTelegram = ParseSubTelegram(telegramTypeFields[i], startSubTelegramIndexes[i], i == telegramTypeFields.Count - 1 ? endIndex : startSubTelegramIndexes[i + 1], notChangeSendReceiveTimes);
                        if (!ReferenceEquals(null, subTelegram)) _telegramField.Subfields.Add(subTelegram);
                    }

                #endregion //Type

            }
            catch (Exception e)
            {
                // A failure adds one error field from the end of the last root child, or from 0,
                // to the text end with the message as its diagnostic; the steps after the catch
                // still run.
                int indexStartFieldItem = _telegramField.Subfields.Count > 0 ? _telegramField.Subfields[_telegramField.Subfields.Count - 1].End : 0;
                var f = new Field().Custom(indexStartFieldItem, endIndex - indexStartFieldItem, _text);
                var error = e.Message;
                f.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, f, error, default(Nullable<DateTime>)));
                _telegramField.Subfields.Add(f);
            }

            #region AdditionalParsers

            #region RecipientsSearchInHeader

            if (!skipRecipientsSearch)
            {
                // Recipients and sender, uppercased, are added to the shared AftnAddress list
                // under a lock unless an entry with the same address ignoring case exists.
                // List.Remove drops only the first AAAAAAAA entry.
                List<string> recipients = _recepients.ConvertAll(r => r.Value.ToUpper());
                if (!string.IsNullOrEmpty(_sender)) recipients.Add(_sender.ToUpper());

                recipients.Remove("AAAAAAAA");
                lock (AftnAddress.Addresses)
                    for (int i = 0; i < recipients.Count; i++)
                    {
                        string recepient = recipients[i];
                        if (ReferenceEquals(null, AftnAddress.Addresses.Find(a => String.Compare(a.Address, recepient, true) == 0)))
                            AftnAddress.Addresses.Add(new AftnAddress { Address = recepient, Description = "Добавлено автоматически при разборе телеграммы " + _identifier });
                    }
            }

            #endregion //RecipientsSearchInHeader

            #endregion //AdditionalParsers

            // Flight search info exists only if some field parser filled it.
            if (!ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo.FinfAirports();
            // Meteo means no type was recognised and the sender ends with the configured meteo
            // pattern.
            _isMeteo = _type == TelegramType.Undefined && _sender.EndsWith(Utils.Settings.AftnMeteoAddressPattern);

            // Date completion runs once more over the whole tree, after any runs per sub-telegram.
            if (!notChangeSendReceiveTimes) SetSendingDateTimeInParseEnd(_telegramField);
            if (updateStatus) UpdateStatus();
        }

        /// <summary>
        /// Разбирает под-телеграмму телеграммы.
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        public Field ParseSubTelegram(TelegramTypeField telegramType, int startIndex, int endIndex, bool notChangeSendReceiveTimes = false)
        {
            // Builds one sub-telegram field that starts with its type marker, then parses the
            // fields this type allows in text order. Each search starts where the previous field
            // ended and stops at the sub-telegram's closing bracket. A missing required field
            // throws, and the catch turns the rest into one error field, keeping the fields
            // already found.
            int oldEnd = endIndex;
            int length = endIndex - startIndex;

            Field subTelegramField = new SubTelegramField() { Telegram = this }.Custom(startIndex, length, _text, FieldType.SubTelegram);
            subTelegramField.Subfields.Add(telegramType);
            try
            {
                // List-type telegrams skip the numbered-field logic and are read item by item up
                // to endIndex.
                if (IsGuidesType(telegramType.TelegramType))
                {
                    switch (telegramType.TelegramType)
                    {
                        case TelegramType.PLR: ParsePLRTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.TVS: ParseTVSTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.ARD: ParseARDTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.KMP: ParseKMPTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.TVT: ParseTVTTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.SGM: ParseSGMTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.TRS: ParseTRSTelegram(subTelegramField, startIndex, endIndex); break;
                        case TelegramType.MPL: ParseMPLTelegram(subTelegramField, startIndex, endIndex); break;
                    }
                    if (!notChangeSendReceiveTimes) SetSendingDateTimeInParseEnd(subTelegramField);
                    return subTelegramField;
                }

                // Keys name the fields this type may contain; the value says whether a missing
                // field throws (true) or only adds a warning (false).
                SortedList<string, bool> fieldsNames = GetFieldsForTelegramType(telegramType.TelegramType);
                #region Field09Settings
                Field09ParseSettings field09Settings = null;
                #endregion //Field09Settings

                #region Field13_16Settings
                Field13_16ParseSettings field13Settings = null;
                ParseField15Settings field15Settings = null;
                Field13_16ParseSettings field16Settings = null;
                SearchFieldBaseSettings field18Settings = null;
                bool rightToLeft = false;
                // For these types field 18 must start on a new line.
                if (telegramType.TelegramType == TelegramType.SPL || telegramType.TelegramType == TelegramType.FPL || telegramType.TelegramType == TelegramType.PPL || telegramType.TelegramType == TelegramType.PLN || telegramType.TelegramType == TelegramType.CPL || telegramType.TelegramType == TelegramType.PLS || telegramType.TelegramType == TelegramType.PLP || telegramType.TelegramType == TelegramType.UTP || telegramType.TelegramType == TelegramType.AER || telegramType.TelegramType == TelegramType.SHAR || telegramType.TelegramType == TelegramType.SPV)
                    field18Settings = new SearchFieldBaseSettings { FromNewLine = true };
                switch (telegramType.TelegramType)
                {
                    case TelegramType.CHG:
                    case TelegramType.PCH:
                    case TelegramType.CNL:
                    case TelegramType.PCN:
                    case TelegramType.ULS:
                    case TelegramType.DEP:
                    case TelegramType.DLA:
                    case TelegramType.ARR:
                    case TelegramType.FLI:
                        // In this group fields 13 and 16 are parsed without a time. DEP, DLA and
                        // ARR also switch on the ZZZZ name search and allow a dash between airport
                        // name and time.
                        field13Settings = new Field13_16ParseSettings { HasTime = false };
                        field16Settings = new Field13_16ParseSettings { HasTime = false };
                        if (telegramType.TelegramType == TelegramType.DEP || telegramType.TelegramType == TelegramType.DLA || telegramType.TelegramType == TelegramType.ARR)
                        {
                            field13Settings.SearchAirportNameForZZZZ = true;
                            field16Settings.SearchAirportNameForZZZZ = true;
                            field13Settings.AllowDashBetweenAirportNameAndTime = true;
                            field16Settings.AllowDashBetweenAirportNameAndTime = true;
                        }
                        // When the type has no field 18 entry (CHG, PCH, DEP, DLA, ARR here),
                        // field 16 is parsed left to right and the local rightToLeft flag ends
                        // true. That flag later strips alternate airfields from field 16.
                        if (!fieldsNames.ContainsKey("Поле 18"))
                        {
                            field16Settings.RightToLeft = rightToLeft = false;
                            rightToLeft = true;
                        }
                        break;
                    case TelegramType.APZ:
                    case TelegramType.APV:
                        field13Settings = new Field13_16ParseSettings { HasSecondTime = true };
                        break;
                    case TelegramType.UTP:
                        field09Settings = new Field09ParseSettings { AllowMultipleTypes = true };
                        field13Settings = new Field13_16ParseSettings { HasSecondTime = true, AllowAdditionalTimes = true };
                        field16Settings = new Field13_16ParseSettings { HasTime = false, DashRequired = true };
                        field15Settings = new ParseField15Settings { NotSearchAirways = true };
                        break;
                    case TelegramType.PLN:
                        field16Settings = new Field13_16ParseSettings { FromNewLine = false, RightToLeft = false, DashRequired = true, HasTime = false };
                        field13Settings = new Field13_16ParseSettings { FromNewLine = false, DashRequired = false, HasTime = false, HasSecondTime = true, AllowAdditionalTimes = false };
                        break;
                    case TelegramType.PLR:
                    case TelegramType.PPN:
                    case TelegramType.SVR:
                    case TelegramType.CPL:
                    case TelegramType.EST:
                    case TelegramType.CDN:
                    case TelegramType.ACP:
                    case TelegramType.LAM:
                    case TelegramType.SRQ:
                    case TelegramType.SLT:
                    case TelegramType.SLP:
                    case TelegramType.FLA:
                    case TelegramType.PRC:
                    default:
                        break;
                }

                // On Linux, field 16 is parsed left to right with a dash required. It starts from
                // a new line unless settings already existed and were left to right.
                if (RunSettings.Linux)
                {
                    var fromNewLine = true;
                    if (ReferenceEquals(field16Settings, null)) field16Settings = new Field13_16ParseSettings();
                    else if (!field16Settings.RightToLeft) fromNewLine = false;
                    field16Settings.RightToLeft = false;
                    field16Settings.FromNewLine = fromNewLine;
                    field16Settings.DashRequired = true;
                }

                if (telegramType.TelegramType == TelegramType.CNL || telegramType.TelegramType == TelegramType.CHG)
                {
                    if (!ReferenceEquals(field16Settings, null)) field16Settings.FromNewLine = false;
                }
                // CNL belongs to the group that created field13Settings, so it exists here; CNL
                // also allows a second time.
                if (telegramType.TelegramType == TelegramType.CNL) field13Settings.HasSecondTime = true;
                // Whatever was chosen so far, field 16 settings that exist end with FromNewLine
                // false; the FPL settings that follow are set the same way.
                if (!ReferenceEquals(field16Settings, null)) field16Settings.FromNewLine = false;
                if (telegramType.TelegramType == TelegramType.FPL)
                {
                    field13Settings = new Field13_16ParseSettings { FromNewLine = false, DashRequired = false, HasTime = true, HasSecondTime = true, AllowAdditionalTimes = true };
                    field16Settings = new Field13_16ParseSettings { FromNewLine = false, DashRequired = true, HasTime = false };
                }
                if (telegramType.TelegramType == TelegramType.PLN) field18Settings = new SearchFieldBaseSettings { FromNewLine = false, DashRequired = true };

                #endregion //Field13_16Settings

                #region Parse18Time
                Field18Field field18 = null;
                #endregion //Parse18Time

                // The closing bracket of this sub-telegram bounds all later field searches. When
                // brackets in the whole text are unbalanced, the given end is used instead.
                var end = FindCloseBracketIndex(telegramType, oldEnd);
                int closeBracketIndex = end.Item2;

                #region Header
                #region Date Beginning
                // Parsing resumes after the last subfield added, which at this point is the type
                // marker.
                startIndex = subTelegramField.Subfields[subTelegramField.Subfields.Count - 1].End;
                length = closeBracketIndex - startIndex;
                if (fieldsNames.ContainsKey("Поле \"Дата начала навигации\""))
                {
                    DateField startDateField = Field.Create<DateField>(DateFieldSettings.DateFormatForRPL, _text, startIndex, length);
                    if (ReferenceEquals(null, startDateField)) throw new ParseException("Не найдено поле: \"Дата начала навигации\"", "\"Дата начала навигации\"", null);
                    subTelegramField.Subfields.Add(startDateField);
                    // SearchUnidentifiedFields is given the previous subfield and the new one, so
                    // it handles the gap between them; each following field repeats this after
                    // being added.
                    subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                    startIndex = startDateField.End;
                    length = closeBracketIndex - startIndex;
                }
                #endregion //Date Beginning

                #region Date End
                if (fieldsNames.ContainsKey("Поле \"Дата окончания навигации\""))
                {
                    DateField endDateField = Field.Create<DateField>(DateFieldSettings.DateFormatForRPL, _text, startIndex, length);
                    if (ReferenceEquals(null, endDateField)) throw new ParseException("Не найдено поле: \"Дата окончания навигации\"", "\"Дата окончания навигации\"", null);
                    subTelegramField.Subfields.Add(endDateField);
                    subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                    startIndex = endDateField.End;
                    length = closeBracketIndex - startIndex;
                }
                #endregion //Date End

                #region Date Flight
                if (fieldsNames.ContainsKey("Поле \"Дни выполнения рейса\""))
                {
                    FlightDaysField execFlightDaysField = Field.Create<FlightDaysField>(null, _text, startIndex, length);
                    if (ReferenceEquals(null, execFlightDaysField)) throw new ParseException("Не найдено поле: \"Дни выполнения рейса\"", "\"Дни выполнения рейса\"", null);
                    subTelegramField.Subfields.Add(execFlightDaysField);
                    subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                    startIndex = execFlightDaysField.End;
                    length = closeBracketIndex - startIndex;
                }
                #endregion //Date Flight

                #region Field07
                if (fieldsNames.ContainsKey("Поле 7"))
                {
                    // Field 7 is required when listed, and its flight number goes into the flight
                    // search info.
                    Field07Field field07 = Field.Create<Field07Field>(null, _text, startIndex, length);
                    if (ReferenceEquals(null, field07)) throw new ParseException("Не найдено поле: 7", "7", null);
                    if (ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo = new SearchFlightInfo();
                    _searchFlightInfo.Number = field07.FlightNumber.Value;
                    subTelegramField.Subfields.Add(field07);
                    subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                    startIndex = field07.End;
                    length = closeBracketIndex - startIndex;
                }
                #endregion //Field07

                #region Field08
                if (fieldsNames.ContainsKey("Поле 8"))
                {
                    Field08Field field08 = Field.Create<Field08Field>(null, _text, startIndex, length);
                    // Optional field 8 is accepted only if the text skipped to reach it is blank
                    // or a lone dash; other text means the match lies further on, so it counts as
                    // missing and gets a warning. A skipped - keeps the match, a skipped -ABC
                    // rejects it.
                    bool found = !ReferenceEquals(null, field08);
                    if (found && !fieldsNames["Поле 8"])
                    {
                        AnyNotEmptyField f = Field.Create<AnyNotEmptyField>(null, _text, startIndex, field08.StartIndex - startIndex);
                        if (!ReferenceEquals(null, f))
                        {
                            if (f.Value.Length > 1 || f.Value != "-") found = false;
                        }
                    }
                    if (found)
                    {
                        subTelegramField.Subfields.Add(field08);
                        subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                        startIndex = field08.End;
                        length = closeBracketIndex - startIndex;
                    }
                    else
                    {
                        if (fieldsNames["Поле 8"]) throw new ParseException("Не найдено поле: 8", "8", null);
                        subTelegramField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnexpectedError, null, "Не найдено поле: 8", null));
                    }
                }
                #endregion //Field08

                #region Field09
                if (fieldsNames.ContainsKey("Поле 9"))
                {
                    // Field 9 uses the UTP settings when set and gives the aircraft type to the
                    // search info.
                    Field09Field field09 = Field.Create<Field09Field>(field09Settings, _text, startIndex, length);
                    if (ReferenceEquals(null, field09)) throw new ParseException("Не найдено поле: 9", "9", null);
                    if (ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo = new SearchFlightInfo();
                    _searchFlightInfo.AircraftType = field09.AircraftType.Value;
                    subTelegramField.Subfields.Add(field09);
                    subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                    startIndex = field09.End;
                    length = closeBracketIndex - startIndex;
                }
                #endregion //Field09

                #region Field10
                if (fieldsNames.ContainsKey("Поле 10"))
                {
                    Field10Field field10 = Field.Create<Field10Field>(null, _text, startIndex, length);
                    // Same acceptance rule for optional field 10 as for field 8.
                    bool found = !ReferenceEquals(null, field10);
                    if (found && !fieldsNames["Поле 10"])
                    {
                        AnyNotEmptyField f = Field.Create<AnyNotEmptyField>(null, _text, startIndex, field10.StartIndex - startIndex);
                        if (!ReferenceEquals(null, f))
                        {
                            if (f.Value.Length > 1 || f.Value != "-") found = false;
                        }
                    }
                    if (found)
                    {
                        subTelegramField.Subfields.Add(field10);
                        subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                        startIndex = field10.End;
                        length = closeBracketIndex - startIndex;
                    }
                    else
                    {
                        if (fieldsNames["Поле 10"]) throw new ParseException("Не найдено поле: 10", "10", null);
                        subTelegramField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnexpectedError, null, "Не найдено поле: 10", null));
                    }
                }
                #endregion //Field10

                #region Field13
                if (fieldsNames.ContainsKey("Поле 13"))
                {
                    // Field 13 gives the departure airport and, when present, its time to the
                    // search info. For ARR it is optional, so a missing one only warns.
                    Field13Field field13 = Field.Create<Field13Field>(field13Settings, _text, startIndex, length);
                    bool found = !ReferenceEquals(null, field13);
                    if (found)
                    {
                        if (ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo = new SearchFlightInfo();
                        _searchFlightInfo.DepartureAirport = field13.Departure.Value;
                        if (!ReferenceEquals(null, field13.Time)) _searchFlightInfo.DepartureTime = field13.Time.Value;
                        subTelegramField.Subfields.Add(field13);
                        subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                        startIndex = field13.End;
                        length = closeBracketIndex - startIndex;
                    }
                    else
                    {
                        if (fieldsNames["Поле 13"]) throw new ParseException("Не найдено поле: 13", "13", null);
                        subTelegramField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnexpectedError, null, "Не найдено поле: 13", null));
                    }
                }
                #endregion //Field13
                #endregion //Header

                #region Field1516

                // Fields 15 to 19 are located before any is parsed: the start of 15, then 18 (or
                // 22) after it, then 16 between them. So 15 ends where 16 starts and 16 ends where
                // 18 starts; countPoints_1516 holds the start found for 18 or 22.
                int countPoints_1516 = 0;
                bool foundLeftToRight = false;
                int nextField = startIndex;
                int closeLeftToRight = closeBracketIndex;
                int field16Start = 0;

                #region MinSearchFields

                if (fieldsNames.ContainsKey("Поле 15"))
                {
                    nextField = Field.Find<Field15Field>(field15Settings, _text, startIndex, closeBracketIndex - startIndex);
                    if (nextField == -1) throw new ParseException("Не найдено поле: 15", "15", null);

                }
                if (fieldsNames.ContainsKey("Поле 18"))
                {
                    countPoints_1516 = Field.Find<Field18Field>(field18Settings, _text, nextField, closeBracketIndex - nextField);
                    // The assignment inside the condition records whether field 18 was found; its
                    // start then closes the 15/16 region.
                    if (foundLeftToRight = countPoints_1516 != -1) closeLeftToRight = countPoints_1516;
                    else if (fieldsNames["Поле 18"]) throw new ParseException("Не найдено поле: 18", "18", null);
                }
                else if (fieldsNames.ContainsKey("Поле 22"))
                {
                    countPoints_1516 = Field.Find<Field22Field>(null, _text, nextField, closeBracketIndex - nextField);
                    if (countPoints_1516 != -1) closeLeftToRight = countPoints_1516;
                    else if (fieldsNames["Поле 22"]) throw new ParseException("Не найдено поле: 22", "22", null);
                }
                if (fieldsNames.ContainsKey("Поле 16"))
                {
                    // Field 16 falls back to the region's close, which gives it zero length so it
                    // counts as not found.
                    if (nextField == closeLeftToRight) field16Start = closeLeftToRight;
                    else field16Start = Field.Find<Field16Field>(field16Settings, _text, nextField, closeLeftToRight - nextField);
                    if (field16Start == -1) field16Start = closeLeftToRight;
                }

                #endregion //MinSearchFields

                #region Field15

                if (fieldsNames.ContainsKey("Поле 15"))
                {
                    startIndex = nextField;
                    length = field16Start - nextField;
                    // Field 15 is parsed only when it has room before field 16, and its own
                    // unidentified parts are searched as well.
                    if (length > 0)
                    {
                        Field15Field field15 = Field.Create<Field15Field>(null, _text, startIndex, length);
                        if (ReferenceEquals(null, field15)) throw new ParseException("Не найдено поле: 15", "15", null);
                        field15.SearchUnidentifiedFields(_text, -1, -1, false, false, false, false);
                        subTelegramField.Subfields.Add(field15);
                        subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                        startIndex = field15.End;
                        length = closeBracketIndex - startIndex;
                    }
                }
                #endregion //Field15

                #region Field16

                if (fieldsNames.ContainsKey("Поле 16"))
                {
                    startIndex = field16Start;
                    length = closeLeftToRight - startIndex;
                    // A zero or negative span means no field 16; a found one gives the destination
                    // airport to the search info.
                    Field16Field field16 = length <= 0 ? null : Field.Create<Field16Field>(field16Settings, _text, startIndex, length);
                    bool found = !ReferenceEquals(null, field16);
                    if (found)
                    {
                        if (ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo = new SearchFlightInfo();
                        _searchFlightInfo.ArrivialAirport = field16.Destination.Value;
                        field16.SearchUnidentifiedFields(_text, -1, -1, false, false, false, false);
                        subTelegramField.Subfields.Add(field16);
                        subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                        #region ProccessingAlternateAirfield
                        // Alternate airfields are removed from field 16 when it was parsed left to
                        // right and rightToLeft was set for this type; the field's bounds are then
                        // recomputed.
                        if (!ReferenceEquals(null, field16Settings) && !field16Settings.RightToLeft)
                        {
                            if (rightToLeft)
                            {
                                field16.Subfields.RemoveAll(f => f.FieldType == FieldType.AlternateAirfield);
                                field16.SetBySubfields(false, false, _text);
                            }
                        }
                        #endregion //ProccessingAlternateAirfield
                        startIndex = field16.End;
                        length = closeBracketIndex - startIndex;
                    }
                    else
                    {
                        // ARR fallback: a missing field 16 next to a field 13 with a time makes
                        // field 13's span be parsed again as field 16. The new field replaces
                        // field 13, and a warning says field 13 was not found.
                        var field13 = subTelegramField[FieldType.Field13, false] as Field13Field;
                        if (telegramType.TelegramType == TelegramType.ARR && !ReferenceEquals(null, field13) && !ReferenceEquals(null, field13.Time))
                        {
                            field16 = Field.Create<Field16Field>(new Field13_16ParseSettings { DashRequired = false, FromNewLine = false, HasTime = true, AllowDashBetweenAirportNameAndTime = true }, _text, field13.StartIndex, field13.Length);
                            subTelegramField.Subfields.Remove(field13);
                            subTelegramField.Subfields.Add(field16);
                            subTelegramField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnexpectedError, null, "Не найдено поле: 13", null));
                        }
                        else
                        {
                            if (fieldsNames["Поле 16"]) throw new ParseException("Не найдено поле: 16", "16", null);
                            subTelegramField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnexpectedError, null, "Не найдено поле: 16", null));
                        }

                    }
                }

                #endregion //Field16

                #region Fields 18 & 19 MulltiTagSettings

                // The start of field 19, searched after the 15/16 region, ends the part field 18
                // may take; without it field 18 may run to the bracket. The search runs only when
                // the last computed length is positive.
                int indexEndRoute = closeBracketIndex;
                if (fieldsNames.ContainsKey("Поле 19") && length > 0)
                {
                    var indInd = Field.Find<Field19Field>(null, _text, closeLeftToRight, closeBracketIndex - closeLeftToRight);
                    if (indInd >= startIndex) indexEndRoute = indInd;
                }

                #endregion //Fields 18 & 19 MulltiTagSettings

                {
                    #region Field18
                    if (fieldsNames.ContainsKey("Поле 18"))
                    {
                        if (foundLeftToRight)
                        {
                            // Field 18 spans from its start to the field 19 start or the bracket.
                            startIndex = closeLeftToRight;
                            length = indexEndRoute - closeLeftToRight;
                            if (length > 0)
                            {
                                field18 = Field.Create<Field18Field>(null, _text, startIndex, length);
                                if (ReferenceEquals(null, field18)) throw new ParseException("Не найдено поле: 18", "18", null);
                                //fill regime
                                Field regimeField = null;
                                // RVM and RVI: non-blank text between the last subfield and field
                                // 18 becomes a regime id, with one leading dash dropped; a lone
                                // dash gives no id.
                                if (telegramType.TelegramType == TelegramType.RVM || telegramType.TelegramType == TelegramType.RVI)
                                {
                                    startIndex = subTelegramField.Subfields[subTelegramField.Subfields.Count - 1].End;
                                    regimeField = Field.Create<AnyNotEmptyField>(null, _text, startIndex, field18.StartIndex - startIndex);
                                    if (!ReferenceEquals(null, regimeField) && regimeField.Value.StartsWith("-"))
                                    {
                                        if (regimeField.Value.Length == 1) regimeField = null;
                                        else
                                        {
                                            startIndex = regimeField.StartIndex + 1;
                                            regimeField = Field.Create<AnyNotEmptyField>(null, _text, startIndex, field18.StartIndex - startIndex);
                                        }
                                    }
                                }

                                if (!ReferenceEquals(null, regimeField))
                                {
                                    regimeField.Custom(regimeField.StartIndex, regimeField.Length, regimeField.Value, FieldType.RegimeId, true);
                                    subTelegramField.Subfields.Add(regimeField);
                                    subTelegramField.Subfields.Add(field18);
                                }
                                else
                                {
                                    subTelegramField.Subfields.Add(field18);
                                    subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                                }
                                startIndex = field18.End;
                                length = indexEndRoute - startIndex;
                                #region RPL
                                // Field 18 tags feed the flight search info: REG gives the
                                // registration, and DATA, or else DOF, gives the flight date.
                                Field reg = field18[TagFieldType.REG];
                                if (!ReferenceEquals(null, reg))
                                {
                                    if (ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo = new SearchFlightInfo();
                                    _searchFlightInfo.RegNumber = reg.Value;
                                }
                                Field data = field18[TagFieldType.DATA];
                                if (ReferenceEquals(null, data)) data = field18[TagFieldType.DOF];

                                if (!ReferenceEquals(null, data) && data.Subfields.Count > 0)
                                {
                                    DateField dateField = (data.Subfields.Find(f => f is DateField)) as DateField;
                                    if (!ReferenceEquals(null, dateField))
                                    {
                                        if (ReferenceEquals(null, _searchFlightInfo)) _searchFlightInfo = new SearchFlightInfo();
                                        _searchFlightInfo.FlightDate = new Nullable<DateTime>(dateField.Date);
                                    }
                                }
                                // A departure or destination written as ЗЗЗЗ, compared ignoring
                                // case, is replaced by the point name of the DEP or DEST tag, or
                                // by the whole tag value when it has no point name.
                                if (!ReferenceEquals(null, _searchFlightInfo) && String.Compare(_searchFlightInfo.DepartureAirport, "ЗЗЗЗ", true) == 0)
                                {
                                    Field dep = field18[TagFieldType.DEP];
                                    if (!ReferenceEquals(null, dep))
                                    {
                                        var pointNameField = dep[FieldType.PointName, true] as PointNameField;
                                        Field depF = !ReferenceEquals(null, pointNameField) ? pointNameField : dep;
                                        _searchFlightInfo.DepartureAirport = depF.Value;
                                    }
                                }
                                if (!ReferenceEquals(null, _searchFlightInfo) && String.Compare(_searchFlightInfo.ArrivialAirport, "ЗЗЗЗ", true) == 0)
                                {
                                    Field dest = field18[TagFieldType.DEST];
                                    if (!ReferenceEquals(null, dest))
                                    {
                                        var pointNameField = dest[FieldType.PointName, true] as PointNameField;
                                        Field destF = !ReferenceEquals(null, pointNameField) ? pointNameField : dest;
                                        _searchFlightInfo.ArrivialAirport = destF.Value;
                                    }
                                }
                                Field sts = field18[TagFieldType.STS];
                                if (!ReferenceEquals(null, sts))
                                {
                                    // STS is stored uppercased. The telegram is a literal when the
                                    // value is found in АA or КK (Cyrillic or Latin А or К) or
                                    // equals ГЗ, GZ, HEAD or ХЕАД.
                                    string strSts = sts.Value.Trim().ToUpper();
                                    _sts = strSts;
                                    if ("АA".Contains(strSts) || "КK".Contains(strSts) || "ГЗ" == strSts || "GZ" == strSts || "HEAD" == strSts || "ХЕАД" == strSts) _isLiter = true;
                                }
                                #endregion //RPL
                            }
                        }
                    }
                    #endregion //Field18

                    #region Field22
                    if (fieldsNames.ContainsKey("Поле 22"))
                    {
                        // Field 22 is required when listed and is read from where the previous
                        // field ended.
                        Field22Field field22 = Field.Create<Field22Field>(null, _text, startIndex, length);
                        if (ReferenceEquals(null, field22)) throw new ParseException("Не найдено поле: 22", "22", null);
                        subTelegramField.Subfields.Add(field22);
                        subTelegramField.SearchUnidentifiedFields(_text, subTelegramField.Subfields.Count - 2, subTelegramField.Subfields.Count - 1, true, false, false, false);
                        startIndex = field22.End;
                        length = closeBracketIndex - startIndex;
                    }
                    #endregion //Field22

                    #region Field19
                    if (fieldsNames.ContainsKey("Поле 19"))
                    {
                        // Field 19 starts at the route end found earlier. A failed parse adds
                        // nothing and raises no error.
                        startIndex = indexEndRoute;
                        length = closeBracketIndex - startIndex;
                        if (length > 0)
                        {
                            Field19Field field19 = Field.Create<Field19Field>(null, _text, startIndex, length);
                            if (!ReferenceEquals(null, field19)) subTelegramField.Subfields.Add(field19);
                        }
                    }
                    #endregion //Field19
                }

                #endregion //Field1516
            }
            catch (Exception e)
            {
                // Subfields always holds at least the type marker, so the error field starts at
                // the end of the last parsed field and runs to the original end.
                int indexStartFieldItem = subTelegramField.Subfields[subTelegramField.Subfields.Count - 1].End;
                var f = new Field().Custom(indexStartFieldItem, oldEnd - indexStartFieldItem, _text);
                var error = e.Message;
                f.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, f, error, default(Nullable<DateTime>)));
                subTelegramField.Subfields.Add(f);
            }
            if (!notChangeSendReceiveTimes) SetSendingDateTimeInParseEnd(subTelegramField);
            return subTelegramField;
        }

        /// <summary>
        /// Разобрать PLR телеграмму.
        /// </summary>
        private void ParsePLRTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Reads items one after another until the range is used up or no further item is
            // found, each starting where the previous one ended. The other list-type readers
            // repeat this loop with their own item type.
            while (startIndex < endIndex)
            {
                var plr = Field.Create<PLRField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, plr)) return;
                subTelegramField.Subfields.Add(plr);
                startIndex = plr.End;
            }
        }
        private void ParseTVSTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same item loop as the PLR reader, creating TVS items.
            while (startIndex < endIndex)
            {
                var tvs = Field.Create<TVSField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, tvs)) return;
                subTelegramField.Subfields.Add(tvs);
                startIndex = tvs.End;
            }
        }
        private void ParseARDTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same loop, creating ARD items.
            while (startIndex < endIndex)
            {
                var tvs = Field.Create<ARDField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, tvs)) return;
                subTelegramField.Subfields.Add(tvs);
                startIndex = tvs.End;
            }
        }
        private void ParseKMPTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same loop, creating KMP items.
            while (startIndex < endIndex)
            {
                var field = Field.Create<KMPField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, field)) return;
                subTelegramField.Subfields.Add(field);
                startIndex = field.End;
            }
        }
        private void ParseTVTTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same loop, creating TVT items.
            while (startIndex < endIndex)
            {
                var tvs = Field.Create<TVTField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, tvs)) return;
                subTelegramField.Subfields.Add(tvs);
                startIndex = tvs.End;
            }
        }
        private void ParseSGMTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same loop, creating SGM items.
            while (startIndex < endIndex)
            {
                var tvs = Field.Create<SGMField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, tvs)) return;
                subTelegramField.Subfields.Add(tvs);
                startIndex = tvs.End;
            }
        }
        private void ParseTRSTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same loop, creating TRS items.
            while (startIndex < endIndex)
            {
                var tvs = Field.Create<TRSField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, tvs)) return;
                subTelegramField.Subfields.Add(tvs);
                startIndex = tvs.End;
            }
        }
        private void ParseMPLTelegram(Field subTelegramField, int startIndex, int endIndex)
        {
            // Same loop, creating MPL items.
            while (startIndex < endIndex)
            {
                var tvs = Field.Create<MPLField>(null, _text, startIndex, endIndex - startIndex);
                if (ReferenceEquals(null, tvs)) return;
                subTelegramField.Subfields.Add(tvs);
                startIndex = tvs.End;
            }
        }

        /// <summary>
        /// Разобрать ADEXP телеграмму.
        /// </summary>
        private void ParseAdexpXml(XmlDocument xmlDoc)
        {
            // Only the root field over the whole text and the type from the XML root element are
            // set; no subfields are created.
            _telegramField = new Field().Custom(0, _text.Length, _text, FieldType.Telegram);
            _type = AdexpXmlFlightDataProvider.GetAdexpXmlType(xmlDoc.DocumentElement);
        }

        private int GetNewRowIndex(int startIndex, int endIndex)
        {
            // Index of the first line break in [startIndex, endIndex), trying \r\n before \n, or
            // -1 when there is none. Text from Preprocess has only \n, but text set through
            // SetNewText keeps the line ends the caller gave.
            int newRowIndex = _text.IndexOf("\r\n", startIndex, endIndex - startIndex);
            if (newRowIndex == -1) newRowIndex = _text.IndexOf("\n", startIndex, endIndex - startIndex);
            return newRowIndex;
        }

        /// <summary>
        /// Получить индекс закрывающей скобки под-телеграммы.
        /// </summary>
        /// <returns>Возвращает: isNormalClose - скобки расставлены правильно, endIndex - индекс с которого начинается завершающийся текст.</returns>
        private Tuple<bool, int> FindCloseBracketIndex(TelegramTypeField telegramType, int endSubTelegramIndex)
        {
            // The bracket scan starts from the last character of the type marker.
            return FindCloseBracketIndex(telegramType.End - 1, endSubTelegramIndex);
        }

        /// <summary>
        /// Получить индекс закрывающей скобки под-телеграммы.
        /// </summary>
        /// <returns>Возвращает: isNormalClose - скобки расставлены правильно, endIndex - индекс с которого начинается завершающийся текст.</returns>
        private Tuple<bool, int> FindCloseBracketIndex(int startIndex, int endSubTelegramIndex)
        {
            // Counts every '(' and ')' in the whole text first. If the counts differ, it returns
            // the given end unchanged with Item1 true. If they match, it walks forward with depth
            // 1, checking from two characters past startIndex, until depth reaches 0, and returns
            // that ')' index (or the last index of the text) with Item1 false.
            int brecketCount = 0;
            int closeBrecketCount = 0;
            int lastCloseBracketCount = endSubTelegramIndex;
            for (int i = 0; i < _text.Length; i++)
            {
                if (_text[i] == '(') brecketCount++;
                else if (_text[i] == ')') closeBrecketCount++;
            }
            bool isNormalClose = brecketCount == closeBrecketCount;
            if (isNormalClose)
            {
                brecketCount = 1;
                lastCloseBracketCount = startIndex + 1;
                // Example: text (FPL-ABC) with marker FPL at 1 to 3 and End 4 gives startIndex 3.
                // Checks begin at 5, pass A, B and C, and stop at the ')' at 8, which is returned.
                while (brecketCount > 0 && lastCloseBracketCount < _text.Length - 1)
                {
                    lastCloseBracketCount++;
                    if (_text[lastCloseBracketCount] == '(') brecketCount++;
                    else if (_text[lastCloseBracketCount] == ')') brecketCount--;
                }
            }
            return new Tuple<bool, int>(!isNormalClose, lastCloseBracketCount);
        }

        /// <summary>
        /// Определить время отправления из поля заголовка телеграммы и время получения в системе.
        /// </summary>
        public void SetSendingDateTimeInParseEnd(Field telegramField)
        {
            // Completes the send and receive dates from day-of-month data. The send day comes from
            // the header; month and year come from field 18's DATA or DOF date when present, else
            // from the current send time. The receive time of day is then placed on the same date,
            // or on the next day when it is earlier in the day than the send time.
            TelegramHeaderSenderInfoField senderInfoField = (TelegramHeaderSenderInfoField)_telegramHeaderField[FieldType.SenderInfo, false];
            if (!ReferenceEquals(null, senderInfoField))
            {
                _telegramSendingDateTime = senderInfoField.TelegramSendingDateTime;
            }
            // Without sender info the current send time is used as it is, which for a new telegram
            // is DateTime.MinValue.
            int Telegram_SendingDateTime_Month = _telegramSendingDateTime.Month;
            int Telegram_SendingDateTime_Year = _telegramSendingDateTime.Year;

            int Telegram_SendingDateTime_Day = _telegramSendingDateTime.Day;
            try
            {
                var ff = telegramField[FieldType.Field18, false] as Field18Field;
                if (!ReferenceEquals(null, ff))
                {
                    Field flightDateField = ff[TagFieldType.DATA];
                    if (ReferenceEquals(null, flightDateField))
                    {
                        flightDateField = ff[TagFieldType.DOF];
                    }
                    if (!ReferenceEquals(null, flightDateField) && flightDateField.Subfields.Count > 0)
                    {
                        var senderDateField = flightDateField.Subfields.Find(f => f is DateField) as DateField;
                        if (!ReferenceEquals(null, senderDateField))
                        {
                            // Month and year start from the flight date; the day stays the one
                            // from the header.
                            Telegram_SendingDateTime_Month = senderDateField.Date.Month;
                            Telegram_SendingDateTime_Year = senderDateField.Date.Year;
                            // The header gives only a day number. If that day is more than half a
                            // month after the flight day (not the day after it), the telegram was
                            // sent in the month before the flight month, nearer the flight day;
                            // December wraps back to the previous year. If it is more than half a
                            // month before it (the 1st with a DOF of the 31st), in the month after.
                            if (Telegram_SendingDateTime_Day > senderDateField.Date.Day + 15)
                            {
                                Telegram_SendingDateTime_Month--;
                                if (Telegram_SendingDateTime_Month == 0)
                                {
                                    Telegram_SendingDateTime_Month = 12; //в декабре
                                    Telegram_SendingDateTime_Year--;
                                }
                            }
                            if (Telegram_SendingDateTime_Day + 15 < senderDateField.Date.Day)
                            {
                                Telegram_SendingDateTime_Month++;
                                if (Telegram_SendingDateTime_Month == 13)
                                {
                                    Telegram_SendingDateTime_Month = 1;
                                    Telegram_SendingDateTime_Year++;
                                }
                            }
                        }
                        // The day may not exist in the chosen month, so step back a month at a
                        // time until it fits: day 31 with a 30-day month moves to the month
                        // before.
                        while (Telegram_SendingDateTime_Day > DateTime.DaysInMonth(Telegram_SendingDateTime_Year, Telegram_SendingDateTime_Month))
                        {
                            Telegram_SendingDateTime_Month--;
                            if (Telegram_SendingDateTime_Month == 0)
                            {
                                Telegram_SendingDateTime_Month = 12; //в декабре
                                Telegram_SendingDateTime_Year--;
                            }
                        }
                    }
                }
            }
            catch { }

            try
            {
                // Errors in the flight-date step are ignored and the values gathered so far are
                // used. An impossible date here is logged and leaves both times unchanged.
                _telegramSendingDateTime = ((new DateTime(Telegram_SendingDateTime_Year, Telegram_SendingDateTime_Month, Telegram_SendingDateTime_Day) + _telegramSendingDateTime.TimeOfDay));
                //если телеграмма отправлена в сутки отслеживания, а получена в следующие сутки, то неверно установилось время отправления
                if (_telegramReceivingDateTime.TimeOfDay < _telegramSendingDateTime.TimeOfDay)
                {
                    // Receipt moves to the next day, with month and year rollover, only if that
                    // moment is not later than DateTime.UtcNow; otherwise the send date is kept.
                    // Sent at 23:50 and received at 00:05 gives a receive date one day after the
                    // send date.
                    int day = Telegram_SendingDateTime_Day;
                    int month = Telegram_SendingDateTime_Month;
                    int year = Telegram_SendingDateTime_Year;
                    ++Telegram_SendingDateTime_Day;
                    if (Telegram_SendingDateTime_Day > DateTime.DaysInMonth(Telegram_SendingDateTime_Year, Telegram_SendingDateTime_Month))
                    {
                        Telegram_SendingDateTime_Day = 1;
                        ++Telegram_SendingDateTime_Month;
                        if (Telegram_SendingDateTime_Month == 13)
                        {
                            Telegram_SendingDateTime_Month = 1;
                            ++Telegram_SendingDateTime_Year;
                        }
                    }
                    DateTime tempCalcReceive = (new DateTime(Telegram_SendingDateTime_Year, Telegram_SendingDateTime_Month, Telegram_SendingDateTime_Day) + _telegramReceivingDateTime.TimeOfDay);
                    if (tempCalcReceive > DateTime.UtcNow)
                    {
                        Telegram_SendingDateTime_Day = day;
                        Telegram_SendingDateTime_Month = month;
                        Telegram_SendingDateTime_Year = year;
                    }
                }

                // The receive date follows the send date or the day after it, and its time of day
                // is kept.
                _telegramReceivingDateTime = (new DateTime(Telegram_SendingDateTime_Year, Telegram_SendingDateTime_Month, Telegram_SendingDateTime_Day) + _telegramReceivingDateTime.TimeOfDay);
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }

        #endregion //Semi-Private

        #region Static

        /// <summary>
        /// Получить допустиммые признаки для типа телеграммы.
        /// </summary>
        public static SortedList<string, bool> GetFieldsForTelegramType(TelegramType type)
        {
            // Maps each type to the field keys ParseSubTelegram looks up and whether each one is
            // required (true) or only warned about when missing (false). NOTAM, AHR and types
            // without a case get no entries here.
            var fieldsNames = new SortedList<string, bool>();
            switch (type)
            {
                case TelegramType.RDR:
                case TelegramType.RMS:
                case TelegramType.RVM:
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.RQS:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    break;
                case TelegramType.SPL:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    fieldsNames.Add("Поле 19", true);
                    break;
                case TelegramType.PPN:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.SVR:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 18", true);
                    fieldsNames.Add("Поле 22", true);
                    break;
                case TelegramType.AER:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 15", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.SHAR:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 15", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.SPV:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.CPL:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 8", true);
                    fieldsNames.Add("Поле 9", true);
                    fieldsNames.Add("Поле 10", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 14", true);
                    fieldsNames.Add("Поле 15", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.EST:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 14", true);
                    fieldsNames.Add("Поле 16", true);
                    break;
                case TelegramType.CDN:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 22", true);
                    break;
                case TelegramType.ACP:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    break;
                case TelegramType.SRQ:
                case TelegramType.SLT:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.SLP:
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.FLI:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.FLA:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.RTS:
                case TelegramType.RVI:
                case TelegramType.RTO:
                case TelegramType.SCN:
                case TelegramType.ANM:
                case TelegramType.SPS:
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.SAM:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.ULS:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.ACK:
                case TelegramType.REJ:
                case TelegramType.MAN:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.APZ:
                case TelegramType.APV:
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.NOTAM:
                    break;
                case TelegramType.ARR:
                    fieldsNames.Add("Поле 7", true);
                    // ARR: a missing field 13 only warns, while field 16 is required.
                    fieldsNames.Add("Поле 13", false);
                    fieldsNames.Add("Поле 16", true);
                    break;
                case TelegramType.DEP:
                case TelegramType.DLA:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    // DEP and DLA: field 16 is optional, so a missing one only warns.
                    fieldsNames.Add("Поле 16", false);
                    break;
                case TelegramType.CNL:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    // CNL: fields 16 and 18 are optional.
                    fieldsNames.Add("Поле 16", false);
                    fieldsNames.Add("Поле 18", false);
                    break;
                case TelegramType.PCN:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.CHG:
                case TelegramType.PCH:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 22", true);
                    break;
                case TelegramType.FPL:
                case TelegramType.PPL:
                case TelegramType.PLN:
                case TelegramType.PLS:
                case TelegramType.PLP:
                    fieldsNames.Add("Поле 7", true);
                    // Flight-plan group: fields 8 and 10 are optional. If they are found after
                    // text other than a dash, they count as missing.
                    fieldsNames.Add("Поле 8", false);
                    fieldsNames.Add("Поле 9", true);
                    fieldsNames.Add("Поле 10", false);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 15", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.RPL:
                case TelegramType.CRP:
                    // RPL and CRP start with the two navigation dates and the flight days, which
                    // are parsed before field 7.
                    fieldsNames.Add("Поле \"Дата начала навигации\"", true);
                    fieldsNames.Add("Поле \"Дата окончания навигации\"", true);
                    fieldsNames.Add("Поле \"Дни выполнения рейса\"", true);
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 9", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле \"Статус маршрута полета\"", true);
                    fieldsNames.Add("Поле 15", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.UTP:
                    fieldsNames.Add("Поле 7", true);
                    fieldsNames.Add("Поле 9", true);
                    fieldsNames.Add("Поле 13", true);
                    fieldsNames.Add("Поле 15", true);
                    fieldsNames.Add("Поле 16", true);
                    fieldsNames.Add("Поле 18", true);
                    break;
                case TelegramType.AHR:
                default:
                    break;
            }
            // Every non-regime type also gets field 19 marked as required, and the regime types
            // get no field 19 entry.
            if (!IsRegimeType(type)) fieldsNames["Поле 19"] = true;
            return fieldsNames;
        }

        #endregion //Static

        #endregion //Methods
    }
}
