using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
	/// <summary>
	/// POCO class for entity GENERATED.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode ("NHibernateModelGenerator","1.0.0.0")]
	public class Patttype
	{
	#region Constructors (1) 
	
		public Patttype() {}
	
	#endregion Constructors 


		#region Properties
		
	    /// <summary>
		/// Property for PATTTYPE_ID
		/// </summary>
		public virtual decimal PatttypeId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for NAMEPATTERNTYPE
		/// </summary>
		public virtual string Namepatterntype
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TYPEPATT
		/// </summary>
		public virtual int? Typepatt
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for LISTTP
		/// </summary>
		public virtual string Listtp
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISDELETE
		/// </summary>
		public virtual bool? Isdelete
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for USERNAME
		/// </summary>
		public virtual string Username
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for UPDATEDATE
		/// </summary>
		public virtual DateTime? Updatedate
		{
			get;
			set;
		}

	    public virtual IList<Pattmsg> Pattmsgs
	    {
		    get { return _pattmsgs; }
		    set { _pattmsgs = value; }
	    }
		private IList<Pattmsg> _pattmsgs = new List<Pattmsg>();

		#endregion

		#region Mapping

	    /// <summary>
		/// NHibernate mapping for PATTTYPE
		/// </summary>
		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
					"<?xml version='1.0' encoding='utf-8' ?>\r\n" +
					"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n" +
					"                   assembly='" + typeof(Patttype).Assembly.GetName().Name + "'\r\n" +
					"                   namespace='ZENDALOR.NHibernateModel'\r\n" +
					"                   schema='RUSPPVD'\r\n" +
					"                   >\r\n" +
					"  <class name='Patttype'\r\n" +
					"         table='PATTTYPE'\r\n" +
					"         >\r\n" +
					"    <id name='PatttypeId'\r\n" +
					"        column='PATTTYPE_ID'\r\n" +
					"        >\r\n" +
					"      <generator class='assigned'>\r\n" +
					"      </generator>\r\n" +
					"    </id>\r\n" +
					"    <property name='Namepatterntype'\r\n" +
					"              column='NAMEPATTERNTYPE'\r\n" +
					"              />\r\n" +
					"    <property name='Typepatt'\r\n" +
					"              column='TYPEPATT'\r\n" +
					"              />\r\n" +
					"    <property name='Listtp'\r\n" +
					"              column='LISTTP'\r\n" +
					"              />\r\n" +
					"    <property name='Isdelete'\r\n" +
					"              column='ISDELETE'\r\n" +
					"              />\r\n" +
					"    <property name='Username'\r\n" +
					"              column='USERNAME'\r\n" +
					"              />\r\n" +
					"    <property name='Updatedate'\r\n" +
					"              column='UPDATEDATE'\r\n" +
					"              />\r\n" +
					"    <bag name='Pattmsgs'\r\n" +
					"          inverse='true'\r\n" +
					"          >\r\n" +
					"      <key column='PATTTYPE_ID' />\r\n" +
					"      <one-to-many class='Pattmsg' />\r\n" +
					"    </bag>\r\n" +
					"  </class>\r\n" +
					"</hibernate-mapping>");
			}
		}

		#endregion

	}
}
