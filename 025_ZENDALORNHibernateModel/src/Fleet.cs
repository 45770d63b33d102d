using System;
using System.Collections.Generic;
#pragma warning disable 1591


namespace ZENDALOR.NHibernateModel
{
	using System.CodeDom.Compiler;
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Fleet
	{
		#region Instance variables
		private System.Collections.Generic.IList<LicAcft> _licAcfts = new System.Collections.Generic.List<LicAcft>();
		private System.Collections.Generic.IList<Airlflt> _airlflts = new System.Collections.Generic.List<Airlflt>();
		#endregion
		#region Constructors
		public Fleet() { }
		#endregion

		#region Public properties
		virtual public decimal FleetId
		{
			get;
			set;
		}
		virtual public decimal AcftmodId
		{
			get;
			set;
		}
		virtual public string Regno
		{
			get;
			set;
		}
		virtual public string Serialno
		{
			get;
			set;
		}
		virtual public string Registrno
		{
			get;
			set;
		}
		virtual public DateTime? Registrdate
		{
			get;
			set;
		}
		virtual public int? Proddate
		{
			get;
			set;
		}
		virtual public int? Totalflighttime
		{
			get;
			set;
		}
		virtual public int? Totalflightyear
		{
			get;
			set;
		}
		virtual public int? Maximumweight
		{
			get;
			set;
		}
		virtual public string Acftowner
		{
			get;
			set;
		}
		virtual public string Acftfactory
		{
			get;
			set;
		}
		virtual public bool? Isinterflight
		{
			get;
			set;
		}
		virtual public string Certifacftno
		{
			get;
			set;
		}
		virtual public DateTime? Certifacftenddate
		{
			get;
			set;
		}
		virtual public string Specialremark
		{
			get;
			set;
		}
		virtual public string Obo
		{
			get;
			set;
		}
		virtual public string Acftcomment
		{
			get;
			set;
		}
		virtual public DateTime? Begindate
		{
			get;
			set;
		}
		virtual public DateTime? Enddate
		{
			get;
			set;
		}
		virtual public decimal? FasIsn
		{
			get;
			set;
		}
		virtual public bool? Isdelete
		{
			get;
			set;
		}
		virtual public string Username
		{
			get;
			set;
		}
		virtual public DateTime? Updatedate
		{
			get;
			set;
		}
		virtual public string Acftfunction
		{
			get;
			set;
		}
		virtual public decimal? RsstTypeId
		{
			get;
			set;
		}
		virtual public string RegnoOld
		{
			get;
			set;
		}
		virtual public int? MaximumweightOrg
		{
			get;
			set;
		}
		virtual public string Acftownerinfo
		{
			get;
			set;
		}
		virtual public System.Collections.Generic.IList<LicAcft> LicAcfts
		{
			get
			{
				return _licAcfts;
			}
			set
			{
				_licAcfts = value;
			}
		}
		virtual public System.Collections.Generic.IList<Airlflt> Airlflts
		{
			get
			{
				return _airlflts;
			}
			set
			{
				_airlflts = value;
			}
		}
		virtual public Acftmod Acftmod
		{
			get;
			set;
		}
		virtual public RsstType RsstType
		{
			get;
			set;
		}
		#endregion

		#region Mapping Xml
		internal static System.Xml.Linq.XDocument MappingXml
		{
			get
			{
                return System.Xml.Linq.XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + typeof (Fleet).Assembly.GetName().Name + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Fleet'\r\n         table='FLEET'\r\n         >\r\n    <id name='FleetId'\r\n        column='FLEET_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='AcftmodId'\r\n              column='ACFTMOD_ID'\r\n              />\r\n    <property name='Regno'\r\n              column='REGNO'\r\n              />\r\n    <property name='Serialno'\r\n              column='SERIALNO'\r\n              />\r\n    <property name='Registrno'\r\n              column='REGISTRNO'\r\n              />\r\n    <property name='Registrdate'\r\n              column='REGISTRDATE'\r\n              />\r\n    <property name='Proddate'\r\n              column='PRODDATE'\r\n              />\r\n    <property name='Totalflighttime'\r\n              column='TOTALFLIGHTTIME'\r\n              />\r\n    <property name='Totalflightyear'\r\n              column='TOTALFLIGHTYEAR'\r\n              />\r\n    <property name='Maximumweight'\r\n              column='MAXIMUMWEIGHT'\r\n              />\r\n    <property name='Acftowner'\r\n              column='ACFTOWNER'\r\n              />\r\n    <property name='Acftfactory'\r\n              column='ACFTFACTORY'\r\n              />\r\n    <property name='Isinterflight'\r\n              column='ISINTERFLIGHT'\r\n              />\r\n    <property name='Certifacftno'\r\n              column='CERTIFACFTNO'\r\n              />\r\n    <property name='Certifacftenddate'\r\n              column='CERTIFACFTENDDATE'\r\n              />\r\n    <property name='Specialremark'\r\n              column='SPECIALREMARK'\r\n              />\r\n    <property name='Obo'\r\n              column='OBO'\r\n              />\r\n    <property name='Acftcomment'\r\n              column='ACFTCOMMENT'\r\n              />\r\n    <property name='Begindate'\r\n              column='BEGINDATE'\r\n              />\r\n    <property name='Enddate'\r\n              column='ENDDATE'\r\n              />\r\n    <property name='FasIsn'\r\n              column='FAS_ISN'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <property name='Acftfunction'\r\n              column='ACFTFUNCTION'\r\n              />\r\n    <property name='RsstTypeId'\r\n              column='RSST_TYPE_ID'\r\n              />\r\n    <property name='RegnoOld'\r\n              column='REGNO_OLD'\r\n              />\r\n    <property name='MaximumweightOrg'\r\n              column='MAXIMUMWEIGHT_ORG'\r\n              />\r\n    <property name='Acftownerinfo'\r\n              column='ACFTOWNERINFO'\r\n              />\r\n    <bag name='LicAcfts'\r\n          inverse='false'\r\n          >\r\n      <key column='FLEET_ID' />\r\n      <one-to-many class='LicAcft' />\r\n    </bag>\r\n    <bag name='Airlflts'\r\n          inverse='true'\r\n          >\r\n      <key column='FLEET_ID' />\r\n      <one-to-many class='Airlflt' />\r\n    </bag>\r\n    <many-to-one name='Acftmod' class='Acftmod' column='ACFTMOD_ID' insert='false' update='false' />\r\n    <many-to-one name='RsstType' class='RsstType' column='RSST_TYPE_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
