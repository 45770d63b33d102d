using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel {
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Point {
    #region Persistent properties

    public virtual decimal PointsId { get; set; }
    public virtual decimal? AirportsId { get; set; }
    public virtual decimal? TimezoneId { get; set; }
    public virtual decimal? FirsId { get; set; }
    public virtual decimal? FacilityId { get; set; }
    public virtual decimal? AiritemId { get; set; }
    public virtual bool? Isinaip { get; set; }
    public virtual string Namelat { get; set; }
    public virtual string Namerus { get; set; }
    public virtual decimal? Latitude { get; set; }
    public virtual decimal? Longitude { get; set; }
    public virtual decimal? Latitudeth { get; set; }
    public virtual decimal? Longitudeth { get; set; }
    public virtual decimal? Latitudekarat { get; set; }
    public virtual decimal? Longitudekarat { get; set; }
    public virtual decimal? Magndeviation { get; set; }
    public virtual string Signalcode { get; set; }
    public virtual decimal? Freqencywork { get; set; }
    public virtual bool? Freqencytype { get; set; }
    public virtual bool? Isrptonqry { get; set; }
    public virtual bool? Isacp { get; set; }
    public virtual bool? Isinout { get; set; }
    public virtual bool? Isinoutsng { get; set; }
    public virtual bool? Isgateway { get; set; }
    public virtual bool? Istransferpoint { get; set; }
    public virtual bool? IstransferpointAprt { get; set; }
    public virtual bool? Ismvl { get; set; }
    public virtual bool? Isinarz { get; set; }
    public virtual bool? Isoutarz { get; set; }
    public virtual bool? Ispntra { get; set; }
    public virtual bool? Ispntairway { get; set; }
    public virtual string Numbercorridor { get; set; }
    public virtual string Rsbnch { get; set; }
    public virtual DateTime? Begindate { get; set; }
    public virtual DateTime? Enddate { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual decimal? RecoveryId { get; set; }

    #endregion

    #region Composite properties

    public virtual IList<Segment> SegmentsByPoints1 {
      get { return _segmentsByPoints1; }
      set { _segmentsByPoints1 = value; }
    }

    public virtual IList<Segment> SegmentsByPoints2 {
      get { return _segmentsByPoints2; }
      set { _segmentsByPoints2 = value; }
    }

    public virtual IList<Recvitem> Recvitems {
      get { return _recvitems; }
      set { _recvitems = value; }
    }

    public virtual IList<Pnthist> Pnthists {
      get { return _pnthists; }
      set { _pnthists = value; }
    }

    public virtual IList<Arzcor> ArzcorsByInPoints {
      get { return _arzcorsByInPoints; }
      set { _arzcorsByInPoints = value; }
    }

    public virtual IList<Arzcor> ArzcorsByOutPoints {
      get { return _arzcorsByOutPoints; }
      set { _arzcorsByOutPoints = value; }
    }

    public virtual IList<Notamobj> Notamobjs {
      get { return _notamobjs; }
      set { _notamobjs = value; }
    }

    #endregion

    #region Parent references

    public virtual Airitem Airitem { get; set; }
    public virtual Airport Airports { get; set; }
    public virtual Facility Facility { get; set; }
    public virtual Fir Firs { get; set; }
    public virtual Recovery Recovery { get; set; }
    public virtual Timezone Timezone { get; set; }
    #endregion

    #region Lists defaults

    private IList<Segment> _segmentsByPoints1 = new List<Segment>();
    private IList<Segment> _segmentsByPoints2 = new List<Segment>();
    private IList<Recvitem> _recvitems = new List<Recvitem>();
    private IList<Pnthist> _pnthists = new List<Pnthist>();
    private IList<Arzcor> _arzcorsByInPoints = new List<Arzcor>();
    private IList<Arzcor> _arzcorsByOutPoints = new List<Arzcor>();
    private IList<Notamobj> _notamobjs = new List<Notamobj>();
    #endregion

    #region Mapping as XML
    internal static XDocument MappingXml { get {
      String mapping = String.Format(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='{0}'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Point'
         table='POINTS'
         >
    <id name='PointsId'
        column='POINTS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='TimezoneId'
              column='TIMEZONE_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='FacilityId'
              column='FACILITY_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='Isinaip'
              column='ISINAIP'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Latitudeth'
              column='LATITUDETH'
              />
    <property name='Longitudeth'
              column='LONGITUDETH'
              />
    <property name='Latitudekarat'
              column='LATITUDEKARAT'
              />
    <property name='Longitudekarat'
              column='LONGITUDEKARAT'
              />
    <property name='Magndeviation'
              column='MAGNDEVIATION'
              />
    <property name='Signalcode'
              column='SIGNALCODE'
              />
    <property name='Freqencywork'
              column='FREQENCYWORK'
              />
    <property name='Freqencytype'
              column='FREQENCYTYPE'
              />
    <property name='Isrptonqry'
              column='ISRPTONQRY'
              />
    <property name='Isacp'
              column='ISACP'
              />
    <property name='Isinout'
              column='ISINOUT'
              />
    <property name='Isinoutsng'
              column='ISINOUTSNG'
              />
    <property name='Isgateway'
              column='ISGATEWAY'
              />
    <property name='Istransferpoint'
              column='ISTRANSFERPOINT'
              />
    <property name='IstransferpointAprt'
              column='ISTRANSFERPOINT_APRT'
              />
    <property name='Ismvl'
              column='ISMVL'
              />
    <property name='Isinarz'
              column='ISINARZ'
              />
    <property name='Isoutarz'
              column='ISOUTARZ'
              />
    <property name='Ispntra'
              column='ISPNTRA'
              />
    <property name='Ispntairway'
              column='ISPNTAIRWAY'
              />
    <property name='Numbercorridor'
              column='NUMBERCORRIDOR'
              />
    <property name='Rsbnch'
              column='RSBNCH'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <bag name='SegmentsByPoints1'
          inverse='true'
          >
      <key column='POINTS1_ID' />
      <one-to-many class='Segment' />
    </bag>
    <bag name='SegmentsByPoints2'
          inverse='true'
          >
      <key column='POINTS2_ID' />
      <one-to-many class='Segment' />
    </bag>
    <bag name='Recvitems'
          inverse='false'
          >
      <key column='POINTS_ID' />
      <one-to-many class='Recvitem' />
    </bag>
    <bag name='Pnthists'
          inverse='true'
          >
      <key column='POINTS_ID' />
      <one-to-many class='Pnthist' />
    </bag>
    <bag name='ArzcorsByInPoints'
          inverse='false'
          >
      <key column='IN_POINTS_ID' />
      <one-to-many class='Arzcor' />
    </bag>
    <bag name='ArzcorsByOutPoints'
          inverse='false'
          >
      <key column='OUT_POINTS_ID' />
      <one-to-many class='Arzcor' />
    </bag>
    <bag name='Notamobjs'
          inverse='false'
          >
      <key column='POINTS_ID' />
      <one-to-many class='Notamobj' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Facility' class='Facility' column='FACILITY_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Timezone' class='Timezone' column='TIMEZONE_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>", typeof(Point).Assembly.GetName().Name);
        return XDocument.Parse(mapping);
      }}
      #endregion
  }
}
