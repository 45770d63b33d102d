namespace ZENDALOR.NHibernateModel.OBREREN
{
    using System;
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class TblEvent 
    {
    /// <summary>
    /// Идентификатор
    /// </summary>
        public virtual uint EventId
        {
            get;
            set;
        }
    /// <summary>
    /// тип события
    /// </summary>
        public virtual string EventType
        {
            get;
            set;
        }
    /// <summary>
    /// UTC дата и время #
    /// </summary>
        public virtual DateTime EventDatetime
        {
            get;
            set;
        }
    /// <summary>
    /// функциональный модуль-источник события
    /// </summary>
        public virtual string ModFrom
        {
            get;
            set;
        }
    /// <summary>
    /// функциональный модуль-адресат события
    /// </summary>
        public virtual string ModTo
        {
            get;
            set;
        }
    /// <summary>
    /// # #
    /// данные, 1-я составляющая , тип в зависимости от события
    /// </summary>
        public virtual string Data1
        {
            get;
            set;
        }
    /// <summary>
    /// данные, 2-я составляющая
    /// </summary>
        public virtual int? Data2
        {
            get;
            set;
        }
    /// <summary>
    /// данные, 3-я составляющая
    /// </summary>
        public virtual int? Data3
        {
            get;
            set;
        }
    /// <summary>
    /// данные, 4-я составляющая
    /// </summary>
        public virtual int? Data4
        {
            get;
            set;
        }
    /// <summary>
    /// # #
    /// первый непрочитанный номер (для события «Квитанция о пропуске»)
    /// </summary>
        public virtual int? FirstNum
        {
            get;
            set;
        }
    /// <summary>
    /// второй непрочитанный номер (для события «Квитанция о пропуске»)
    /// </summary>
        public virtual int? SecondNum
        {
            get;
            set;
        }
    /// <summary>
    /// имя выходного канала (производного от другого канала)
    /// </summary>
        public virtual string OtprLine
        {
            get;
            set;
        }
    /// <summary>
    /// предназначено для блокировки событийных сообщений
    /// </summary>
        public virtual sbyte? EventObr
        {
            get;
            set;
        }
    /// <summary>
    /// важность события
    /// </summary>
        public virtual string Importance
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(TblEvent).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='TblEvent'
         table='`tbl_events`'
         >
    <id name='EventId'
        column='`event_id`'
        >
      <generator class='increment'>
      </generator>
    </id>
    <property name='EventType'
              column='`event_type`'
              />
    <property name='EventDatetime'
              column='`event_datetime`'
              />
    <property name='ModFrom'
              column='`mod_from`'
              />
    <property name='ModTo'
              column='`mod_to`'
              />
    <property name='Data1'
              column='`Data1`'
              />
    <property name='Data2'
              column='`Data2`'
              />
    <property name='Data3'
              column='`Data3`'
              />
    <property name='Data4'
              column='`Data4`'
              />
    <property name='FirstNum'
              column='`first_num`'
              />
    <property name='SecondNum'
              column='`second_num`'
              />
    <property name='OtprLine'
              column='`otpr_line`'
              />
    <property name='EventObr'
              column='`event_obr`'
              />
    <property name='Importance'
              column='`Importance`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
