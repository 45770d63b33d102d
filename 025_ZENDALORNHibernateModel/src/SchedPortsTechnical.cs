using System.Xml.Linq;
using System;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel
{
	/// <summary>
	/// Represents a SchedPortsTechnical object.
	/// </summary>
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class SchedPortsTechnical
	{
		/// <summary>
		/// Gets or sets the PortsTechnicalId property.
		/// </summary>
		public virtual decimal PortsTechnicalId { get; set; }
	
		/// <summary>
		/// Gets or sets the RplRouteId property.
		/// </summary>
		public virtual decimal? RplRouteId { get; set; }
	
		/// <summary>
		/// Gets or sets the AprthistId property.
		/// </summary>
		public virtual decimal? AprthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the Isdelete property.
		/// </summary>
		public virtual bool? Isdelete { get; set; }
	
		/// <summary>
		/// Gets or sets the Username property.
		/// </summary>
		public virtual string Username { get; set; }
	
		/// <summary>
		/// Gets or sets the Updatedate property.
		/// </summary>
		public virtual DateTime? Updatedate { get; set; }
	
		/// <summary>
		/// Gets or sets the RplRoute reference.
		/// </summary>
		public virtual SchedRplRoute RplRoute { get; set; }
	
		#region NHibernate mapping

		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedPortsTechnical).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedPortsTechnical'
         table='SCHED_PORTS_TECHNICAL'
         >
  <id name='PortsTechnicalId'
        column='PORTS_TECHNICAL_ID'
        >
    <generator class='sequence'>
                <param name='sequence'>SCHED_PORTS_TECHNICAL_SEQUENCE</param>
    </generator>
  </id>

    <property name='RplRouteId'
              column='RPL_ROUTE_ID'
              />
    <property name='AprthistId'
              column='APRTHIST_ID'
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
    <many-to-one name='RplRoute' class='SchedRplRoute' column='RPL_ROUTE_ID'  insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}

		#endregion
	}
}
