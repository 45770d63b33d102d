/*
 * Airport2 is a LINQ to SQL entity for one airport row. DataContext fills it by writing the
 * private fields named in each Column attribute's Storage, and reads them back when it submits
 * changes. Every public setter follows one pattern: skip equal values, raise PropertyChanging with
 * a shared empty-name argument, store the new value, then raise PropertyChanged with the
 * property's name. The two protected virtual helpers at the end are the only place either event is
 * fired. The class has no validation, parsing or cross-field rule.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;
using System.Linq.Expressions;

namespace Zentenor.Navigation
{
    /// <summary>
    /// Maps one row of the zentenor.PA table. Every column except PA_ID is stored as text in a
    /// fixed-width varchar, so numeric-looking fields such as elevation or speed limit stay strings
    /// and are never parsed or range-checked here.
    /// </summary>
    [Table(Name = "zentenor.PA")]
    public class Airport2 : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static instance is shared by all Airport2 objects and reused for every
        /// PropertyChanging raise. Its PropertyName is String.Empty, so a listener learns that this
        /// object is about to change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing fields like this one are the Storage targets of the Column attributes. LINQ to
        /// SQL writes them directly when loading a row, so no change events fire while a row is
        /// materialized.
        /// </summary>
        private string _paarptident;

        private string _paarptname;

        private string _paataiata;

        private string _pacontnr;

        private string _pacustarea;

        private string _padatum;

        private string _padaytime;

        private string _paelev;

        private string _pahspeedlimit;

        private string _paicaocode;

        /// <summary>
        /// Starts at 0 on a new instance. As a uint it covers 0 to 4294967295, the same range as
        /// the unsigned int column it maps.
        /// </summary>
        private uint _paid;

        private string _paifr;

        private string _palatitudecp;

        private string _palongestrwy;

        private string _palongitudecp;

        private string _pamagvar;

        private string _pamtind;

        private string _panavicao;

        private string _papubmil;

        private string _parecdnav;

        private string _paspeedlimit;

        private string _patimezone;

        private string _patransalt;

        private string _patranslev;

        /// <summary>
        /// LINQ to SQL needs a parameterless constructor to create instances before it fills the
        /// storage fields. It assigns nothing, so all 23 text properties start as null and Paid as
        /// 0.
        /// </summary>
        public Airport2()
        {

        }

        /// <summary>
        /// As with every text column here, the varchar width is only mapping metadata. The setter
        /// accepts a string of any length, or null.
        /// </summary>
        [Column(Storage = "_paarptident", Name = "PA_ARPT_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Paarptident
        {
            get
            {
                return this._paarptident;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no events.
                // Assigning null over a non-null value, or "" over null, counts as a change and
                // raises both.
                if ((this._paarptident != value))
                {
                    // PropertyChanging must fire before the field is overwritten. A change tracker
                    // that copies the original state on this event would otherwise record the new
                    // value as the original.
                    this.SendPropertyChanging();
                    this._paarptident = value;
                    // The name passed is a string literal. If the property is renamed and this
                    // string is not, bound listeners watch a name that is never raised.
                    this.SendPropertyChanged("Paarptident");
                }
            }
        }

        /// <summary>
        /// DebuggerNonUserCode on each property lets a debugger set to Just My Code step over these
        /// accessors. The order of the two attributes on a property has no effect.
        /// </summary>
        [DebuggerNonUserCode()]
        [Column(Storage = "_paarptname", Name = "PA_ARPT_NAME", DbType = "varchar(30)", AutoSync = AutoSync.Never)]
        public string Paarptname
        {
            get
            {
                return this._paarptname;
            }
            set
            {
                if ((this._paarptname != value))
                {
                    this.SendPropertyChanging();
                    this._paarptname = value;
                    this.SendPropertyChanged("Paarptname");
                }
            }
        }

        [Column(Storage = "_paataiata", Name = "PA_ATA_IATA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Paataiata
        {
            get
            {
                return this._paataiata;
            }
            set
            {
                if ((this._paataiata != value))
                {
                    this.SendPropertyChanging();
                    this._paataiata = value;
                    this.SendPropertyChanged("Paataiata");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_pacontnr", Name = "PA_CONT_NR", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        public string Pacontnr
        {
            get
            {
                return this._pacontnr;
            }
            set
            {
                if ((this._pacontnr != value))
                {
                    this.SendPropertyChanging();
                    this._pacontnr = value;
                    this.SendPropertyChanged("Pacontnr");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_pacustarea", Name = "PA_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        public string Pacustarea
        {
            get
            {
                return this._pacustarea;
            }
            set
            {
                if ((this._pacustarea != value))
                {
                    this.SendPropertyChanging();
                    this._pacustarea = value;
                    this.SendPropertyChanged("Pacustarea");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_padatum", Name = "PA_DATUM", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        public string Padatum
        {
            get
            {
                return this._padatum;
            }
            set
            {
                if ((this._padatum != value))
                {
                    this.SendPropertyChanging();
                    this._padatum = value;
                    this.SendPropertyChanged("Padatum");
                }
            }
        }

        [Column(Storage = "_padaytime", Name = "PA_DAY_TIME", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Padaytime
        {
            get
            {
                return this._padaytime;
            }
            set
            {
                if ((this._padaytime != value))
                {
                    this.SendPropertyChanging();
                    this._padaytime = value;
                    this.SendPropertyChanged("Padaytime");
                }
            }
        }

        [Column(Storage = "_paelev", Name = "PA_ELEV", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Paelev
        {
            get
            {
                return this._paelev;
            }
            set
            {
                if ((this._paelev != value))
                {
                    this.SendPropertyChanging();
                    this._paelev = value;
                    this.SendPropertyChanged("Paelev");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_pahspeedlimit", Name = "PA_H_SPEED_LIMIT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        public string Pahspeedlimit
        {
            get
            {
                return this._pahspeedlimit;
            }
            set
            {
                if ((this._pahspeedlimit != value))
                {
                    this.SendPropertyChanging();
                    this._pahspeedlimit = value;
                    this.SendPropertyChanged("Pahspeedlimit");
                }
            }
        }

        [Column(Storage = "_paicaocode", Name = "PA_ICAO_CODE", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Paicaocode
        {
            get
            {
                return this._paicaocode;
            }
            set
            {
                if ((this._paicaocode != value))
                {
                    this.SendPropertyChanging();
                    this._paicaocode = value;
                    this.SendPropertyChanged("Paicaocode");
                }
            }
        }

        /// <summary>
        /// IsPrimaryKey makes Paid the identity LINQ to SQL uses to match loaded rows to cached
        /// objects. IsDbGenerated means the database assigns it on insert. With AutoSync.Never, the
        /// generated value is not copied back into this property after SubmitChanges, so a newly
        /// inserted object keeps its pre-insert value until it is reloaded.
        /// </summary>
        [Column(Storage = "_paid", Name = "PA_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint Paid
        {
            get
            {
                return this._paid;
            }
            set
            {
                // The key uses the same equality guard. Assigning the current value is a no-op,
                // and a real change goes through the same changing/changed pair as any other
                // column.
                if ((this._paid != value))
                {
                    this.SendPropertyChanging();
                    this._paid = value;
                    this.SendPropertyChanged("Paid");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_paifr", Name = "PA_IFR", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        public string Paifr
        {
            get
            {
                return this._paifr;
            }
            set
            {
                if ((this._paifr != value))
                {
                    this.SendPropertyChanging();
                    this._paifr = value;
                    this.SendPropertyChanged("Paifr");
                }
            }
        }

        /// <summary>
        /// Latitude and longitude are separate columns, 9 and 10 characters wide. Each is set on
        /// its own, and nothing here checks that both are present together.
        /// </summary>
        [DebuggerNonUserCode()]
        [Column(Storage = "_palatitudecp", Name = "PA_LATITUDE_CP", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        public string Palatitudecp
        {
            get
            {
                return this._palatitudecp;
            }
            set
            {
                if ((this._palatitudecp != value))
                {
                    this.SendPropertyChanging();
                    this._palatitudecp = value;
                    this.SendPropertyChanged("Palatitudecp");
                }
            }
        }

        [Column(Storage = "_palongestrwy", Name = "PA_LONGEST_RWY", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Palongestrwy
        {
            get
            {
                return this._palongestrwy;
            }
            set
            {
                if ((this._palongestrwy != value))
                {
                    this.SendPropertyChanging();
                    this._palongestrwy = value;
                    this.SendPropertyChanged("Palongestrwy");
                }
            }
        }

        [Column(Storage = "_palongitudecp", Name = "PA_LONGITUDE_CP", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Palongitudecp
        {
            get
            {
                return this._palongitudecp;
            }
            set
            {
                if ((this._palongitudecp != value))
                {
                    this.SendPropertyChanging();
                    this._palongitudecp = value;
                    this.SendPropertyChanged("Palongitudecp");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_pamagvar", Name = "PA_MAG_VAR", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        public string Pamagvar
        {
            get
            {
                return this._pamagvar;
            }
            set
            {
                if ((this._pamagvar != value))
                {
                    this.SendPropertyChanging();
                    this._pamagvar = value;
                    this.SendPropertyChanged("Pamagvar");
                }
            }
        }

        [Column(Storage = "_pamtind", Name = "PA_M_T_IND", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pamtind
        {
            get
            {
                return this._pamtind;
            }
            set
            {
                if ((this._pamtind != value))
                {
                    this.SendPropertyChanging();
                    this._pamtind = value;
                    this.SendPropertyChanged("Pamtind");
                }
            }
        }

        [Column(Storage = "_panavicao", Name = "PA_NAV_ICAO", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Panavicao
        {
            get
            {
                return this._panavicao;
            }
            set
            {
                if ((this._panavicao != value))
                {
                    this.SendPropertyChanging();
                    this._panavicao = value;
                    this.SendPropertyChanged("Panavicao");
                }
            }
        }

        [Column(Storage = "_papubmil", Name = "PA_PUB_MIL", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Papubmil
        {
            get
            {
                return this._papubmil;
            }
            set
            {
                if ((this._papubmil != value))
                {
                    this.SendPropertyChanging();
                    this._papubmil = value;
                    this.SendPropertyChanged("Papubmil");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_parecdnav", Name = "PA_RECD_NAV", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        public string Parecdnav
        {
            get
            {
                return this._parecdnav;
            }
            set
            {
                if ((this._parecdnav != value))
                {
                    this.SendPropertyChanging();
                    this._parecdnav = value;
                    this.SendPropertyChanged("Parecdnav");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_paspeedlimit", Name = "PA_SPEED_LIMIT", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        public string Paspeedlimit
        {
            get
            {
                return this._paspeedlimit;
            }
            set
            {
                if ((this._paspeedlimit != value))
                {
                    this.SendPropertyChanging();
                    this._paspeedlimit = value;
                    this.SendPropertyChanged("Paspeedlimit");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_patimezone", Name = "PA_TIME_ZONE", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        public string Patimezone
        {
            get
            {
                return this._patimezone;
            }
            set
            {
                if ((this._patimezone != value))
                {
                    this.SendPropertyChanging();
                    this._patimezone = value;
                    this.SendPropertyChanged("Patimezone");
                }
            }
        }

        [Column(Storage = "_patransalt", Name = "PA_TRANS_ALT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Patransalt
        {
            get
            {
                return this._patransalt;
            }
            set
            {
                if ((this._patransalt != value))
                {
                    this.SendPropertyChanging();
                    this._patransalt = value;
                    this.SendPropertyChanged("Patransalt");
                }
            }
        }

        [Column(Storage = "_patranslev", Name = "PA_TRANS_LEV", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Patranslev
        {
            get
            {
                return this._patranslev;
            }
            set
            {
                if ((this._patranslev != value))
                {
                    this.SendPropertyChanging();
                    this._patranslev = value;
                    this.SendPropertyChanged("Patranslev");
                }
            }
        }

        /// <summary>
        /// Raised through SendPropertyChanging with the shared empty-name arguments. It fires once
        /// per real change, before the new value is stored.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after the store, carrying the property's own name. It fires once per real change
        /// and never when a setter receives an equal value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is virtual so a derived class can act around the notification. An override that
        /// skips the base call also hides every change from subscribers of PropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers, for example an object created with new and never attached, the
            // raise is skipped and the setter only stores the value.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing path, each call allocates fresh arguments carrying the property
        /// name, so a listener can tell which of the 24 properties changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // The sender is this entity, so one handler can serve many Airport2 objects and
                // still tell them apart.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
