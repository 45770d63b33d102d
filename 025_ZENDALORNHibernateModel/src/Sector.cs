using System;
using System.Collections;

namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Sector
    {
        public virtual decimal SectorsId { set; get; }
        public virtual Nullable<decimal> SpcclassId { set; get; }
        public virtual Nullable<decimal> AirportsId { set; get; }
        public virtual Nullable<decimal> FirsId { set; get; }
        public virtual Nullable<decimal> LcpId { set; get; }
        public virtual Nullable<decimal> AiritemId { set; get; }
        public virtual Nullable<decimal> BrdzoneId { set; get; }
        public virtual string Icaolat6 { set; get; }
        public virtual string Icaorus6 { set; get; }
        public virtual string Namelat { set; get; }
        public virtual string Namerus { set; get; }
        public virtual Nullable<Boolean> Isenglready { set; get; }
        public virtual string Sectordata { set; get; }
        public virtual string Signalcodesectorla { set; get; }
        public virtual string Signalcodesectorru { set; get; }
        public virtual Nullable<Boolean> Isrepeated { set; get; }
        public virtual Nullable<DateTime> Begindate { set; get; }
        public virtual Nullable<DateTime> Enddate { set; get; }
        public virtual Nullable<Boolean> Isdelete { set; get; }
        public virtual string Username { set; get; }
        public virtual Nullable<DateTime> Updatedate { set; get; }
        public virtual Nullable<decimal> RecoveryId { set; get; }

        private System.Collections.Generic.IList<Rulelevl> _rulelevls = new System.Collections.Generic.List<Rulelevl>();
        public virtual System.Collections.Generic.IList<Rulelevl> Rulelevls
        {
            get
            {
                return this._rulelevls;
            }
            set
            {
                this._rulelevls = value;
            }
        }

        private System.Collections.Generic.IList<Segmsec> _segmsecs = new System.Collections.Generic.List<Segmsec>();
        public virtual System.Collections.Generic.IList<Segmsec> Segmsecs
        {
            get
            {
                return this._segmsecs;
            }
            set
            {
                this._segmsecs = value;
            }
        }

        private System.Collections.Generic.IList<Routcomp> _routcomps = new System.Collections.Generic.List<Routcomp>();
        public virtual System.Collections.Generic.IList<Routcomp> Routcomps
        {
            get
            {
                return this._routcomps;
            }
            set
            {
                this._routcomps = value;
            }
        }
        public virtual Airitem Airitem { set; get; }
        public virtual Airport Airports { set; get; }
        public virtual Brdzone Brdzone { set; get; }
        public virtual Fir Firs { set; get; }
        public virtual Lcp Lcp { set; get; }
        public virtual Recovery Recovery { set; get; }
        public virtual Spcclass Spcclass { set; get; }

        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                return System.Xml.Linq.XDocument.Parse(
                @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Sector).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Sector'
         table='SECTORS'
         >
    <id name='SectorsId'
        column='SECTORS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='SpcclassId'
              column='SPCCLASS_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='LcpId'
              column='LCP_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <property name='Icaolat6'
              column='ICAOLAT6'
              />
    <property name='Icaorus6'
              column='ICAORUS6'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Isenglready'
              column='ISENGLREADY'
              />
    <property name='Sectordata'
              column='SECTORDATA'
              />
    <property name='Signalcodesectorla'
              column='SIGNALCODESECTORLA'
              />
    <property name='Signalcodesectorru'
              column='SIGNALCODESECTORRU'
              />
    <property name='Isrepeated'
              column='ISREPEATED'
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
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <bag name='Rulelevls'
          inverse='false'
          >
      <key column='SECTORS_ID' />
      <one-to-many class='Rulelevl' />
    </bag>
    <bag name='Segmsecs'
          inverse='true'
          >
      <key column='SECTORS_ID' />
      <one-to-many class='Segmsec' />
    </bag>
    <bag name='Routcomps'
          inverse='false'
          >
      <key column='SECTORS_ID' />
      <one-to-many class='Routcomp' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Lcp' class='Lcp' column='LCP_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Spcclass' class='Spcclass' column='SPCCLASS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }

}
