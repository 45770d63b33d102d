using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using NHibernate;
using NHibernate.Proxy;

namespace ZENDALOR.NHibernateModel
{
    using System.Diagnostics.CodeAnalysis;


    ///<summary>
    ///Расписание Приема Передачи в канал связи по договору
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Contrshd
    {
    
        public virtual decimal ContrshdId
        {
            get;
            set;
        }
    
        public virtual decimal ContrelmId
        {
            get;
            set;
        }
    
        public virtual string DaysSched
        {
            get;
            set;
        }
    
        public virtual string Timeofday
        {
            get;
            set;
        }
    
        public virtual int? Timeint
        {
            get;
            set;
        }
    
        public virtual bool? Isautosched
        {
            get;
            set;
        }
    
        public virtual bool? Isdelete
        {
            get;
            set;
        }
    
        public virtual string Username
        {
            get;
            set;
        }
    
        public virtual DateTime? Updatedate
        {
            get;
            set;
        }
    
        ///<summary>
        ///Элементы договоров
        ///</summary>
        public virtual Contrelm Contrelm
        {
            get;
            set;
        }
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Contrshd).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Contrshd'
         table='CONTRSHD'
         >
    <id name='ContrshdId'
        column='CONTRSHD_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ContrelmId'
              column='CONTRELM_ID'
              />
    <property name='DaysSched'
              column='DAYS_SCHED'
              />
    <property name='Timeofday'
              column='TIMEOFDAY'
              />
    <property name='Timeint'
              column='TIMEINT'
              />
    <property name='Isautosched'
              column='ISAUTOSCHED'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <many-to-one name='Contrelm' class='Contrelm' column='CONTRELM_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
