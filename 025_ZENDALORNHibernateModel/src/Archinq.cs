using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class Archinq
	{
		public virtual System.Decimal ArchinqId { get; set; }
		public virtual System.String Archinqshortdesc { get; set; }
		public virtual System.String Archinqtext { get; set; }
		public virtual System.Nullable<System.DateTime> Begindate { get; set; }
		public virtual System.Nullable<System.DateTime> Enddate { get; set; }
		public virtual System.Nullable<System.Boolean> Isarchinsp { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual System.String Archreptitle { get; set; }
		public virtual System.String Archrepno { get; set; }
		public virtual IList<Archrept> Archrepts
		{
			get { return _archrepts; }
			set { _archrepts = value; }
		}
		private IList<Archrept> _archrepts = new List<Archrept>();
		public virtual IList<Parminq> Parminqs
		{
			get { return _parminqs; }
			set { _parminqs = value; }
		}
		private IList<Parminq> _parminqs = new List<Parminq>();

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Archinq).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Archinq'
         table='ARCHINQ'
         >
    <id name='ArchinqId'
        column='ARCHINQ_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Archinqshortdesc'
              column='ARCHINQSHORTDESC'
              />
    <property name='Archinqtext'
              column='ARCHINQTEXT'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Isarchinsp'
              column='ISARCHINSP'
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
    <property name='Archreptitle'
              column='ARCHREPTITLE'
              />
    <property name='Archrepno'
              column='ARCHREPNO'
              />
    <bag name='Archrepts'
          inverse='true'
          >
      <key column='ARCHINQ_ID' />
      <one-to-many class='Archrept' />
    </bag>
    <bag name='Parminqs'
          inverse='true'
          >
      <key column='ARCHINQ_ID' />
      <one-to-many class='Parminq' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
	}
}
