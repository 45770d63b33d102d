using System;
using System.Xml.Linq;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Таблица для исходящих телеграмм.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class Tlgqueue
    {
        
        /// <summary>
        /// id записи
        /// </summary>
        public virtual decimal TlgqueueId { get; set; }
        
        /// <summary>
        /// id TLG/AFTN телеграмм
        /// </summary>
        public virtual decimal TlgaftnId { get; set; }
        
        /// <summary>
        /// опознавательные индекс ВС, которому адресована телеграмма
        /// </summary>
        public virtual string AcftIdent { get; set; }
        
        /// <summary>
        /// Статус отправки телеграммы по каналу
        /// </summary>
        public virtual string Tlgstatus { get; set; }
        
        /// <summary>
        /// ФИО пользователя
        /// </summary>
        public virtual string Username { get; set; }
        
        /// <summary>
        /// Дата вставки записи
        /// </summary>
        public virtual DateTime? Updatedate { get; set; }

        /// <summary>
        /// Persistent field for <see cref="Tlgaftn"/> property
        /// </summary>
        private Tlgaftn _tlgaftn;

        /// <summary>
        /// ТИП СВЯЗИ: many-to-one&lt;br>
        /// Hibernate mapping: 
        ///             property="Tlgaftn" type="Tlgaftn", table="TLGAFTN"
        /// 
        /// </summary>
        public virtual Tlgaftn Tlgaftn
        {
            get
            {
                return this._tlgaftn;
            }
            set
            {
                this._tlgaftn = value;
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
                   assembly=""" + typeof(Tlgqueue).Assembly.GetName().Name + @"""
                   namespace=""ZENDALOR.NHibernateModel""
                   schema=""RUSPPVD""
                   >
  <class name=""Tlgqueue""
         table=""TLGQUEUE""
         >
    <id name=""TlgqueueId""
        column=""TLGQUEUE_ID""
        >
      <generator class=""assigned"">
      </generator>
    </id>
    <property name=""TlgaftnId""
              column=""TLGAFTN_ID""
              />
    <property name=""AcftIdent""
              column=""ACFT_IDENT""
              />
    <property name=""Tlgstatus""
              column=""TLGSTATUS""
              />
    <property name=""Username""
              column=""USERNAME""
              />
    <property name=""Updatedate""
              column=""UPDATEDATE""
              />
    <many-to-one name=""Tlgaftn""
                 class=""Tlgaftn""
                 column=""TLGAFTN_ID"" insert=""false"" update=""false""
                 />
  </class>
</hibernate-mapping>");
            }
        }

    }
}
