using System;
#pragma warning disable 1591


namespace ZENDALOR.NHibernateModel
{
	using System.CodeDom.Compiler;
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Frrpl
	{
		#region Constructors
		public Frrpl() { }
		#endregion

		#region Public properties
		virtual public decimal FrrplId
		{
			get;
			set;
		}
		virtual public decimal? RplarchId
		{
			get;
			set;
		}
		virtual public decimal? RplId
		{
			get;
			set;
		}
		virtual public DateTime? Begindate
		{
			get;
			set;
		}
		virtual public string Conclusion
		{
			get;
			set;
		}
		virtual public string Resolution
		{
			get;
			set;
		}
		virtual public string Executor
		{
			get;
			set;
		}
		virtual public bool? Issigned
		{
			get;
			set;
		}
		virtual public DateTime? IssignedDate
		{
			get;
			set;
		}
		virtual public DateTime? Enddate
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
		virtual public Rpl Rpl
		{
			get;
			set;
		}
		virtual public Rplarch Rplarch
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
                return System.Xml.Linq.XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + typeof (Frrpl).Assembly.GetName().Name + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Frrpl'\r\n         table='FRRPL'\r\n         >\r\n    <id name='FrrplId'\r\n        column='FRRPL_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='RplarchId'\r\n              column='RPLARCH_ID'\r\n              />\r\n    <property name='RplId'\r\n              column='RPL_ID'\r\n              />\r\n    <property name='Begindate'\r\n              column='BEGINDATE'\r\n              />\r\n    <property name='Conclusion'\r\n              column='CONCLUSION'\r\n              />\r\n    <property name='Resolution'\r\n              column='RESOLUTION'\r\n              />\r\n    <property name='Executor'\r\n              column='EXECUTOR'\r\n              />\r\n    <property name='Issigned'\r\n              column='ISSIGNED'\r\n              />\r\n    <property name='IssignedDate'\r\n              column='ISSIGNED_DATE'\r\n              />\r\n    <property name='Enddate'\r\n              column='ENDDATE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />\r\n    <many-to-one name='Rplarch' class='Rplarch' column='RPLARCH_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
