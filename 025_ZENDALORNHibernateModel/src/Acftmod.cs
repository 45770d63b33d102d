using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Acftmod
    {
        
        #region Properties
        
        public virtual decimal AcftmodId { get; set; }
        public virtual decimal AircraftId { get; set; }
        public virtual string Iatalat3 { get; set; }
        public virtual string Sirena { get; set; }
        public virtual string Modification { get; set; }
        public virtual string Modificationrus { get; set; }
        public virtual Int32? Maximumweight { get; set; }
        public virtual Int32? Maxlandingweight { get; set; }
        public virtual Int32? Weightemptyplan { get; set; }
        public virtual Decimal? Length { get; set; }
        public virtual Decimal? Chassisbase { get; set; }
        public virtual Decimal? Rutwidth { get; set; }
        public virtual Decimal? Span { get; set; }
        public virtual string Meteominimum { get; set; }
        public virtual Int32? Loadingcommerc { get; set; }
        public virtual Int32? Passengercount { get; set; }
        public virtual Decimal? Turnradius { get; set; }
        public virtual Int32? Windside { get; set; }
        public virtual Decimal? Countmahlimit { get; set; }
        public virtual Int32? Banklimit { get; set; }
        public virtual Boolean? Ispassenger { get; set; }
        public virtual Boolean? Iscargo { get; set; }
        public virtual Boolean? Isbasmodel { get; set; }
        public virtual Nullable<DateTime> Begindate { get; set; }
        public virtual Nullable<DateTime> Enddate { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }
        
        #endregion
        
        #region Child properties
        
        private IList<LicAcft> _licAcfts = new List<LicAcft>();
        private IList<Fleet> _fleets = new List<Fleet>();
        private IList<AprtV> _aprtVs = new List<AprtV>();
        
        public virtual IList<LicAcft> LicAcfts
        {
            get { return _licAcfts; }
            set { _licAcfts = value; }
        }
        
        public virtual IList<Fleet> Fleets
        {
            get { return _fleets; }
            set { _fleets = value; }
        }
        
        public virtual IList<AprtV> AprtVs
        {
            get { return _aprtVs; }
            set { _aprtVs = value; }
        }
        
        #endregion
        
        #region Parent properties
        
        public virtual Aircraft Aircraft { get; set; }
        #endregion
        
        #region Constructors

        public Acftmod()
        {
        }
        #endregion

        #region NHibernate mapping
        
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Acftmod).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Acftmod'
         table='ACFTMOD'
         >
    <id name='AcftmodId'
        column='ACFTMOD_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='Iatalat3'
              column='IATALAT3'
              />
    <property name='Sirena'
              column='SIRENA'
              />
    <property name='Modification'
              column='MODIFICATION'
              />
    <property name='Modificationrus'
              column='MODIFICATIONRUS'
              />
    <property name='Maximumweight'
              column='MAXIMUMWEIGHT'
              />
    <property name='Maxlandingweight'
              column='MAXLANDINGWEIGHT'
              />
    <property name='Weightemptyplan'
              column='WEIGHTEMPTYPLAN'
              />
    <property name='Length'
              column='LENGTH'
              />
    <property name='Chassisbase'
              column='CHASSISBASE'
              />
    <property name='Rutwidth'
              column='RUTWIDTH'
              />
    <property name='Span'
              column='SPAN'
              />
    <property name='Meteominimum'
              column='METEOMINIMUM'
              />
    <property name='Loadingcommerc'
              column='LOADINGCOMMERC'
              />
    <property name='Passengercount'
              column='PASSENGERCOUNT'
              />
    <property name='Turnradius'
              column='TURNRADIUS'
              />
    <property name='Windside'
              column='WINDSIDE'
              />
    <property name='Countmahlimit'
              column='COUNTMAHLIMIT'
              />
    <property name='Banklimit'
              column='BANKLIMIT'
              />
    <property name='Ispassenger'
              column='ISPASSENGER'
              />
    <property name='Iscargo'
              column='ISCARGO'
              />
    <property name='Isbasmodel'
              column='ISBASMODEL'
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
    <bag name='LicAcfts'
          inverse='false'
          >
      <key column='ACFTMOD_ID' />
      <one-to-many class='LicAcft' />
    </bag>
    <bag name='Fleets'
          inverse='true'
          >
      <key column='ACFTMOD_ID' />
      <one-to-many class='Fleet' />
    </bag>
    <bag name='AprtVs'
          inverse='false'
          >
      <key column='ACFTMOD_ID' />
      <one-to-many class='AprtV' />
    </bag>
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
