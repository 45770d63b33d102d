/*
 * Holds the named map display styles that can be saved to files, plus the one style currently in
 * use. A MapChartStyle groups seven nested style groups: geographic base layer, airspace volumes,
 * map points, airways, flights, notes and extras. Each group's constructor calls its Reset, which
 * fills in default pens, brushes, z-indexes and zoom thresholds. LoadStyles reads *.mapstyle files
 * into the shared static list with BinaryFormatter and makes the default one current; Save and
 * SaveStyles write styles back. Assigning the current style, or setting a highlight pen, also
 * updates the static PenInfo.Highlight, and the style merges every group's required fonts.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using System.Drawing;
using ZENDALOR;
using Chart.OpenGL;
using System.ComponentModel;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Стиль отображения
    /// </summary>
    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class MapChartStyle : ISelectProperties
    {
        #region Список стилей
        /// <summary>
        /// Shared by every instance. LoadStyles appends to it, SaveStyles writes each entry, and
        /// the IsDefault setter scans it. Nothing shown clears it, so each LoadStyles call adds
        /// what it reads to whatever is already here.
        /// </summary>
        private static List<MapChartStyle> _styles = new List<MapChartStyle>();

        /// <summary>
        /// Initial current style, built with every group at its defaults. It is assigned to the
        /// field directly, so the MapChart setter and its PenInfo.Highlight update do not run for
        /// it. It stays current if LoadStyles finds no style to pick.
        /// </summary>
        private static MapChartStyle _mapChart = new MapChartStyle();

        /// <summary>
        /// Текущий стиль отображения
        /// </summary>
        public static MapChartStyle MapChart
        {
            get { return _mapChart; }
            // The map highlights with the current style's pen.
            set { _mapChart = value; PenInfo.Highlight = value.Another.HighlightBrush; }
        }

        /// <summary>
        /// Список стилей
        /// </summary>
        public static List<MapChartStyle> Styles
        {
            get
            {
                // Returns the live list, not a copy. Callers that add or remove entries change
                // what SaveStyles writes and what the IsDefault setter walks.
                return _styles;
            }
        }

        /// <summary>
        /// Загрузка стилей из папки по умолчанию
        /// </summary>
        public static void LoadStyles()
        {
            // A missing styles folder is created first. If creation throws, loading ends silently
            // and leaves the list and the current style untouched.
            string dir = VisualStyle.GetStylesFolder();
            if (!System.IO.Directory.Exists(dir))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                catch (Exception)
                {
                    return;
                }
            }

            // Only files with the .mapstyle extension are read, which is the extension Save
            // appends to a style's name. One formatter instance serves every file.
            string[] files = System.IO.Directory.GetFiles(dir, "*.mapstyle");
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            foreach (string file in files)
            {
                System.IO.Stream stream;
                // A file that cannot be opened is skipped, and the loop moves on to the next one.
                try { stream = System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.Read); }
                catch (Exception) { continue; }
                using (stream)
                {
                    try
                    {
                        // Content that is not a MapChartStyle yields null through the as cast and
                        // is skipped. Any exception while reading is swallowed by the empty catch,
                        // so one bad file does not stop the rest. BinaryFormatter restores the
                        // saved fields, including name and default flag, without running the
                        // constructor.
                        MapChartStyle style = formatter.Deserialize(stream) as MapChartStyle;
                        stream.Close();
                        if (null != style)
                        {
                            // The stored path is overwritten with the file actually read. A later
                            // Save therefore writes back to this same file, even if the style is
                            // renamed.
                            style.PathToFile = file;
                            _styles.Add(style);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The first entry with IsDefault set wins. Example: files loaded as [A, B(default), C]
            // make B current. With no flag anywhere, A becomes current and is marked default. With
            // no files, the current style is left as it was.
            MapChartStyle s = _styles.Find(delegate(MapChartStyle st) { return st.IsDefault; });
            if (null != s)
            {
                // Assigning through the property also pushes this style's highlight pen into
                // PenInfo.Highlight.
                MapChart = s;
            }
            else
            {
                if (_styles.Count > 0)
                {
                    MapChart = _styles[0];
                    // Setting the flag through the property clears it on every other list entry.
                    // Here no entry had it, since Find returned null.
                    MapChart.IsDefault = true;
                }
            }
        }

        /// <summary>
        /// Сохранение стилей в папку по умолчанию
        /// </summary>
        public static void SaveStyles()
        {
            // Each style is written to its own file. Save swallows its own failures, so this loop
            // reports nothing and carries on after a style that failed.
            foreach (MapChartStyle mapChartStyle in _styles)
            {
                mapChartStyle.Save();
            }
        }

        /// <summary>
        /// Сохранение стиля в папку по умолчанию
        /// </summary>
        public void Save()
        {
            // The target is the file the style was loaded from; otherwise it is the styles folder
            // plus Name and .mapstyle. Example: a new style named Night goes to Night.mapstyle in
            // that folder. PathToFile is not updated here, so a never-loaded style that is renamed
            // and saved again lands in a second file under the new name.
            string path = string.IsNullOrEmpty(PathToFile) ? System.IO.Path.Combine(VisualStyle.GetStylesFolder(), Name + ".mapstyle") : PathToFile;

            try
            {
                // FileMode.Create replaces any existing file at that path in full. Any exception
                // from opening or serializing is swallowed, so a failed save is silent.
                using (System.IO.Stream stream = System.IO.File.Open(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // Serializes the whole object graph: the seven groups, the name, the stored
                    // path and the default flag.
                    formatter.Serialize(stream, this);
                    stream.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Text returned by ToString. The constructor starts it as Default.
        /// </summary>
        private string _name;
        /// <summary>
        /// Path of the file this style came from. LoadStyles sets it and Save reads it; it is null
        /// for a style that was never loaded.
        /// </summary>
        private string _pathToFile;
        /// <summary>
        /// Default flag. Setting it true through IsDefault clears it on the other list entries.
        /// </summary>
        private bool _isDefault;

        /// <summary>
        /// Each group's constructor runs its Reset, so a new MapChartStyle starts with full default
        /// styling in every group.
        /// </summary>
        private GisStyles _gis = new GisStyles();
        /// <summary>
        /// Стиль для карты
        /// </summary>
        [ReadOnly(true), SDisplayName("Географическая подложка")]
        public GisStyles Gis
        {
            // ReadOnly(true) only limits editing in component-model editors. Code can still
            // replace the group through the setter.
            get
            {
                return _gis;
            }
            set
            {
                // No null check here. Reset, Clone and GetRequiredFonts all dereference this group
                // without checks, and the same holds for the other six groups, so each must stay
                // non-null.
                _gis = value;
            }
        }

        private VolumesStyles _volumes = new VolumesStyles();
        /// <summary>
        /// Стиль для зон
        /// </summary>
        [ReadOnly(true), SDisplayName("Зоны")]
        public VolumesStyles Volumes
        {
            get
            {
                return _volumes;
            }
            set
            {
                _volumes = value;
            }
        }

        private MapPointsStyles _mapPoints = new MapPointsStyles();
        /// <summary>
        /// Стиль для точек
        /// </summary>
        [ReadOnly(true), SDisplayName("Точки")]
        public MapPointsStyles MapPoints
        {
            get
            {
                return _mapPoints;
            }
            set
            {
                _mapPoints = value;
            }
        }

        private AirwaysStyles _airways = new AirwaysStyles();
        /// <summary>
        /// Стиль для трасс
        /// </summary>
        [ReadOnly(true), SDisplayName("Трассы")]
        public AirwaysStyles Airways
        {
            get
            {
                return _airways;
            }
            set
            {
                _airways = value;
            }
        }

        private FlightStyles _flights = new FlightStyles();
        /// <summary>
        /// Стиль для ВС
        /// </summary>
        [ReadOnly(true), SDisplayName("Воздушные суда")]
        public FlightStyles Flights
        {
            get
            {
                return _flights;
            }
            set
            {
                _flights = value;
            }
        }

        private NotesStyles _notes = new NotesStyles();
        /// <summary>
        /// Стиль формуляров
        /// </summary>
        [ReadOnly(true), SDisplayName("Формуляры")]
        public NotesStyles Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
            }
        }

        private AnotherStyles _another = new AnotherStyles();
        /// <summary>
        /// Дополнительные стили
        /// </summary>
        [ReadOnly(true), SDisplayName("Дополнительно...")]
        public AnotherStyles Another
        {
            get
            {
                return _another;
            }
            set
            {
                _another = value;
            }
        }

        public MapChartStyle()
        {
            // Only the name is set here. The groups already hold their defaults from field
            // initializers, which run before this body. PathToFile stays null and IsDefault false.
            _name = "Default";
        }

        public void Reset()
        {
            // Restores every group's defaults and discards its current settings. Name, path and
            // default flag are left unchanged.
            _gis.Reset();
            _volumes.Reset();
            _mapPoints.Reset();
            _airways.Reset();
            _flights.Reset();
            _notes.Reset();
            _another.Reset();
        }

        /// <summary>
        /// Cоздание копии текущего объекта с тем же типом
        /// </summary>
        public object Clone()
        {
            // Copies the seven groups into a fresh instance through each group's own Clone. Name,
            // path and default flag are not copied, so the copy is named Default, has no file and
            // is not default. Saving it without renaming writes Default.mapstyle. The fresh
            // instance first builds default groups, which the initializer then replaces.
            return new MapChartStyle()
            {
                _gis = (GisStyles)_gis.Clone(),
                _volumes = (VolumesStyles)_volumes.Clone(),
                _mapPoints = (MapPointsStyles)_mapPoints.Clone(),
                _airways = (AirwaysStyles)_airways.Clone(),
                _flights = (FlightStyles)_flights.Clone(),
                _notes = (NotesStyles)_notes.Clone(),
                _another = (AnotherStyles)_another.Clone()
            };
        }

        public override string ToString()
        {
            // The text form of a style is its name; a null Name gives null here.
            return _name;
        }
        /// <summary>
        /// Название стиля
        /// </summary>
        [SDisplayName("Название"), Description("Название стиля."), Category("Общие")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // No validation. An empty name, or one with characters not allowed in file names,
                // goes straight into the path Save builds for a style with no PathToFile.
                _name = value;
            }
        }

        [Browsable(false)]
        public string PathToFile
        {
            get
            {
                // Browsable(false) keeps this out of property browsing. It is filled by LoadStyles
                // and read by Save.
                return _pathToFile;
            }
            set
            {
                _pathToFile = value;
            }
        }

        [SDisplayName("Стиль по умолчанию"), Description("Признак текущего стиля по умолчанию."), Category("Общие")]
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                // Clearing the flag affects only this style and does not choose another default.
                // Setting it walks the static Styles list and clears every other entry's flag by
                // writing the field directly, so the setter does not recurse. Example: with A the
                // default, setting B.IsDefault true leaves only B set. This works even when this
                // style is not in the list.
                _isDefault = value;
                if (_isDefault)
                {
                    for (int i = 0; i < Styles.Count; ++i)
                    {
                        // ReferenceEquals skips only this exact instance, so another object with
                        // the same name is still cleared.
                        if (!Object.ReferenceEquals(Styles[i], this) && Styles[i].IsDefault)
                        {
                            Styles[i]._isDefault = false;
                        }
                    }
                }
            }
        }

        #region ISelectProperties Members

        public bool ListDetermineOrder
        {
            get
            {
                // Always true, as in each nested group of this file.
                return true;
            }
        }

        public List<string> GetProperties()
        {
            // Plain strings that must match the group property names exactly. Renaming a group
            // property without editing this list breaks the match. The order differs from field
            // order: MapPoints comes first and Another last.
            return new List<string>(new string[] {
                "MapPoints",
                "Volumes",
                "Airways",
                "Flights",
                "Notes",
                "Gis",
                "Another"
            });
        }

        #endregion

        #region Sector load state color
        /// <summary>
        /// Возвращает цвет заливки сектора в зависимости от уровня загрузки
        /// </summary>
        public static Color GetSectorColor(SectorLoadState state)
        {
            // Maps each load level to a fill color. NoLoad gives a fully transparent color.
            // NormalLoad, HigherLoad, LoadOverNorm and LoadOverMaxNorm take the sector green,
            // yellow, orange and red load colors from Resources.Colors.
            switch (state)
            {
                case SectorLoadState.NoLoad:
                    return Color.Transparent;
                case SectorLoadState.NormalLoad:
                    return Resources.Colors.SectorGreenLoadColor;
                case SectorLoadState.HigherLoad:
                    return Resources.Colors.SectorYellowLoadColor;
                case SectorLoadState.LoadOverNorm:
                    return Resources.Colors.SectorOrangeLoadColor;
                case SectorLoadState.LoadOverMaxNorm:
                    return Resources.Colors.SectorRedLoadColor;
            }
            // Reached only for a value outside the five listed cases, which gets white.
            return Color.White;
        }
        #endregion

        /// <summary>
        /// Получение списка шрифтов, которые необходимо загрузить
        /// </summary>
        public virtual List<Font> GetRequiredFonts()
        {
            // Collects fonts from all seven groups in a fixed order. The same font can come from
            // several groups, since each group builds its part independently.
            List<Font> list = new List<Font>();
            list.AddRange(_gis.GetRequiredFonts());
            list.AddRange(_volumes.GetRequiredFonts());
            list.AddRange(_mapPoints.GetRequiredFonts());
            list.AddRange(_airways.GetRequiredFonts());
            list.AddRange(_flights.GetRequiredFonts());
            list.AddRange(_notes.GetRequiredFonts());
            list.AddRange(_another.GetRequiredFonts());

            // ListHandler.RemoveEquals runs twice. The first pass compares with ==, which for Font
            // is reference comparison. The second uses Font.Equals, which compares font
            // attributes, so separate Font objects describing the same font also match. The
            // entries left after both passes are returned.
            ListHandler.RemoveEquals(list, delegate(Font f1, Font f2)
            {
                return f1 == f2;
            });
            ListHandler.RemoveEquals(list, delegate(Font f1, Font f2)
            {
                return f1.Equals(f2);
            });
            return list;
        }

        #region GisStyles
        /// <summary>
        /// Стиль отображения карты
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class GisStyles : ISelectProperties
        {
            /// <summary>
            /// Each constructor argument becomes that item's ZIndex, which Reset reads back when it
            /// rebuilds the item. Field initializers run before the constructor calls Reset, so
            /// these numbers are in place when Reset reads them.
            /// </summary>
            private GisMapObjectStyle _none = new GisMapObjectStyle(55);
            /// <summary>
            /// None
            /// </summary>
            [SDisplayName("None")]
            public GisMapObjectStyle None
            {
                get
                {
                    return _none;
                }
                set
                {
                    _none = value;
                }
            }

            private GisMapObjectStyle _river = new GisMapObjectStyle(60);

            /// <summary>
            /// Lake and SeaOrOcean both start at 62. The three pipeline and power-line fields below
            /// share 92.
            /// </summary>
            private GisMapObjectStyle _lake = new GisMapObjectStyle(62);

            private GisMapObjectStyle _seaOrOcean = new GisMapObjectStyle(62);

            private GisMapObjectStyle _island = new GisMapObjectStyle(65);

            private GisMapObjectStyle _lowforest = new GisMapObjectStyle(70);

            private GisMapObjectStyle _forest = new GisMapObjectStyle(72);

            private GisMapObjectStyle _glade = new GisMapObjectStyle(75);

            private GisMapObjectStyle _bog = new GisMapObjectStyle(77);

            private GisMapObjectStyle _isoline = new GisMapObjectStyle(80);

            private GisMapObjectStyle _rock = new GisMapObjectStyle(82);

            private GisMapObjectStyle _earthRoad = new GisMapObjectStyle(85);

            private GisMapObjectStyle _improveEarthRoad = new GisMapObjectStyle(86);

            private GisMapObjectStyle _highway = new GisMapObjectStyle(88);

            private GisMapObjectStyle _railroad = new GisMapObjectStyle(90);

            private GisMapObjectStyle _gasPipeline = new GisMapObjectStyle(92);

            private GisMapObjectStyle _oilPipeline = new GisMapObjectStyle(92);

            private GisMapObjectStyle _transmissionFacilities = new GisMapObjectStyle(92);

            private GisMapObjectStyle _bridge = new GisMapObjectStyle(95);

            private GisMapObjectStyle _settlement = new GisMapObjectStyle(100);

            private GisMapObjectStyle _quarter = new GisMapObjectStyle(102);

            private GisMapObjectStyle _building = new GisMapObjectStyle(105);

            private GisMapObjectStyle _captions = new GisMapObjectStyle(110);

            [SDisplayName("Рекиа/каналы")]
            public GisMapObjectStyle River
            {
                get
                {
                    // Getters hand out the live item, so edits made through them change this style
                    // directly.
                    return _river;
                }
                set
                {
                    _river = value;
                }
            }

            [SDisplayName("Озера")]
            public GisMapObjectStyle Lake
            {
                get
                {
                    return _lake;
                }
                set
                {
                    _lake = value;
                }
            }

            [SDisplayName("Моря/океаны")]
            public GisMapObjectStyle SeaOrOcean
            {
                get
                {
                    return _seaOrOcean;
                }
                set
                {
                    _seaOrOcean = value;
                }
            }

            [SDisplayName("Острова")]
            public GisMapObjectStyle Island
            {
                get
                {
                    return _island;
                }
                set
                {
                    _island = value;
                }
            }

            [SDisplayName("Низкорослые леса")]
            public GisMapObjectStyle LowForest
            {
                get
                {
                    return _lowforest;
                }
                set
                {
                    _lowforest = value;
                }
            }

            [SDisplayName("Леса")]
            public GisMapObjectStyle Forest
            {
                get
                {
                    return _forest;
                }
                set
                {
                    _forest = value;
                }
            }

            [SDisplayName("Просеки")]
            public GisMapObjectStyle Glade
            {
                get
                {
                    return _glade;
                }
                set
                {
                    _glade = value;
                }
            }

            [SDisplayName("Болота")]
            public GisMapObjectStyle Bog
            {
                get
                {
                    return _bog;
                }
                set
                {
                    _bog = value;
                }
            }

            [SDisplayName("Изолинии")]
            public GisMapObjectStyle Isoline
            {
                get
                {
                    return _isoline;
                }
                set
                {
                    _isoline = value;
                }
            }

            [SDisplayName("Скалы")]
            public GisMapObjectStyle Rock
            {
                get
                {
                    return _rock;
                }
                set
                {
                    _rock = value;
                }
            }

            [SDisplayName("Грунтовые дороги")]
            public GisMapObjectStyle EarthRoad
            {
                get
                {
                    return _earthRoad;
                }
                set
                {
                    _earthRoad = value;
                }
            }

            [SDisplayName("Улучшенные грунтовые дороги")]
            public GisMapObjectStyle ImproveEarthRoad
            {
                get
                {
                    return _improveEarthRoad;
                }
                set
                {
                    _improveEarthRoad = value;
                }
            }

            [SDisplayName("Шоссе")]
            public GisMapObjectStyle Highway
            {
                get
                {
                    return _highway;
                }
                set
                {
                    _highway = value;
                }
            }

            [SDisplayName("Железные дороги")]
            public GisMapObjectStyle Railroad
            {
                get
                {
                    return _railroad;
                }
                set
                {
                    _railroad = value;
                }
            }

            [SDisplayName("Газопровод")]
            public GisMapObjectStyle GasPipeline
            {
                get
                {
                    return _gasPipeline;
                }
                set
                {
                    _gasPipeline = value;
                }
            }

            [SDisplayName("Нефтепровод")]
            public GisMapObjectStyle OilPipeline
            {
                get
                {
                    return _oilPipeline;
                }
                set
                {
                    _oilPipeline = value;
                }
            }

            [SDisplayName("Линии электропередач")]
            public GisMapObjectStyle TransmissionFacilities
            {
                get
                {
                    return _transmissionFacilities;
                }
                set
                {
                    _transmissionFacilities = value;
                }
            }

            [SDisplayName("Мосты")]
            public GisMapObjectStyle Bridge
            {
                get
                {
                    return _bridge;
                }
                set
                {
                    _bridge = value;
                }
            }

            [SDisplayName("Населенные пункты")]
            public GisMapObjectStyle Settlement
            {
                get
                {
                    return _settlement;
                }
                set
                {
                    _settlement = value;
                }
            }

            [SDisplayName("Кварталы")]
            public GisMapObjectStyle Quarter
            {
                get
                {
                    return _quarter;
                }
                set
                {
                    _quarter = value;
                }
            }

            [SDisplayName("Строения")]
            public GisMapObjectStyle Building
            {
                get
                {
                    return _building;
                }
                set
                {
                    _building = value;
                }
            }

            [SDisplayName("Надписи")]
            public GisMapObjectStyle Captions
            {
                get
                {
                    return _captions;
                }
                set
                {
                    _captions = value;
                }
            }

            public GisStyles()
            {
                // Fills every item with its defaults.
                Reset();
            }

            public void Reset()
            {
                Color selectedColor = Resources.Colors.SelectedMapObjectColor;

                // Each item is rebuilt as a new GisMapObjectStyle whose ZIndex comes from the
                // current field. A reset therefore keeps the ZIndex values and replaces pens and
                // brushes. Color.FromArgb(100, Color.Red) keeps red but sets alpha to 100 of 255.
                PenInfo penRound = new PenInfo(Color.FromArgb(100, Color.Red), 0.1f, 1, unchecked((ushort)0xC3C3), System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 3, 3 });
                // Line-only items get an explicit BrushInfo.Empty as Foreground.
                EarthRoad = new GisMapObjectStyle(_earthRoad.ZIndex, penRound) { Foreground = BrushInfo.Empty };
                penRound = new PenInfo(Color.FromArgb(100, Color.Red), 0.1f, 1, unchecked((ushort)0xffff));
                ImproveEarthRoad = new GisMapObjectStyle(_earthRoad.ZIndex, penRound) { Foreground = BrushInfo.Empty };
                PenInfo penDash = new PenInfo(Color.FromArgb(100, Color.Red), 0.3f, 1, unchecked((ushort)0xffff));
                Highway = new GisMapObjectStyle(_highway.ZIndex, penDash) { Foreground = BrushInfo.Empty };

                // penDash and penOver are reused as variables but bound to new PenInfo objects
                // each time, so no two items share a pen instance. Railroad pairs a black base pen
                // with a white ForegroundPen.
                penDash = new PenInfo(Color.Black, 0.5f, 1, unchecked((ushort)0xffff));
                PenInfo penOver = new PenInfo(Color.White, 0.5f, 1, unchecked((ushort)0xC3C3), System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 6, 6 });
                Railroad = new GisMapObjectStyle(_railroad.ZIndex, penDash) { Foreground = BrushInfo.Empty, ForegroundPen = penOver };

                // Gas, oil and power-line items follow one pattern: a base pen and a ForegroundPen
                // in the same color, the latter with the custom dash array {1, 10}. They differ
                // only in color and alpha: Blue at 130, Brown at 220 and Black at 220.
                penDash = new PenInfo(Color.FromArgb(130, Color.Blue), 0.3f, 1, unchecked((ushort)0xffff));
                penOver = new PenInfo(Color.FromArgb(130, Color.Blue), 1, 1, unchecked((ushort)0x180), System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 1, 10 });
                GasPipeline = new GisMapObjectStyle(_gasPipeline.ZIndex, penDash) { Foreground = BrushInfo.Empty, ForegroundPen = penOver };
                penDash = new PenInfo(Color.FromArgb(220, Color.Brown), 0.3f, 1, unchecked((ushort)0xffff));
                penOver = new PenInfo(Color.FromArgb(220, Color.Brown), 1, 1, unchecked((ushort)0x180), System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 1, 10 });
                OilPipeline = new GisMapObjectStyle(_oilPipeline.ZIndex, penDash) { Foreground = BrushInfo.Empty, ForegroundPen = penOver };
                penDash = new PenInfo(Color.FromArgb(220, Color.Black), 0.3f, 1, unchecked((ushort)0xffff));
                penOver = new PenInfo(Color.FromArgb(220, Color.Black), 1, 1, unchecked((ushort)0x180), System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 1, 10 });
                // Takes its ZIndex from the oil pipeline field. Both start at 92, so by default
                // this equals its own field's value.
                TransmissionFacilities = new GisMapObjectStyle(_oilPipeline.ZIndex, penDash) { Foreground = BrushInfo.Empty, ForegroundPen = penOver };

                // Glade is pen-only, in gray at alpha 150, with custom dash array {2, 1}.
                penRound = new PenInfo(Color.FromArgb(150, Color.Gray), 0.1f, 1, unchecked((ushort)0xff03), System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 2, 1 });
                Glade = new GisMapObjectStyle(_glade.ZIndex, penRound) { Foreground = BrushInfo.Empty };

                penDash = new PenInfo(Color.Black, 0.9f, 1, unchecked((ushort)0xffff));
                Bridge = new GisMapObjectStyle(_bridge.ZIndex, penDash) { Foreground = BrushInfo.Empty };

                // River gets a pen and a fill in the same translucent color. SeaOrOcean gets the
                // same fill and no pen. Lake has blue component 0xA0 instead of 0x78.
                penRound = new PenInfo(Color.FromArgb(100, 0x00, 0x00, 0x78), 0.1f);
                BrushInfo brush = new BrushInfo(Color.FromArgb(100, 0x00, 0x00, 0x78));
                River = new GisMapObjectStyle(_river.ZIndex, penRound, brush);

                brush = new BrushInfo(Color.FromArgb(100, 0x00, 0x00, 0x78));
                SeaOrOcean = new GisMapObjectStyle(_seaOrOcean.ZIndex, PenInfo.Empty, brush);

                brush = new BrushInfo(Color.FromArgb(100, 0x00, 0x00, 0xA0));
                Lake = new GisMapObjectStyle(_lake.ZIndex, PenInfo.Empty, brush);

                // Bog fills with a translucent color plus a PolygonStipple built from
                // PolygonStipple.Bogs, and has no pen.
                brush = new BrushInfo(Color.FromArgb(50, 0x00, 0x00, 0xA0), new PolygonStipple(PolygonStipple.Bogs));
                Bog = new GisMapObjectStyle(_bog.ZIndex, PenInfo.Empty, brush);

                // Island fill is opaque white, with no pen.
                brush = new BrushInfo(Color.White);
                Island = new GisMapObjectStyle(_island.ZIndex, PenInfo.Empty, brush);

                // Forest and LowForest share one color and differ only in alpha, 50 versus 30 of
                // 255.
                brush = new BrushInfo(Color.FromArgb(50, 0x00, 0x96, 0x00));
                Forest = new GisMapObjectStyle(_forest.ZIndex, PenInfo.Empty, brush);

                brush = new BrushInfo(Color.FromArgb(30, 0x00, 0x96, 0x00));
                LowForest = new GisMapObjectStyle(_lowforest.ZIndex, PenInfo.Empty, brush);

                penDash = new PenInfo(Color.FromArgb(90, 90, 90), 1.5f);
                brush = new BrushInfo(Color.FromArgb(140, 140, 140));
                // Settlement is built with an empty pen, an empty brush and an empty
                // ForegroundPen.
                Settlement = new GisMapObjectStyle(_settlement.ZIndex, PenInfo.Empty, BrushInfo.Empty) { ForegroundPen = PenInfo.Empty };

                penDash = new PenInfo(Color.FromArgb(90, 90, 90), 1.5f);
                brush = new BrushInfo(Color.FromArgb(140, 140, 140));
                // Quarter uses a 1.5 pen in RGB 90,90,90 and an opaque RGB 140,140,140 fill.
                // Building is black for both pen and fill.
                Quarter = new GisMapObjectStyle(_quarter.ZIndex, penDash, brush);

                penDash = new PenInfo(Color.Black, 1f);
                brush = new BrushInfo(Color.Black);
                Building = new GisMapObjectStyle(_building.ZIndex, penDash, brush);

                penDash = new PenInfo(Color.Brown, 0.1f);
                // Isoline is pen-only in brown. Rock pairs a brown pen with a brown fill at alpha
                // 30.
                Isoline = new GisMapObjectStyle(_isoline.ZIndex, penDash) { Foreground = BrushInfo.Empty };

                penDash = new PenInfo(Color.Brown, 0.5f);
                brush = new BrushInfo(Color.FromArgb(30, Color.Brown));
                Rock = new GisMapObjectStyle(_rock.ZIndex, penDash, brush);

                // Captions and None get no colors from this reset: empty pen and brush, and for
                // Captions also an empty ForegroundPen.
                Captions = new GisMapObjectStyle(_captions.ZIndex, PenInfo.Empty, BrushInfo.Empty) { ForegroundPen = PenInfo.Empty };

                None = new GisMapObjectStyle(_none.ZIndex, PenInfo.Empty, BrushInfo.Empty);
            }

            #region ISelectProperties members
            public object Clone()
            {
                // Builds a defaulted instance, then replaces each of its items with the result of
                // this instance's matching Clone.
                GisStyles gisStyles = new GisStyles()
                {
                    None = this.None.Clone(),
                    Forest = this.Forest.Clone(),
                    Settlement = this.Settlement.Clone(),
                    Lake = this.Lake.Clone(),
                    Island = this.Island.Clone(),
                    River = this.River.Clone(),
                    SeaOrOcean = this.SeaOrOcean.Clone(),
                    EarthRoad = this.EarthRoad.Clone(),
                    ImproveEarthRoad = this.ImproveEarthRoad.Clone(),
                    Highway = this.Highway.Clone(),
                    Railroad = this.Railroad.Clone(),
                    GasPipeline = this.GasPipeline.Clone(),
                    OilPipeline = this.OilPipeline.Clone(),
                    TransmissionFacilities = this.TransmissionFacilities.Clone(),
                    Glade = this.Glade.Clone(),
                    Bridge = this.Bridge.Clone(),
                    Isoline = this.Isoline.Clone(),
                    LowForest = this.LowForest.Clone(),
                    Quarter = this.Quarter.Clone(),
                    Building = this.Building.Clone(),
                    Rock = this.Rock.Clone(),
                    Bog = this.Bog.Clone(),
                    Captions = this.Captions.Clone()
                };

                return gisStyles;
            }

            public override string ToString()
            {
                // The group has empty text.
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                // Plain property-name strings in display order. None and Bridge are not among
                // them.
                return new List<string>(new string[] {
                    "Forest",
                    "LowForest",
                    "River",
                    "Lake",
                    "SeaOrOcean",
                    "Island",
                    "Settlement",
                    "Quarter",
                    "Building",
                    "EarthRoad",
                    "ImproveEarthRoad",
                    "Highway",
                    "Railroad",
                    "GasPipeline",
                    "OilPipeline",
                    "TransmissionFacilities",
                    "Glade",
                    "Isoline",
                    "Rock",
                    "Bog",
                    "Captions"
                });
            }

            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                // Concatenates each listed item's fonts without dropping duplicates. The outer
                // MapChartStyle.GetRequiredFonts applies the duplicate passes.
                List<Font> list = new List<Font>();
                list.AddRange(_none.GetRequiredFonts());
                list.AddRange(_forest.GetRequiredFonts());
                list.AddRange(_settlement.GetRequiredFonts());
                list.AddRange(_lake.GetRequiredFonts());
                list.AddRange(_island.GetRequiredFonts());
                list.AddRange(_river.GetRequiredFonts());
                list.AddRange(_seaOrOcean.GetRequiredFonts());
                list.AddRange(_earthRoad.GetRequiredFonts());
                list.AddRange(_improveEarthRoad.GetRequiredFonts());
                list.AddRange(_highway.GetRequiredFonts());
                list.AddRange(_railroad.GetRequiredFonts());
                list.AddRange(_gasPipeline.GetRequiredFonts());
                list.AddRange(_oilPipeline.GetRequiredFonts());
                list.AddRange(_transmissionFacilities.GetRequiredFonts());
                list.AddRange(_glade.GetRequiredFonts());
                list.AddRange(_bridge.GetRequiredFonts());
                list.AddRange(_isoline.GetRequiredFonts());
                return list;
            }
        }
        #endregion

        #region VolumesStyles
        /// <summary>
        /// Стиль отображения зон
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class VolumesStyles : ISelectProperties
        {
            /// <summary>
            /// The constructor argument is the starting ZIndex, which Reset reads back. Several
            /// volumes share values: SpaceC, SpaceG and StateBorderSpace 50; SpaceA and KDPMVL 55;
            /// seven restriction-type volumes 160.
            /// </summary>
            private AirspaceVolumeStyle _spaceC = new AirspaceVolumeStyle(50);

            private AirspaceVolumeStyle _spaceG = new AirspaceVolumeStyle(50);

            private AirspaceVolumeStyle _stateBorderSpace = new AirspaceVolumeStyle(50);

            private AirspaceVolumeStyle _spaceA = new AirspaceVolumeStyle(55);

            private AirspaceVolumeStyle _kdpmvl = new AirspaceVolumeStyle(55);

            private AirspaceVolumeStyle _default = new AirspaceVolumeStyle(105);

            private AirspaceVolumeStyle _sector = new AirspaceVolumeStyle(110);

            private AirspaceVolumeStyle _subsector = new AirspaceVolumeStyle(115);

            private AirspaceVolumeStyle _fir = new AirspaceVolumeStyle(120);

            private AirspaceVolumeStyle _lcp = new AirspaceVolumeStyle(125);

            private AirspaceVolumeStyle _zc = new AirspaceVolumeStyle(130);

            private AirspaceVolumeStyle _subZC = new AirspaceVolumeStyle(135);

            private AirspaceVolumeStyle _selectedVolume = new AirspaceVolumeStyle(140);

            private AirspaceVolumeStyle _airportSpace = new AirspaceVolumeStyle(145);

            private AirspaceVolumeStyle _restrictedZone = new AirspaceVolumeStyle(150);

            private AirspaceVolumeStyle _meteo = new AirspaceVolumeStyle(155);

            private AirspaceVolumeStyle _tempRestriction = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _constraintsZone = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _dangerousZone = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _militarySpace = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _trainingZone = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _notification = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _localRestriction = new AirspaceVolumeStyle(160);

            private AirspaceVolumeStyle _rar = new AirspaceVolumeStyle(165);

            private AirspaceVolumeStyle _state = new AirspaceVolumeStyle(170);

            /// <summary>
            /// Meteo grid cell style at ZIndex 180. Its property is hidden from browsing with
            /// Browsable(false).
            /// </summary>
            private MeteoGridCellStyle _cell = new MeteoGridCellStyle(180);

            [SDisplayName("Пространство A")]
            public AirspaceVolumeStyle SpaceA
            {
                get
                {
                    // Getters return the live volume style, so edits through them change this
                    // group directly.
                    return _spaceA;
                }
                set
                {
                    _spaceA = value;
                }
            }

            [SDisplayName("Пространство C")]
            public AirspaceVolumeStyle SpaceC
            {
                get
                {
                    return _spaceC;
                }
                set
                {
                    _spaceC = value;
                }
            }

            [SDisplayName("Пространство G")]
            public AirspaceVolumeStyle SpaceG
            {
                get
                {
                    return _spaceG;
                }
                set
                {
                    _spaceG = value;
                }
            }

            [SDisplayName("Приграничное пространство")]
            public AirspaceVolumeStyle StateBorderSpace
            {
                get
                {
                    return _stateBorderSpace;
                }
                set
                {
                    _stateBorderSpace = value;
                }
            }

            [SDisplayName("КДП МВЛ")]
            public AirspaceVolumeStyle KDPMVL
            {
                get
                {
                    return _kdpmvl;
                }
                set
                {
                    _kdpmvl = value;
                }
            }

            [SDisplayName("Default")]
            public AirspaceVolumeStyle Default
            {
                get
                {
                    return _default;
                }
                set
                {
                    _default = value;
                }
            }

            [SDisplayName("Сектор")]
            public AirspaceVolumeStyle Sector
            {
                get
                {
                    return _sector;
                }
                set
                {
                    _sector = value;
                }
            }

            [SDisplayName("Подсектор")]
            public AirspaceVolumeStyle Subsector
            {
                get
                {
                    return _subsector;
                }
                set
                {
                    _subsector = value;
                }
            }

            [SDisplayName("РЦ")]
            public AirspaceVolumeStyle FIR
            {
                get
                {
                    return _fir;
                }
                set
                {
                    _fir = value;
                }
            }

            [SDisplayName("МДП")]
            public AirspaceVolumeStyle LCP
            {
                get
                {
                    return _lcp;
                }
                set
                {
                    _lcp = value;
                }
            }

            [SDisplayName("ЗЦ/УЦ")]
            public AirspaceVolumeStyle ZC
            {
                get
                {
                    return _zc;
                }
                set
                {
                    _zc = value;
                }
            }

            [SDisplayName("ВЗЦ")]
            public AirspaceVolumeStyle SubZC
            {
                get
                {
                    return _subZC;
                }
                set
                {
                    _subZC = value;
                }
            }

            [SDisplayName("SelectedVolume")]
            public AirspaceVolumeStyle SelectedVolume
            {
                get
                {
                    return _selectedVolume;
                }
                set
                {
                    _selectedVolume = value;
                }
            }

            [SDisplayName("Район аэродрома")]
            public AirspaceVolumeStyle AirportSpace
            {
                get
                {
                    return _airportSpace;
                }
                set
                {
                    _airportSpace = value;
                }
            }

            [SDisplayName("Запретная зона")]
            public AirspaceVolumeStyle RestrictedZone
            {
                get
                {
                    return _restrictedZone;
                }
                set
                {
                    _restrictedZone = value;
                }
            }

            [SDisplayName("Зона опасных метеоявлений")]
            public AirspaceVolumeStyle Meteo
            {
                get
                {
                    return _meteo;
                }
                set
                {
                    _meteo = value;
                }
            }

            [SDisplayName("Временное ограничение")]
            public AirspaceVolumeStyle TempRestriction
            {
                get
                {
                    return _tempRestriction;
                }
                set
                {
                    _tempRestriction = value;
                }
            }
            [SDisplayName("Зона ограничений")]
            public AirspaceVolumeStyle ConstraintsZone
            {
                get
                {
                    return _constraintsZone;
                }
                set
                {
                    _constraintsZone = value;
                }
            }
            [SDisplayName("Опасная зона")]
            public AirspaceVolumeStyle DangerousZone
            {
                get
                {
                    return _dangerousZone;
                }
                set
                {
                    _dangerousZone = value;
                }
            }
            [SDisplayName("Зона полетов военных")]
            public AirspaceVolumeStyle MilitarySpace
            {
                get
                {
                    return _militarySpace;
                }
                set
                {
                    _militarySpace = value;
                }
            }

            [SDisplayName("Тренировочная зона")]
            public AirspaceVolumeStyle TrainingZone
            {
                get
                {
                    return _trainingZone;
                }
                set
                {
                    _trainingZone = value;
                }
            }
            [SDisplayName("Оповещение")]
            public AirspaceVolumeStyle Notification
            {
                get
                {
                    return _notification;
                }
                set
                {
                    _notification = value;
                }
            }

            [SDisplayName("МР")]
            public AirspaceVolumeStyle LocalRestriction
            {
                get
                {
                    return _localRestriction;
                }
                set
                {
                    _localRestriction = value;
                }
            }

            [SDisplayName("Район авиаработ")]
            public AirspaceVolumeStyle RAR
            {
                get
                {
                    return _rar;
                }
                set
                {
                    _rar = value;
                }
            }

            [SDisplayName("Государство")]
            public AirspaceVolumeStyle State
            {
                get
                {
                    return _state;
                }
                set
                {
                    _state = value;
                }
            }

            [Browsable(false), SDisplayName("Cell")]
            public MeteoGridCellStyle Cell
            {
                get
                {
                    return _cell;
                }
                set
                {
                    _cell = value;
                }
            }

            public VolumesStyles()
            {
                // Fills every volume with its defaults.
                Reset();
            }

            public void Reset()
            {
                int zIndex;
                // This color goes into the second polyline style of most volumes below.
                Color selectedColor = Resources.Colors.SelectedMapObjectColor;

                // Templates. Each volume receives a new NoteStyle or CaptionStyle built from one
                // of these, never the template object itself.
                NoteStyle commonNoteStyle = new NoteStyle(0, null, null, new BrushInfo(Color.LightSlateGray), null, null, new BrushInfo(Color.LightSlateGray));
                CaptionStyle commonCaptionStyle = new CaptionStyle(0, null, new BrushInfo(Color.Blue), null, null);
                NoteStyle lcpNoteStyle = new NoteStyle(0, null, null, new BrushInfo(Color.FromArgb(150, Color.DarkOliveGreen)), null, null, new BrushInfo(Color.FromArgb(150, Color.DarkOliveGreen)));
                // restrictionNoteStyle is derived from commonNoteStyle before any MinZoom is set,
                // then each template gets its own value: lcpNoteStyle 1, restrictionNoteStyle 3,
                // commonNoteStyle 5.
                NoteStyle restrictionNoteStyle = new NoteStyle(commonNoteStyle);
                lcpNoteStyle.MinZoom = 1;
                restrictionNoteStyle.MinZoom = 3;
                commonNoteStyle.MinZoom = 5;

                // Every block follows one pattern. It reads the volume's current ZIndex, builds
                // two polyline styles at that ZIndex, and puts the note and caption one above it.
                // Example: SpaceA starts at 55, so its note and caption get 56.
                zIndex = SpaceA.ZIndex;
                // Three-argument Color.FromArgb gives opaque RGB. SpaceA's two polyline styles
                // both use 230,215,215. SpaceC and SpaceG use 215,215,215 for the first style and
                // 230,215,215 for the second.
                PolylineStyle olStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(230, 215, 215), 3f), new BrushInfo(Color.FromArgb(230, 215, 215)));
                PolylineStyle sectStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(230, 215, 215), 3f), new BrushInfo(Color.FromArgb(230, 215, 215)));
                NoteStyle noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                CaptionStyle captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                SpaceA = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = SpaceC.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(215, 215, 215), 3f), new BrushInfo(Color.FromArgb(215, 215, 215)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(230, 215, 215), 3f), new BrushInfo(Color.FromArgb(230, 215, 215)));
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                SpaceC = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = SpaceG.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(215, 215, 215), 3f), new BrushInfo(Color.FromArgb(215, 215, 215)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(230, 215, 215), 3f), new BrushInfo(Color.FromArgb(230, 215, 215)));
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                SpaceG = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = StateBorderSpace.ZIndex;
                // StateBorderSpace has fill only, with empty pens in both polyline styles.
                olStyle = new PolylineStyle(zIndex, PenInfo.Empty, new BrushInfo(Color.FromArgb(215, 215, 215)));
                sectStyle = new PolylineStyle(zIndex, PenInfo.Empty, new BrushInfo(Color.FromArgb(215, 215, 215)));
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                StateBorderSpace = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = KDPMVL.ZIndex;
                // KDPMVL's first style is fill-only in RGB 255,255,128. Its second adds a 2f pen
                // in the selected-object color.
                olStyle = new PolylineStyle(zIndex, PenInfo.Empty, new BrushInfo(Color.FromArgb(255, 255, 128)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 2f), new BrushInfo(Color.FromArgb(255, 255, 128)));
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                KDPMVL = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                // Default, State, ZC, SubZC, FIR, Sector, Subsector, AirportSpace and RAR are
                // outline-only. Each has a plain colored pen first and the selected-object color
                // second, both with an empty fill.
                zIndex = Default.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Silver, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                Default = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                // SelectedVolume and LCP take their notes from lcpNoteStyle, the one with MinZoom
                // 1. Their fills use RGB 215,215,200 at alpha 90 and 140 respectively.
                zIndex = SelectedVolume.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(170, 140, 85), 3), new BrushInfo(Color.FromArgb(90, Color.FromArgb(215, 215, 200))));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(90, Color.FromArgb(215, 215, 200))));
                noteStyle = new NoteStyle(lcpNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                SelectedVolume = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = LCP.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.FromArgb(180, 160, 120), 3), new BrushInfo(Color.FromArgb(140, Color.FromArgb(215, 215, 200))));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(140, Color.FromArgb(215, 215, 200))));
                noteStyle = new NoteStyle(lcpNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                LCP = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = State.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Gray, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                State = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = ZC.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Black, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                ZC = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = SubZC.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Gray, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                SubZC = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = FIR.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Brown, 2), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 2), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                FIR = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = Sector.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.DarkGray, 2), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 2), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                Sector = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = Subsector.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Gray, 2), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 2), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                Subsector = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = AirportSpace.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.Gray, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                AirportSpace = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = RAR.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.DarkGray, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(commonNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                RAR = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                // RestrictedZone and the seven volumes after it share one look: a LightSlateGray
                // pen, an orange fill at alpha 20, and notes built from restrictionNoteStyle. They
                // differ only in ZIndex: 150 here, 160 for the rest.
                zIndex = RestrictedZone.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                RestrictedZone = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = ConstraintsZone.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                ConstraintsZone = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = DangerousZone.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                DangerousZone = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = MilitarySpace.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                MilitarySpace = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = TrainingZone.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                TrainingZone = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = Notification.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                Notification = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = LocalRestriction.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                LocalRestriction = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                zIndex = TempRestriction.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.LightSlateGray, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                sectStyle = new PolylineStyle(zIndex, new PenInfo(selectedColor, 3), new BrushInfo(Color.FromArgb(20, Color.Orange)));
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                TempRestriction = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                // Meteo is outline-only in CornflowerBlue. Its second style uses Blue instead of
                // the selected-object color.
                zIndex = Meteo.ZIndex;
                olStyle = new PolylineStyle(zIndex, new PenInfo(Color.CornflowerBlue, 3), BrushInfo.Empty);
                sectStyle = new PolylineStyle(zIndex, new PenInfo(Color.Blue, 3), BrushInfo.Empty);
                noteStyle = new NoteStyle(restrictionNoteStyle) { ZIndex = zIndex + 1 };
                captionStyle = new CaptionStyle(commonCaptionStyle) { ZIndex = zIndex + 1 };
                Meteo = new AirspaceVolumeStyle(zIndex, olStyle, sectStyle, noteStyle, captionStyle);

                // Cell reads its ZIndex from the field, 180 by default. Both of its caption styles
                // are clones of captionStyle, which still holds Meteo's caption from the block
                // above. Any attribute not set again below keeps Meteo's value.
                zIndex = _cell.ZIndex;
                Cell = new MeteoGridCellStyle(zIndex, PenInfo.Empty, BrushInfo.Empty, captionStyle.Clone(), captionStyle.Clone());

                // One FontInfo instance, Verdana 9.75 bold, is assigned to both caption styles.
                // They differ only in foreground, DarkBlue versus Black. Both sit at the cell's
                // ZIndex plus two (182 by default) and show from zoom 2.
                FontInfo fi = new FontInfo(new Font(new FontFamily("Verdana"), 9.75f, FontStyle.Bold));
                Cell.CaptionStyle.Font = fi;
                Cell.CaptionStyle.Foreground = new BrushInfo(Color.DarkBlue);
                Cell.CaptionStyle.ZIndex = Cell.ZIndex + 2;
                Cell.CaptionStyle.MinZoom = 2;
                Cell.OutdatedCaptionStyle.Font = fi;
                Cell.OutdatedCaptionStyle.Foreground = new BrushInfo(Color.Black);
                Cell.OutdatedCaptionStyle.ZIndex = Cell.ZIndex + 2;
                Cell.OutdatedCaptionStyle.MinZoom = 2;
            }

            #region ISelectProperties members
            public object Clone()
            {
                // Builds a defaulted instance, then replaces each volume style, Cell included,
                // with the result of this instance's matching Clone.
                VolumesStyles volumesStyle = new VolumesStyles()
                {
                    SpaceA = this.SpaceA.Clone(),
                    SpaceC = this.SpaceC.Clone(),
                    SpaceG = this.SpaceG.Clone(),
                    StateBorderSpace = this.StateBorderSpace.Clone(),
                    KDPMVL = this.KDPMVL.Clone(),
                    Default = this.Default.Clone(),
                    Sector = this.Sector.Clone(),
                    Subsector = this.Subsector.Clone(),
                    FIR = this.FIR.Clone(),
                    LCP = this.LCP.Clone(),
                    ZC = this.ZC.Clone(),
                    SubZC = this.SubZC.Clone(),
                    SelectedVolume = this.SelectedVolume.Clone(),
                    AirportSpace = this.AirportSpace.Clone(),
                    RAR = this.RAR.Clone(),
                    State = this.State.Clone(),
                    Cell = this.Cell.Clone(),
                    RestrictedZone = this.RestrictedZone.Clone(),
                    ConstraintsZone = this.ConstraintsZone.Clone(),
                    DangerousZone = this.DangerousZone.Clone(),
                    MilitarySpace = this.MilitarySpace.Clone(),
                    TrainingZone = this.TrainingZone.Clone(),
                    Notification = this.Notification.Clone(),
                    LocalRestriction = this.LocalRestriction.Clone(),
                    TempRestriction = this.TempRestriction.Clone(),
                    Meteo = this.Meteo.Clone()
                };
                return volumesStyle;
            }

            public override string ToString()
            {
                // The group has empty text.
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                // Plain property-name strings in display order, beginning with State, ZC and SubZC
                // and ending with Meteo, Cell and Default.
                return new List<string>(new string[] {
                    "State",
                    "ZC",
                    "SubZC",
                    "FIR",
                    "Sector",
                    "Subsector",
                    "LCP",
                    "SelectedVolume",
                    "KDPMVL",
                    "RAR",
                    "AirportSpace",                    
                    "SpaceA",
                    "SpaceC",
                    "SpaceG",
                    "StateBorderSpace",
                    "RestrictedZone",
                    "TempRestriction",
                    "ConstraintsZone",
                    "DangerousZone",
                    "MilitarySpace",
                    "TrainingZone",
                    "Notification",
                    "LocalRestriction",
                    "Meteo",
                    "Cell",
                    "Default"
                });
            }
            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                // Collects fonts from every volume, Cell included, in field order without dropping
                // duplicates.
                List<Font> list = new List<Font>();
                list.AddRange(_spaceC.GetRequiredFonts());
                list.AddRange(_spaceG.GetRequiredFonts());
                list.AddRange(_stateBorderSpace.GetRequiredFonts());
                list.AddRange(_spaceA.GetRequiredFonts());
                list.AddRange(_kdpmvl.GetRequiredFonts());
                list.AddRange(_default.GetRequiredFonts());
                list.AddRange(_sector.GetRequiredFonts());
                list.AddRange(_subsector.GetRequiredFonts());
                list.AddRange(_fir.GetRequiredFonts());
                list.AddRange(_lcp.GetRequiredFonts());
                list.AddRange(_zc.GetRequiredFonts());
                list.AddRange(_subZC.GetRequiredFonts());
                list.AddRange(_selectedVolume.GetRequiredFonts());
                list.AddRange(_airportSpace.GetRequiredFonts());
                list.AddRange(_restrictedZone.GetRequiredFonts());
                list.AddRange(_meteo.GetRequiredFonts());
                list.AddRange(_tempRestriction.GetRequiredFonts());
                list.AddRange(_constraintsZone.GetRequiredFonts());
                list.AddRange(_dangerousZone.GetRequiredFonts());
                list.AddRange(_militarySpace.GetRequiredFonts());
                list.AddRange(_trainingZone.GetRequiredFonts());
                list.AddRange(_notification.GetRequiredFonts());
                list.AddRange(_localRestriction.GetRequiredFonts());
                list.AddRange(_rar.GetRequiredFonts());
                list.AddRange(_state.GetRequiredFonts());
                list.AddRange(_cell.GetRequiredFonts());
                return list;
            }

        }
        #endregion

        #region MapPointsStyles
        /// <summary>
        /// Стиль отображения точек
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class MapPointsStyles : ISelectProperties
        {
            /// <summary>
            /// ZIndex values run from 190 to 230 in steps of five, with Obstacle and Heliport both
            /// at 230. Reset rebuilds with these same literal numbers rather than reading the
            /// fields back, so a changed ZIndex returns to its literal.
            /// </summary>
            private MapPointStyle _default = new MapPointStyle(190);

            private MapPointStyle _airport = new MapPointStyle(195);

            private MapPointStyle _oprs = new MapPointStyle(200);

            private MapPointStyle _pod = new MapPointStyle(205);

            private MapPointStyle _pdz = new MapPointStyle(210);

            private MapPointStyle _vordme = new MapPointStyle(215);

            private MapPointStyle _landingGround = new MapPointStyle(220);

            private MapPointStyle _geoPoint = new MapPointStyle(225);

            private MapPointStyle _obstacle = new MapPointStyle(230);

            private MapPointStyle _heliport = new MapPointStyle(230);

            [SDisplayName("Default")]
            public MapPointStyle Default
            {
                get
                {
                    return _default;
                }
                set
                {
                    _default = value;
                }
            }

            [SDisplayName("Аэродром")]
            public MapPointStyle Airport
            {
                get
                {
                    return _airport;
                }
                set
                {
                    _airport = value;
                }
            }

            [SDisplayName("ОПРС")]
            public MapPointStyle OPRS
            {
                get
                {
                    return _oprs;
                }
                set
                {
                    _oprs = value;
                }
            }

            [SDisplayName("ПОД")]
            public MapPointStyle POD
            {
                get
                {
                    return _pod;
                }
                set
                {
                    _pod = value;
                }
            }

            [SDisplayName("ПДЗ")]
            public MapPointStyle PDZ
            {
                get
                {
                    return _pdz;
                }
                set
                {
                    _pdz = value;
                }
            }

            [SDisplayName("ВОР/ДМЕ")]
            public MapPointStyle VORDME
            {
                get
                {
                    return _vordme;
                }
                set
                {
                    _vordme = value;
                }
            }

            [SDisplayName("Площадка")]
            public MapPointStyle LandingGround
            {
                get
                {
                    return _landingGround;
                }
                set
                {
                    _landingGround = value;
                }
            }

            [SDisplayName("Геоточка")]
            public MapPointStyle GeoPoint
            {
                get
                {
                    return _geoPoint;
                }
                set
                {
                    _geoPoint = value;
                }
            }

            [SDisplayName("Препятствие")]
            public MapPointStyle Obstacle
            {
                get
                {
                    return _obstacle;
                }
                set
                {
                    _obstacle = value;
                }
            }

            [SDisplayName("Вертодром")]
            public MapPointStyle Heliport
            {
                get
                {
                    return _heliport;
                }
                set
                {
                    _heliport = value;
                }
            }

            public MapPointsStyles()
            {
                // Fills every point style with its defaults.
                Reset();
            }

            public void Reset()
            {
                // Each assignment inside the array initializer stores a new style in its property
                // and also yields it as an array element. The list therefore holds the same
                // instances the properties now point to, and the loop below relies on that.
                List<MapPointStyle> list = new List<MapPointStyle>(new MapPointStyle[] { 
                    Default = new MapPointStyle(190),
                    Airport = new MapPointStyle(195),
                    OPRS = new MapPointStyle(200),
                    POD = new MapPointStyle(205),
                    PDZ = new MapPointStyle(210),
                    VORDME = new MapPointStyle(215),
                    LandingGround = new MapPointStyle(220),
                    GeoPoint = new MapPointStyle(225),
                    Obstacle = new MapPointStyle(230),
                    Heliport = new MapPointStyle(230)
                    }
                );

                // Point symbols: Airport, POD, PDZ, OPRS and VORDME from zoom 1; LandingGround and
                // Obstacle from 3; GeoPoint and Heliport from 5; Default from 8.
                Airport.MinZoom = 1;
                POD.MinZoom = 1;
                PDZ.MinZoom = 1;
                OPRS.MinZoom = 1;
                VORDME.MinZoom = 1;
                LandingGround.MinZoom = 3;
                GeoPoint.MinZoom = 5;
                Obstacle.MinZoom = 3;
                Heliport.MinZoom = 5;
                Default.MinZoom = 8;

                // Captions mostly appear at a later zoom than their symbols. Example: POD shows at
                // 1 and its caption at 2; LandingGround shows at 3 and its caption at 8. Only
                // Airport and Default captions share their symbol's zoom.
                Airport.CaptionStyle.MinZoom = 1;
                POD.CaptionStyle.MinZoom = 2;
                PDZ.CaptionStyle.MinZoom = 2;
                OPRS.CaptionStyle.MinZoom = 2;
                VORDME.CaptionStyle.MinZoom = 2;
                LandingGround.CaptionStyle.MinZoom = 8;
                GeoPoint.CaptionStyle.MinZoom = 8;
                Obstacle.CaptionStyle.MinZoom = 8;
                Heliport.CaptionStyle.MinZoom = 8;
                Default.CaptionStyle.MinZoom = 8;

                // Puts each caption one above its point. Example: Airport at 195 gets caption
                // ZIndex 196.
                for (int i = 0; i < list.Count; ++i)
                {
                    list[i].CaptionStyle.ZIndex = list[i].ZIndex + 1;
                }                
            }

            #region ISelectProperties members
            public object Clone()
            {
                // Builds a defaulted instance, then replaces each point style with the result of
                // this instance's matching Clone.
                MapPointsStyles mapPointsStyles = new MapPointsStyles()
                {
                    Default = this.Default.Clone(),
                    Airport = this.Airport.Clone(),
                    OPRS = this.OPRS.Clone(),
                    POD = this.POD.Clone(),
                    PDZ = this.PDZ.Clone(),
                    VORDME = this.VORDME.Clone(),
                    LandingGround = this.LandingGround.Clone(),
                    GeoPoint = this.GeoPoint.Clone(),
                    Obstacle = this.Obstacle.Clone(),
                    Heliport = this.Heliport.Clone(),
                };
                return mapPointsStyles;
            }

            public override string ToString()
            {
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                // Plain property-name strings in display order. Default is not listed.
                return new List<string>(new string[] {
                    "Airport",                    
                    "POD",
                    "PDZ",
                    "OPRS",
                    "VORDME",
                    "LandingGround",
                    "Heliport", 
                    "GeoPoint",
                    "Obstacle"
                });
            }
            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                // Concatenates the fonts of all ten point styles without dropping duplicates.
                List<Font> list = new List<Font>();
                list.AddRange(_default.GetRequiredFonts());
                list.AddRange(_airport.GetRequiredFonts());
                list.AddRange(_oprs.GetRequiredFonts());
                list.AddRange(_pod.GetRequiredFonts());
                list.AddRange(_pdz.GetRequiredFonts());
                list.AddRange(_vordme.GetRequiredFonts());
                list.AddRange(_landingGround.GetRequiredFonts());
                list.AddRange(_geoPoint.GetRequiredFonts());
                list.AddRange(_obstacle.GetRequiredFonts());
                list.AddRange(_heliport.GetRequiredFonts());
                return list;
            }
        }
        #endregion 

        #region AirwaysStyles
        /// <summary>
        /// Стиль отображения трасс
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class AirwaysStyles : ISelectProperties
        {
            /// <summary>
            /// Both segment styles start at ZIndex 185, which Reset reads back.
            /// </summary>
            private AirwaySegmentStyle _airway = new AirwaySegmentStyle(185);

            private AirwaySegmentStyle _mvl = new AirwaySegmentStyle(185);

            [SDisplayName("Трасса")]
            public AirwaySegmentStyle Airway
            {
                get
                {
                    return _airway;
                }
                set
                {
                    _airway = value;
                }
            }


            [SDisplayName("МВЛ")]
            public AirwaySegmentStyle Mvl
            {
                get
                {
                    return _mvl;
                }
                set
                {
                    _mvl = value;
                }
            }

            public AirwaysStyles()
            {
                // Fills both segment styles with their defaults.
                Reset();
            }

            public void Reset()
            {
                Color selectedColor = Resources.Colors.SelectedMapObjectColor;

                // c is one gray level used for all three RGB channels, so the airway pen is
                // 70,70,70.
                int c = 70;
                PenInfo penAirway = new PenInfo(Color.FromArgb(c, c, c), 1.6f);

                PenInfo posPen = new PenInfo(Color.Orange, 2);
                // Captions use Courier New 9.75 regular. MinZoom depends on the global
                // RunSettings.Settings.IsGC flag: 1.5 when it is set, 2.0 otherwise. The flag is
                // read only here, so a later change takes effect at the next Reset.
                FontInfo textFont = new FontInfo(new Font(new FontFamily("Courier New"), 9.75F, FontStyle.Regular));
                CaptionStyle textPosStyle = new CaptionStyle(0, textFont, null, null, null);
                textPosStyle.MinZoom = BaseCommonLibrary.RunSettings.Settings.IsGC ? 1.5 : 2.0;
                // posPen and textPosStyle are cloned for each segment style, so Airway and Mvl
                // never share those objects. The caption is then lifted one above the segment, 186
                // by default.
                Airway = new AirwaySegmentStyle(_airway.ZIndex, penAirway, posPen.Clone(), textPosStyle.Clone());
                Airway.CaptionStyle.ZIndex = Airway.ZIndex + 1;

                // A new pen is built for Mvl instead of reusing Airway's, so the two styles do not
                // share it either.
                penAirway = new PenInfo(Color.FromArgb(c, c, c), 1.6f);
                Mvl = new AirwaySegmentStyle(_mvl.ZIndex, penAirway, posPen.Clone(), textPosStyle.Clone());
                Mvl.CaptionStyle.ZIndex = Mvl.ZIndex + 1;
            }

            #region ISelectProperties members
            public object Clone()
            {
                // Builds a defaulted instance, then replaces both segment styles with clones of
                // this instance's.
                AirwaysStyles airwaysStyles = new AirwaysStyles()
                {
                    Airway = this.Airway.Clone(),
                    Mvl = this.Mvl.Clone(),
                };
                return airwaysStyles;
            }

            public override string ToString()
            {
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                // Mvl is listed before Airway.
                return new List<string>(new string[] {
                    "Mvl",
                    "Airway"
                });
            }
            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                List<Font> list = new List<Font>();
                list.AddRange(_airway.GetRequiredFonts());
                list.AddRange(_mvl.GetRequiredFonts());
                return list;
            }
        }
        #endregion

        #region FlightStyles
        /// <summary>
        /// Стиль отображения ВС
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class FlightStyles : ISelectProperties
        {
            #region VehicleSpotsStyle
            /// <summary>
            /// Reset reads the starting ZIndex values back: 275 here, then 245, 250, 255 and 250
            /// for the route, literal route, flight conflict and zone conflict fields below.
            /// </summary>
            private FlightSpotsStyle _spots = new FlightSpotsStyle(275);

            [SDisplayName("Отметки ВС")]
            public FlightSpotsStyle Spots
            {
                get
                {
                    return _spots;
                }
                set
                {
                    _spots = value;
                }
            }
            #endregion

            #region FlightRoute
            private FlightRouteStyle _route = new FlightRouteStyle(245);

            [SDisplayName("Маршрут")]
            public FlightRouteStyle Route
            {
                get
                {
                    return _route;
                }
                set
                {
                    _route = value;
                }
            }

            private FlightRouteStyle _literRoute = new FlightRouteStyle(250);

            [SDisplayName("Литерный маршрут")]
            public FlightRouteStyle LiterRoute
            {
                get
                {
                    return _literRoute;
                }
                set
                {
                    _literRoute = value;
                }
            }
            #endregion

            #region FlightConflict
            private FlightConflictStyle _flightConflict = new FlightConflictStyle(255);

            [SDisplayName("Конфликт между ВС")]
            public FlightConflictStyle FlightConflict
            {
                get
                {
                    return _flightConflict;
                }
                set
                {
                    _flightConflict = value;
                }
            }
            #endregion

            #region ZoneFlightConflict
            private ZoneConflictStyle _zoneConflict = new ZoneConflictStyle(250);

            [SDisplayName("Конфликт с зоной")]
            public ZoneConflictStyle ZoneConflict
            {
                get
                {
                    return _zoneConflict;
                }
                set
                {
                    _zoneConflict = value;
                }
            }
            #endregion

            /// <summary>
            /// Route colors. Reset only empties this list and never seeds it.
            /// </summary>
            private List<Color> _flightRouteColors = new List<Color>();
            [System.ComponentModel.Browsable(false)]
            [SDisplayName("Цвета маршрута")]
            public List<Color> FlightRouteColors
            {
                get
                {
                    // A null stored through the setter is replaced by an empty list on the next
                    // read, so Reset and Clone can call Clear and AddRange without a null check.
                    if (object.ReferenceEquals(null, _flightRouteColors))
                    {
                        _flightRouteColors = new List<Color>();
                    }
                    return _flightRouteColors;
                }
                set
                {
                    _flightRouteColors = value;
                }
            }

            public FlightStyles()
            {
                // Fills every flight style with its defaults.
                Reset();
            }

            public void Reset()
            {
                // The spots note sits one below the spots' ZIndex and both line styles two below.
                // With the default 275, that gives 274 and 273.
                Spots = new FlightSpotsStyle(_spots.ZIndex, PenInfo.Empty, BrushInfo.Empty);
                Spots.NoteStyle = new NoteStyle(_spots.ZIndex - 1, PenInfo.Empty, null, new BrushInfo(Color.DarkBlue), new BrushInfo(Color.White), null, new BrushInfo(Color.DarkBlue), new BrushInfo(Color.White));

                // VectorLineStyle and MissingReportLineStyle share a ZIndex but use different
                // pens: solid blue versus orange with DashStyle.Dash.
                Spots.VectorLineStyle = new LineStyle(_spots.ZIndex - 2, new PenInfo(Color.Blue, 3, 1, 0xffff));
                Spots.MissingReportLineStyle = new LineStyle(_spots.ZIndex - 2, new PenInfo(Color.Orange, 3, 1, 0xC3C3, System.Drawing.Drawing2D.DashStyle.Dash));

                #region Flight routes style
                // Each route caption gets a white fill and a ZIndex one below its route: 244 for
                // Route and 249 for LiterRoute. The two routes differ only in their first pen
                // color, RGB 58,156,190 versus red.
                Route = new FlightRouteStyle(_route.ZIndex, new PenInfo(Color.FromArgb(58, 156, 190), 3), null, new PenInfo(Color.Orange, 3));
                Route.CaptionStyle.FillBrush = new BrushInfo(Color.White);
                Route.CaptionStyle.ZIndex = Route.ZIndex - 1;

                LiterRoute = new FlightRouteStyle(_literRoute.ZIndex, new PenInfo(Color.Red, 3), null,new PenInfo(Color.Orange, 3));
                LiterRoute.CaptionStyle.FillBrush = new BrushInfo(Color.White);
                LiterRoute.CaptionStyle.ZIndex = LiterRoute.ZIndex - 1;
                #endregion

                // FlightConflict uses a red pen with DashStyle.Dash at its field's ZIndex, 255 by
                // default.
                FlightConflict = new FlightConflictStyle(_flightConflict.ZIndex, new PenInfo(Color.Red, 2, 1, 0xC3C3, System.Drawing.Drawing2D.DashStyle.Dash));

                // ZoneConflict reads its ZIndex through the property instead of the field. Both
                // refer to the same object, so the value is 250 by default.
                ZoneConflict = new ZoneConflictStyle(ZoneConflict.ZIndex, new PenInfo(Color.Red, 1), null, null, new BrushInfo(Color.Red), null, null, new BrushInfo(Color.Red));
                FlightRouteColors.Clear();
            }

            #region ISelectProperties members
            public object Clone()
            {
                // The colors are copied into the clone's own list with Clear and AddRange, so
                // later edits to either list stay separate. Color is a struct, so each entry is
                // copied by value.
                FlightStyles flightStyle = new FlightStyles();
                flightStyle.Spots = this.Spots.Clone();
                flightStyle.Route = this.Route.Clone();
                flightStyle.LiterRoute = this.LiterRoute.Clone();
                flightStyle.FlightConflict = this.FlightConflict.Clone();
                flightStyle.ZoneConflict = this.ZoneConflict.Clone();
                flightStyle.FlightRouteColors.Clear();
                flightStyle.FlightRouteColors.AddRange(this.FlightRouteColors);

                return flightStyle;
            }

            public override string ToString()
            {
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                // Plain property-name strings in display order. FlightRouteColors is not listed.
                return new List<string>(new string[] {                    
                    "Spots",
                    "Route",
                    "LiterRoute",
                    "FlightConflict",
                    "ZoneConflict"
                });
            }
            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                // Collects fonts from the five flight styles. FlightRouteColors adds none.
                List<Font> list = new List<Font>();
                list.AddRange(_spots.GetRequiredFonts());
                list.AddRange(_route.GetRequiredFonts());
                list.AddRange(_literRoute.GetRequiredFonts());
                list.AddRange(_flightConflict.GetRequiredFonts());
                list.AddRange(_zoneConflict.GetRequiredFonts());
                return list;
            }
        }
        #endregion

        #region NotesStyles
        /// <summary>
        /// Стиль отображения формуляров
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class NotesStyles : ISelectProperties
        {
            /// <summary>
            /// Meteo and MeteoDangerous share ZIndex 260; Default uses 265.
            /// </summary>
            private NoteStyle _noteMeteo = new NoteStyle(260);

            private NoteStyle _noteMeteoDangerous = new NoteStyle(260);

            private NoteStyle _noteDefault = new NoteStyle(265);

            [SDisplayName("Метео-формуляр")]
            public NoteStyle Meteo
            {
                get
                {
                    return _noteMeteo;
                }
                set
                {
                    _noteMeteo = value;
                }
            }

            [SDisplayName("Формуляр опасного метео-явления")]
            public NoteStyle MeteoDangerous
            {
                get
                {
                    return _noteMeteoDangerous;
                }
                set
                {
                    _noteMeteoDangerous = value;
                }
            }

            [SDisplayName("Формуляр")]
            public NoteStyle Default
            {
                get
                {
                    return _noteDefault;
                }
                set
                {
                    _noteDefault = value;
                }
            }

            public NotesStyles()
            {
                // Fills every note style with its defaults.
                Reset();
            }

            public void Reset()
            {
                // Each note reads its current ZIndex, so a reset keeps its z-order. All three
                // share white and light-gray brushes; their pens differ: Brown, Blue and the
                // selected-object color.
                Default = new NoteStyle(Default.ZIndex, new PenInfo(Color.Brown, 1), null, null, new BrushInfo(Color.White), null, null, new BrushInfo(Color.LightGray));

                Meteo = new NoteStyle(Meteo.ZIndex, new PenInfo(Color.Blue, 1), null, null, new BrushInfo(Color.White), null, null, new BrushInfo(Color.LightGray));
                
                MeteoDangerous = new NoteStyle(MeteoDangerous.ZIndex, new PenInfo(Resources.Colors.SelectedMapObjectColor, 1), null, null, new BrushInfo(Color.White), null, null, new BrushInfo(Color.LightGray));

                List<NoteStyle> list = new List<NoteStyle>(new NoteStyle[] { 
                    Default, Meteo, MeteoDangerous
                });

                // Places each note's line style one below the note: 264 for Default and 259 for
                // both meteo notes.
                for (int i = 0; i < list.Count; ++i)
                {
                    list[i].LineStyle.ZIndex = list[i].ZIndex - 1;
                }
            }

            #region ISelectProperties members
            public object Clone()
            {
                // Builds a defaulted instance, then replaces the three note styles with clones of
                // this instance's.
                NotesStyles notesStyles = new NotesStyles()
                {
                    Meteo = this.Meteo.Clone(),
                    MeteoDangerous = this.MeteoDangerous.Clone(),
                    Default = this.Default.Clone()
                };
                return notesStyles;
            }

            public override string ToString()
            {
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                return new List<string>(new string[] {
                    "Default",
                    "Meteo",
                    "MeteoDangerous",
                });
            }
            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                // Concatenates the fonts of the three note styles without dropping duplicates.
                List<Font> list = new List<Font>();
                list.AddRange(_noteMeteo.GetRequiredFonts());
                list.AddRange(_noteMeteoDangerous.GetRequiredFonts());
                list.AddRange(_noteDefault.GetRequiredFonts());
                return list;
            }
        }
        #endregion

        #region AnotherStyles
        /// <summary>
        /// Дополнительные стили отображения
        /// </summary>
        [Serializable, TypeConverter(typeof(ExpandConverter))]
        public class AnotherStyles : ISelectProperties
        {
            /// <summary>
            /// GeographicBoundary starts at ZIndex 175, Vector at 270 and Pelengator at 280. Reset
            /// reads each value back.
            /// </summary>
            private LineStyle _geographicBoundary = new LineStyle(175);

            #region VectorStyle
            private VectorStyle _vector = new VectorStyle(270);

            [SDisplayName("Географическая сетка")]
            public LineStyle GeographicBoundary
            {
                get
                {
                    return _geographicBoundary;
                }
                set
                {
                    _geographicBoundary = value;
                }
            }
            [SDisplayName("Вектор")]
            public VectorStyle Vector
            {
                get
                {
                    return _vector;
                }
                set
                {
                    _vector = value;
                }
            }
            #endregion

            /// <summary>
            /// Highlight pen for this style. It reaches the static PenInfo.Highlight when this
            /// style becomes MapChart or when this property is set.
            /// </summary>
            private PenInfo _highlightBrush = new PenInfo(Color.Black, 5f);
            [SDisplayName("Выделенние элементов")]
            public PenInfo HighlightBrush
            {
                get
                {
                    return _highlightBrush;
                }
                set
                {
                    // The chained assignment also updates the static PenInfo.Highlight. Setting
                    // this on any style, current or not, changes the shared highlight pen at once.
                    PenInfo.Highlight = _highlightBrush = value;
                }
            }


            private PelengatorStyle _pelengator = new PelengatorStyle(280);

            [SDisplayName("Пеленгатор")]
            public PelengatorStyle Pelengator
            {
                get
                {
                    return _pelengator;
                }
                set
                {
                    _pelengator = value;
                }
            }

            /// <summary>
            /// Map background, white by default.
            /// </summary>
            private BrushInfo _background = new BrushInfo(Color.White);
            [SDisplayName("Фон карты")]
            public BrushInfo Background
            {
                get
                {
                    // A null stored through the setter comes back as a new white brush on the next
                    // read.
                    if (object.ReferenceEquals(null, _background))
                    {
                        _background = new BrushInfo(Color.White);
                    }
                    return _background;
                }
                set
                {
                    _background = value;
                }
            }

            public AnotherStyles()
            {
                // Fills every extra style with its defaults.
                Reset();
            }

            public void Reset()
            {
                // Geographic grid pen in RGB 140,140,140 with the custom dash array {5, 5}.
                PenInfo penDot = new PenInfo(Color.FromArgb(140, 140, 140), 1, 1, 0xC3C3, System.Drawing.Drawing2D.DashStyle.Custom, new float[] { 5, 5 });
                GeographicBoundary = new LineStyle(_geographicBoundary.ZIndex, penDot);

                PenInfo solidPen = new PenInfo(Color.Black, 2);
                Vector = new VectorStyle(_vector.ZIndex, solidPen);
                // The vector caption sits one above the vector, 271 by default.
                Vector.CaptionStyle.ZIndex = Vector.ZIndex + 1;

                PenInfo orangePen = new PenInfo(Color.FromArgb(255, Color.Orange), 2);
                Pelengator = new PelengatorStyle(_pelengator.ZIndex, orangePen);
                // Pelengator captions use Courier New 9.75 bold with DarkBlue text on a white
                // fill, one above the pelengator (281 by default).
                Pelengator.CaptionStyle.Font = new FontInfo(new Font(new FontFamily("Courier New"), 9.75F, FontStyle.Bold));
                Pelengator.CaptionStyle.FillBrush = new BrushInfo(Color.White);
                Pelengator.CaptionStyle.Foreground = new BrushInfo(Color.DarkBlue);
                Pelengator.CaptionStyle.ZIndex = Pelengator.ZIndex + 1;

                // Written to the field rather than the property, so the constructor and Reset
                // leave PenInfo.Highlight alone. It changes only through the property or when the
                // style becomes MapChart.
                _highlightBrush = new PenInfo(Color.Black, 5f);

                Background = new BrushInfo(Color.White);
            }

            #region ISelectProperties members
            public object Clone()
            {
                // The field is set directly here too, so cloning does not touch the static
                // highlight pen.
                AnotherStyles anotherStyles = new AnotherStyles()
                {
                    GeographicBoundary = this.GeographicBoundary.Clone(),
                    Vector = this.Vector.Clone(),
                    _highlightBrush = this.HighlightBrush.Clone(),
                    Background = this.Background.Clone()
                };
                return anotherStyles;
            }

            public override string ToString()
            {
                return "";
            }

            public bool ListDetermineOrder
            {
                get
                {
                    return true;
                }
            }

            public List<string> GetProperties()
            {
                // Plain property-name strings in display order, beginning with Background.
                return new List<string>(new string[] {
                    "Background",
                    "GeographicBoundary",
                    "HighlightBrush",
                    "Vector",
                    "Pelengator"
                });
            }
            #endregion

            /// <summary>
            /// Получение списка шрифтов, которые необходимо загрузить
            /// </summary>
            public virtual List<Font> GetRequiredFonts()
            {
                // Collects fonts from the grid, vector and pelengator styles. Background and
                // HighlightBrush add none.
                List<Font> list = new List<Font>();
                list.AddRange(_geographicBoundary.GetRequiredFonts());
                list.AddRange(_vector.GetRequiredFonts());
                list.AddRange(_pelengator.GetRequiredFonts());
                return list;
            }
        }
        #endregion
    }
}
