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
    ///Коммуникационные программы
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Commtech
    {
        private IList<Eaddress> _eaddresses = new List<Eaddress>();
        private IList<Emsg> _emsgs = new List<Emsg>();
        private IList<Webadre> _webadres = new List<Webadre>();
        private IList<Paramfrm> _paramfrms = new List<Paramfrm>();
    
    
        public virtual decimal CommtechId
        {
            get;
            set;
        }
    
        public virtual string Programname
        {
            get;
            set;
        }
    
        public virtual string Displayname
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
    
        public virtual IList<Eaddress> Eaddresses
        {
            get 
            { 
                return _eaddresses; 
            }
            set
            {
                _eaddresses = value;
            }
        }
    
        public virtual IList<Emsg> Emsgs
        {
            get 
            { 
                return _emsgs; 
            }
            set
            {
                _emsgs = value;
            }
        }
    
        public virtual IList<Webadre> Webadres
        {
            get 
            { 
                return _webadres; 
            }
            set
            {
                _webadres = value;
            }
        }
    
        public virtual IList<Paramfrm> Paramfrms
        {
            get 
            { 
                return _paramfrms; 
            }
            set
            {
                _paramfrms = value;
            }
        }
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Commtech).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Commtech'
         table='COMMTECH'
         >
    <id name='CommtechId'
        column='COMMTECH_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Programname'
              column='PROGRAMNAME'
              />
    <property name='Displayname'
              column='DISPLAYNAME'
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
    <bag name='Eaddresses'
          inverse='true'
          >
      <key column='COMMTECH_ID' />
      <one-to-many class='Eaddress' />
    </bag>
    <bag name='Emsgs'
          inverse='true'
          >
      <key column='COMMTECH_ID' />
      <one-to-many class='Emsg' />
    </bag>
    <bag name='Webadres'
          inverse='true'
          >
      <key column='COMMTECH_ID' />
      <one-to-many class='Webadre' />
    </bag>
    <bag name='Paramfrms'
          inverse='false'
          >
      <key column='COMMTECH_ID' />
      <one-to-many class='Paramfrm' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
