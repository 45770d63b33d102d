/*
 * Maps one row of an airline history result set onto an object and holds the NHibernate
 * named-query definition that produces such rows. The properties are filled by column name through
 * the return-property list in MappingXml, so a property and its return-property entry must be
 * renamed together. MappingXml builds the mapping document on request, and the query it defines
 * runs a stored procedure with two named parameters, returning the rows as instances of this
 * class.
 */
namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Xml.Linq;

    public class GetAirlHistCursor
    {
        /// <summary>
        /// Every property is virtual, which lets NHibernate put proxies in place of mapped classes.
        /// </summary>
        public virtual decimal AirlhistId { get; set; }
        public virtual decimal AirlinesId { get; set; }
        /// <summary>
        /// Nullable dates and flags let a row carry database NULLs in these columns rather than
        /// forcing a default value.
        /// </summary>
        public virtual Nullable<System.DateTime> Airlbegindate { get; set; }
        public virtual Nullable<System.DateTime> Enddate { get; set; }
        public virtual string Ciscode { get; set; }
        public virtual string Namerus { get; set; }
        public virtual string Icaolat3 { get; set; }
        public virtual string Icaorus3 { get; set; }
        public virtual string Coment { get; set; }
        public virtual Nullable<bool> Isarch { get; set; }
        public virtual Nullable<bool> Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        /// <summary>
        /// Parses the string again on every read, so each caller gets a new XDocument and changing
        /// one has no effect on later reads. The root element supplies the mapping namespace,
        /// assembly, C# namespace and schema that NHibernate uses to resolve the class name
        /// GetAirlHistCursor and to qualify the query.
        /// </summary>
        internal static XDocument MappingXml
        {
            get
            {
                // Each return-property pairs a property of this class with a column of the
                // procedure's result set. The exec text after the return block is the SQL body,
                // which passes :STR and :GDate by name, so both must be set before the query runs.
                return XDocument.Parse(
                    //       cursor name                          return name   class name may coincide with parameter below
                    @"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                                                                assembly='PhisycalDataModel'
                                                                namespace='ZENDALOR.NHibernateModel'
                                                                schema='PTAPPVD'
                                                                >
                                                                    <sql-query name='GeneralPurpose.GetAirlHistCursor_SP'>
                                                                        <return class='GetAirlHistCursor'>
                                                                            <return-property name='AirlhistId' column='AIRLHIST_ID' />
                                                                            <return-property name='AirlinesId' column='AIRLINES_ID' />
                                                                            <return-property name='Airlbegindate' column='AIRLBEGINDATE' />
                                                                            <return-property name='Enddate' column='ENDDATE' />
                                                                            <return-property name='Ciscode' column='CISCODE' />
                                                                            <return-property name='Namerus' column='NAMERUS' />
                                                                            <return-property name='Icaolat3' column='ICAOLAT3' />
                                                                            <return-property name='Icaorus3' column='ICAORUS3' />
                                                                            <return-property name='Coment' column='COMENT' />
                                                                            <return-property name='Isarch' column='ISARCH' />
                                                                            <return-property name='Isdelete' column='ISDELETE' />
                                                                            <return-property name='Username' column='USERNAME' />
                                                                            <return-property name='Updatedate' column='UPDATEDATE' /> 
                                                                        </return> 
                                                                    exec GEN_PURP.GET_AIRLHIST_CURSOR :STR, :GDate
                                                                    </sql-query>
                                                                </hibernate-mapping>");
            }
        }
    }
}
