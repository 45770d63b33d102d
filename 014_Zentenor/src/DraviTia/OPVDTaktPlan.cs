/*
 * Record of one OPVD plan entry: date, creation date, idFirs and idSector, counts, times, zagruz,
 * a telegram text with its id, and an author string. All members are virtual.
 */
using System;

namespace DraviTia
{
    public class OPVDTaktPlan
    {
        #region Data
        public virtual int id { get; set; }
        public virtual DateTime date { get; set; }
        public virtual DateTime dateCreate { get; set; }
        public virtual int idFirs { get; set; }
        public virtual int idSector { get; set; }
        public virtual int nps { get; set; }
        public virtual int pdps { get; set; }
        public virtual int time1 { get; set; }
        public virtual int time2 { get; set; }
        public virtual int zagruz { get; set; }
        /// <summary>
        /// The text and idTelegramm are separate values, and nothing here keeps them in step.
        /// </summary>
        public virtual string telegramm { get; set; }
        public virtual int idTelegramm { get; set; }
        public virtual string author { get; set; }
        #endregion

        #region Constructor
        public OPVDTaktPlan() { }
        #endregion
    }
}
