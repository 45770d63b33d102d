using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class Ardmcla
	{
		public virtual System.Decimal ArdmclassId { get; set; }
		public virtual System.String Ardmclassno { get; set; }
		public virtual System.Nullable<System.Decimal> Maxrunwaylength { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual IList<Airport> Airports
		{
			get { return _airports; }
			set { _airports = value; }
		}
		private IList<Airport> _airports = new List<Airport>();

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Ardmcla).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Ardmcla'
         table='ARDMCLAS'
         >
    <id name='ArdmclassId'
        column='ARDMCLASS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Ardmclassno'
              column='ARDMCLASSNO'
              />
    <property name='Maxrunwaylength'
              column='MAXRUNWAYLENGTH'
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
    <bag name='Airports'
          inverse='false'
          >
      <key column='ARDMCLASS_ID' />
      <one-to-many class='Airport' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
	}
}
