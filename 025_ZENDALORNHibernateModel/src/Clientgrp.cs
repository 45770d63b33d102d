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
    ///Объединенные группы клиентов
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Clientgrp
    {
        private IList<ClientgrpTlg> _clientgrpTlgs = new List<ClientgrpTlg>();
        private IList<Userclientgrp> _userclientgrps = new List<Userclientgrp>();
    
    
        public virtual decimal ClientgrpId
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
    
        public virtual bool Istlgbinding
        {
            get;
            set;
        }
    
        public virtual IList<ClientgrpTlg> ClientgrpTlgs
        {
            get 
            { 
                return _clientgrpTlgs; 
            }
            set
            {
                _clientgrpTlgs = value;
            }
        }
    
        public virtual IList<Userclientgrp> Userclientgrps
        {
            get 
            { 
                return _userclientgrps; 
            }
            set
            {
                _userclientgrps = value;
            }
        }
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Clientgrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Clientgrp'
         table='CLIENTGRP'
         >
    <id name='ClientgrpId'
        column='CLIENTGRP_ID'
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
    <property name='Istlgbinding'
              column='ISTLGBINDING'
              />
    <bag name='ClientgrpTlgs'
          inverse='false'
          >
      <key column='CLIENTGRP_ID' />
      <one-to-many class='ClientgrpTlg' />
    </bag>
    <bag name='Userclientgrps'
          inverse='true'
          >
      <key column='CLIENTGRP_ID' />
      <one-to-many class='Userclientgrp' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
