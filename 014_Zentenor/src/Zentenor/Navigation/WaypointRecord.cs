/*
 * Holds one waypoint row as a LINQ to SQL entity whose fifteen columns each map through a Storage
 * field, with Eaid as the only non-string member and the key. Every setter compares the incoming
 * value with the field and, only on a difference, raises PropertyChanging through the shared
 * empty-name args, stores the value, then raises PropertyChanged with its own name. The two
 * protected Send methods are the single point where either event is raised, and they skip the call
 * when nobody has subscribed.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Zentenor.Navigation
{
    /// <summary>
    /// Maps one row of the zentenor.EA table. Every column except the key is a nullable varchar, so
    /// coordinates, magnetic variation and type codes stay as raw text here and are never parsed or
    /// range-checked. Implementing INotifyPropertyChanging lets a LINQ to SQL DataContext track
    /// edits from the events instead of keeping its own copy of each loaded row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "zentenor.EA")]
    public class WaypointRecord : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Shared by all WaypointRecord instances; the empty name means a changing handler sees
        /// that some column is about to change but not which one.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _eacontnr;

        private string _eacustarea;

        private string _eadatum;

        private string _eafixident;

        private string _eaicaocode;

        private string _eaicaocodeppm;

        /// <summary>
        /// Starts at 0 and is not set by the constructor; as a uint it cannot hold NULL, matching
        /// the key's CanBeNull = false.
        /// </summary>
        private uint _eaid;

        private string _ealatitudeppm;

        private string _ealongitudeppm;

        private string _eamagvarppm;

        private string _eanamedesc;

        private string _eanameind;

        private string _earegncode;

        private string _eatypeppm;

        private string _eausingppm;

        /// <summary>
        /// All string columns start null and Eaid starts at 0, with no events raised.
        /// </summary>
        public WaypointRecord()
        {
        }

        /// <summary>
        /// Loads write _eacontnr directly through Storage, bypassing the setter, so only
        /// assignments from code raise events and materializing a row raises none.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eacontnr", Name = "EA_CONT_NR", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eacontnr
        {
            get
            {
                return this._eacontnr;
            }
            set
            {
                // String != compares by value, so reassigning the same text, or null over null,
                // raises nothing; "X" to "X" is silent, while "X" to "Y" fires both events.
                if ((this._eacontnr != value))
                {
                    // Has to come before the assignment because LINQ to SQL captures the original
                    // state when PropertyChanging fires; a later call would record the edited
                    // value as the original.
                    this.SendPropertyChanging();
                    this._eacontnr = value;
                    // The literal has to equal the property name, since listeners resolve the
                    // changed member from it.
                    this.SendPropertyChanged("Eacontnr");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eacustarea", Name = "EA_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eacustarea
        {
            get
            {
                return this._eacustarea;
            }
            set
            {
                if ((this._eacustarea != value))
                {
                    this.SendPropertyChanging();
                    this._eacustarea = value;
                    this.SendPropertyChanged("Eacustarea");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eadatum", Name = "EA_DATUM", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eadatum
        {
            get
            {
                return this._eadatum;
            }
            set
            {
                if ((this._eadatum != value))
                {
                    this.SendPropertyChanging();
                    this._eadatum = value;
                    this.SendPropertyChanged("Eadatum");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eafixident", Name = "EA_FIX_IDENT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eafixident
        {
            get
            {
                return this._eafixident;
            }
            set
            {
                if ((this._eafixident != value))
                {
                    this.SendPropertyChanging();
                    this._eafixident = value;
                    this.SendPropertyChanged("Eafixident");
                }
            }
        }

        /// <summary>
        /// Eaicaocode and Eaicaocodeppm are distinct columns of the same width; assigning one never
        /// updates the other, so keeping them consistent is up to the caller.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eaicaocode", Name = "EA_ICAO_CODE", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eaicaocode
        {
            get
            {
                return this._eaicaocode;
            }
            set
            {
                if ((this._eaicaocode != value))
                {
                    this.SendPropertyChanging();
                    this._eaicaocode = value;
                    this.SendPropertyChanged("Eaicaocode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eaicaocodeppm", Name = "EA_ICAO_CODE_PPM", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eaicaocodeppm
        {
            get
            {
                return this._eaicaocodeppm;
            }
            set
            {
                if ((this._eaicaocodeppm != value))
                {
                    this.SendPropertyChanging();
                    this._eaicaocodeppm = value;
                    this.SendPropertyChanged("Eaicaocodeppm");
                }
            }
        }

        /// <summary>
        /// Primary key supplied by the database on insert; with AutoSync.Never, LINQ to SQL does
        /// not copy database values back into this member after a submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eaid", Name = "EA_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Eaid
        {
            get
            {
                return this._eaid;
            }
            set
            {
                if ((this._eaid != value))
                {
                    this.SendPropertyChanging();
                    this._eaid = value;
                    this.SendPropertyChanged("Eaid");
                }
            }
        }

        /// <summary>
        /// The latitude and longitude text is stored exactly as given; widths 9 and 10 are declared
        /// in DbType but not enforced by the setters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ealatitudeppm", Name = "EA_LATITUDE_PPM", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ealatitudeppm
        {
            get
            {
                return this._ealatitudeppm;
            }
            set
            {
                if ((this._ealatitudeppm != value))
                {
                    this.SendPropertyChanging();
                    this._ealatitudeppm = value;
                    this.SendPropertyChanged("Ealatitudeppm");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ealongitudeppm", Name = "EA_LONGITUDE_PPM", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ealongitudeppm
        {
            get
            {
                return this._ealongitudeppm;
            }
            set
            {
                if ((this._ealongitudeppm != value))
                {
                    this.SendPropertyChanging();
                    this._ealongitudeppm = value;
                    this.SendPropertyChanged("Ealongitudeppm");
                }
            }
        }

        /// <summary>
        /// Kept as up to five characters of text with no parsing here, so callers that need a
        /// number must convert it and handle null themselves.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eamagvarppm", Name = "EA_MAG_VAR_PPM", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eamagvarppm
        {
            get
            {
                return this._eamagvarppm;
            }
            set
            {
                if ((this._eamagvarppm != value))
                {
                    this.SendPropertyChanging();
                    this._eamagvarppm = value;
                    this.SendPropertyChanged("Eamagvarppm");
                }
            }
        }

        /// <summary>
        /// At varchar(25) this is the widest column in the table.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eanamedesc", Name = "EA_NAME_DESC", DbType = "varchar(25)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eanamedesc
        {
            get
            {
                return this._eanamedesc;
            }
            set
            {
                if ((this._eanamedesc != value))
                {
                    this.SendPropertyChanging();
                    this._eanamedesc = value;
                    this.SendPropertyChanged("Eanamedesc");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eanameind", Name = "EA_NAME_IND", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eanameind
        {
            get
            {
                return this._eanameind;
            }
            set
            {
                if ((this._eanameind != value))
                {
                    this.SendPropertyChanging();
                    this._eanameind = value;
                    this.SendPropertyChanged("Eanameind");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_earegncode", Name = "EA_REGN_CODE", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Earegncode
        {
            get
            {
                return this._earegncode;
            }
            set
            {
                if ((this._earegncode != value))
                {
                    this.SendPropertyChanging();
                    this._earegncode = value;
                    this.SendPropertyChanged("Earegncode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eatypeppm", Name = "EA_TYPE_PPM", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eatypeppm
        {
            get
            {
                return this._eatypeppm;
            }
            set
            {
                if ((this._eatypeppm != value))
                {
                    this.SendPropertyChanging();
                    this._eatypeppm = value;
                    this.SendPropertyChanged("Eatypeppm");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_eausingppm", Name = "EA_USING_PPM", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Eausingppm
        {
            get
            {
                return this._eausingppm;
            }
            set
            {
                if ((this._eausingppm != value))
                {
                    this.SendPropertyChanging();
                    this._eausingppm = value;
                    this.SendPropertyChanged("Eausingppm");
                }
            }
        }

        /// <summary>
        /// Field-like events stay null until a handler subscribes, which the Send methods check
        /// before raising.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can extend or replace the notification; overriding without
        /// calling the base stops PropertyChanging handlers from hearing about edits.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates a fresh PropertyChangedEventArgs for each raised event so it carries the
        /// changed property's name; nothing is allocated when no handler is attached.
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
