using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Aircraft
  {
    public virtual decimal AircraftId { get; set; }
    public virtual string Namelat { get; set; }
    public virtual string Namerus { get; set; }
    public virtual string Description { get; set; }
    public virtual int? Maximumweight { get; set; }
    public virtual decimal? Cruisingspeed { get; set; }
    public virtual decimal? Rangeapplied { get; set; }
    public virtual decimal? Altitudemaxcruising { get; set; }
    public virtual int? Fuelclock { get; set; }
    public virtual decimal? Maxflylevel { get; set; }
    public virtual string Icaoclass { get; set; }
    public virtual string Acftcat { get; set; }
    public virtual decimal? Ascendrate { get; set; }
    public virtual decimal? Descendrate { get; set; }
    public virtual string Turbulencecat { get; set; }
    public virtual int? Timeleadout { get; set; }
    public virtual int? Timeleadin { get; set; }
    public virtual int? Aircraftgroup { get; set; }
    public virtual decimal? Acnemptyk150 { get; set; }
    public virtual decimal? Acnemptyk80 { get; set; }
    public virtual decimal? Acnemptyk40 { get; set; }
    public virtual decimal? Acnemptyk20 { get; set; }
    public virtual decimal? Acnemptycbr15 { get; set; }
    public virtual decimal? Acnemptycbr10 { get; set; }
    public virtual decimal? Acnemptycbr6 { get; set; }
    public virtual decimal? Acnemptycbr3 { get; set; }
    public virtual decimal? Acnlandk150 { get; set; }
    public virtual decimal? Acnlandk80 { get; set; }
    public virtual decimal? Acnlandk40 { get; set; }
    public virtual decimal? Acnlandk20 { get; set; }
    public virtual decimal? Acnlandcbr15 { get; set; }
    public virtual decimal? Acnlandcbr10 { get; set; }
    public virtual decimal? Acnlandcbr6 { get; set; }
    public virtual decimal? Acnlandcbr3 { get; set; }
    public virtual decimal? Minlengthrunwaytakeoff { get; set; }
    public virtual decimal? Maxlengthrunwaytakeoff { get; set; }
    public virtual decimal? Minlengthrunwaylanding { get; set; }
    public virtual decimal? Maxlengthrunwaylanding { get; set; }
    public virtual DateTime? Begindate { get; set; }
    public virtual DateTime? Enddate { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual decimal Landingspeed { get; set; }
    public virtual IList<Bestfl> Bestfls { get { return _bestfls; } set { _bestfls = value; } }
    public virtual IList<Licterm> Licterms { get { return _licterms; } set { _licterms = value; } }
    public virtual IList<Speedv> Speedvs { get { return _speedvs; } set { _speedvs = value; } }
    public virtual IList<LicAcft> LicAcfts { get { return _licAcfts; } set { _licAcfts = value; } }
    public virtual IList<AcftGrp> AcftGrps { get { return _acftGrps; } set { _acftGrps = value; } }
    public virtual IList<Fuelflow> Fuelflows { get { return _fuelflows; } set { _fuelflows = value; } }
    public virtual IList<Acfthist> Acfthists { get { return _acfthists; } set { _acfthists = value; } }
    public virtual IList<Acftmod> Acftmods { get { return _acftmods; } set { _acftmods = value; } }
    public virtual IList<AprtV> AprtVs { get { return _aprtVs; } set { _aprtVs = value; } }
    private IList<Bestfl> _bestfls = new List<Bestfl>();
    private IList<Licterm> _licterms = new List<Licterm>();
    private IList<Speedv> _speedvs = new List<Speedv>();
    private IList<LicAcft> _licAcfts = new List<LicAcft>();
    private IList<AcftGrp> _acftGrps = new List<AcftGrp>();
    private IList<Fuelflow> _fuelflows = new List<Fuelflow>();
    private IList<Acfthist> _acfthists = new List<Acfthist>();
    private IList<Acftmod> _acftmods = new List<Acftmod>();
    private IList<AprtV> _aprtVs = new List<AprtV>();

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof (Aircraft).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Aircraft'
         table='AIRCRAFT'
         >
    <id name='AircraftId'
        column='AIRCRAFT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Description'
              column='DESCRIPTION'
              />
    <property name='Maximumweight'
              column='MAXIMUMWEIGHT'
              />
    <property name='Cruisingspeed'
              column='CRUISINGSPEED'
              />
    <property name='Rangeapplied'
              column='RANGEAPPLIED'
              />
    <property name='Altitudemaxcruising'
              column='ALTITUDEMAXCRUISING'
              />
    <property name='Fuelclock'
              column='FUELCLOCK'
              />
    <property name='Maxflylevel'
              column='MAXFLYLEVEL'
              />
    <property name='Icaoclass'
              column='ICAOCLASS'
              />
    <property name='Acftcat'
              column='ACFTCAT'
              />
    <property name='Ascendrate'
              column='ASCENDRATE'
              />
    <property name='Descendrate'
              column='DESCENDRATE'
              />
    <property name='Turbulencecat'
              column='TURBULENCECAT'
              />
    <property name='Timeleadout'
              column='TIMELEADOUT'
              />
    <property name='Timeleadin'
              column='TIMELEADIN'
              />
    <property name='Aircraftgroup'
              column='AIRCRAFTGROUP'
              />
    <property name='Acnemptyk150'
              column='ACNEMPTYK150'
              />
    <property name='Acnemptyk80'
              column='ACNEMPTYK80'
              />
    <property name='Acnemptyk40'
              column='ACNEMPTYK40'
              />
    <property name='Acnemptyk20'
              column='ACNEMPTYK20'
              />
    <property name='Acnemptycbr15'
              column='ACNEMPTYCBR15'
              />
    <property name='Acnemptycbr10'
              column='ACNEMPTYCBR10'
              />
    <property name='Acnemptycbr6'
              column='ACNEMPTYCBR6'
              />
    <property name='Acnemptycbr3'
              column='ACNEMPTYCBR3'
              />
    <property name='Acnlandk150'
              column='ACNLANDK150'
              />
    <property name='Acnlandk80'
              column='ACNLANDK80'
              />
    <property name='Acnlandk40'
              column='ACNLANDK40'
              />
    <property name='Acnlandk20'
              column='ACNLANDK20'
              />
    <property name='Acnlandcbr15'
              column='ACNLANDCBR15'
              />
    <property name='Acnlandcbr10'
              column='ACNLANDCBR10'
              />
    <property name='Acnlandcbr6'
              column='ACNLANDCBR6'
              />
    <property name='Acnlandcbr3'
              column='ACNLANDCBR3'
              />
    <property name='Minlengthrunwaytakeoff'
              column='MINLENGTHRUNWAYTAKEOFF'
              />
    <property name='Maxlengthrunwaytakeoff'
              column='MAXLENGTHRUNWAYTAKEOFF'
              />
    <property name='Minlengthrunwaylanding'
              column='MINLENGTHRUNWAYLANDING'
              />
    <property name='Maxlengthrunwaylanding'
              column='MAXLENGTHRUNWAYLANDING'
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
    <property name='Landingspeed'
              column='LANDINGSPEED'
              />
    <bag name='Bestfls'
          inverse='true'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='Bestfl' />
    </bag>
    <bag name='Licterms'
          inverse='false'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='Licterm' />
    </bag>
    <bag name='Speedvs'
          inverse='true'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='Speedv' />
    </bag>
    <bag name='LicAcfts'
          inverse='false'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='LicAcft' />
    </bag>
    <bag name='AcftGrps'
          inverse='true'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='AcftGrp' />
    </bag>
    <bag name='Fuelflows'
          inverse='true'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='Fuelflow' />
    </bag>
    <bag name='Acfthists'
          inverse='true'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='Acfthist' />
    </bag>
    <bag name='Acftmods'
          inverse='true'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='Acftmod' />
    </bag>
    <bag name='AprtVs'
          inverse='false'
          >
      <key column='AIRCRAFT_ID' />
      <one-to-many class='AprtV' />
    </bag>
  </class>
</hibernate-mapping>");
      }
    }
  }
}
