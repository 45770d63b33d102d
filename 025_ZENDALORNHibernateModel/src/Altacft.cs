using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    ///     Altacft objects always have an ID, and can be persisted directly.
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Altacft
    {
        /// <summary>
        ///     AltacftId
        /// </summary>
        public virtual decimal AltacftId { get; set; }

        /// <summary>
        ///     RplarchId
        /// </summary>
        public virtual decimal? RplarchId { get; set; }

        /// <summary>
        ///     AcfthistId
        /// </summary>
        public virtual decimal AcfthistId { get; set; }

        /// <summary>
        ///     RplId
        /// </summary>
        public virtual decimal? RplId { get; set; }

        /// <summary>
        ///     Firstclass
        /// </summary>
        public virtual decimal? Firstclass { get; set; }

        /// <summary>
        ///     Businessclass
        /// </summary>
        public virtual decimal? Businessclass { get; set; }

        /// <summary>
        ///     Economclass
        /// </summary>
        public virtual decimal? Economclass { get; set; }

        /// <summary>
        ///     Weightcargo
        /// </summary>
        public virtual int? Weightcargo { get; set; }

        /// <summary>
        ///     Isdelete
        /// </summary>
        public virtual bool? Isdelete { get; set; }

        /// <summary>
        ///     Username
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        ///     Updatedate
        /// </summary>
        public virtual DateTime? Updatedate { get; set; }

        /// <summary>
        ///     PlansId
        /// </summary>
        public virtual decimal? PlansId { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Acfthist Acfthist { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Plan Plans { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Rpl Rpl { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Rplarch Rplarch { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                // This is a trick to get the current assembly name as a string:
                string assemblyName = typeof (Altacft).Assembly.GetName().Name;

                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + assemblyName + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Altacft'\r\n         table='ALTACFT'\r\n         >\r\n    <id name='AltacftId'\r\n        column='ALTACFT_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='RplarchId'\r\n              column='RPLARCH_ID'\r\n              />\r\n    <property name='AcfthistId'\r\n              column='ACFTHIST_ID'\r\n              />\r\n    <property name='RplId'\r\n              column='RPL_ID'\r\n              />\r\n    <property name='Firstclass'\r\n              column='FIRSTCLASS'\r\n              />\r\n    <property name='Businessclass'\r\n              column='BUSINESSCLASS'\r\n              />\r\n    <property name='Economclass'\r\n              column='ECONOMCLASS'\r\n              />\r\n    <property name='Weightcargo'\r\n              column='WEIGHTCARGO'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <property name='PlansId'\r\n              column='PLANS_ID'\r\n              />\r\n    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false' />\r\n    <many-to-one name='Plans' class='Plan' column='PLANS_ID' insert='false' update='false' />\r\n    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />\r\n    <many-to-one name='Rplarch' class='Rplarch' column='RPLARCH_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
            }
        }
    } // Altacft
} // ZENDALOR.NHibernateModel
