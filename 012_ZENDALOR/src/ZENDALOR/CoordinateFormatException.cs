/*
 * Holds the details of a failed coordinate parse on top of FormatException: the reason, optional
 * positions in the format and in the input string, the IsSourceFormat flag, the format and the
 * value. It can return these as a name-to-text dictionary or as a small XML document. MakeXml
 * builds on MakeStrings and adds ErrorLocation, which is read from the stack trace, so
 * ErrorLocation and MakeXml only work once the exception has been thrown.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace ZENDALOR
{
    public class CoordinateFormatException : System.FormatException
    {
        public string Reason { get { return _reason; } }
        private string _reason;
        public int? FormatPosition { get { return _formatPosition; } }
        private int? _formatPosition;
        public int? StringPosition { get { return _stringPosition; } }
        private int? _stringPosition;
        public bool IsSourceFormat { get { return _isSourceFormat; } }
        private bool _isSourceFormat;
        public string Format { get { return _format; } }
        private string _format;
        public string Value { get { return _value; } }
        private string _value;
        /// <summary>
        /// Takes the second non-empty stack-trace line, trims its leading spaces and drops
        /// everything up to the first space. It then keeps a prefix whose length is the '('
        /// position in the trimmed line minus two. The result is cached in _errorLocation. A stack
        /// trace with fewer than two non-empty lines makes the indexing throw.
        /// </summary>
        public string ErrorLocation
        {
            get
            {
                if (_errorLocation == null)
                {
                    _errorLocation = StackTrace.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)[1]
                        .TrimStart(' ');
                    _errorLocation = _errorLocation
                        .Substring(_errorLocation.IndexOf(' ') + 1)
                        .Substring(0, _errorLocation.IndexOf('(') - 2);
                }
                return _errorLocation;
            }
        }
        private string _errorLocation = null;

        public CoordinateFormatException(string Reason, int? FormatPosition, int? StringPosition, bool IsSourceFormat, string Format, string Value, Exception InnerException) :
            base(Reason, InnerException)
        {
            _reason = Reason;
            _formatPosition = FormatPosition;
            _stringPosition = StringPosition;
            _isSourceFormat = IsSourceFormat;
            _format = Format;
            _value = Value;
        }

        /// <summary>
        /// Reason, IsSourceFormat and Format are always added, even when null, while the two
        /// positions and Value are added only when present. The dictionary therefore holds three to
        /// six entries, which the initial capacity of six covers.
        /// </summary>
        public Dictionary<string, string> MakeStrings()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>(6);
            ret.Add("Reason", Reason);
            if (FormatPosition != null) ret.Add("FormatPosition", FormatPosition.Value.ToString());
            if (StringPosition != null) ret.Add("StringPosition", StringPosition.Value.ToString());
            ret.Add("IsSourceFormat", IsSourceFormat.ToString());
            ret.Add("Format", Format);
            if (Value != null) ret.Add("Value", Value);
            return ret;
        }

        /// <summary>
        /// Each dictionary key becomes an element name under an error root, with its value as text,
        /// and an ErrorLocation element is appended after them.
        /// </summary>
        public XmlDocument MakeXml()
        {
            XmlDocument RetDoc = new XmlDocument();
            XmlElement RootNode = RetDoc.CreateElement("error");
            XmlElement NodeNode;
            foreach (KeyValuePair<string, string> i in MakeStrings())
            {
                NodeNode = RetDoc.CreateElement(i.Key);
                NodeNode.AppendChild(RetDoc.CreateTextNode(i.Value));
                RootNode.AppendChild(NodeNode);
            }
            XmlElement SLNode = RetDoc.CreateElement("ErrorLocation");
            SLNode.AppendChild(RetDoc.CreateTextNode(ErrorLocation));
            RootNode.AppendChild(SLNode);
            RetDoc.AppendChild(RootNode);
            return RetDoc;
        }
    }
}
