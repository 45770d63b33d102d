using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using Iesi.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
  /// <summary>
  /// DTO for Routcomp
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Routcomp
  {
    public virtual decimal RoutcompId { get; set; }
    public virtual decimal? BeginPnthistId { get; set; }
    public virtual decimal? AirwaysId { get; set; }
    public virtual decimal? SegmentsId { get; set; }
    public virtual decimal RoutesId { get; set; }
    public virtual decimal? FirsId { get; set; }
    public virtual decimal? SectorsId { get; set; }
    public virtual decimal? EndPnthistId { get; set; }
    public virtual decimal? AirportsId { get; set; }
    public virtual decimal? Segmpartno { get; set; }
    public virtual decimal? Beginlatitude { get; set; }
    public virtual decimal? Beginlongitude { get; set; }
    public virtual decimal? Endlatitude { get; set; }
    public virtual decimal? Endlongitude { get; set; }
    public virtual string Timebegin { get; set; }
    public virtual string Timeend { get; set; }
    public virtual decimal? Flylevel { get; set; }
    public virtual decimal? Speed { get; set; }
    public virtual decimal? Summadistairport { get; set; }
    public virtual decimal? Summadistfirs { get; set; }
    public virtual decimal? Ortdrombreak { get; set; }
    public virtual bool? Isclimb { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual IList<Routcompfact> Routcompfacts
    {
      get { return _routcompfacts; }
      set { _routcompfacts = value; }
    }
    IList<Routcompfact> _routcompfacts = new List<Routcompfact>();
    public virtual Airport Airports { get; set; }
    public virtual Airway Airways { get; set; }
    public virtual Fir Firs { get; set; }
    public virtual Pnthist BeginPnthist { get; set; }
    public virtual Pnthist EndPnthist { get; set; }
    public virtual Routes Routes { get; set; }
    public virtual Sector Sectors { get; set; }
    public virtual Segment Segments { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Routcomp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Routcomp'
         table='ROUTCOMP'
         >
    <id name='RoutcompId'
        column='ROUTCOMP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='BeginPnthistId'
              column='BEGIN_PNTHIST_ID'
              />
    <property name='AirwaysId'
              column='AIRWAYS_ID'
              />
    <property name='SegmentsId'
              column='SEGMENTS_ID'
              />
    <property name='RoutesId'
              column='ROUTES_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='SectorsId'
              column='SECTORS_ID'
              />
    <property name='EndPnthistId'
              column='END_PNTHIST_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='Segmpartno'
              column='SEGMPARTNO'
              />
    <property name='Beginlatitude'
              column='BEGINLATITUDE'
              />
    <property name='Beginlongitude'
              column='BEGINLONGITUDE'
              />
    <property name='Endlatitude'
              column='ENDLATITUDE'
              />
    <property name='Endlongitude'
              column='ENDLONGITUDE'
              />
    <property name='Timebegin'
              column='TIMEBEGIN'
              />
    <property name='Timeend'
              column='TIMEEND'
              />
    <property name='Flylevel'
              column='FLYLEVEL'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='Summadistairport'
              column='SUMMADISTAIRPORT'
              />
    <property name='Summadistfirs'
              column='SUMMADISTFIRS'
              />
    <property name='Ortdrombreak'
              column='ORTDROMBREAK'
              />
    <property name='Isclimb'
              column='ISCLIMB'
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
    <bag name='Routcompfacts'
          inverse='false'
          >
      <key column='ROUTCOMP_ID' />
      <one-to-many class='Routcompfact' />
    </bag>
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='BeginPnthist' class='Pnthist' column='BEGIN_PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='EndPnthist' class='Pnthist' column='END_PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='Routes' class='Routes' column='ROUTES_ID' insert='false' update='false' />
    <many-to-one name='Sectors' class='Sector' column='SECTORS_ID' insert='false' update='false' />
    <many-to-one name='Segments' class='Segment' column='SEGMENTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";

        //Validte and return
        return XDocument.Parse(xml);
      }
    }
  }
}
