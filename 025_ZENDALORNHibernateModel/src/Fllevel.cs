using System;
using System.Collections.Generic;
#pragma warning disable 1591


namespace ZENDALOR.NHibernateModel
{
	using System.CodeDom.Compiler;
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Fllevel
	{
		#region Instance variables
		private System.Collections.Generic.IList<Bestfl> _bestfls = new System.Collections.Generic.List<Bestfl>();
		private System.Collections.Generic.IList<Prmprfl> _prmprfls = new System.Collections.Generic.List<Prmprfl>();
		#endregion
		#region Constructors
		public Fllevel() { }
		#endregion

		#region Public properties
		virtual public decimal FllevelsId
		{
			get;
			set;
		}
		virtual public bool Islevelcisicao
		{
			get;
			set;
		}
		virtual public decimal Fllevelnumber
		{
			get;
			set;
		}
		virtual public bool? Isexception
		{
			get;
			set;
		}
		virtual public bool? Iseastbound
		{
			get;
			set;
		}
		virtual public bool? Istruemagn
		{
			get;
			set;
		}
		virtual public decimal? Fromlevel
		{
			get;
			set;
		}
		virtual public decimal? Vertlevel
		{
			get;
			set;
		}
		virtual public decimal? Tolevel
		{
			get;
			set;
		}
		virtual public bool? Ismeterfut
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
		virtual public System.Collections.Generic.IList<Bestfl> Bestfls
		{
			get
			{
				return _bestfls;
			}
			set
			{
				_bestfls = value;
			}
		}
		virtual public System.Collections.Generic.IList<Prmprfl> Prmprfls
		{
			get
			{
				return _prmprfls;
			}
			set
			{
				_prmprfls = value;
			}
		}
		#endregion

		#region Mapping Xml
		internal static System.Xml.Linq.XDocument MappingXml
		{
			get
			{
                return System.Xml.Linq.XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + typeof (Fllevel).Assembly.GetName().Name + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Fllevel'\r\n         table='FLLEVELS'\r\n         >\r\n    <id name='FllevelsId'\r\n        column='FLLEVELS_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='Islevelcisicao'\r\n              column='ISLEVELCISICAO'\r\n              />\r\n    <property name='Fllevelnumber'\r\n              column='FLLEVELNUMBER'\r\n              />\r\n    <property name='Isexception'\r\n              column='ISEXCEPTION'\r\n              />\r\n    <property name='Iseastbound'\r\n              column='ISEASTBOUND'\r\n              />\r\n    <property name='Istruemagn'\r\n              column='ISTRUEMAGN'\r\n              />\r\n    <property name='Fromlevel'\r\n              column='FROMLEVEL'\r\n              />\r\n    <property name='Vertlevel'\r\n              column='VERTLEVEL'\r\n              />\r\n    <property name='Tolevel'\r\n              column='TOLEVEL'\r\n              />\r\n    <property name='Ismeterfut'\r\n              column='ISMETERFUT'\r\n              />\r\n    <property name='Isdelete'\r\n              column='ISDELETE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <bag name='Bestfls'\r\n          inverse='true'\r\n          >\r\n      <key column='FLLEVELS_ID' />\r\n      <one-to-many class='Bestfl' />\r\n    </bag>\r\n    <bag name='Prmprfls'\r\n          inverse='true'\r\n          >\r\n      <key column='FLLEVELS_ID' />\r\n      <one-to-many class='Prmprfl' />\r\n    </bag>\r\n  </class>\r\n</hibernate-mapping>");
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
