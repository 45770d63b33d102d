using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    ///     Altregno objects always have an ID, and can be persisted directly.
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Altregno
    {
        /// <summary>
        ///     AltregnoId
        /// </summary>
        public virtual decimal AltregnoId { get; set; }

        /// <summary>
        ///     PlansId
        /// </summary>
        public virtual decimal PlansId { get; set; }

        /// <summary>
        ///     Regno
        /// </summary>
        public virtual string Regno { get; set; }

        /// <summary>
        ///     Isdelete
        /// </summary>
        public virtual bool Isdelete { get; set; }

        /// <summary>
        ///     Username
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        ///     Updatedate
        /// </summary>
        public virtual DateTime Updatedate { get; set; }

        /// <summary>
        ///     （many to one）
        /// </summary>
        public virtual Plan Plans { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                // This is a trick to get the current assembly name as a string:
                string assemblyName = typeof (Altregno).Assembly.GetName().Name;

                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + assemblyName + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Altregno'\r\n         table='ALTREGNO'\r\n         >\r\n    <id name='AltregnoId'\r\n        column='ALTREGNO_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='PlansId'\r\n              column='PLANS_ID'\r\n              />\r\n    <property name='Regno'\r\n              column='REGNO'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <many-to-one name='Plans' class='Plan' column='PLANS_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
            }
        }
    } // Altregno
} // ZENDALOR.NHibernateModel
