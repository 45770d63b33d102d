using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
	/// <summary>
	/// POCO class for entity GENERATED.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode ("NHibernateModelGenerator","1.0.0.0")]
	public class Pattmsg
	{
	#region Constructors (1) 
	
		public Pattmsg() {}
	
	#endregion Constructors 


		#region Properties
		
	    /// <summary>
		/// Property for PATTMSG_ID
		/// </summary>
		public virtual decimal PattmsgId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TLGTYPES_ID
		/// </summary>
		public virtual decimal? TlgtypesId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PATTTYPE_ID
		/// </summary>
		public virtual decimal PatttypeId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TECHPROC_ID
		/// </summary>
		public virtual decimal TechprocId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for NAMEPATTERN
		/// </summary>
		public virtual string Namepattern
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for CATEGORYQUICKLY
		/// </summary>
		public virtual string Categoryquickly
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TEXTPATTERN
		/// </summary>
		public virtual string Textpattern
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISINTERFLIGHT
		/// </summary>
		public virtual bool? Isinterflight
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISDOMESTICFLIGHT
		/// </summary>
		public virtual bool? Isdomesticflight
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISDIAGMSGERR
		/// </summary>
		public virtual bool? Isdiagmsgerr
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISDIAGNAVIG
		/// </summary>
		public virtual bool? Isdiagnavig
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISADDRESSSOURCE
		/// </summary>
		public virtual bool? Isaddresssource
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISADDRESSDEP
		/// </summary>
		public virtual bool? Isaddressdep
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISADDRESSOWNERACFT
		/// </summary>
		public virtual bool? Isaddressowneracft
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISADDRESSEET
		/// </summary>
		public virtual bool? Isaddresseet
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISTEXTSOURCE
		/// </summary>
		public virtual bool? Istextsource
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISNUMBERRD
		/// </summary>
		public virtual bool? Isnumberrd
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

	    /// <summary>
		/// Property for ISDIAGROUTES
		/// </summary>
		public virtual bool? Isdiagroutes
		{
			get;
			set;
		}

	    public virtual IList<Grppatt> Grppatts
	    {
		    get { return _grppatts; }
		    set { _grppatts = value; }
	    }
		private IList<Grppatt> _grppatts = new List<Grppatt>();

	    public virtual IList<Adrgrp> Adrgrps
	    {
		    get { return _adrgrps; }
		    set { _adrgrps = value; }
	    }
		private IList<Adrgrp> _adrgrps = new List<Adrgrp>();

	    /// <summary>
		/// Property for PatttypeId
		/// </summary>
		public virtual Patttype Patttype
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TlgtypesId
		/// </summary>
		public virtual Tlgtype Tlgtypes
		{
			get;
			set;
		}

		#endregion

		#region Mapping

	    /// <summary>
		/// NHibernate mapping for PATTMSG
		/// </summary>
		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
					"<?xml version='1.0' encoding='utf-8' ?>\r\n" +
					"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n" +
					"                   assembly='" + typeof(Pattmsg).Assembly.GetName().Name + "'\r\n" +
					"                   namespace='ZENDALOR.NHibernateModel'\r\n" +
					"                   schema='RUSPPVD'\r\n" +
					"                   >\r\n" +
					"  <class name='Pattmsg'\r\n" +
					"         table='PATTMSG'\r\n" +
					"         >\r\n" +
					"    <id name='PattmsgId'\r\n" +
					"        column='PATTMSG_ID'\r\n" +
					"        >\r\n" +
					"      <generator class='assigned'>\r\n" +
					"      </generator>\r\n" +
					"    </id>\r\n" +
					"    <property name='TlgtypesId'\r\n" +
					"              column='TLGTYPES_ID'\r\n" +
					"              />\r\n" +
					"    <property name='PatttypeId'\r\n" +
					"              column='PATTTYPE_ID'\r\n" +
					"              />\r\n" +
					"    <property name='TechprocId'\r\n" +
					"              column='TECHPROC_ID'\r\n" +
					"              />\r\n" +
					"    <property name='Namepattern'\r\n" +
					"              column='NAMEPATTERN'\r\n" +
					"              />\r\n" +
					"    <property name='Categoryquickly'\r\n" +
					"              column='CATEGORYQUICKLY'\r\n" +
					"              />\r\n" +
					"    <property name='Textpattern'\r\n" +
					"              column='TEXTPATTERN'\r\n" +
					"              />\r\n" +
					"    <property name='Isinterflight'\r\n" +
					"              column='ISINTERFLIGHT'\r\n" +
					"              />\r\n" +
					"    <property name='Isdomesticflight'\r\n" +
					"              column='ISDOMESTICFLIGHT'\r\n" +
					"              />\r\n" +
					"    <property name='Isdiagmsgerr'\r\n" +
					"              column='ISDIAGMSGERR'\r\n" +
					"              />\r\n" +
					"    <property name='Isdiagnavig'\r\n" +
					"              column='ISDIAGNAVIG'\r\n" +
					"              />\r\n" +
					"    <property name='Isaddresssource'\r\n" +
					"              column='ISADDRESSSOURCE'\r\n" +
					"              />\r\n" +
					"    <property name='Isaddressdep'\r\n" +
					"              column='ISADDRESSDEP'\r\n" +
					"              />\r\n" +
					"    <property name='Isaddressowneracft'\r\n" +
					"              column='ISADDRESSOWNERACFT'\r\n" +
					"              />\r\n" +
					"    <property name='Isaddresseet'\r\n" +
					"              column='ISADDRESSEET'\r\n" +
					"              />\r\n" +
					"    <property name='Istextsource'\r\n" +
					"              column='ISTEXTSOURCE'\r\n" +
					"              />\r\n" +
					"    <property name='Isnumberrd'\r\n" +
					"              column='ISNUMBERRD'\r\n" +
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
					"    <property name='Isdiagroutes'\r\n" +
					"              column='ISDIAGROUTES'\r\n" +
					"              />\r\n" +
					"    <bag name='Grppatts'\r\n" +
					"          inverse='false'\r\n" +
					"          >\r\n" +
					"      <key column='PATTMSG_ID' />\r\n" +
					"      <one-to-many class='Grppatt' />\r\n" +
					"    </bag>\r\n" +
					"    <bag name='Adrgrps'\r\n" +
					"          inverse='false'\r\n" +
					"          >\r\n" +
					"      <key column='PATTMSG_ID' />\r\n" +
					"      <one-to-many class='Adrgrp' />\r\n" +
					"    </bag>\r\n" +
					"    <many-to-one name='Patttype' class='Patttype' column='PATTTYPE_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='Tlgtypes' class='Tlgtype' column='TLGTYPES_ID' insert='false' update='false' />\r\n" +
					"  </class>\r\n" +
					"</hibernate-mapping>");
			}
		}

		#endregion

	}
}
