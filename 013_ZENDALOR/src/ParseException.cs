/*
 * Exception raised when parsing fails. It records the name of the field being parsed and,
 * optionally, the Field object. It also carries a DiagnosticType that starts as Error and is the
 * only property that can be changed after construction.
 */
using System;

namespace ZENDALOR
{
    public class ParseException : Exception
    {
        public ParseException()
            : base()
        {
        }

        /// <summary>
        /// No message is passed to the base class, so Message holds the default Exception text.
        /// </summary>
        public ParseException(string fieldName, Field field = null)
            : base()
        {
            _fieldName = fieldName;
            _field = field;
        }

        public ParseException(string message, string fieldName, Field field = null)
            : base(message)
        {
            _fieldName = fieldName;
            _field = field;
        }

        /// <summary>
        /// The Field parameter has no default in this overload, so it must be given explicitly
        /// whenever an inner exception is attached.
        /// </summary>
        public ParseException(string message, string fieldName, Field field, Exception innerException)
            : base(message, innerException)
        {
            _fieldName = fieldName;
            _field = field;
        }
        
        public DiagnosticType DiagnosticType
        {
            get
            {
                return _diagnosticType;
            }
            set
            {
                _diagnosticType = value;
            }
        }

        public Field Field
        {
            get
            {
                return _field;
            }
        }

        public string FieldName
        {
            get
            {
                return _fieldName;
            }
        }

        #region private

        private Field _field;
        private string _fieldName;
        private DiagnosticType _diagnosticType = DiagnosticType.Error;

        #endregion private
    }
}
