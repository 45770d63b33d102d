using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Linq;
using NHibernate;
using NHibernate.Proxy;

namespace ZENDALOR.NHibernateModel
{
    using System.Diagnostics.CodeAnalysis;


    ///<summary>
    ///Тип Договора
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Contrtype
    {
        private IList<Contrweb> _contrwebs = new List<Contrweb>();
        private IList<Appcontr> _appcontrs = new List<Appcontr>();
    
    
        public virtual decimal ContrtypeId
        {
            get;
            set;
        }
    
        public virtual string Namerus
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
    
        public virtual IList<Contrweb> Contrwebs
        {
            get 
            { 
                return _contrwebs; 
            }
            set
            {
                _contrwebs = value;
            }
        }
    
        public virtual IList<Appcontr> Appcontrs
        {
            get 
            { 
                return _appcontrs; 
            }
            set
            {
                _appcontrs = value;
            }
        }
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Contrtype).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Contrtype'
         table='CONTRTYPE'
         >
    <id name='ContrtypeId'
        column='CONTRTYPE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Namerus'
              column='NAMERUS'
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
    <bag name='Contrwebs'
          inverse='true'
          >
      <key column='CONTRTYPE_ID' />
      <one-to-many class='Contrweb' />
    </bag>
    <bag name='Appcontrs'
          inverse='true'
          >
      <key column='CONTRTYPE_ID' />
      <one-to-many class='Appcontr' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
