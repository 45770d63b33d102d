using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class Arzcor
	{
		public virtual System.Decimal ArzcorId { get; set; }
		public virtual System.Nullable<System.Decimal> OutPointsId { get; set; }
		public virtual System.Nullable<System.Decimal> AirportsId { get; set; }
		public virtual System.Nullable<System.Decimal> InPointsId { get; set; }
		public virtual System.Nullable<System.Decimal> Minflylevel { get; set; }
		public virtual System.Nullable<System.Decimal> Maxflylevel { get; set; }
		public virtual System.Nullable<System.Boolean> Typeinput { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual Airport Airports { get; set; }
		public virtual Point InPoints { get; set; }
		public virtual Point OutPoints { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Arzcor).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Arzcor'
         table='ARZCOR'
         >
    <id name='ArzcorId'
        column='ARZCOR_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OutPointsId'
              column='OUT_POINTS_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='InPointsId'
              column='IN_POINTS_ID'
              />
    <property name='Minflylevel'
              column='MINFLYLEVEL'
              />
    <property name='Maxflylevel'
              column='MAXFLYLEVEL'
              />
    <property name='Typeinput'
              column='TYPEINPUT'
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
    <many-to-one name='InPoints' class='Point' column='IN_POINTS_ID' insert='false' update='false' />
    <many-to-one name='OutPoints' class='Point' column='OUT_POINTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
	}
}
