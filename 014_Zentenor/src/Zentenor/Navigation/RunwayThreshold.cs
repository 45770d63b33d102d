/*
 * Holds one zentenor.PG row as a LINQ to SQL entity. The Column attributes direct the mapper to
 * the private fields, so loaded rows fill those fields without raising events, while a value
 * changed through a setter produces PropertyChanging before the assignment and PropertyChanged
 * after it. PG_ID is the only non-text member. The two Send methods are the only path for both
 * events, and every setter skips them when the incoming value equals the stored one.
 */
namespace Zentenor.Navigation
{
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Diagnostics;

    /// <summary>
    /// Maps to the zentenor.PG table through LINQ to SQL. Every column except the key is held as text,
    /// so any numeric or coordinate meaning has to be parsed by the caller. No setter checks the
    /// length against the declared varchar size, so an oversized value only fails when the database
    /// rejects it on submit.
    /// </summary>
    [Table(Name="zentenor.PG")]
    public class RunwayThreshold : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// A single static args instance is shared by all instances and all properties. Because it
        /// is never modified, sharing it across threads or objects carries no per-instance state,
        /// but it tells a PropertyChanging listener nothing about which member is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
        private string _Cat1;
        private string _Cat2;
        private string _Contnr;
        private string _Dsplcdthr;
        private string _Landingthreselev;
        private string _Mlsident1;
        private string _Mlsident2;
        private string _Pgarptident;
        private string _Pgcustarea;
        private string _Pgicaocode;
        /// <summary>
        /// The key field is 0 in a freshly constructed object. Every other field is null until
        /// assigned.
        /// </summary>
        private uint _Pgid;
        private string _Runwaydescription;
        private string _Rwbegin;
        private string _Rwend;
        private string _Rwlatitudebegin;
        private string _Rwlatitudeend;
        private string _Rwlenght;
        private string _Rwlongitudebegin;
        private string _Rwlongitudeend;
        private string _Rwwidth;
        private string _Rwybrg;
        private string _Rwygrad;
        private string _Tch;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public RunwayThreshold()
        {
        }

        /// <summary>
        /// Invoked after assignment, once per actual change, with the public property name. Passing
        /// a field or column name here instead would reach listeners under a name they do not
        /// watch.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Invoked before assignment, so observers can capture the old value. Together with the
        /// equality test in each setter, this means a repeated assignment of the same value never
        /// raises the event.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// CAT1 and CAT2 are two separate one-character columns exposed as Category1 and Category2.
        /// Each has its own field and raises events only for itself.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Cat1", Name="CAT1", DbType="varchar(1)", AutoSync=AutoSync.Never)]
        public string Category1
        {
            get
            {
                return this._Cat1;
            }
            set
            {
                // Ordinal value comparison on strings. Example: with "1" stored, setting "1" again
                // is a no-op. Setting "2" raises PropertyChanging, stores "2", then raises
                // PropertyChanged("Category1").
                if (this._Cat1 != value)
                {
                    this.SendPropertyChanging();
                    this._Cat1 = value;
                    this.SendPropertyChanged("Category1");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Cat2", Name="CAT2", DbType="varchar(1)", AutoSync=AutoSync.Never)]
        public string Category2
        {
            get
            {
                return this._Cat2;
            }
            set
            {
                if (this._Cat2 != value)
                {
                    this.SendPropertyChanging();
                    this._Cat2 = value;
                    this.SendPropertyChanged("Category2");
                }
            }
        }

        [Column(Storage="_Contnr", Name="CONT_NR", DbType="varchar(1)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Contnr
        {
            get
            {
                return this._Contnr;
            }
            set
            {
                if (this._Contnr != value)
                {
                    this.SendPropertyChanging();
                    this._Contnr = value;
                    this.SendPropertyChanged("Contnr");
                }
            }
        }

        /// <summary>
        /// The property name DisplacedThreshold differs from the column DSPLCD_THR. LINQ queries
        /// use the property name and the mapper emits the column name.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Dsplcdthr", Name="DSPLCD_THR", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        public string DisplacedThreshold
        {
            get
            {
                return this._Dsplcdthr;
            }
            set
            {
                if (this._Dsplcdthr != value)
                {
                    this.SendPropertyChanging();
                    this._Dsplcdthr = value;
                    // This literal must track the property name. Renaming the property alone would
                    // break listeners that bind to it.
                    this.SendPropertyChanged("DisplacedThreshold");
                }
            }
        }

        /// <summary>
        /// LANDING_THRES_ELEV is declared as varchar(5), so any elevation arithmetic needs the
        /// caller to parse this text.
        /// </summary>
        [Column(Storage="_Landingthreselev", Name="LANDING_THRES_ELEV", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Landingthreselev
        {
            get
            {
                return this._Landingthreselev;
            }
            set
            {
                if (this._Landingthreselev != value)
                {
                    this.SendPropertyChanging();
                    this._Landingthreselev = value;
                    this.SendPropertyChanged("Landingthreselev");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Mlsident1", Name="MLS_IDENT1", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        public string Mlsident1
        {
            get
            {
                return this._Mlsident1;
            }
            set
            {
                if (this._Mlsident1 != value)
                {
                    this.SendPropertyChanging();
                    this._Mlsident1 = value;
                    this.SendPropertyChanged("Mlsident1");
                }
            }
        }

        [Column(Storage="_Mlsident2", Name="MLS_IDENT2", DbType="varchar(4)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Mlsident2
        {
            get
            {
                return this._Mlsident2;
            }
            set
            {
                if (this._Mlsident2 != value)
                {
                    this.SendPropertyChanging();
                    this._Mlsident2 = value;
                    this.SendPropertyChanged("Mlsident2");
                }
            }
        }

        /// <summary>
        /// Like the other identifier columns here, this is plain text with no trimming or case
        /// folding, so "ab" and "AB" are different values and both trigger events when swapped.
        /// </summary>
        [Column(Storage="_Pgarptident", Name="PG_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Pgarptident
        {
            get
            {
                return this._Pgarptident;
            }
            set
            {
                if (this._Pgarptident != value)
                {
                    this.SendPropertyChanging();
                    this._Pgarptident = value;
                    this.SendPropertyChanged("Pgarptident");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Pgcustarea", Name="PG_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
        public string Pgcustarea
        {
            get
            {
                return this._Pgcustarea;
            }
            set
            {
                if (this._Pgcustarea != value)
                {
                    this.SendPropertyChanging();
                    this._Pgcustarea = value;
                    this.SendPropertyChanged("Pgcustarea");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Pgicaocode", Name="PG_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
        public string Pgicaocode
        {
            get
            {
                return this._Pgicaocode;
            }
            set
            {
                if (this._Pgicaocode != value)
                {
                    this.SendPropertyChanging();
                    this._Pgicaocode = value;
                    this.SendPropertyChanged("Pgicaocode");
                }
            }
        }

        /// <summary>
        /// Database-generated primary key. Because AutoSync is Never, the mapper does not copy the
        /// generated PG_ID back after an insert, so a new RunwayThreshold still reports 0 after
        /// submit until it is fetched again. CanBeNull=false corresponds to the non-nullable uint.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Pgid", Name="PG_ID", AutoSync=AutoSync.Never, DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, CanBeNull=false)]
        public uint Pgid
        {
            get
            {
                return this._Pgid;
            }
            set
            {
                // No check stops a key change. Assigning a different number raises both events
                // exactly as a text column would.
                if (this._Pgid != value)
                {
                    this.SendPropertyChanging();
                    this._Pgid = value;
                    this.SendPropertyChanged("Pgid");
                }
            }
        }

        /// <summary>
        /// RUNWAY_DESCRIPTION is the widest column in this class, declared as varchar(22). Every
        /// other column is 10 characters or fewer.
        /// </summary>
        [Column(Storage="_Runwaydescription", Name="RUNWAY_DESCRIPTION", DbType="varchar(22)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Runwaydescription
        {
            get
            {
                return this._Runwaydescription;
            }
            set
            {
                if (this._Runwaydescription != value)
                {
                    this.SendPropertyChanging();
                    this._Runwaydescription = value;
                    this.SendPropertyChanged("Runwaydescription");
                }
            }
        }

        /// <summary>
        /// RW_BEGIN and RW_END form a pair of independent varchar(5) columns. No code here keeps
        /// them consistent with each other.
        /// </summary>
        [Column(Storage="_Rwbegin", Name="RW_BEGIN", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Rwbegin
        {
            get
            {
                return this._Rwbegin;
            }
            set
            {
                if (this._Rwbegin != value)
                {
                    this.SendPropertyChanging();
                    this._Rwbegin = value;
                    this.SendPropertyChanged("Rwbegin");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Rwend", Name="RW_END", DbType="varchar(5)", AutoSync=AutoSync.Never)]
        public string Rwend
        {
            get
            {
                return this._Rwend;
            }
            set
            {
                if (this._Rwend != value)
                {
                    this.SendPropertyChanging();
                    this._Rwend = value;
                    this.SendPropertyChanged("Rwend");
                }
            }
        }

        /// <summary>
        /// The begin and end coordinates are four separate text columns: latitudes declared
        /// varchar(9) and longitudes varchar(10). Each one raises its own events, so updating a
        /// full endpoint produces two change notifications.
        /// </summary>
        [Column(Storage="_Rwlatitudebegin", Name="RW_LATITUDE_BEGIN", DbType="varchar(9)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Rwlatitudebegin
        {
            get
            {
                return this._Rwlatitudebegin;
            }
            set
            {
                if (this._Rwlatitudebegin != value)
                {
                    this.SendPropertyChanging();
                    this._Rwlatitudebegin = value;
                    this.SendPropertyChanged("Rwlatitudebegin");
                }
            }
        }

        [Column(Storage="_Rwlatitudeend", Name="RW_LATITUDE_END", DbType="varchar(9)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Rwlatitudeend
        {
            get
            {
                return this._Rwlatitudeend;
            }
            set
            {
                if (this._Rwlatitudeend != value)
                {
                    this.SendPropertyChanging();
                    this._Rwlatitudeend = value;
                    this.SendPropertyChanged("Rwlatitudeend");
                }
            }
        }

        /// <summary>
        /// The Name must match the database column exactly as spelled. The property name can change
        /// independently, provided the literal passed to SendPropertyChanged changes with it.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Rwlenght", Name="RW_LENGHT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
        public string Rwlenght
        {
            get
            {
                return this._Rwlenght;
            }
            set
            {
                if (this._Rwlenght != value)
                {
                    this.SendPropertyChanging();
                    this._Rwlenght = value;
                    this.SendPropertyChanged("Rwlenght");
                }
            }
        }

        [Column(Storage="_Rwlongitudebegin", Name="RW_LONGITUDE_BEGIN", DbType="varchar(10)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Rwlongitudebegin
        {
            get
            {
                return this._Rwlongitudebegin;
            }
            set
            {
                if (this._Rwlongitudebegin != value)
                {
                    this.SendPropertyChanging();
                    this._Rwlongitudebegin = value;
                    this.SendPropertyChanged("Rwlongitudebegin");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Rwlongitudeend", Name="RW_LONGITUDE_END", DbType="varchar(10)", AutoSync=AutoSync.Never)]
        public string Rwlongitudeend
        {
            get
            {
                return this._Rwlongitudeend;
            }
            set
            {
                if (this._Rwlongitudeend != value)
                {
                    this.SendPropertyChanging();
                    this._Rwlongitudeend = value;
                    this.SendPropertyChanged("Rwlongitudeend");
                }
            }
        }

        /// <summary>
        /// Held as text, so ordering is ordinal. For example, "60" compares greater than "100" as
        /// strings, and numeric sorting or limits need parsing first.
        /// </summary>
        [Column(Storage="_Rwwidth", Name="RW_WIDTH", DbType="varchar(3)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string RunwayWidth
        {
            get
            {
                return this._Rwwidth;
            }
            set
            {
                if (this._Rwwidth != value)
                {
                    this.SendPropertyChanging();
                    this._Rwwidth = value;
                    this.SendPropertyChanged("RunwayWidth");
                }
            }
        }

        [Column(Storage="_Rwybrg", Name="RWY_BRG", DbType="varchar(4)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string RunwayBearing
        {
            get
            {
                return this._Rwybrg;
            }
            set
            {
                if (this._Rwybrg != value)
                {
                    this.SendPropertyChanging();
                    this._Rwybrg = value;
                    this.SendPropertyChanged("RunwayBearing");
                }
            }
        }

        /// <summary>
        /// RWY_GRAD is declared as varchar(5) text. Any sign or decimal point it may contain is not
        /// interpreted by this class.
        /// </summary>
        [Column(Storage="_Rwygrad", Name="RWY_GRAD", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string RunwayGradient
        {
            get
            {
                return this._Rwygrad;
            }
            set
            {
                if (this._Rwygrad != value)
                {
                    this.SendPropertyChanging();
                    this._Rwygrad = value;
                    this.SendPropertyChanged("RunwayGradient");
                }
            }
        }

        /// <summary>
        /// The same column name TCH, the same varchar(2) width and the same property name appear in
        /// IlsApproach. Values can be copied between the two classes by plain assignment.
        /// </summary>
        [Column(Storage="_Tch", Name="TCH", DbType="varchar(2)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string ThresholdCrossingHeight
        {
            get
            {
                return this._Tch;
            }
            set
            {
                // The last setter follows the same order: compare, raise changing, assign, raise
                // changed. A null assigned over null raises nothing.
                if (this._Tch != value)
                {
                    this.SendPropertyChanging();
                    this._Tch = value;
                    this.SendPropertyChanged("ThresholdCrossingHeight");
                }
            }
        }
    }
}
