using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel {
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Pnthist {
    #region Persistent properties

    public virtual decimal PnthistId { get; set; }
    public virtual decimal PointsId { get; set; }
    public virtual DateTime? Pntbegindate { get; set; }
    public virtual DateTime? Enddate { get; set; }
    public virtual string Icaolat5 { get; set; }
    public virtual string Icaorus5 { get; set; }
    public virtual string Icaolat6 { get; set; }
    public virtual string Icaorus6 { get; set; }
    public virtual bool? Ismvl { get; set; }
    public virtual string Coment { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual bool? Isacp { get; set; }
    public virtual bool? Isgateway { get; set; }
    public virtual decimal? Latitude { get; set; }
    public virtual decimal? Latitudekarat { get; set; }
    public virtual decimal? Longitude { get; set; }
    public virtual decimal? Longitudekarat { get; set; }
    public virtual decimal? Magndeviation { get; set; }
    public virtual decimal? RecoveryId { get; set; }
    public virtual decimal? FacilityId { get; set; }
    public virtual string Namelat { get; set; }
    public virtual string Namerus { get; set; }
    public virtual string Rsbnch { get; set; }
    public virtual string Signalcode { get; set; }
    public virtual bool? Freqencytype { get; set; }
    public virtual decimal? Freqencywork { get; set; }

    #endregion

    #region Composite properties

    public virtual IList<Routcompfact> Routcompfacts {
      get { return _routcompfacts; }
      set { _routcompfacts = value; }
    }

    public virtual IList<InRpl> InRplsByInPnthist {
      get { return _inRplsByInPnthist; }
      set { _inRplsByInPnthist = value; }
    }

    public virtual IList<Routes> RoutesByBeginPnthist {
      get { return _routesByBeginPnthist; }
      set { _routesByBeginPnthist = value; }
    }

    public virtual IList<Routes> RoutesByInGateways {
      get { return _routesByInGateways; }
      set { _routesByInGateways = value; }
    }

    public virtual IList<Routes> RoutesByOutGateways {
      get { return _routesByOutGateways; }
      set { _routesByOutGateways = value; }
    }

    public virtual IList<Route> RoutesByPnthist {
      get { return _routesByPnthist; }
      set { _routesByPnthist = value; }
    }

    public virtual IList<Routcomp> RoutcompsByBeginPnthist {
      get { return _routcompsByBeginPnthist; }
      set { _routcompsByBeginPnthist = value; }
    }

    public virtual IList<Routcomp> RoutcompsByEndPnthist {
      get { return _routcompsByEndPnthist; }
      set { _routcompsByEndPnthist = value; }
    }

    public virtual IList<InRpl> InRplsByOutPnthist {
      get { return _inRplsByOutPnthist; }
      set { _inRplsByOutPnthist = value; }
    }

    public virtual IList<Routes> RoutesByEndPnthist {
      get { return _routesByEndPnthist; }
      set { _routesByEndPnthist = value; }
    }

    #endregion

    #region Parent references

    public virtual Facility Facility { get; set; }
    public virtual Point Points { get; set; }
    public virtual Recovery Recovery { get; set; }
    #endregion

    #region Lists defaults

    private IList<Routcompfact> _routcompfacts = new List<Routcompfact>();
    private IList<InRpl> _inRplsByInPnthist = new List<InRpl>();
    private IList<Routes> _routesByBeginPnthist = new List<Routes>();
    private IList<Routes> _routesByInGateways = new List<Routes>();
    private IList<Routes> _routesByOutGateways = new List<Routes>();
    private IList<Route> _routesByPnthist = new List<Route>();
    private IList<Routcomp> _routcompsByBeginPnthist = new List<Routcomp>();
    private IList<Routcomp> _routcompsByEndPnthist = new List<Routcomp>();
    private IList<InRpl> _inRplsByOutPnthist = new List<InRpl>();
    private IList<Routes> _routesByEndPnthist = new List<Routes>();
    #endregion

    #region Mapping as XML
    internal static XDocument MappingXml { get {
      String mapping = String.Format(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='{0}'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Pnthist'
         table='PNTHIST'
         >
    <id name='PnthistId'
        column='PNTHIST_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PointsId'
              column='POINTS_ID'
              />
    <property name='Pntbegindate'
              column='PNTBEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Icaolat5'
              column='ICAOLAT5'
              />
    <property name='Icaorus5'
              column='ICAORUS5'
              />
    <property name='Icaolat6'
              column='ICAOLAT6'
              />
    <property name='Icaorus6'
              column='ICAORUS6'
              />
    <property name='Ismvl'
              column='ISMVL'
              />
    <property name='Coment'
              column='COMENT'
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
    <property name='Isacp'
              column='ISACP'
              />
    <property name='Isgateway'
              column='ISGATEWAY'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Latitudekarat'
              column='LATITUDEKARAT'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Longitudekarat'
              column='LONGITUDEKARAT'
              />
    <property name='Magndeviation'
              column='MAGNDEVIATION'
              />
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <property name='FacilityId'
              column='FACILITY_ID'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Rsbnch'
              column='RSBNCH'
              />
    <property name='Signalcode'
              column='SIGNALCODE'
              />
    <property name='Freqencytype'
              column='FREQENCYTYPE'
              />
    <property name='Freqencywork'
              column='FREQENCYWORK'
              />
    <bag name='Routcompfacts'
          inverse='false'
          >
      <key column='PNTHIST_ID' />
      <one-to-many class='Routcompfact' />
    </bag>
    <bag name='InRplsByInPnthist'
          inverse='false'
          >
      <key column='IN_PNTHIST_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='RoutesByBeginPnthist'
          inverse='false'
          >
      <key column='BEGIN_PNTHIST_ID' />
      <one-to-many class='Routes' />
    </bag>
    <bag name='RoutesByInGateways'
          inverse='false'
          >
      <key column='IN_GATEWAYS_ID' />
      <one-to-many class='Routes' />
    </bag>
    <bag name='RoutesByOutGateways'
          inverse='false'
          >
      <key column='OUT_GATEWAYS_ID' />
      <one-to-many class='Routes' />
    </bag>
    <bag name='RoutesByPnthist'
          inverse='false'
          >
      <key column='PNTHIST_ID' />
      <one-to-many class='Route' />
    </bag>
    <bag name='RoutcompsByBeginPnthist'
          inverse='false'
          >
      <key column='BEGIN_PNTHIST_ID' />
      <one-to-many class='Routcomp' />
    </bag>
    <bag name='RoutcompsByEndPnthist'
          inverse='false'
          >
      <key column='END_PNTHIST_ID' />
      <one-to-many class='Routcomp' />
    </bag>
    <bag name='InRplsByOutPnthist'
          inverse='false'
          >
      <key column='OUT_PNTHIST_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='RoutesByEndPnthist'
          inverse='false'
          >
      <key column='END_PNTHIST_ID' />
      <one-to-many class='Routes' />
    </bag>
    <many-to-one name='Facility' class='Facility' column='FACILITY_ID' insert='false' update='false' />
    <many-to-one name='Points' class='Point' column='POINTS_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>", typeof(Pnthist).Assembly.GetName().Name);
        return XDocument.Parse(mapping);
      }}
      #endregion
  }
}
