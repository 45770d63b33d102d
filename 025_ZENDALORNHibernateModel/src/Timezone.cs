using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// ВРЕМЕННЫЕ ЗОНЫ
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class Timezone
    {
        
        /// <summary>
        /// ИД для тимезон
        /// </summary>
        public virtual decimal TimezoneId { get; set; }
        
        /// <summary>
        /// Код временной зоны
        /// </summary>
        public virtual string Timezonecode { get; set; }
        
        /// <summary>
        /// Смещение до UTC
        /// </summary>
        public virtual decimal? Offsetfromutc { get; set; }
        
        /// <summary>
        /// Минимальная долгота временной зоны
        /// </summary>
        public virtual decimal? Minlongtitude { get; set; }
        
        /// <summary>
        /// Максимальная долгота временной зоны
        /// </summary>
        public virtual decimal? Maxlongtitude { get; set; }
        
        /// <summary>
        /// Коментарий тимезон
        /// </summary>
        public virtual string Remarks { get; set; }
        
        /// <summary>
        /// Удаление записи тимезон
        /// </summary>
        public virtual bool? Isdelete { get; set; }
        
        /// <summary>
        /// Пользователь внес запись тимезон
        /// </summary>
        public virtual string Username { get; set; }
        
        /// <summary>
        /// Время внесения записи тимезон
        /// </summary>
        public virtual DateTime? Updatedate { get; set; }

        /// <summary>
        /// Persistent field for <see cref="Lcps"/> property
        /// </summary>
        private IList<Lcp> _lcps = new List<Lcp>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Lcps" type="Lcp", table="LCP"
        /// 
        /// </summary>
        public virtual IList<Lcp> Lcps
        {
            get
            {
                return this._lcps;
            }
            set
            {
                this._lcps = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Firs"/> property
        /// </summary>
        private IList<Fir> _firs = new List<Fir>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Firs" type="Fir", table="FIR"
        /// 
        /// </summary>
        public virtual IList<Fir> Firs
        {
            get
            {
                return this._firs;
            }
            set
            {
                this._firs = value;
            }
        }
        /// <summary>
        /// Persistent field for <see cref="Points"/> property
        /// </summary>
        private IList<Point> _points = new List<Point>();

        /// <summary>
        /// ТИП СВЯЗИ: one-to-many&lt;br>
        /// Hibernate mapping: 
        ///             property="Points" type="Point", table="POINT"
        /// 
        /// </summary>
        public virtual IList<Point> Points
        {
            get
            {
                return this._points;
            }
            set
            {
                this._points = value;
            }
        }

        /// <summary>
        /// Persisted (NH Mapping) XML
        /// </summary>
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version=""1.0"" encoding=""utf-8"" ?>
<hibernate-mapping xmlns=""urn:nhibernate-mapping-2.2""
                   assembly=""" + typeof(Timezone).Assembly.GetName().Name + @"""
                   namespace=""ZENDALOR.NHibernateModel""
                   schema=""RUSPPVD""
                   >
  <class name=""Timezone""
         table=""TIMEZONE""
         >
    <id name=""TimezoneId""
        column=""TIMEZONE_ID""
        >
      <generator class=""assigned"">
      </generator>
    </id>
    <property name=""Timezonecode""
              column=""TIMEZONECODE""
              />
    <property name=""Offsetfromutc""
              column=""OFFSETFROMUTC""
              />
    <property name=""Minlongtitude""
              column=""MINLONGTITUDE""
              />
    <property name=""Maxlongtitude""
              column=""MAXLONGTITUDE""
              />
    <property name=""Remarks""
              column=""REMARKS""
              />
    <property name=""Isdelete""
              column=""ISDELETE""
              />
    <property name=""Username""
              column=""USERNAME""
              />
    <property name=""Updatedate""
              column=""UPDATEDATE""
              />
    <bag name=""Lcps""
          inverse=""false"">
      <key column=""TIMEZONE_ID"" />
      <one-to-many class=""Lcp"" />
    </bag>
    <bag name=""Firs""
          inverse=""false"">
      <key column=""TIMEZONE_ID"" />
      <one-to-many class=""Fir"" />
    </bag>
    <bag name=""Points""
          inverse=""false"">
      <key column=""TIMEZONE_ID"" />
      <one-to-many class=""Point"" />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }

    }
}
