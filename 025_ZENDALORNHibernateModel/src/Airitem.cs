using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Airitem 
  {
    public virtual Decimal AiritemId { get; set; } 
    public virtual Nullable<Boolean> Isdelete { get; set; } 
    public virtual System.String Username { get; set; } 
    public virtual Nullable<DateTime> Updatedate { get; set; } 
    public virtual IList<Rulelevl> Rulelevls { get { return _rulelevls; } set { _rulelevls = value; } }
    public virtual IList<Daterang> Daterangs { get { return _daterangs; } set { _daterangs = value; } }
    public virtual IList<Zc> Zcs { get { return _zcs; } set { _zcs = value; } }
    public virtual IList<Sector> Sectors { get { return _sectors; } set { _sectors = value; } }
    public virtual IList<Lcp> Lcps { get { return _lcps; } set { _lcps = value; } }
    public virtual IList<Airway> Airways { get { return _airways; } set { _airways = value; } }
    public virtual IList<Point> Points { get { return _points; } set { _points = value; } }
    public virtual IList<Brdparm> Brdparms { get { return _brdparms; } set { _brdparms = value; } }
    public virtual IList<Segmsec> Segmsecs { get { return _segmsecs; } set { _segmsecs = value; } }
    public virtual IList<Frecwork> Frecworks { get { return _frecworks; } set { _frecworks = value; } }
    public virtual IList<RoutesNoplan> RoutesNoplans { get { return _routesNoplans; } set { _routesNoplans = value; } }
    public virtual IList<Runway> Runways { get { return _runways; } set { _runways = value; } }
    public virtual IList<Sid> Sids { get { return _sids; } set { _sids = value; } }
    public virtual IList<Airwsegm> Airwsegms { get { return _airwsegms; } set { _airwsegms = value; } }
    public virtual IList<Addairitem> AddairitemsByAddAiritem { get { return _addairitemsByAddAiritem; } set { _addairitemsByAddAiritem = value; } }
    public virtual IList<Addairitem> AddairitemsByMainAiritem { get { return _addairitemsByMainAiritem; } set { _addairitemsByMainAiritem = value; } }
    public virtual IList<Fir> Firs { get { return _firs; } set { _firs = value; } }
    public virtual IList<Airport> Airports { get { return _airports; } set { _airports = value; } }
    public virtual IList<AprtV> AprtVs { get { return _aprtVs; } set { _aprtVs = value; } }
    public virtual IList<Rstrarea> Rstrareas { get { return _rstrareas; } set { _rstrareas = value; } }
    public virtual IList<Notamobj> Notamobjs { get { return _notamobjs; } set { _notamobjs = value; } }
    public virtual IList<Star> Stars { get { return _stars; } set { _stars = value; } }
	private IList<Rulelevl> _rulelevls = new List<Rulelevl>();
	private IList<Daterang> _daterangs = new List<Daterang>();
	private IList<Zc> _zcs = new List<Zc>();
	private IList<Sector> _sectors = new List<Sector>();
	private IList<Lcp> _lcps = new List<Lcp>();
	private IList<Airway> _airways = new List<Airway>();
	private IList<Point> _points = new List<Point>();
	private IList<Brdparm> _brdparms = new List<Brdparm>();
	private IList<Segmsec> _segmsecs = new List<Segmsec>();
	private IList<Frecwork> _frecworks = new List<Frecwork>();
	private IList<RoutesNoplan> _routesNoplans = new List<RoutesNoplan>();
	private IList<Runway> _runways = new List<Runway>();
	private IList<Sid> _sids = new List<Sid>();
	private IList<Airwsegm> _airwsegms = new List<Airwsegm>();
	private IList<Addairitem> _addairitemsByAddAiritem = new List<Addairitem>();
	private IList<Addairitem> _addairitemsByMainAiritem = new List<Addairitem>();
	private IList<Fir> _firs = new List<Fir>();
	private IList<Airport> _airports = new List<Airport>();
	private IList<AprtV> _aprtVs = new List<AprtV>();
	private IList<Rstrarea> _rstrareas = new List<Rstrarea>();
	private IList<Notamobj> _notamobjs = new List<Notamobj>();
	private IList<Star> _stars = new List<Star>();

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airitem).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airitem'
         table='AIRITEM'
         >
    <id name='AiritemId'
        column='AIRITEM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Rulelevls'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Rulelevl' />
    </bag>
    <bag name='Daterangs'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Daterang' />
    </bag>
    <bag name='Zcs'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Zc' />
    </bag>
    <bag name='Sectors'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Sector' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Airways'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Airway' />
    </bag>
    <bag name='Points'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Point' />
    </bag>
    <bag name='Brdparms'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Brdparm' />
    </bag>
    <bag name='Segmsecs'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Segmsec' />
    </bag>
    <bag name='Frecworks'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Frecwork' />
    </bag>
    <bag name='RoutesNoplans'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='RoutesNoplan' />
    </bag>
    <bag name='Runways'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Runway' />
    </bag>
    <bag name='Sids'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Sid' />
    </bag>
    <bag name='Airwsegms'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Airwsegm' />
    </bag>
    <bag name='AddairitemsByAddAiritem'
          inverse='true'
          >
      <key column='ADD_AIRITEM_ID' />
      <one-to-many class='Addairitem' />
    </bag>
    <bag name='AddairitemsByMainAiritem'
          inverse='true'
          >
      <key column='MAIN_AIRITEM_ID' />
      <one-to-many class='Addairitem' />
    </bag>
    <bag name='Firs'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Fir' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Airport' />
    </bag>
    <bag name='AprtVs'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='AprtV' />
    </bag>
    <bag name='Rstrareas'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Rstrarea' />
    </bag>
    <bag name='Notamobjs'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Notamobj' />
    </bag>
    <bag name='Stars'
          inverse='false'
          >
      <key column='AIRITEM_ID' />
      <one-to-many class='Star' />
    </bag>
  </class>
</hibernate-mapping>");
      }
	}
  }
}
