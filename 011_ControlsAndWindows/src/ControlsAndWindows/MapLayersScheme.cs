/*
 * Holds a static list of map layer visibility schemes and stores them as XML ".scheme" files in a
 * per-platform folder. LoadSchemes reads every file in that folder into the list. It then makes
 * the scheme flagged as default the Current one, or the first scheme if none is flagged, marking
 * that one default. Setting Current marks the scheme active and pushes it to the map window
 * through Apply. Setting IsDefault or IsActive to true clears the same flag on every other scheme
 * in the list. Save writes a scheme back to the file it came from, or to a new file named after
 * the scheme.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace ControlsAndWindows
{
    /// <summary>
    /// Схема отображения слоёв в окне карты.
    /// </summary>
    [TypeConverter(typeof(ExpandConverter))]
    [Serializable]
    public class MapLayersScheme
    {
        /// <summary>
        /// Название схемы.
        /// </summary>
        string _name;

        /// <summary>
        /// Признак, является ли схема схемой по умолчанию.
        /// </summary>
        bool _isDefault;

        /// <summary>
        /// Признак, является ли схема активной.
        /// </summary>
        bool _isActive = false;

        /// <summary>
        /// Путь к файлу схемы.
        /// </summary>
        string _pathToFile;

        /// <summary>
        /// Текущая схема отображения слоёв карты.
        /// </summary>
        static MapLayersScheme _current;
        
        /// <summary>
        /// Список слоёв с состоянием их видимости.
        /// </summary>
        List<Pair<string, bool>> _layers = new List<Pair<string, bool>>();

        #region Свойства

        /// <summary>
        /// Возвращает или задаёт текущую схему отображения слоёв карты.
        /// </summary>
        static public MapLayersScheme Current
        {
            get { return _current; }
            // Null is ignored, so once Current has been set it never goes back to null. A non-null
            // value is first marked active, which deactivates the others in Schemes, and then
            // applied to the map window.
            set { if (!ReferenceEquals(null, value)) { _current = value; _current.IsActive = true; _current.Apply(); } }
        }

        /// <summary>
        /// Возвращает список доступных схем отображения слоёв карты.
        /// </summary>
        public static EventedList<MapLayersScheme> Schemes
        {
            get { return _schemes; }
        }

        [SDisplayName("Название")]
        [Category("Общие")]
        [Order(0)]
        [Description("Название схемы.")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [SDisplayName("Схема по умолчанию")]
        [Description("Признак текущей схемы по умолчанию.")]
        [Category("Общие")]
        [Order(1)]
        public bool IsDefault
        {
            get { return _isDefault; }
            set 
            { 
                // Only switching the flag on affects other schemes, so clearing it can leave the
                // list with no default. XmlSerializer also runs this setter while loading, so if
                // two files are both flagged default, the one read last keeps the flag.
                _isDefault = value;
                if (_isDefault)
                {
                    for (int i = 0; i < Schemes.Count; i++)
                    {
                        if (!ReferenceEquals(Schemes[i], this) && Schemes[i].IsDefault)
                        {
                            // Clears the field directly, so the other scheme's setter does not run
                            // its own loop.
                            Schemes[i]._isDefault = false;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public List<Pair<string, bool>> Layers
        {
            get { return _layers; }
            set { _layers = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool IsActive
        {
            get { return _isActive; }
            set 
            { 
                // Works the same way as IsDefault. Because IsActive is excluded from XML, a loaded
                // scheme always starts inactive until it becomes Current.
                _isActive = value;
                if (_isActive)
                {
                    for (int i = 0; i < Schemes.Count; i++)
                    {
                        if (!ReferenceEquals(Schemes[i], this) && Schemes[i].IsActive)
                        {
                            Schemes[i]._isActive = false;
                        }
                    }
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public string PathToFile
        {
            get { return _pathToFile; }
            set { _pathToFile = value; }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Deserialization replaces this name with the one in the file. Clone does not, so a clone
        /// is named "Default".
        /// </summary>
        public MapLayersScheme()
        {
            _name = "Default";
        }

        #endregion

        #region Методы

        /// <summary>
        /// Загружает все схемы.
        /// </summary>
        public static void LoadSchemes()
        {
            string folder = GetSchemesFolder();
            // If the folder cannot be created, loading stops quietly, leaving Schemes and Current
            // unchanged.
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception)
                {
                   return;
                }
            }

            // The overrides make the file layout <Layers><Layer Name="…" Visible="…"/></Layers>
            // and keep the Pair member ToStringByFirst out of the XML. Save builds the same
            // overrides, so written files can be read back here.
            var ov = new XmlAttributeOverrides();

            var att = new XmlAttributes();
            att.XmlArray = new XmlArrayAttribute("Layers");
            att.XmlArrayItems.Add(new XmlArrayItemAttribute("Layer"));
            ov.Add(typeof(MapLayersScheme), "Layers", att);

            att = new XmlAttributes();
            att.XmlAttribute = new XmlAttributeAttribute("Name");
            ov.Add(typeof(Pair<string, bool>), "First", att);

            att = new XmlAttributes();
            att.XmlAttribute = new XmlAttributeAttribute("Visible");
            ov.Add(typeof(Pair<string, bool>), "Second", att);

            att = new XmlAttributes();
            att.XmlIgnore = true;
            ov.Add(typeof(Pair<string, bool>), "ToStringByFirst", att);

            var serializer = new XmlSerializer(typeof(MapLayersScheme), ov);

            string[] files = Directory.GetFiles(folder, "*.scheme");
            foreach (var pathToFile in files)
            {
                using (var s = File.Open(pathToFile, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // A file that throws while deserializing, or yields null, is skipped and
                        // the next file is read.
                        MapLayersScheme scheme = StaticSerializer.DeserializeFromXml<MapLayersScheme>(serializer, s, true);
                        if (!ReferenceEquals(null, scheme))
                        {
                            // The source path is kept so that Save overwrites this same file
                            // instead of creating one from the name.
                            scheme.PathToFile = pathToFile;
                            _schemes.Add(scheme);
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }

            // Example: with three files and none flagged default, the first scheme added becomes
            // Current, which makes it active and applies it, and is then marked default. With no
            // files, nothing is selected.
            MapLayersScheme defScheme = _schemes.Find(s => s.IsDefault);
            if (!ReferenceEquals(null, defScheme))
            {
                Current = defScheme;
            }
            else if (_schemes.Count > 0)
            {
                var m = _schemes[0];
                Current = m;
                m.IsDefault = true;
            }
        }

        /// <summary>
        /// Сохраняет все схемы.
        /// </summary>
        public static void SaveSchemes()
        {
            for (int i = 0; i < _schemes.Count; i++)
            {
                _schemes[i].Save();
            }
        }

        /// <summary>
        /// Сохраняет схему отображения слоёв карты.
        /// </summary>
        public void Save()
        {
            // Example: a new scheme named "Night" with no PathToFile is written to <schemes
            // folder>/Night.scheme. PathToFile is not set afterwards, so a later rename writes a
            // new file again. FileMode.Create truncates an existing file. Any error, such as an
            // invalid name or an inaccessible folder, is swallowed and nothing is reported.
            string pathToFile = !string.IsNullOrEmpty(PathToFile) ? PathToFile : Path.Combine(GetSchemesFolder(), Name + ".scheme");
            try
            {
                using (var s = File.Open(pathToFile, FileMode.Create, FileAccess.Write))
                {
                    var ov = new XmlAttributeOverrides();

                    var att = new XmlAttributes();
                    att.XmlArray = new XmlArrayAttribute("Layers");
                    att.XmlArrayItems.Add(new XmlArrayItemAttribute("Layer"));
                    ov.Add(typeof(MapLayersScheme), "Layers", att);

                    att = new XmlAttributes();
                    att.XmlAttribute = new XmlAttributeAttribute("Name");
                    ov.Add(typeof(Pair<string, bool>), "First", att);

                    att = new XmlAttributes();
                    att.XmlAttribute = new XmlAttributeAttribute("Visible");
                    ov.Add(typeof(Pair<string, bool>), "Second", att);

                    att = new XmlAttributes();
                    att.XmlIgnore = true;
                    ov.Add(typeof(Pair<string, bool>), "ToStringByFirst", att);

                    var serializer = new XmlSerializer(typeof(MapLayersScheme), ov);

                    StaticSerializer.SerializeToXml(serializer, s, this, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Возвращает папку, содержащую файлы схем.
        /// </summary>
        /// <returns></returns>
        public static string GetSchemesFolder()
        {
            // Unix, MacOSX or the raw platform value 128 selects the Linux subfolder under Styles.
            // Every other platform uses Windows.
            bool isLinux = (Environment.OSVersion.Platform == PlatformID.Unix
                    || Environment.OSVersion.Platform == PlatformID.MacOSX
                    || (int)Environment.OSVersion.Platform == 128);

            return Path.Combine(Resources.Fonts.GetStartupPath(), "Styles", isLinux ? "Linux" : "Windows");
        }

        public override string ToString()
        {
            // An empty or null name falls back to the type name, so a list display never shows a
            // blank entry.
            if (string.IsNullOrEmpty(_name))
            {
                return base.ToString();
            }
            return _name;
        }

        /// <summary>
        /// Список доступных схем отображения слоёв карты.
        /// </summary>
        static EventedList<MapLayersScheme> _schemes = new EventedList<MapLayersScheme>();

        /// <summary>
        /// Применяет схемы отображения слоёв карты к окну карты.
        /// </summary>
        public void Apply()
        {
            // Does nothing when there is no App.Current or no element registered as
            // "MapChartWindow". The actual layer changes are left to MapWindow.ApplyLayersScheme.
            if (ReferenceEquals(null, App.Current))
            {
            return;
            }
            MapWindow mapWindow = App.Current.GetElement<MapWindow>("MapChartWindow");
            if (ReferenceEquals(null, mapWindow))
            {
                return;
            }
            mapWindow.ApplyLayersScheme(this);
        }

        #endregion

        #region Клонирование

        /// <summary>
        /// Copies only the layer list, making a new Pair for each entry so that edits to the clone
        /// do not touch this scheme. Name resets to "Default", both flags are false and PathToFile
        /// is empty, so saving the clone writes Default.scheme.
        /// </summary>
        public object Clone()
        {
            MapLayersScheme ls = new MapLayersScheme();
            foreach (var item in _layers)
            {
                ls._layers.Add(new Pair<string, bool>(item.First, item.Second));
            }
            return ls;
        }

        #endregion
    }
}
