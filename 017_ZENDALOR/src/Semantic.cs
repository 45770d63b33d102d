/*
 * Holds one semantic of a map object: its name, numeric code, text value and double value. It
 * serializes itself under four short keys and compares by all four fields. GisMapObject uses the
 * name and the text value to choose captions.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace ZENDALOR
{
    [Serializable]
    public class Semantic: ISerializable,IEquatable<Semantic>
    {
        /// <summary>
        /// Конструктор для сериализации
        /// </summary>
        public Semantic()
        { }

        /// <summary>
        /// Reads keys a to d in the layout that GetObjectData writes. A stream missing any key
        /// makes GetValue throw, since nothing here catches the exception.
        /// </summary>
        protected Semantic(SerializationInfo info, StreamingContext context)
        {
            this._doubleSemanticValue = (double)info.GetValue("a", typeof(double));
            this._fullSemanticValue = (string)info.GetValue("b", typeof(string));
            this._semanticName = (string)info.GetValue("c", typeof(string));
            this._semanticCode = (int)info.GetValue("d", typeof(int));
        }

        /// <summary>
        /// The single-letter keys must stay in step with the constructor above, and renaming one
        /// makes data already written unreadable.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("a", this._doubleSemanticValue);
            info.AddValue("b", this._fullSemanticValue);
            info.AddValue("c", this._semanticName);
            info.AddValue("d", this._semanticCode);
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        private double _doubleSemanticValue;

        /// <summary>
        /// Значение семантики в двойном представлении
        /// </summary>
        [XmlElement("DoubleValue")]
        public double DoubleSemanticValue
        {
            get { return _doubleSemanticValue; }
            set { _doubleSemanticValue = value; }
        }

        private string _fullSemanticValue;

        /// <summary>
        /// Значение семантики в текстовом представлении
        /// </summary>
        [XmlElement("FullValue")]
        public string FullSemanticValue
        {
            get { return _fullSemanticValue; }
            set { _fullSemanticValue = value; }
        }

        /// <summary>
        /// GetCaption matches this name exactly against the entries of GoodSemantics, so case and
        /// spacing matter.
        /// </summary>
        private string _semanticName;

        /// <summary>
        /// Название семантики
        /// </summary>
        [XmlElement("Name")]
        public string SemanticName
        {
            get { return _semanticName; }
            set { _semanticName = value; }
        }

        private int _semanticCode;

        /// <summary>
        /// Код семантики
        /// </summary>
        [XmlElement("Code")]
        public int SemanticCode
        {
            get { return _semanticCode; }
            set { _semanticCode = value; }
        }

        /// <summary>
        /// Compares field by field, with the text fields compared by ordinal string equality.
        /// double.Equals counts two NaN values as equal, so semantics holding NaN can still match.
        /// A null argument gives false.
        /// </summary>
        public bool Equals(Semantic other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (!_doubleSemanticValue.Equals(other._doubleSemanticValue)) return false;
            if (_fullSemanticValue != other._fullSemanticValue) return false;
            if (_semanticName != other._semanticName) return false;
            if (_semanticCode != other._semanticCode) return false;
            return true;
        }
    }
}
