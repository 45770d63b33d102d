using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class State
    {
        #region Properties
        
        public virtual decimal StatesId { get; set; }
        public virtual decimal? BrdzoneId { get; set; }
        public virtual string Iatalat2 { get; set; }
        public virtual string Cpdu { get; set; }
        public virtual string Icaolat3 { get; set; }
        public virtual string Codebank { get; set; }
        public virtual string Namelat { get; set; }
        public virtual string Namerus { get; set; }
        public virtual DateTime? Begindatesummer { get; set; }
        public virtual DateTime? Enddatesummer { get; set; }
        public virtual int? Amendmentsummer { get; set; }
        public virtual DateTime? Effectdate { get; set; }
        public virtual DateTime? Expirydate { get; set; }
        public virtual string Remarks { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<Avadmin> Avadmins
        {
            get { return _avadmins; }
            set { _avadmins = value; }
        }
        
        public virtual System.Collections.Generic.IList<Licroute> Licroutes
        {
            get { return _licroutes; }
            set { _licroutes = value; }
        }
        
        public virtual System.Collections.Generic.IList<Zc> Zcs
        {
            get { return _zcs; }
            set { _zcs = value; }
        }
        
        public virtual System.Collections.Generic.IList<Lcp> Lcps
        {
            get { return _lcps; }
            set { _lcps = value; }
        }
        
        public virtual System.Collections.Generic.IList<Plan> Plans
        {
            get { return _plans; }
            set { _plans = value; }
        }
        
        public virtual System.Collections.Generic.IList<Enterpr> Enterprs
        {
            get { return _enterprs; }
            set { _enterprs = value; }
        }
        
        public virtual System.Collections.Generic.IList<Holiday> Holidays
        {
            get { return _holidays; }
            set { _holidays = value; }
        }
        
        public virtual System.Collections.Generic.IList<StatGrp> StatGrps
        {
            get { return _statGrps; }
            set { _statGrps = value; }
        }
        
        public virtual System.Collections.Generic.IList<Regctrl> Regctrls
        {
            get { return _regctrls; }
            set { _regctrls = value; }
        }
        
        public virtual System.Collections.Generic.IList<Notam> Notams
        {
            get { return _notams; }
            set { _notams = value; }
        }
        
        public virtual System.Collections.Generic.IList<Prdrpl> Prdrpls
        {
            get { return _prdrpls; }
            set { _prdrpls = value; }
        }
        
        public virtual System.Collections.Generic.IList<Town> Towns
        {
            get { return _towns; }
            set { _towns = value; }
        }
        
        public virtual System.Collections.Generic.IList<Limdep> Limdeps
        {
            get { return _limdeps; }
            set { _limdeps = value; }
        }
        
        public virtual System.Collections.Generic.IList<Rplarch> Rplarches
        {
            get { return _rplarches; }
            set { _rplarches = value; }
        }
        
        public virtual System.Collections.Generic.IList<Fir> Firs
        {
            get { return _firs; }
            set { _firs = value; }
        }
        
        public virtual System.Collections.Generic.IList<Airport> Airports
        {
            get { return _airports; }
            set { _airports = value; }
        }
        
        public virtual System.Collections.Generic.IList<Rpl> Rpls
        {
            get { return _rpls; }
            set { _rpls = value; }
        }
        
        public virtual System.Collections.Generic.IList<Airline> Airlines
        {
            get { return _airlines; }
            set { _airlines = value; }
        }
        
        public virtual System.Collections.Generic.IList<Rstrarea> Rstrareas
        {
            get { return _rstrareas; }
            set { _rstrareas = value; }
        }
        
        public virtual Brdzone Brdzone { get; set; }
        
        #endregion
        #region Mapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(State).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='State'
         table='STATES'
         >
    <id name='StatesId'
        column='STATES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <property name='Iatalat2'
              column='IATALAT2'
              />
    <property name='Cpdu'
              column='CPDU'
              />
    <property name='Icaolat3'
              column='ICAOLAT3'
              />
    <property name='Codebank'
              column='CODEBANK'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Begindatesummer'
              column='BEGINDATESUMMER'
              />
    <property name='Enddatesummer'
              column='ENDDATESUMMER'
              />
    <property name='Amendmentsummer'
              column='AMENDMENTSUMMER'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Avadmins'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Avadmin' />
    </bag>
    <bag name='Licroutes'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Licroute' />
    </bag>
    <bag name='Zcs'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Zc' />
    </bag>
    <bag name='Lcps'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Plans'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Plan' />
    </bag>
    <bag name='Enterprs'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Enterpr' />
    </bag>
    <bag name='Holidays'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Holiday' />
    </bag>
    <bag name='StatGrps'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='StatGrp' />
    </bag>
    <bag name='Regctrls'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Regctrl' />
    </bag>
    <bag name='Notams'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Notam' />
    </bag>
    <bag name='Prdrpls'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Prdrpl' />
    </bag>
    <bag name='Towns'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Town' />
    </bag>
    <bag name='Limdeps'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Limdep' />
    </bag>
    <bag name='Rplarches'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='Firs'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Fir' />
    </bag>
    <bag name='Airports'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Airport' />
    </bag>
    <bag name='Rpls'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Rpl' />
    </bag>
    <bag name='Airlines'
          inverse='true'
          >
      <key column='STATES_ID' />
      <one-to-many class='Airline' />
    </bag>
    <bag name='Rstrareas'
          inverse='false'
          >
      <key column='STATES_ID' />
      <one-to-many class='Rstrarea' />
    </bag>
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
        #region Constructors

        public State()
        {
        }

        #endregion
        
        private IList<Avadmin> _avadmins = new List<Avadmin>();
        
        private IList<Licroute> _licroutes = new List<Licroute>();
        
        private IList<Zc> _zcs = new List<Zc>();
        
        private IList<Lcp> _lcps = new List<Lcp>();
        
        private IList<Plan> _plans = new List<Plan>();
        
        private IList<Enterpr> _enterprs = new List<Enterpr>();
        
        private IList<Holiday> _holidays = new List<Holiday>();
        
        private IList<StatGrp> _statGrps = new List<StatGrp>();
        
        private IList<Regctrl> _regctrls = new List<Regctrl>();
        
        private IList<Notam> _notams = new List<Notam>();
        
        private IList<Prdrpl> _prdrpls = new List<Prdrpl>();
        
        private IList<Town> _towns = new List<Town>();
        
        private IList<Limdep> _limdeps = new List<Limdep>();
        
        private IList<Rplarch> _rplarches = new List<Rplarch>();
        
        private IList<Fir> _firs = new List<Fir>();
        
        private IList<Airport> _airports = new List<Airport>();
        
        private IList<Rpl> _rpls = new List<Rpl>();
        
        private IList<Airline> _airlines = new List<Airline>();
        
        private IList<Rstrarea> _rstrareas = new List<Rstrarea>();
    }
}
