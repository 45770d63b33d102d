using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Shared XML and binary serialization helpers. XmlSerializer instances are cached per type
    /// full name because each one is costly to build. _typesList holds the extra types a serializer
    /// is built with, and _allTypesList names the types that CreateXmlSerializersForAllTypesList
    /// builds ahead of time.
    /// </summary>
    public static class StaticSerializer
    {
        #region Поля

        public static object LockObject = new object();

        /// <summary>
        /// Cache of XmlSerializer keyed by Type.FullName, read and filled under lock in
        /// GetXmlSerializer. An entry must be dropped whenever the extra-type list for its name
        /// changes; otherwise the serializer built with the old list keeps being returned.
        /// </summary>
        private static System.Collections.Hashtable _hashtable = new System.Collections.Hashtable();

        /// <summary>
        /// Список типов для создания XMLSerializer'ов
        /// Это список полных имён типов, для каждого определённого типа может быть список сериализуемых типов, 
        /// которые входят в сериализуемый тип и которые невозможно определить автоматически
        /// </summary>
        private static SortedList<string, List<Type>> _typesList = null;

        /// <summary>
        /// Список всех сереализуемых типов, объекты которых хотим/будет возможность сериализовать
        /// </summary>
        private static List<Type> _allTypesList = null;

        /// <summary>
        /// Настройки записи XML сведений
        /// </summary>
        public static XmlWriterSettings XmlWriterSettings = new XmlWriterSettings()
        {
            Indent = true,
            IndentChars = "\t",
            Encoding = System.Text.Encoding.UTF8
        };

        #endregion

        #region События

        [NonSerialized]
        private static System.Action _xmlSerializersCreated = null;

        /// <summary>
        /// Событие, которое возбуждается после того, как будут созданы все необходимые XMLSerializers
        /// </summary>
        public static event System.Action XmlSerializersCreated
        {
            // Lock-free subscription. Delegates are immutable, so Combine builds a new chain, and
            // CompareExchange installs it only if the field still holds the chain that was read.
            // If another thread changed the field in between, the loop retries with the newer
            // chain, so no concurrent subscription is lost.
            add
            {
                System.Action action = _xmlSerializersCreated;
                System.Action action2;
                do
                {
                    action2 = action;
                    System.Action value2 = (System.Action)System.Delegate.Combine(action2, value);
                    action = System.Threading.Interlocked.CompareExchange(ref _xmlSerializersCreated, value2, action2);
                }
                while (action != action2);
            }
            // Same compare-and-swap retry as add, but with Remove. Removing a handler that was
            // never added leaves the chain unchanged.
            remove
            {
                System.Action action = _xmlSerializersCreated;
                System.Action action2;
                do
                {
                    action2 = action;
                    System.Action value2 = (System.Action)System.Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange(ref _xmlSerializersCreated, value2, action2);
                }
                while (action != action2);
            }
        }

        // метод, который возбуждает событие XmlSerializersCreated
        private static void RaiseXmlSerializersCreatedEvent()
        {
            if (!ReferenceEquals(null, _xmlSerializersCreated))
                _xmlSerializersCreated();
        }
        #endregion

        #region Методы

        /// <summary>
        /// Удалить все записи, сериализацию которых будем проводить только указывая конкретное имя типа объекта
        /// </summary>
        public static void ResetTypesList()
        {
            // Creates the list on first use and otherwise clears it in place; both paths then
            // reseed the same defaults.
            if (ReferenceEquals(null, _typesList))
                _typesList = new System.Collections.Generic.SortedList<string, List<Type>>();
            else
                _typesList.Clear();

            // Logger is built with LoggerException and Session as extra types, since these are
            // types the serializer cannot determine from Logger automatically.
            _typesList.Add(typeof(Logger).FullName, new List<Type>() { typeof(LoggerException), typeof(Session) });
            _typesList.Add(typeof(LoggerException).FullName, new List<Type>() { typeof(LoggerException) });
            // Any cached serializer may have been built from the old lists, so the whole cache is
            // emptied and rebuilt on demand.
            _hashtable.Clear();
        }

        /// <summary>
        /// Удалить все записи для списка всех сереализуемых типов, 
        /// объекты которых хотим/будет возможность сериализовать
        /// </summary>
        public static void ResetAllTypesList()
        {
            if (ReferenceEquals(null, _allTypesList))
                _allTypesList = new List<Type>();
            else
                _allTypesList.Clear();

            // Default set built in the background by CreateXmlSerializersForAllTypesList;
            // AddToAllTypesList only appends to it.
            _allTypesList.Add(typeof(Logger));
            _allTypesList.Add(typeof(LoggerException));
            _allTypesList.Add(typeof(ApplicationSettings));
        }

        /// <summary>
        /// Добавить список типов, сериализуемых только используя конкретное имя типа сериализуемого объекта
        /// </summary>
        /// <param name="typeFullName">Имя типа, который добавляется для сериализации</param>
        /// <param name="types">Типы, для которых необходимо создать XMLSerializers заранее</param>
        public static void AddToTypesList(string typeFullName, List<Type> types)
        {
            // On first use the default entries are seeded before the caller's types are merged in.
            if (ReferenceEquals(null, _typesList))
                ResetTypesList();

            // A null or empty name is ignored: nothing is registered and the cache is left
            // untouched.
            if (!String.IsNullOrEmpty(typeFullName))
            {
                // An entry is created even when types is null or empty. GetXmlSerializer treats an
                // empty list like no entry and uses the single-argument constructor.
                if (!_typesList.ContainsKey(typeFullName))
                    _typesList.Add(typeFullName, new List<Type>());

                if (!ReferenceEquals(null, types) && types.Count > 0)
                {
                    foreach (Type t in types)
                    {
                        // Repeated registrations do not duplicate an extra type.
                        if (!_typesList[typeFullName].Contains(t))
                            _typesList[typeFullName].Add(t);
                    }
                }

                // Удалим информацию по данному типу из кэша записей
                if (_hashtable.ContainsKey(typeFullName))
                    _hashtable.Remove(typeFullName);
            }
        }
        
        /// <summary>
        /// Добавить список типов в список всех сереализуемых типов, 
        /// объекты которых хотим/будет возможность сериализовать
        /// </summary>
        /// <param name="types">Список типов, которые входят в класс сериализации</param>
        public static void AddToAllTypesList(List<Type> types)
        {
            // On first use Logger, LoggerException and ApplicationSettings are seeded before the
            // given types are added; null or empty input then changes nothing.
            if (ReferenceEquals(null, _allTypesList))
                ResetAllTypesList();

            if (!ReferenceEquals(null, types) && types.Count > 0)
            {
                foreach (Type t in types)
                {
                    // Duplicates are skipped, so each type is built at most once per background
                    // pass.
                    if (!_allTypesList.Contains(t))
                        _allTypesList.Add(t);
                }
            }
        }

        /// <summary>
        /// Создать XML сериализаторы для всех типов, записанных в списке _allTypesList
        /// </summary>
        public static void CreateXmlSerializersForAllTypesList()
        {
            // Building an XmlSerializer generates and loads serialization code, which is slow. All
            // registered types are therefore built on a worker thread and then sit in the cache
            // for later calls.
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(delegate(object s, DoWorkEventArgs e)
            {
                if (ReferenceEquals(null, _typesList))
                    ResetTypesList();

                if (ReferenceEquals(null, _allTypesList))
                    ResetAllTypesList();

                // The result is discarded; the call only fills the cache.
                foreach (Type type in _allTypesList)
                {
                    GetXmlSerializer(type);
                }
            });
            // Runs when DoWork ends, including when it threw. e.Error is not examined, so the
            // event does not tell subscribers whether every serializer was built.
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object s, RunWorkerCompletedEventArgs e)
            {
                RaiseXmlSerializersCreatedEvent();
            });
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Returns the registered list itself or null for an unregistered name. Changing the
        /// returned list does not drop the cached serializer; AddToTypesList does. A null name
        /// makes SortedList throw ArgumentNullException.
        /// </summary>
        public static List<Type> GetTypesList(string typeFullName)
        {
            if (ReferenceEquals(null, _typesList))
                ResetTypesList();

            if (!_typesList.ContainsKey(typeFullName))
                return null;

            return _typesList[typeFullName];
        }

        /// <summary>
        /// Returns the cached serializer for type and builds it on the first request. With the
        /// default lists, Logger gets new XmlSerializer(typeof(Logger), { LoggerException, Session
        /// }). Extra types are read only at build time.
        /// </summary>
        public static XmlSerializer GetXmlSerializer(Type type)
        {
            XmlSerializer xs = null;

            if (ReferenceEquals(null, _typesList))
                ResetTypesList();

            if (ReferenceEquals(null, _allTypesList))
                ResetAllTypesList();

            Type[] extraTypes;
            // Lookup and insertion share one lock, so two threads cannot both build a serializer
            // for the same name, and Hashtable.Add never meets an existing key.
            lock (_hashtable)
            {
                try
                {
                    // An empty registered list becomes null, which selects the single-argument
                    // constructor.
                    extraTypes = (_typesList.ContainsKey(type.FullName) && _typesList[type.FullName].Count > 0)
                            ? _typesList[type.FullName].ToArray() : null;
                    // The Hashtable indexer yields null for a missing key, and that null triggers
                    // the build below.
                    xs = _hashtable[type.FullName] as XmlSerializer;
                    if (ReferenceEquals(null, xs))
                        _hashtable.Add(type.FullName, xs = (ReferenceEquals(null, extraTypes)
                                                ? new XmlSerializer(type)
                                                : new XmlSerializer(type, extraTypes)));
                }
                catch (Exception ex)
                {
                    // The exception is logged and then rethrown with its original stack trace.
                    // Nothing is cached for a failed build.
                    Utils.Log.Add(ex);
                    throw;
                }
            }

            return xs;
        }

        /// <summary>
        /// Проверить, может ли объект быть сериализован
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="o">Объект, который будем сериализовать</param>
        public static bool CanBeSerializeToXml(XmlSerializer xmlSerializer, object o)
        {
            // Performs a full trial serialization into a discarded StringBuilder, so it costs as
            // much as a real write. Any exception, including one from a null serializer, yields
            // false.
            try
            {
                xmlSerializer.Serialize(XmlWriter.Create(new System.Text.StringBuilder()), o);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Проверить, может ли объект быть сериализован
        /// </summary>
        /// <param name="o">Объект, который будем сериализовать</param>
        public static bool CanBeSerializeToXml(object o)
        {
            try
            {
                // A null o, or a serializer that cannot be built, ends as false; a build failure
                // is still logged by GetXmlSerializer.
                XmlSerializer xmlSerializer = GetXmlSerializer(o.GetType());
                xmlSerializer.Serialize(XmlWriter.Create(new System.Text.StringBuilder()), o);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Проверить, может ли объект быть сериализован
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="o">Объект, который будем сериализовать</param>
        public static bool CanBeSerializeToBinary(BinaryFormatter binaryFormatter, object o)
        {
            try
            {
                // Stream.Null discards the bytes, so only whether the object graph can be written
                // is tested.
                binaryFormatter.Serialize(System.IO.Stream.Null, o);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Проверить, может ли объект быть сериализован
        /// </summary>
        /// <param name="o">Объект, который будем сериализовать</param>
        public static bool CanBeSerializeToBinary(object o)
        {
            try
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(System.IO.Stream.Null, o);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="writer">Писатель сведений в XML</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static void SerializeToXml(XmlSerializer xmlSerializer, XmlWriter writer, object o, bool closeStream)
        {
            // Every XML write overload ends here.
            try
            {
                xmlSerializer.Serialize(writer, o);
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown. The finally block still closes the writer
                // on failure when closeStream is true.
                Utils.Log.Add(ex);
                throw;
            }
            finally
            {
                // Only the writer is closed. A writer made by XmlWriter.Create(stream,
                // XmlWriterSettings) leaves the caller's stream open, because CloseOutput stays at
                // its default of false.
                if (!ReferenceEquals(null, writer))
                {
                    if (closeStream)
                        writer.Close(); // close stream after Serialization
                }
            }
        }

        /// <summary>
        /// Сериализовать информацию о классе в двоичном представлении
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="stream">Поток для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static void SerializeToBinary(BinaryFormatter binaryFormatter, Stream stream, object o, bool closeStream)
        {
            try
            {
                binaryFormatter.Serialize(stream, o);
            }
            catch (Exception ex)
            {
                Logger.Log.Add(ex);
                throw;
            }
            finally
            {
                // Unlike the XML path, the caller's stream itself is closed when closeStream is
                // true.
                if (!ReferenceEquals(null, stream))
                {
                    if (closeStream)
                        stream.Close(); // close stream after Serialization
                }
            }
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="filePath">Файл для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        public static void SerializeToXml(XmlSerializer xmlSerializer, string filePath, object o)
        {
            // The writer owns the file it opens, so it is always closed. The shared settings (tab
            // indent, UTF-8) apply.
            SerializeToXml(xmlSerializer, XmlWriter.Create(filePath, XmlWriterSettings), o, true);
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="stream">Поток для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static void SerializeToXml(XmlSerializer xmlSerializer, Stream stream, object o, bool closeStream)
        {
            SerializeToXml(xmlSerializer, XmlWriter.Create(stream, XmlWriterSettings), o, closeStream);
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="writer">Писатель сведений в XML</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static void SerializeToXml(XmlWriter writer, object o, bool closeStream)
        {
            // o must not be null: o.GetType() throws before anything is logged. The serializer is
            // chosen by the runtime type, not the declared one.
            SerializeToXml(GetXmlSerializer(o.GetType()), writer, o, closeStream);
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="filePath">Файл для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="encoding">Кодировка для записи сведений</param>
        public static void SerializeToXml(string filePath, object o, System.Text.Encoding encoding)
        {
            // Separate settings with the caller's encoding, so the shared XmlWriterSettings field
            // is not altered.
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings()
            {
                Indent = true,
                IndentChars = "\t",
                Encoding = encoding
            };
            SerializeToXml(GetXmlSerializer(o.GetType()), XmlWriter.Create(filePath, settings), o, true);
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="filePath">Файл для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        public static void SerializeToXml(string filePath, object o)
        {
            SerializeToXml(GetXmlSerializer(o.GetType()), XmlWriter.Create(filePath, XmlWriterSettings), o, true);
        }

        /// <summary>
        /// Сериализовать информацию о классе в XML
        /// </summary>
        /// <param name="stream">Поток для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static void SerializeToXml(Stream stream, object o, bool closeStream)
        {
            SerializeToXml(GetXmlSerializer(o.GetType()), XmlWriter.Create(stream, XmlWriterSettings), o, closeStream);
        }

        /// <summary>
        /// Сериализовать информацию о классе в двоичном представлении
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="filePath">Файл для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        public static void SerializeToBinary(BinaryFormatter binaryFormatter, string filePath, object o)
        {
            // The FileStream is passed with closeStream true, so it is closed after the write or
            // on failure.
            SerializeToBinary(binaryFormatter, new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write), o, true);
        }

        /// <summary>
        /// Сериализовать информацию о классе в двоичном представлении
        /// </summary>
        /// <param name="stream">Поток для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static void SerializeToBinary(Stream stream, object o, bool closeStream)
        {
            SerializeToBinary(new BinaryFormatter(), stream, o, closeStream);
        }

        /// <summary>
        /// Сериализовать информацию о классе в двоичном представлении
        /// </summary>
        /// <param name="filePath">Файл для записи сведений</param>
        /// <param name="o">Сериализуемый объект</param>
        public static void SerializeToBinary(string filePath, object o)
        {
            SerializeToBinary(new BinaryFormatter(), new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write), o, true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="reader">Читатель сведений из XML</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static object DeserializeFromXml(XmlSerializer xmlSerializer, XmlReader reader, bool closeStream)
        {
            object o = null;
            try
            {
                o = xmlSerializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                Logger.Log.Add(ex);
                throw;
            }
            finally
            {
                // A reader from XmlReader.Create(stream) leaves the caller's stream open on Close,
                // since CloseInput defaults to false. A reader created from a file path owns the
                // file and closes it.
                if (!ReferenceEquals(null, reader))
                {
                    if (closeStream)
                        reader.Close(); // close stream after Deserialization
                }
            }
            return o;
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static object DeserializeFromBinary(BinaryFormatter binaryFormatter, Stream stream, bool closeStream)
        {
            object o = null;
            try
            {
                o = binaryFormatter.Deserialize(stream);
            }
            catch (Exception ex)
            {
                Logger.Log.Add(ex);
                throw;
            }
            finally
            {
                // Unlike the XML path, the caller's stream itself is closed when closeStream is
                // true.
                if (!ReferenceEquals(null, stream))
                {
                    if (closeStream)
                        stream.Close(); // close stream after Deserialization
                }
            }
            return o;
        }
        

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static object DeserializeFromXml(XmlSerializer xmlSerializer, Stream stream, bool closeStream)
        {
            return DeserializeFromXml(xmlSerializer, XmlReader.Create(stream), closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static object DeserializeFromXml(XmlSerializer xmlSerializer, string filePath)
        {
            return DeserializeFromXml(xmlSerializer, XmlReader.Create(filePath), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="reader">Читатель сведений из XML</param>
        /// <param name="type">Тип десериализуемого объекта</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static object DeserializeFromXml(XmlReader reader, Type type, bool closeStream)
        {
            // Goes through the cache, so extra types registered with AddToTypesList apply.
            return DeserializeFromXml(GetXmlSerializer(type), reader, closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="type">Тип десериализуемого объекта</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static object DeserializeFromXml(Stream stream, Type type, bool closeStream)
        {
            return DeserializeFromXml(GetXmlSerializer(type), XmlReader.Create(stream), closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="filePath">Файл для чтения сведений</param>
        /// <param name="type">Тип десериализуемого объекта</param>
        public static object DeserializeFromXml(string filePath, Type type)
        {
            return DeserializeFromXml(GetXmlSerializer(type), XmlReader.Create(filePath), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="reader">Читатель сведений из XML</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static T DeserializeFromXml<T>(XmlSerializer xmlSerializer, XmlReader reader, bool closeStream)
        {
            // The cast throws InvalidCastException when the deserialized object is not a T.
            return (T)DeserializeFromXml(xmlSerializer, reader, closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static T DeserializeFromXml<T>(XmlSerializer xmlSerializer, Stream stream, bool closeStream)
        {
            return (T)DeserializeFromXml(xmlSerializer, XmlReader.Create(stream), closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="xmlSerializer">Сериализатор для XML</param>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static T DeserializeFromXml<T>(XmlSerializer xmlSerializer, string filePath)
        {
            return (T)DeserializeFromXml(xmlSerializer, XmlReader.Create(filePath), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="reader">Читатель сведений из XML</param>
        /// <param name="closeStream">Необходимо close stream</param>
        /// <param name="extraTypes">Дополнительные типы для XmlSerializer (если заданы)</param>
        public static T DeserializeFromXml<T>(XmlReader reader, bool closeStream = true, params Type[] extraTypes)
        {
            // With extra types, a new serializer is built on every call and never cached. Only the
            // call without extra types goes through GetXmlSerializer.
            return (T)DeserializeFromXml(extraTypes.Length == 0 ? GetXmlSerializer(typeof(T)) : new XmlSerializer(typeof(T), extraTypes), reader, closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static T DeserializeFromXml<T>(Stream stream, bool closeStream)
        {
            return (T)DeserializeFromXml(GetXmlSerializer(typeof(T)), XmlReader.Create(stream), closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из XML
        /// </summary>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static T DeserializeFromXml<T>(string filePath)
        {
            return (T)DeserializeFromXml(GetXmlSerializer(typeof(T)), XmlReader.Create(filePath), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static object DeserializeFromBinary(BinaryFormatter binaryFormatter, string filePath)
        {
            // FileMode.Open means a missing file throws FileNotFoundException here, before
            // anything is logged.
            return DeserializeFromBinary(binaryFormatter, new FileStream(filePath, FileMode.Open, FileAccess.Read), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static object DeserializeFromBinary(Stream stream, bool closeStream)
        {
            return DeserializeFromBinary(new BinaryFormatter(), stream, closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static object DeserializeFromBinary(string filePath)
        {
            return DeserializeFromBinary(new FileStream(filePath, FileMode.Open, FileAccess.Read), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static T DeserializeFromBinary<T>(BinaryFormatter binaryFormatter, Stream stream, bool closeStream)
        {
            return (T)DeserializeFromBinary(binaryFormatter, stream, closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="binaryFormatter">Сериализатор для двоичного представления</param>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static T DeserializeFromBinary<T>(BinaryFormatter binaryFormatter, string filePath)
        {
            return (T)DeserializeFromBinary(binaryFormatter, new FileStream(filePath, FileMode.Open, FileAccess.Read), true);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="stream">Поток для чтения сведений</param>
        /// <param name="closeStream">Необходимо close stream</param>
        public static T DeserializeFromBinary<T>(Stream stream, bool closeStream = true)
        {
            return (T)DeserializeFromBinary(new BinaryFormatter(), stream, closeStream);
        }

        /// <summary>
        /// Десериализовать информацию о классе из двоичного представления
        /// </summary>
        /// <param name="filePath">Файл для чтения сведений</param>
        public static T DeserializeFromBinary<T>(string filePath)
        {
            return (T)DeserializeFromBinary(new BinaryFormatter(), new FileStream(filePath, FileMode.Open, FileAccess.Read), true);
        }
        #endregion
    }
}
