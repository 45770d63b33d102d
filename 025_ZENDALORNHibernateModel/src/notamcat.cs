/*
 * Holds one RUSPPVD.NOTAMCAT row at the top of the Notamcat, Notamsbc, Notamobc chain; NotamcatId
 * is assigned by the caller.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
    public partial class Notamcat
    {
        public virtual decimal NotamcatId { get; set; }
        public virtual string Icaolat3 { get; set; }
        public virtual string Icaorus3 { get; set; }
        public virtual string Namerus { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        /// <summary>
        /// Inverse bag: each Notamsbc's NotamcatId decides membership, not edits made here.
        /// </summary>
        public virtual IList<Notamsbc> Notamsbcs { get { return _notamsbcs; } set { _notamsbcs = value; } }

        private IList<Notamsbc> _notamsbcs = new List<Notamsbc>();
    }
}
