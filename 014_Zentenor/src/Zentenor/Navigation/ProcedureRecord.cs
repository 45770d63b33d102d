/*
 * Holds one row of a LINQ to SQL mapped table as an entity that reports its own edits. A
 * DataContext fills the private fields through each Column attribute's Storage mapping, and
 * callers read or assign through the public properties. Every setter follows the same sequence:
 * compare, raise PropertyChanging, store, then raise PropertyChanged with the property's own name,
 * so that change trackers and data bindings both see edits. The two protected Send methods are the
 * only places either event is raised, and every setter shares them. No member validates, trims or
 * converts a value.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Diagnostics;
namespace Zentenor.Navigation
{
/// <summary>
/// Each instance maps one row of the zentenor.PD table. Every column except the key is kept as raw
/// text, so no parsing, range check or unit conversion happens here.
/// </summary>
[Table(Name="zentenor.PD")]
public class ProcedureRecord : INotifyPropertyChanging, INotifyPropertyChanged
{
/// <summary>
/// One shared args instance is passed on every PropertyChanging raise, whichever property is about
/// to change. A PropertyChanging subscriber therefore cannot tell from the args which property is
/// changing; only PropertyChanged delivers the name. Being static, it is allocated once for the
/// type rather than once per edit.
/// </summary>
private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
/// <summary>
/// These backing fields are the Storage targets named in the Column attributes. When the
/// DataContext loads a row, it writes them directly instead of going through the setters, so no
/// change events fire during a load. A new instance keeps them null until a load or an assignment.
/// </summary>
private string _pdalt1;
private string _pdalt2;
private string _pdaltdesc;
private string _pdarcrad;
private string _pdarptident;
private string _pdatc;
private string _pdcenterfix;
private string _pdcenterfixicao;
private string _pdcenterfixsec;
private string _pdcustarea;
private string _pddesccode;
private string _pddisttime;
private string _pdfixicao;
private string _pdfixident;
private string _pdfixlatitude;
private string _pdfixlongitude;
private string _pdfixsec;
private string _pdicaocode;
/// <summary>
/// The key is a uint to match the int unsigned column, so it ranges from 0 to 4,294,967,295. A
/// fresh instance holds 0 until a key is loaded or assigned.
/// </summary>
private uint _pdid;
private string _pdnavicao;
private string _pdnavsec;
private string _pdobmagcrs;
private string _pdpathterm;
private string _pdrecdnav;
private string _pdrho;
private string _pdrttype;
private string _pdseqnr;
private string _pdsidstarapprident;
private string _pdspeedlimit;
private string _pdtdv;
private string _pdtheta;
private string _pdtransaltlev;
private string _pdtransident;
private string _pdturndir;
private string _pdvertangle;
    /// <summary>
    /// LINQ to SQL needs a public parameterless constructor to create instances when materializing
    /// query results. This one sets nothing, so a new object has every string column null and the
    /// key 0.
    /// </summary>
    public ProcedureRecord()
    {
    }
    
    /// <summary>
    /// The varchar width in DbType is mapping metadata only. The setter accepts a string of any
    /// length, and nothing in this class checks a value against that width.
    /// </summary>
    [Column(Storage="_pdalt1", Name="PD_ALT1", DbType="varchar(5)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdalt1
    {
        // DebuggerNonUserCode lets a debugger running with Just My Code step over these accessors,
        // as it does for every property here.
        get
        {
            return this._pdalt1;
        }
        set
        {
            // For strings, != compares contents, not references. Assigning an equal string, or
            // null over null, raises no events and leaves the entity unmarked as modified.
            // Assigning null over a value, or a value over null, counts as a change.
            if ((this._pdalt1 != value))
            {
                // PropertyChanging is raised before the field is overwritten, so a subscriber that
                // snapshots state at this point still sees the old value. If the assignment came
                // first, that snapshot would capture the new value as if it were the original.
                this.SendPropertyChanging();
                this._pdalt1 = value;
                // The string passed here must be the property name, not the field or column name.
                // Bindings look properties up by this text, so renaming a property without
                // updating the literal silently breaks its notifications.
                this.SendPropertyChanged("Pdalt1");
            }
        }
    }
    
    /// <summary>
    /// AutoSync.Never means the DataContext does not re-read this column into the object after an
    /// insert or update. The in-memory value stays whatever the caller last assigned or the last
    /// load supplied.
    /// </summary>
    [Column(Storage="_pdalt2", Name="PD_ALT2", DbType="varchar(5)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdalt2
    {
        get
        {
            return this._pdalt2;
        }
        set
        {
            if ((this._pdalt2 != value))
            {
                this.SendPropertyChanging();
                this._pdalt2 = value;
                this.SendPropertyChanged("Pdalt2");
            }
        }
    }
    
    /// <summary>
    /// A varchar(1) column is still held as a string rather than a char. Any string is accepted,
    /// with no restriction to a particular set of codes.
    /// </summary>
    [Column(Storage="_pdaltdesc", Name="PD_ALT_DESC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdaltdesc
    {
        get
        {
            return this._pdaltdesc;
        }
        set
        {
            if ((this._pdaltdesc != value))
            {
                this.SendPropertyChanging();
                this._pdaltdesc = value;
                this.SendPropertyChanged("Pdaltdesc");
            }
        }
    }
    
    [Column(Storage="_pdarcrad", Name="PD_ARC_RAD", DbType="varchar(6)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdarcrad
    {
        get
        {
            return this._pdarcrad;
        }
        set
        {
            if ((this._pdarcrad != value))
            {
                this.SendPropertyChanging();
                this._pdarcrad = value;
                this.SendPropertyChanged("Pdarcrad");
            }
        }
    }
    
    /// <summary>
    /// This identifier is kept as raw text. Equality checks and lookups on it compare the exact
    /// stored characters, including case and any padding the database returns.
    /// </summary>
    [Column(Storage="_pdarptident", Name="PD_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdarptident
    {
        get
        {
            return this._pdarptident;
        }
        set
        {
            if ((this._pdarptident != value))
            {
                this.SendPropertyChanging();
                this._pdarptident = value;
                this.SendPropertyChanged("Pdarptident");
            }
        }
    }
    
    [Column(Storage="_pdatc", Name="PD_ATC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdatc
    {
        get
        {
            return this._pdatc;
        }
        set
        {
            if ((this._pdatc != value))
            {
                this.SendPropertyChanging();
                this._pdatc = value;
                this.SendPropertyChanged("Pdatc");
            }
        }
    }
    
    /// <summary>
    /// Like every string setter, this one keeps whatever text is given. An identifier with trailing
    /// spaces and one without are different values and would raise a change.
    /// </summary>
    [Column(Storage="_pdcenterfix", Name="PD_CENTER_FIX", DbType="varchar(5)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdcenterfix
    {
        get
        {
            return this._pdcenterfix;
        }
        set
        {
            if ((this._pdcenterfix != value))
            {
                this.SendPropertyChanging();
                this._pdcenterfix = value;
                this.SendPropertyChanged("Pdcenterfix");
            }
        }
    }
    
    [Column(Storage="_pdcenterfixicao", Name="PD_CENTER_FIX_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdcenterfixicao
    {
        get
        {
            return this._pdcenterfixicao;
        }
        set
        {
            if ((this._pdcenterfixicao != value))
            {
                this.SendPropertyChanging();
                this._pdcenterfixicao = value;
                this.SendPropertyChanged("Pdcenterfixicao");
            }
        }
    }
    
    [Column(Storage="_pdcenterfixsec", Name="PD_CENTER_FIX_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdcenterfixsec
    {
        get
        {
            return this._pdcenterfixsec;
        }
        set
        {
            if ((this._pdcenterfixsec != value))
            {
                this.SendPropertyChanging();
                this._pdcenterfixsec = value;
                this.SendPropertyChanged("Pdcenterfixsec");
            }
        }
    }
    
    /// <summary>
    /// Only the column name differs in style from the property name. LINQ queries written against
    /// Pdcustarea are translated to PD_CUST_AREA through this attribute.
    /// </summary>
    [Column(Storage="_pdcustarea", Name="PD_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdcustarea
    {
        get
        {
            return this._pdcustarea;
        }
        set
        {
            if ((this._pdcustarea != value))
            {
                this.SendPropertyChanging();
                this._pdcustarea = value;
                this.SendPropertyChanged("Pdcustarea");
            }
        }
    }
    
    [Column(Storage="_pddesccode", Name="PD_DESC_CODE", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pddesccode
    {
        get
        {
            return this._pddesccode;
        }
        set
        {
            if ((this._pddesccode != value))
            {
                this.SendPropertyChanging();
                this._pddesccode = value;
                this.SendPropertyChanged("Pddesccode");
            }
        }
    }
    
    /// <summary>
    /// The distance or time text is not split or converted here. A caller needing a number must
    /// parse it and handle values that do not parse.
    /// </summary>
    [Column(Storage="_pddisttime", Name="PD_DIST_TIME", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pddisttime
    {
        get
        {
            return this._pddisttime;
        }
        set
        {
            if ((this._pddisttime != value))
            {
                this.SendPropertyChanging();
                this._pddisttime = value;
                this.SendPropertyChanged("Pddisttime");
            }
        }
    }
    
    [Column(Storage="_pdfixicao", Name="PD_FIX_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdfixicao
    {
        get
        {
            return this._pdfixicao;
        }
        set
        {
            if ((this._pdfixicao != value))
            {
                this.SendPropertyChanging();
                this._pdfixicao = value;
                this.SendPropertyChanged("Pdfixicao");
            }
        }
    }
    
    [Column(Storage="_pdfixident", Name="PD_FIX_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdfixident
    {
        get
        {
            return this._pdfixident;
        }
        set
        {
            if ((this._pdfixident != value))
            {
                this.SendPropertyChanging();
                this._pdfixident = value;
                this.SendPropertyChanged("Pdfixident");
            }
        }
    }
    
    /// <summary>
    /// The latitude is kept as text of up to 9 characters, and the longitude below as up to 10. Any
    /// numeric or geometric use needs parsing by the caller, and sorting or comparing on these
    /// columns is textual.
    /// </summary>
    [Column(Storage="_pdfixlatitude", Name="PD_FIX_LATITUDE", DbType="varchar(9)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdfixlatitude
    {
        get
        {
            return this._pdfixlatitude;
        }
        set
        {
            if ((this._pdfixlatitude != value))
            {
                this.SendPropertyChanging();
                this._pdfixlatitude = value;
                this.SendPropertyChanged("Pdfixlatitude");
            }
        }
    }
    
    [Column(Storage="_pdfixlongitude", Name="PD_FIX_LONGITUDE", DbType="varchar(10)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdfixlongitude
    {
        get
        {
            return this._pdfixlongitude;
        }
        set
        {
            if ((this._pdfixlongitude != value))
            {
                this.SendPropertyChanging();
                this._pdfixlongitude = value;
                this.SendPropertyChanged("Pdfixlongitude");
            }
        }
    }
    
    [Column(Storage="_pdfixsec", Name="PD_FIX_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdfixsec
    {
        get
        {
            return this._pdfixsec;
        }
        set
        {
            if ((this._pdfixsec != value))
            {
                this.SendPropertyChanging();
                this._pdfixsec = value;
                this.SendPropertyChanged("Pdfixsec");
            }
        }
    }
    
    [Column(Storage="_pdicaocode", Name="PD_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdicaocode
    {
        get
        {
            return this._pdicaocode;
        }
        set
        {
            if ((this._pdicaocode != value))
            {
                this.SendPropertyChanging();
                this._pdicaocode = value;
                this.SendPropertyChanged("Pdicaocode");
            }
        }
    }
    
    /// <summary>
    /// IsPrimaryKey makes this column the entity's identity in the DataContext's identity cache and
    /// in the row match for updates and deletes. IsDbGenerated marks the value as assigned by the
    /// database on insert. CanBeNull=false agrees with the non-nullable uint.
    /// </summary>
    [Column(Storage="_pdid", Name="PD_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
    [DebuggerNonUserCode()]
    public uint Pdid
    {
        get
        {
            return this._pdid;
        }
        set
        {
            // uint compares by value, so re-assigning the current key raises nothing. The setter
            // itself does not refuse a different key; it raises both events like any other column.
            if ((this._pdid != value))
            {
                this.SendPropertyChanging();
                this._pdid = value;
                this.SendPropertyChanged("Pdid");
            }
        }
    }
    
    /// <summary>
    /// This property's name does not follow the field and column naming. Queries use NavIcaoCode,
    /// and the attribute maps it to PD_NAV_ICAO.
    /// </summary>
    [Column(Storage="_pdnavicao", Name="PD_NAV_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string NavIcaoCode
    {
        get
        {
            return this._pdnavicao;
        }
        set
        {
            if ((this._pdnavicao != value))
            {
                this.SendPropertyChanging();
                this._pdnavicao = value;
                // The notification carries NavIcaoCode, the property name, not the field name
                // _pdnavicao.
                this.SendPropertyChanged("NavIcaoCode");
            }
        }
    }
    
    /// <summary>
    /// This is another renamed property, mapped to PD_NAV_SEC. Its notification below uses
    /// NavSection to stay in step with the property name.
    /// </summary>
    [Column(Storage="_pdnavsec", Name="PD_NAV_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string NavSection
    {
        get
        {
            return this._pdnavsec;
        }
        set
        {
            if ((this._pdnavsec != value))
            {
                this.SendPropertyChanging();
                this._pdnavsec = value;
                this.SendPropertyChanged("NavSection");
            }
        }
    }
    
    [Column(Storage="_pdobmagcrs", Name="PD_OB_MAG_CRS", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdobmagcrs
    {
        get
        {
            return this._pdobmagcrs;
        }
        set
        {
            if ((this._pdobmagcrs != value))
            {
                this.SendPropertyChanging();
                this._pdobmagcrs = value;
                this.SendPropertyChanged("Pdobmagcrs");
            }
        }
    }
    
    [Column(Storage="_pdpathterm", Name="PD_PATH_TERM", DbType="varchar(2)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdpathterm
    {
        get
        {
            return this._pdpathterm;
        }
        set
        {
            if ((this._pdpathterm != value))
            {
                this.SendPropertyChanging();
                this._pdpathterm = value;
                this.SendPropertyChanged("Pdpathterm");
            }
        }
    }
    
    /// <summary>
    /// The property is named RecommendedNavaid but maps to PD_RECD_NAV. Code that builds column
    /// names from property names would not find it.
    /// </summary>
    [Column(Storage="_pdrecdnav", Name="PD_RECD_NAV", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string RecommendedNavaid
    {
        get
        {
            return this._pdrecdnav;
        }
        set
        {
            if ((this._pdrecdnav != value))
            {
                this.SendPropertyChanging();
                this._pdrecdnav = value;
                this.SendPropertyChanged("RecommendedNavaid");
            }
        }
    }
    
    /// <summary>
    /// Rho is mapped to PD_RHO and stored as up to 4 characters of text. No numeric interpretation
    /// happens here.
    /// </summary>
    [Column(Storage="_pdrho", Name="PD_RHO", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Rho
    {
        get
        {
            return this._pdrho;
        }
        set
        {
            if ((this._pdrho != value))
            {
                this.SendPropertyChanging();
                this._pdrho = value;
                this.SendPropertyChanged("Rho");
            }
        }
    }
    
    [Column(Storage="_pdrttype", Name="PD_RT_TYPE", DbType="varchar(1)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdrttype
    {
        get
        {
            return this._pdrttype;
        }
        set
        {
            if ((this._pdrttype != value))
            {
                this.SendPropertyChanging();
                this._pdrttype = value;
                this.SendPropertyChanged("Pdrttype");
            }
        }
    }
    
    /// <summary>
    /// The sequence value is varchar(3), so ordering by it is textual. For example, "10" sorts
    /// before "9" unless values are zero-padded, like "009" and "010". Sorting numerically means
    /// parsing first.
    /// </summary>
    [Column(Storage="_pdseqnr", Name="PD_SEQ_NR", DbType="varchar(3)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string SequenceNumber
    {
        get
        {
            return this._pdseqnr;
        }
        set
        {
            if ((this._pdseqnr != value))
            {
                this.SendPropertyChanging();
                this._pdseqnr = value;
                this.SendPropertyChanged("SequenceNumber");
            }
        }
    }
    
    /// <summary>
    /// With a width of 6, this is the widest identifier column in the row. As elsewhere, the setter
    /// does not enforce that width.
    /// </summary>
    [Column(Storage="_pdsidstarapprident", Name="PD_SID_STAR_APPR_IDENT", DbType="varchar(6)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdsidstarapprident
    {
        get
        {
            return this._pdsidstarapprident;
        }
        set
        {
            if ((this._pdsidstarapprident != value))
            {
                this.SendPropertyChanging();
                this._pdsidstarapprident = value;
                this.SendPropertyChanged("Pdsidstarapprident");
            }
        }
    }
    
    /// <summary>
    /// The speed limit stays text. An empty or non-numeric value is stored as given, and only a
    /// caller that parses it would notice.
    /// </summary>
    [Column(Storage="_pdspeedlimit", Name="PD_SPEED_LIMIT", DbType="varchar(3)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdspeedlimit
    {
        get
        {
            return this._pdspeedlimit;
        }
        set
        {
            if ((this._pdspeedlimit != value))
            {
                this.SendPropertyChanging();
                this._pdspeedlimit = value;
                this.SendPropertyChanged("Pdspeedlimit");
            }
        }
    }
    
    /// <summary>
    /// TdvIndicator maps to PD_TDV. The literal passed to SendPropertyChanged is TdvIndicator,
    /// matching the property.
    /// </summary>
    [Column(Storage="_pdtdv", Name="PD_TDV", DbType="varchar(1)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string TdvIndicator
    {
        get
        {
            return this._pdtdv;
        }
        set
        {
            if ((this._pdtdv != value))
            {
                this.SendPropertyChanging();
                this._pdtdv = value;
                this.SendPropertyChanged("TdvIndicator");
            }
        }
    }
    
    [Column(Storage="_pdtheta", Name="PD_THETA", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdtheta
    {
        get
        {
            return this._pdtheta;
        }
        set
        {
            if ((this._pdtheta != value))
            {
                this.SendPropertyChanging();
                this._pdtheta = value;
                this.SendPropertyChanged("Pdtheta");
            }
        }
    }
    
    /// <summary>
    /// The text is kept as loaded; nothing here tells apart the forms the value might take.
    /// </summary>
    [Column(Storage="_pdtransaltlev", Name="PD_TRANS_ALT_LEV", DbType="varchar(5)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdtransaltlev
    {
        get
        {
            return this._pdtransaltlev;
        }
        set
        {
            if ((this._pdtransaltlev != value))
            {
                this.SendPropertyChanging();
                this._pdtransaltlev = value;
                this.SendPropertyChanged("Pdtransaltlev");
            }
        }
    }
    
    [Column(Storage="_pdtransident", Name="PD_TRANS_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdtransident
    {
        get
        {
            return this._pdtransident;
        }
        set
        {
            if ((this._pdtransident != value))
            {
                this.SendPropertyChanging();
                this._pdtransident = value;
                this.SendPropertyChanged("Pdtransident");
            }
        }
    }
    
    /// <summary>
    /// This single-character column is stored as a string, so a caller comparing it must compare
    /// strings, not chars.
    /// </summary>
    [Column(Storage="_pdturndir", Name="PD_TURN_DIR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdturndir
    {
        get
        {
            return this._pdturndir;
        }
        set
        {
            if ((this._pdturndir != value))
            {
                this.SendPropertyChanging();
                this._pdturndir = value;
                this.SendPropertyChanged("Pdturndir");
            }
        }
    }
    
    /// <summary>
    /// This is the last mapped column. Adding a column means a new field, a Column attribute naming
    /// that field as Storage, and a setter that calls both Send methods in the same order.
    /// </summary>
    [Column(Storage="_pdvertangle", Name="PD_VERT_ANGLE", DbType="varchar(4)", AutoSync=AutoSync.Never)]
    [DebuggerNonUserCode()]
    public string Pdvertangle
    {
        get
        {
            return this._pdvertangle;
        }
        set
        {
            if ((this._pdvertangle != value))
            {
                this.SendPropertyChanging();
                this._pdvertangle = value;
                // Because of the != check, this is raised only after a real change. Handlers run
                // after the field already holds the new value.
                this.SendPropertyChanged("Pdvertangle");
            }
        }
    }
    
    /// <summary>
    /// A DataContext tracking this object, and any UI binding, attach here. With no subscribers,
    /// each setter simply stores the value.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;
    
    public event PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// The event is copied to a local before the null check, so a handler removed on another thread
    /// between the check and the call cannot cause a null dereference. Being virtual, it lets a
    /// subclass observe every pending change in one place.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        PropertyChangingEventHandler handler = this.PropertyChanging;
        if ((handler != null))
        {
            handler(this, emptyChangingEventArgs);
        }
    }
    
    /// <summary>
    /// A new args object is created per call, carrying the name the setter passed. It is called
    /// only after the field is updated, so a handler that reads the property gets the new value.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
        PropertyChangedEventHandler handler = this.PropertyChanged;
        if ((handler != null))
        {
            // Handlers run synchronously on the setter's thread. An exception thrown by a handler
            // propagates out of the setter after the field has already changed.
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
}
