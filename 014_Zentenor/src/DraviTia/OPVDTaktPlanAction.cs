/*
 * Record of one action on a plan: idPlan, telegram type, number, text, adress and a realized
 * integer.
 */
namespace DraviTia
{
    public class OPVDTaktPlanAction
    {
        #region Data
        public virtual int id { get; set; }
        public virtual int idPlan { get; set; }

        public virtual string telegrammType { get; set; }
        public virtual string telegrammNum { get; set; }
        public virtual string telegramm { get; set; }
        public virtual string adress { get; set; }
        public virtual int realized { get; set; }
        #endregion

        /// <summary>
        /// A plain field outside the virtual property set; nothing here fills it or matches it to
        /// idPlan.
        /// </summary>
        public OPVDTaktPlan taktPlan;

        #region Constructor
        public OPVDTaktPlanAction() { }
        #endregion
    }
}
