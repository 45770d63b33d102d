/*
 * Maps one row of a database table to an object for LINQ to SQL and reports each real property
 * change through the two standard notification events. Each property pairs a private field, named
 * in its Column attribute's Storage, with a setter that compares the new value to the stored one.
 * Only when they differ does the setter raise PropertyChanging, write the field and then raise
 * PropertyChanged with the property's name. In this class the two protected Send methods are the
 * only places those events are fired, so a listener on PropertyChanging still sees the old value
 * in place. The primary key is a database-generated unsigned integer and every other column is
 * text.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace Zentenor.Navigation
{
	/// <summary>
	/// The class maps one row of zentenor.PE. Every field is a short varchar and is kept as a string
	/// with no parsing, so numbers, coordinates and codes stay as they are stored. A value longer
	/// than its column's varchar length is not caught here and only fails when it is written to the
	/// database.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="zentenor.PE")]
	public class ProcedureElement : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance, shared by every object and every property, is passed with each
		/// PropertyChanging event, so a listener learns that this object is about to change but not
		/// which property. PropertyChanged, by contrast, carries the name. Reusing the instance
		/// avoids an allocation on every setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		
		/// <summary>
		/// The constructor sets nothing, so these fields start null. LINQ to SQL fills them by the
		/// Storage names given in the Column attributes and writes the fields directly, so loading
		/// a row raises no change events. Renaming a field without updating its Storage string
		/// breaks that mapping.
		/// </summary>
		private string _pealt1;
		
		private string _pealt2;
		
		private string _pealtdesc;
		
		private string _pearcrad;
		
		private string _pearptident;
		
		private string _peatc;
		
		private string _pecenterfix;
		
		private string _pecenterfixicao;
		
		private string _pecenterfixsec;
		
		private string _pecustarea;
		
		private string _pedesccode;
		
		private string _pedisttime;
		
		private string _pefixicao;
		
		private string _pefixident;
		
		private string _pefixlatitude;
		
		private string _pefixlongitude;
		
		private string _pefixsec;
		
		private string _peicaocode;
		
		/// <summary>
		/// Unsigned to match the int unsigned key column. It stays 0, the default, until a value is
		/// assigned or loaded.
		/// </summary>
		private uint _peid;
		
		private string _penavicao;
		
		private string _penavsec;
		
		private string _peobmagcrs;
		
		private string _pepathterm;
		
		private string _perecdnav;
		
		private string _perho;
		
		private string _perttype;
		
		private string _peseqnr;
		
		private string _pesidstarapprident;
		
		private string _pespeedlimit;
		
		private string _petdv;
		
		private string _petheta;
		
		private string _petransaltlev;
		
		private string _petransident;
		
		private string _peturndir;
		
		private string _pevertangle;
		
		/// <summary>
		/// Leaves every string null and Peid at 0. Change events only reach listeners that
		/// subscribe after construction.
		/// </summary>
		public ProcedureElement()
		{
		}

		
		
		/// <summary>
		/// The debugger steps over these accessors, so a breakpoint meant to catch any change is
		/// better placed in the two Send methods at the end of the class.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pealt1", Name="PE_ALT1", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		public string Pealt1
		{
			get
			{
				return this._pealt1;
			}
			set
			{
				// The string != compares contents ordinally and case-sensitively, and handles null
				// on either side. Assigning "ABC" over "ABC" raises nothing. "abc" over "ABC"
				// raises both events, and so does null over "" or "" over null.
				if ((this._pealt1 != value))
				{
					// PropertyChanging must come before the write so a listener that snapshots the
					// object still reads the old value. Moving it after the assignment would hand
					// the tracker only the new value, and the update could go unnoticed.
					this.SendPropertyChanging();
					this._pealt1 = value;
					// The literal must equal the property name exactly. A mismatch still compiles,
					// but listeners watching Pealt1 would never be told it changed.
					this.SendPropertyChanged("Pealt1");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pealt2", Name="PE_ALT2", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		public string Pealt2
		{
			get
			{
				return this._pealt2;
			}
			set
			{
				if ((this._pealt2 != value))
				{
					this.SendPropertyChanging();
					this._pealt2 = value;
					this.SendPropertyChanged("Pealt2");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pealtdesc", Name="PE_ALT_DESC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		public string Pealtdesc
		{
			get
			{
				return this._pealtdesc;
			}
			set
			{
				if ((this._pealtdesc != value))
				{
					this.SendPropertyChanging();
					this._pealtdesc = value;
					this.SendPropertyChanged("Pealtdesc");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pearcrad", Name="PE_ARC_RAD", DbType="varchar(6)", AutoSync=AutoSync.Never)]
		public string Pearcrad
		{
			get
			{
				return this._pearcrad;
			}
			set
			{
				if ((this._pearcrad != value))
				{
					this.SendPropertyChanging();
					this._pearcrad = value;
					this.SendPropertyChanged("Pearcrad");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pearptident", Name="PE_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Pearptident
		{
			get
			{
				return this._pearptident;
			}
			set
			{
				if ((this._pearptident != value))
				{
					this.SendPropertyChanging();
					this._pearptident = value;
					this.SendPropertyChanged("Pearptident");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_peatc", Name="PE_ATC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		public string Peatc
		{
			get
			{
				return this._peatc;
			}
			set
			{
				if ((this._peatc != value))
				{
					this.SendPropertyChanging();
					this._peatc = value;
					this.SendPropertyChanged("Peatc");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pecenterfix", Name="PE_CENTER_FIX", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		public string Pecenterfix
		{
			get
			{
				return this._pecenterfix;
			}
			set
			{
				if ((this._pecenterfix != value))
				{
					this.SendPropertyChanging();
					this._pecenterfix = value;
					this.SendPropertyChanged("Pecenterfix");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pecenterfixicao", Name="PE_CENTER_FIX_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Pecenterfixicao
		{
			get
			{
				return this._pecenterfixicao;
			}
			set
			{
				if ((this._pecenterfixicao != value))
				{
					this.SendPropertyChanging();
					this._pecenterfixicao = value;
					this.SendPropertyChanged("Pecenterfixicao");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pecenterfixsec", Name="PE_CENTER_FIX_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Pecenterfixsec
		{
			get
			{
				return this._pecenterfixsec;
			}
			set
			{
				if ((this._pecenterfixsec != value))
				{
					this.SendPropertyChanging();
					this._pecenterfixsec = value;
					this.SendPropertyChanged("Pecenterfixsec");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull is not set on the text columns, so for string properties it keeps its default
		/// of true. A null here is stored as a database NULL, not as an empty string.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pecustarea", Name="PE_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		public string Pecustarea
		{
			get
			{
				return this._pecustarea;
			}
			set
			{
				if ((this._pecustarea != value))
				{
					this.SendPropertyChanging();
					this._pecustarea = value;
					this.SendPropertyChanged("Pecustarea");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pedesccode", Name="PE_DESC_CODE", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Pedesccode
		{
			get
			{
				return this._pedesccode;
			}
			set
			{
				if ((this._pedesccode != value))
				{
					this.SendPropertyChanging();
					this._pedesccode = value;
					this.SendPropertyChanged("Pedesccode");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pedisttime", Name="PE_DIST_TIME", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Pedisttime
		{
			get
			{
				return this._pedisttime;
			}
			set
			{
				if ((this._pedisttime != value))
				{
					this.SendPropertyChanging();
					this._pedisttime = value;
					this.SendPropertyChanged("Pedisttime");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pefixicao", Name="PE_FIX_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Pefixicao
		{
			get
			{
				return this._pefixicao;
			}
			set
			{
				if ((this._pefixicao != value))
				{
					this.SendPropertyChanging();
					this._pefixicao = value;
					this.SendPropertyChanged("Pefixicao");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pefixident", Name="PE_FIX_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		public string Pefixident
		{
			get
			{
				return this._pefixident;
			}
			set
			{
				if ((this._pefixident != value))
				{
					this.SendPropertyChanging();
					this._pefixident = value;
					this.SendPropertyChanged("Pefixident");
				}
			}
		}
		
		/// <summary>
		/// Latitude allows at most 9 characters and longitude at most 10. A 10-character value
		/// therefore fits Pefixlongitude but not Pefixlatitude, even though both are plain strings
		/// here.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pefixlatitude", Name="PE_FIX_LATITUDE", DbType="varchar(9)", AutoSync=AutoSync.Never)]
		public string Pefixlatitude
		{
			get
			{
				return this._pefixlatitude;
			}
			set
			{
				if ((this._pefixlatitude != value))
				{
					this.SendPropertyChanging();
					this._pefixlatitude = value;
					this.SendPropertyChanged("Pefixlatitude");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pefixlongitude", Name="PE_FIX_LONGITUDE", DbType="varchar(10)", AutoSync=AutoSync.Never)]
		public string Pefixlongitude
		{
			get
			{
				return this._pefixlongitude;
			}
			set
			{
				if ((this._pefixlongitude != value))
				{
					this.SendPropertyChanging();
					this._pefixlongitude = value;
					this.SendPropertyChanged("Pefixlongitude");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pefixsec", Name="PE_FIX_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Pefixsec
		{
			get
			{
				return this._pefixsec;
			}
			set
			{
				if ((this._pefixsec != value))
				{
					this.SendPropertyChanging();
					this._pefixsec = value;
					this.SendPropertyChanged("Pefixsec");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_peicaocode", Name="PE_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Peicaocode
		{
			get
			{
				return this._peicaocode;
			}
			set
			{
				if ((this._peicaocode != value))
				{
					this.SendPropertyChanging();
					this._peicaocode = value;
					this.SendPropertyChanged("Peicaocode");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated lets the database supply the key on insert. AutoSync.Never tells LINQ to
		/// SQL not to copy that generated value back into this object. After an insert, a new
		/// element keeps the Peid it had, 0 for a fresh one, until it is queried again.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_peid", Name="PE_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		public uint Peid
		{
			get
			{
				return this._peid;
			}
			set
			{
				// Plain value comparison on uint. Assigning the key by hand raises both events
				// exactly as any text property does.
				if ((this._peid != value))
				{
					this.SendPropertyChanging();
					this._peid = value;
					this.SendPropertyChanged("Peid");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_penavicao", Name="PE_NAV_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Penavicao
		{
			get
			{
				return this._penavicao;
			}
			set
			{
				if ((this._penavicao != value))
				{
					this.SendPropertyChanging();
					this._penavicao = value;
					this.SendPropertyChanged("Penavicao");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_penavsec", Name="PE_NAV_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Penavsec
		{
			get
			{
				return this._penavsec;
			}
			set
			{
				if ((this._penavsec != value))
				{
					this.SendPropertyChanging();
					this._penavsec = value;
					this.SendPropertyChanged("Penavsec");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_peobmagcrs", Name="PE_OB_MAG_CRS", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Peobmagcrs
		{
			get
			{
				return this._peobmagcrs;
			}
			set
			{
				if ((this._peobmagcrs != value))
				{
					this.SendPropertyChanging();
					this._peobmagcrs = value;
					this.SendPropertyChanged("Peobmagcrs");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Never on an ordinary column means a value the database computes or defaults on
		/// insert or update is not read back into this object. The property keeps what the code
		/// last assigned.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pepathterm", Name="PE_PATH_TERM", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		public string Pepathterm
		{
			get
			{
				return this._pepathterm;
			}
			set
			{
				if ((this._pepathterm != value))
				{
					this.SendPropertyChanging();
					this._pepathterm = value;
					this.SendPropertyChanged("Pepathterm");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perecdnav", Name="PE_RECD_NAV", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Perecdnav
		{
			get
			{
				return this._perecdnav;
			}
			set
			{
				if ((this._perecdnav != value))
				{
					this.SendPropertyChanging();
					this._perecdnav = value;
					this.SendPropertyChanged("Perecdnav");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perho", Name="PE_RHO", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Perho
		{
			get
			{
				return this._perho;
			}
			set
			{
				if ((this._perho != value))
				{
					this.SendPropertyChanging();
					this._perho = value;
					this.SendPropertyChanged("Perho");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perttype", Name="PE_RT_TYPE", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		public string Perttype
		{
			get
			{
				return this._perttype;
			}
			set
			{
				if ((this._perttype != value))
				{
					this.SendPropertyChanging();
					this._perttype = value;
					this.SendPropertyChanged("Perttype");
				}
			}
		}
		
		/// <summary>
		/// Kept as text, so any ordering by this property is string ordering. "10" sorts before "9"
		/// unless the values are padded to equal width, for example "009" and "010".
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_peseqnr", Name="PE_SEQ_NR", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		public string Peseqnr
		{
			get
			{
				return this._peseqnr;
			}
			set
			{
				if ((this._peseqnr != value))
				{
					this.SendPropertyChanging();
					this._peseqnr = value;
					this.SendPropertyChanged("Peseqnr");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pesidstarapprident", Name="PE_SID_STAR_APPR_IDENT", DbType="varchar(6)", AutoSync=AutoSync.Never)]
		public string Pesidstarapprident
		{
			get
			{
				return this._pesidstarapprident;
			}
			set
			{
				if ((this._pesidstarapprident != value))
				{
					this.SendPropertyChanging();
					this._pesidstarapprident = value;
					this.SendPropertyChanged("Pesidstarapprident");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pespeedlimit", Name="PE_SPEED_LIMIT", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		public string Pespeedlimit
		{
			get
			{
				return this._pespeedlimit;
			}
			set
			{
				if ((this._pespeedlimit != value))
				{
					this.SendPropertyChanging();
					this._pespeedlimit = value;
					this.SendPropertyChanged("Pespeedlimit");
				}
			}
		}
		
		/// <summary>
		/// This property is named Tdv, unlike the Pe prefix its field and column follow. The name
		/// passed to SendPropertyChanged below must stay "Tdv", because listeners match on the
		/// property name, not on the field or the column.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_petdv", Name="PE_TDV", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		public string Tdv
		{
			get
			{
				return this._petdv;
			}
			set
			{
				if ((this._petdv != value))
				{
					this.SendPropertyChanging();
					this._petdv = value;
					this.SendPropertyChanged("Tdv");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_petheta", Name="PE_THETA", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Petheta
		{
			get
			{
				return this._petheta;
			}
			set
			{
				if ((this._petheta != value))
				{
					this.SendPropertyChanging();
					this._petheta = value;
					this.SendPropertyChanged("Petheta");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_petransaltlev", Name="PE_TRANS_ALT_LEV", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		public string Petransaltlev
		{
			get
			{
				return this._petransaltlev;
			}
			set
			{
				if ((this._petransaltlev != value))
				{
					this.SendPropertyChanging();
					this._petransaltlev = value;
					this.SendPropertyChanged("Petransaltlev");
				}
			}
		}
		
		/// <summary>
		/// Equal values are skipped before any event. Code that copies every column from another
		/// element into this one raises events only for the properties whose values actually
		/// differ.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_petransident", Name="PE_TRANS_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		public string Petransident
		{
			get
			{
				return this._petransident;
			}
			set
			{
				if ((this._petransident != value))
				{
					this.SendPropertyChanging();
					this._petransident = value;
					this.SendPropertyChanged("Petransident");
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_peturndir", Name="PE_TURN_DIR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		public string Peturndir
		{
			get
			{
				return this._peturndir;
			}
			set
			{
				if ((this._peturndir != value))
				{
					this.SendPropertyChanging();
					this._peturndir = value;
					this.SendPropertyChanged("Peturndir");
				}
			}
		}
		
		/// <summary>
		/// As with every text property here, an empty string and null are distinct values.
		/// Switching between them raises both events and is written either as an empty value or as
		/// NULL.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pevertangle", Name="PE_VERT_ANGLE", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		public string Pevertangle
		{
			get
			{
				return this._pevertangle;
			}
			set
			{
				if ((this._pevertangle != value))
				{
					this.SendPropertyChanging();
					this._pevertangle = value;
					this.SendPropertyChanged("Pevertangle");
				}
			}
		}
		
		/// <summary>
		/// Raised just before a field changes, always with the shared argument object from the
		/// static field, so handlers must not rely on a property name here.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised just after a field changes, carrying the property's name. Handlers that need to
		/// know what changed, such as bindings, should listen here rather than to PropertyChanging.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before its field is written, and only when the value really
		/// differs. Being virtual, a derived class can extend it or stop the event from being
		/// raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Copying the delegate to a local first means a subscriber removed on another thread,
			// between the null test and the call, cannot turn the invocation into a null call.
			// With no subscribers the method does nothing.
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				// Every handler receives the same static argument object for every property and
				// every instance, so handlers must not store state on it.
				handler(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter after its field is written, with the literal name that setter
		/// passes in. Being virtual, a derived class can add work here or stop the event.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Same local copy as in SendPropertyChanging, for the same reason. It guards against
			// the last subscriber leaving between the test and the call.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				// Unlike the changing event, a new argument object is built on each raise because
				// each one carries the specific name. Ten real changes mean ten allocations, while
				// changes that repeat the current value allocate nothing, since the setters return
				// early.
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
