/*
 * Holds one RUSPPVD.NOTAMOBC row, linked upward to a Notamsbc and downward to the Notam and
 * Notamsob rows that carry NOTAMOBC_ID.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
    public partial class Notamobc
    {
        public virtual decimal NotamobcId { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value saves as 0; the Notamsbc reference is read-only and does
        /// not write this column.
        /// </summary>
        public virtual decimal NotamsbcId { get; set; }
        public virtual string Icaolat2 { get; set; }
        public virtual string Icaorus2 { get; set; }
        public virtual string Namerus { get; set; }
        public virtual bool? Isobjrc { get; set; }
        public virtual bool? Isobjadm { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        /// <summary>
        /// Unlike Notamsobs this bag is not inverse, so edits to it update NOTAMOBC_ID on Notam
        /// rows.
        /// </summary>
        public virtual IList<Notam> Notams { get { return _notams; } set { _notams = value; } }
        public virtual IList<Notamsob> Notamsobs { get { return _notamsobs; } set { _notamsobs = value; } }
        public virtual Notamsbc Notamsbc { get; set; }

        private IList<Notam> _notams = new List<Notam>();
        private IList<Notamsob> _notamsobs = new List<Notamsob>();
    }
}
