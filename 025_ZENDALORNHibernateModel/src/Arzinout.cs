using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class Arzinout
	{
		public virtual System.Decimal ArzinoutId { get; set; }
		public virtual System.Nullable<System.Decimal> InoutId { get; set; }
		public virtual System.Nullable<System.Decimal> AirportsId { get; set; }
		public virtual System.Nullable<System.Boolean> Istransit { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual Airport Airports { get; set; }
		public virtual Inout Inout { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Arzinout).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Arzinout'
         table='ARZINOUT'
         >
    <id name='ArzinoutId'
        column='ARZINOUT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='InoutId'
              column='INOUT_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='Istransit'
              column='ISTRANSIT'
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
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Inout' class='Inout' column='INOUT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
	}
}
