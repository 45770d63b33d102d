using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Organiz (отображает таблицу: ORGANIZ)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Organiz {
    
    public virtual decimal OrganizId { get; set; }
    
    public virtual string Adr1Rus { get; set; }
    
    public virtual string Adr1Lat { get; set; }
    
    public virtual string Adr2Lat { get; set; }
    
    public virtual string Adr2Rus { get; set; }
    
    public virtual string Adranc { get; set; }
    
    public virtual string Mail { get; set; }
    
    public virtual string Atel { get; set; }
    
    public virtual string Telex { get; set; }
    
    public virtual string Internet { get; set; }
    
    public virtual string Inn { get; set; }
    
    public virtual string Kpp { get; set; }
    
    public virtual string Okonh { get; set; }
    
    public virtual string Okpo { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual string Ogrn { get; set; }
    
    public virtual string Okato { get; set; }
    
    public virtual IList<Avadmin> Avadmins {
      get { return _avadmins; }
      set { _avadmins = value; }
    }
    private IList<Avadmin> _avadmins = new List<Avadmin>();
    
    public virtual IList<Zc> Zcs {
      get { return _zcs; }
      set { _zcs = value; }
    }
    private IList<Zc> _zcs = new List<Zc>();
    
    public virtual IList<Lcp> Lcps {
      get { return _lcps; }
      set { _lcps = value; }
    }
    private IList<Lcp> _lcps = new List<Lcp>();
    
    public virtual IList<Email> Emails {
      get { return _emails; }
      set { _emails = value; }
    }
    private IList<Email> _emails = new List<Email>();
    
    public virtual IList<Enterpr> Enterprs {
      get { return _enterprs; }
      set { _enterprs = value; }
    }
    private IList<Enterpr> _enterprs = new List<Enterpr>();
    
    public virtual IList<Currrekv> Currrekvs {
      get { return _currrekvs; }
      set { _currrekvs = value; }
    }
    private IList<Currrekv> _currrekvs = new List<Currrekv>();
    
    public virtual IList<Interorg> Interorgs {
      get { return _interorgs; }
      set { _interorgs = value; }
    }
    private IList<Interorg> _interorgs = new List<Interorg>();
    
    public virtual IList<Regctrl> Regctrls {
      get { return _regctrls; }
      set { _regctrls = value; }
    }
    private IList<Regctrl> _regctrls = new List<Regctrl>();
    
    public virtual IList<Aftnsitum> Aftnsita {
      get { return _aftnsita; }
      set { _aftnsita = value; }
    }
    private IList<Aftnsitum> _aftnsita = new List<Aftnsitum>();
    
    public virtual IList<Depart> Departs {
      get { return _departs; }
      set { _departs = value; }
    }
    private IList<Depart> _departs = new List<Depart>();
    
    public virtual IList<Intrekv> Intrekvs {
      get { return _intrekvs; }
      set { _intrekvs = value; }
    }
    private IList<Intrekv> _intrekvs = new List<Intrekv>();
    
    public virtual IList<Fir> Firs {
      get { return _firs; }
      set { _firs = value; }
    }
    private IList<Fir> _firs = new List<Fir>();
    
    public virtual IList<Airport> Airports {
      get { return _airports; }
      set { _airports = value; }
    }
    private IList<Airport> _airports = new List<Airport>();
    
    public virtual IList<Telfax> Telfaxes {
      get { return _telfaxes; }
      set { _telfaxes = value; }
    }
    private IList<Telfax> _telfaxes = new List<Telfax>();
    
    public virtual IList<Employee> Employees {
      get { return _employees; }
      set { _employees = value; }
    }
    private IList<Employee> _employees = new List<Employee>();
    
    public virtual IList<Airline> Airlines {
      get { return _airlines; }
      set { _airlines = value; }
    }
    private IList<Airline> _airlines = new List<Airline>();
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Organiz).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Organiz'
         table='ORGANIZ'
         >
    <id name='OrganizId'
        column='ORGANIZ_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Adr1Rus'
              column='ADR1RUS'
              />
    <property name='Adr1Lat'
              column='ADR1LAT'
              />
    <property name='Adr2Lat'
              column='ADR2LAT'
              />
    <property name='Adr2Rus'
              column='ADR2RUS'
              />
    <property name='Adranc'
              column='ADRANC'
              />
    <property name='Mail'
              column='MAIL'
              />
    <property name='Atel'
              column='ATEL'
              />
    <property name='Telex'
              column='TELEX'
              />
    <property name='Internet'
              column='INTERNET'
              />
    <property name='Inn'
              column='INN'
              />
    <property name='Kpp'
              column='KPP'
              />
    <property name='Okonh'
              column='OKONH'
              />
    <property name='Okpo'
              column='OKPO'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Ogrn'
              column='OGRN'
              />
    <property name='Okato'
              column='OKATO'
              />
    <bag name='Avadmins'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Avadmin' />
    </bag>
    <bag name='Zcs'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Zc' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Emails'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Email' />
    </bag>
    <bag name='Enterprs'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Enterpr' />
    </bag>
    <bag name='Currrekvs'
          inverse='true'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Currrekv' />
    </bag>
    <bag name='Interorgs'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Interorg' />
    </bag>
    <bag name='Regctrls'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Regctrl' />
    </bag>
    <bag name='Aftnsita'
          inverse='true'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Aftnsitum' />
    </bag>
    <bag name='Departs'
          inverse='true'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Depart' />
    </bag>
    <bag name='Intrekvs'
          inverse='true'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Intrekv' />
    </bag>
    <bag name='Firs'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Fir' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Airport' />
    </bag>
    <bag name='Telfaxes'
          inverse='true'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Telfax' />
    </bag>
    <bag name='Employees'
          inverse='true'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Employee' />
    </bag>
    <bag name='Airlines'
          inverse='false'
          >
      <key column='ORGANIZ_ID' />
      <one-to-many class='Airline' />
    </bag>
  </class>
</hibernate-mapping>");
      }
    }
  }
}
