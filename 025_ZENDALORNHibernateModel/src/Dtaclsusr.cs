using System;
using System.Xml.Linq;
using System.CodeDom.Compiler;
using Iesi.Collections.Generic;
using ZENDALOR.NHibernateModel;




namespace ZENDALOR.NHibernateModel 
{
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Dtaclsusr
	{

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Dtaclsusr()
		{
		}
		#endregion Constructors

				#region Properties (8) 


		public virtual decimal DtaclsusrId { get; set; }           


		public virtual decimal DataclasId { get; set; }           


		public virtual decimal AppusersId { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual Datacla Dataclas { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Dtaclsusr).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Dtaclsusr'
         table='DTACLSUSR'
         >
    <id name='DtaclsusrId'
        column='DTACLSUSR_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DataclasId'
              column='DATACLAS_ID'
              />
    <property name='AppusersId'
              column='APPUSERS_ID'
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
    <many-to-one name='Dataclas' class='Datacla' column='DATACLAS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
