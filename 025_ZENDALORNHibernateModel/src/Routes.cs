using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using Iesi.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
  /// <summary>
  /// DTO for Routes
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Routes
  {
    public virtual decimal RoutesId { get; set; }
    public virtual decimal? BeginPnthistId { get; set; }
    public virtual decimal? EndPnthistId { get; set; }
    public virtual decimal? RplId { get; set; }
    public virtual decimal? PlanarchId { get; set; }
    public virtual decimal? InGatewaysId { get; set; }
    public virtual decimal? OutGatewaysId { get; set; }
    public virtual decimal? PlansId { get; set; }
    public virtual decimal? RplarchId { get; set; }
    public virtual decimal? Greatcirclelen { get; set; }
    public virtual decimal? Factlength { get; set; }
    public virtual string Routemessage { get; set; }
    public virtual bool? Ismainroute { get; set; }
    public virtual bool? Ismainroutearch { get; set; }
    public virtual bool? Isfactroute { get; set; }
    public virtual bool? Isvalid { get; set; }
    public virtual string Eet { get; set; }
    public virtual string Listzc { get; set; }
    public virtual string Routecomment { get; set; }
    public virtual string Routewarning { get; set; }
    public virtual decimal? Flylevel { get; set; }
    public virtual decimal? Speed { get; set; }
    public virtual string Timeend { get; set; }
    public virtual string Timebegin { get; set; }
    public virtual decimal? RoutecrtIsn { get; set; }
    public virtual string Compname { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual IList<Routcompfact> Routcompfacts
    {
      get { return _routcompfacts; }
      set { _routcompfacts = value; }
    }
    IList<Routcompfact> _routcompfacts = new List<Routcompfact>();
    public virtual IList<Routcomp> Routcomps
    {
      get { return _routcomps; }
      set { _routcomps = value; }
    }
    IList<Routcomp> _routcomps = new List<Routcomp>();
    public virtual Planarch Planarch { get; set; }
    public virtual Plan Plans { get; set; }
    public virtual Pnthist BeginPnthist { get; set; }
    public virtual Pnthist InGateways { get; set; }
    public virtual Pnthist OutGateways { get; set; }
    public virtual Pnthist EndPnthist { get; set; }
    public virtual Rpl Rpl { get; set; }
    public virtual Rplarch Rplarch { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Routes).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Routes'
         table='ROUTES'
         >
    <id name='RoutesId'
        column='ROUTES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='BeginPnthistId'
              column='BEGIN_PNTHIST_ID'
              />
    <property name='EndPnthistId'
              column='END_PNTHIST_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='PlanarchId'
              column='PLANARCH_ID'
              />
    <property name='InGatewaysId'
              column='IN_GATEWAYS_ID'
              />
    <property name='OutGatewaysId'
              column='OUT_GATEWAYS_ID'
              />
    <property name='PlansId'
              column='PLANS_ID'
              />
    <property name='RplarchId'
              column='RPLARCH_ID'
              />
    <property name='Greatcirclelen'
              column='GREATCIRCLELEN'
              />
    <property name='Factlength'
              column='FACTLENGTH'
              />
    <property name='Routemessage'
              column='ROUTEMESSAGE'
              />
    <property name='Ismainroute'
              column='ISMAINROUTE'
              />
    <property name='Ismainroutearch'
              column='ISMAINROUTEARCH'
              />
    <property name='Isfactroute'
              column='ISFACTROUTE'
              />
    <property name='Isvalid'
              column='ISVALID'
              />
    <property name='Eet'
              column='EET'
              />
    <property name='Listzc'
              column='LISTZC'
              />
    <property name='Routecomment'
              column='ROUTECOMMENT'
              />
    <property name='Routewarning'
              column='ROUTEWARNING'
              />
    <property name='Flylevel'
              column='FLYLEVEL'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='Timeend'
              column='TIMEEND'
              />
    <property name='Timebegin'
              column='TIMEBEGIN'
              />
    <property name='RoutecrtIsn'
              column='ROUTECRT_ISN'
              />
    <property name='Compname'
              column='COMPNAME'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Routcompfacts'
          inverse='true'
          >
      <key column='ROUTES_ID' />
      <one-to-many class='Routcompfact' />
    </bag>
    <bag name='Routcomps'
          inverse='true'
          >
      <key column='ROUTES_ID' />
      <one-to-many class='Routcomp' />
    </bag>
    <many-to-one name='Planarch' class='Planarch' column='PLANARCH_ID' insert='false' update='false' />
    <many-to-one name='Plans' class='Plan' column='PLANS_ID' insert='false' update='false' />
    <many-to-one name='BeginPnthist' class='Pnthist' column='BEGIN_PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='InGateways' class='Pnthist' column='IN_GATEWAYS_ID' insert='false' update='false' />
    <many-to-one name='OutGateways' class='Pnthist' column='OUT_GATEWAYS_ID' insert='false' update='false' />
    <many-to-one name='EndPnthist' class='Pnthist' column='END_PNTHIST_ID' insert='false' update='false' />
    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />
    <many-to-one name='Rplarch' class='Rplarch' column='RPLARCH_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";

        //Validte and return
        return XDocument.Parse(xml);
      }
    }
  }
}
