/*
 * Represents one row of the zentenor.PC table as a LINQ to SQL entity with fifteen mapped columns:
 * an unsigned integer key and fourteen short strings. Every property setter follows the same
 * sequence. It compares the new value with the stored one, raises PropertyChanging through
 * SendPropertyChanging, writes the backing field, then raises PropertyChanged with the property's
 * name through SendPropertyChanged. A DataContext that tracks the object listens to
 * PropertyChanging so it can record original values before an edit, while PropertyChanged serves
 * data binding or any other listener.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;

namespace Zentenor.Navigation
{
    /// <summary>
    /// LINQ to SQL maps each instance to one row of zentenor.PC; properties marked with
    /// ColumnAttribute become columns, and the Storage names let the mapper write the backing
    /// fields directly, bypassing the setters and their notifications when rows are materialized.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="zentenor.PC")]
    public class ZentenorPcRecord : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared argument object with an empty property name, reused by every
        /// SendPropertyChanging call so that no allocation happens per edit. As a result,
        /// PropertyChanging listeners can tell only that the entity is about to change, not which
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Backing fields are the Storage targets named in each ColumnAttribute. Renaming one
        /// without updating its Storage string breaks the mapping at run time. String fields stay
        /// null until a loaded row or a setter fills them.
        /// </summary>
        private string _Pcarptident;
        
        private string _Pccontnr;
        
        private string _Pccustarea;
        
        private string _Pcdatum;
        
        private string _Pcfixident;
        
        private string _Pcicaocode;
        
        private string _Pcicaocodeppm;
        
        /// <summary>
        /// Starts at 0 on a new instance, because the key is generated by the database rather than
        /// assigned in this class.
        /// </summary>
        private uint _Pcid;
        
        private string _Pclatitudeppm;
        
        private string _Pclongitudeppm;
        
        private string _Pcmagvarppm;
        
        private string _Pcnamedesc;
        
        private string _Pcnameind;
        
        private string _Pctypeppm;

        private string _Pcusingppm;

        /// <summary>
        /// on create
        /// </summary>
        public ZentenorPcRecord()
        {
        }

        /// <summary>
        /// The varchar width appears only in DbType, and the setter does not check length, so a
        /// string longer than 4 characters passes through unchanged. AutoSync.Never tells LINQ to
        /// SQL not to re-read this column after an insert or update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcarptident", Name="PC_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcarptident
        {
            get
            {
                return this._Pcarptident;
            }
            set
            {
                // String != compares text, not references, so assigning an equal string held in
                // another instance raises no events and leaves the entity unmodified. Null and the
                // empty string count as different values.
                if ((this._Pcarptident != value))
                {
                    // Raised before the write so that a listener, such as a tracking DataContext,
                    // still sees the old value and can keep it as the original for the update.
                    this.SendPropertyChanging();
                    this._Pcarptident = value;
                    // The literal must match the property name exactly, because binding listeners
                    // look the property up by this string.
                    this.SendPropertyChanged("Pcarptident");
                }
            }
        }
        
        /// <summary>
        /// A one-character column in the database, yet the setter accepts null or a string of any
        /// length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pccontnr", Name="PC_CONT_NR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pccontnr
        {
            get
            {
                return this._Pccontnr;
            }
            set
            {
                if ((this._Pccontnr != value))
                {
                    this.SendPropertyChanging();
                    this._Pccontnr = value;
                    this.SendPropertyChanged("Pccontnr");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pccustarea", Name="PC_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pccustarea
        {
            get
            {
                return this._Pccustarea;
            }
            set
            {
                if ((this._Pccustarea != value))
                {
                    this.SendPropertyChanging();
                    this._Pccustarea = value;
                    this.SendPropertyChanged("Pccustarea");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcdatum", Name="PC_DATUM", DbType="varchar(3)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcdatum
        {
            get
            {
                return this._Pcdatum;
            }
            set
            {
                if ((this._Pcdatum != value))
                {
                    this.SendPropertyChanging();
                    this._Pcdatum = value;
                    this.SendPropertyChanged("Pcdatum");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcfixident", Name="PC_FIX_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcfixident
        {
            get
            {
                return this._Pcfixident;
            }
            set
            {
                if ((this._Pcfixident != value))
                {
                    this.SendPropertyChanging();
                    this._Pcfixident = value;
                    this.SendPropertyChanged("Pcfixident");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcicaocode", Name="PC_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcicaocode
        {
            get
            {
                return this._Pcicaocode;
            }
            set
            {
                if ((this._Pcicaocode != value))
                {
                    this.SendPropertyChanging();
                    this._Pcicaocode = value;
                    this.SendPropertyChanged("Pcicaocode");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcicaocodeppm", Name="PC_ICAO_CODE_PPM", DbType="varchar(2)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcicaocodeppm
        {
            get
            {
                return this._Pcicaocodeppm;
            }
            set
            {
                if ((this._Pcicaocodeppm != value))
                {
                    this.SendPropertyChanging();
                    this._Pcicaocodeppm = value;
                    this.SendPropertyChanged("Pcicaocodeppm");
                }
            }
        }
        
        /// <summary>
        /// This is the only primary key and the only column marked not nullable. IsDbGenerated
        /// leaves the value to the database on insert, and AutoSync.Never sets the mapper not to
        /// copy the generated number back into _Pcid afterwards.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcid", Name="PC_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint Pcid
        {
            get
            {
                return this._Pcid;
            }
            set
            {
                // Changing the key of a row already tracked by a DataContext is rejected by LINQ
                // to SQL when changes are submitted. The event sequence below still runs, because
                // the setter itself does not check for this.
                if ((this._Pcid != value))
                {
                    this.SendPropertyChanging();
                    this._Pcid = value;
                    this.SendPropertyChanged("Pcid");
                }
            }
        }
        
        /// <summary>
        /// Coordinates are stored as text of up to 9 characters here and 10 for the longitude
        /// below. This class does no parsing or range checking on them.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pclatitudeppm", Name="PC_LATITUDE_PPM", DbType="varchar(9)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pclatitudeppm
        {
            get
            {
                return this._Pclatitudeppm;
            }
            set
            {
                if ((this._Pclatitudeppm != value))
                {
                    this.SendPropertyChanging();
                    this._Pclatitudeppm = value;
                    this.SendPropertyChanged("Pclatitudeppm");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pclongitudeppm", Name="PC_LONGITUDE_PPM", DbType="varchar(10)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pclongitudeppm
        {
            get
            {
                return this._Pclongitudeppm;
            }
            set
            {
                if ((this._Pclongitudeppm != value))
                {
                    this.SendPropertyChanging();
                    this._Pclongitudeppm = value;
                    this.SendPropertyChanged("Pclongitudeppm");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcmagvarppm", Name="PC_MAG_VAR_PPM", DbType="varchar(5)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcmagvarppm
        {
            get
            {
                return this._Pcmagvarppm;
            }
            set
            {
                if ((this._Pcmagvarppm != value))
                {
                    this.SendPropertyChanging();
                    this._Pcmagvarppm = value;
                    this.SendPropertyChanged("Pcmagvarppm");
                }
            }
        }
        
        /// <summary>
        /// At 25 characters this is the widest column. As with the others, enforcing the width is
        /// left to the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcnamedesc", Name="PC_NAME_DESC", DbType="varchar(25)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcnamedesc
        {
            get
            {
                return this._Pcnamedesc;
            }
            set
            {
                if ((this._Pcnamedesc != value))
                {
                    this.SendPropertyChanging();
                    this._Pcnamedesc = value;
                    this.SendPropertyChanged("Pcnamedesc");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcnameind", Name="PC_NAME_IND", DbType="varchar(3)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcnameind
        {
            get
            {
                return this._Pcnameind;
            }
            set
            {
                if ((this._Pcnameind != value))
                {
                    this.SendPropertyChanging();
                    this._Pcnameind = value;
                    this.SendPropertyChanged("Pcnameind");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pctypeppm", Name="PC_TYPE_PPM", DbType="varchar(3)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pctypeppm
        {
            get
            {
                return this._Pctypeppm;
            }
            set
            {
                if ((this._Pctypeppm != value))
                {
                    this.SendPropertyChanging();
                    this._Pctypeppm = value;
                    this.SendPropertyChanged("Pctypeppm");
                }
            }
        }
        
        /// <summary>
        /// The last mapped column, following the same compare, notify, assign and notify sequence
        /// as the rest.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pcusingppm", Name="PC_USING_PPM", DbType="varchar(2)", AutoSync=AutoSync.Never)]
        [DebuggerNonUserCode()]
        public string Pcusingppm
        {
            get
            {
                return this._Pcusingppm;
            }
            set
            {
                if ((this._Pcusingppm != value))
                {
                    this.SendPropertyChanging();
                    this._Pcusingppm = value;
                    this.SendPropertyChanged("Pcusingppm");
                }
            }
        }
        
        /// <summary>
        /// Raised with the shared empty-name arguments before any setter changes a field. A
        /// subscriber that needs the property name must use PropertyChanged instead.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised only after the field already holds the new value, so handlers reading the
        /// property get the updated value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual so a subclass can add behaviour around the notification. An override that skips
        /// the base call means PropertyChanging subscribers, including a tracking DataContext, are
        /// never told of edits.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Having no subscribers is the usual state for a record created with new and never
            // attached; in that case nothing is raised.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new argument object is made on each call because, unlike the changing event,
                // it carries the name of the changed property.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
