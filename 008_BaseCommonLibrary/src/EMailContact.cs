/*
 * Holds one e-mail recipient (name, organization, address) and keeps one shared static list of
 * contacts that is written to and read from an XML file in local data. The parameterless save and
 * load methods resolve the file path and pass the string-taking overloads as callbacks to the
 * backup helpers; those overloads do the XML work, log any exception and return false. Each
 * property setter raises a change only when the value differs, and both raise methods call
 * Utils.SetCheck before the base logic. Equality and hash code use the three string fields, not
 * ObjectId.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Контакт для отправки электронной почты
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class EMailContact : BaseBeginEndUpdateClass, IEquatable<EMailContact>
    {
        /// <summary>
        /// Static and readonly, so every caller shares this one list, and the file operations below
        /// read or fill it.
        /// </summary>
        private static readonly EventedList<EMailContact> _contacts = new EventedList<EMailContact>();
        /// <summary>
        /// Ссылка на список контактов
        /// </summary>
        public static EventedList<EMailContact> Contacts
        {
            get { return _contacts; }
        }

        /// <summary>
        /// Сохранение контактов в файл
        /// </summary>
        public static void SaveContacts()
        {
            string fileName = Utils.ExtendPathToLocalData("Contacts.xml");
            // The string overload is passed as the callback that performs the write for the path
            // it is given.
            Utils.SaveWithBackup(fileName, new ParamMethod<bool, string>(SaveContacts), 0);
        }

        /// <summary>
        /// Сохранение контактов в файл
        /// </summary>
        public static bool SaveContacts(string fileName)
        {
            try
            {
                // Serializes the whole shared list, not a single contact.
                StaticSerializer.SerializeToXml(fileName, _contacts);
                return true;
            }
            catch (Exception err)
            {
                // Errors are logged and reported as false rather than rethrown, so the backup
                // helper decides what to do next.
                Utils.Log.Add(err);
                return false;
            }
        }

        /// <summary>
        /// Загрузка контактов из файла
        /// </summary>
        public static void LoadContacts()
        {
            string fileName = Utils.ExtendPathToLocalData("Contacts.xml");
            Utils.LoadFromBackupAsNeed(fileName, new ParamMethod<bool, string>(LoadContacts));
        }

        /// <summary>
        /// Загрузка контактов из файла
        /// </summary>
        public static bool LoadContacts(string fileName)
        {
            try
            {
                XmlReader reader = XmlReader.Create(new StringReader(FileDataLoader.LoadXmlOrText(fileName, null, true)));
                // Deserialized contacts are appended to whatever the list already holds; nothing
                // is cleared first.
                _contacts.List.AddRange(StaticSerializer.DeserializeFromXml<EventedList<EMailContact>>(reader, true));
                return true;
            }
            catch (Exception err)
            {
                Utils.Log.Add(err);
                return false;
            }
        }

        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            // Runs even when the base method then returns early because events are disabled.
            Utils.SetCheck("EMailContact");
            base.RaisePropertyChangedEvent(propertyName);
        }

        protected override void RaiseChangedEvent()
        {
            Utils.SetCheck("EMailContact");
            base.RaiseChangedEvent();
        }

        #region Поля

        private string _name;
        private string _eMail;
        private string _organization;
        #endregion

        #region Свойства с одной интефейсной реализацией

        /// <summary>
        /// Имя получателя
        /// </summary>
        [Category("Контактные данные")]
        [Order(1)]
        [SDisplayName("Имя")]
        public string Name
        {
            get { return _name; }
            set
            {
                // The equality check keeps unchanged assignments from producing a property-changed
                // notification.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChangedEvent("Name");
                }
            }
        }

        /// <summary>
        /// Организация получателя
        /// </summary>
        [SDisplayName("Организация")]
        [Category("Контактные данные")]
        [Order(2)]
        public string Organization
        {
            get { return _organization; }
            set
            {
                if (_organization != value)
                {
                    _organization = value;
                    RaisePropertyChangedEvent("Organization");
                }
            }
        }

        /// <summary>
        /// EMail получателя
        /// </summary>
        [Order(3)]
        [SDisplayName("EMail")]
        [Category("Контактные данные")]
        public string EMail
        {
            get { return _eMail; }
            set
            {
                if (_eMail != value)
                {
                    _eMail = value;
                    RaisePropertyChangedEvent("EMail");
                }
            }
        }

        #endregion

        public override string ToString()
        {
            // Empty parts are skipped along with their separator; for example name "Ann", no
            // organization and e-mail "a@b" give "Ann - a@b " with the trailing space.
            string text = (!String.IsNullOrEmpty(_name) ? _name + " - " : "")
                + (!String.IsNullOrEmpty(_organization) ? _organization + " - " : "")
                + (!String.IsNullOrEmpty(_eMail) ? _eMail + " " : "");
            // When all three fields are null or empty, the base type name text is returned instead
            // of an empty string.
            return String.IsNullOrEmpty(text)
                ? base.ToString()
                : text;
        }

        #region Равенство и хэш-код

        public bool Equals(EMailContact other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Static object.Equals compares the strings by value and treats two nulls as equal.
            return Equals(other._name, _name) && Equals(other._eMail, _eMail) && 
                Equals(other._organization, _organization);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An exact type match is required, so an instance of a derived type never equals an
            // EMailContact through this override.
            if (obj.GetType() != typeof(EMailContact))
                return false;
            return Equals((EMailContact)obj);
        }

        public override int GetHashCode()
        {
            // Multiplication by 397 may overflow; unchecked makes it wrap instead of throwing, and
            // null fields contribute 0.
            unchecked
            {
                int result = _name != null ? _name.GetHashCode() : 0;
                result = (result * 397) ^ (_eMail != null ? _eMail.GetHashCode() : 0);
                result = (result * 397) ^ (_organization != null ? _organization.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(EMailContact left, EMailContact right)
        {
            // Static object.Equals handles null operands first, then calls the Equals(object)
            // override above.
            return Equals(left, right);
        }

        public static bool operator !=(EMailContact left, EMailContact right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
