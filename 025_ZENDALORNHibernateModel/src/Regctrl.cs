namespace ZENDALOR.NHibernateModel
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
    using System.CodeDom.Compiler;

    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Regctrl
    {
        public virtual decimal RegctrlId { get; set; }
        public virtual decimal StatesId { get; set; }
        public virtual decimal? OrganizId { get; set; }
        public virtual decimal? RegRegctrlId { get; set; }
        public virtual decimal? AvadminId { get; set; }
        public virtual string Icaorus4 { get; set; }
        public virtual bool Regctrltype { get; set; }
        public virtual string Namerus { get; set; }
        public virtual string Digitalno1 { get; set; }
        public virtual string Digitalno2 { get; set; }
        public virtual string Codeaon { get; set; }
        public virtual DateTime? Effectdate { get; set; }
        public virtual DateTime? Expirydate { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual decimal? BrdzoneId { get; set; }

        public virtual IList<Licroute> Licroutes { get { return _licroutes; } set {_licroutes = value;} }

        public virtual IList<Zc> Zcs { get { return _zcs; } set {_zcs = value;} }

        public virtual IList<Licence> Licences { get { return _licences; } set {_licences = value;} }

        public virtual IList<Regctrl> Regctrls { get { return _regctrls; } set {_regctrls = value;} }

        public virtual IList<Fir> Firs { get { return _firs; } set {_firs = value;} }

        public virtual IList<Airline> Airlines { get { return _airlines; } set {_airlines = value;} }

        public virtual IList<Airport> Airports { get { return _airports; } set {_airports = value;} }

        public virtual Avadmin Avadmin { get; set; }

        public virtual Brdzone Brdzone { get; set; }

        public virtual Organiz Organiz { get; set; }

        public virtual Regctrl RegRegctrl { get; set; }

        public virtual State States { get; set; }

        private IList<Licroute> _licroutes = new List<Licroute>();
        private IList<Zc> _zcs = new List<Zc>();
        private IList<Licence> _licences = new List<Licence>();
        private IList<Regctrl> _regctrls = new List<Regctrl>();
        private IList<Fir> _firs = new List<Fir>();
        private IList<Airline> _airlines = new List<Airline>();
        private IList<Airport> _airports = new List<Airport>();

        internal static XDocument MappingXml
        {
            get
            {
return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.Regctrl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Regctrl'
         table='REGCTRL'
         >
    <id name='RegctrlId'
        column='REGCTRL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='RegRegctrlId'
              column='REG_REGCTRL_ID'
              />
    <property name='AvadminId'
              column='AVADMIN_ID'
              />
    <property name='Icaorus4'
              column='ICAORUS4'
              />
    <property name='Regctrltype'
              column='REGCTRLTYPE'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Digitalno1'
              column='DIGITALNO1'
              />
    <property name='Digitalno2'
              column='DIGITALNO2'
              />
    <property name='Codeaon'
              column='CODEAON'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <bag name='Licroutes'
          inverse='false'
          >
      <key column='REGCTRL_ID' />
      <one-to-many class='Licroute' />
    </bag>
    <bag name='Zcs'
          inverse='false'
          >
      <key column='REGCTRL_ID' />
      <one-to-many class='Zc' />
    </bag>
    <bag name='Licences'
          inverse='false'
          >
      <key column='REGCTRL_ID' />
      <one-to-many class='Licence' />
    </bag>
    <bag name='Regctrls'
          inverse='false'
          >
      <key column='REG_REGCTRL_ID' />
      <one-to-many class='Regctrl' />
    </bag>
    <bag name='Firs'
          inverse='false'
          >
      <key column='REGCTRL_ID' />
      <one-to-many class='Fir' />
    </bag>
    <bag name='Airlines'
          inverse='false'
          >
      <key column='REGCTRL_ID' />
      <one-to-many class='Airline' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='REGCTRL_ID' />
      <one-to-many class='Airport' />
    </bag>
    <many-to-one name='Avadmin' class='Avadmin' column='AVADMIN_ID' insert='false' update='false' />
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
    <many-to-one name='RegRegctrl' class='Regctrl' column='REG_REGCTRL_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
