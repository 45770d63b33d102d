using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс для хранения информации об адресе AFTN.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandConverter))]
    public class AftnAddress : IEquatable<AftnAddress>, INotifyChanged, ICloneable
    {
        /// <summary>
        /// One shared address book for the whole process, used when sending telegrams.
        /// </summary>
        private static readonly EventedList<AftnAddress> _addresses = new EventedList<AftnAddress>();

        /// <summary>
        /// Список AFTN-адресов, используемых при отправке телеграмм.
        /// </summary>
        public static EventedList<AftnAddress> Addresses { get { return _addresses; } }

        /// <summary>
        /// Сохраняет список AFTN-адресов в файл AftnAddresses.xml в каталоге SharedData.
        /// </summary>
        public static void SaveAddresses()
        {
            string fileName = Utils.ExtendPathToSharedData("AftnAddresses.xml");
            // Writing goes through a backup, so a failed save can be recovered on the next load.
            Utils.SaveWithBackup(fileName, SaveAddresses);
        }

        /// <summary>
        /// Сохраняет список AFTN-адресов в файл по указанному пути.
        /// </summary>
        /// <param name="fileName">Имя файла данных.</param>
        public static bool SaveAddresses(string fileName)
        {
            try
            {
                StaticSerializer.SerializeToXml(fileName, _addresses);
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                // Returns false on any failure, so the backup helper can react.
                return false;
            }
        }

        /// <summary>
        /// Загружает список AFTN-адресов из файла AftnAddresses.xml из каталога SharedData.
        /// </summary>
        public static void LoadAddresses()
        {
            string fileName = Utils.ExtendPathToSharedData("AftnAddresses.xml");
            // The backup file is used only when the main file cannot be loaded.
            Utils.LoadFromBackupAsNeed(fileName, LoadAddresses);
        }

        /// <summary>
        /// Загружает список AFTN-адресов из файла по указанному пути.
        /// </summary>
        /// <param name="fileName">Имя файла данных.</param>
        public static bool LoadAddresses(string fileName)
        {
            try
            {
                // The lock protects only this append. Other users of the list must take the same
                // lock for it to mean anything.
                lock (_addresses)
                {
                    XmlReader reader = XmlReader.Create(new StringReader(FileDataLoader.LoadXmlOrText(fileName)));
                    // Appends without clearing, so loading twice duplicates the entries.
                    _addresses.List.AddRange(StaticSerializer.DeserializeFromXml<EventedList<AftnAddress>>(reader, true));
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Возникает после изменения свойств адреса.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;

        /// <summary>
        /// Возникает при окончании изменения свойств адреса.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler AfterChanged;

        /// <summary>
        /// Changed is raised first, then AfterChanged, each only when it has subscribers.
        /// </summary>
        protected void RaiseChangedEvent()
        {
            Utils.SetCheck("AftnAddress");
            if (!object.ReferenceEquals(null, Changed))
                Changed(this, EventArgs.Empty);
            if (!object.ReferenceEquals(null, AfterChanged))
                AfterChanged(this, EventArgs.Empty);
        }

        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="T:AftnAddress"/>.
        /// </summary>
        public AftnAddress()
        {
        }

        /// <summary>
        /// Создает копию AFTN-адреса.
        /// </summary>
        /// <param name="other">Копируемый адрес.</param>
        public AftnAddress(AftnAddress other)
        {
            // Shallow copy of the five string fields only. Event subscribers are not copied.
            _address = other._address;
            _agencyName = other._agencyName;
            _manager = other._manager;
            _telephone = other._telephone;
            _description = other._description;
        }

        #endregion // Конструкторы

        #region Свойства

        private string _address;
        /// <summary>
        /// AFTN-адрес.
        /// </summary>
        [SDisplayName("Адрес АФТН")]
        [Category("Контактные данные")]
        public string Address { get { return _address; } set { _address = value; RaiseChangedEvent(); } }

        private string _telephone;
        /// <summary>
        /// Номер телефона для связи.
        /// </summary>
        [Category("Контактные данные")]
        [SDisplayName("Телефон")]
        public string Telephone { get { return _telephone; } set { _telephone = value; RaiseChangedEvent(); } }

        private string _agencyName;
        /// <summary>
        /// Название организации (службы), которой принадлежит AFTN-адрес.
        /// </summary>
        [SDisplayName("Назв.орг.(службы)")]
        [Category("Контактные данные")]
        public string AgencyName { get { return _agencyName; } set { _agencyName = value; RaiseChangedEvent(); } }

        private string _manager;
        /// <summary>
        /// ФИО руководителя организации (службы), которой принадлежит AFTN-адрес.
        /// </summary>
        [Category("Контактные данные")]
        [SDisplayName("ФИО руководителя")]
        public string Manager { get { return _manager; } set { _manager = value; RaiseChangedEvent(); } }
 
        private string _description;
        /// <summary>
        /// Примечание.
        /// </summary>
        [SDisplayName("Примечание")]
        [Category("Контактные данные")]
        public string Description { get { return _description; } set { _description = value; RaiseChangedEvent(); } }

        #endregion // Свойства

        #region IEquatable<AftnAddress>

        /// <summary>
        /// Возвращает значение, указывающее, равен ли данный объект другому объекту того же типа.
        /// </summary>
        /// <param name="other">Объект, который требуется сравнить с данным объектом.</param>
        public bool Equals(AftnAddress other)
        {
            if (object.ReferenceEquals(null, other)) return false;
            if (object.ReferenceEquals(this, other)) return true;
            // Value equality over all five fields; null fields are equal only to null.
            return object.Equals(other._address, _address) && object.Equals(other._manager, _manager) && object.Equals(other._agencyName, _agencyName) && object.Equals(other._telephone, _telephone) && object.Equals(other._description, _description);
        }

        /// <summary>
        /// Возвращает значение, определяющее, равен ли этот экземпляр указанному объекту.
        /// </summary>
        /// <returns>
        /// Значение true, если указанный объект равен текущему объекту, в противном случае значение false.
        /// </returns>
        /// <param name="obj">Объект, который требуется сравнить с данным объектом.</param>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(null, obj)) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            // The exact type must match, so a derived instance never equals a base AftnAddress.
            if (obj.GetType() != typeof(AftnAddress)) return false;
            return Equals((AftnAddress)obj);
        }

        /// <summary>
        /// Служит хэш-функцией по умолчанию. 
        /// </summary>
        /// <returns>
        /// Хэш-код для данного объекта.
        /// </returns>
        public override int GetHashCode()
        {
            // Combines the same five fields as Equals, so equal addresses hash alike. Overflow
            // wraps inside unchecked.
            unchecked
            {
                int result = (_address != null ? _address.GetHashCode() : 0);
                result = (result * 397) ^ (_manager != null ? _manager.GetHashCode() : 0);
                result = (result * 397) ^ (_agencyName != null ? _agencyName.GetHashCode() : 0);
                result = (result * 397) ^ (_telephone != null ? _telephone.GetHashCode() : 0);
                result = (result * 397) ^ (_description != null ? _description.GetHashCode() : 0);
                return result;
            }
        }

        /// <summary>
        /// Определяет, равны ли между собой два <see cref="T:AftnAddress"/>.
        /// </summary>
        /// <param name="left">Левый <see cref="T:AftnAddress"/>.</param>
        /// <param name="right">Правый <see cref="T:AftnAddress"/>.</param>
        /// <returns><c>true</c>, если equal; otherwise <c>false</c>.</returns>
        public static bool operator ==(AftnAddress left, AftnAddress right)
        {
           // Delegates to object.Equals, which handles null on either side before calling the
           // override.
           return object.Equals(left, right);
        }

        /// <summary>
        /// Определяет, не равны ли между собой два <see cref="T:AftnAddress"/>.
        /// </summary>
        /// <param name="left">Левый <see cref="T:AftnAddress"/>.</param>
        /// <param name="right">Правый <see cref="T:AftnAddress"/>.</param>
        /// <returns><c>true</c>, если Not equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(AftnAddress left, AftnAddress right)
        {
           return !object.Equals(left, right);
        }

        /// <summary>
        /// Возвращает строку, представляющую текущий объект.
        /// </summary>
        /// <returns>
        /// Строка, представляющая текущий объект.
        /// </returns>
        public override string ToString()
        {
            // Without an address, the type name is shown instead of an empty string.
            if (string.IsNullOrEmpty(Address))
                return base.ToString();
            return Address;
        }
        #endregion // IEquatable<AftnAddress>

        #region ICloneable

        /// <summary>
        /// Создает новый объект, являющийся копией текущего экземпляра.
        /// </summary>
        /// <returns>
        /// Новый объект, являющийся копией этого экземпляра.
        /// </returns>
        public object Clone()
        {
            // Clone goes through the copy constructor, so it is shallow in the same way.
            return new AftnAddress(this);
        }

        #endregion // ICloneable
    }
}
