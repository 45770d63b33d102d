using System;
#pragma warning disable 1591


namespace ZENDALOR.NHibernateModel
{
	using System.CodeDom.Compiler;
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Frecwork
	{
		#region Constructors
		public Frecwork() { }
		#endregion

		#region Public properties
		virtual public decimal FrecworkId
		{
			get;
			set;
		}
		virtual public decimal? AiritemId
		{
			get;
			set;
		}
		virtual public decimal? Freqencywork
		{
			get;
			set;
		}
		virtual public bool? Freqencytype
		{
			get;
			set;
		}
		virtual public bool? Isfreqencyquery
		{
			get;
			set;
		}
		virtual public bool? Isfreqencyplan
		{
			get;
			set;
		}
		virtual public bool? Isfreqencyreserve
		{
			get;
			set;
		}
		virtual public bool? Isfreqencywork
		{
			get;
			set;
		}
		virtual public string Freqencytypeuse
		{
			get;
			set;
		}
		virtual public string Remarks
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
		virtual public Airitem Airitem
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
                return System.Xml.Linq.XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + typeof (Frecwork).Assembly.GetName().Name + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Frecwork'\r\n         table='FRECWORK'\r\n         >\r\n    <id name='FrecworkId'\r\n        column='FRECWORK_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='AiritemId'\r\n              column='AIRITEM_ID'\r\n              />\r\n    <property name='Freqencywork'\r\n              column='FREQENCYWORK'\r\n              />\r\n    <property name='Freqencytype'\r\n              column='FREQENCYTYPE'\r\n              />\r\n    <property name='Isfreqencyquery'\r\n              column='ISFREQENCYQUERY'\r\n              />\r\n    <property name='Isfreqencyplan'\r\n              column='ISFREQENCYPLAN'\r\n              />\r\n    <property name='Isfreqencyreserve'\r\n              column='ISFREQENCYRESERVE'\r\n              />\r\n    <property name='Isfreqencywork'\r\n              column='ISFREQENCYWORK'\r\n              />\r\n    <property name='Freqencytypeuse'\r\n              column='FREQENCYTYPEUSE'\r\n              />\r\n    <property name='Remarks'\r\n              column='REMARKS'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
