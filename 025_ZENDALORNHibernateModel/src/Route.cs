using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using Iesi.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
  /// <summary>
  /// DTO for Route
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Route
  {
    public virtual decimal RouteId { get; set; }
    public virtual decimal? PnthistId { get; set; }
    public virtual decimal? AirwaysId { get; set; }
    public virtual decimal? InoutId { get; set; }
    public virtual decimal? FirsId { get; set; }
    public virtual decimal? PointNbr { get; set; }
    public virtual decimal? Summadistfirs { get; set; }
    public virtual bool? Isdecomposition { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual bool IsrouteNew { get; set; }
    public virtual Airway Airways { get; set; }
    public virtual Fir Firs { get; set; }
    public virtual Inout Inout { get; set; }
    public virtual Pnthist Pnthist { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Route).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Route'
         table='ROUTE'
         >
    <id name='RouteId'
        column='ROUTE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PnthistId'
              column='PNTHIST_ID'
              />
    <property name='AirwaysId'
              column='AIRWAYS_ID'
              />
    <property name='InoutId'
              column='INOUT_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='PointNbr'
              column='POINT_NBR'
              />
    <property name='Summadistfirs'
              column='SUMMADISTFIRS'
              />
    <property name='Isdecomposition'
              column='ISDECOMPOSITION'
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
    <property name='IsrouteNew'
              column='ISROUTE_NEW'
              />
    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Inout' class='Inout' column='INOUT_ID' insert='false' update='false' />
    <many-to-one name='Pnthist' class='Pnthist' column='PNTHIST_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";

        //Validte and return
        return XDocument.Parse(xml);
      }
    }
  }
}
