namespace ZENDALOR.NHibernateModel
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
    using System.CodeDom.Compiler;

    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Recovery
    {
        public virtual decimal RecoveryId { get; set; }
        public virtual string Numorder { get; set; }
        public virtual DateTime? Dateorder { get; set; }
        public virtual DateTime? Daterecovery { get; set; }
        public virtual string Numrecovery { get; set; }
        public virtual string Remarks { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual bool Recoverytype { get; set; }

        public virtual IList<Sector> Sectors { get { return _sectors; } set {_sectors = value;} }

        public virtual IList<Segment> Segments { get { return _segments; } set {_segments = value;} }

        public virtual IList<Lcp> Lcps { get { return _lcps; } set {_lcps = value;} }

        public virtual IList<Airway> Airways { get { return _airways; } set {_airways = value;} }

        public virtual IList<Point> Points { get { return _points; } set {_points = value;} }

        public virtual IList<Segmhist> Segmhists { get { return _segmhists; } set {_segmhists = value;} }

        public virtual IList<Segmsec> Segmsecs { get { return _segmsecs; } set {_segmsecs = value;} }

        public virtual IList<Recvitem> Recvitems { get { return _recvitems; } set {_recvitems = value;} }

        public virtual IList<Pnthist> Pnthists { get { return _pnthists; } set {_pnthists = value;} }

        public virtual IList<Aprthist> Aprthists { get { return _aprthists; } set {_aprthists = value;} }

        public virtual IList<Sid> Sids { get { return _sids; } set {_sids = value;} }

        public virtual IList<Airwsegm> Airwsegms { get { return _airwsegms; } set {_airwsegms = value;} }

        public virtual IList<Fir> Firs { get { return _firs; } set {_firs = value;} }

        public virtual IList<Airport> Airports { get { return _airports; } set {_airports = value;} }

        public virtual IList<Star> Stars { get { return _stars; } set {_stars = value;} }

        public virtual IList<Rulelevl> Rulelevls { get { return _rulelevls; } set {_rulelevls = value;} }

        private IList<Sector> _sectors = new List<Sector>();
        private IList<Segment> _segments = new List<Segment>();
        private IList<Lcp> _lcps = new List<Lcp>();
        private IList<Airway> _airways = new List<Airway>();
        private IList<Point> _points = new List<Point>();
        private IList<Segmhist> _segmhists = new List<Segmhist>();
        private IList<Segmsec> _segmsecs = new List<Segmsec>();
        private IList<Recvitem> _recvitems = new List<Recvitem>();
        private IList<Pnthist> _pnthists = new List<Pnthist>();
        private IList<Aprthist> _aprthists = new List<Aprthist>();
        private IList<Sid> _sids = new List<Sid>();
        private IList<Airwsegm> _airwsegms = new List<Airwsegm>();
        private IList<Fir> _firs = new List<Fir>();
        private IList<Airport> _airports = new List<Airport>();
        private IList<Star> _stars = new List<Star>();
        private IList<Rulelevl> _rulelevls = new List<Rulelevl>();

        internal static XDocument MappingXml
        {
            get
            {
return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.Recovery).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Recovery'
         table='RECOVERY'
         >
    <id name='RecoveryId'
        column='RECOVERY_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Numorder'
              column='NUMORDER'
              />
    <property name='Dateorder'
              column='DATEORDER'
              />
    <property name='Daterecovery'
              column='DATERECOVERY'
              />
    <property name='Numrecovery'
              column='NUMRECOVERY'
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
    <property name='Recoverytype'
              column='RECOVERYTYPE'
              />
    <bag name='Sectors'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Sector' />
    </bag>
    <bag name='Segments'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Segment' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Airways'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Airway' />
    </bag>
    <bag name='Points'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Point' />
    </bag>
    <bag name='Segmhists'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Segmhist' />
    </bag>
    <bag name='Segmsecs'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Segmsec' />
    </bag>
    <bag name='Recvitems'
          inverse='true'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Recvitem' />
    </bag>
    <bag name='Pnthists'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Pnthist' />
    </bag>
    <bag name='Aprthists'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Aprthist' />
    </bag>
    <bag name='Sids'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Sid' />
    </bag>
    <bag name='Airwsegms'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Airwsegm' />
    </bag>
    <bag name='Firs'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Fir' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Airport' />
    </bag>
    <bag name='Stars'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Star' />
    </bag>
    <bag name='Rulelevls'
          inverse='false'
          >
      <key column='RECOVERY_ID' />
      <one-to-many class='Rulelevl' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
