/*
 * Holds one RUSPPVD.NOTAMOBJ row tying a Notam to objects such as a Fir, Airway, Runway, Airport
 * or Point. Each reference has a matching nullable *Id property, and only those ids are written on
 * save, since the MappingXml marks the references insert='false' update='false'.
 */
using System;

namespace ZENDALOR.NHibernateModel
{
    public partial class Notamobj
    {
        public virtual decimal NotamobjId { get; set; }
        public virtual decimal? FirsId { get; set; }
        public virtual decimal? AirwaysId { get; set; }
        public virtual decimal? RunwayId { get; set; }
        /// <summary>
        /// Also written when this row sits in a Notam's Notamobjs list, which is not inverse.
        /// </summary>
        public virtual decimal? NotamId { get; set; }
        public virtual decimal? AiritemId { get; set; }
        public virtual decimal? AirportsId { get; set; }
        public virtual decimal? PointsId { get; set; }
        public virtual decimal? AirwsegmId { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual decimal? Lowlevel { get; set; }
        public virtual decimal? Highlevel { get; set; }
        public virtual string Direction { get; set; }
        public virtual int? Unitaltitude { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual decimal? TlgaftnId { get; set; }
        /// <summary>
        /// Loaded from AiritemId; setting only this property leaves AIRITEM_ID unchanged.
        /// </summary>
        public virtual Airitem Airitem { get; set; }
        public virtual Airport Airports { get; set; }
        public virtual Airway Airways { get; set; }
        public virtual Airwsegm Airwsegm { get; set; }
        public virtual Fir Firs { get; set; }
        public virtual Notam Notam { get; set; }
        public virtual Point Points { get; set; }
        public virtual Runway Runway { get; set; }
        public virtual Tlgaftn Tlgaftn { get; set; }
    }
}
