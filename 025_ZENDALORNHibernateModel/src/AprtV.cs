using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class AprtV
	{
		public virtual System.Decimal AprtvsId { get; set; }
		public virtual System.Nullable<System.Decimal> AcftmodId { get; set; }
		public virtual System.Nullable<System.Decimal> AcftgrpId { get; set; }
		public virtual System.Decimal AirportsId { get; set; }
		public virtual System.Nullable<System.Decimal> AircraftId { get; set; }
		public virtual System.Nullable<System.DateTime> Begindate { get; set; }
		public virtual System.Nullable<System.DateTime> Enddate { get; set; }
		public virtual System.Nullable<System.Boolean> Ispermission { get; set; }
		public virtual System.Nullable<System.Int32> Timeleadout { get; set; }
		public virtual System.Nullable<System.Int32> Timeleadin { get; set; }
		public virtual System.String Aprtvscomment { get; set; }
		public virtual System.Boolean Isagreed { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual System.Nullable<System.Decimal> AiritemId { get; set; }
		public virtual Acftgrp Acftgrp { get; set; }
		public virtual Acftmod Acftmod { get; set; }
		public virtual Aircraft Aircraft { get; set; }
		public virtual Airitem Airitem { get; set; }
		public virtual Airport Airports { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(AprtV).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='AprtV'
         table='APRT_VS'
         >
    <id name='AprtvsId'
        column='APRTVS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AcftmodId'
              column='ACFTMOD_ID'
              />
    <property name='AcftgrpId'
              column='ACFTGRP_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Ispermission'
              column='ISPERMISSION'
              />
    <property name='Timeleadout'
              column='TIMELEADOUT'
              />
    <property name='Timeleadin'
              column='TIMELEADIN'
              />
    <property name='Aprtvscomment'
              column='APRTVSCOMMENT'
              />
    <property name='Isagreed'
              column='ISAGREED'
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
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <many-to-one name='Acftgrp' class='Acftgrp' column='ACFTGRP_ID' insert='false' update='false' />
    <many-to-one name='Acftmod' class='Acftmod' column='ACFTMOD_ID' insert='false' update='false' />
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
	}
}
