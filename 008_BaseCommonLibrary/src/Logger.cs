/*
 * Keeps an in-memory list of log records, echoes each added record to the console, and saves or
 * loads that list as XML or binary through StaticSerializer. Methods that change the list return
 * early when Enabled is false, and most of them change it under a lock on the list itself;
 * RecordsChanged fires only when EnableRaisingEvents is set. By default, a record whose attachment
 * is an exception is rejected if the same exception object is already stored. Exception overloads
 * called on Utils.Log send their records to Utils.ErrorsLog, and registered CommandHistory objects
 * add perform, redo and undo records through event handlers. Before any save, attachments are
 * rewritten into serializable forms, and the XML serializer is built lazily and cached until an
 * XML name changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.Serialization;

using System.Xml;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
    #region Logger
    /// <summary>
    /// Fields marked NonSerialized are left out of binary serialization: the path, the enabled
    /// flag, the event state, the histories and the cached XML serializer.
    /// </summary>
    [SerializableAttribute]
    public class Logger
    {
        #region Поля
        #region События(если их обработка не будет нужна, то можно будет удалить)
        #region RecordsChanged
        /// <summary>
        /// While this is false, which is the default, RaiseRecordsChangedEvent does nothing, so
        /// subscribers get no notifications until EnableRaisingEvents is set.
        /// </summary>
        [NonSerialized]
        private bool _enableRaisingEvents;
        /// <summary>
        /// Backing delegate for RecordsChanged; it is not serialized, so a deserialized logger
        /// starts with no subscribers.
        /// </summary>
        [NonSerialized]
        private EventHandler _recordsChanged;
        /// <summary>
        /// The custom accessors update the delegate without a lock. Each pass reads the current
        /// delegate, builds a combined or reduced copy, and swaps it in with CompareExchange only
        /// if no other thread changed the field in between; otherwise the pass repeats.
        /// </summary>
        public event EventHandler RecordsChanged
        {
            add
            {
                EventHandler handler;    // 1
                EventHandler curHandler; // 2
                do {
                    handler = _recordsChanged;                     // 3
                    EventHandler newHandler = (EventHandler)Delegate.Combine(handler, value); // 4
                    // CompareExchange returns the value the field held; if it differs from the
                    // snapshot, another thread changed the field first and the loop retries with a
                    // fresh snapshot.
                    curHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _recordsChanged, newHandler, handler); // 5
                } while (curHandler != handler);             // 6
            }
            // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
            // subscribed yields the same delegate, so the swap succeeds after one pass and nothing
            // changes.
            remove
            {
                EventHandler handler;    // 1
                EventHandler curHandler; // 2
                do
                {
                    handler = _recordsChanged;                        // 3
                    EventHandler newHandler = (EventHandler)Delegate.Remove(handler, value); // 4
                    curHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _recordsChanged, newHandler, handler); // 5
                } while (curHandler != handler);             // 6
            }
        }
        /// <summary>
        /// Called after each successful change to the list; both the flag and a non-null delegate
        /// are needed before invoking.
        /// </summary>
        protected void RaiseRecordsChangedEvent()
        {
            if (_enableRaisingEvents && !Object.ReferenceEquals(null, _recordsChanged))
                _recordsChanged(this, EventArgs.Empty);
        }
        #endregion
        #endregion

        #region Свойства
        /// <summary>
        /// Initialised from the static LogsPath when the logger is constructed, so changing
        /// LogsPath later does not affect existing loggers.
        /// </summary>
        [NonSerialized]
        private string _logPath = LogsPath;
        /// <summary>
        /// Master switch: while it is false, Add and the list-changing methods return false or 0
        /// and leave the records untouched.
        /// </summary>
        [NonSerialized]
        private bool _enabled = true;
        /// <summary>
        /// The list is also handed out through Records, and its own instance is the object the
        /// changing methods lock on.
        /// </summary>
        private readonly EventedList<LogRecord> _records = new EventedList<LogRecord>();
        /// <summary>
        /// Default element names for the root, the records array and each record; the setters below
        /// validate new values and invalidate the cached serializer.
        /// </summary>
        private string _xmlRootName = "Log";
        private string _xmlRecordsArrayName = "Records";
        private string _xmlRecordsArrayItemName = "Record";
        /// <summary>
        /// Histories registered through RegisterHistory, each with its record type and undo
        /// behaviour.
        /// </summary>
        [NonSerialized]
        private List<HistoryProcessInfo> _historys = new List<HistoryProcessInfo>();
        #endregion

        #region Конструкторы

        public Logger() { }
        /// <summary>
        /// Copies the given records directly into the list, without the enabled check, the
        /// duplicate-exception filter or the event.
        /// </summary>
        public Logger(IEnumerable<LogRecord> records)
        {
            _records.List.AddRange(records);
        }

        #region Логгер в логгере хорошо отражает суть, жесть, все-таки, это хороший механизм логирования!
        /// <summary>
        /// Shared static instance.
        /// </summary>
        public static Logger Log = new Logger();
        #endregion

        #region Реализация ISerializable

        /// <summary>
        /// Rebuilds the records and XML names from the keys "a" to "d"; these keys must match the
        /// ones written by GetObjectData.
        /// </summary>
        protected Logger(SerializationInfo info, StreamingContext context)
        {
            _records.List.AddRange((List<LogRecord>)info.GetValue("a", typeof(List<LogRecord>)));
            _xmlRootName = (string)info.GetValue("b", typeof(string));
            _xmlRecordsArrayName = (string)info.GetValue("c", typeof(string));
            _xmlRecordsArrayItemName = (string)info.GetValue("d", typeof(string));
        }

        /// <summary>
        /// Stores only the records list and the three XML names; the path, Enabled, event state and
        /// histories are not written.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("a", _records.List);
            info.AddValue("b", _xmlRootName);
            info.AddValue("c", _xmlRecordsArrayName);
            info.AddValue("d", _xmlRecordsArrayItemName);
        }

        /// <summary>
        /// Recreates the history list if deserialization left it null, so RegisterHistory and the
        /// command handlers can use it afterwards.
        /// </summary>
        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            try
            {
                if (Object.ReferenceEquals(null, _historys))
                    _historys = new List<HistoryProcessInfo>();
            }
            catch (Exception ex)
            {
                // Failures here are logged to the shared log instead of being thrown.
                Utils.Log.Add(ex);
            }
        }
        #endregion

        /// <summary>
        /// Links one CommandHistory to the record type used for its entries and to whether undoing
        /// a command deletes its record instead of logging the undo.
        /// </summary>
        [SerializableAttribute]
        public class HistoryProcessInfo
        {
            #region Свойства
            public CommandHistory History { get; set; }
            public LogRecordType LogRecordType { get; set; }
            public bool RemoveRecordOnCommandUndone { get; set; }
            #endregion

            #region Конструкторы
            public HistoryProcessInfo()
            {
                RemoveRecordOnCommandUndone = false;
            }
            public HistoryProcessInfo(CommandHistory history, LogRecordType logRecordType, bool removeRecordOnCommandUndone)
            {
                History = history;
                LogRecordType = logRecordType;
                RemoveRecordOnCommandUndone = removeRecordOnCommandUndone;
            }
            #endregion
        }

        #endregion

        #region Индексаторы
        /// <summary>
        /// Read-only positional access; the index is passed unchanged to the list.
        /// </summary>
        public LogRecord this[int index]
        {
            get { return _records[index]; }
        }
        /// <summary>
        /// Indexing with an object returns a new list of records whose Type equals it, for example
        /// log[LogRecordType.Error] gives all error records.
        /// </summary>
        public List<LogRecord> this[object type]
        {
            get { return GetRecordsByType(type); }
        }
        #endregion
        #endregion

        #region Свойства
        #region Аналоги методов-свойсв
        /// <summary>
        /// Default target for the parameterless LoadFrom and SaveTo overloads.
        /// </summary>
        [XmlIgnore]
        public string LogPath
        {
            get { return _logPath; }
            set { _logPath = value; }
        }
        #endregion

        #region Свойства-методы

        [XmlIgnore]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        [XmlIgnore]
        public bool EnableRaisingEvents
        {
            get { return _enableRaisingEvents; }
            set { _enableRaisingEvents = value; }
        }
        /// <summary>
        /// Returns the live list, so callers see registrations directly and can change them.
        /// </summary>
        [XmlIgnore]
        public List<HistoryProcessInfo> Historys { get { return _historys; } }


        /// <summary>
        /// A new root name is accepted only if it differs from the current one and is a valid XML
        /// element name; otherwise the old name stays and no error is raised. An accepted change
        /// drops the cached serializer, so the next GetXmlSerializer call rebuilds it with the new
        /// name.
        /// </summary>
        public string XmlRootName
        {
            get { return _xmlRootName; }
            set
            {
                if (_xmlRootName != value && Logger.IsQualifiedName(value))
                {
                    _xmlRootName = value;
                    _xmlSerializer = null;
                }
            }
        }
        /// <summary>
        /// Same rule as XmlRootName: unchanged or invalid names are ignored, and valid ones reset
        /// the cached serializer.
        /// </summary>
        public string XmlRecordsArrayName
        {
            get { return _xmlRecordsArrayName; }
            set
            {
                if (_xmlRecordsArrayName != value && Logger.IsQualifiedName(value))
                {
                    _xmlRecordsArrayName = value;
                    _xmlSerializer = null;
                }
            }
        }
        /// <summary>
        /// Same rule again, for the element name of each record inside the array.
        /// </summary>
        public string XmlRecordsArrayItemName
        {
            get { return _xmlRecordsArrayItemName; }
            set
            {
                if (_xmlRecordsArrayItemName != value && Logger.IsQualifiedName(value))
                {
                    _xmlRecordsArrayItemName = value;
                    _xmlSerializer = null;
                }
            }
        }

        /// <summary>
        /// Exposes the underlying list; changes made through it skip Enabled, the
        /// duplicate-exception filter, the console output and RecordsChanged.
        /// </summary>
        public EventedList<LogRecord> Records { get { return _records; } }

        /// <summary>
        /// Process-wide default path, copied into _logPath of each new logger.
        /// </summary>
        private static string _logsPath;
        public static string LogsPath
        {
            set { _logsPath = value; }
            get { return _logsPath; }
        }
        #endregion
        #endregion

        #region Методы
        #region Добавление, удаление

        #region Базовая работа с записями
        /// <summary>
        /// Central add. It returns false when the logger is disabled, or when the check is on and
        /// the record's exception object is already attached to a stored record. For example,
        /// logging the same caught exception twice stores one record, yet the console line is
        /// written both times.
        /// </summary>
        public bool Add(LogRecord record, bool checkOnExceptionAttachment = true)
        {
            if (!_enabled) return false;

            // add starts true unless the check is on and the attachment is an exception; only in
            // that case is the list searched.
            bool add = !checkOnExceptionAttachment || Object.ReferenceEquals(null, record.Attachment) || !(record.Attachment is Exception);
            if (!add)
                try
                {
                    // Attachments are compared by reference, so two distinct exception objects
                    // with equal messages are both stored. If Find throws, add keeps its false
                    // value and the record is dropped.
                    add = Object.ReferenceEquals(null, _records.Find(r => Object.ReferenceEquals(r.Attachment, record.Attachment)));
                }
                catch (Exception) { }

            if (add)
            {
                lock (_records)
                    _records.Add(record);
                // Once Utils.ErrorsLog holds 1000 or more records, each further add to it calls
                // Utils.SaveErrorLog.
                if (Object.ReferenceEquals(this, Utils.ErrorsLog) && _records.Count >= 1000) Utils.SaveErrorLog();
                RaiseRecordsChangedEvent();
                // Console output comes after the event and happens for stored and rejected records
                // alike.
                WriteLogRecordToConsole(record);
                return true;
            }

            WriteLogRecordToConsole(record);
            return false;
        }

        /// <summary>
        /// Prints the time with milliseconds, the type and the text (a pair of quote marks when the
        /// text is empty), then the comment if there is one, then the exception chain if the
        /// attachment is an exception.
        /// </summary>
        public static void WriteLogRecordToConsole(LogRecord record)
        {
            Console.WriteLine(String.Format("[{0}] - {1} - Text: {2}",
                record.Time.ToString("HH:mm:ss.fff"), record.Type, !String.IsNullOrEmpty(record.Text) ? record.Text : "\"\""));
            if (!String.IsNullOrEmpty(record.Comment))
                Console.WriteLine("Comment: " + record.Comment);

            if (!Object.ReferenceEquals(null, record.Attachment) && record.Attachment is Exception)
                WriteErrorToConsole(record.Attachment as Exception, 0);
        }

        /// <summary>
        /// Prints one block per exception and recurses into InnerException with deep + 1, so a
        /// chain of three exceptions prints blocks headed Exception, InnerException - 1 and
        /// InnerException - 2.
        /// </summary>
        public static void WriteErrorToConsole(Exception error, int deep)
        {
            Console.WriteLine();
            if (deep == 0)
                Console.WriteLine("//------------------------------- Exception ------------------------------");
            else
            {
                var title = "InnerException - " + deep;
                // Centres the title within the width of the dash string: with an 18-character
                // title such as InnerException - 1, each side gets (width - 18) / 2 dashes, and
                // integer division drops one dash when that difference is odd.
                var delimiterCount = "------------------------------------------------------------------------".Length - title.Length;
                Console.WriteLine("//" + new String('-', delimiterCount / 2)
                    + title +
                    new String('-', delimiterCount / 2));
            }
            Console.WriteLine();
            Console.WriteLine("Message: " + error.Message);
            Console.WriteLine();
            Console.WriteLine("Source: " + error.Source);
            Console.WriteLine();
            Console.WriteLine("StackTrace: " + error.StackTrace);
            Console.WriteLine();
            Console.WriteLine("TargetSite: " + error.TargetSite);
            Console.WriteLine("//------------------------------------------------------------------------");
            Console.WriteLine();
            // Recursion stops at the first exception that has no inner exception.
            if (!Object.ReferenceEquals(null, error.InnerException))
                WriteErrorToConsole(error.InnerException, deep + 1);
        }

        /// <summary>
        /// Adds each record that passes the same duplicate-exception test as Add and returns how
        /// many were stored. Unlike Add, it writes nothing to the console, never triggers the
        /// error-log save, and raises RecordsChanged once at the end even when nothing was added.
        /// </summary>
        public int AddRange(IEnumerable<LogRecord> records)
        {
            if (!_enabled) return 0;
            int count = 0;
            foreach (var record in records)
            {
                if (Object.ReferenceEquals(null, record.Attachment) || !(record.Attachment is Exception)
                    || Object.ReferenceEquals(null, _records.Find(r => Object.ReferenceEquals(r.Attachment, record.Attachment))))
                {
                    lock (_records)
                        _records.Add(record);
                    ++count;
                }
            }
            RaiseRecordsChangedEvent();
            return count;
        }

        /// <summary>
        /// Returns false without raising the event when the logger is disabled or already empty.
        /// </summary>
        public bool Clear()
        {
            if (!_enabled || _records.Count == 0) return false;

            lock (_records)
                _records.Clear();
            RaiseRecordsChangedEvent();

            return true;
        }

        /// <summary>
        /// Inserts only if the record passes the duplicate-exception test; returns false when the
        /// record is rejected or the logger is disabled.
        /// </summary>
        public bool Insert(int index, LogRecord record)
        {
            if (!_enabled) return false;

            if (Object.ReferenceEquals(null, record.Attachment) || !(record.Attachment is Exception)
                || Object.ReferenceEquals(null, _records.Find(r => Object.ReferenceEquals(r.Attachment, record.Attachment))))
            {
                lock (_records)
                    _records.Insert(index, record);
                RaiseRecordsChangedEvent();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Accepted records keep their relative order from index onward, because index advances
        /// only after an insert. Inserting A, B and C at 2, where B is an already stored exception,
        /// puts A at 2 and C at 3 and returns 2.
        /// </summary>
        public int InsertRange(int index, IEnumerable<LogRecord> records)
        {
            if (!_enabled) return 0;
            int count = 0;
            foreach (var record in records)
            {
                if (Object.ReferenceEquals(null, record.Attachment) || !(record.Attachment is Exception)
                    || Object.ReferenceEquals(null, _records.Find(r => Object.ReferenceEquals(r.Attachment, record.Attachment))))
                {
                    lock (_records)
                        _records.Insert(index++, record);
                    ++count;
                }
            }
            RaiseRecordsChangedEvent();
            return count;
        }

        /// <summary>
        /// Raises the event and returns true only if the list actually removed the record.
        /// </summary>
        public bool Remove(LogRecord record)
        {
            if (!_enabled) return false;

            if (_records.Remove(record))
            {
                RaiseRecordsChangedEvent();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the number removed and raises the event only when at least one record matched.
        /// </summary>
        public int RemoveAll(Predicate<LogRecord> match)
        {
            if (!_enabled) return 0;
            int count = _records.RemoveAll(match);
            if (count > 0) RaiseRecordsChangedEvent();
            return count;
        }
        /// <summary>
        /// Returns true whenever the logger is enabled and the list call returns normally.
        /// </summary>
        public bool RemoveAt(int index)
        {
            if (!_enabled) return false;
            lock (_records)
                _records.RemoveAt(index);
            RaiseRecordsChangedEvent();
            return true;
        }
        /// <summary>
        /// Like RemoveAt, this reports true whenever the list call returns, even if count is 0.
        /// </summary>
        public bool RemoveRange(int index, int count)
        {
            if (!_enabled) return false;
            lock (_records)
                _records.RemoveRange(index, count);
            RaiseRecordsChangedEvent();
            return true;
        }

        /// <summary>
        /// Reverse, RemoveRange and the Sort overloads below raise RecordsChanged after the call
        /// even when the order did not change.
        /// </summary>
        public bool Reverse()
        {
            if (!_enabled) return false;
            lock (_records)
                _records.Reverse();
            RaiseRecordsChangedEvent();
            return true;
        }
        public bool Reverse(int index, int count)
        {
            if (!_enabled) return false;
            lock (_records)
                _records.Reverse(index, count);
            RaiseRecordsChangedEvent();
            return true;
        }
        /// <summary>
        /// Sort order comes from the list's own Sort with no comparer.
        /// </summary>
        public bool Sort()
        {
            if (!_enabled) return false;
            lock (_records)
                _records.Sort();
            RaiseRecordsChangedEvent();
            return true;
        }
        /// <summary>
        /// Orders the records with the given comparison delegate, under the lock.
        /// </summary>
        public bool Sort(Comparison<LogRecord> comparison)
        {
            if (!_enabled) return false;
            lock (_records)
                _records.Sort(comparison);
            RaiseRecordsChangedEvent();
            return true;
        }
        public bool Sort(IComparer<LogRecord> comparer)
        {
            if (!_enabled) return false;
            lock (_records)
                _records.Sort(comparer);
            RaiseRecordsChangedEvent();
            return true;
        }
        /// <summary>
        /// Sorts only the range of count records starting at index.
        /// </summary>
        public bool Sort(int index, int count, IComparer<LogRecord> comparer)
        {
            if (!_enabled) return false;
            lock (_records)
                _records.Sort(index, count, comparer);
            RaiseRecordsChangedEvent();
            return true;
        }
        #endregion

        #region Работа с новыми записями
        #region AddLogRecord
        /// <summary>
        /// These convenience overloads build a LogRecord from the parts given and pass it to
        /// Add(LogRecord); Type keeps LogRecord's default unless it is set here.
        /// </summary>
        public void Add(string text) { Add(new LogRecord() { Text = text }); }
        /// <summary>
        /// Chosen when the argument's static type is not Exception; a runtime exception still gets
        /// the Error type, but the record stays in this logger rather than being sent to ErrorsLog.
        /// </summary>
        public void Add(object attachment)
        {
            if (attachment is Exception)
                Add(new LogRecord() { Attachment = attachment, Type = LogRecordType.Error });
            else
                Add(new LogRecord() { Attachment = attachment });
        }
        /// <summary>
        /// As above, the Error type is applied only when the attachment is an exception at runtime.
        /// </summary>
        public void Add(string text, object attachment)
        {
            if (attachment is Exception)
                Add(new LogRecord() { Text = text, Attachment = attachment, Type = LogRecordType.Error });
            else
                Add(new LogRecord() { Text = text, Attachment = attachment });
        }
        public void Add(string text, string comment) { Add(new LogRecord() { Text = text, Comment = comment }); }
        public void Add(string text, LogRecordType type) { Add(new LogRecord() { Text = text, Type = type }); }
        /// <summary>
        /// Keeps the caller's type even when the attachment is an exception.
        /// </summary>
        public void Add(object attachment, LogRecordType type) { Add(new LogRecord() { Attachment = attachment, Type = type }); }
        public void Add(string text, object attachment, LogRecordType type) { Add(new LogRecord() { Text = text, Attachment = attachment, Type = type }); }
        /// <summary>
        /// Like Add(string, object), but also sets the comment.
        /// </summary>
        public void Add(string text, object attachment, string comment)
        {
            if (attachment is Exception)
                Add(new LogRecord() { Text = text, Attachment = attachment, Comment = comment, Type = LogRecordType.Error });
            else
                Add(new LogRecord() { Text = text, Attachment = attachment, Comment = comment });
        }
        public void Add(string text, object attachment, LogRecordType type, string comment) { Add(new LogRecord() { Text = text, Attachment = attachment, Type = type, Comment = comment }); }

        /// <summary>
        /// When called on Utils.Log while an errors log exists, the record goes to Utils.ErrorsLog
        /// instead; any other logger stores it itself.
        /// </summary>
        public void Add(Exception attachment)
        {
            if (Object.ReferenceEquals(this, Utils.Log) && !Object.ReferenceEquals(null, Utils.ErrorsLog))
                Utils.ErrorsLog.Add(new LogRecord() { Attachment = attachment, Type = LogRecordType.Error });
            else
                Add(new LogRecord() { Attachment = attachment, Type = LogRecordType.Error });
        }
        /// <summary>
        /// Same redirect rule as Add(Exception), with text.
        /// </summary>
        public void Add(string text, Exception attachment)
        {
            if (Object.ReferenceEquals(this, Utils.Log) && !Object.ReferenceEquals(null, Utils.ErrorsLog))
                Utils.ErrorsLog.Add(new LogRecord() { Text = text, Attachment = attachment, Type = LogRecordType.Error });
            else
                Add(new LogRecord() { Text = text, Attachment = attachment, Type = LogRecordType.Error });
        }
        /// <summary>
        /// Same redirect rule, with the caller's type in place of Error.
        /// </summary>
        public void Add(Exception attachment, LogRecordType type)
        {
            if (Object.ReferenceEquals(this, Utils.Log) && !Object.ReferenceEquals(null, Utils.ErrorsLog))
                Utils.ErrorsLog.Add(new LogRecord() { Attachment = attachment, Type = type });
            else
                Add(new LogRecord() { Attachment = attachment, Type = type });
        }
        /// <summary>
        /// Same redirect rule, with text and the caller's type.
        /// </summary>
        public void Add(string text, Exception attachment, LogRecordType type)
        {
            if (Object.ReferenceEquals(this, Utils.Log) && !Object.ReferenceEquals(null, Utils.ErrorsLog))
                Utils.ErrorsLog.Add(new LogRecord() { Text = text, Attachment = attachment, Type = type });
            else
                Add(new LogRecord() { Text = text, Attachment = attachment, Type = type });
        }
        /// <summary>
        /// Same redirect rule, with text and comment and the Error type.
        /// </summary>
        public void Add(string text, Exception attachment, string comment)
        {
            if (Object.ReferenceEquals(this, Utils.Log) && !Object.ReferenceEquals(null, Utils.ErrorsLog))
                Utils.ErrorsLog.Add(new LogRecord() { Text = text, Attachment = attachment, Type = LogRecordType.Error, Comment = comment });
            else
                Add(new LogRecord() { Text = text, Attachment = attachment, Type = LogRecordType.Error, Comment = comment });
        }
        /// <summary>
        /// Same redirect rule, with every field given by the caller.
        /// </summary>
        public void Add(string text, Exception attachment, LogRecordType type, string comment)
        {
            if (Object.ReferenceEquals(this, Utils.Log) && !Object.ReferenceEquals(null, Utils.ErrorsLog))
                Utils.ErrorsLog.Add(new LogRecord() { Text = text, Attachment = attachment, Type = type, Comment = comment });
            else
                Add(new LogRecord() { Text = text, Attachment = attachment, Type = type, Comment = comment });
        }
        #endregion
        #endregion
        #endregion

        #region Xml
        /// <summary>
        /// Tests a name by asking XmlDocument to create an element with it; any exception from that
        /// attempt is reported as false.
        /// </summary>
        public static bool IsQualifiedName(string name)
        {
            try
            {
                new XmlDocument().CreateElement(name);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Builds a serializer for the logger's runtime type, with the root element named
        /// xmlRootName and Records written as an array and items with the given names. Extra known
        /// types come from StaticSerializer.GetTypesList for the type's full name. Invalid names or
        /// build errors are logged to Utils.Log and rethrown.
        /// </summary>
        public static XmlSerializer GetXmlSerializer(Logger logger, string xmlRootName, string xmlRecordsArrayName, string xmlRecordsArrayItemName)
        {
            try
            {
                if (!IsQualifiedName(xmlRootName))
                    throw new Exception("Некорректный параметр xmlRootName");
                if (!IsQualifiedName(xmlRecordsArrayName))
                    throw new Exception("Некорректный параметр xmlRecordsArrayName");
                if (!IsQualifiedName(xmlRecordsArrayItemName))
                    throw new Exception("Некорректный параметр xmlRecordsArrayItemName");

                Type thisType = logger.GetType();

                XmlAttributes xmlAttributes = new XmlAttributes();
                xmlAttributes.XmlArray = new XmlArrayAttribute(xmlRecordsArrayName);
                xmlAttributes.XmlArrayItems.Add(new XmlArrayItemAttribute(xmlRecordsArrayItemName));
                XmlAttributeOverrides xmlOverrides = new XmlAttributeOverrides();

                // The override is keyed by member name, so it applies to the public Records
                // property.
                xmlOverrides.Add(thisType, "Records", xmlAttributes);

                return new XmlSerializer(
                    thisType,
                    xmlOverrides,
                    StaticSerializer.GetTypesList(thisType.FullName).ToArray(),
                    new XmlRootAttribute(xmlRootName),
                    null
                );
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
                throw;
            }
        }

        /// <summary>
        /// Cached serializer, cleared by the XML name setters.
        /// </summary>
        [NonSerialized]
        private XmlSerializer _xmlSerializer;
        /// <summary>
        /// Builds the serializer from the current names on first use or after a name change, and
        /// reuses it afterwards.
        /// </summary>
        public XmlSerializer GetXmlSerializer()
        {
            if(Object.ReferenceEquals(null, _xmlSerializer))
                _xmlSerializer = GetXmlSerializer(this, _xmlRootName, _xmlRecordsArrayName, _xmlRecordsArrayItemName);
            return _xmlSerializer;
        }

        public void LoadFromXml() { LoadFromXml(_logPath); }
        /// <summary>
        /// Appends the loaded records to the existing ones instead of replacing them, directly on
        /// the list, so Enabled, the duplicate filter and RecordsChanged do not apply; the
        /// deserialized logger only carries its records.
        /// </summary>
        public void LoadFromXml(string logPath)
        {
            _records.AddRange(((Logger)StaticSerializer.DeserializeFromXml(GetXmlSerializer(), logPath))._records);
        }
        /// <summary>
        /// Same append behaviour, reading from a stream.
        /// </summary>
        public void LoadFromXml(Stream stream, bool closeStream)
        {
            _records.AddRange(((Logger)StaticSerializer.DeserializeFromXml(GetXmlSerializer(), stream, closeStream))._records);
        }
        public void LoadFromXml(XmlReader reader, bool closeStream)
        {
            _records.AddRange(((Logger)StaticSerializer.DeserializeFromXml(GetXmlSerializer(), reader, closeStream))._records);
        }

        public void LoadFromBinary() { LoadFromBinary(_logPath); }
        /// <summary>
        /// The binary loads append in the same way and do not depend on the XML names.
        /// </summary>
        public void LoadFromBinary(string logPath)
        {
            _records.AddRange(((Logger)StaticSerializer.DeserializeFromBinary(logPath))._records);
        }
        public void LoadFromBinary(Stream stream, bool closeStream)
        {
            _records.AddRange(((Logger)StaticSerializer.DeserializeFromBinary(stream, closeStream))._records);
        }

        /// <summary>
        /// Rewrites attachments in place before a save. Exceptions are wrapped in LoggerException,
        /// and other attachments that StaticSerializer reports as not serializable in the chosen
        /// format become a string made of their type name, a CRLF and their ToString text. A
        /// failure on one record is swallowed so the rest are still processed, and the stored
        /// attachments stay replaced after the save.
        /// </summary>
        protected void PrepareToSave(bool xml)
        {
            for (int i = 0; i < _records.Count; ++i)
            {
                try
                {
                    var rec = _records[i];
                    if (!Object.ReferenceEquals(null, rec.Attachment))
                    {
                        if (rec.Attachment is Exception)
                            rec.Attachment = new LoggerException() { Exception = rec.Attachment as Exception };
                        else if (!((xml ? StaticSerializer.CanBeSerializeToXml(rec.Attachment) : StaticSerializer.CanBeSerializeToBinary(rec.Attachment))))
                            rec.Attachment = rec.Attachment.GetType() + "\r\n" + rec.Attachment;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Converts every non-null attachment, serializable or not, to the type-name-plus-text
        /// form; a second call sees strings and prefixes System.String again.
        /// </summary>
        public void AllAttachmentsToString()
        {
            foreach (var rec in _records)
            {
                if (!Object.ReferenceEquals(null, rec.Attachment))
                    rec.Attachment = rec.Attachment.GetType() + "\r\n" + rec.Attachment;
            }
        }

        public void SaveToXml(bool append) { SaveToXml(_logPath, append); }
        /// <summary>
        /// With append set, it first loads the existing file and writes the old records followed by
        /// the current ones. If that read fails, the error is logged and only this logger's records
        /// are written, replacing the file.
        /// </summary>
        public void SaveToXml(string logPath, bool append)
        {
            PrepareToSave(true);

            XmlSerializer xmlSerializer = GetXmlSerializer();

            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings() { Indent = true, IndentChars = "\t", Encoding = Encoding.UTF8 };
            Logger newLogger = null;
            if (append)
                try
                {
                    newLogger = (Logger)StaticSerializer.DeserializeFromXml(xmlSerializer, logPath);
                    newLogger.Records.AddRange(_records);
                }
                catch (Exception ex)
                {
                    BaseCommonLibrary.Utils.Log.Add(ex);
                    newLogger = null;
                }
            // The writer is created only after the read, because XmlWriter.Create on a path
            // overwrites that file.
            XmlWriter xmlWriter = XmlWriter.Create(logPath, xmlWriterSettings);
            StaticSerializer.SerializeToXml(xmlSerializer, xmlWriter, newLogger ?? this, true);
        }
        /// <summary>
        /// The stream and writer overloads write only this logger; they have no append mode.
        /// </summary>
        public void SaveToXml(Stream stream, bool closeStream)
        {
            PrepareToSave(true);
            StaticSerializer.SerializeToXml(GetXmlSerializer(), stream, this, closeStream);
        }
        public void SaveToXml(XmlWriter writer, bool closeStream)
        {
            PrepareToSave(true);
            StaticSerializer.SerializeToXml(GetXmlSerializer(), writer, this, closeStream);
        }

        public void SaveToBinary(bool append) { SaveToBinary(_logPath, append); }
        /// <summary>
        /// Binary counterpart of the XML save: with append set, a temporary logger loads the file,
        /// the current records are appended after the old ones, and the result is written back. On
        /// any failure the error is logged and this logger alone is written.
        /// </summary>
        public void SaveToBinary(string logPath, bool append)
        {
            PrepareToSave(false);

            if (append)
                try
                {
                    // LogPath is set so that the parameterless LoadFromBinary reads from logPath.
                    var newLogger = new Logger() { LogPath = logPath };
                    newLogger.LoadFromBinary();
                    newLogger.Records.AddRange(_records);
                    StaticSerializer.SerializeToBinary(logPath, newLogger);
                }
                catch (Exception ex)
                {
                    BaseCommonLibrary.Utils.Log.Add(ex);
                    StaticSerializer.SerializeToBinary(logPath, this);
                }
            else
                StaticSerializer.SerializeToBinary(logPath, this);
        }
        /// <summary>
        /// Writes only this logger to the stream, after the binary attachment conversion.
        /// </summary>
        public void SaveToBinary(Stream stream, bool closeStream)
        {
            PrepareToSave(false);
            StaticSerializer.SerializeToBinary(stream, this, closeStream);
        }
        #endregion

        #region Поиск
        /// <summary>
        /// Skips null entries and compares with Equals on Type; the result is a new list.
        /// </summary>
        public List<LogRecord> GetRecordsByType(object type) { return _records.FindAll(r => !Object.ReferenceEquals(null, r) && r.Type.Equals(type)); }
        #endregion

        #region Связь с CommandHistory
        /// <summary>
        /// Registers each history at most once, comparing with ==, and subscribes the three
        /// handlers that tie this logger to it until UnregisterHistory.
        /// </summary>
        public void RegisterHistory(CommandHistory history, LogRecordType logRecordType, bool removeRecordOnCommandUndone)
        {
            if (Object.ReferenceEquals(null, _historys.Find(r => !Object.ReferenceEquals(null, r) && r.History == history)))
            {
                _historys.Add(new HistoryProcessInfo(history, logRecordType, removeRecordOnCommandUndone));
                history.CommandPerformed += OnCommandPerformed;
                history.CommandRedone += OnCommandRedone;
                history.CommandUndone += OnCommandUndone;
            }
        }
        /// <summary>
        /// Removes the registration and unsubscribes only if the history was registered; unknown
        /// histories are ignored.
        /// </summary>
        public void UnregisterHistory(CommandHistory history)
        {
            var his = _historys.Find(r => !Object.ReferenceEquals(null, r) && r.History == history);
            if (!Object.ReferenceEquals(null, his))
            {
                _historys.Remove(his);
                history.CommandPerformed -= OnCommandPerformed;
                history.CommandRedone -= OnCommandRedone;
                history.CommandUndone -= OnCommandUndone;
            }
        }

        /// <summary>
        /// Logs a performed command with the type registered for the command's own history and uses
        /// its ModificationDate as the record time. It goes through Add, so Enabled, console output
        /// and the event apply.
        /// </summary>
        protected void OnCommandPerformed(object sender, CommandPerformArgs e)
        {
            Add(new LogRecord()
            {
                Attachment = e.CommandPerforming, 
                Type = _historys.Find(r => !Object.ReferenceEquals(null, r) && r.History == e.CommandPerforming.History).LogRecordType, 
                Comment = "Команда выполнена.", Time = e.CommandPerforming.ModificationDate
            });
        }
        /// <summary>
        /// Same as OnCommandPerformed, with the redo comment text.
        /// </summary>
        protected void OnCommandRedone(object sender, CommandPerformArgs e)
        {
            Add(new LogRecord()
            {
                Attachment = e.CommandPerforming,
                Type = _historys.Find(r => !Object.ReferenceEquals(null, r) && r.History == e.CommandPerforming.History).LogRecordType,
                Comment = "Команда повторно выполнена.", Time = e.CommandPerforming.ModificationDate
            });
        }
        /// <summary>
        /// With RemoveRecordOnCommandUndone set, it deletes the first record attached to this
        /// command instead of adding one; that removal ignores Enabled and raises no
        /// RecordsChanged. Otherwise it logs an undo record in the same way as the other handlers.
        /// </summary>
        protected void OnCommandUndone(object sender, CommandPerformArgs e)
        {
            var his = _historys.Find(r => !Object.ReferenceEquals(null, r) && r.History == e.CommandPerforming.History);
            if (his.RemoveRecordOnCommandUndone)
            {
                // The cast to object makes == a reference comparison, so only that exact command
                // instance matches.
                var logRecord = _records.Find(r => !Object.ReferenceEquals(null, r) && r.Attachment == (object)e.CommandPerforming);
                if (!Object.ReferenceEquals(null, logRecord))
                    lock (_records)
                    {
                        _records.Remove(logRecord);
                    }
            }
            else
                Add(new LogRecord()
                {
                    Attachment = e.CommandPerforming, 
                    Type = his.LogRecordType, 
                    Comment = "Команда отменена.", Time = e.CommandPerforming.ModificationDate
                });
        }
        #endregion

        #region ContainsText
        /// <summary>
        /// Matches Text by exact, case-sensitive string equality and skips null entries.
        /// </summary>
        public bool ContainsText(string text) { return !Object.ReferenceEquals(null, _records.Find(r => !Object.ReferenceEquals(null, r) && r.Text == text)); }
        #endregion
        #endregion
    }
    #endregion
}
