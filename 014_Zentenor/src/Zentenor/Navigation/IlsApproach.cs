/*
 * Holds one zentenor.PI row as a LINQ to SQL entity. The Column attributes point the mapper at the
 * private fields, so a row read from the database lands directly in those fields, while a change
 * made through a public setter goes through the notification path. Each setter compares the
 * incoming value with the stored one and, only when they differ, raises PropertyChanging, assigns,
 * then raises PropertyChanged with the property's own name. The two protected Send methods are the
 * single place both events are raised, and every property shares one static changing-args
 * instance.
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
    /// Maps to the zentenor.PI table. Like RunwayThreshold, it stores every field except the generated
    /// key as text and raises property-change events around each setter.
    /// </summary>
    [Table(Name="zentenor.PI")]
    public class IlsApproach : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// One args object is reused for every PropertyChanging raise, so no allocation happens per
        /// change. It also means a listener cannot learn from these args which property is about to
        /// change; only the later PropertyChanged call names it.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
        private string _Cat;
        private string _Contnr;
        private string _Freq;
        private string _Gsangle;
        private string _Gselev;
        private string _Gsfrrwthres;
        private string _Latitudegm;
        private string _Latitudekm;
        private string _Locfrrwendkm;
        private string _Locwidth;
        private string _Logbrg;
        private string _Longitudegm;
        private string _Longitudekm;
        private string _Mlsident;
        private string _Piarptident;
        private string _Picustarea;
        private string _Piicaocode;
        /// <summary>
        /// This is the only numeric field, holding the generated key. In a new instance it starts
        /// at 0, while every string field starts null until a setter or the mapper fills it.
        /// </summary>
        private uint _Piid;
        private string _Runwayident;
        private string _Startpointkm;
        private string _Stndec;
        private string _Tch;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public IlsApproach()
        {
        }

        /// <summary>
        /// Called after the field has been assigned, with the public property name rather than the
        /// column or field name. When no handler is attached it does nothing. Because it is
        /// virtual, a subclass override that skips the base call silences PropertyChanged for every
        /// property at once.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called before the field changes, so a handler reading the getter still sees the old
        /// value. If a handler throws, the setter stops there and the field keeps its previous
        /// value, and PropertyChanged is never raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Storage names the backing field, so LINQ to SQL writes _Cat directly when it
        /// materializes a row and no change events fire during a load. AutoSync.Never keeps the
        /// mapper from re-reading this column after an insert or update. DebuggerNonUserCode makes
        /// the debugger step over these accessors under Just My Code.
        /// </summary>
        [Column(Storage="_Cat", Name="CAT", DbType="varchar(1)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Category
        {
            get
            {
                return this._Cat;
            }
            set
            {
                // String != compares by value, so assigning equal text raises nothing, while null
                // and empty text count as different. Example: with "A" stored, setting "A" gives
                // no events. Setting "B" gives PropertyChanging, then _Cat becomes "B", then
                // PropertyChanged("Category").
                if (this._Cat != value)
                {
                    this.SendPropertyChanging();
                    this._Cat = value;
                    // The literal must equal the property name, not the column name CAT. If the
                    // property is renamed without changing this literal, bindings keep listening
                    // for a name that never arrives.
                    this.SendPropertyChanged("Category");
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

        [Column(Storage="_Freq", Name="FREQ", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Freq
        {
            get
            {
                return this._Freq;
            }
            set
            {
                if (this._Freq != value)
                {
                    this.SendPropertyChanging();
                    this._Freq = value;
                    this.SendPropertyChanged("Freq");
                }
            }
        }

        /// <summary>
        /// Held as text, so comparisons are ordinal rather than numeric. For example, "9" sorts
        /// after "10" as strings. Any range check has to parse the value first.
        /// </summary>
        [Column(Storage="_Gsangle", Name="GS_ANGLE", DbType="varchar(3)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Gsangle
        {
            get
            {
                return this._Gsangle;
            }
            set
            {
                if (this._Gsangle != value)
                {
                    this.SendPropertyChanging();
                    this._Gsangle = value;
                    this.SendPropertyChanged("Gsangle");
                }
            }
        }

        [Column(Storage="_Gselev", Name="GS_ELEV", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Gselev
        {
            get
            {
                return this._Gselev;
            }
            set
            {
                if (this._Gselev != value)
                {
                    this.SendPropertyChanging();
                    this._Gselev = value;
                    this.SendPropertyChanged("Gselev");
                }
            }
        }

        [Column(Storage="_Gsfrrwthres", Name="GS_FR_RW_THRES", DbType="varchar(4)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Gsfrrwthres
        {
            get
            {
                return this._Gsfrrwthres;
            }
            set
            {
                if (this._Gsfrrwthres != value)
                {
                    this.SendPropertyChanging();
                    this._Gsfrrwthres = value;
                    this.SendPropertyChanged("Gsfrrwthres");
                }
            }
        }

        /// <summary>
        /// The attributes are the same as on the other columns and only listed in another order.
        /// Attribute order has no effect on the mapping.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Latitudegm", Name="LATITUDE_GM", DbType="varchar(9)", AutoSync=AutoSync.Never)]
        public string Latitudegm
        {
            get
            {
                return this._Latitudegm;
            }
            set
            {
                if (this._Latitudegm != value)
                {
                    this.SendPropertyChanging();
                    this._Latitudegm = value;
                    this.SendPropertyChanged("Latitudegm");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Latitudekm", Name="LATITUDE_KM", DbType="varchar(9)", AutoSync=AutoSync.Never)]
        public string Latitudekm
        {
            get
            {
                return this._Latitudekm;
            }
            set
            {
                if (this._Latitudekm != value)
                {
                    this.SendPropertyChanging();
                    this._Latitudekm = value;
                    this.SendPropertyChanged("Latitudekm");
                }
            }
        }

        /// <summary>
        /// Three names differ here: the property LocalizerFromRunwayEndKm, the field _Locfrrwendkm
        /// and the column LOC_FR_RW_END_KM. Queries written against this class use the property,
        /// and the mapper translates it to the column.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Locfrrwendkm", Name="LOC_FR_RW_END_KM", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        public string LocalizerFromRunwayEndKm
        {
            get
            {
                return this._Locfrrwendkm;
            }
            set
            {
                if (this._Locfrrwendkm != value)
                {
                    this.SendPropertyChanging();
                    this._Locfrrwendkm = value;
                    // Raises the event with the property name, which is what binding listeners
                    // subscribe to, even though storage and column use other names.
                    this.SendPropertyChanged("LocalizerFromRunwayEndKm");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Locwidth", Name="LOC_WIDTH", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        public string LocalizerWidth
        {
            get
            {
                return this._Locwidth;
            }
            set
            {
                if (this._Locwidth != value)
                {
                    this.SendPropertyChanging();
                    this._Locwidth = value;
                    this.SendPropertyChanged("LocalizerWidth");
                }
            }
        }

        [Column(Storage="_Logbrg", Name="LOG_BRG", DbType="varchar(4)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Logbrg
        {
            get
            {
                return this._Logbrg;
            }
            set
            {
                if (this._Logbrg != value)
                {
                    this.SendPropertyChanging();
                    this._Logbrg = value;
                    this.SendPropertyChanged("Logbrg");
                }
            }
        }

        /// <summary>
        /// Both LONGITUDE_ columns are declared one character wider than the matching LATITUDE_
        /// columns, 10 against 9.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Longitudegm", Name="LONGITUDE_GM", DbType="varchar(10)", AutoSync=AutoSync.Never)]
        public string Longitudegm
        {
            get
            {
                return this._Longitudegm;
            }
            set
            {
                if (this._Longitudegm != value)
                {
                    this.SendPropertyChanging();
                    this._Longitudegm = value;
                    this.SendPropertyChanged("Longitudegm");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Longitudekm", Name="LONGITUDE_KM", DbType="varchar(10)", AutoSync=AutoSync.Never)]
        public string Longitudekm
        {
            get
            {
                return this._Longitudekm;
            }
            set
            {
                if (this._Longitudekm != value)
                {
                    this.SendPropertyChanging();
                    this._Longitudekm = value;
                    this.SendPropertyChanged("Longitudekm");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Mlsident", Name="MLS_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        public string Mlsident
        {
            get
            {
                return this._Mlsident;
            }
            set
            {
                if (this._Mlsident != value)
                {
                    this.SendPropertyChanging();
                    this._Mlsident = value;
                    this.SendPropertyChanged("Mlsident");
                }
            }
        }

        [DebuggerNonUserCode, Column(Storage="_Piarptident", Name="P_IARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        public string Piarptident
        {
            get
            {
                return this._Piarptident;
            }
            set
            {
                if (this._Piarptident != value)
                {
                    this.SendPropertyChanging();
                    this._Piarptident = value;
                    this.SendPropertyChanged("Piarptident");
                }
            }
        }

        [Column(Storage="_Picustarea", Name="P_ICUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Picustarea
        {
            get
            {
                return this._Picustarea;
            }
            set
            {
                if (this._Picustarea != value)
                {
                    this.SendPropertyChanging();
                    this._Picustarea = value;
                    this.SendPropertyChanged("Picustarea");
                }
            }
        }

        [Column(Storage="_Piicaocode", Name="P_IICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Piicaocode
        {
            get
            {
                return this._Piicaocode;
            }
            set
            {
                if (this._Piicaocode != value)
                {
                    this.SendPropertyChanging();
                    this._Piicaocode = value;
                    this.SendPropertyChanged("Piicaocode");
                }
            }
        }

        /// <summary>
        /// The database generates this primary key (IsDbGenerated). With AutoSync.Never the mapper
        /// does not read the generated value back after an insert, so a newly submitted instance
        /// keeps whatever Piid held before submit, 0 for a fresh object, until it is loaded again.
        /// CanBeNull=false matches the non-nullable uint.
        /// </summary>
        [DebuggerNonUserCode, Column(Storage="_Piid", Name="P_IID", AutoSync=AutoSync.Never, DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, CanBeNull=false)]
        public uint Piid
        {
            get
            {
                return this._Piid;
            }
            set
            {
                // The key setter has no guard of its own. It raises the same two events as the
                // text columns whenever the number changes.
                if (this._Piid != value)
                {
                    this.SendPropertyChanging();
                    this._Piid = value;
                    this.SendPropertyChanged("Piid");
                }
            }
        }

        [Column(Storage="_Runwayident", Name="RUNWAY_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Runwayident
        {
            get
            {
                return this._Runwayident;
            }
            set
            {
                if (this._Runwayident != value)
                {
                    this.SendPropertyChanging();
                    this._Runwayident = value;
                    this.SendPropertyChanged("Runwayident");
                }
            }
        }

        /// <summary>
        /// STARTPOINT_KM is declared as a single character, the same width as CAT and CONT_NR.
        /// </summary>
        [Column(Storage="_Startpointkm", Name="STARTPOINT_KM", DbType="varchar(1)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Startpointkm
        {
            get
            {
                return this._Startpointkm;
            }
            set
            {
                if (this._Startpointkm != value)
                {
                    this.SendPropertyChanging();
                    this._Startpointkm = value;
                    this.SendPropertyChanged("Startpointkm");
                }
            }
        }

        [Column(Storage="_Stndec", Name="STN_DEC", DbType="varchar(5)", AutoSync=AutoSync.Never), DebuggerNonUserCode]
        public string Stndec
        {
            get
            {
                return this._Stndec;
            }
            set
            {
                if (this._Stndec != value)
                {
                    this.SendPropertyChanging();
                    this._Stndec = value;
                    this.SendPropertyChanged("Stndec");
                }
            }
        }

        /// <summary>
        /// TCH has the same column name, the same varchar(2) width and the same property name in
        /// RunwayThreshold. Code moving data between the two classes can therefore assign one
        /// ThresholdCrossingHeight to the other without conversion.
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
                // Same guard as every setter, with one example: assigning null while _Tch is null
                // raises nothing, but assigning "" then raises both events.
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
