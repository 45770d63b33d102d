using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    ///     Airwsegm objects always have an ID, and can be persisted directly.
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Airwsegm
    {
        /// <summary>
        ///     AirwsegmId
        /// </summary>
        public virtual decimal AirwsegmId { get; set; }

        /// <summary>
        ///     SidId
        /// </summary>
        public virtual decimal? SidId { get; set; }

        /// <summary>
        ///     StarId
        /// </summary>
        public virtual decimal? StarId { get; set; }

        /// <summary>
        ///     AiritemId
        /// </summary>
        public virtual decimal? AiritemId { get; set; }

        /// <summary>
        ///     SegmentsId
        /// </summary>
        public virtual decimal SegmentsId { get; set; }

        /// <summary>
        ///     AirportsId
        /// </summary>
        public virtual decimal? AirportsId { get; set; }

        /// <summary>
        ///     SpcclassId
        /// </summary>
        public virtual decimal? SpcclassId { get; set; }

        /// <summary>
        ///     AirwaysId
        /// </summary>
        public virtual decimal? AirwaysId { get; set; }

        /// <summary>
        ///     Segmentno
        /// </summary>
        public virtual decimal? Segmentno { get; set; }

        /// <summary>
        ///     Width
        /// </summary>
        public virtual decimal? Width { get; set; }

        /// <summary>
        ///     Timeinterval
        /// </summary>
        public virtual decimal? Timeinterval { get; set; }

        /// <summary>
        ///     Timeintervalcross
        /// </summary>
        public virtual decimal? Timeintervalcross { get; set; }

        /// <summary>
        ///     Isinaip
        /// </summary>
        public virtual bool? Isinaip { get; set; }

        /// <summary>
        ///     Isleader
        /// </summary>
        public virtual bool? Isleader { get; set; }

        /// <summary>
        ///     Iscns
        /// </summary>
        public virtual bool? Iscns { get; set; }

        /// <summary>
        ///     Maxcountmah
        /// </summary>
        public virtual decimal? Maxcountmah { get; set; }

        /// <summary>
        ///     Mincountmah
        /// </summary>
        public virtual decimal? Mincountmah { get; set; }

        /// <summary>
        ///     Rnp
        /// </summary>
        public virtual decimal? Rnp { get; set; }

        /// <summary>
        ///     Isgap
        /// </summary>
        public virtual bool? Isgap { get; set; }

        /// <summary>
        ///     Direction
        /// </summary>
        public virtual string Direction { get; set; }

        /// <summary>
        ///     Isusevsuvd
        /// </summary>
        public virtual bool? Isusevsuvd { get; set; }

        /// <summary>
        ///     Coment
        /// </summary>
        public virtual string Coment { get; set; }

        /// <summary>
        ///     Islevelcisicao
        /// </summary>
        public virtual bool? Islevelcisicao { get; set; }

        /// <summary>
        ///     Isexception
        /// </summary>
        public virtual bool? Isexception { get; set; }

        /// <summary>
        ///     Begindate
        /// </summary>
        public virtual DateTime? Begindate { get; set; }

        /// <summary>
        ///     Enddate
        /// </summary>
        public virtual DateTime? Enddate { get; set; }

        /// <summary>
        ///     Isdelete
        /// </summary>
        public virtual bool? Isdelete { get; set; }

        /// <summary>
        ///     Username
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        ///     Updatedate
        /// </summary>
        public virtual DateTime? Updatedate { get; set; }

        /// <summary>
        ///     RecoveryId
        /// </summary>
        public virtual decimal? RecoveryId { get; set; }

        /// <summary>
        ///     RoutesNoplanId
        /// </summary>
        public virtual decimal? RoutesNoplanId { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Airitem Airitem { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Airport Airports { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Airway Airways { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Recovery Recovery { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual RoutesNoplan RoutesNoplan { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Segment Segments { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Sid Sid { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Spcclass Spcclass { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Star Star { get; set; }

        /// <summary>
        ///     （one-to-many）
        /// </summary>
        public virtual IList<Rulelevl> Rulelevls
        {
            get { return _rulelevls; }
            set { _rulelevls = value; }
        }

        /// <summary>
        ///     （one-to-many）
        /// </summary>
        public virtual IList<Recvitem> Recvitems
        {
            get { return _recvitems; }
            set { _recvitems = value; }
        }

        /// <summary>
        ///     （one-to-many）
        /// </summary>
        public virtual IList<Notamobj> Notamobjs
        {
            get { return _notamobjs; }
            set { _notamobjs = value; }
        }

        internal static XDocument MappingXml
        {
            get
            {
                // This is a trick to get the current assembly name as a string:
                string assemblyName = typeof (Airwsegm).Assembly.GetName().Name;

                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + assemblyName + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Airwsegm'\r\n         table='AIRWSEGM'\r\n         >\r\n    <id name='AirwsegmId'\r\n        column='AIRWSEGM_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='SidId'\r\n              column='SID_ID'\r\n              />\r\n    <property name='StarId'\r\n              column='STAR_ID'\r\n              />\r\n    <property name='AiritemId'\r\n              column='AIRITEM_ID'\r\n              />\r\n    <property name='SegmentsId'\r\n              column='SEGMENTS_ID'\r\n              />\r\n    <property name='AirportsId'\r\n              column='AIRPORTS_ID'\r\n              />\r\n    <property name='SpcclassId'\r\n              column='SPCCLASS_ID'\r\n              />\r\n    <property name='AirwaysId'\r\n              column='AIRWAYS_ID'\r\n              />\r\n    <property name='Segmentno'\r\n              column='SEGMENTNO'\r\n              />\r\n    <property name='Width'\r\n              column='WIDTH'\r\n              />\r\n    <property name='Timeinterval'\r\n              column='TIMEINTERVAL'\r\n              />\r\n    <property name='Timeintervalcross'\r\n              column='TIMEINTERVALCROSS'\r\n              />\r\n    <property name='Isinaip'\r\n              column='ISINAIP'\r\n              />\r\n    <property name='Isleader'\r\n              column='ISLEADER'\r\n              />\r\n    <property name='Iscns'\r\n              column='ISCNS'\r\n              />\r\n    <property name='Maxcountmah'\r\n              column='MAXCOUNTMAH'\r\n              />\r\n    <property name='Mincountmah'\r\n              column='MINCOUNTMAH'\r\n              />\r\n    <property name='Rnp'\r\n              column='RNP'\r\n              />\r\n    <property name='Isgap'\r\n              column='ISGAP'\r\n              />\r\n    <property name='Direction'\r\n              column='DIRECTION'\r\n              />\r\n    <property name='Isusevsuvd'\r\n              column='ISUSEVSUVD'\r\n              />\r\n    <property name='Coment'\r\n              column='COMENT'\r\n              />\r\n    <property name='Islevelcisicao'\r\n              column='ISLEVELCISICAO'\r\n              />\r\n    <property name='Isexception'\r\n              column='ISEXCEPTION'\r\n              />\r\n    <property name='Begindate'\r\n              column='BEGINDATE'\r\n              />\r\n    <property name='Enddate'\r\n              column='ENDDATE'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <property name='RecoveryId'\r\n              column='RECOVERY_ID'\r\n              />\r\n    <property name='RoutesNoplanId'\r\n              column='ROUTES_NOPLAN_ID'\r\n              />\r\n    <bag name='Rulelevls'\r\n          inverse='false'\r\n          >\r\n      <key column='AIRWSEGM_ID' />\r\n      <one-to-many class='Rulelevl' />\r\n    </bag>\r\n    <bag name='Recvitems'\r\n          inverse='false'\r\n          >\r\n      <key column='AIRWSEGM_ID' />\r\n      <one-to-many class='Recvitem' />\r\n    </bag>\r\n    <bag name='Notamobjs'\r\n          inverse='false'\r\n          >\r\n      <key column='AIRWSEGM_ID' />\r\n      <one-to-many class='Notamobj' />\r\n    </bag>\r\n    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />\r\n    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />\r\n    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />\r\n    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />\r\n    <many-to-one name='RoutesNoplan' class='RoutesNoplan' column='ROUTES_NOPLAN_ID' insert='false' update='false' />\r\n    <many-to-one name='Segments' class='Segment' column='SEGMENTS_ID' insert='false' update='false' />\r\n    <many-to-one name='Sid' class='Sid' column='SID_ID' insert='false' update='false' />\r\n    <many-to-one name='Spcclass' class='Spcclass' column='SPCCLASS_ID' insert='false' update='false' />\r\n    <many-to-one name='Star' class='Star' column='STAR_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
            }
        }

        private IList<Rulelevl> _rulelevls = new List<Rulelevl>();
        private IList<Recvitem> _recvitems = new List<Recvitem>();
        private IList<Notamobj> _notamobjs = new List<Notamobj>();
    } // Airwsegm
} // ZENDALOR.NHibernateModel
