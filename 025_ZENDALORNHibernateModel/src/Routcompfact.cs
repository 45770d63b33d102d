using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using Iesi.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
  /// <summary>
  /// DTO for Routcompfact
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Routcompfact
  {
    public virtual decimal RoutcompfactId { get; set; }
    public virtual decimal? AirwaysId { get; set; }
    public virtual decimal? FirsId { get; set; }
    public virtual decimal? PnthistId { get; set; }
    public virtual decimal? SegmentsId { get; set; }
    public virtual decimal RoutesId { get; set; }
    public virtual decimal? RoutcompId { get; set; }
    public virtual decimal? Segmpartno { get; set; }
    public virtual decimal? Latitude { get; set; }
    public virtual decimal? Longitude { get; set; }
    public virtual decimal? Flylevel { get; set; }
    public virtual decimal? Speed { get; set; }
    public virtual string Facttime { get; set; }
    public virtual decimal? Summadistfirs { get; set; }
    public virtual bool? Isclimb { get; set; }
    public virtual bool? Iscontrolpoint { get; set; }
    public virtual string Remarks { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual Airway Airways { get; set; }
    public virtual Fir Firs { get; set; }
    public virtual Pnthist Pnthist { get; set; }
    public virtual Routcomp Routcomp { get; set; }
    public virtual Routes Routes { get; set; }
    public virtual Segment Segments { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Routcompfact).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Routcompfact'
         table='ROUTCOMPFACT'
         >
    <id name='RoutcompfactId'
        column='ROUTCOMPFACT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirwaysId'
              column='AIRWAYS_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='PnthistId'
              column='PNTHIST_ID'
              />
    <property name='SegmentsId'
              column='SEGMENTS_ID'
              />
    <property name='RoutesId'
              column='ROUTES_ID'
              />
    <property name='RoutcompId'
              column='ROUTCOMP_ID'
              />
    <property name='Segmpartno'
              column='SEGMPARTNO'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Flylevel'
              column='FLYLEVEL'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='Facttime'
              column='FACTTIME'
              />
    <property name='Summadistfirs'
              column='SUMMADISTFIRS'
              />
    <property name='Isclimb'
              column='ISCLIMB'
              />
    <property name='Iscontrolpoint'
              column='ISCONTROLPOINT'
              />
    <property name='Remarks'
              column='REMARKS'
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
    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Pnthist' class='Pnthist' column='PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='Routcomp' class='Routcomp' column='ROUTCOMP_ID' insert='false' update='false' />
    <many-to-one name='Routes' class='Routes' column='ROUTES_ID' insert='false' update='false' />
    <many-to-one name='Segments' class='Segment' column='SEGMENTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";

        //Validte and return
        return XDocument.Parse(xml);
      }
    }
  }
}
