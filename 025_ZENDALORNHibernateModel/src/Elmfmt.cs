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
	public class Elmfmt
	{
		private IList<Trnsmsg> _trnsmsgs = new List<Trnsmsg>();
		private IList<Adrelm> _adrelms = new List<Adrelm>();

				#region Constructors (1) 
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Elmfmt()
		{
		}
		#endregion Constructors

				#region Properties (15) 


		public virtual decimal ElmfmtId { get; set; }           


		public virtual decimal? TlgtypesId { get; set; }           


		public virtual decimal CtgfmtId { get; set; }           


		public virtual decimal ContrelmId { get; set; }           


		public virtual bool? Isactivefmt { get; set; }           


		public virtual string Categoryquickly { get; set; }           


		public virtual bool? Isdelete { get; set; }           


		public virtual string Username { get; set; }           


		public virtual DateTime? Updatedate { get; set; }


		public virtual IList<Trnsmsg> Trnsmsgs 
		{
			get { return _trnsmsgs; }
			set { _trnsmsgs = value; }
		}				


		public virtual IList<Adrelm> Adrelms 
		{
			get { return _adrelms; }
			set { _adrelms = value; }
		}				


		public virtual Contrelm Contrelm { get; set; }


		public virtual Ctgfmt Ctgfmt { get; set; }


		public virtual Tlgtype Tlgtypes { get; set; }




		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Elmfmt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Elmfmt'
         table='ELMFMT'
         >
    <id name='ElmfmtId'
        column='ELMFMT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='TlgtypesId'
              column='TLGTYPES_ID'
              />
    <property name='CtgfmtId'
              column='CTGFMT_ID'
              />
    <property name='ContrelmId'
              column='CONTRELM_ID'
              />
    <property name='Isactivefmt'
              column='ISACTIVEFMT'
              />
    <property name='Categoryquickly'
              column='CATEGORYQUICKLY'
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
      <key column='ELMFMT_ID' />
      <one-to-many class='Trnsmsg' />
    </bag>
    <bag name='Adrelms'
          inverse='true'
          >
      <key column='ELMFMT_ID' />
      <one-to-many class='Adrelm' />
    </bag>
    <many-to-one name='Contrelm' class='Contrelm' column='CONTRELM_ID' insert='false' update='false' />
    <many-to-one name='Ctgfmt' class='Ctgfmt' column='CTGFMT_ID' insert='false' update='false' />
    <many-to-one name='Tlgtypes' class='Tlgtype' column='TLGTYPES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion Properties
    }
}
