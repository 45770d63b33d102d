using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BaseCommonLibrary;



namespace ZENDALOR
{
    /// <summary>
    /// Авикомпания.
    /// </summary>
    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class Company : AirspaceElement, IEquatable<Company>, IMerge<Company>
    {
        #region Private static fields

        /// <summary>
        /// Список авиакомпаний.
        /// </summary>
        private static readonly EventedList<Company> _companies = new EventedList<Company>();

        #endregion

        #region Public static properties

        /// <summary>
        /// Возвращает список авиакомпаний.
        /// </summary>
        public static EventedList<Company> Companies
        {
            get { return _companies; }
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Сохранение в файл списка авиакомпаний (Companies.xml).
        /// </summary>
        public static void SaveCompanies()
        {
            string file = Utils.ExtendPathToSharedData("Companies.xml");
            // The saving overload is passed as a delegate, so the backup helper decides which file
            // path it writes to.
            Utils.SaveWithBackup(file, SaveCompanies, (int)BackupManager.Instance.LimitCounter1);
        }

        /// <summary>
        /// Сохранение в указанный файл списка авиакомпаний.
        /// </summary>
        /// <param name="fileName">Имя файла для сохранения.</param>
        /// <returns>true - если сохранение выполнено успешно.</returns>
        public static bool SaveCompanies(string fileName)
        {
            try
            {
                StaticSerializer.SerializeToXml(fileName, _companies);
                return true;
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
                return false;
            }
        }

        /// <summary>
        /// Загрузка из файла (Companies.xml) списка авиакомпаний.
        /// </summary>
        public static void LoadCompanies()
        {
            string file = Utils.ExtendPathToSharedData("Companies.xml");
            // Deciding whether to fall back to a backup is left to the helper, which calls the
            // loading overload with the chosen path.
            Utils.LoadFromBackupAsNeed(file, LoadCompanies);
        }

        /// <summary>
        /// Загружает данные из указанного xml файла.
        /// </summary>
        /// <param name="fileName">Имя загружаемого xml файла.</param>
        /// <returns>true - если загрузка прошла успешно</returns>
        public static bool LoadCompanies(string fileName)
        {
            try
            {
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(
                    FileDataLoader.LoadXmlOrText(fileName, null, true)));
                // The loaded companies are appended to the existing list, which is not cleared
                // first. Adding through List appears to bypass the list's own events.
                _companies.List.AddRange(StaticSerializer.DeserializeFromXml<EventedList<Company>>(reader, true));                
                // Codes are trimmed after loading so that FindCompany(string) matches even when
                // the XML holds padded values.
                _companies.ForEach(c => c.CodeLat = c.CodeLat.Trim());
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        #endregion

        #region Public overrides

        /// <summary>
        /// Вызывает событие об обновлении указанного в качестве параметра поля.
        /// </summary>
        /// <param name="propertyName">Имя обновленного поля.</param>
        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            // Only companies held in the shared registry, matched by reference, mark it as
            // changed. Copies and free-standing instances never do.
            if (_companies.ContainsByRE(this))
            {
                Utils.SetCheck("Company");
            }
            base.RaisePropertyChangedEvent(propertyName);
        }

        /// <summary>
        /// Вызывает событие, объявляющее об изменениях в объекте.
        /// </summary>
        protected override void RaiseChangedEvent()
        {
            if (_companies.ContainsByRE(this))
            {
                Utils.SetCheck("Company");
            }
            base.RaiseChangedEvent();
        }

        #endregion

        #region Private fields

        private string _nameLat = string.Empty;
        private string _cisCode = string.Empty;
        private string _type = string.Empty;
        private string _telex = string.Empty;
        private string _fax = string.Empty;
        private string _aftn = string.Empty;
        private string _address = string.Empty;
        private decimal _airlinesId;
        private decimal _statesId;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public Company() { }

        /// <summary>
        /// Конструктор, копирующий.
        /// </summary>
        /// <param name="other">Объект авиакомпания для копирования и создания нового объекта авиакомпании.</param>
        public Company(Company other)
            : base(other)
        {
            // The copy constructor copies every field that Equals compares, so a fresh copy is
            // equal to its source.
            _nameLat = other._nameLat;
            _cisCode = other._cisCode;
            _type = other._type;
            _telex = other._telex;
            _fax = other._fax;
            _aftn = other._aftn;
            _address = other._address;
            _airlinesId = other._airlinesId;
            _statesId = other._statesId;
        }

        #endregion

        #region Find methods

        /// <summary>
        /// Поиск авиакомпании в списке авиакомпаний по идентификатору. Поиск ведется на основе ID.
        /// </summary>
        /// <param name="id">Идентификатор авиакомпании. По нему происходит поиск.</param>
        /// <returns>Найденную авиакомпанию.</returns>
        public static Company FindCompany(int id)
        {
            // The int overload lets callers pass an integer id without picking between this and
            // the decimal overload.
            return _companies.Find(comp => comp.Id == id);
        }

        public static Company FindCompany(decimal id)
        {
            return _companies.Find(comp => comp.Id == id);
        }

        /// <summary>
        /// Поиск авиакомпании в списке авиакомпаний по коду. Поиск ведется на основе Code и CodeLat.
        /// </summary>
        /// <param name="code">Код авиакомпании. По нему происходит поиск.</param>
        /// <returns>Найденная авиакомпания.</returns>
        public static Company FindCompany(string code)
        {
            // The search matches either the local code or the Latin code; when several companies
            // match, the first one in list order is returned.
            return _companies.Find(comp => comp.Code == code || comp.CodeLat == code);
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Название на латинском языке.
        /// </summary>
        [Order(1), Category("Идентификация"), SDisplayName("Название на лат.")]
        public string NameLat
        {
            get { return _nameLat; }
            set 
            { 
                _nameLat = value;
                RaisePropertyChangedEvent("NameLat");
            }
        }

        /// <summary>
        /// Внутренний код (рус.).
        /// </summary>
        [Order(10), Category("Идентификация"), SDisplayName("Вн. код (рус.)")]
        public string CisCode
        {
            get { return _cisCode; }
            set 
            { 
                _cisCode = value;
                RaisePropertyChangedEvent("CisCode");
            }
        }

        /// <summary>
        /// Тип.
        /// </summary>
        [Order(11), Category("Идентификация"), SDisplayName("Тип")]
        public string Type
        {
            get { return _type; }
            set 
            { 
                _type = value;
                RaisePropertyChangedEvent("Type");
            }
        }

        /// <summary>
        /// Телефон.
        /// </summary>
        [Order(12), Category("Контактные данные"), SDisplayName("Телефон")]
        public string Telex
        {
            get { return _telex; }
            set 
            { 
                _telex = value;
                RaisePropertyChangedEvent("Telex");
            }
        }

        /// <summary>
        /// Факс.
        /// </summary>
        [Order(13), Category("Контактные данные"), SDisplayName("Факс")]
        public string Fax
        {
            get { return _fax; }
            set 
            { 
                _fax = value;
                RaisePropertyChangedEvent("Fax");
            }
        }

        /// <summary>
        /// АФТН.
        /// </summary>
        [Order(14), Category("Контактные данные"), SDisplayName("АФТН")]
        public string Aftn
        {
            get { return _aftn; }
            set 
            { 
                _aftn = value;
                RaisePropertyChangedEvent("Aftn");
            }
        }

        /// <summary>
        /// Адрес.
        /// </summary>
        [Order(15), Category("Контактные данные"), SDisplayName("Адрес")]
        public string Address
        {
            get { return _address; }
            set 
            { 
                _address = value;
                RaisePropertyChangedEvent("Address");
            }
        }

        /// <summary>
        /// Номер авиакомпании.
        /// </summary>
        [Order(16), Browsable(false), SDisplayName("Номер авиакомпании")]
        public decimal AirlinesId
        {
            get { return _airlinesId; }
            set
            {
                _airlinesId = value;
                RaisePropertyChangedEvent("AirlinesId");
            }
        }

        /// <summary>
        /// Номер государства.
        /// </summary>
        [Order(17), Browsable(false), SDisplayName("Номер государства")]
        public decimal StatesId
        {
            get { return _statesId; }
            set
            {
                _statesId = value;
                RaisePropertyChangedEvent("StatesId");
            }
        }
       
        #endregion

        #region IEquatable<Company> Members

        /// <summary>
        /// Возвращает is true, если объекты равны, иначе - false.
        /// </summary>
        /// <param name="other">Объект авиакомпании для сравнения на равенство </param>
        /// <returns>Результат сравнения - true если равны иначе - false. </returns>
        public bool Equals(Company other)
        {
            if (object.ReferenceEquals(null, other)) return false;
            if (object.ReferenceEquals(this, other)) return true;
            // Equality covers every editable field, so two companies with the same code but
            // different contact data are not equal.
            return base.Equals(other) &&
                object.Equals(other.NameLat, NameLat) &&
                object.Equals(other.CisCode, CisCode) &&
                object.Equals(other.Type, Type) &&
                object.Equals(other.Telex, Telex) &&
                object.Equals(other.Fax, Fax) &&
                object.Equals(other.Aftn, Aftn) &&
                object.Equals(other.Address, Address) &&
                other.StatesId == StatesId &&
                other.AirlinesId == AirlinesId;
        }

        /// <summary>
        /// Возвращает объект типа bool, что является результатом сравнения с указанным объектом.
        /// </summary>
        /// <param name="obj">Объект авиакомпании для сравнения.</param>
        /// <returns>Результат сравнения - true если равны иначе - false. </returns>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(null, obj)) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            return Equals(obj as Company);
        }

        /// <summary>
        /// Возвращает дефолтный хеш-код.
        /// </summary>
        /// <returns>Дефолтный хеш-код.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ (NameLat != null ? NameLat.GetHashCode() : 0);
                result = (result * 397) ^ (CisCode != null ? CisCode.GetHashCode() : 0);
                result = (result * 397) ^ (Type != null ? Type.GetHashCode() : 0);
                result = (result * 397) ^ (Telex != null ? Telex.GetHashCode() : 0);
                result = (result * 397) ^ (Fax != null ? Fax.GetHashCode() : 0);
                result = (result * 397) ^ (Aftn != null ? Aftn.GetHashCode() : 0);
                result = (result * 397) ^ (Address != null ? Address.GetHashCode() : 0);
                // Casting to int truncates any fractional part, so ids that differ only after the
                // decimal point hash the same. Equals still tells them apart.
                result = (result * 397) ^ (int)StatesId;
                result = (result * 397) ^ (int)AirlinesId;
                return result;
            }
        }

        /// <summary>
        /// Два объекта равны, если Equals(left, right) возвращает true.
        /// </summary>
        /// <param name="left">Авиакомпания.</param>
        /// <param name="right">Другая авиакомпания.</param>
        /// <returns>Результат сравнения: true, если объекты равны; false, если объекты не равны.</returns>
        public static bool operator ==(Company left, Company right)
        {
            // Equals(left, right) here resolves to object.Equals, which handles nulls and then
            // calls the override. So two null companies are equal, and a null and a non-null
            // company are not.
            return Equals(left, right);
        }

        /// <summary>
        /// Два объекта не равны, если Equals(left, right) возвращает false.
        /// </summary>
        /// <param name="left">Авиакомпания.</param>
        /// <param name="right">Другая авиакомпания.</param>
        /// <returns>Результат сравнения: true, если объекты не равны; false, если объекты равны.</returns>
        public static bool operator !=(Company left, Company right)
        {
            return !Equals(left, right);
        }

        #endregion

        #region Virtual methods

        public override List<string> GetProperties()
        {
            List<string> names = base.GetProperties();
            // ShowOnChart is removed from the inherited list so that it is not offered for
            // companies.
            names.Remove("ShowOnChart"); // поле, показывать на картограмме
            names.Add("NameLat");
            names.Add("Aftn");
            names.Add("CisCode");
            names.Add("AirlinesId");
            names.Add("Fax");
            names.Add("Telex");
            names.Add("Address");
            names.Add("StatesId");
            names.Add("Type");
            return names;
        }

        public Company FindEqual(List<Company> list)
        {
            // Entries are matched on Code alone and without regard to case, so companies with
            // other fields that differ still count as the same entry.
            return list.Find(c => string.Compare(c.Code, this.Code, true) == 0);
        }

        public CompareResults<Company> GetCompareResults(Company another)
        {
            Company om = this;
            // This argument must not be null: the comparisons below dereference it.
            Company ot = another;
            CompareResults<Company> cr = new CompareResults<Company>(om, ot);

            // This value is overwritten further down, based on the list of differences.
            cr.Type = om.Equals(ot) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;//равны по характерихстикам
            if (om.Address != ot.Address)
                cr.Differences.Add(new CRDiff("Address", om.Address, ot.Address));
            if (om.Aftn != ot.Aftn)
                cr.Differences.Add(new CRDiff("Aftn", om.Aftn, ot.Aftn));
            if (om.AirlinesId != ot.AirlinesId)
                cr.Differences.Add(new CRDiff("AirlinesId", om.AirlinesId, ot.AirlinesId));
            if (om.CisCode != ot.CisCode)
                cr.Differences.Add(new CRDiff("CisCode", om.CisCode, ot.CisCode));
            if (om.Fax != ot.Fax)
                cr.Differences.Add(new CRDiff("Fax", om.Fax, ot.Fax));
            if (om.NameLat != ot.NameLat)
                cr.Differences.Add(new CRDiff("NameLat", om.NameLat, ot.NameLat));
            if (om.StatesId != ot.StatesId)
                cr.Differences.Add(new CRDiff("StatesId", om.StatesId, ot.StatesId));
            if (om.Telex != ot.Telex)
                cr.Differences.Add(new CRDiff("Telex", om.Telex, ot.Telex));
            if (om.Type != ot.Type)
                cr.Differences.Add(new CRDiff("Type", om.Type, ot.Type));

            if (om.BeginDate != ot.BeginDate)
                cr.Differences.Add(new CRDiff("BeginDate", om.BeginDate, ot.BeginDate));
            if (om.Code != ot.Code)
                cr.Differences.Add(new CRDiff("Code", om.Code, ot.Code));
            if (om.CodeLat != ot.CodeLat)
                cr.Differences.Add(new CRDiff("CodeLat", om.CodeLat, ot.CodeLat));
            if (om.EndDate != ot.EndDate)
                cr.Differences.Add(new CRDiff("EndDate", om.EndDate, ot.EndDate));
            if (om.Id != ot.Id)
                cr.Differences.Add(new CRDiff("Id", om.Id, ot.Id));
            if (om.Name != ot.Name)
                cr.Differences.Add(new CRDiff("Name", om.Name, ot.Name));

            // The final result depends only on the fields listed above. Inherited fields that are
            // not listed here do not affect it.
            cr.Type = cr.Differences.Count == 0  ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;

            CompareHandler.SetDisplayNamesInDifferences(cr, om);
            return cr;
        }

        #endregion
    }
}
