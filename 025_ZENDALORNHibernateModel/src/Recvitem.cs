namespace ZENDALOR.NHibernateModel
{
using System;
using System.Xml.Linq;
using System.Reflection;
    using System.CodeDom.Compiler;

    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Recvitem
    {
        public virtual decimal RecvitemId { get; set; }
        public virtual decimal? PointsId { get; set; }
        public virtual decimal? AirwaysId { get; set; }
        public virtual decimal? RulelevlId { get; set; }
        public virtual decimal? SegmsecId { get; set; }
        public virtual decimal? BrdpntsId { get; set; }
        public virtual decimal RecoveryId { get; set; }
        public virtual decimal? AirwsegmId { get; set; }
        public virtual string Typerecovery { get; set; }
        public virtual decimal? Longitude { get; set; }
        public virtual decimal? Latitude { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }

        public virtual Airway Airways { get; set; }

        public virtual Airwsegm Airwsegm { get; set; }

        public virtual Brdpnt Brdpnts { get; set; }

        public virtual Point Points { get; set; }

        public virtual Recovery Recovery { get; set; }

        public virtual Rulelevl Rulelevl { get; set; }

        public virtual Segmsec Segmsec { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.Recvitem).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Recvitem'
         table='RECVITEM'
         >
    <id name='RecvitemId'
        column='RECVITEM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PointsId'
              column='POINTS_ID'
              />
    <property name='AirwaysId'
              column='AIRWAYS_ID'
              />
    <property name='RulelevlId'
              column='RULELEVL_ID'
              />
    <property name='SegmsecId'
              column='SEGMSEC_ID'
              />
    <property name='BrdpntsId'
              column='BRDPNTS_ID'
              />
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <property name='AirwsegmId'
              column='AIRWSEGM_ID'
              />
    <property name='Typerecovery'
              column='TYPERECOVERY'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Latitude'
              column='LATITUDE'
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
    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />
    <many-to-one name='Airwsegm' class='Airwsegm' column='AIRWSEGM_ID' insert='false' update='false' />
    <many-to-one name='Brdpnts' class='Brdpnt' column='BRDPNTS_ID' insert='false' update='false' />
    <many-to-one name='Points' class='Point' column='POINTS_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Rulelevl' class='Rulelevl' column='RULELEVL_ID' insert='false' update='false' />
    <many-to-one name='Segmsec' class='Segmsec' column='SEGMSEC_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
