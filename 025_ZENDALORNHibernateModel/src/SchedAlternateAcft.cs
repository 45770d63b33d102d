using System.Xml.Linq;
using System;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel
{
	/// <summary>
	/// Represents a SchedAlternateAcft object.
	/// </summary>
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class SchedAlternateAcft
	{
		/// <summary>
		/// Gets or sets the AlternateAcftId property.
		/// </summary>
		public virtual decimal AlternateAcftId { get; set; }
	
		/// <summary>
		/// Gets or sets the RplId property.
		/// </summary>
		public virtual decimal? RplId { get; set; }
	
		/// <summary>
		/// Gets or sets the AcfthistId property.
		/// </summary>
		public virtual decimal? AcfthistId { get; set; }
	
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
		/// Gets or sets the Rpl reference.
		/// </summary>
		public virtual SchedRpl Rpl { get; set; }
	
		#region NHibernate mapping

		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedAlternateAcft).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedAlternateAcft'
         table='SCHED_ALTERNATE_ACFT'
         >
  <id name='AlternateAcftId'
        column='ALTERNATE_ACFT_ID'
        >
    <generator class='sequence'>
                <param name='sequence'>SCHED_ALTERNATE_ACFT_SEQUENCE</param>
    </generator>
  </id>


    <property name='RplId'
              column='RPL_ID'
              />
    <property name='AcfthistId'
              column='ACFTHIST_ID'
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

   <many-to-one name='Rpl' class='SchedRpl' column='RPL_ID'  insert='false' update='false'/>

  </class>
</hibernate-mapping>");
			}
		}

		#endregion
	}
}
