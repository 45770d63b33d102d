/*
 * Maps rows of the tables zentenor.PM and zentenor.PN to two LINQ to SQL entity classes that have
 * no link to each other. Each column is a property backed by a private field, and the
 * ColumnAttribute names that field as its Storage. When loading a row, LINQ to SQL writes that
 * field directly. When code assigns a property, the setter compares the new value with the old
 * one. Only on a real change does it raise PropertyChanging, write the field, and then raise
 * PropertyChanged with the property name. Each class keeps its own static, empty-named args object
 * for the changing event.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;

namespace Zentenor.Navigation
{
	/// <summary>
	/// Each instance stands for one row of table PM in schema zentenor. Only properties that carry
	/// a ColumnAttribute below are read or written by the mapping.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="zentenor.PM")]
	public class MarkerRecord : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared argument object with an empty property name is passed every time
		/// PropertyChanging is raised, so a set does not allocate. Because the name is empty,
		/// listeners cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// These backing fields are named in each ColumnAttribute's Storage, so LINQ to SQL fills
		/// them directly when loading a row, without going through the setters and without raising
		/// events.
		/// </summary>
		private string _contnr;

		private string _facchar;

		private string _facelev;

		private string _latitudemrk;

		private string _latitudevor;

		private string _longitudemrk;

		private string _longitudevor;

		private string _magvar;

		private string _minorbrg;

		private string _mlsident;

		private string _mrkclass;

		private string _mrktype;

		private string _pmarptident;

		private string _pmcustarea;

		private string _pmicaocode;

		/// <summary>
		/// Unsigned to match the int unsigned key column. It holds 0 until a value is assigned or
		/// loaded.
		/// </summary>
		private uint _pmid;

		private string _runwayident;

		private string _vorndbfreq;

		private string _vorndbident;

		/// <summary>
		/// Leaves every field at its default, so all strings are null and Pmid is 0. No listeners
		/// are attached yet, so nothing is raised.
		/// </summary>
		public MarkerRecord()
		{
		}

		/// <summary>
		/// DbType gives the column width, here one character. The setter does not check length, so
		/// a longer string is accepted in memory and any limit is left to the database.
		/// AutoSync.Never tells the mapping not to read this column back after an insert or update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contnr", Name="CONT_NR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Contnr
		{
			get
			{
				return this._contnr;
			}
			set
			{
				// String != compares content, not references. Assigning "A" while "A" is held
				// raises nothing and leaves the field alone, but going from null to an empty
				// string counts as a change and raises both events.
				if ((this._contnr != value))
				{
					// PropertyChanging is raised before the field is written so a change tracker
					// can capture the old value first. Writing the field first would give the
					// tracker the new value as the original.
					this.SendPropertyChanging();
					this._contnr = value;
					// This string must match the property name exactly, because PropertyChanged
					// listeners compare against it.
					this.SendPropertyChanged("Contnr");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_facchar", Name="FAC_CHAR", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Facchar
		{
			get
			{
				return this._facchar;
			}
			set
			{
				if ((this._facchar != value))
				{
					this.SendPropertyChanging();
					this._facchar = value;
					this.SendPropertyChanged("Facchar");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_facelev", Name="FAC_ELEV", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Facelev
		{
			get
			{
				return this._facelev;
			}
			set
			{
				if ((this._facelev != value))
				{
					this.SendPropertyChanging();
					this._facelev = value;
					this.SendPropertyChanged("Facelev");
				}
			}
		}

		/// <summary>
		/// Latitude columns are nine characters wide and the longitude columns ten. Coordinates
		/// stay as text, with no parsing or range check here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_latitudemrk", Name="LATITUDE_MRK", DbType="varchar(9)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Latitudemrk
		{
			get
			{
				return this._latitudemrk;
			}
			set
			{
				if ((this._latitudemrk != value))
				{
					this.SendPropertyChanging();
					this._latitudemrk = value;
					this.SendPropertyChanged("Latitudemrk");
				}
			}
		}

		/// <summary>
		/// Sits beside Latitudemrk in the same row, so one record carries two coordinate pairs: the
		/// MRK pair and the VOR pair, each with the same widths.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_latitudevor", Name="LATITUDE_VOR", DbType="varchar(9)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Latitudevor
		{
			get
			{
				return this._latitudevor;
			}
			set
			{
				if ((this._latitudevor != value))
				{
					this.SendPropertyChanging();
					this._latitudevor = value;
					this.SendPropertyChanged("Latitudevor");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_longitudemrk", Name="LONGITUDE_MRK", DbType="varchar(10)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Longitudemrk
		{
			get
			{
				return this._longitudemrk;
			}
			set
			{
				if ((this._longitudemrk != value))
				{
					this.SendPropertyChanging();
					this._longitudemrk = value;
					this.SendPropertyChanged("Longitudemrk");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_longitudevor", Name="LONGITUDE_VOR", DbType="varchar(10)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Longitudevor
		{
			get
			{
				return this._longitudevor;
			}
			set
			{
				if ((this._longitudevor != value))
				{
					this.SendPropertyChanging();
					this._longitudevor = value;
					this.SendPropertyChanged("Longitudevor");
				}
			}
		}

		/// <summary>
		/// Kept as up to five characters of text. Nothing in this class converts it to a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_magvar", Name="MAG_VAR", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Magvar
		{
			get
			{
				return this._magvar;
			}
			set
			{
				if ((this._magvar != value))
				{
					this.SendPropertyChanging();
					this._magvar = value;
					this.SendPropertyChanged("Magvar");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_minorbrg", Name="MINOR_BRG", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Minorbrg
		{
			get
			{
				return this._minorbrg;
			}
			set
			{
				if ((this._minorbrg != value))
				{
					this.SendPropertyChanging();
					this._minorbrg = value;
					this.SendPropertyChanged("Minorbrg");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mlsident", Name="MLS_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Mlsident
		{
			get
			{
				return this._mlsident;
			}
			set
			{
				if ((this._mlsident != value))
				{
					this.SendPropertyChanging();
					this._mlsident = value;
					this.SendPropertyChanged("Mlsident");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mrkclass", Name="MRK_CLASS", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Mrkclass
		{
			get
			{
				return this._mrkclass;
			}
			set
			{
				if ((this._mrkclass != value))
				{
					this.SendPropertyChanging();
					this._mrkclass = value;
					this.SendPropertyChanged("Mrkclass");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mrktype", Name="MRK_TYPE", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Mrktype
		{
			get
			{
				return this._mrktype;
			}
			set
			{
				if ((this._mrktype != value))
				{
					this.SendPropertyChanging();
					this._mrktype = value;
					this.SendPropertyChanged("Mrktype");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pmarptident", Name="PM_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pmarptident
		{
			get
			{
				return this._pmarptident;
			}
			set
			{
				if ((this._pmarptident != value))
				{
					this.SendPropertyChanging();
					this._pmarptident = value;
					this.SendPropertyChanged("Pmarptident");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pmcustarea", Name="PM_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pmcustarea
		{
			get
			{
				return this._pmcustarea;
			}
			set
			{
				if ((this._pmcustarea != value))
				{
					this.SendPropertyChanging();
					this._pmcustarea = value;
					this.SendPropertyChanged("Pmcustarea");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pmicaocode", Name="PM_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pmicaocode
		{
			get
			{
				return this._pmicaocode;
			}
			set
			{
				if ((this._pmicaocode != value))
				{
					this.SendPropertyChanging();
					this._pmicaocode = value;
					this.SendPropertyChanged("Pmicaocode");
				}
			}
		}

		/// <summary>
		/// This is the primary key and identifies the row when changes are submitted. IsDbGenerated
		/// marks it as assigned by the database on insert, and CanBeNull=false matches the
		/// non-nullable uint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pmid", Name="PM_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint Pmid
		{
			get
			{
				return this._pmid;
			}
			set
			{
				// uint compares by value, so setting the same number again raises nothing.
				if ((this._pmid != value))
				{
					this.SendPropertyChanging();
					this._pmid = value;
					this.SendPropertyChanged("Pmid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_runwayident", Name="RUNWAY_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Runwayident
		{
			get
			{
				return this._runwayident;
			}
			set
			{
				if ((this._runwayident != value))
				{
					this.SendPropertyChanging();
					this._runwayident = value;
					this.SendPropertyChanged("Runwayident");
				}
			}
		}

		/// <summary>
		/// The frequency is stored as text of up to five characters. Nothing here converts it to a
		/// number or checks its range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vorndbfreq", Name="VOR_NDB_FREQ", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Vorndbfreq
		{
			get
			{
				return this._vorndbfreq;
			}
			set
			{
				if ((this._vorndbfreq != value))
				{
					this.SendPropertyChanging();
					this._vorndbfreq = value;
					this.SendPropertyChanged("Vorndbfreq");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vorndbident", Name="VOR_NDB_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Vorndbident
		{
			get
			{
				return this._vorndbident;
			}
			set
			{
				if ((this._vorndbident != value))
				{
					this.SendPropertyChanging();
					this._vorndbident = value;
					this.SendPropertyChanged("Vorndbident");
				}
			}
		}

		/// <summary>
		/// Raised just before a property's field changes, always with the shared empty-named args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised just after a property's field changes, carrying that property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a subclass can change how the pre-change notice is sent. With no subscribers
		/// it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Allocates new args on each call because each carries its own property name, unlike the
		/// single shared PropertyChanging args.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// This has the same structure as MarkerRecord and maps to table PN in schema zentenor.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="zentenor.PN")]
	public class NavaidRecord2 : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// This is a separate instance from MarkerRecord's. The PN table's columns all carry a PN_
		/// prefix. It adds PN_DATUM, PN_NAME_OPRS and PN_VOR_NDB_ICAO, and lacks PM's marker,
		/// runway, MLS and bearing columns.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// As in MarkerRecord, each backing field is named as Storage and filled directly by LINQ
		/// to SQL when a row loads, without raising events.
		/// </summary>
		private string _pnarptident;

		private string _pncontnr;

		private string _pncustarea;

		private string _pndatum;

		private string _pnicaocode;

		/// <summary>
		/// Backing field for the key, 0 until assigned or loaded.
		/// </summary>
		private uint _pnid;

		private string _pnlatitudevorndb;

		private string _pnlongitudevorndb;

		private string _pnmagvar;

		private string _pnnameoprs;

		private string _pnvorndbclass;

		private string _pnvorndbfreq;

		private string _pnvorndbicao;

		private string _pnvorndbident;

		/// <summary>
		/// Leaves all strings null and Pnid 0, with no listeners attached.
		/// </summary>
		public NavaidRecord2()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnarptident", Name="PN_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnarptident
		{
			get
			{
				return this._pnarptident;
			}
			set
			{
				if ((this._pnarptident != value))
				{
					this.SendPropertyChanging();
					this._pnarptident = value;
					this.SendPropertyChanged("Pnarptident");
				}
			}
		}

		/// <summary>
		/// One character wide, the same width as CONT_NR in PM. Length is not checked on set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pncontnr", Name="PN_CONT_NR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pncontnr
		{
			get
			{
				return this._pncontnr;
			}
			set
			{
				if ((this._pncontnr != value))
				{
					this.SendPropertyChanging();
					this._pncontnr = value;
					this.SendPropertyChanged("Pncontnr");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pncustarea", Name="PN_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pncustarea
		{
			get
			{
				return this._pncustarea;
			}
			set
			{
				if ((this._pncustarea != value))
				{
					this.SendPropertyChanging();
					this._pncustarea = value;
					this.SendPropertyChanged("Pncustarea");
				}
			}
		}

		/// <summary>
		/// Three characters of text, with no validation in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pndatum", Name="PN_DATUM", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pndatum
		{
			get
			{
				return this._pndatum;
			}
			set
			{
				if ((this._pndatum != value))
				{
					this.SendPropertyChanging();
					this._pndatum = value;
					this.SendPropertyChanged("Pndatum");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnicaocode", Name="PN_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnicaocode
		{
			get
			{
				return this._pnicaocode;
			}
			set
			{
				if ((this._pnicaocode != value))
				{
					this.SendPropertyChanging();
					this._pnicaocode = value;
					this.SendPropertyChanged("Pnicaocode");
				}
			}
		}

		/// <summary>
		/// Same key setup as PM_ID: database-generated on insert, non-nullable, and the identity
		/// used when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnid", Name="PN_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint Pnid
		{
			get
			{
				return this._pnid;
			}
			set
			{
				if ((this._pnid != value))
				{
					this.SendPropertyChanging();
					this._pnid = value;
					this.SendPropertyChanged("Pnid");
				}
			}
		}

		/// <summary>
		/// Nine characters for latitude and ten for the longitude below, matching the widths used
		/// in PM.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnlatitudevorndb", Name="PN_LATITUDE_VOR_NDB", DbType="varchar(9)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnlatitudevorndb
		{
			get
			{
				return this._pnlatitudevorndb;
			}
			set
			{
				if ((this._pnlatitudevorndb != value))
				{
					this.SendPropertyChanging();
					this._pnlatitudevorndb = value;
					this.SendPropertyChanged("Pnlatitudevorndb");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnlongitudevorndb", Name="PN_LONGITUDE_VOR_NDB", DbType="varchar(10)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnlongitudevorndb
		{
			get
			{
				return this._pnlongitudevorndb;
			}
			set
			{
				if ((this._pnlongitudevorndb != value))
				{
					this.SendPropertyChanging();
					this._pnlongitudevorndb = value;
					this.SendPropertyChanged("Pnlongitudevorndb");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnmagvar", Name="PN_MAG_VAR", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnmagvar
		{
			get
			{
				return this._pnmagvar;
			}
			set
			{
				if ((this._pnmagvar != value))
				{
					this.SendPropertyChanging();
					this._pnmagvar = value;
					this.SendPropertyChanged("Pnmagvar");
				}
			}
		}

		/// <summary>
		/// The widest column in either class, at thirty characters. As elsewhere, a longer string
		/// is only limited by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnnameoprs", Name="PN_NAME_OPRS", DbType="varchar(30)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnnameoprs
		{
			get
			{
				return this._pnnameoprs;
			}
			set
			{
				if ((this._pnnameoprs != value))
				{
					this.SendPropertyChanging();
					this._pnnameoprs = value;
					this.SendPropertyChanged("Pnnameoprs");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnvorndbclass", Name="PN_VOR_NDB_CLASS", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnvorndbclass
		{
			get
			{
				return this._pnvorndbclass;
			}
			set
			{
				if ((this._pnvorndbclass != value))
				{
					this.SendPropertyChanging();
					this._pnvorndbclass = value;
					this.SendPropertyChanged("Pnvorndbclass");
				}
			}
		}

		/// <summary>
		/// Unlike its neighbours, this property is not named Pn-something. Storage and Name still
		/// point at _pnvorndbfreq and PN_VOR_NDB_FREQ, so the mapping is unaffected and only code
		/// and bindings see the different name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnvorndbfreq", Name="PN_VOR_NDB_FREQ", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string VorNdbFrequency
		{
			get
			{
				return this._pnvorndbfreq;
			}
			set
			{
				if ((this._pnvorndbfreq != value))
				{
					this.SendPropertyChanging();
					this._pnvorndbfreq = value;
					// Raised with the property name VorNdbFrequency, not the field or column name,
					// because listeners match on the property. Renaming the property means
					// changing this string as well.
					this.SendPropertyChanged("VorNdbFrequency");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnvorndbicao", Name="PN_VOR_NDB_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnvorndbicao
		{
			get
			{
				return this._pnvorndbicao;
			}
			set
			{
				if ((this._pnvorndbicao != value))
				{
					this.SendPropertyChanging();
					this._pnvorndbicao = value;
					this.SendPropertyChanged("Pnvorndbicao");
				}
			}
		}

		/// <summary>
		/// Four characters, the same width as VOR_NDB_IDENT in PM.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pnvorndbident", Name="PN_VOR_NDB_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public string Pnvorndbident
		{
			get
			{
				return this._pnvorndbident;
			}
			set
			{
				if ((this._pnvorndbident != value))
				{
					this.SendPropertyChanging();
					this._pnvorndbident = value;
					this.SendPropertyChanged("Pnvorndbident");
				}
			}
		}

		/// <summary>
		/// Raised before any property of this row changes, with this class's own empty-named args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Same pattern as MarkerRecord: a no-op with no subscribers, and virtual so subclasses can
		/// override it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Creates fresh args per call, so each notice carries the name of the property that
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
