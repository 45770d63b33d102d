/*
 * Holds caption properties, keyed by name, for one object and carries them through XML
 * serialization. Before writing, the XML-ignored Dictionary is copied into the Data list, and
 * after writing Data is cleared. After reading, Data is turned back into Dictionary. The three
 * methods must be called around the serializer in that order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Содержатель информации о размещении подписи
    /// </summary>
    [System.Serializable, XmlInclude(typeof(PointD)),XmlInclude(typeof(Coordinate))]
    public class GisCaptionPlace
    {
        /// <summary>
        /// Таблица свойств подписи метки
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, object> Dictionary;

        /// <summary>
        /// с каким объектом связано
        /// </summary>
        public long ObjectId = -1;

        public List<KeyValuePair> Data = new List<KeyValuePair>();

        public void PrepareToXmlSerialization()
        {
            Data.Clear();
            // With no dictionary, Data stays empty, and deserializing it later gives an empty
            // dictionary.
            if (ReferenceEquals(null, Dictionary)) return;
            foreach (var keyValuePair in Dictionary)
            {
                Data.Add(new KeyValuePair { Key = keyValuePair.Key, Value = keyValuePair.Value });
            }
        }

        public void RestoreAfterXmlSerialization()
        {
            Data.Clear();
        }

        public void RestoreAfterXmlDeserialization()
        {
            if (ReferenceEquals(null, Data)) return;
            Dictionary = new Dictionary<string, object>(Data.Count);
            foreach (var keyValuePair in Data)
            {
                try
                {
                    // An entry whose Add throws, such as a key already added, is skipped silently.
                    // For duplicate keys the first entry wins.
                    Dictionary.Add(keyValuePair.Key, keyValuePair.Value);
                }
                catch
                {
                }
            }
        }
    }
}
