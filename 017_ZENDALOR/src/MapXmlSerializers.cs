using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Общая часть чтения / записи списков элементов карты в XML (XmlSerializer списка элементов).
    /// Перед записью элементы готовит Map.SerializeToXmlFiles (PrepareToXmlSerialization), после
    /// чтения каждый элемент восстанавливается через RestoreAfterXmlDeserialization(карта).
    /// Первый аргумент методов *XmlString - какие элементы писать / читать: "all" - все, иначе
    /// имя класса элемента (например "Airport").
    /// </summary>
    public abstract class MapElementsXmlReader<T> where T : class, UniqueObject
    {
        public const string All = "all";

        protected static bool Fits(string kind, T element)
        {
            return string.IsNullOrEmpty(kind) || kind == All || element.GetType().Name == kind;
        }

        /// <summary>
        /// XML текст со списком элементов.
        /// </summary>
        public string WriteToXmlString(string kind, IEnumerable<T> elements)
        {
            List<T> list = ReferenceEquals(null, elements) ? new List<T>() : elements.Where(e => !ReferenceEquals(null, e) && Fits(kind, e)).ToList();
            XmlSerializer serializer = StaticSerializer.GetXmlSerializer(typeof(List<T>));
            using (Utf8StringWriter text = new Utf8StringWriter())
            {
                serializer.Serialize(text, list);
                return text.ToString();
            }
        }

        /// <summary>
        /// Элементы, прочитанные из XML текста и восстановленные по карте map; при map == null -
        /// по карте из RestoreParameter.
        /// </summary>
        public List<T> ReadList(string kind, string text, object map)
        {
            if (ReferenceEquals(null, text))
                throw new ArgumentNullException("text");
            XmlSerializer serializer = StaticSerializer.GetXmlSerializer(typeof(List<T>));
            List<T> list;
            using (StringReader reader = new StringReader(text))
                list = (List<T>)serializer.Deserialize(reader);
            list.RemoveAll(e => ReferenceEquals(null, e) || !Fits(kind, e));
            object parameter = map ?? RestoreParameter(list);
            foreach (T element in list)
                element.RestoreAfterXmlDeserialization(parameter);
            return list;
        }

        /// <summary>
        /// Заменяет содержимое target элементами из XML текста.
        /// </summary>
        public void ReadFromXmlString(string kind, string text, IList<T> target)
        {
            Fill(target, ReadList(kind, text, null));
        }

        /// <summary>
        /// Параметр RestoreAfterXmlDeserialization для элементов, читаемых без карты.
        /// </summary>
        protected virtual object RestoreParameter(List<T> list)
        {
            return null;
        }

        /// <summary>
        /// Заменяет содержимое списка (EventedList - одной пакетной операцией).
        /// </summary>
        protected static void Fill(IList<T> target, List<T> items)
        {
            EventedList<T> evented = target as EventedList<T>;
            if (!ReferenceEquals(null, evented))
            {
                evented.BeginUpdate();
                evented.Clear();
                evented.AddRange(items);
                evented.EndUpdate(true);
                return;
            }
            target.Clear();
            foreach (T item in items)
                target.Add(item);
        }
    }

    /// <summary>
    /// Точки карты (MapPoint и наследники) в XML.
    /// </summary>
    public class MapPointsXmlReader : MapElementsXmlReader<MapPoint>
    {
    }

    /// <summary>
    /// Файл точек карты Points.xml в папке карты.
    /// </summary>
    public static class MapXmlPointsSerializer
    {
        public const string FileName = "Points.xml";

        public static void Serialize(string pathToFolder, List<MapPoint> points)
        {
            FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, FileName), new MapPointsXmlReader().WriteToXmlString(MapPointsXmlReader.All, points));
        }

        /// <summary>
        /// Заменяет содержимое points точками из XML текста файла Points.xml.
        /// </summary>
        public static void Deserialize(string text, IList<MapPoint> points)
        {
            new MapPointsXmlReader().ReadFromXmlString(MapPointsXmlReader.All, text, points);
        }
    }

    /// <summary>
    /// Объемы в XML. Дочерние объемы, записанные только по ObjectId, находятся среди объемов того же
    /// файла.
    /// </summary>
    public class VolumesXmlReader : MapElementsXmlReader<AirspaceVolume>
    {
        /// <summary>
        /// Карта, в Volumes которой дочерние объемы ищутся по ObjectId.
        /// </summary>
        protected override object RestoreParameter(List<AirspaceVolume> list)
        {
            Map owner = new Map();
            owner.Volumes.List.AddRange(list);
            return owner;
        }
    }

    /// <summary>
    /// Все аэродромы карты (Map.Ports) в XML (Ports.xml).
    /// </summary>
    public class PortsXmlReader : MapElementsXmlReader<AirspaceElement>
    {
    }

    /// <summary>
    /// Общая часть для трасс и маршрутов: чтение с восстановлением ссылок по карте.
    /// </summary>
    public abstract class MapLinkedXmlReader<T> : MapElementsXmlReader<T> where T : class, UniqueObject
    {
        public string Write(List<T> elements)
        {
            return WriteToXmlString(All, elements);
        }

        /// <summary>
        /// Заменяет содержимое target элементами из XML текста; точки сегментов и маршрутов,
        /// записанные по ObjectId, берутся из map.
        /// </summary>
        public void Read(Map map, string text, IList<T> target)
        {
            Fill(target, ReadList(All, text, map));
        }
    }

    /// <summary>
    /// Трассы в XML (Airways.xml).
    /// </summary>
    public class AirwaysXmlReader : MapLinkedXmlReader<Airway>
    {
    }

    /// <summary>
    /// Схемы SID/STAR в XML (SidStar.xml).
    /// </summary>
    public class SidStarXmlReader : MapLinkedXmlReader<Airway>
    {
    }

    /// <summary>
    /// Маршруты в XML (Routes.xml).
    /// </summary>
    public class RoutesXmlReader : MapLinkedXmlReader<FlightRoute>
    {
    }

    /// <summary>
    /// Подписи ГИС карты в XML (GisCaptionPlaces.xml).
    /// </summary>
    public class GisCaptionPlaceXmlSerializer
    {
        public string Serialize(List<GisCaptionPlace> places)
        {
            XmlSerializer serializer = StaticSerializer.GetXmlSerializer(typeof(List<GisCaptionPlace>));
            using (Utf8StringWriter text = new Utf8StringWriter())
            {
                serializer.Serialize(text, places ?? new List<GisCaptionPlace>());
                return text.ToString();
            }
        }

        /// <summary>
        /// Заменяет содержимое places подписями из XML текста.
        /// </summary>
        public void Deserialize(string text, List<GisCaptionPlace> places)
        {
            if (ReferenceEquals(null, text))
                throw new ArgumentNullException("text");
            XmlSerializer serializer = StaticSerializer.GetXmlSerializer(typeof(List<GisCaptionPlace>));
            List<GisCaptionPlace> list;
            using (StringReader reader = new StringReader(text))
                list = (List<GisCaptionPlace>)serializer.Deserialize(reader);
            foreach (GisCaptionPlace place in list)
                place.RestoreAfterXmlDeserialization();
            places.Clear();
            places.AddRange(list);
        }
    }

    /// <summary>
    /// Текст XML, объявленный как UTF-8 (так он и пишется в файл FileDataLoader.SaveTextToFile).
    /// </summary>
    internal class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }

    /// <summary>
    /// Текстовые файлы карты.
    /// </summary>
    public class MapTxtSerializer
    {
        /// <summary>
        /// Добавляет в карту точки из текстового файла (формат CSV точек, cp1251, см.
        /// Map.FillPointsFromCsv). Нет файла - ничего не делает.
        /// </summary>
        public void ReadMapTrf(string fileName, Map map)
        {
            if (!File.Exists(fileName))
                return;
            string content = FileDataLoader.LoadXmlOrText(fileName, Encoding.GetEncoding("windows-1251"));
            if (string.IsNullOrEmpty(content))
                return;
            Map.FillPointsFromCsv(map, content);
        }
    }
}
