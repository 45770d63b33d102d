using System;
using System.Xml.Linq;
using System.CodeDom.Compiler;
using Iesi.Collections.Generic;
using ZENDALOR.NHibernateModel;




namespace ZENDALOR.NHibernateModel 
{
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class DayProt
	{
				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DayProt()
		{
		}
		#endregion Constructors

		#region Properties (8) 


		public virtual decimal DayProtId { get; set; }           


		public virtual string Msg { get; set; }           


		public virtual decimal? Cnt { get; set; }           


		public virtual bool? Isinterflight { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(DayProt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='DayProt'
         table='DAY_PROT'
         >
    <id name='DayProtId'
        column='DAY_PROT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Msg'
              column='MSG'
              />
    <property name='Cnt'
              column='CNT'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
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
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
