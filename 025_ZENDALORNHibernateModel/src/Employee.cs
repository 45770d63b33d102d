using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.CodeDom.Compiler;
using Iesi.Collections.Generic;
using ZENDALOR.NHibernateModel;




namespace ZENDALOR.NHibernateModel 
{
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Employee
	{
		private IList<Email> _emails = new List<Email>();
		private IList<Telfax> _telfaxes = new List<Telfax>();

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Employee()
		{
		}
		#endregion Constructors

				#region Properties (20) 


		public virtual decimal EmployeeId { get; set; }           


		public virtual decimal? DepartId { get; set; }           


		public virtual decimal? EmplrankId { get; set; }           


		public virtual decimal OrganizId { get; set; }           


		public virtual string Emplpositionlat { get; set; }           


		public virtual string Emplpositionrus { get; set; }           


		public virtual string Fiolat { get; set; }           


		public virtual string Fiorus { get; set; }           


		public virtual string Remarks { get; set; }           


		public virtual bool? Isjp { get; set; }           


		public virtual bool? Isanc { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual IList<Email> Emails 
		{
			get { return _emails; }
			set { _emails = value; }
		}				


		public virtual IList<Telfax> Telfaxes 
		{
			get { return _telfaxes; }
			set { _telfaxes = value; }
		}				


		public virtual Depart Depart { get; set; }


		public virtual Emplrank Emplrank { get; set; }


		public virtual Organiz Organiz { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Employee).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Employee'
         table='EMPLOYEE'
         >
    <id name='EmployeeId'
        column='EMPLOYEE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DepartId'
              column='DEPART_ID'
              />
    <property name='EmplrankId'
              column='EMPLRANK_ID'
              />
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='Emplpositionlat'
              column='EMPLPOSITIONLAT'
              />
    <property name='Emplpositionrus'
              column='EMPLPOSITIONRUS'
              />
    <property name='Fiolat'
              column='FIOLAT'
              />
    <property name='Fiorus'
              column='FIORUS'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Isjp'
              column='ISJP'
              />
    <property name='Isanc'
              column='ISANC'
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
    <bag name='Emails'
          inverse='false'
          >
      <key column='EMPLOYEE_ID' />
      <one-to-many class='Email' />
    </bag>
    <bag name='Telfaxes'
          inverse='false'
          >
      <key column='EMPLOYEE_ID' />
      <one-to-many class='Telfax' />
    </bag>
    <many-to-one name='Depart' class='Depart' column='DEPART_ID' insert='false' update='false' />
    <many-to-one name='Emplrank' class='Emplrank' column='EMPLRANK_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
