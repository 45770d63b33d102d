namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Linq;

    /// <summary>
    /// Запись маршрута в лицензировании выполнения полётов по расписанию, не по расписанию, чартерных перевозок
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Licroute
    {
        public virtual decimal LicrouteId { get; set; }

        public virtual decimal LicencesId { get; set; }

        public virtual Nullable<decimal> AvadminId { get; set; }

        public virtual Nullable<decimal> AirportsId { get; set; }

        public virtual Nullable<decimal> RegctrlId { get; set; }

        public virtual Nullable<decimal> TownId { get; set; }

        public virtual Nullable<decimal> StatesId { get; set; }

        public virtual Nullable<decimal> ZcId { get; set; }

        public virtual Nullable<bool> Isbreak { get; set; }

        public virtual Nullable<System.DateTime> Begindate { get; set; }

        public virtual Nullable<System.DateTime> Enddate { get; set; }

        public virtual string Remarks { get; set; }

        public virtual Nullable<bool> Iscargo { get; set; }

        public virtual Nullable<bool> Ispassenger { get; set; }

        public virtual string Typesourcemessage { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Zc Zc { get; set; }

        public virtual Airport Airports { get; set; }

        public virtual Avadmin Avadmin { get; set; }

        public virtual Licence Licences { get; set; }

        public virtual Regctrl Regctrl { get; set; }

        public virtual State States { get; set; }

        public virtual Town Town { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Licroute).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Licroute'
         table='LICROUTE'
         >
    <id name='LicrouteId'
        column='LICROUTE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='LicencesId'
              column='LICENCES_ID'
              />
    <property name='AvadminId'
              column='AVADMIN_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='RegctrlId'
              column='REGCTRL_ID'
              />
    <property name='TownId'
              column='TOWN_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='ZcId'
              column='ZC_ID'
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
    <property name='Iscargo'
              column='ISCARGO'
              />
    <property name='Ispassenger'
              column='ISPASSENGER'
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
    <many-to-one name='Zc' class='Zc' column='ZC_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Avadmin' class='Avadmin' column='AVADMIN_ID' insert='false' update='false' />
    <many-to-one name='Licences' class='Licence' column='LICENCES_ID' insert='false' update='false' />
    <many-to-one name='Regctrl' class='Regctrl' column='REGCTRL_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
    <many-to-one name='Town' class='Town' column='TOWN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // Licroute
}
