/*
 * Holds one RUSPPVD.MSGTYPES row for NHibernate; MsgtypesId uses an assigned generator, so callers
 * set it before saving.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
    public partial class Msgtype
    {
        public virtual decimal MsgtypesId { get; set; }
        public virtual string Namerus { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        /// <summary>
        /// Inverse bag: links are saved from each Emsg's side, not from changes to this list.
        /// </summary>
        public virtual IList<Emsg> Emsgs { get { return _emsgs; } set { _emsgs = value; } }

        private IList<Emsg> _emsgs = new List<Emsg>();
    }
}
