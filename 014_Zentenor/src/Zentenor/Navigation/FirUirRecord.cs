/*
 * Holds one row of the UF table as a LINQ to SQL entity that reports its own edits. Each mapped
 * property keeps its value in the private field named by Storage in its Column attribute. Its
 * setter acts only when the new value differs: it raises PropertyChanging, writes the field, then
 * raises PropertyChanged with the property name. The two protected Send methods are the only place
 * those events are fired, so a subclass can override them to intercept every change.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;

namespace Zentenor.Navigation {
	/// <summary>
	/// Maps one row of zentenor.UF for LINQ to SQL. Every column except UF_ID is a short varchar kept
	/// as raw text, so latitudes, limits and sequence numbers are not parsed here; callers convert
	/// them and must handle null or blank values.
	/// </summary>
	[Table(Name="zentenor.UF")]
	public class FirUirRecord : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// One shared instance with an empty property name, passed on every PropertyChanging.
		/// Listeners learn that the object is about to change but not which property will change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
			
		private string _ufaddress;
		
		private string _ufarcbrg;
		
		private string _ufarcdist;
		
		private string _ufarclatitude;
		
		private string _ufarclongitude;
		
		private string _ufbdryvia;
		
		private string _ufcrsetblident;
		
		private string _ufcustarea;
		
		private string _ufentry;
		
		private string _uffirhighlim;
		
		private string _uffirn;
		
		private string _uffiruirident;
		
		private string _uffiruirind;
		
		private string _uffiruirname;

		/// <summary>
		/// The only non-string field. It holds the database-generated key and is 0 on a newly
		/// constructed object.
		/// </summary>
		private uint _ufid;

		private string _uflatitude;
		
		private string _uflongitude;
		
		private string _ufreccont;
		
		private string _ufrua;
		
		private string _ufrus;
		
		private string _ufseqnr;
		
		private string _ufuirhighlim;
		
		private string _ufuirlowlim;
		
		private string _ufuirn;

		/// <summary>
		/// конструктор объекта
		/// </summary>
		public FirUirRecord() {
		}

        /// <summary>
        /// Storage points LINQ to SQL at the field, so loading a row writes _ufaddress directly and
        /// raises no events. The setter does not check the varchar(4) size, so a longer string is
        /// kept in memory as is. AutoSync.Never means the value is not re-read from the database
        /// after an insert or update.
        /// </summary>
        [Column(Storage = "_ufaddress", Name = "UF_ADDRESS", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufaddress {
			get {
				return this._ufaddress;
			}
			set {
				// String != compares text by value. Assigning equal text raises nothing, while
				// null and an empty string count as different values.
				if ((this._ufaddress != value)) {
					this.SendPropertyChanging();
					this._ufaddress = value;
					this.SendPropertyChanged("Ufaddress");
				}
			}
		}

        [Column(Storage = "_ufarcbrg", Name = "UF_ARC_BRG", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufarcbrg {
			get {
				return this._ufarcbrg;
			}
			set {
				if ((this._ufarcbrg != value)) {
					this.SendPropertyChanging();
					this._ufarcbrg = value;
					this.SendPropertyChanged("Ufarcbrg");
				}
			}
		}

        [Column(Storage = "_ufarcdist", Name = "UF_ARC_DIST", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufarcdist {
			get {
				return this._ufarcdist;
			}
			set {
				if ((this._ufarcdist != value)) {
					this.SendPropertyChanging();
					this._ufarcdist = value;
					this.SendPropertyChanged("Ufarcdist");
				}
			}
		}

        /// <summary>
        /// Latitude text of up to 9 characters; the longitude columns allow 10.
        /// </summary>
        [Column(Storage = "_ufarclatitude", Name = "UF_ARC_LATITUDE", DbType = "varchar(9)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufarclatitude {
			get {
				return this._ufarclatitude;
			}
			set {
				if ((this._ufarclatitude != value)) {
					this.SendPropertyChanging();
					this._ufarclatitude = value;
					this.SendPropertyChanged("Ufarclatitude");
				}
			}
		}

        [Column(Storage = "_ufarclongitude", Name = "UF_ARC_LONGITUDE", DbType = "varchar(10)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufarclongitude {
			get {
				return this._ufarclongitude;
			}
			set {
				if ((this._ufarclongitude != value)) {
					this.SendPropertyChanging();
					this._ufarclongitude = value;
					this.SendPropertyChanged("Ufarclongitude");
				}
			}
		}

        [Column(Storage = "_ufbdryvia", Name = "UF_BDRY_VIA", DbType = "varchar(2)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufbdryvia {
			get {
				return this._ufbdryvia;
			}
			set {
				if ((this._ufbdryvia != value)) {
					this.SendPropertyChanging();
					this._ufbdryvia = value;
					this.SendPropertyChanged("Ufbdryvia");
				}
			}
		}

        [Column(Storage = "_ufcrsetblident", Name = "UF_CRSE_TBL_IDENT", DbType = "varchar(2)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufcrsetblident {
			get {
				return this._ufcrsetblident;
			}
			set {
				if ((this._ufcrsetblident != value)) {
					this.SendPropertyChanging();
					this._ufcrsetblident = value;
					this.SendPropertyChanged("Ufcrsetblident");
				}
			}
		}

        [Column(Storage = "_ufcustarea", Name = "UF_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufcustarea {
			get {
				return this._ufcustarea;
			}
			set {
				if ((this._ufcustarea != value)) {
					this.SendPropertyChanging();
					this._ufcustarea = value;
					this.SendPropertyChanged("Ufcustarea");
				}
			}
		}

        /// <summary>
        /// Single-character column; the setter checks no set of allowed values.
        /// </summary>
        [Column(Storage = "_ufentry", Name = "UF_ENTRY", DbType = "varchar(1)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufentry {
			get {
				return this._ufentry;
			}
			set {
				if ((this._ufentry != value)) {
					this.SendPropertyChanging();
					this._ufentry = value;
					this.SendPropertyChanged("Ufentry");
				}
			}
		}

        /// <summary>
        /// Upper limit stored as text of up to 5 characters, like the UIR high and low limits.
        /// </summary>
        [Column(Storage = "_uffirhighlim", Name = "UF_FIR_HIGH_LIM", DbType = "varchar(5)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uffirhighlim {
			get {
				return this._uffirhighlim;
			}
			set {
				if ((this._uffirhighlim != value)) {
					this.SendPropertyChanging();
					this._uffirhighlim = value;
					this.SendPropertyChanged("Uffirhighlim");
				}
			}
		}

        [Column(Storage = "_uffirn", Name = "UF_FIR_N", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uffirn {
			get {
				return this._uffirn;
			}
			set {
				if ((this._uffirn != value)) {
					this.SendPropertyChanging();
					this._uffirn = value;
					this.SendPropertyChanged("Uffirn");
				}
			}
		}

        [Column(Storage = "_uffiruirident", Name = "UF_FIR_UIR_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uffiruirident {
			get {
				return this._uffiruirident;
			}
			set {
				if ((this._uffiruirident != value)) {
					this.SendPropertyChanging();
					this._uffiruirident = value;
					this.SendPropertyChanged("Uffiruirident");
				}
			}
		}

        [Column(Storage = "_uffiruirind", Name = "UF_FIR_UIR_IND", DbType = "varchar(1)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uffiruirind {
			get {
				return this._uffiruirind;
			}
			set {
				if ((this._uffiruirind != value)) {
					this.SendPropertyChanging();
					this._uffiruirind = value;
					this.SendPropertyChanged("Uffiruirind");
				}
			}
		}

        /// <summary>
        /// The widest column of the table, up to 25 characters.
        /// </summary>
        [Column(Storage = "_uffiruirname", Name = "UF_FIR_UIR_NAME", DbType = "varchar(25)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uffiruirname {
			get {
				return this._uffiruirname;
			}
			set {
				if ((this._uffiruirname != value)) {
					this.SendPropertyChanging();
					this._uffiruirname = value;
					this.SendPropertyChanged("Uffiruirname");
				}
			}
		}

        /// <summary>
        /// Primary key filled by the database. CanBeNull = false appears only here, matching the
        /// non-nullable uint. With AutoSync.Never on a generated key, the assigned value is not
        /// read back into this object after an insert.
        /// </summary>
        [Column(Storage = "_ufid", Name = "UF_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false), DebuggerNonUserCode]
		public uint Ufid {
			get {
				return this._ufid;
			}
			set {
				// Changing the key raises the same change events as any other column.
				if ((this._ufid != value)) {
					this.SendPropertyChanging();
					this._ufid = value;
					this.SendPropertyChanged("Ufid");
				}
			}
		}

        [Column(Storage = "_uflatitude", Name = "UF_LATITUDE", DbType = "varchar(9)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uflatitude {
			get {
				return this._uflatitude;
			}
			set {
				if ((this._uflatitude != value)) {
					this.SendPropertyChanging();
					this._uflatitude = value;
					this.SendPropertyChanged("Uflatitude");
				}
			}
		}

        [Column( Storage = "_uflongitude", Name = "UF_LONGITUDE", DbType = "varchar(10)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Uflongitude {
			get {
				return this._uflongitude;
			}
			set {
				if ((this._uflongitude != value)) {
					this.SendPropertyChanging();
					this._uflongitude = value;
					this.SendPropertyChanged("Uflongitude");
				}
			}
		}

        [Column(Storage = "_ufreccont", Name = "UF_REC_CONT", DbType = "varchar(1)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufreccont {
			get {
				return this._ufreccont;
			}
			set {
				if ((this._ufreccont != value)) {
					this.SendPropertyChanging();
					this._ufreccont = value;
					this.SendPropertyChanged("Ufreccont");
				}
			}
		}

        [Column(Storage = "_ufrua", Name = "UF_RUA", DbType = "varchar(1)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufrua {
			get {
				return this._ufrua;
			}
			set {
				if ((this._ufrua != value)) {
					this.SendPropertyChanging();
					this._ufrua = value;
					this.SendPropertyChanged("Ufrua");
				}
			}
		}

        [Column(Storage = "_ufrus", Name = "UF_RUS", DbType = "varchar(1)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufrus {
			get {
				return this._ufrus;
			}
			set {
				if ((this._ufrus != value)) {
					this.SendPropertyChanging();
					this._ufrus = value;
					this.SendPropertyChanged("Ufrus");
				}
			}
		}

        /// <summary>
        /// The sequence number is kept as text, so sorting by this property compares characters,
        /// not numbers: "10" sorts before "9".
        /// </summary>
        [Column(Storage = "_ufseqnr", Name = "UF_SEQ_NR", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufseqnr {
			get {
				return this._ufseqnr;
			}
			set {
				if ((this._ufseqnr != value)) {
					this.SendPropertyChanging();
					this._ufseqnr = value;
					this.SendPropertyChanged("Ufseqnr");
				}
			}
		}

        [Column(Storage = "_ufuirhighlim", Name = "UF_UIR_HIGH_LIM", DbType = "varchar(5)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufuirhighlim {
			get {
				return this._ufuirhighlim;
			}
			set {
				if ((this._ufuirhighlim != value)) {
					this.SendPropertyChanging();
					this._ufuirhighlim = value;
					this.SendPropertyChanged("Ufuirhighlim");
				}
			}
		}

        [Column(Storage = "_ufuirlowlim", Name = "UF_UIR_LOW_LIM", DbType = "varchar(5)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufuirlowlim {
			get {
				return this._ufuirlowlim;
			}
			set {
				if ((this._ufuirlowlim != value)) {
					this.SendPropertyChanging();
					this._ufuirlowlim = value;
					this.SendPropertyChanged("Ufuirlowlim");
				}
			}
		}

        [Column(Storage = "_ufuirn", Name = "UF_UIR_N", DbType = "varchar(4)", AutoSync = AutoSync.Never), DebuggerNonUserCode]
		public string Ufuirn {
			get {
				return this._ufuirn;
			}
			set {
				if ((this._ufuirn != value)) {
					this.SendPropertyChanging();
					this._ufuirn = value;
					this.SendPropertyChanged("Ufuirn");
				}
			}
		}

		/// <summary>
		/// Raised before a column value changes, always with the shared empty arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value changes, carrying the property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fires PropertyChanging only when a handler is attached. Setters call it before writing
		/// the field, so a listener can still read the old value.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this allocates new arguments on each call. It does nothing
		/// when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
