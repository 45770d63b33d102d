using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using System.Reflection;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Tabblob
    {
        #region Properties
        
        public virtual decimal TabblobId { get; set; }
        public virtual decimal? AirportsId { get; set; }
        public virtual string TrnsuserId { get; set; }
        public virtual decimal? AircraftId { get; set; }
        public virtual decimal? StarId { get; set; }
        public virtual decimal? SidId { get; set; }
        public virtual string Nametablob { get; set; }
        public virtual byte[] Datatabblob { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        #endregion
        #region Mapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Tabblob).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Tabblob'
         table='TABBLOB'
         >
    <id name='TabblobId'
        column='TABBLOB_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='TrnsuserId'
              column='TRNSUSER_ID'
              />
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='StarId'
              column='STAR_ID'
              />
    <property name='SidId'
              column='SID_ID'
              />
    <property name='Nametablob'
              column='NAMETABLOB'
              />
    <property name='Datatabblob'
              column='DATATABBLOB'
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
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
        #region Constructors

        public Tabblob()
        {
        }

        #endregion
    }
}
