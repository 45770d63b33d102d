/*
 * Describes one aircraft by registration number, airline and aircraft type. Airline and type also
 * have a text form, resolved against the shared Company.Companies and AircraftType.Types lists.
 * Setting CompanyName or AircraftTypeCode searches a snapshot of the matching list, ignoring case,
 * and stores the object it finds; the getters rebuild the text from that object when nothing is
 * cached. Equality uses registration number, airline and type. FindEqual and GetCompareResults let
 * a record be matched against a list and report which fields differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof (ExpandConverter))]
    public class Fleet : IEquatable<Fleet>, IMerge<Fleet>, ILocalChange
    {
        /// <summary>
        /// Cached display text for CompanyName and AircraftTypeCode. The setters fill it, and the
        /// getters fill it lazily.
        /// </summary>
        private string _companyName;
        private string _aircraftTypeCode;
        private bool _localChange;
        private DateTime _lastUpdate;

        public Fleet()
        {
        }

        /// <summary>
        /// Copies the cached names directly rather than through the setters, so no list lookup
        /// runs.
        /// </summary>
        public Fleet(Fleet other)
        {
            _companyName = other._companyName;
            _aircraftTypeCode = other._aircraftTypeCode;
            _localChange = other._localChange;
            _lastUpdate = other._lastUpdate;
            RegNumber = other.RegNumber;
            Company = other.Company;
            Type = other.Type;
        }

        [SDisplayName("Бортовой номер")]
        [Order(0)]
        public string RegNumber { get; set; }

        [SDisplayName("Авиакомпания")]
        [Order(1)]
        [TypeConverter(typeof (CompanyTypeConverter))]
        [Browsable(false)]
        public Company Company { get; set; }

        [SDisplayName("Авиакомпания")]
        [Order(1)]
        public string CompanyName
        {
            get
            {
                // Only an empty cache is refilled from Company. Once filled, the text is kept even
                // if Company is later assigned directly.
                if (String.IsNullOrEmpty(_companyName) && !ReferenceEquals(null, Company))
                {
                    _companyName = Company.ToString();
                }
                return _companyName;
            }
            set
            {
                List<Company> list;
                // The shared list is copied under its lock, so the search itself runs without
                // holding the lock.
                lock (ZENDALOR.Company.Companies)
                {
                    list = new List<Company>(ZENDALOR.Company.Companies);
                }
                for (int i = 0; i < list.Count; i++)
                {
                    // Matches each entry's ToString, ignoring case; the first match wins.
                    if (String.Compare(value, list[i].ToString(), true) == 0)
                    {
                        Company = list[i];
                        break;
                    }
                }
                // When nothing matches, Company keeps its previous value. If that was null, the
                // raw value becomes the text; otherwise the text reverts to the previous company's
                // name. For example, setting "xyz" on a fleet with no company stores "xyz".
                _companyName = ReferenceEquals(null, Company) ? value : Company.ToString();
            }
        }

        [SDisplayName("Тип ВС")]
        [Order(2)]
        [TypeConverter(typeof (AircraftTypeConverter))]
        [Browsable(false)]
        public AircraftType Type { get; set; }

        [SDisplayName("Тип ВС")]
        [Order(1)]
        public string AircraftTypeCode
        {
            get
            {
                if (String.IsNullOrEmpty(_aircraftTypeCode) && !ReferenceEquals(null, Type))
                {
                    _aircraftTypeCode = Type.ToString();
                }
                return _aircraftTypeCode;
            }
            set
            {
                List<AircraftType> list;
                lock (AircraftType.Types)
                {
                    list = new List<AircraftType>(AircraftType.Types);
                }
                for (int i = 0; i < list.Count; i++)
                {
                    if (String.Compare(value, list[i].ToString(), true) == 0)
                    {
                        Type = list[i];
                        break;
                    }
                }
                // Unlike CompanyName, an unmatched code with no stored Type gives an empty string
                // rather than the raw value.
                _aircraftTypeCode = ReferenceEquals(null, Type) ? "" : Type.ToString();
            }
        }

        [Description("Возвращает / Устанавливает время последнего редактирования объекта")]
        [TypeConverter(typeof (ValidatePropertyDateTimeConverter))]
        [SDisplayName("Дата модификации")]
        [ReadOnly(true)]
        [Browsable(true), Order(1000)]
        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set
            {
                if (_lastUpdate != value)
                {
                    _lastUpdate = value;
                }
            }
        }

        [TypeConverter(typeof (BooleanTypeConverter)), BooleanType(True = "Изменен", False = "Оригинал"), Browsable(true),
         ReadOnly(true), Order(1002)]
        [SDisplayName("Локальная коррекция")]
        [Description("Возвращает / Устанавливает флаг локальной коррекции элемента")]
        public bool LocalChange
        {
            get { return _localChange; }
            set
            {
                if (_localChange != value)
                {
                    _localChange = value;
                }
            }
        }

        #region Equality Members

        public bool Equals(Fleet other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // RegNumber is compared with case here, while FindEqual ignores case. Cached names,
            // LastUpdate and LocalChange are not compared.
            return Equals(other.RegNumber, RegNumber)
                   && Equals(other.Company, Company)
                   && Equals(other.Type, Type);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != typeof (Fleet))
            {
                return false;
            }
            return Equals((Fleet) obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap around instead of throwing under checked
            // arithmetic. The fields hashed are the ones Equals compares.
            unchecked
            {
                int result = (RegNumber != null ? RegNumber.GetHashCode() : 0);
                result = (result*397) ^ (Company != null ? Company.GetHashCode() : 0);
                result = (result*397) ^ (Type != null ? Type.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(Fleet left, Fleet right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(Fleet left, Fleet right)
        {
            return !Equals(left, right);
        }

        public Fleet FindEqual(List<Fleet> list)
        {
            // This matches on the registration number, ignoring case.
            return list.Find(f => String.Compare(f.RegNumber, RegNumber, true) == 0);
        }
        /// <summary>
        /// another must not be null, because its properties are read directly. Reading the name
        /// properties may fill their caches on either object.
        /// </summary>
        public CompareResults<Fleet> GetCompareResults(Fleet another)
        {
            Fleet self = this;
            Fleet other = another;
            CompareResults<Fleet> result = new CompareResults<Fleet>(self, other);
            result.Type = self.Equals(other) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
            // The string properties use ordinal, case-sensitive !=. Company and Type use whatever
            // != those types define.
            if (self.AircraftTypeCode != other.AircraftTypeCode)
            {
                result.Differences.Add(new CRDiff("AircraftTypeCode", self.AircraftTypeCode, other.AircraftTypeCode));
            }
            if (self.Company != other.Company)
            {
                result.Differences.Add(new CRDiff("Company", self.Company, other.Company));
            }
            if (self.CompanyName != other.CompanyName)
            {
                result.Differences.Add(new CRDiff("CompanyName", self.CompanyName, other.CompanyName));
            }
            if (self.RegNumber != other.RegNumber)
            {
                result.Differences.Add(new CRDiff("RegNumber", self.RegNumber, other.RegNumber));
            }
            if (self.Type != other.Type)
            {
                result.Differences.Add(new CRDiff("Type", self.Type, other.Type));
            }
            // The final Type is decided by the field-by-field differences. Those include
            // CompanyName and AircraftTypeCode, so the outcome may differ from what Equals alone
            // gives.
            result.Type = result.Differences.Count == 0 ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
            CompareHandler.SetDisplayNamesInDifferences(result, self);
            return result;
        }

        #endregion
    }
}
