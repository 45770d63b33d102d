using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    ///     Appcontr objects always have an ID, and can be persisted directly.
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Appcontr
    {
        /// <summary>
        ///     AppcontrId
        /// </summary>
        public virtual decimal AppcontrId { get; set; }

        /// <summary>
        ///     ContrtypeId
        /// </summary>
        public virtual decimal ContrtypeId { get; set; }

        /// <summary>
        ///     AppusersId
        /// </summary>
        public virtual decimal AppusersId { get; set; }

        /// <summary>
        ///     Accesstype
        /// </summary>
        public virtual bool? Accesstype { get; set; }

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
        public virtual Contrtype Contrtype { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                // This is a trick to get the current assembly name as a string:
                string assemblyName = typeof (Appcontr).Assembly.GetName().Name;

                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + assemblyName + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Appcontr'\r\n         table='APPCONTR'\r\n         >\r\n    <id name='AppcontrId'\r\n        column='APPCONTR_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='ContrtypeId'\r\n              column='CONTRTYPE_ID'\r\n              />\r\n    <property name='AppusersId'\r\n              column='APPUSERS_ID'\r\n              />\r\n    <property name='Accesstype'\r\n              column='ACCESSTYPE'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <many-to-one name='Contrtype' class='Contrtype' column='CONTRTYPE_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
            }
        }
    } // Appcontr
} // ZENDALOR.NHibernateModel
