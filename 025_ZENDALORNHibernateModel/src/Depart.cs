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
	public class Depart
	{
		private IList<Email> _emails = new List<Email>();
		private IList<Aftnsitum> _aftnsita = new List<Aftnsitum>();
		private IList<Depart> _departs = new List<Depart>();
		private IList<Telfax> _telfaxes = new List<Telfax>();
		private IList<Employee> _employees = new List<Employee>();

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Depart()
		{
		}
		#endregion Constructors

				#region Properties (21) 


		public virtual decimal DepartId { get; set; }           


		public virtual decimal OrganizId { get; set; }           


		public virtual decimal? DepDepartId { get; set; }           


		public virtual string Namerus { get; set; }           


		public virtual string Namelat { get; set; }           


		public virtual int? Positionlevel { get; set; }           


		public virtual string Remarks { get; set; }           


		public virtual bool? Issbornik { get; set; }           


		public virtual bool? Isjp { get; set; }           


		public virtual bool? Iscontakt { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual IList<Email> Emails 
		{
			get { return _emails; }
			set { _emails = value; }
		}				


		public virtual IList<Aftnsitum> Aftnsita 
		{
			get { return _aftnsita; }
			set { _aftnsita = value; }
		}				


		public virtual IList<Depart> Departs 
		{
			get { return _departs; }
			set { _departs = value; }
		}				


		public virtual IList<Telfax> Telfaxes 
		{
			get { return _telfaxes; }
			set { _telfaxes = value; }
		}				


		public virtual IList<Employee> Employees 
		{
			get { return _employees; }
			set { _employees = value; }
		}				


		public virtual Depart DepDepart { get; set; }


		public virtual Organiz Organiz { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Depart).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Depart'
         table='DEPART'
         >
    <id name='DepartId'
        column='DEPART_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='DepDepartId'
              column='DEP_DEPART_ID'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Positionlevel'
              column='POSITIONLEVEL'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Issbornik'
              column='ISSBORNIK'
              />
    <property name='Isjp'
              column='ISJP'
              />
    <property name='Iscontakt'
              column='ISCONTAKT'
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
      <key column='DEPART_ID' />
      <one-to-many class='Email' />
    </bag>
    <bag name='Aftnsita'
          inverse='false'
          >
      <key column='DEPART_ID' />
      <one-to-many class='Aftnsitum' />
    </bag>
    <bag name='Departs'
          inverse='false'
          >
      <key column='DEP_DEPART_ID' />
      <one-to-many class='Depart' />
    </bag>
    <bag name='Telfaxes'
          inverse='false'
          >
      <key column='DEPART_ID' />
      <one-to-many class='Telfax' />
    </bag>
    <bag name='Employees'
          inverse='false'
          >
      <key column='DEPART_ID' />
      <one-to-many class='Employee' />
    </bag>
    <many-to-one name='DepDepart' class='Depart' column='DEP_DEPART_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
