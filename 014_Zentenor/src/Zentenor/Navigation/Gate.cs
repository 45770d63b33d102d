/*
 * Gate follows the same entity pattern as Airport2, for one gate row. LINQ to SQL loads the
 * storage fields directly, and each public setter raises PropertyChanging, stores the value and
 * raises PropertyChanged only when the value differs. Eight of its nine mapped columns are text;
 * the ninth is the database-generated PB_ID key. The class keeps no state beyond those fields and
 * its two events.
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
    /// Maps one row of the zentenor.PB table. Gates are linked to airports only through the text
    /// columns PB_ARPT_IDENT and PB_ICAO_CODE; no association to Airport2 is declared, so related
    /// airports are not loaded automatically.
    /// </summary>
    [Table(Name = "zentenor.PB")]
    public class Gate : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// This static instance is shared by every Gate, and it is separate from Airport2's.
        /// Listeners again get an empty property name, so the changing event does not say which
        /// property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _pbarptident;

        private string _pbcontnr;

        private string _pbcustarea;

        private string _pbgateident;

        private string _pbgatelatitude;

        private string _pbgatelongitude;

        private string _pbicaocode;

        /// <summary>
        /// The key field stays 0 until it is assigned, because the constructor sets nothing.
        /// </summary>
        private uint _pbid;

        private string _pbnotes;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create rows before it fills the
        /// fields. All string properties start as null.
        /// </summary>
        public Gate()
        {

        }

        /// <summary>
        /// Its varchar(4) width equals that of Airport2.Paarptident, and Pbicaocode's varchar(2)
        /// equals that of Paicaocode, so the two pairs can be compared directly in a query.
        /// </summary>
        [Column(Storage = "_pbarptident", Name = "PB_ARPT_IDENT", DbType = "varchar(4)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pbarptident
        {
            get
            {
                return this._pbarptident;
            }
            set
            {
                // String contents are compared, so an equal value raises nothing, while null
                // versus "" counts as a change.
                if ((this._pbarptident != value))
                {
                    // Changing is raised before the write so any listener that snapshots the old
                    // state still sees the previous value.
                    this.SendPropertyChanging();
                    this._pbarptident = value;
                    this.SendPropertyChanged("Pbarptident");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_pbcontnr", Name = "PB_CONT_NR", DbType = "varchar(1)", AutoSync = AutoSync.Never)]
        public string Pbcontnr
        {
            get
            {
                return this._pbcontnr;
            }
            set
            {
                if ((this._pbcontnr != value))
                {
                    this.SendPropertyChanging();
                    this._pbcontnr = value;
                    this.SendPropertyChanged("Pbcontnr");
                }
            }
        }

        [DebuggerNonUserCode()]
        [Column(Storage = "_pbcustarea", Name = "PB_CUST_AREA", DbType = "varchar(3)", AutoSync = AutoSync.Never)]
        public string Pbcustarea
        {
            get
            {
                return this._pbcustarea;
            }
            set
            {
                if ((this._pbcustarea != value))
                {
                    this.SendPropertyChanging();
                    this._pbcustarea = value;
                    this.SendPropertyChanged("Pbcustarea");
                }
            }
        }

        /// <summary>
        /// Holds up to five characters in the column. Nothing here makes it unique within an
        /// airport; the only declared key is Pbid.
        /// </summary>
        [Column(Storage = "_pbgateident", Name = "PB_GATE_IDENT", DbType = "varchar(5)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pbgateident
        {
            get
            {
                return this._pbgateident;
            }
            set
            {
                if ((this._pbgateident != value))
                {
                    this.SendPropertyChanging();
                    this._pbgateident = value;
                    this.SendPropertyChanged("Pbgateident");
                }
            }
        }

        /// <summary>
        /// Latitude is 9 characters wide and longitude 10, the same widths as Airport2's two
        /// position columns. The setters check neither value nor format.
        /// </summary>
        [DebuggerNonUserCode()]
        [Column(Storage = "_pbgatelatitude", Name = "PB_GATE_LATITUDE", DbType = "varchar(9)", AutoSync = AutoSync.Never)]
        public string Pbgatelatitude
        {
            get
            {
                return this._pbgatelatitude;
            }
            set
            {
                if ((this._pbgatelatitude != value))
                {
                    this.SendPropertyChanging();
                    this._pbgatelatitude = value;
                    this.SendPropertyChanged("Pbgatelatitude");
                }
            }
        }

        [Column(Storage = "_pbgatelongitude", Name = "PB_GATE_LONGITUDE", DbType = "varchar(10)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pbgatelongitude
        {
            get
            {
                return this._pbgatelongitude;
            }
            set
            {
                if ((this._pbgatelongitude != value))
                {
                    this.SendPropertyChanging();
                    this._pbgatelongitude = value;
                    this.SendPropertyChanged("Pbgatelongitude");
                }
            }
        }

        [Column(Storage = "_pbicaocode", Name = "PB_ICAO_CODE", DbType = "varchar(2)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pbicaocode
        {
            get
            {
                return this._pbicaocode;
            }
            set
            {
                if ((this._pbicaocode != value))
                {
                    this.SendPropertyChanging();
                    this._pbicaocode = value;
                    this.SendPropertyChanged("Pbicaocode");
                }
            }
        }

        /// <summary>
        /// This key uses the same mapping as Airport2.Paid. The database assigns it on insert, and
        /// with AutoSync.Never the assigned value is not copied back into this property after
        /// SubmitChanges.
        /// </summary>
        [DebuggerNonUserCode()]
        [Column(Storage = "_pbid", Name = "PB_ID", DbType = "int unsigned", IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.Never, CanBeNull = false)]
        public uint Pbid
        {
            get
            {
                return this._pbid;
            }
            set
            {
                if ((this._pbid != value))
                {
                    this.SendPropertyChanging();
                    this._pbid = value;
                    this.SendPropertyChanged("Pbid");
                }
            }
        }

        /// <summary>
        /// Free text of up to 25 characters in the column. The setter neither trims nor limits it,
        /// and null is accepted.
        /// </summary>
        [Column(Storage = "_pbnotes", Name = "PB_NOTES", DbType = "varchar(25)", AutoSync = AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pbnotes
        {
            get
            {
                return this._pbnotes;
            }
            set
            {
                if ((this._pbnotes != value))
                {
                    this.SendPropertyChanging();
                    this._pbnotes = value;
                    this.SendPropertyChanged("Pbnotes");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the changing event with the shared empty-name arguments, or does nothing when no
        /// handler is attached. Because it is virtual, overrides decide whether subscribers hear
        /// about changes at all.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Each call builds new arguments carrying the property name given by the setter, so
        /// handlers can tell which of the nine properties changed.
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
