/*
 * Holds application settings as objects that notify listeners on every property change, copy
 * themselves through a constructor found by reflection, and move to and from XML through
 * StaticSerializer. Settings supplies the change events, reflection-based cloning and a ToString
 * driven by the name list from GetProperties. ApplicationSettings keeps one shared instance in its
 * static Settings field, which the static Load replaces from a file and the static Save writes
 * back. The instance LoadFromXml overloads return a newly deserialized object, and the SaveToXml
 * overloads write the current one. The attribute classes at the end only hold the values given to
 * their constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
    /// <summary>Класс настроек</summary>
    [Serializable]
    public abstract class Settings : ISelectProperties, ICloneable, INotifyPropertyChanged
    {
        public Settings()
        {
            // Looks up a public constructor whose single parameter is the runtime type itself, so
            // each derived type needs such a copy constructor for Clone to work; without one
            // GetConstructor returns null and Clone fails when it invokes it.
            this._cloneConstructorInfo = this.GetType().GetConstructor(new Type[] { this.GetType() });
        }

        /// <summary>
        /// Copies nothing itself; chaining to the default constructor makes sure the copy also gets
        /// its clone constructor resolved.
        /// </summary>
        public Settings(Settings other) : this()
        {
        }

        #region Cloneable

        protected ConstructorInfo _cloneConstructorInfo;

        public virtual Object Clone()
        {
            // Calls the copy constructor of the runtime type with this instance as the source, so
            // the clone has the same derived type and gets whatever that constructor copies.
            return this._cloneConstructorInfo.Invoke(new object[] { this });
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The field: target applies NonSerialized to the event's backing delegate, so subscribers
        /// are left out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;

        protected void RaiseChangedEvent()
        {
            if (!ReferenceEquals(null, Changed))
            {
                // Handlers get the settings object as sender and no event data, so they must read
                // the values they need themselves.
                this.Changed(this, System.EventArgs.Empty);
            }
        }

        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChangedEvent(string propertyName)
        {
            if (!ReferenceEquals(null, PropertyChanged))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // Changed fires after every PropertyChanged, so a listener that only needs to know
            // that something changed can subscribe to Changed alone.
            this.RaiseChangedEvent();
        }

        #endregion

        #region ISelectProperties Members

        /// <summary>
        /// Names reported by GetProperties and printed by ToString; it starts empty and
        /// GetProperties hands out this same list, so names added here or by a caller change what
        /// both methods see.
        /// </summary>
        protected List<string> _properties = new List<string>();

        [Browsable(false)]
        public virtual bool ListDetermineOrder => true;

        public override String ToString()
        {
            var result = string.Empty;
            Type type = GetType();
            var props = GetProperties();
            foreach (string prop in props)
            {
                PropertyInfo pInfo = type.GetProperty(prop);
                // A listed name with no public property of that name is skipped; for a list
                // holding Port with the value 80 the text gains "Port: 80;" followed by a newline.
                if (!ReferenceEquals(null, pInfo))
                    result += string.Format("{0}: {1};\n", prop, pInfo.GetValue(this, null));
            }
            // With an empty list, or when no listed name matches, the type name from
            // object.ToString is returned instead of an empty string.
            return string.IsNullOrEmpty(result) ? base.ToString() : result;
        }

        public virtual List<string> GetProperties()
        {
            return this._properties;
        }

        #endregion
    }

    #region ApplicationSettings

    /// <summary>Настройки</summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class ApplicationSettings : Settings
    {
        public ApplicationSettings()
        {
        }

        public ApplicationSettings(ApplicationSettings other) : base(other)
        {
        }

        #region Статические методы

        /// <summary>
        /// Settings.xml lies in the folder returned by Utils.GetStartupPath; the parameterless
        /// Save, LoadFromXml and SaveToXml use this path.
        /// </summary>
        public static string SettingsPath => Path.Combine(Utils.GetStartupPath(), "Settings.xml");

        /// <summary>
        /// Shared instance that Load replaces and the parameterless Save writes; inside this class
        /// the name means this field, not the base class.
        /// </summary>
        public static ApplicationSettings Settings = new ApplicationSettings();

        /// <summary>Загрузить настройки</summary>
        public static void Load(ApplicationSettings settings, string path)
        {
            // The passed instance only supplies the runtime type and the fallback values; a type
            // without a public parameterless constructor is refused with an exception before any
            // file is read.
            var ci = settings.GetType().GetConstructor(Type.EmptyTypes);
            if (ReferenceEquals(null, ci))
                throw new Exception($"Отсутствует конструктор по умолчанию у типа " + settings.GetType());
            // Settings first gets a fresh default instance of that type and is then replaced by
            // the file contents if deserialization succeeds.
            Settings = (ApplicationSettings)ci.Invoke(new Object[] { });
            try
            {
                Settings = (ApplicationSettings)StaticSerializer.DeserializeFromXml(path, settings.GetType());
            }
            catch (Exception ex)
            {
                // Any failure, including a missing or malformed file, ends here: it is logged, the
                // passed instance becomes the shared one and is written to path, so the file then
                // holds those values.
                Utils.Log.Add("Некорректный файл конфигурации.", ex);
                Settings = settings;
                Save(settings, path);
            }
        }

        /// <summary>Сохранить настройки</summary>
        public static void Save()
        {
            // Writes the shared instance to SettingsPath as UTF-8; unlike Save(settings, path) it
            // creates no missing folder.
            StaticSerializer.SerializeToXml(SettingsPath, Settings, Encoding.UTF8);
        }

        /// <summary>Сохранить настройки</summary>
        public static void Save(ApplicationSettings settings, string path)
        {
            string dir = Path.GetDirectoryName(path);
            // A bare file name has no directory part, so nothing is created; otherwise a missing
            // folder is created before writing.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            StaticSerializer.SerializeToXml(path, settings, Encoding.UTF8);
        }
        #endregion

        #region Сериализация

        #region Методы работы с типом XmlSerializer

        /// <summary>Загрузить из файла</summary>
        public ApplicationSettings LoadFromXml()
        {
            // The instance loaders do not change this object: each returns a new object
            // deserialized as this object's runtime type, and the caller must keep that result.
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(SettingsPath, GetType());
        }

        /// <summary>Загрузить из файла</summary>
        public ApplicationSettings LoadFromXml(string path)
        {
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(path, GetType());
        }

        /// <summary>Загрузить из потока</summary>
        public ApplicationSettings LoadFromXml(Stream stream, bool closeStream)
        {
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(stream, GetType(), closeStream);
        }

        /// <summary>Загрузить из потока</summary>
        public ApplicationSettings LoadFromXml(XmlReader reader, bool closeStream)
        {
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(reader, GetType(), closeStream);
        }

        #endregion

        #region Методы работы с типом XmlSerializer

        /// <summary>Загрузить из файла</summary>
        public ApplicationSettings LoadFromXml(XmlSerializer xmlSerializer)
        {
            // These overloads read with the given serializer, so the result has whatever type that
            // serializer was built for, and the cast throws if it is not an ApplicationSettings.
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(xmlSerializer, SettingsPath);
        }

        /// <summary>Загрузить из файла</summary>
        public ApplicationSettings LoadFromXml(XmlSerializer xmlSerializer, string path)
        {
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(xmlSerializer, path);
        }

        /// <summary>Загрузить из потока</summary>
        public ApplicationSettings LoadFromXml(XmlSerializer xmlSerializer, Stream stream, bool closeStream)
        {
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(xmlSerializer, stream, closeStream);
        }

        /// <summary>Загрузить из потока</summary>
        public ApplicationSettings LoadFromXml(XmlSerializer xmlSerializer, XmlReader reader, bool closeStream)
        {
            return (ApplicationSettings)StaticSerializer.DeserializeFromXml(xmlSerializer, reader, closeStream);
        }

        #endregion

        #region Методы работы с типом XmlSerializer

        /// <summary>Сохранить в файл</summary>
        public void SaveToXml()
        {
            SaveToXml(SettingsPath);
        }

        /// <summary>Сохранить в файл</summary>
        public void SaveToXml(string path)
        {
            // Unlike the static Save methods, no encoding is passed here, so the encoding is left
            // to StaticSerializer's overload.
            StaticSerializer.SerializeToXml(path, this);
        }

        /// <summary>Сохранить в поток</summary>
        public void SaveToXml(Stream stream, bool closeStream)
        {
            StaticSerializer.SerializeToXml(stream, this, closeStream);
        }

        /// <summary>Сохранить в поток</summary>
        public void SaveToXml(XmlWriter writer, bool closeStream)
        {
            StaticSerializer.SerializeToXml(writer, this, closeStream);
        }

        #endregion

        #region Методы работы с типом XmlSerializer

        /// <summary>Сохранить в файл</summary>
        public void SaveToXml(XmlSerializer xmlSerializer)
        {
            SaveToXml(xmlSerializer, SettingsPath);
        }

        /// <summary>Сохранить в файл</summary>
        public void SaveToXml(XmlSerializer xmlSerializer, string path)
        {
            StaticSerializer.SerializeToXml(xmlSerializer, path, this);
        }

        /// <summary>Сохранить в поток</summary>
        public void SaveToXml(XmlSerializer xmlSerializer, Stream stream, bool closeStream)
        {
            StaticSerializer.SerializeToXml(xmlSerializer, stream, this, closeStream);
        }

        /// <summary>Сохранить в поток</summary>
        public void SaveToXml(XmlSerializer xmlSerializer, XmlWriter writer, bool closeStream)
        {
            StaticSerializer.SerializeToXml(xmlSerializer, writer, this, closeStream);
        }

        #endregion

        #endregion

        /// <summary>Нужно ли сортировать?</summary>
        public override bool ListDetermineOrder => false;
    }

    #endregion

    #region BindingTransmitionAttribute

    /// <summary>Атрибут определят передается ли данный элемент на сервер</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false,
        AllowMultiple = true)]
    public class TransmitionAttribute : Attribute
    {
        /// <summary>
        /// Responsible and Comments default to empty strings, so an attribute given only a state
        /// holds no null there.
        /// </summary>
        public TransmitionAttribute(TransmitionState state, String responsible = "", String comments = "")
        {
            this.Responsible = responsible;
            this.Comments = comments;
            this.State = state;
        }

        public TransmitionState State { get; set; }

        public String Responsible { get; set; }

        public String Comments { get; set; }
    }
    #endregion

    #region CompareIgnoreAttribute
    /// <summary>Атрибут определяет будет ли использоваться свойство при сравнении (методы Equals и GetHashcode)</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false,
        AllowMultiple = true)]
    public class CompareIgnoreAttribute : Attribute
    {
        /// <summary>
        /// A marker with no data; only its presence on a property matters.
        /// </summary>
        public CompareIgnoreAttribute()
        {
        }
    }
    #endregion

    #region Attachment

    /// <summary>Аттрибут обозначающий замещение</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class AttachmentAttribute : Attribute
    {
        /// <summary>Замещение</summary>
        private readonly Object _attachment;

        /// <summary>ctor</summary>
        public AttachmentAttribute(Object attachment)
        {
            // The value is stored as given and exposed read-only through Attachment, and nothing
            // in the attribute interprets it; as an attribute argument it must be a constant, a
            // typeof expression or an array of those.
            _attachment = attachment;
        }

        /// <summary>Замещение</summary>
        public Object Attachment => _attachment;
    }

    #endregion

    #region Attachment2

    /// <summary>Аттрибут обозначающий замещение</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class Attachment2Attribute : Attribute
    {
        /// <summary>Замещение</summary>
        private readonly Object _attachment;

        /// <summary>ctor</summary>
        public Attachment2Attribute(Object attachment)
        {
            // Same storage as AttachmentAttribute in a separate type, so both can be applied to
            // one member and read independently.
            _attachment = attachment;
        }

        /// <summary>Замещение</summary>
        public Object Attachment => _attachment;
    }

    #endregion
}
