/*
 * Holds one RUSPPVD.NOTAMSOB row under a Notamobc; NotamsobId is assigned by the caller.
 */
using System;

namespace ZENDALOR.NHibernateModel
{
    public partial class Notamsob
    {
        public virtual decimal NotamsobId { get; set; }
        /// <summary>
        /// Non-nullable and the only writer of NOTAMOBC_ID, because the Notamobc reference is
        /// read-only.
        /// </summary>
        public virtual decimal NotamobcId { get; set; }
        public virtual string Icaolat2 { get; set; }
        public virtual string Icaorus2 { get; set; }
        public virtual string Namerus { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual Notamobc Notamobc { get; set; }
    }
}
