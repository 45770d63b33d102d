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
    ///Реквизиты договора
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Contrweb
    {
        private IList<Contrelm> _contrelms = new List<Contrelm>();
    
    
        public virtual decimal ContrwebId
        {
            get;
            set;
        }
    
        public virtual decimal ContrtypeId
        {
            get;
            set;
        }
    
        public virtual decimal WebusersId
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
    
        public virtual string Coment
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
    
        public virtual IList<Contrelm> Contrelms
        {
            get 
            { 
                return _contrelms; 
            }
            set
            {
                _contrelms = value;
            }
        }
    
        ///<summary>
        ///Тип Договора
        ///</summary>
        public virtual Contrtype Contrtype
        {
            get;
            set;
        }
    
        ///<summary>
        ///Пользователи сайта
        ///</summary>
        public virtual Webuser Webusers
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
                   assembly='" + typeof(Contrweb).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Contrweb'
         table='CONTRWEB'
         >
    <id name='ContrwebId'
        column='CONTRWEB_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ContrtypeId'
              column='CONTRTYPE_ID'
              />
    <property name='WebusersId'
              column='WEBUSERS_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Coment'
              column='COMENT'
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
    <bag name='Contrelms'
          inverse='true'
          >
      <key column='CONTRWEB_ID' />
      <one-to-many class='Contrelm' />
    </bag>
    <many-to-one name='Contrtype' class='Contrtype' column='CONTRTYPE_ID' insert='false' update='false' />
    <many-to-one name='Webusers' class='Webuser' column='WEBUSERS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
