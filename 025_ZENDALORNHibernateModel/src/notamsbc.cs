/*
 * Holds one RUSPPVD.NOTAMSBC row between a Notamcat and its Notamobc rows; NotamsbcId is assigned
 * by the caller.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
    public partial class Notamsbc
    {
        public virtual decimal NotamsbcId { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value saves as 0; this property, not Notamcat, writes
        /// NOTAMCAT_ID.
        /// </summary>
        public virtual decimal NotamcatId { get; set; }
        public virtual string Icaolat1 { get; set; }
        public virtual string Icaorus1 { get; set; }
        public virtual string Namerus { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        /// <summary>
        /// Inverse bag keyed on each Notamobc's NotamsbcId.
        /// </summary>
        public virtual IList<Notamobc> Notamobcs { get { return _notamobcs; } set { _notamobcs = value; } }
        public virtual Notamcat Notamcat { get; set; }

        private IList<Notamobc> _notamobcs = new List<Notamobc>();
    }
}
