/*
 * Maps one row of a certain-plans result to an object and supplies the named query that returns
 * such rows. MappingXml gives a bare sql-query element marked callable, whose call is a stored
 * function with ten named parameters; its result rows become instances of this class.
 */
namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Xml.Linq;

    public class GetCertainPlansCursor
    {
        /// <summary>
        /// Each numeric column, counts and priority included, is held as decimal.
        /// </summary>
        public virtual decimal RoutesId { get; set; }
	public virtual decimal PlanArchId { get; set; }
	public virtual decimal RoutesCount { get; set; }
	public virtual decimal Priority { get; set; }
	public virtual Nullable<System.DateTime> FlyDate { get; set; }
	public virtual string RouteMmessage { get; set; }
	public virtual decimal GreatCircleLenght { get; set; }
	public virtual decimal FactLength { get; set; }

             /// <summary>
             /// Here the root is the sql-query element itself, with no hibernate-mapping wrapper
             /// and no namespace, assembly or schema attributes.
             /// </summary>
             internal static XDocument MappingXml
        {
            get
            {
                // In the call escape, the leading ? receives the function result, which is read as
                // rows mapped through the return block under the alias CertPlans. The ten
                // parameters ending in 1 are bound by name.
                return XDocument.Parse(
                    //                             cursor name
                    @"<sql-query name='GeneralPurpose.GetCertainPlansCursor_SP' callable='true'>
                                <return alias='CertPlans' class='GetCertainPlansCursor'>
                                    <return-property name='RoutesId'			column='ROUTES_ID'	/>
		                            <return-property name='PlanArchId'			column='PLANARCH_ID'	/>
		                            <return-property name='RoutesCount'				column='R_COUNT'	/>
		                            <return-property name='Priority'			column='PRIORITY'	/>
		                            <return-property name='FlyDate'			column='FLY_DATE'	/>
		                            <return-property name='RouteMmessage'		column='ROUTEMESSAGE'	/>
		                            <return-property name='GreatCircleLenght'		column='GREATCIRCLELEN'	/>
		                            <return-property name='FactLength'			column='FACTLENGTH'	/>
                                </return>
                                { ? = call GEN_PURP.GET_CERTAIN_PLANS_CURSOR( 	  :IN_GATE1  , :OUT_GATE1  , :DEP_AIRPT1 , :DEST_AIRPT1 , :ACFTHIST_ID1, :ACFT_IDENT1 , :AIRLHIST_ID1 , :START_DATE1 , :END_DATE1 ,:MAX_CNT1 ) }
                            </sql-query>");
            }
        }
    }
}
