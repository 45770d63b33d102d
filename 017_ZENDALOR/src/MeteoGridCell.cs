using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Permissions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Описывает ячейку метеосетки.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
    public class MeteoGridCell : AirspaceElement
    {
		/// <summary>
		/// Список ячеек метеосетки
		/// </summary>
        public static readonly EventedList<MeteoGridCell> Cells = new EventedList<MeteoGridCell>();

		/// <summary>
		/// Положение верхнего левого угла ячейки метеосетки
		/// </summary>
        private Coordinate _leftUpCorner;

		/// <summary>
		/// Ширина ячейки метеосетки
		/// </summary>
        private double _width;

		/// <summary>
		/// Высота ячейки метеосетки
		/// </summary>
        private double _height;

		/// <summary>
		/// Атмосферное давление
		/// </summary>
		private string _pressure = "";

		/// <summary>
		/// Максимальное превышение рельефа в ячейке метеосетки
		/// </summary>
		private int _maximumExceeding = int.MinValue;

		/// <summary>
		/// Истина, если получена актуальная информация по метео-квадрату
		/// </summary>
		private bool _isActual;

		/// <summary>
		/// Причина последнего обновления данных
		/// </summary>
		private string _lastUpdateReason;

        /// <summary>
        /// Сохранить в файл "MeteoGridCells.xml в каталоге BaseProjectName"
        /// </summary>
        public static void SaveCells()
        {
            // SaveWithBackup receives the path overload as a delegate, so the write goes through
            // the backup logic rather than straight to the file.
            string fileName = Utils.ExtendPathToLocalData("MeteoGridCells.xml");
            Utils.SaveWithBackup(fileName, SaveCells);
        }

        /// <summary>
        /// Сохранить в файл
        /// </summary>
        /// <param name="fileName">Имя файла, в который сохраняется MeteoGridCells.Cells</param>
        /// <returns></returns>
        public static bool SaveCells(string fileName)
        {
            try
            {
                // Errors are logged and turned into false, so callers learn of a failed save only
                // from the return value.
                XmlSerializer ser = GetXmlSerializerForEventedListOfMeteoGridCell();
                StaticSerializer.SerializeToXml(ser, fileName, Cells);
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Загрузить MeteoGridCells.Cells из файла "MeteoGridCells.xml в каталоге BaseProjectName"
        /// </summary>
        public static void LoadCells()
        {
            // LoadFromBackupAsNeed takes the path overload as a delegate and may call it with a
            // backup file when the main one cannot be loaded.
            string fileName = Utils.ExtendPathToLocalData("MeteoGridCells.xml");
            Utils.LoadFromBackupAsNeed(fileName, LoadCells);
        }

        /// <summary>
        /// Загрузить из файла
        /// </summary>
        /// <param name="fileName">Имя файла, из которого загружается MeteoGridCells.Cells</param>
        /// <returns></returns>
        public static bool LoadCells(string fileName)
        {
            try
            {
                XmlSerializer ser = GetXmlSerializerForEventedListOfMeteoGridCell();
                // The file is read whole into a string first so the XmlReader works from memory
                // rather than holding the file open.
                using (var textReader = new StringReader(FileDataLoader.LoadXmlOrText(fileName)))
                {
                    var xmlReader = XmlReader.Create(textReader);
                    var list = StaticSerializer.DeserializeFromXml<EventedList<MeteoGridCell>>(ser, xmlReader, true);
                    // Loaded cells are appended to the static list without clearing it, so calling
                    // this twice duplicates every cell.
                    Cells.List.AddRange(list);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        private static XmlSerializer GetXmlSerializerForEventedListOfMeteoGridCell()
        {
            // Inherited members are excluded from XML so the file keeps only the cell's own data
            // and geographic position; a new public property on these base types would be
            // serialized unless added to the lists below.
            var aos = new XmlAttributeOverrides();

            //AirspaceElement
            foreach (var p in new List<string>()
            {
                "BeginDate",
                "CodeLat",
                "CoverForCode",
                "EndDate",
                "Id",
                "ListDetermineOrder",
                "LocalChange",
                "Name",
                "ShowOnChart"
            })
                aos.Add(typeof(AirspaceElement), p, new XmlAttributes { XmlIgnore = true });

            //BaseBeginEndUpdateClass
            foreach (var p in new List<string>()
            {
                "AllowProcessInnerChangedEvents",
                "AllowRaiseEvents",
                "ChangedProperties",
                "InUpdateMode",
                "IsChanged",
                "IsValidate",
                "RaisePropertyChangedEventsInEndUpdate",
                "Tag"
            })
                aos.Add(typeof(BaseBeginEndUpdateClass), p, new XmlAttributes { XmlIgnore = true });

            //Coordinate
            foreach (var p in new List<string>()
            {
                "DefaultFormat",
                "Elevation",
                "ListDetermineOrder",
                "MagneticDeclination",
                "NativeZone",
                "ProjectionType",
                "X",
                "Y",
                "ZeroPoint",
                "Zone"
            })
                aos.Add(typeof(Coordinate), p, new XmlAttributes { XmlIgnore = true });

            return new XmlSerializer(typeof(EventedList<MeteoGridCell>), aos);
        }

#region Serialization

		/// <summary>
		/// Добавление типа в список обработки
		/// </summary>
		protected override void RaiseChangedEvent()
		{
			// Marks the type as needing processing before the base raises the event, so handlers
			// already see the mark.
			BaseCommonLibrary.Utils.SetCheck("MeteoGridCell");
			base.RaiseChangedEvent();
		}

		/// <summary>
		/// Добавление типа в список обработки
		/// </summary>	
		protected override void RaisePropertyChangedEvent(string propertyName)
		{
			BaseCommonLibrary.Utils.SetCheck("MeteoGridCell");
			base.RaisePropertyChangedEvent(propertyName);
		}

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public MeteoGridCell()
        {
        }

        /// <summary>
        /// Исходный конструктор
        /// </summary>
        /// <param name="other">Линия метеосетки - ячейка</param>
        public MeteoGridCell(MeteoGridCell other) : this()
        {
        }

        /// <summary>
        /// Конструктор для сериализации
        /// </summary>
        /// <param name="info">Содержит данные, необходимые для сериализации или десериализации объекта</param>
        /// <param name="context">Описывает источник и положение потока, связанного с сериализованным потоком, правами доступа и состоянием процесса сериализации</param>
        protected MeteoGridCell(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys "i" to "o" must match those written in GetObjectData; renaming either side
            // makes deserialization throw for the missing key.
            _leftUpCorner = (Coordinate)info.GetValue("i", typeof(Coordinate));
            _width = info.GetDouble("j");
            _height = info.GetDouble("k");
            _pressure = info.GetString("l");
            _maximumExceeding = info.GetInt32("m");
            _isActual = info.GetBoolean("n");
            _lastUpdateReason = info.GetString("o");
        }

		/// <summary>
		/// Сохранение типа в очередь обработки
		/// </summary>
		/// <param name="info">Содержит данные, необходимые для сериализации или десериализации объекта</param>
		/// <param name="context">Описывает источник и положение потока, связанного с сериализованным потоком, правами доступа и состоянием процесса сериализации</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
            info.AddValue("i", _leftUpCorner);
            info.AddValue("j", _width);
            info.AddValue("k", _height);
            info.AddValue("l", _pressure);
            info.AddValue("m", _maximumExceeding);
            info.AddValue("n", _isActual);
            info.AddValue("o", _lastUpdateReason);
			// "p" is written here but the serialization constructor never reads it back, so a
			// round trip through this formatter restores every field except this one.
			info.AddValue("p", _lastUpdate);
		}

		/// <summary>
		/// Присоединяет объекту событие <see cref="E:System.Runtime.Serialization.IDeserializationCallback.OnDeserialization"/>
		/// </summary>
		/// <param name="context">Описывает источник и назначение данного сериализованного потока, указанных вызывающей стороной</param>
		[OnDeserialized]
		protected void OnDeserializedMethod(StreamingContext context)
		{
		}

#endregion

#region Properties

		/// <summary>
		/// Положение верхнего левого угла ячейки метеосетки
		/// </summary>
		[Browsable(false)]
		[SDisplayName("Положение")]
		[Description("Положение верхнего левого угла ячейки метеосетки")]
        public Coordinate LeftUpCorner
		{
			get
			{
                // The reference is stored and returned as is; editing the returned coordinate
                // changes the cell without raising a change event.
                return _leftUpCorner;
			}
			set
			{
                _leftUpCorner = value;
				RaisePropertyChangedEvent("LeftUpCorner");
			}
		}

		/// <summary>
		/// Ширина ячейки метеосетки
		/// </summary>
		[Browsable(false)]
        [SDisplayName("Ширина")]
        [Description("Ширина ячейки метеосетки")]
		public double Width
		{
			get
			{
				return _width;
			}

			set
			{
                if (!_width.Equals(value))
                {
                    _width = value;
                    RaisePropertyChangedEvent("Width");
                }
            }
		}

		/// <summary>
		/// Высота ячейки метеосетки
		/// </summary>
		[Browsable(false)]
        [SDisplayName("Высота")]
		[Description("Высота ячейки метеосетки")]
		public double Height
		{
			get
			{
				return _height;
			}

			set
			{
                if (!_height.Equals(value))
                {
                    _height = value;
                    RaisePropertyChangedEvent("Height");
                }
            }
		}

        /// <summary>
        /// Атмосферное давление
        /// </summary>
        [Category("Информация")]
        [Description("Атмосферное давление в метео-квадрате")]
        [SDisplayName("Давление")]
        public string Pressure
        {
            get { return _pressure; }
            set
            {
                if (_pressure != value)
                {
                    _pressure = value;
                    RaisePropertyChangedEvent("Pressure");
                }
            }
        }

		/// <summary>
		/// Максимальное превышение рельефа в ячейке метеосетки
		/// </summary>
		[Category("Информация")]
        [Description("Максимальное превышение рельефа в метео-квадрате")]
		[SDisplayName("Максимальное превышение")]
		public int MaximumExceeding
		{
            get { return _maximumExceeding; }
            set
            {
                if (_maximumExceeding != value)
                {
                    _maximumExceeding = value;
                    RaisePropertyChangedEvent("MaximumExceeding");
                }
            }
		}
		
		/// <summary>
		/// Причина последнего обновления данных
		/// </summary>
		[Category("Изменения")]
		[ReadOnly(true)]
		[Description("Данные о последнем обновлении")]
		[SDisplayName("Данные о последнем обновлении")]
		public string LastUpdateReason
		{
            get { return _lastUpdateReason; }
            set
            {
                if (_lastUpdateReason != value)
                {
                    _lastUpdateReason = value;
                    RaisePropertyChangedEvent("LastUpdateReason");
                }
            }
		}

		/// <summary>
		/// Истина, если получена актуальная информация по метео-квадрату
		/// </summary>
		public bool IsActual
		{
            get { return _isActual; }
            set
            {
                if (_isActual != value)
                {
                    _isActual = value;
                    RaisePropertyChangedEvent("IsActual");
                }
            }
		}

#endregion

		/// <summary>
		/// Определить координаты вершин внешней ломаной линии ячейки метеосетки
		/// </summary>
		public List<Coordinate> GetCoordinates()
		{
            List<Coordinate> lst = new List<Coordinate>();
            // Latitude and longitude are used directly as degrees: height extends south and width
            // east from the top-left corner.
            var x = _leftUpCorner.Latitude;
            var y = _leftUpCorner.Longitude;
            lst.Add(Coordinate.FromGeographical(x, y));
            lst.Add(Coordinate.FromGeographical(x - _height, y));
            lst.Add(Coordinate.FromGeographical(x - _height, y + _width));
            lst.Add(Coordinate.FromGeographical(x, y + _width));
            // The first vertex is repeated to close the outline; with corner (50, 30), height 1,
            // width 2 the ring is (50,30),(49,30),(49,32),(50,32),(50,30).
            lst.Add(Coordinate.FromGeographical(x, y));
            return lst;
		}

		/// <summary>
		/// Определяет код для линии ячейки метеосетки
		/// </summary>
		public override string ToString()
		{
            return string.IsNullOrEmpty(_code) ? base.ToString() : _code;
		}

		/// <summary>
		/// Определяет полную состояющую из кода, давления и превышения информацию о ячейке
		/// </summary>
		public string GetStateString()
		{
            string ret = "";
            if (!string.IsNullOrEmpty(_code)) ret = _code;

            if (!string.IsNullOrEmpty(_pressure)) ret += (string.IsNullOrEmpty(ret) ? "" : "\r\n") + "P:" + _pressure;
            // int.MinValue means no terrain height is known, so the H line is omitted; on its own
            // the result can be just "H:..." with no leading line break.
            if (_maximumExceeding != int.MinValue) ret += (string.IsNullOrEmpty(ret) ? "" : "\r\n") + "H:" + _maximumExceeding;
            return ret;
        }

		/// <summary>
		/// Определяет положение центра ячейки
		/// </summary>
        public Coordinate GetCenter()
        {
            // With corner (50, 30), height 1 and width 2 the centre is (49.5, 31).
            return Coordinate.FromGeographical(_leftUpCorner.Latitude - _height / 2, _leftUpCorner.Longitude + _width / 2);
        }

        /// <summary>
        /// Возвращает список свойств для сравнения двух <see cref="AirspaceElement"/>
        /// </summary>
        /// <returns>Возвращает список свойств для сравнения двух <see cref="AirspaceElement"/></returns>
        public override List<string> GetProperties()
        {
            // On Linux the cover code is compared instead of the code itself.
            return new List<string>() {RunSettings.Linux ? "CoverForCode" : "Code", "MaximumExceeding", "Pressure", "LastUpdate", "LastUpdateReason"};
        }
    }
}
