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
	public class Emsg
	{
		private IList<Trnsmsg> _trnsmsgs = new List<Trnsmsg>();

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Emsg()
		{
		}
		#endregion Constructors

				#region Properties (21) 


		public virtual string EmsgId { get; set; }           


		public virtual decimal EaddressId { get; set; }           


		public virtual decimal MsgtypesId { get; set; }           


		public virtual decimal CommtechId { get; set; }           


		public virtual string Addressline { get; set; }           


		public virtual DateTime? Emsgdate { get; set; }           


		public virtual string Sourcemessage { get; set; }           


		public virtual string Categoryquickly { get; set; }           


		public virtual string Tolist { get; set; }           


		public virtual string Cclist { get; set; }           


		public virtual string Bcclist { get; set; }           


		public virtual string Subjectmsg { get; set; }           


		public virtual string Emsgstatus { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual IList<Trnsmsg> Trnsmsgs 
		{
			get { return _trnsmsgs; }
			set { _trnsmsgs = value; }
		}				


		public virtual Commtech Commtech { get; set; }


		public virtual Eaddress Eaddress { get; set; }


		public virtual Msgtype Msgtypes { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Emsg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Emsg'
         table='EMSG'
         >
    <id name='EmsgId'
        column='EMSG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='EaddressId'
              column='EADDRESS_ID'
              />
    <property name='MsgtypesId'
              column='MSGTYPES_ID'
              />
    <property name='CommtechId'
              column='COMMTECH_ID'
              />
    <property name='Addressline'
              column='ADDRESSLINE'
              />
    <property name='Emsgdate'
              column='EMSGDATE'
              />
    <property name='Sourcemessage'
              column='SOURCEMESSAGE'
              />
    <property name='Categoryquickly'
              column='CATEGORYQUICKLY'
              />
    <property name='Tolist'
              column='TOLIST'
              />
    <property name='Cclist'
              column='CCLIST'
              />
    <property name='Bcclist'
              column='BCCLIST'
              />
    <property name='Subjectmsg'
              column='SUBJECTMSG'
              />
    <property name='Emsgstatus'
              column='EMSGSTATUS'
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
    <bag name='Trnsmsgs'
          inverse='false'
          >
      <key column='EMSG_ID' />
      <one-to-many class='Trnsmsg' />
    </bag>
    <many-to-one name='Commtech' class='Commtech' column='COMMTECH_ID' insert='false' update='false' />
    <many-to-one name='Eaddress' class='Eaddress' column='EADDRESS_ID' insert='false' update='false' />
    <many-to-one name='Msgtypes' class='Msgtype' column='MSGTYPES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
