using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    ///     Altaprt objects always have an ID, and can be persisted directly.
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Altaprt
    {
        /// <summary>
        ///     AltaprtId
        /// </summary>
        public virtual decimal AltaprtId { get; set; }

        /// <summary>
        ///     AprthistId
        /// </summary>
        public virtual decimal AprthistId { get; set; }

        /// <summary>
        ///     PlansId
        /// </summary>
        public virtual decimal? PlansId { get; set; }

        /// <summary>
        ///     PlanarchId
        /// </summary>
        public virtual decimal? PlanarchId { get; set; }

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
        ///     （many to one）
        /// </summary>
        public virtual Aprthist Aprthist { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Planarch Planarch { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Plan Plans { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                // This is a trick to get the current assembly name as a string:
                string assemblyName = typeof (Altaprt).Assembly.GetName().Name;

                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + assemblyName + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Altaprt'\r\n         table='ALTAPRT'\r\n         >\r\n    <id name='AltaprtId'\r\n        column='ALTAPRT_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='AprthistId'\r\n              column='APRTHIST_ID'\r\n              />\r\n    <property name='PlansId'\r\n              column='PLANS_ID'\r\n              />\r\n    <property name='PlanarchId'\r\n              column='PLANARCH_ID'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <many-to-one name='Aprthist' class='Aprthist' column='APRTHIST_ID' insert='false' update='false' />\r\n    <many-to-one name='Planarch' class='Planarch' column='PLANARCH_ID' insert='false' update='false' />\r\n    <many-to-one name='Plans' class='Plan' column='PLANS_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
            }
        }
    } // Altaprt
} // ZENDALOR.NHibernateModel
