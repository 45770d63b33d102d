/*
 * Holds one airway leg row as a LINQ to SQL entity: each mapped property reads and writes the
 * private field named in its ColumnAttribute Storage, and every setter that sees a new value
 * raises PropertyChanging, stores the value, then raises PropertyChanged with its own name. The
 * two protected Send methods are the only place either event is raised, and both do nothing when
 * no handler is attached. The static empty-name changing args are shared by every instance and
 * every property, so a changing listener learns which object is about to change but not which
 * member. Erid is the only non-string member and the only key.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Zentenor.Navigation
{
    /// <summary>
    /// Maps one row of the zentenor.ER table. It follows the same pattern as the waypoint record:
    /// every column except the key is nullable text, and edits are reported through the two
    /// notification events so a DataContext can track them. Courses, altitudes, distances and
    /// sequence numbers are all stored as strings, so nothing here orders or compares them
    /// numerically.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "zentenor.ER")]
    public class AirwayLegRecord : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Created once for the class and passed on every changing notification, so raising
        /// PropertyChanging allocates nothing; because its name is String.Empty, a handler cannot
        /// use it to tell which column is being edited.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// This and the other string fields start as null and stay null until a setter or a load
        /// fills them; null stands for a database NULL, which every string column allows because
        /// none of them sets CanBeNull to false.
        /// </summary>
        private string _erbdycode;

        private string _ercrsetblident;

        private string _ercustarea;

        private string _erdesccode;

        private string _erdisttime;

        private string _ereuind;

        private string _erfixicao;

        private string _erfixident;

        private string _erfixlatitude;

        private string _erfixlongitude;

        private string _erfixsec;

        private string _eribmagcrs;

        /// <summary>
        /// As a uint this field starts at 0 and cannot represent NULL, which matches the key's
        /// CanBeNull = false.
        /// </summary>
        private uint _erid;

        private string _erlevel;

        private string _ermaxalt;

        private string _erminalt;

        private string _ernotes;

        private string _erobmagcrs;

        private string _erreccont;

        private string _errecdnav;

        private string _errecdnavicao;

        private string _errho;

        private string _errnp;

        private string _errouteident;

        private string _errtlimit;

        private string _errttype;

        private string _erseqnr;

        private string _ertheta;

        /// <summary>
        /// Leaves every field at its default, so all strings are null and Erid is 0, and raises no
        /// events because no setter runs.
        /// </summary>
        public AirwayLegRecord()
        {
        }

        /// <summary>
        /// Storage names the private field, so LINQ to SQL writes loaded values straight into
        /// _erbdycode without going through the setter, and materializing a row raises no events.
        /// The varchar(1) in DbType is only declared to LINQ to SQL; the setter accepts a longer
        /// string as it is.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erbdycode", Name = "ER_BDY_CODE", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erbdycode
        {
            get
            {
                return this._erbdycode;
            }
            set
            {
                // String != compares contents, so assigning an equal value is a no-op. Example:
                // with "A" stored, assigning "A" raises nothing, while assigning "B" raises
                // PropertyChanging with an empty name, stores "B", then raises PropertyChanged
                // naming Erbdycode. Going from null to an empty string counts as a change and
                // fires both events.
                if ((this._erbdycode != value))
                {
                    // Raised before the field is overwritten because LINQ to SQL takes its copy of
                    // the original values when this event fires; moved after the assignment, the
                    // tracker would record the new value as the original.
                    this.SendPropertyChanging();
                    this._erbdycode = value;
                    // The literal must match the property name exactly, since listeners look the
                    // member up by this string; renaming the property without editing the literal
                    // leaves them pointing at a name that no longer exists.
                    this.SendPropertyChanged("Erbdycode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ercrsetblident", Name = "ER_CRSE_TBL_IDENT", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ercrsetblident
        {
            get
            {
                return this._ercrsetblident;
            }
            set
            {
                if ((this._ercrsetblident != value))
                {
                    this.SendPropertyChanging();
                    this._ercrsetblident = value;
                    this.SendPropertyChanged("Ercrsetblident");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ercustarea", Name = "ER_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ercustarea
        {
            get
            {
                return this._ercustarea;
            }
            set
            {
                if ((this._ercustarea != value))
                {
                    this.SendPropertyChanging();
                    this._ercustarea = value;
                    this.SendPropertyChanged("Ercustarea");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erdesccode", Name = "ER_DESC_CODE", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erdesccode
        {
            get
            {
                return this._erdesccode;
            }
            set
            {
                if ((this._erdesccode != value))
                {
                    this.SendPropertyChanging();
                    this._erdesccode = value;
                    this.SendPropertyChanged("Erdesccode");
                }
            }
        }

        /// <summary>
        /// Kept as up to four characters of text; nothing here parses it, so a caller doing
        /// arithmetic on it must handle null, empty and non-numeric values itself.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erdisttime", Name = "ER_DIST_TIME", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erdisttime
        {
            get
            {
                return this._erdisttime;
            }
            set
            {
                if ((this._erdisttime != value))
                {
                    this.SendPropertyChanging();
                    this._erdisttime = value;
                    this.SendPropertyChanged("Erdisttime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ereuind", Name = "ER_EU_IND", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ereuind
        {
            get
            {
                return this._ereuind;
            }
            set
            {
                if ((this._ereuind != value))
                {
                    this.SendPropertyChanging();
                    this._ereuind = value;
                    this.SendPropertyChanged("Ereuind");
                }
            }
        }

        /// <summary>
        /// Erfixicao and Erfixident below are plain strings with no association attribute, so this
        /// class holds no link to a WaypointRecord; matching a leg's fix to a waypoint is done by a
        /// caller comparing these strings.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erfixicao", Name = "ER_FIX_ICAO", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erfixicao
        {
            get
            {
                return this._erfixicao;
            }
            set
            {
                if ((this._erfixicao != value))
                {
                    this.SendPropertyChanging();
                    this._erfixicao = value;
                    this.SendPropertyChanged("Erfixicao");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erfixident", Name = "ER_FIX_IDENT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erfixident
        {
            get
            {
                return this._erfixident;
            }
            set
            {
                if ((this._erfixident != value))
                {
                    this.SendPropertyChanging();
                    this._erfixident = value;
                    this.SendPropertyChanged("Erfixident");
                }
            }
        }

        /// <summary>
        /// Latitude is varchar(9) and longitude varchar(10); the two are stored independently, so a
        /// row can hold one coordinate while the other is null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erfixlatitude", Name = "ER_FIX_LATITUDE", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erfixlatitude
        {
            get
            {
                return this._erfixlatitude;
            }
            set
            {
                if ((this._erfixlatitude != value))
                {
                    this.SendPropertyChanging();
                    this._erfixlatitude = value;
                    this.SendPropertyChanged("Erfixlatitude");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erfixlongitude", Name = "ER_FIX_LONGITUDE", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erfixlongitude
        {
            get
            {
                return this._erfixlongitude;
            }
            set
            {
                if ((this._erfixlongitude != value))
                {
                    this.SendPropertyChanging();
                    this._erfixlongitude = value;
                    this.SendPropertyChanged("Erfixlongitude");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erfixsec", Name = "ER_FIX_SEC", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erfixsec
        {
            get
            {
                return this._erfixsec;
            }
            set
            {
                if ((this._erfixsec != value))
                {
                    this.SendPropertyChanging();
                    this._erfixsec = value;
                    this.SendPropertyChanged("Erfixsec");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eribmagcrs", Name = "ER_IB_MAG_CRS", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eribmagcrs
        {
            get
            {
                return this._eribmagcrs;
            }
            set
            {
                if ((this._eribmagcrs != value))
                {
                    this.SendPropertyChanging();
                    this._eribmagcrs = value;
                    this.SendPropertyChanged("Eribmagcrs");
                }
            }
        }

        /// <summary>
        /// IsPrimaryKey makes Erid the identity LINQ to SQL uses to match this object to its row,
        /// IsDbGenerated says the database supplies the value on insert, and AutoSync.Never tells
        /// LINQ to SQL not to copy database values back into this member after a submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erid", Name = "ER_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Erid
        {
            get
            {
                return this._erid;
            }
            set
            {
                // The key setter raises the same two events as the text columns, so a DataContext
                // sees a key edit like any other property change.
                if ((this._erid != value))
                {
                    this.SendPropertyChanging();
                    this._erid = value;
                    this.SendPropertyChanged("Erid");
                }
            }
        }

        /// <summary>
        /// Single-character code column; whatever the caller assigns is kept, including an empty
        /// string, which differs from null and is stored as an empty value rather than NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erlevel", Name = "ER_LEVEL", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erlevel
        {
            get
            {
                return this._erlevel;
            }
            set
            {
                if ((this._erlevel != value))
                {
                    this.SendPropertyChanging();
                    this._erlevel = value;
                    this.SendPropertyChanged("Erlevel");
                }
            }
        }

        /// <summary>
        /// Ermaxalt and Erminalt are separate five-character strings; nothing here checks that
        /// either is numeric or that one lies above the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ermaxalt", Name = "ER_MAX_ALT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ermaxalt
        {
            get
            {
                return this._ermaxalt;
            }
            set
            {
                if ((this._ermaxalt != value))
                {
                    this.SendPropertyChanging();
                    this._ermaxalt = value;
                    this.SendPropertyChanged("Ermaxalt");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erminalt", Name = "ER_MIN_ALT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erminalt
        {
            get
            {
                return this._erminalt;
            }
            set
            {
                if ((this._erminalt != value))
                {
                    this.SendPropertyChanging();
                    this._erminalt = value;
                    this.SendPropertyChanged("Erminalt");
                }
            }
        }

        /// <summary>
        /// At varchar(30) this is the widest column in the table, and like the others its length is
        /// not checked on assignment.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ernotes", Name = "ER_NOTES", DbType = "varchar(30)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ernotes
        {
            get
            {
                return this._ernotes;
            }
            set
            {
                if ((this._ernotes != value))
                {
                    this.SendPropertyChanging();
                    this._ernotes = value;
                    this.SendPropertyChanged("Ernotes");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erobmagcrs", Name = "ER_OB_MAG_CRS", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erobmagcrs
        {
            get
            {
                return this._erobmagcrs;
            }
            set
            {
                if ((this._erobmagcrs != value))
                {
                    this.SendPropertyChanging();
                    this._erobmagcrs = value;
                    this.SendPropertyChanged("Erobmagcrs");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erreccont", Name = "ER_REC_CONT", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erreccont
        {
            get
            {
                return this._erreccont;
            }
            set
            {
                if ((this._erreccont != value))
                {
                    this.SendPropertyChanging();
                    this._erreccont = value;
                    this.SendPropertyChanged("Erreccont");
                }
            }
        }

        /// <summary>
        /// Errecdnav and Errecdnavicao are set one at a time with no shared check, so assigning one
        /// leaves the other unchanged and keeping the pair consistent is left to the caller.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errecdnav", Name = "ER_RECD_NAV", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errecdnav
        {
            get
            {
                return this._errecdnav;
            }
            set
            {
                if ((this._errecdnav != value))
                {
                    this.SendPropertyChanging();
                    this._errecdnav = value;
                    this.SendPropertyChanged("Errecdnav");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errecdnavicao", Name = "ER_RECD_NAV_ICAO", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errecdnavicao
        {
            get
            {
                return this._errecdnavicao;
            }
            set
            {
                if ((this._errecdnavicao != value))
                {
                    this.SendPropertyChanging();
                    this._errecdnavicao = value;
                    this.SendPropertyChanged("Errecdnavicao");
                }
            }
        }

        /// <summary>
        /// Errho and Ertheta are two independent four-character strings; neither setter looks at
        /// the other, so either may be null while the other holds a value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errho", Name = "ER_RHO", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errho
        {
            get
            {
                return this._errho;
            }
            set
            {
                if ((this._errho != value))
                {
                    this.SendPropertyChanging();
                    this._errho = value;
                    this.SendPropertyChanged("Errho");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errnp", Name = "ER_RNP", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errnp
        {
            get
            {
                return this._errnp;
            }
            set
            {
                if ((this._errnp != value))
                {
                    this.SendPropertyChanging();
                    this._errnp = value;
                    this.SendPropertyChanged("Errnp");
                }
            }
        }

        /// <summary>
        /// Only Erid is declared a key, so as far as this mapping is concerned two rows may carry
        /// the same Errouteident and Erseqnr; any uniqueness has to come from the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errouteident", Name = "ER_ROUTE_IDENT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errouteident
        {
            get
            {
                return this._errouteident;
            }
            set
            {
                if ((this._errouteident != value))
                {
                    this.SendPropertyChanging();
                    this._errouteident = value;
                    this.SendPropertyChanged("Errouteident");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errtlimit", Name = "ER_RT_LIMIT", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errtlimit
        {
            get
            {
                return this._errtlimit;
            }
            set
            {
                if ((this._errtlimit != value))
                {
                    this.SendPropertyChanging();
                    this._errtlimit = value;
                    this.SendPropertyChanged("Errtlimit");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_errttype", Name = "ER_RT_TYPE", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Errttype
        {
            get
            {
                return this._errttype;
            }
            set
            {
                if ((this._errttype != value))
                {
                    this.SendPropertyChanging();
                    this._errttype = value;
                    this.SendPropertyChanged("Errttype");
                }
            }
        }

        /// <summary>
        /// Because the sequence is text, ordinal sorting goes by character, not value: "100" sorts
        /// before "20", while the same values padded to width four, "0100" and "0020", come out in
        /// numeric order.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_erseqnr", Name = "ER_SEQ_NR", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Erseqnr
        {
            get
            {
                return this._erseqnr;
            }
            set
            {
                if ((this._erseqnr != value))
                {
                    this.SendPropertyChanging();
                    this._erseqnr = value;
                    this.SendPropertyChanged("Erseqnr");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ertheta", Name = "ER_THETA", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ertheta
        {
            get
            {
                return this._ertheta;
            }
            set
            {
                if ((this._ertheta != value))
                {
                    this.SendPropertyChanging();
                    this._ertheta = value;
                    this.SendPropertyChanged("Ertheta");
                }
            }
        }

        /// <summary>
        /// Both events are field-like, so each stays null until a handler subscribes; the Send
        /// methods test for that before raising.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a derived class can add work around the notification; an override that skips
        /// the base call stops PropertyChanging handlers from hearing about edits made through the
        /// setters.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds a new PropertyChangedEventArgs on each raised event so that every notification
        /// carries its own property name; with no subscribers it returns without allocating.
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
