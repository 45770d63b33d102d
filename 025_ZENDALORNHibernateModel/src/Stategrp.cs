using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Stategrp
    {
        #region Properties
        
        public virtual decimal StategrpId { get; set; }
        public virtual string Namerus { get; set; }
        public virtual DateTime? Begindate { get; set; }
        public virtual DateTime? Enddate { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<StatGrp> StatGrps
        {
            get { return _statGrps; }
            set { _statGrps = value; }
        }
        
        public virtual System.Collections.Generic.IList<Limdep> Limdeps
        {
            get { return _limdeps; }
            set { _limdeps = value; }
        }
        
        #endregion
        #region Mapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Stategrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Stategrp'
         table='STATEGRP'
         >
    <id name='StategrpId'
        column='STATEGRP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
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
    <bag name='StatGrps'
          inverse='true'
          >
      <key column='STATEGRP_ID' />
      <one-to-many class='StatGrp' />
    </bag>
    <bag name='Limdeps'
          inverse='false'
          >
      <key column='STATEGRP_ID' />
      <one-to-many class='Limdep' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
        #region Constructors

        public Stategrp()
        {
        }

        #endregion
        
        private IList<StatGrp> _statGrps = new List<StatGrp>();
        
        private IList<Limdep> _limdeps = new List<Limdep>();
    }
}
