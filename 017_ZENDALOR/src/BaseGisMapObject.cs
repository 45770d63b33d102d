using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Базовый объект карты
    /// </summary>
    [Serializable]
    public class BaseGisMapObject : AirspaceElement
    {
        /// <summary>
        /// Список частей объекта
        /// Используется для найденных объектов
        /// </summary>
        private List<List<float>> _parts;

        /// <summary>
        /// Тип объекта по его геометрии
        /// </summary>
        private BaseShapeType _shapeType;

        /// <summary>
        /// Временные данные
        /// </summary>
        private string _text;

        /// <summary>
        /// Map objects never get an id here and always get 0; OriginalSetObjectId reaches the base
        /// numbering when an id is really needed.
        /// </summary>
        public override long SetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
        {
            return 0; // Для карт нумерация объектов не нужна.
        }

        public long OriginalSetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
        {
            return base.SetObjectId(value, returnIfAlreadyHasValue);
        }

        /// <summary>
        /// Данные объекта
        /// В виде последовательности пар координат [x0, y0, x1, y1, x2, y2,...]
        /// </summary>
        private readonly List<float> _list = new List<float>();

        /// <summary>
        /// Конструктор по умолчанию
        /// Необходим для поддержки сериализации
        /// </summary>
        public BaseGisMapObject()
        { }

        public BaseGisMapObject(BaseGisMapObject other)
            :base(other)
        {
            _list.AddRange(other._list);
            if (!ReferenceEquals(null, other._parts))
            {
                _parts = new List<List<float>>();
                foreach (List<float> part in other._parts)
                    _parts.Add(new List<float>(part));
            }
            _shapeType = other._shapeType;
            _text = other._text;
        }

        /// <summary>
        /// The coordinate list read from key b can still hold NaN separators between parts;
        /// RestoteAfterDeserialization must be called to split them back out. Key t may be absent
        /// from older files, so a missing value is ignored and Text stays null.
        /// </summary>
        protected BaseGisMapObject(SerializationInfo info, StreamingContext context)
        {
            _list.AddRange((List<float>)info.GetValue("b", typeof(List<float>)));
            try { _text = info.GetString("t"); } catch {}
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Parts are appended after the main list, with NaN between them, for example
            // [x0,y0,NaN,x1,y1] for a one-point list plus one part. No NaN comes before a part
            // when the main list is empty, so after reading back the first part becomes the main
            // list.
            List<float> list = new List<float>(_list);
            if (!ReferenceEquals(null, _parts))
            {
                // Запихиваем все части в List в общую кучу с float.Nan в качестве разделителя
                for (int i = 0; i < _parts.Count; i++)
                {
                    if (list.Count > 0)
                        list.Add(float.NaN);
                    list.AddRange(_parts[i]);
                }
            }

            info.AddValue("b", list);
            info.AddValue("t", _text);
        }

        /// <summary>
        /// Must run after deserialization and before any use of List or Parts. It splits the stored
        /// list at each NaN: the first chunk becomes List and the rest become Parts. With no NaN,
        /// Parts is left as it was.
        /// </summary>
        public void RestoteAfterDeserialization()
        {
            if (_list.Contains(float.NaN))
            {
                // Восстанавливаем части
                _parts = new List<List<float>>();
                List<float> currentPart = new List<float>();
                _parts.Add(currentPart);
                for (int i = 0; i < _list.Count; i++)
                {
                    if (float.IsNaN(_list[i]))
                        _parts.Add(currentPart = new List<float>());
                    else
                        currentPart.Add(_list[i]);
                }

                _list.Clear();
                _list.AddRange(_parts[0]);
                _parts.RemoveAt(0);
            }
        }

        /// <summary>
        /// Данные объекта
        /// В виде последовательности пар координат [x0, y0, x1, y1, x2, y2,...]
        /// </summary>
        public List<float> List
        {
            get { return _list; }
        }

        /// <summary>
        /// Временные данные
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Список частей объекта
        /// Используется для найденных объектов
        /// </summary>
        [XmlIgnore]
        public List<List<float>> Parts
        {
            get { return _parts; }
            set { _parts = value; }
        }

        /// <summary>
        /// Тип объекта по его геометрии
        /// </summary>
        [XmlIgnore]
        public BaseShapeType ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }

        /// <summary>
        /// Works on coordinate counts: fewer than 2 pairs gives a point, 2 or 3 pairs a polyline.
        /// From 4 pairs up, the shape is a polygon only if the first pair equals the last. For
        /// example, 5 pairs ending where they start make a polygon.
        /// </summary>
        public static BaseShapeType DetermineShapeByList(List<float> list)
        {
            BaseShapeType shape;

            if (list.Count < 2 * 2)
                shape = BaseShapeType.Point;
            else if (list.Count < 4 * 2)
                shape = BaseShapeType.Polyline;
            else if ((list[0] == list[list.Count - 2]) && (list[1] == list[list.Count - 1]))
                shape = BaseShapeType.Polygon;
            else
                shape = BaseShapeType.Polyline;

            return shape;
        }
    }
}
