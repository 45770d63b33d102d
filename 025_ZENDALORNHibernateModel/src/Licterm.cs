namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Linq;

    /// <summary>
    /// Этапы в лицензировании выполнения полётов по расписанию и не по расписанию
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Licterm
    {
        public virtual decimal LictermsId { get; set; }

        public virtual Nullable<decimal> AircraftId { get; set; }

        public virtual decimal LicencesId { get; set; }

        public virtual Nullable<decimal> BeginAirportsId { get; set; }

        public virtual Nullable<decimal> BeginTownId { get; set; }

        public virtual Nullable<decimal> EndTownId { get; set; }

        public virtual Nullable<decimal> EndAirportsId { get; set; }

        public virtual Nullable<System.DateTime> Begindate { get; set; }

        public virtual Nullable<System.DateTime> Enddate { get; set; }

        public virtual Nullable<decimal> Countflight { get; set; }

        public virtual Nullable<decimal> Countchair { get; set; }

        public virtual Nullable<decimal> Percentquota { get; set; }

        public virtual Nullable<int> Countinterval { get; set; }

        public virtual string Typeinterval { get; set; }

        public virtual string Typesourcemessage { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Aircraft Aircraft { get; set; }

        public virtual Airport BeginAirports { get; set; }

        public virtual Airport EndAirports { get; set; }

        public virtual Licence Licences { get; set; }

        public virtual Town BeginTown { get; set; }

        public virtual Town EndTown { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Licterm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Licterm'
         table='LICTERMS'
         >
    <id name='LictermsId'
        column='LICTERMS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='LicencesId'
              column='LICENCES_ID'
              />
    <property name='BeginAirportsId'
              column='BEGIN_AIRPORTS_ID'
              />
    <property name='BeginTownId'
              column='BEGIN_TOWN_ID'
              />
    <property name='EndTownId'
              column='END_TOWN_ID'
              />
    <property name='EndAirportsId'
              column='END_AIRPORTS_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Countflight'
              column='COUNTFLIGHT'
              />
    <property name='Countchair'
              column='COUNTCHAIR'
              />
    <property name='Percentquota'
              column='PERCENTQUOTA'
              />
    <property name='Countinterval'
              column='COUNTINTERVAL'
              />
    <property name='Typeinterval'
              column='TYPEINTERVAL'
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
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
    <many-to-one name='BeginAirports' class='Airport' column='BEGIN_AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='EndAirports' class='Airport' column='END_AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Licences' class='Licence' column='LICENCES_ID' insert='false' update='false' />
    <many-to-one name='BeginTown' class='Town' column='BEGIN_TOWN_ID' insert='false' update='false' />
    <many-to-one name='EndTown' class='Town' column='END_TOWN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // Licterm
}
