using System;
using System.Xml.Linq;
using System.CodeDom.Compiler;
using Iesi.Collections.Generic;
using ZENDALOR.NHibernateModel;




namespace ZENDALOR.NHibernateModel 
{
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Email
	{

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Email()
		{
		}
		#endregion Constructors

				#region Properties (16) 


		public virtual decimal EmailId { get; set; }           


		public virtual decimal? OrganizId { get; set; }           


		public virtual decimal? EmployeeId { get; set; }           


		public virtual decimal? DepartId { get; set; }           


		public virtual string Mail { get; set; }           


		public virtual bool? Ischeck { get; set; }           


		public virtual bool? Ischeckval { get; set; }           


		public virtual bool? Ischeckval2 { get; set; }           


		public virtual bool? Isjp { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual Depart Depart { get; set; }


		public virtual Employee Employee { get; set; }


		public virtual Organiz Organiz { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Email).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Email'
         table='EMAIL'
         >
    <id name='EmailId'
        column='EMAIL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='EmployeeId'
              column='EMPLOYEE_ID'
              />
    <property name='DepartId'
              column='DEPART_ID'
              />
    <property name='Mail'
              column='MAIL'
              />
    <property name='Ischeck'
              column='ISCHECK'
              />
    <property name='Ischeckval'
              column='ISCHECKVAL'
              />
    <property name='Ischeckval2'
              column='ISCHECKVAL2'
              />
    <property name='Isjp'
              column='ISJP'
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
    <many-to-one name='Depart' class='Depart' column='DEPART_ID' insert='false' update='false' />
    <many-to-one name='Employee' class='Employee' column='EMPLOYEE_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
