using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using NHibernate;
using NHibernate.Proxy;

namespace ZENDALOR.NHibernateModel
{
    using System.Diagnostics.CodeAnalysis;


    ///<summary>
    ///Airac
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Clairac
    {
    
        public virtual decimal ClairacId
        {
            get;
            set;
        }
    
        public virtual string Airacdate
        {
            get;
            set;
        }
    
        public virtual DateTime? Airacdatedate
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
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Clairac).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Clairac'
         table='CLAIRAC'
         >
    <id name='ClairacId'
        column='CLAIRAC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Airacdate'
              column='AIRACDATE'
              />
    <property name='Airacdatedate'
              column='AIRACDATEDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
