using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Linq;
using NHibernate;
using NHibernate.Proxy;

namespace ZENDALOR.NHibernateModel
{
    using System.Diagnostics.CodeAnalysis;


    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Cestatus
    {
        private IList<Airldoc> _airldocsByCurCestatus = new List<Airldoc>();
        private IList<Airldoc> _airldocsByCestatus = new List<Airldoc>();
    
    
        public virtual decimal CestatusId
        {
            get;
            set;
        }
    
        public virtual string Cestatusname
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
    
        public virtual IList<Airldoc> AirldocsByCurCestatus
        {
            get 
            { 
                return _airldocsByCurCestatus; 
            }
            set
            {
                _airldocsByCurCestatus = value;
            }
        }
    
        public virtual IList<Airldoc> AirldocsByCestatus
        {
            get 
            { 
                return _airldocsByCestatus; 
            }
            set
            {
                _airldocsByCestatus = value;
            }
        }
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Cestatus).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Cestatus'
         table='CESTATUS'
         >
    <id name='CestatusId'
        column='CESTATUS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Cestatusname'
              column='CESTATUSNAME'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='AirldocsByCurCestatus'
          inverse='false'
          >
      <key column='CUR_CESTATUS_ID' />
      <one-to-many class='Airldoc' />
    </bag>
    <bag name='AirldocsByCestatus'
          inverse='false'
          >
      <key column='CESTATUS_ID' />
      <one-to-many class='Airldoc' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
