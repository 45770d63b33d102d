using System;
using System.Collections;

namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rulelevl
    {
        public virtual decimal RulelevlId { set; get; }
        public virtual Nullable<decimal> SectorsId { set; get; }
        public virtual Nullable<decimal> AiritemId { set; get; }
        public virtual Nullable<decimal> AirwsegmId { set; get; }
        public virtual Nullable<decimal> Lowlevel { set; get; }
        public virtual Nullable<decimal> Highlevel { set; get; }
        public virtual Nullable<Boolean> Unitaltitude { set; get; }
        public virtual string Direction { set; get; }
        public virtual Nullable<Boolean> Isusevsuvd { set; get; }
        public virtual Nullable<Boolean> Isrf { set; get; }
        public virtual Nullable<DateTime> Begindate { set; get; }
        public virtual Nullable<DateTime> Enddate { set; get; }
        public virtual Nullable<Boolean> Isdelete { set; get; }
        public virtual string Username { set; get; }
        public virtual Nullable<DateTime> Updatedate { set; get; }
        public virtual Nullable<decimal> RecoveryId { set; get; }

        private System.Collections.Generic.IList<Recvitem> _recvitems = new System.Collections.Generic.List<Recvitem>();
        public virtual System.Collections.Generic.IList<Recvitem> Recvitems
        {
            get
            {
                return this._recvitems;
            }
            set
            {
                this._recvitems = value;
            }
        }
        public virtual Airitem Airitem { set; get; }
        public virtual Airwsegm Airwsegm { set; get; }
        public virtual Recovery Recovery { set; get; }
        public virtual Sector Sectors { set; get; }

        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                return System.Xml.Linq.XDocument.Parse(
                @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Rulelevl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rulelevl'
         table='RULELEVL'
         >
    <id name='RulelevlId'
        column='RULELEVL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='SectorsId'
              column='SECTORS_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='AirwsegmId'
              column='AIRWSEGM_ID'
              />
    <property name='Lowlevel'
              column='LOWLEVEL'
              />
    <property name='Highlevel'
              column='HIGHLEVEL'
              />
    <property name='Unitaltitude'
              column='UNITALTITUDE'
              />
    <property name='Direction'
              column='DIRECTION'
              />
    <property name='Isusevsuvd'
              column='ISUSEVSUVD'
              />
    <property name='Isrf'
              column='ISRF'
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
    <bag name='Recvitems'
          inverse='false'
          >
      <key column='RULELEVL_ID' />
      <one-to-many class='Recvitem' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airwsegm' class='Airwsegm' column='AIRWSEGM_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Sectors' class='Sector' column='SECTORS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }

}
