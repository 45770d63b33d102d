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
	public class Emplrank
	{
		private IList<Employee> _employees = new List<Employee>();

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Emplrank()
		{
		}
		#endregion Constructors

				#region Properties (7) 


		public virtual decimal EmplrankId { get; set; }           


		public virtual string Shortnamerus { get; set; }           


		public virtual int? Rank { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual IList<Employee> Employees 
		{
			get { return _employees; }
			set { _employees = value; }
		}				




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Emplrank).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Emplrank'
         table='EMPLRANK'
         >
    <id name='EmplrankId'
        column='EMPLRANK_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Shortnamerus'
              column='SHORTNAMERUS'
              />
    <property name='Rank'
              column='RANK'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Employees'
          inverse='false'
          >
      <key column='EMPLRANK_ID' />
      <one-to-many class='Employee' />
    </bag>
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
