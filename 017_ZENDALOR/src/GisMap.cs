/*
 * Holds the objects of a map together with the classifier that maps object names to numeric ids.
 * On deserialization it rebuilds each object's name, type, parts and shape. Add accepts an object
 * only when one of its coordinate pairs lies inside the static Border, or inside the static Bounds
 * when no border is set. Both of these are static, so every map shares them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BaseCommonLibrary;
using System.IO.Compression;
using System.Runtime.Serialization;

namespace ZENDALOR
{
    [Serializable]
    public class GisMap
    {
        private GisClassifier _classifier;
        private List<GisMapObject> _objects = new List<GisMapObject>();

        [NonSerialized]
        private static List<Coordinate> _border;

        public GisMap()
        {

        }
        public GisClassifier Classifier
        {
            get { return _classifier; }
            set { _classifier = value; }
        }

        public List<GisMapObject> Objects
        {
            get { return _objects; }
            set { _objects = value; }
        }

        public static Bounds Bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        public static List<Coordinate> Border
        {
            get { return _border; }
            set { _border = value; }
        }

        /// <summary>
        /// Stores the current classifier before writing, because GisMapObject.GetObjectData writes
        /// ids taken from GisClassifier.Current, and those ids can only be read back against the
        /// same table.
        /// </summary>
        [OnSerializing]
        protected void OnSerializingMethod(StreamingContext context)
        {
            _classifier = GisClassifier.Current;
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            // Ids are turned back into names with the saved classifier, falling back to the
            // current one when none was saved. The type, however, is looked up by name in the
            // current classifier.
            GisClassifier classifier = !ReferenceEquals(null, _classifier) ? _classifier : GisClassifier.Current;

            foreach (var obj in _objects)
            {
                if (obj.Id != -1) obj.Name = classifier.GetNameById((int)obj.Id);

                obj.Type = GisClassifier.Current.GetTypeByName(obj.Name);

                // Parts are split off before the shape is judged, so the shape reflects only the
                // first NaN-separated piece, which is what is left in List.
                obj.RestoteAfterDeserialization();

                obj.ShapeType = GisMapObject.DetermineShapeByList(obj.List);
                // An object whose own list holds fewer than four values, for example a single pair
                // of two values, takes its shape from the first label subobject instead.
                if (obj.ShapeType == BaseShapeType.Point)
                {
                    if (obj.SubObjects.Count > 0)
                        obj.ShapeType = GisMapObject.DetermineShapeByList(obj.SubObjects[0].List);
                }

                // Некорректная картография
                if (obj.Type == GisMapObjectType.Captions)
                    obj.ShapeType = BaseShapeType.Point;
                if ((obj.Type == GisMapObjectType.Isoline) && (obj.ShapeType == BaseShapeType.Polygon))
                    obj.ShapeType = BaseShapeType.Polyline;
            }

            // After loading, the map refers to the current classifier, since the names are already
            // resolved.
            _classifier = GisClassifier.Current;
        }

        #region Внешние методы

        public bool Add(GisMapObject gisMapObject)
        {
            // With a border set, each pair is turned into a coordinate with the second stored
            // value passed first and tested against the border. Otherwise the pair is tested
            // against Bounds in stored order. The first pair that lies inside adds the object.
            if (!ReferenceEquals(null, _border))
            {
                for (int i = 0; i < gisMapObject.List.Count / 2; i++)
                    if (Coordinate.FromGeographical(gisMapObject.List[i * 2 + 1], gisMapObject.List[i * 2]).IsInside(_border))
                    {
                        _objects.Add(gisMapObject);
                        return true;
                    }
            }
            else
            {
                for (int i = 0; i < gisMapObject.List.Count / 2; i++)
                    if (_bounds.InBounds(gisMapObject.List[i * 2], gisMapObject.List[i * 2 + 1]))
                    {
                        _objects.Add(gisMapObject);
                        return true;
                    }
            }
            return false;
        }

        #endregion

        [NonSerialized]
        protected static Bounds _bounds = new Bounds(130, 46.5, 142, 54);
    }
}
