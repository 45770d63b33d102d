using System;
using System.Collections.Generic;
#pragma warning disable 1591


namespace ZENDALOR.NHibernateModel
{
	using System.CodeDom.Compiler;
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class Fir
	{
		#region Instance variables
		private System.Collections.Generic.IList<EnterRc> _enterRcs = new System.Collections.Generic.List<EnterRc>();
		private System.Collections.Generic.IList<Routcompfact> _routcompfacts = new System.Collections.Generic.List<Routcompfact>();
		private System.Collections.Generic.IList<Sector> _sectors = new System.Collections.Generic.List<Sector>();
		private System.Collections.Generic.IList<Route> _routes = new System.Collections.Generic.List<Route>();
		private System.Collections.Generic.IList<Point> _points = new System.Collections.Generic.List<Point>();
		private System.Collections.Generic.IList<Aprthist> _aprthists = new System.Collections.Generic.List<Aprthist>();
		private System.Collections.Generic.IList<Notam> _notams = new System.Collections.Generic.List<Notam>();
		private System.Collections.Generic.IList<Limdep> _limdeps = new System.Collections.Generic.List<Limdep>();
		private System.Collections.Generic.IList<Fir> _firs = new System.Collections.Generic.List<Fir>();
		private System.Collections.Generic.IList<Airport> _airports = new System.Collections.Generic.List<Airport>();
		private System.Collections.Generic.IList<Routcomp> _routcomps = new System.Collections.Generic.List<Routcomp>();
		private System.Collections.Generic.IList<Notamobj> _notamobjs = new System.Collections.Generic.List<Notamobj>();
		#endregion
		#region Constructors
		public Fir() { }
		#endregion

		#region Public properties
		virtual public decimal FirsId
		{
			get;
			set;
		}
		virtual public decimal? ZcId
		{
			get;
			set;
		}
		virtual public decimal? RegctrlId
		{
			get;
			set;
		}
		virtual public decimal? AiritemId
		{
			get;
			set;
		}
		virtual public decimal? OrganizId
		{
			get;
			set;
		}
		virtual public decimal? BrdzoneId
		{
			get;
			set;
		}
		virtual public decimal? FirFirsId
		{
			get;
			set;
		}
		virtual public decimal StatesId
		{
			get;
			set;
		}
		virtual public decimal? TimezoneId
		{
			get;
			set;
		}
		virtual public string Icaolat4
		{
			get;
			set;
		}
		virtual public string Icaorus4
		{
			get;
			set;
		}
		virtual public bool? Isicaoassigned
		{
			get;
			set;
		}
		virtual public string Namerus
		{
			get;
			set;
		}
		virtual public string Namelat
		{
			get;
			set;
		}
		virtual public bool? Isatcno
		{
			get;
			set;
		}
		virtual public bool? Isonesectorfir
		{
			get;
			set;
		}
		virtual public bool? Isenglready
		{
			get;
			set;
		}
		virtual public bool? Unitspeed
		{
			get;
			set;
		}
		virtual public bool? Unitaltitude
		{
			get;
			set;
		}
		virtual public bool? Islevelcisicao
		{
			get;
			set;
		}
		virtual public bool? Isexception
		{
			get;
			set;
		}
		virtual public DateTime? Effectdate
		{
			get;
			set;
		}
		virtual public DateTime? Expirydate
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
		virtual public decimal? RecoveryId
		{
			get;
			set;
		}
		virtual public bool? Istechnologinfo
		{
			get;
			set;
		}
		virtual public System.Collections.Generic.IList<EnterRc> EnterRcs
		{
			get
			{
				return _enterRcs;
			}
			set
			{
				_enterRcs = value;
			}
		}
		virtual public System.Collections.Generic.IList<Routcompfact> Routcompfacts
		{
			get
			{
				return _routcompfacts;
			}
			set
			{
				_routcompfacts = value;
			}
		}
		virtual public System.Collections.Generic.IList<Sector> Sectors
		{
			get
			{
				return _sectors;
			}
			set
			{
				_sectors = value;
			}
		}
		virtual public System.Collections.Generic.IList<Route> Routes
		{
			get
			{
				return _routes;
			}
			set
			{
				_routes = value;
			}
		}
		virtual public System.Collections.Generic.IList<Point> Points
		{
			get
			{
				return _points;
			}
			set
			{
				_points = value;
			}
		}
		virtual public System.Collections.Generic.IList<Aprthist> Aprthists
		{
			get
			{
				return _aprthists;
			}
			set
			{
				_aprthists = value;
			}
		}
		virtual public System.Collections.Generic.IList<Notam> Notams
		{
			get
			{
				return _notams;
			}
			set
			{
				_notams = value;
			}
		}
		virtual public System.Collections.Generic.IList<Limdep> Limdeps
		{
			get
			{
				return _limdeps;
			}
			set
			{
				_limdeps = value;
			}
		}
		virtual public System.Collections.Generic.IList<Fir> Firs
		{
			get
			{
				return _firs;
			}
			set
			{
				_firs = value;
			}
		}
		virtual public System.Collections.Generic.IList<Airport> Airports
		{
			get
			{
				return _airports;
			}
			set
			{
				_airports = value;
			}
		}
		virtual public System.Collections.Generic.IList<Routcomp> Routcomps
		{
			get
			{
				return _routcomps;
			}
			set
			{
				_routcomps = value;
			}
		}
		virtual public System.Collections.Generic.IList<Notamobj> Notamobjs
		{
			get
			{
				return _notamobjs;
			}
			set
			{
				_notamobjs = value;
			}
		}
		virtual public Zc Zc
		{
			get;
			set;
		}
		virtual public Airitem Airitem
		{
			get;
			set;
		}
		virtual public Brdzone Brdzone
		{
			get;
			set;
		}
		virtual public Fir FirFirs
		{
			get;
			set;
		}
		virtual public Organiz Organiz
		{
			get;
			set;
		}
		virtual public Recovery Recovery
		{
			get;
			set;
		}
		virtual public Regctrl Regctrl
		{
			get;
			set;
		}
		virtual public State States
		{
			get;
			set;
		}
		virtual public Timezone Timezone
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
                return System.Xml.Linq.XDocument.Parse("<?xml version='1.0' encoding='utf-8' ?>\r\n<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n                   assembly='" + typeof (Fir).Assembly.GetName().Name + "'\r\n                   namespace='ZENDALOR.NHibernateModel'\r\n                   schema='RUSPPVD'\r\n                   >\r\n  <class name='Fir'\r\n         table='FIRS'\r\n         >\r\n    <id name='FirsId'\r\n        column='FIRS_ID'\r\n        >\r\n      <generator class='assigned'>\r\n      </generator>\r\n    </id>\r\n    <property name='ZcId'\r\n              column='ZC_ID'\r\n              />\r\n    <property name='RegctrlId'\r\n              column='REGCTRL_ID'\r\n              />\r\n    <property name='AiritemId'\r\n              column='AIRITEM_ID'\r\n              />\r\n    <property name='OrganizId'\r\n              column='ORGANIZ_ID'\r\n              />\r\n    <property name='BrdzoneId'\r\n              column='BRDZONE_ID'\r\n              />\r\n    <property name='FirFirsId'\r\n              column='FIR_FIRS_ID'\r\n              />\r\n    <property name='StatesId'\r\n              column='STATES_ID'\r\n              />\r\n    <property name='TimezoneId'\r\n              column='TIMEZONE_ID'\r\n              />\r\n    <property name='Icaolat4'\r\n              column='ICAOLAT4'\r\n              />\r\n    <property name='Icaorus4'\r\n              column='ICAORUS4'\r\n              />\r\n    <property name='Isicaoassigned'\r\n              column='ISICAOASSIGNED'\r\n              />\r\n    <property name='Namerus'\r\n              column='NAMERUS'\r\n              />\r\n    <property name='Namelat'\r\n              column='NAMELAT'\r\n              />\r\n    <property name='Isatcno'\r\n              column='ISATCNO'\r\n              />\r\n    <property name='Isonesectorfir'\r\n              column='ISONESECTORFIR'\r\n              />\r\n    <property name='Isenglready'\r\n              column='ISENGLREADY'\r\n              />\r\n    <property name='Unitspeed'\r\n              column='UNITSPEED'\r\n              />\r\n    <property name='Unitaltitude'\r\n              column='UNITALTITUDE'\r\n              />\r\n    <property name='Islevelcisicao'\r\n              column='ISLEVELCISICAO'\r\n              />\r\n    <property name='Isexception'\r\n              column='ISEXCEPTION'\r\n              />\r\n    <property name='Effectdate'\r\n              column='EFFECTDATE'\r\n              />\r\n    <property name='Expirydate'\r\n              column='EXPIRYDATE'\r\n              />\r\n    <property name='Username'\r\n              column='USERNAME'\r\n              />\r\n    <property name='Updatedate'\r\n              column='UPDATEDATE'\r\n              />\r\n    <property name='RecoveryId'\r\n              column='RECOVERY_ID'\r\n              />\r\n    <property name='Istechnologinfo'\r\n              column='ISTECHNOLOGINFO'\r\n              />\r\n    <bag name='EnterRcs'\r\n          inverse='true'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='EnterRc' />\r\n    </bag>\r\n    <bag name='Routcompfacts'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Routcompfact' />\r\n    </bag>\r\n    <bag name='Sectors'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Sector' />\r\n    </bag>\r\n    <bag name='Routes'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Route' />\r\n    </bag>\r\n    <bag name='Points'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Point' />\r\n    </bag>\r\n    <bag name='Aprthists'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Aprthist' />\r\n    </bag>\r\n    <bag name='Notams'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Notam' />\r\n    </bag>\r\n    <bag name='Limdeps'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Limdep' />\r\n    </bag>\r\n    <bag name='Firs'\r\n          inverse='false'\r\n          >\r\n      <key column='FIR_FIRS_ID' />\r\n      <one-to-many class='Fir' />\r\n    </bag>\r\n    <bag name='Airports'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Airport' />\r\n    </bag>\r\n    <bag name='Routcomps'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Routcomp' />\r\n    </bag>\r\n    <bag name='Notamobjs'\r\n          inverse='false'\r\n          >\r\n      <key column='FIRS_ID' />\r\n      <one-to-many class='Notamobj' />\r\n    </bag>\r\n    <many-to-one name='Zc' class='Zc' column='ZC_ID' insert='false' update='false' />\r\n    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />\r\n    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />\r\n    <many-to-one name='FirFirs' class='Fir' column='FIR_FIRS_ID' insert='false' update='false' />\r\n    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />\r\n    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />\r\n    <many-to-one name='Regctrl' class='Regctrl' column='REGCTRL_ID' insert='false' update='false' />\r\n    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />\r\n    <many-to-one name='Timezone' class='Timezone' column='TIMEZONE_ID' insert='false' update='false' />\r\n  </class>\r\n</hibernate-mapping>");
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
