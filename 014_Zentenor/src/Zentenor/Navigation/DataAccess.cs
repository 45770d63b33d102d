/*
 * Defines two LINQ to SQL entity classes, NavaidRecord for table zentenor.D and VorNdbRecord for
 * table zentenor.DB, whose properties each map onto one varchar column or onto an unsigned integer
 * primary key. Every setter follows the same order: compare with the stored value, raise
 * PropertyChanging, assign the backing field, then raise PropertyChanged with the property's own
 * name. A DataContext that tracks these objects listens to PropertyChanging to learn that an
 * object is about to be modified, so that event has to fire before the field changes. The two
 * classes share no state; each has its own static event arguments and its own events.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace Zentenor.Navigation
{
    /// <summary>
    /// Maps to table D in schema zentenor. Every column uses AutoSync.Never, so after an insert or
    /// update no column values are read back into the object, including the generated key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "zentenor.D")]
    public class NavaidRecord : INotifyPropertyChanging, INotifyPropertyChanged

    {
        /// <summary>
        /// A single instance shared by every NavaidRecord and every property setter. The property
        /// name it carries is the empty string, so a PropertyChanging handler learns which object
        /// is changing but not which property. Reusing it means no new argument object is allocated
        /// on each set.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing fields named in each ColumnAttribute's Storage setting. LINQ to SQL writes these
        /// fields directly when it builds an object from a row, so loading from the database
        /// bypasses the setters and raises no change events.
        /// </summary>
        private string _darptident;

        private string _dcontnr;

        private string _dcustarea;

        private string _ddatum;

        private string _ddmeb;

        private string _ddmeelev;

        private string _ddmeident;

        private string _ddmelatitude;

        private string _ddmelongitude;

        private string _dfreqprd;

        private string _dicaocode;

        /// <summary>
        /// A uint, so a new NavaidRecord holds 0 here until a value is assigned. The range of 0 to
        /// 4294967295 matches the int unsigned column type.
        /// </summary>
        private uint _did;

        private string _dmerit;

        private string _dstndec;

        private string _dvoricao;

        private string _dvorlatitude;

        private string _dvorlongitude;

        private string _dvorname;

        private string _dvorndbclass;

        private string _dvorndbfreq;

        private string _dvorndbident;
    
        /// <summary>
        /// Leaves every field at its default: null for each string and 0 for _did. LINQ to SQL
        /// needs a parameterless constructor to create instances when it reads rows.
        /// </summary>
        public NavaidRecord()
        {
        }


        /// <summary>
        /// The ColumnAttribute binds this property to one column, and DbType states that column's
        /// declared type and length. The setter does not check the length, so a string longer than
        /// four characters is accepted here and is sent to the database unchanged when changes are
        /// submitted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_darptident", Name = "D_ARPT_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        public string Darptident
        {
            get
            {
                return this._darptident;
            }
            set
            {
                // String inequality compares contents, not references, so assigning an equal
                // string does nothing: no events fire and a tracking context sees no change. Null
                // and the empty string count as different, so replacing null with "" raises both
                // events.
                if ((this._darptident != value))
                {
                    // Must run before the assignment. A tracking DataContext uses this
                    // notification to keep the original values, and once the field is overwritten
                    // the old value is gone.
                    this.SendPropertyChanging();
                    this._darptident = value;
                    // The literal must match the property name, because PropertyChanged handlers
                    // match on it. If the property is renamed and this string is not updated,
                    // handlers wait for a name that is never raised.
                    this.SendPropertyChanged("Darptident");
                }
            }
        }

        // D_CONT_NR
        /// <summary>
        /// Continuation record no.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dcontnr", Name = "D_CONT_NR", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dcontnr
        {
            get
            {
                return this._dcontnr;
            }
            set
            {
                // Example: with _dcontnr null, setting Dcontnr to "1" raises PropertyChanging with
                // an empty name, stores "1", then raises PropertyChanged with "Dcontnr". Setting
                // "1" a second time stops at this test and raises nothing. The column allows one
                // character.
                if ((this._dcontnr != value))
                {
                    this.SendPropertyChanging();
                    this._dcontnr = value;
                    this.SendPropertyChanged("Dcontnr");
                }
            }
        }

        // D_CUST_AREA
        /// <summary>
        /// Customer Area
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dcustarea", Name = "D_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dcustarea
        {
            get
            {
                return this._dcustarea;
            }
            set
            {
                // Same compare, notify, store, notify order as the properties above. The column
                // holds up to three characters.
                if ((this._dcustarea != value))
                {
                    this.SendPropertyChanging();
                    this._dcustarea = value;
                    this.SendPropertyChanged("Dcustarea");
                }
            }
        }

        // D_DATUM
        /// <summary>
        /// Datum
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ddatum", Name = "D_DATUM", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ddatum
        {
            get
            {
                return this._ddatum;
            }
            set
            {
                // The datum is held as text of up to three characters, and no value is checked
                // against any list.
                if ((this._ddatum != value))
                {
                    this.SendPropertyChanging();
                    this._ddatum = value;
                    this.SendPropertyChanged("Ddatum");
                }
            }
        }

        // D_DME_B
        /// <summary>
        /// DME Class and LA
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ddmeb", Name = "D_DME_B", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DmeB
        {
            get
            {
                return this._ddmeb;
            }
            set
            {
                // The value is compared and stored in _ddmeb, and the column is D_DME_B.
                if ((this._ddmeb != value))
                {
                    this.SendPropertyChanging();
                    this._ddmeb = value;
                    // Raises "DmeB", the property name, not the field name _ddmeb or the column
                    // name D_DME_B. Listeners only ever see property names.
                    this.SendPropertyChanged("DmeB");
                }
            }
        }

        // D_DME_ELEV
        /// <summary>
        /// DME Elevation
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ddmeelev", Name = "D_DME_ELEV", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ddmeelev
        {
            get
            {
                return this._ddmeelev;
            }
            set
            {
                // The elevation is kept as a string of up to five characters. This class does no
                // parsing, so any numeric use needs a conversion outside it.
                if ((this._ddmeelev != value))
                {
                    this.SendPropertyChanging();
                    this._ddmeelev = value;
                    this.SendPropertyChanged("Ddmeelev");
                }
            }
        }

        // D_DME_IDENT
        /// <summary>
        /// DME Ident
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ddmeident", Name = "D_DME_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ddmeident
        {
            get
            {
                return this._ddmeident;
            }
            set
            {
                if ((this._ddmeident != value))
                {
                    this.SendPropertyChanging();
                    this._ddmeident = value;
                    this.SendPropertyChanged("Ddmeident");
                }
            }
        }

        // D_DME_LATITUDE
        /// <summary>
        /// DME Locatr's Latitude
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ddmelatitude", Name = "D_DME_LATITUDE", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ddmelatitude
        {
            get
            {
                return this._ddmelatitude;
            }
            set
            {
                // Latitude is stored as text of up to nine characters, with no format or range
                // check in the setter.
                if ((this._ddmelatitude != value))
                {
                    this.SendPropertyChanging();
                    this._ddmelatitude = value;
                    this.SendPropertyChanged("Ddmelatitude");
                }
            }
        }

        /// <summary>
        /// DME Locator's Longitude
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ddmelongitude", Name = "D_DME_LONGITUDE", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ddmelongitude
        {
            get
            {
                return this._ddmelongitude;
            }
            set
            {
                // Longitude allows ten characters, one more than the matching latitude column; the
                // setter stores whatever string it gets.
                if ((this._ddmelongitude != value))
                {
                    this.SendPropertyChanging();
                    this._ddmelongitude = value;
                    this.SendPropertyChanged("Ddmelongitude");
                }
            }
        }

        /// <summary>
        /// Frequency Protection
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dfreqprd", Name = "D_FREQ_PRD", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dfreqprd
        {
            get
            {
                return this._dfreqprd;
            }
            set
            {
                if ((this._dfreqprd != value))
                {
                    // As in every setter, PropertyChanging carries no name, so the property name
                    // reaches listeners only through the PropertyChanged call two lines below.
                    this.SendPropertyChanging();
                    this._dfreqprd = value;
                    this.SendPropertyChanged("Dfreqprd");
                }
            }
        }

        // D_ICAO_CODE
        /// <summary>
        /// ICAO code
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dicaocode", Name = "D_ICAO_CODE", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dicaocode
        {
            get
            {
                return this._dicaocode;
            }
            set
            {
                // Two-character column, compared and stored like the other string properties.
                if ((this._dicaocode != value))
                {
                    this.SendPropertyChanging();
                    this._dicaocode = value;
                    this.SendPropertyChanged("Dicaocode");
                }
            }
        }

        // D_ID
        /// <summary>
        /// Id
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_did", Name = "D_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Id
        {
            get
            {
                return this._did;
            }
            set
            {
                // Because the key is marked IsDbGenerated, LINQ to SQL leaves D_ID out of the
                // INSERT it builds and lets the database assign it. For a new record holding 0,
                // assigning 0 stops here with no events. LINQ to SQL does not allow the key of an
                // object it already tracks to be changed, and such a change fails when changes are
                // submitted.
                if ((this._did != value))
                {
                    this.SendPropertyChanging();
                    this._did = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        // D_MERIT
        /// <summary>
        /// Merit Rating
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dmerit", Name = "D_MERIT", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dmerit
        {
            get
            {
                return this._dmerit;
            }
            set
            {
                // Single-character column. Any longer string still passes this setter unchanged.
                if ((this._dmerit != value))
                {
                    this.SendPropertyChanging();
                    this._dmerit = value;
                    this.SendPropertyChanged("Dmerit");
                }
            }
        }

        // D_STN_DEC
        /// <summary>
        /// Station Declination
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dstndec", Name = "D_STN_DEC", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dstndec
        {
            get
            {
                return this._dstndec;
            }
            set
            {
                // Declination is held as text of up to five characters, and the setter does no
                // sign or range check.
                if ((this._dstndec != value))
                {
                    this.SendPropertyChanging();
                    this._dstndec = value;
                    this.SendPropertyChanged("Dstndec");
                }
            }
        }

        // D_VOR_ICAO
        /// <summary>
        /// VOR ICAO code
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvoricao", Name = "D_VOR_ICAO", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dvoricao
        {
            get
            {
                return this._dvoricao;
            }
            set
            {
                // A second two-character code column, separate from Dicaocode; the setter does not
                // compare the two.
                if ((this._dvoricao != value))
                {
                    this.SendPropertyChanging();
                    this._dvoricao = value;
                    this.SendPropertyChanged("Dvoricao");
                }
            }
        }

        // D_VOR_LATITUDE
        /// <summary>
        /// VOR Locator's Latitude
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvorlatitude", Name = "D_VOR_LATITUDE", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dvorlatitude
        {
            get
            {
                return this._dvorlatitude;
            }
            set
            {
                // Up to nine characters, the same width as Ddmelatitude.
                if ((this._dvorlatitude != value))
                {
                    this.SendPropertyChanging();
                    this._dvorlatitude = value;
                    this.SendPropertyChanged("Dvorlatitude");
                }
            }
        }

        // D_VOR_LONGITUDE
        /// <summary>
        /// VOR Locator's Longitude
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvorlongitude", Name = "D_VOR_LONGITUDE", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dvorlongitude
        {
            get
            {
                return this._dvorlongitude;
            }
            set
            {
                if ((this._dvorlongitude != value))
                {
                    this.SendPropertyChanging();
                    this._dvorlongitude = value;
                    this.SendPropertyChanged("Dvorlongitude");
                }
            }
        }

        // D_VOR_NAME
        /// <summary>
        /// VOR Name
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvorname", Name = "D_VOR_NAME", DbType = "varchar(30)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dvorname
        {
            get
            {
                return this._dvorname;
            }
            set
            {
                // The widest column in this table at thirty characters; as elsewhere, the length
                // is not checked here.
                if ((this._dvorname != value))
                {
                    this.SendPropertyChanging();
                    this._dvorname = value;
                    this.SendPropertyChanged("Dvorname");
                }
            }
        }

        // D_VOR_NDB_CLASS
        /// <summary>
        /// Navigation unit class
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvorndbclass", Name = "D_VOR_NDB_CLASS", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dvorndbclass
        {
            get
            {
                return this._dvorndbclass;
            }
            set
            {
                // Up to five characters, compared by value before any event fires.
                if ((this._dvorndbclass != value))
                {
                    this.SendPropertyChanging();
                    this._dvorndbclass = value;
                    this.SendPropertyChanged("Dvorndbclass");
                }
            }
        }

        // D_VOR_NDB_FREQ
        /// <summary>
        /// Navaid frequency (kHz or MHz)
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvorndbfreq", Name = "D_VOR_NDB_FREQ", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string VorNdbFreq
        {
            get
            {
                return this._dvorndbfreq;
            }
            set
            {
                // The event name is VorNdbFreq, not the field name. VorNdbRecord has a property
                // with the same name, so a handler attached to objects of both classes must use
                // the sender to tell them apart.
                if ((this._dvorndbfreq != value))
                {
                    this.SendPropertyChanging();
                    this._dvorndbfreq = value;
                    this.SendPropertyChanged("VorNdbFreq");
                }
            }
        }

        // D_VOR_NDB_IDENT
        /// <summary>
        /// Navaid identifier
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dvorndbident", Name = "D_VOR_NDB_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dvorndbident
        {
            get
            {
                return this._dvorndbident;
            }
            set
            {
                // Last mapped property of NavaidRecord. The column allows four characters, the
                // same as Darptident and Ddmeident.
                if ((this._dvorndbident != value))
                {
                    this.SendPropertyChanging();
                    this._dvorndbident = value;
                    this.SendPropertyChanged("Dvorndbident");
                }
            }
        }

        /// <summary>
        /// Field-like events. With no subscribers they are null, and the two Send methods below
        /// then do nothing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected and virtual so that a subclass can change how notification is raised. Every
        /// setter calls it with no argument, so it always passes the shared empty-name arguments.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing notification, this allocates new arguments on each call because they
        /// carry the name of the property that changed.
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
    /// Maps to table DB in schema zentenor. As in NavaidRecord, AutoSync.Never on every column means
    /// no values come back from the database after a submit.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "zentenor.DB")]
    public class VorNdbRecord : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Separate from NavaidRecord's shared instance but used the same way: one empty-name
        /// argument object for all PropertyChanging events raised by any VorNdbRecord.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Storage targets for the ColumnAttributes below. Rows are loaded into these fields
        /// directly, so reading from the database raises no events.
        /// </summary>
        private string _dbarptident;

        private string _dbcontnr;

        private string _dbcustarea;

        private string _dbdatum;

        private string _dbicaocode;

        /// <summary>
        /// Unsigned key field; it is 0 on a new object until a value is set.
        /// </summary>
        private uint _dbid;

        private string _dblatitudevorndb;

        private string _dblongitudevorndb;

        private string _dbmagvar;

        private string _dbnameoprs;

        private string _dbvorndbclass;

        private string _dbvorndbfreq;

        private string _dbvorndbicao;

        private string _dbvorndbident;

        /// <summary>
        /// Parameterless, so LINQ to SQL can create instances as it reads rows from DB. All strings
        /// start null and _dbid starts at 0.
        /// </summary>
        public VorNdbRecord()
        {
        }

        /// <summary>
        /// Four-character column. As in NavaidRecord, DbType describes the column, and the setter
        /// enforces no length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbarptident", Name = "DB_ARPT_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbarptident
        {
            get
            {
                return this._dbarptident;
            }
            set
            {
                // Value comparison: an equal string leaves the object untouched and raises no
                // events.
                if ((this._dbarptident != value))
                {
                    // Raised before the field changes so that a tracking context can keep the old
                    // value.
                    this.SendPropertyChanging();
                    this._dbarptident = value;
                    // Must stay equal to the property name, or listeners matching on "Dbarptident"
                    // miss the change.
                    this.SendPropertyChanged("Dbarptident");
                }
            }
        }

        /// <summary>
        /// Continuation record no.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbcontnr", Name = "DB_CONT_NR", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbcontnr
        {
            get
            {
                return this._dbcontnr;
            }
            set
            {
                // Example: with _dbcontnr null, setting "2" raises both events and stores "2".
                // Setting null afterwards also raises both, because null differs from "2".
                if ((this._dbcontnr != value))
                {
                    this.SendPropertyChanging();
                    this._dbcontnr = value;
                    this.SendPropertyChanged("Dbcontnr");
                }
            }
        }

        // DB_CUST_AREA
        /// <summary>
        /// Customer Area
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbcustarea", Name = "DB_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbcustarea
        {
            get
            {
                return this._dbcustarea;
            }
            set
            {
                // Three-character column, handled like the other string properties.
                if ((this._dbcustarea != value))
                {
                    this.SendPropertyChanging();
                    this._dbcustarea = value;
                    this.SendPropertyChanged("Dbcustarea");
                }
            }
        }

        /// <summary>
        /// Datum
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbdatum", Name = "DB_DATUM", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbdatum
        {
            get
            {
                return this._dbdatum;
            }
            set
            {
                // Stores the datum text as given; there is no check of allowed values.
                if ((this._dbdatum != value))
                {
                    this.SendPropertyChanging();
                    this._dbdatum = value;
                    this.SendPropertyChanged("Dbdatum");
                }
            }
        }


        /// <summary>
        /// Carries no summary, but the mapping is complete: the column is DB_ICAO_CODE, two
        /// characters wide.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbicaocode", Name = "DB_ICAO_CODE", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbicaocode
        {
            get
            {
                return this._dbicaocode;
            }
            set
            {
                // Same guard as every setter: only a different value leads to notifications and
                // assignment.
                if ((this._dbicaocode != value))
                {
                    this.SendPropertyChanging();
                    this._dbicaocode = value;
                    this.SendPropertyChanged("Dbicaocode");
                }
            }
        }

        /// <summary>
        /// Id
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbid", Name = "DB_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Dbid
        {
            get
            {
                return this._dbid;
            }
            set
            {
                // The key is generated by the database, so LINQ to SQL leaves DB_ID out of the
                // INSERT it builds. Assigning 0 to a new record stops at this test with no events.
                if ((this._dbid != value))
                {
                    this.SendPropertyChanging();
                    this._dbid = value;
                    this.SendPropertyChanged("Dbid");
                }
            }
        }

        // DB_LATITUDE_VOR_NDB
        /// <summary>
        /// VOR/NDB/SBAS Locator's Latitude
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dblatitudevorndb", Name = "DB_LATITUDE_VOR_NDB", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dblatitudevorndb
        {
            get
            {
                return this._dblatitudevorndb;
            }
            set
            {
                // Latitude up to nine characters, kept as text.
                if ((this._dblatitudevorndb != value))
                {
                    this.SendPropertyChanging();
                    this._dblatitudevorndb = value;
                    this.SendPropertyChanged("Dblatitudevorndb");
                }
            }
        }

        // DB_LONGITUDE_VOR_NDB
        /// <summary>
        /// VOR/NDB/SBAS Locator's Longitude
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dblongitudevorndb", Name = "DB_LONGITUDE_VOR_NDB", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dblongitudevorndb
        {
            get
            {
                return this._dblongitudevorndb;
            }
            set
            {
                // Longitude up to ten characters, kept as text with no format check.
                if ((this._dblongitudevorndb != value))
                {
                    this.SendPropertyChanging();
                    this._dblongitudevorndb = value;
                    this.SendPropertyChanged("Dblongitudevorndb");
                }
            }
        }

        // DB_MAG_VAR
        /// <summary>
        /// Mag Var
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbmagvar", Name = "DB_MAG_VAR", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbmagvar
        {
            get
            {
                return this._dbmagvar;
            }
            set
            {
                // The variation is held as a string of up to five characters, and there is no
                // numeric parsing here.
                if ((this._dbmagvar != value))
                {
                    this.SendPropertyChanging();
                    this._dbmagvar = value;
                    this.SendPropertyChanged("Dbmagvar");
                }
            }
        }

        // DB_NAME_OPRS
        /// <summary>
        /// Name Oprs
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbnameoprs", Name = "DB_NAME_OPRS", DbType = "varchar(30)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbnameoprs
        {
            get
            {
                return this._dbnameoprs;
            }
            set
            {
                // Thirty-character text column, the widest in this table.
                if ((this._dbnameoprs != value))
                {
                    this.SendPropertyChanging();
                    this._dbnameoprs = value;
                    this.SendPropertyChanged("Dbnameoprs");
                }
            }
        }

        // DB_VOR_NDB_CLASS
        /// <summary>
        /// Nav unit class
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbvorndbclass", Name = "DB_VOR_NDB_CLASS", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbvorndbclass
        {
            get
            {
                return this._dbvorndbclass;
            }
            set
            {
                // Up to five characters, stored as given.
                if ((this._dbvorndbclass != value))
                {
                    this.SendPropertyChanging();
                    this._dbvorndbclass = value;
                    this.SendPropertyChanged("Dbvorndbclass");
                }
            }
        }

        // DB_VOR_NDB_FREQ
        /// <summary>
        /// VOR/NDB/SBAS frequency (kHz or MHz)
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbvorndbfreq", Name = "DB_VOR_NDB_FREQ", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string VorNdbFreq
        {
            get
            {
                return this._dbvorndbfreq;
            }
            set
            {
                // The field is _dbvorndbfreq, but the event name is "VorNdbFreq", the same name
                // that NavaidRecord raises for its own frequency property.
                if ((this._dbvorndbfreq != value))
                {
                    this.SendPropertyChanging();
                    this._dbvorndbfreq = value;
                    this.SendPropertyChanged("VorNdbFreq");
                }
            }
        }

        // DB_VOR_NDB_ICAO
        /// <summary>
        /// Nav ICAO code
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbvorndbicao", Name = "DB_VOR_NDB_ICAO", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string VorNdbIcao
        {
            get
            {
                return this._dbvorndbicao;
            }
            set
            {
                // The property is named VorNdbIcao, and that name, not the field or column name,
                // is what PropertyChanged reports.
                if ((this._dbvorndbicao != value))
                {
                    this.SendPropertyChanging();
                    this._dbvorndbicao = value;
                    this.SendPropertyChanged("VorNdbIcao");
                }
            }
        }

        /// <summary>
        /// Navaid identifier
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dbvorndbident", Name = "DB_VOR_NDB_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dbvorndbident
        {
            get
            {
                return this._dbvorndbident;
            }
            set
            {
                // Last mapped property of VorNdbRecord. The column allows four characters.
                if ((this._dbvorndbident != value))
                {
                    this.SendPropertyChanging();
                    this._dbvorndbident = value;
                    this.SendPropertyChanged("Dbvorndbident");
                }
            }
        }





        /// <summary>
        /// Field-like events that stay null until a handler subscribes; the Send methods check for
        /// that.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Overridable hook used by every setter in this class before it assigns the field, always
        /// with the shared empty-name arguments.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new arguments on each call so that the changed property's name reaches handlers.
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
