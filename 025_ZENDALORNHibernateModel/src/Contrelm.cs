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
    ///Элементы договоров
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Contrelm
    {
        private IList<Trnsuser> _trnsusers = new List<Trnsuser>();
        private IList<Elmfmt> _elmfmts = new List<Elmfmt>();
        private IList<Paramfct> _paramfcts = new List<Paramfct>();
        private IList<Contrshd> _contrshds = new List<Contrshd>();
    
    
        public virtual decimal ContrelmId
        {
            get;
            set;
        }
    
        public virtual decimal? AdrctgId
        {
            get;
            set;
        }
    
        public virtual decimal ContrwebId
        {
            get;
            set;
        }
    
        public virtual decimal DatactgId
        {
            get;
            set;
        }
    
        public virtual string Contractdescription
        {
            get;
            set;
        }
    
        public virtual DateTime? Begindate
        {
            get;
            set;
        }
    
        public virtual DateTime? Enddate
        {
            get;
            set;
        }
    
        public virtual bool? Isactivecontrelm
        {
            get;
            set;
        }
    
        public virtual bool? Isack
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
    
        public virtual IList<Trnsuser> Trnsusers
        {
            get 
            { 
                return _trnsusers; 
            }
            set
            {
                _trnsusers = value;
            }
        }
    
        public virtual IList<Elmfmt> Elmfmts
        {
            get 
            { 
                return _elmfmts; 
            }
            set
            {
                _elmfmts = value;
            }
        }
    
        public virtual IList<Paramfct> Paramfcts
        {
            get 
            { 
                return _paramfcts; 
            }
            set
            {
                _paramfcts = value;
            }
        }
    
        public virtual IList<Contrshd> Contrshds
        {
            get 
            { 
                return _contrshds; 
            }
            set
            {
                _contrshds = value;
            }
        }
    
        public virtual Adrctg Adrctg
        {
            get;
            set;
        }
    
        public virtual Contrweb Contrweb
        {
            get;
            set;
        }
    
        public virtual Datactg Datactg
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
                   assembly='" + typeof(Contrelm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Contrelm'
         table='CONTRELM'
         >
    <id name='ContrelmId'
        column='CONTRELM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AdrctgId'
              column='ADRCTG_ID'
              />
    <property name='ContrwebId'
              column='CONTRWEB_ID'
              />
    <property name='DatactgId'
              column='DATACTG_ID'
              />
    <property name='Contractdescription'
              column='CONTRACTDESCRIPTION'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Isactivecontrelm'
              column='ISACTIVECONTRELM'
              />
    <property name='Isack'
              column='ISACK'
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
    <bag name='Trnsusers'
          inverse='true'
          >
      <key column='CONTRELM_ID' />
      <one-to-many class='Trnsuser' />
    </bag>
    <bag name='Elmfmts'
          inverse='true'
          >
      <key column='CONTRELM_ID' />
      <one-to-many class='Elmfmt' />
    </bag>
    <bag name='Paramfcts'
          inverse='false'
          >
      <key column='CONTRELM_ID' />
      <one-to-many class='Paramfct' />
    </bag>
    <bag name='Contrshds'
          inverse='true'
          >
      <key column='CONTRELM_ID' />
      <one-to-many class='Contrshd' />
    </bag>
    <many-to-one name='Adrctg' class='Adrctg' column='ADRCTG_ID' insert='false' update='false' />
    <many-to-one name='Contrweb' class='Contrweb' column='CONTRWEB_ID' insert='false' update='false' />
    <many-to-one name='Datactg' class='Datactg' column='DATACTG_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
