using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class Archrept
	{
		public virtual System.Decimal ArchreptId { get; set; }
		public virtual System.Decimal ArchinqId { get; set; }
		public virtual System.Nullable<System.DateTime> Archinqrecdate { get; set; }
		public virtual System.Nullable<System.DateTime> Archreportdate { get; set; }
		public virtual System.String Archinqsource { get; set; }
		public virtual System.String Archreportdesc { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual System.String Archrepno { get; set; }
		public virtual IList<Parmrept> Parmrepts
		{
			get { return _parmrepts; }
			set { _parmrepts = value; }
		}
		private IList<Parmrept> _parmrepts = new List<Parmrept>();
		public virtual Archinq Archinq { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Archrept).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Archrept'
         table='ARCHREPT'
         >
    <id name='ArchreptId'
        column='ARCHREPT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ArchinqId'
              column='ARCHINQ_ID'
              />
    <property name='Archinqrecdate'
              column='ARCHINQRECDATE'
              />
    <property name='Archreportdate'
              column='ARCHREPORTDATE'
              />
    <property name='Archinqsource'
              column='ARCHINQSOURCE'
              />
    <property name='Archreportdesc'
              column='ARCHREPORTDESC'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Archrepno'
              column='ARCHREPNO'
              />
    <bag name='Parmrepts'
          inverse='true'
          >
      <key column='ARCHREPT_ID' />
      <one-to-many class='Parmrept' />
    </bag>
    <many-to-one name='Archinq' class='Archinq' column='ARCHINQ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
	}
}
