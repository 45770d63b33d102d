namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Airline
    {
        public virtual decimal AirlinesId { get; set; }
        public virtual Nullable<decimal> AirAirlinesId { get; set; }
        public virtual Nullable<decimal> RegctrlId { get; set; }
        public virtual Nullable<decimal> AvadminId { get; set; }
        public virtual decimal StatesId { get; set; }
        public virtual decimal OrgformId { get; set; }
        public virtual Nullable<decimal> OrganizId { get; set; }
        public virtual string Iatalat2 { get; set; }
        public virtual string Namelat { get; set; }
        public virtual string Shortnamelat { get; set; }
        public virtual string Shortnamerus { get; set; }
        public virtual string Fullnamelat { get; set; }
        public virtual string Fullnamerus { get; set; }
        public virtual Nullable<bool> Ischarteronly { get; set; }
        public virtual Nullable<bool> Isintercis { get; set; }
        public virtual string Coment { get; set; }
        public virtual string Opertype { get; set; }
        public virtual Nullable<bool> Isaon { get; set; }
        public virtual Nullable<bool> Isbusiness { get; set; }
        public virtual Nullable<decimal> FasIsn { get; set; }
        public virtual Nullable<bool> Ismustce { get; set; }
        public virtual Nullable<bool> Isusefullnamelat { get; set; }
        public virtual Nullable<DateTime> Effectdate { get; set; }
        public virtual Nullable<DateTime> Expirydate { get; set; }
        public virtual Nullable<bool> Businesstype { get; set; }
        public virtual Nullable<bool> Sendtype { get; set; }
        public virtual bool Expirytype { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }
        public virtual string Namejp { get; set; }
        public virtual Nullable<bool> Isusefullnamerus { get; set; }
        public virtual Nullable<decimal> AvstTypeId { get; set; }
        public virtual string Airlcoment { get; set; }
        public virtual Nullable<bool> Issbornik { get; set; }
        public virtual Nullable<bool> Islangrusstaff { get; set; }

        public virtual System.Collections.Generic.IList<Licence> LicencesByAirlines
        {
            get { return _licencesByAirlines; }
            set { _licencesByAirlines = value; }
        }

        public virtual System.Collections.Generic.IList<Licence> LicencesByFlagAirlines
        {
            get { return _licencesByFlagAirlines; }
            set { _licencesByFlagAirlines = value; }
        }

        public virtual System.Collections.Generic.IList<Limcomp> Limcomps
        {
            get { return _limcomps; }
            set { _limcomps = value; }
        }

        public virtual System.Collections.Generic.IList<Airlden> Airldens
        {
            get { return _airldens; }
            set { _airldens = value; }
        }

        public virtual System.Collections.Generic.IList<Rplinlim> Rplinlims
        {
            get { return _rplinlims; }
            set { _rplinlims = value; }
        }

        public virtual System.Collections.Generic.IList<Airlhist> Airlhists
        {
            get { return _airlhists; }
            set { _airlhists = value; }
        }

        public virtual System.Collections.Generic.IList<Airlchrt> Airlchrts
        {
            get { return _airlchrts; }
            set { _airlchrts = value; }
        }

        public virtual System.Collections.Generic.IList<Airldoc> Airldocs
        {
            get { return _airldocs; }
            set { _airldocs = value; }
        }

        public virtual System.Collections.Generic.IList<Assign> AssignsByAssAirlines
        {
            get { return _assignsByAssAirlines; }
            set { _assignsByAssAirlines = value; }
        }

        public virtual System.Collections.Generic.IList<Assign> AssignsByOrgAirlines
        {
            get { return _assignsByOrgAirlines; }
            set { _assignsByOrgAirlines = value; }
        }

        public virtual System.Collections.Generic.IList<Airlvrf> Airlvrves
        {
            get { return _airlvrves; }
            set { _airlvrves = value; }
        }

        public virtual System.Collections.Generic.IList<Airlflt> Airlflts
        {
            get { return _airlflts; }
            set { _airlflts = value; }
        }

        public virtual System.Collections.Generic.IList<Airline> Airlines
        {
            get { return _airlines; }
            set { _airlines = value; }
        }

        public virtual System.Collections.Generic.IList<Airlbase> Airlbases
        {
            get { return _airlbases; }
            set { _airlbases = value; }
        }

        public virtual Airline AirAirlines { get; set; }

        public virtual Avadmin Avadmin { get; set; }

        public virtual AvstType AvstType { get; set; }

        public virtual Organiz Organiz { get; set; }

        public virtual Orgform Orgform { get; set; }

        public virtual Regctrl Regctrl { get; set; }

        public virtual State States { get; set; }

        private System.Collections.Generic.IList<Licence> _licencesByAirlines = new System.Collections.Generic.List<Licence>();
        private System.Collections.Generic.IList<Licence> _licencesByFlagAirlines = new System.Collections.Generic.List<Licence>();
        private System.Collections.Generic.IList<Limcomp> _limcomps = new System.Collections.Generic.List<Limcomp>();
        private System.Collections.Generic.IList<Airlden> _airldens = new System.Collections.Generic.List<Airlden>();
        private System.Collections.Generic.IList<Rplinlim> _rplinlims = new System.Collections.Generic.List<Rplinlim>();
        private System.Collections.Generic.IList<Airlhist> _airlhists = new System.Collections.Generic.List<Airlhist>();
        private System.Collections.Generic.IList<Airlchrt> _airlchrts = new System.Collections.Generic.List<Airlchrt>();
        private System.Collections.Generic.IList<Airldoc> _airldocs = new System.Collections.Generic.List<Airldoc>();
        private System.Collections.Generic.IList<Assign> _assignsByAssAirlines = new System.Collections.Generic.List<Assign>();
        private System.Collections.Generic.IList<Assign> _assignsByOrgAirlines = new System.Collections.Generic.List<Assign>();
        private System.Collections.Generic.IList<Airlvrf> _airlvrves = new System.Collections.Generic.List<Airlvrf>();
        private System.Collections.Generic.IList<Airlflt> _airlflts = new System.Collections.Generic.List<Airlflt>();
        private System.Collections.Generic.IList<Airline> _airlines = new System.Collections.Generic.List<Airline>();
        private System.Collections.Generic.IList<Airlbase> _airlbases = new System.Collections.Generic.List<Airlbase>();

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airline).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airline'
         table='AIRLINES'
         >
    <id name='AirlinesId'
        column='AIRLINES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirAirlinesId'
              column='AIR_AIRLINES_ID'
              />
    <property name='RegctrlId'
              column='REGCTRL_ID'
              />
    <property name='AvadminId'
              column='AVADMIN_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='OrgformId'
              column='ORGFORM_ID'
              />
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='Iatalat2'
              column='IATALAT2'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Shortnamelat'
              column='SHORTNAMELAT'
              />
    <property name='Shortnamerus'
              column='SHORTNAMERUS'
              />
    <property name='Fullnamelat'
              column='FULLNAMELAT'
              />
    <property name='Fullnamerus'
              column='FULLNAMERUS'
              />
    <property name='Ischarteronly'
              column='ISCHARTERONLY'
              />
    <property name='Isintercis'
              column='ISINTERCIS'
              />
    <property name='Coment'
              column='COMENT'
              />
    <property name='Opertype'
              column='OPERTYPE'
              />
    <property name='Isaon'
              column='ISAON'
              />
    <property name='Isbusiness'
              column='ISBUSINESS'
              />
    <property name='FasIsn'
              column='FAS_ISN'
              />
    <property name='Ismustce'
              column='ISMUSTCE'
              />
    <property name='Isusefullnamelat'
              column='ISUSEFULLNAMELAT'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
              />
    <property name='Businesstype'
              column='BUSINESSTYPE'
              />
    <property name='Sendtype'
              column='SENDTYPE'
              />
    <property name='Expirytype'
              column='EXPIRYTYPE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Namejp'
              column='NAMEJP'
              />
    <property name='Isusefullnamerus'
              column='ISUSEFULLNAMERUS'
              />
    <property name='AvstTypeId'
              column='AVST_TYPE_ID'
              />
    <property name='Airlcoment'
              column='AIRLCOMENT'
              />
    <property name='Issbornik'
              column='ISSBORNIK'
              />
    <property name='Islangrusstaff'
              column='ISLANGRUSSTAFF'
              />
    <bag name='LicencesByAirlines'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Licence' />
    </bag>
    <bag name='LicencesByFlagAirlines'
          inverse='false'
          >
      <key column='FLAG_AIRLINES_ID' />
      <one-to-many class='Licence' />
    </bag>
    <bag name='Limcomps'
          inverse='false'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Limcomp' />
    </bag>
    <bag name='Airldens'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airlden' />
    </bag>
    <bag name='Rplinlims'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Rplinlim' />
    </bag>
    <bag name='Airlhists'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airlhist' />
    </bag>
    <bag name='Airlchrts'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airlchrt' />
    </bag>
    <bag name='Airldocs'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airldoc' />
    </bag>
    <bag name='AssignsByAssAirlines'
          inverse='false'
          >
      <key column='ASS_AIRLINES_ID' />
      <one-to-many class='Assign' />
    </bag>
    <bag name='AssignsByOrgAirlines'
          inverse='false'
          >
      <key column='ORG_AIRLINES_ID' />
      <one-to-many class='Assign' />
    </bag>
    <bag name='Airlvrves'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airlvrf' />
    </bag>
    <bag name='Airlflts'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airlflt' />
    </bag>
    <bag name='Airlines'
          inverse='false'
          >
      <key column='AIR_AIRLINES_ID' />
      <one-to-many class='Airline' />
    </bag>
    <bag name='Airlbases'
          inverse='true'
          >
      <key column='AIRLINES_ID' />
      <one-to-many class='Airlbase' />
    </bag>
    <many-to-one name='AirAirlines' class='Airline' column='AIR_AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='Avadmin' class='Avadmin' column='AVADMIN_ID' insert='false' update='false' />
    <many-to-one name='AvstType' class='AvstType' column='AVST_TYPE_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
    <many-to-one name='Orgform' class='Orgform' column='ORGFORM_ID' insert='false' update='false' />
    <many-to-one name='Regctrl' class='Regctrl' column='REGCTRL_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

    }
}
