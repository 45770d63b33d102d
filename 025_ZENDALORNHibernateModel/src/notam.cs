/*
 * Holds one RUSPPVD.NOTAM row for NHibernate, with scalar foreign-key ids alongside the entities
 * they point to. The MappingXml marks every reference property insert='false' update='false', so
 * only the *Id properties write their columns, and the references are loaded from those ids.
 * NotNotamId links a notam to another notam, and Notams lists the notams that point back here.
 * NotamId is assigned, so it must be set before saving.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
    public partial class Notam
    {
        public virtual decimal NotamId { get; set; }
        public virtual decimal? NotamobcId { get; set; }
        public virtual decimal? ZcId { get; set; }
        public virtual decimal? StatesId { get; set; }
        /// <summary>
        /// Self-reference: NOT_NOTAM_ID holds the id of another NOTAM row, which is loaded as
        /// NotNotam.
        /// </summary>
        public virtual decimal? NotNotamId { get; set; }
        public virtual decimal? AirportsId { get; set; }
        public virtual decimal? FirsId { get; set; }
        public virtual string Notamcode { get; set; }
        public virtual DateTime? Begindate { get; set; }
        public virtual DateTime? Enddate { get; set; }
        public virtual string Begintime { get; set; }
        public virtual string Endtime { get; set; }
        public virtual int? Notamyear { get; set; }
        public virtual bool? Isnotamplan { get; set; }
        public virtual bool? Isnotam { get; set; }
        public virtual bool? Isnotamarch { get; set; }
        public virtual string Notamsender { get; set; }
        public virtual string Notamtext { get; set; }
        public virtual bool? Iscancel { get; set; }
        public virtual DateTime? Notamsenddate { get; set; }
        public virtual DateTime? Notamplandate { get; set; }
        public virtual DateTime? Notamcorrectdate { get; set; }
        public virtual decimal? Tlgid { get; set; }
        public virtual string Sourcemessage { get; set; }
        public virtual bool? Isnotamset { get; set; }
        public virtual bool? Ispermestnotam { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        /// <summary>
        /// Not inverse, so changing this list makes NHibernate write NOT_NOTAM_ID on the child
        /// rows.
        /// </summary>
        public virtual IList<Notam> Notams { get { return _notams; } set { _notams = value; } }
        public virtual IList<Notamobj> Notamobjs { get { return _notamobjs; } set { _notamobjs = value; } }
        /// <summary>
        /// Assigning Zc alone does not change ZC_ID, so set ZcId as well.
        /// </summary>
        public virtual Zc Zc { get; set; }
        public virtual Airport Airports { get; set; }
        public virtual Fir Firs { get; set; }
        public virtual Notam NotNotam { get; set; }
        public virtual Notamobc Notamobc { get; set; }
        public virtual State States { get; set; }

        private IList<Notam> _notams = new List<Notam>();
        private IList<Notamobj> _notamobjs = new List<Notamobj>();
    }
}
