namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Linq;

    /// <summary>
    /// Запись воздушного судна в лицензировании выполнения полётов по расписанию, не по расписанию, чартерных перевозок
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class LicAcft
    {
        public virtual decimal LicAcftId { get; set; }

        public virtual Nullable<decimal> AircraftId { get; set; }

        public virtual Nullable<decimal> FleetId { get; set; }

        public virtual decimal LicencesId { get; set; }

        public virtual Nullable<decimal> AcftmodId { get; set; }

        public virtual Nullable<decimal> AcftgrpId { get; set; }

        public virtual Nullable<bool> Isbreak { get; set; }

        public virtual Nullable<System.DateTime> Begindate { get; set; }

        public virtual Nullable<System.DateTime> Enddate { get; set; }

        public virtual string Remarks { get; set; }

        public virtual Nullable<bool> Iseconomclass { get; set; }

        public virtual Nullable<bool> Isbisnesclass { get; set; }

        public virtual Nullable<bool> Isfirstclass { get; set; }

        public virtual Nullable<bool> Isvipclass { get; set; }

        public virtual string Typesourcemessage { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Acftgrp Acftgrp { get; set; }

        public virtual Acftmod Acftmod { get; set; }

        public virtual Aircraft Aircraft { get; set; }

        public virtual Fleet Fleet { get; set; }

        public virtual Licence Licences { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(LicAcft).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='LicAcft'
         table='LIC_ACFT'
         >
    <id name='LicAcftId'
        column='LIC_ACFT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='FleetId'
              column='FLEET_ID'
              />
    <property name='LicencesId'
              column='LICENCES_ID'
              />
    <property name='AcftmodId'
              column='ACFTMOD_ID'
              />
    <property name='AcftgrpId'
              column='ACFTGRP_ID'
              />
    <property name='Isbreak'
              column='ISBREAK'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Iseconomclass'
              column='ISECONOMCLASS'
              />
    <property name='Isbisnesclass'
              column='ISBISNESCLASS'
              />
    <property name='Isfirstclass'
              column='ISFIRSTCLASS'
              />
    <property name='Isvipclass'
              column='ISVIPCLASS'
              />
    <property name='Typesourcemessage'
              column='TYPESOURCEMESSAGE'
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
    <many-to-one name='Acftgrp' class='Acftgrp' column='ACFTGRP_ID' insert='false' update='false' />
    <many-to-one name='Acftmod' class='Acftmod' column='ACFTMOD_ID' insert='false' update='false' />
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
    <many-to-one name='Fleet' class='Fleet' column='FLEET_ID' insert='false' update='false' />
    <many-to-one name='Licences' class='Licence' column='LICENCES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // LicAcft
}
