/*
 * Describes a map object: a classifier name, a scale range, a type, hand-set semantics and label
 * subobjects, on top of the coordinate data of BaseGisMapObject. It writes itself in a compact
 * keyed form. GetCaption derives a display text once, either from the semantics ranked by
 * GoodSemantics or from the texts, and ToString relies on it. Static helpers turn the flat
 * coordinate list into PointD lists and back. Other static helpers convert coordinates in place
 * between geographic values and projected x, y through an IProjection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;
using System.Linq;

namespace ZENDALOR
{
    /// <summary>
    /// Объект карты
    /// </summary>
    [Serializable]
    public class GisMapObject : BaseGisMapObject
    {
        /// <summary>
        /// Список семантик, задаваемых вручную
        /// Возможность не заполнять его (null или count = 0) позволяет уменьшить размер файлов карт
        /// </summary>
        private List<Semantic> _semantics = new List<Semantic>();

        /// <summary>
        /// Масштабный диапазон объекта. Верхняя граница.
        /// </summary>
        private double _topScale;

        /// <summary>
        /// Масштабный диапазон объекта. Нижняя граница.
        /// </summary>
        private double _bottomScale;

        /// <summary>
        /// Тип объекта карты
        /// </summary>
        private GisMapObjectType _type;

        /// <summary>
        /// Список объектов надписей
        /// </summary>
        private List<BaseGisMapObject> _subObjects = new List<BaseGisMapObject>();

        /// <summary>
        /// Конструктор по умолчанию
        /// Необходим для поддержки сериализации
        /// </summary>
        public GisMapObject()
        {
        }

        /// <summary>
        /// Semantics are shared by reference with the source; subobjects are copied one by one so
        /// their coordinates can be changed on their own.
        /// </summary>
        public GisMapObject(GisMapObject other)
            :base(other)
        {
            _name = other._name;
            _topScale = other._topScale;
            _bottomScale = other._bottomScale;
            _type = other._type;
            // A null semantics list in the source leaves this copy with an empty list rather than
            // null.
            if (other._semantics != null)
                _semantics.AddRange(other._semantics);
            for (int i = 0; i < other._subObjects.Count; i++)
                _subObjects.Add(new BaseGisMapObject(other._subObjects[i]));
        }

        /// <summary>
        /// Key "c" holds either an int classifier id or the name string for a name the classifier
        /// lacked when saving. Reading it as int first and falling back to string handles both
        /// cases. A stored id is turned into a name later, by GisMap's deserialization callback.
        /// </summary>
        protected GisMapObject(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            try
            { _id = (int)info.GetValue("c", typeof(int)); }
            catch { _name = (string)info.GetValue("c", typeof(string)); }
            _topScale = (double)info.GetValue("d", typeof(double));
            _bottomScale = (double)info.GetValue("e", typeof(double));
            // Semantics come back null if they were saved as null, and GetCaption allows for that.
            _semantics = (List<Semantic>)info.GetValue("f", typeof(List<Semantic>));
            _subObjects = (List<BaseGisMapObject>)info.GetValue("g", typeof(List<BaseGisMapObject>));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // A result of -1 means the current classifier lacks this name, so the name itself is
            // written and still survives a reload.
            int id = GisClassifier.Current.GetIdByName(_name);
            if (id != -1)
                info.AddValue("c", id);
            else
                info.AddValue("c", _name);
            info.AddValue("d", _topScale);
            info.AddValue("e", _bottomScale);
            info.AddValue("f", _semantics);
            info.AddValue("g", _subObjects);
        }

        /// <summary>
        /// Масштабный диапазон объекта. Верхняя граница.
        /// </summary>
        public double TopScale
        {
            get { return _topScale; }
            set { _topScale = value; }
        }

        /// <summary>
        /// Масштабный диапазон объекта. Нижняя граница.
        /// </summary>
        public double BottomScale
        {
            get { return _bottomScale; }
            set { _bottomScale = value; }
        }

        /// <summary>
        /// Тип объекта карты
        /// </summary>
        public GisMapObjectType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Список семантик, задаваемых вручную
        /// Возможность не заполнять его (null или count = 0) позволяет уменьшить размер файлов карт
        /// </summary>
        public List<Semantic> Semantics
        {
            get { return _semantics; }
            set { _semantics = value; }
        }

        /// <summary>
        /// Список объектов надписей
        /// </summary>
        public List<BaseGisMapObject> SubObjects
        {
            get { return _subObjects; }
            set { _subObjects = value; }
        }

        /// <summary>
        /// Caption cache. _calcCaption starts true, so the first GetCaption call computes the text,
        /// and every later call returns the stored value until SetCaption replaces it. Changing
        /// Semantics or Text afterwards does not refresh it.
        /// </summary>
        private string _caption;
        private bool _calcCaption = true;

        public string GetCaption()
        {
            // Isolines and rocks never get a caption. For other types, the value of the semantic
            // whose name comes earliest in GoodSemantics wins, and empty values are skipped.
            // Without such a semantic, Text is used, followed by each non-empty subobject Text,
            // joined with no separator. A result that ends up empty leaves the caption null.
            if (_calcCaption)
            {
                _calcCaption = false;
                _caption = null;

                if ((Type != GisMapObjectType.Isoline) && (Type != GisMapObjectType.Rock))
                {
                    string newCaption = "";

                    if (!ReferenceEquals(null, Semantics))
                    {
                        var goodSemanticsList = Semantics.FindAll(s => (GoodSemantics.Contains(s.SemanticName) && !string.IsNullOrEmpty(s.FullSemanticValue)));

                        if (goodSemanticsList.Count > 0)
                        {
                            // Example: semantics named ГЛУБИНА (index 7) and НАЗВАНИЕ НАСЕЛЕННОГО
                            // ПУНКТА (index 2) both match, and sorting by list index puts the
                            // settlement name first.
                            if (goodSemanticsList.Count > 1)
                                goodSemanticsList.Sort((s1,s2)=>GoodSemantics.IndexOf(s1.SemanticName).CompareTo(GoodSemantics.IndexOf(s2.SemanticName)));
                            newCaption = goodSemanticsList[0].FullSemanticValue;
                        }
                    }

                    if (string.IsNullOrEmpty(newCaption))
                        if (!string.IsNullOrEmpty(Text))
                        {
                            newCaption = Text;
                            for (int i = 0; i < _subObjects.Count; i++)
                                if (!string.IsNullOrEmpty(_subObjects[i].Text))
                                    newCaption += _subObjects[i].Text;
                        }

                    if (!string.IsNullOrEmpty(newCaption))
                    {
                        // Removes every ".00 М" and then trims, so "125.00 М" becomes "125".
                        newCaption = newCaption.Replace(".00 М", "");
                        newCaption = newCaption.Trim();
                    }
                    // An emptied caption here leaves _caption null in the check below.
                    if (newCaption.StartsWith("L00")) // Костыль - для реки Лавы
                        newCaption = "";

                    if (!string.IsNullOrEmpty(newCaption))
                        _caption = newCaption;
                }
            }

            return _caption;
        }

        /// <summary>
        /// Fixes the caption to the given value, null included, and turns off the computation for
        /// good.
        /// </summary>
        public void SetCaption(string value)
        {
            _calcCaption = false;
            _caption = value;
        }

        /// <summary>
        /// Falls back from the caption to the object name and then to the base text. Calling it
        /// triggers the one-time caption computation.
        /// </summary>
        public override string ToString()
        {
            string caption = GetCaption();
            return !string.IsNullOrEmpty(caption) ? caption 
                                                  : !string.IsNullOrEmpty(_name) ? _name 
                                                                                 : base.ToString();
        }

        /// <summary>
        /// Определить центральную точку объекта
        /// </summary>
        /// <returns>Точку в географических координатах</returns>
        public Coordinate GetCenterPoint()
        {
            // A single point is its own centre and skips the general calculation. The point is
            // passed as (List[0], List[1]), in the order of the general case, whose lat and lon
            // receive the centres of the first and second values of each pair.
            if (List.Count == 2)
                return new Coordinate(List[0], List[1]);

            double lat, lon;
            Utils.GetCenterPoint(GetListOfPointDFromGisMapObject(this).ToArray(), out lat, out lon);
            return new Coordinate(lat, lon);
        }

        /// <summary>
        /// Each stored pair becomes one PointD, with X as the first value and Y as the second. An
        /// odd trailing value is dropped and Parts are not included, so five values give two
        /// points.
        /// </summary>
        public static List<PointD> GetListOfPointDFromGisMapObject(BaseGisMapObject obj)
        {
            List<PointD> result = new List<PointD>(obj.List.Count/2);
            for (int i = 0; i < obj.List.Count / 2;i++ )
                result.Add(new PointD(obj.List[i * 2], obj.List[i * 2 + 1]));
            return result;
        }

        /// <summary>
        /// Copies baseObj with its name, scales, type, semantics and subobjects, then replaces only
        /// the coordinate list, leaving the source unchanged. An argument typed as GisMapObject
        /// picks this overload.
        /// </summary>
        public static GisMapObject GetGisMapObjectFromListOfPointD(List<PointD> points, GisMapObject baseObj)
        {
            GisMapObject newObject = new GisMapObject(baseObj);
            CompleteGisMapObjectListFromListOfPointD(newObject, points);
            return newObject;
        }
        public static BaseGisMapObject GetGisMapObjectFromListOfPointD(List<PointD> points, BaseGisMapObject baseObj)
        {
            BaseGisMapObject newObject = new BaseGisMapObject(baseObj);
            CompleteGisMapObjectListFromListOfPointD(newObject, points);
            return newObject;
        }
        /// <summary>
        /// Clears List and refills it with the X and Y of each point cast to float, reserving
        /// exactly two slots per point. Parts are left as they were.
        /// </summary>
        public static void CompleteGisMapObjectListFromListOfPointD(BaseGisMapObject newObject, List<PointD> points)
        {
            newObject.List.Clear();
            newObject.List.Capacity = points.Count * 2;
            for (int i = 0; i < points.Count; i++)
            {
                newObject.List.Add((float)points[i].X);
                newObject.List.Add((float)points[i].Y);
            }
        }

        /// <summary>
        /// Изменение лат лон координат на ху в объекте карты
        /// </summary>
        /// <param name="prj">Проекция</param>
        /// <param name="obj">Объект карты, в котором координаты необходимо изменить</param>
        public static void ChangeLatLonInGisMapObjectToXY(IProjection prj, BaseGisMapObject obj)
        {
            // Converts in place, pair by pair. The second stored value is passed first to
            // FromGeographical, and the resulting x and y overwrite the first and second slots.
            // The inverse method writes latitude into the second slot, so stored geographic pairs
            // read longitude then latitude. Parts get the same treatment, but subobjects do not
            // and need their own calls.
            int i = 0;
            double x, y;
            for (; i < obj.List.Count / 2; i++)
            {
                prj.FromGeographical(obj.List[i * 2 + 1], obj.List[i * 2], out x, out y);
                obj.List[i * 2] = (float)x;
                obj.List[i * 2 + 1] = (float)y;
            }
            // Parts is null by default, and then List holds all the coordinates.
            if (!ReferenceEquals(null, obj.Parts))
            {
                for (int j = 0; j < obj.Parts.Count; j++)
                {
                    i = 0;
                    for (; i < obj.Parts[j].Count / 2; i++)
                    {
                        prj.FromGeographical(obj.Parts[j][i * 2 + 1], obj.Parts[j][i * 2], out x, out y);
                        obj.Parts[j][i * 2] = (float)x;
                        obj.Parts[j][i * 2 + 1] = (float)y;
                    }
                }
            }
        }
        /// <summary>
        /// Изменение ху координат на лат лон в объекте карты
        /// </summary>
        /// <param name="prj">Проекция</param>
        /// <param name="obj">Объект карты, в котором координаты необходимо изменить</param>
        public static void ChangeXYInGisMapObjectToLatLon(IProjection prj, BaseGisMapObject obj)
        {
            // Reverses the conversion above. Each x, y pair becomes lat, lon, with longitude
            // written to the first slot and latitude to the second, so a round trip restores the
            // layout within float precision.
            int i = 0;
            double lat, lon;
            for (; i < obj.List.Count / 2; i++)
            {
                prj.ToGeographical(obj.List[i * 2], obj.List[i * 2 + 1], out lat, out lon);
                obj.List[i * 2 + 1] = (float)lat;
                obj.List[i * 2] = (float)lon;
            }
            if (!ReferenceEquals(null, obj.Parts))
            {
                for (int j = 0; j < obj.Parts.Count; j++)
                {
                    i = 0;
                    for (; i < obj.Parts[j].Count / 2; i++)
                    {
                        prj.ToGeographical(obj.Parts[j][i * 2], obj.Parts[j][i * 2 + 1], out lat, out lon);
                        obj.Parts[j][i * 2 + 1] = (float)lat;
                        obj.Parts[j][i * 2] = (float)lon;
                    }
                }
            }
        }

        #region Семантики областей

        /// <summary>
        /// Обуловленность областей
        /// </summary>
        public static List<string> GoodSemantics = new List<string>(new[]
                                                                        {
                                                                            "СОБСТВ.НАЗВАНИЕ,ТЕКСТ ПОДПИСИ", // 870
                                                                            "СОБСТВЕН.НАЗВАН.,ТЕКСТ ПОДПИС", // 199
                                                                            "НАЗВАНИЕ НАСЕЛЕННОГО ПУНКТА", // 199
                                                                            "КОРОТКОЕ ИМЯ  ОБ ЕКТА", 
                                                                            "СОКР. НАЗВАНИЕ НАСЕЛ. ПУНКТА", 
                                                                            "АБСОЛЮТНАЯ ВЫСОТА", // 76
                                                                            "ОТНОСИТЕЛЬНАЯ ВЫСОТА", // 90
                                                                            "ГЛУБИНА", // 76
                                                                            "НАЗВАНИЕ ДОРОГИ", // 130
                                                                            "НОМЕР ДОРОГИ", // 136
                                                                            "ОПИСАНИЕ ДОРОГИ", // 345
                                                                        });
        #endregion
    }
}
