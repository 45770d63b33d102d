using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    ///     Aprtcla objects always have an ID, and can be persisted directly.
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Aprtcla
    {
        /// <summary>
        ///     AprtclassId
        /// </summary>
        public virtual decimal AprtclassId { get; set; }

        /// <summary>
        ///     Aprtclassno
        /// </summary>
        public virtual string Aprtclassno { get; set; }

        /// <summary>
        ///     Remarks
        /// </summary>
        public virtual string Remarks { get; set; }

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
        ///     （one-to-many）
        /// </summary>
        public virtual IList<Airport> Airports
        {
            get { return _airports; }
            set { _airports = value; }
        }

        internal static XDocument MappingXml
        {
            get
            {
                // This is a trick to get the current assembly name as a string:
                string assemblyName = typeof (Aprtcla).Assembly.GetName().Name;

                return XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + assemblyName + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Aprtcla'\r\n         table='APRTCLAS'\r\n         >\r\n    <id name='AprtclassId'\r\n        column='APRTCLASS_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='Aprtclassno'\r\n              column='APRTCLASSNO'\r\n              />\r\n    <property name='Remarks'\r\n              column='REMARKS'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <bag name='Airports'\r\n          inverse='false'\r\n          >\r\n      <key column='APRTCLASS_ID' />\r\n      <one-to-many class='Airport' />\r\n    </bag>\r\n  </class>\r\n</hibernate-mapping>");
            }
        }

        private IList<Airport> _airports = new List<Airport>();
    } // Aprtcla
} // ZENDALOR.NHibernateModel
