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
	public class Eaddress
	{
		private IList<Adrctg> _adrctgs = new List<Adrctg>();
		private IList<Usereaddress> _usereaddresses = new List<Usereaddress>();
		private IList<Emsg> _emsgs = new List<Emsg>();
		private IList<Paramfct> _paramfcts = new List<Paramfct>();

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Eaddress()
		{
		}
		#endregion Constructors

				#region Properties (14) 


		public virtual decimal EaddressId { get; set; }           


		public virtual decimal CommtechId { get; set; }           


		public virtual string Addressline { get; set; }           


		public virtual string Remarks { get; set; }           


		public virtual decimal? Maxsizemsg { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual IList<Adrctg> Adrctgs 
		{
			get { return _adrctgs; }
			set { _adrctgs = value; }
		}				


		public virtual IList<Usereaddress> Usereaddresses 
		{
			get { return _usereaddresses; }
			set { _usereaddresses = value; }
		}				


		public virtual IList<Emsg> Emsgs 
		{
			get { return _emsgs; }
			set { _emsgs = value; }
		}				


		public virtual IList<Paramfct> Paramfcts 
		{
			get { return _paramfcts; }
			set { _paramfcts = value; }
		}				


		public virtual Commtech Commtech { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Eaddress).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Eaddress'
         table='EADDRESS'
         >
    <id name='EaddressId'
        column='EADDRESS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='CommtechId'
              column='COMMTECH_ID'
              />
    <property name='Addressline'
              column='ADDRESSLINE'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Maxsizemsg'
              column='MAXSIZEMSG'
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
    <bag name='Adrctgs'
          inverse='false'
          >
      <key column='EADDRESS_ID' />
      <one-to-many class='Adrctg' />
    </bag>
    <bag name='Usereaddresses'
          inverse='true'
          >
      <key column='EADDRESS_ID' />
      <one-to-many class='Usereaddress' />
    </bag>
    <bag name='Emsgs'
          inverse='true'
          >
      <key column='EADDRESS_ID' />
      <one-to-many class='Emsg' />
    </bag>
    <bag name='Paramfcts'
          inverse='false'
          >
      <key column='EADDRESS_ID' />
      <one-to-many class='Paramfct' />
    </bag>
    <many-to-one name='Commtech' class='Commtech' column='COMMTECH_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
