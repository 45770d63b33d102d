using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;

namespace Zentenor.Navigation
{
	[Table(Name="zentenor.PF")]
	public class ProcedureFix : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _pfalt1;
		
		private string _pfalt2;
		
		private string _pfaltdesc;
		
		private string _pfarcrad;
		
		private string _pfarptident;
		
		private string _pfatc;
		
		private string _pfcenterfix;
		
		private string _pfcenterfixicao;
		
		private string _pfcenterfixsec;
		
		private string _pfcustarea;
		
		private string _pfdesccode;
		
		private string _pfdisttime;
		
		private string _pffixicao;
		
		private string _pffixident;
		
		private string _pffixlatitude;
		
		private string _pffixlongitude;
		
		private string _pffixsec;
		
		private string _pficaocode;
		
		private uint _pfid;
		
		private string _pfnavicao;
		
		private string _pfnavsec;
		
		private string _pfobmagcrs;
		
		private string _pfpathterm;
		
		private string _pfrecdnav;
		
		private string _pfrho;
		
		private string _pfrttype;
		
		private string _pfseqnr;
		
		private string _pfsidstarapprident;
		
		private string _pfspeedlimit;
		
		private string _pftdv;
		
		private string _pftheta;
		
		private string _pftransaltlev;
		
		private string _pftransident;
		
		private string _pfturndir;

		private string _pfvertangle;
		
		public ProcedureFix()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfalt1", Name="PF_ALT1", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfalt1
		{
			get
			{
				return this._pfalt1;
			}
			set
			{
				if ((this._pfalt1 != value))
				{
					this.SendPropertyChanging();
					this._pfalt1 = value;
					this.SendPropertyChanged("Pfalt1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfalt2", Name="PF_ALT2", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfalt2
		{
			get
			{
				return this._pfalt2;
			}
			set
			{
				if ((this._pfalt2 != value))
				{
					this.SendPropertyChanging();
					this._pfalt2 = value;
					this.SendPropertyChanged("Pfalt2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfaltdesc", Name="PF_ALT_DESC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfaltdesc
		{
			get
			{
				return this._pfaltdesc;
			}
			set
			{
				if ((this._pfaltdesc != value))
				{
					this.SendPropertyChanging();
					this._pfaltdesc = value;
					this.SendPropertyChanged("Pfaltdesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfarcrad", Name="PF_ARC_RAD", DbType="varchar(6)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfarcrad
		{
			get
			{
				return this._pfarcrad;
			}
			set
			{
				if ((this._pfarcrad != value))
				{
					this.SendPropertyChanging();
					this._pfarcrad = value;
					this.SendPropertyChanged("Pfarcrad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfarptident", Name="PF_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfarptident
		{
			get
			{
				return this._pfarptident;
			}
			set
			{
				if ((this._pfarptident != value))
				{
					this.SendPropertyChanging();
					this._pfarptident = value;
					this.SendPropertyChanged("Pfarptident");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfatc", Name="PF_ATC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfatc
		{
			get
			{
				return this._pfatc;
			}
			set
			{
				if ((this._pfatc != value))
				{
					this.SendPropertyChanging();
					this._pfatc = value;
					this.SendPropertyChanged("Pfatc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfcenterfix", Name="PF_CENTER_FIX", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfcenterfix
		{
			get
			{
				return this._pfcenterfix;
			}
			set
			{
				if ((this._pfcenterfix != value))
				{
					this.SendPropertyChanging();
					this._pfcenterfix = value;
					this.SendPropertyChanged("Pfcenterfix");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfcenterfixicao", Name="PF_CENTER_FIX_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfcenterfixicao
		{
			get
			{
				return this._pfcenterfixicao;
			}
			set
			{
				if ((this._pfcenterfixicao != value))
				{
					this.SendPropertyChanging();
					this._pfcenterfixicao = value;
					this.SendPropertyChanged("Pfcenterfixicao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfcenterfixsec", Name="PF_CENTER_FIX_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfcenterfixsec
		{
			get
			{
				return this._pfcenterfixsec;
			}
			set
			{
				if ((this._pfcenterfixsec != value))
				{
					this.SendPropertyChanging();
					this._pfcenterfixsec = value;
					this.SendPropertyChanged("Pfcenterfixsec");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfcustarea", Name="PF_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfcustarea
		{
			get
			{
				return this._pfcustarea;
			}
			set
			{
				if ((this._pfcustarea != value))
				{
					this.SendPropertyChanging();
					this._pfcustarea = value;
					this.SendPropertyChanged("Pfcustarea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfdesccode", Name="PF_DESC_CODE", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfdesccode
		{
			get
			{
				return this._pfdesccode;
			}
			set
			{
				if ((this._pfdesccode != value))
				{
					this.SendPropertyChanging();
					this._pfdesccode = value;
					this.SendPropertyChanged("Pfdesccode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfdisttime", Name="PF_DIST_TIME", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfdisttime
		{
			get
			{
				return this._pfdisttime;
			}
			set
			{
				if ((this._pfdisttime != value))
				{
					this.SendPropertyChanging();
					this._pfdisttime = value;
					this.SendPropertyChanged("Pfdisttime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pffixicao", Name="PF_FIX_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pffixicao
		{
			get
			{
				return this._pffixicao;
			}
			set
			{
				if ((this._pffixicao != value))
				{
					this.SendPropertyChanging();
					this._pffixicao = value;
					this.SendPropertyChanged("Pffixicao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pffixident", Name="PF_FIX_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pffixident
		{
			get
			{
				return this._pffixident;
			}
			set
			{
				if ((this._pffixident != value))
				{
					this.SendPropertyChanging();
					this._pffixident = value;
					this.SendPropertyChanged("Pffixident");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pffixlatitude", Name="PF_FIX_LATITUDE", DbType="varchar(9)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pffixlatitude
		{
			get
			{
				return this._pffixlatitude;
			}
			set
			{
				if ((this._pffixlatitude != value))
				{
					this.SendPropertyChanging();
					this._pffixlatitude = value;
					this.SendPropertyChanged("Pffixlatitude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pffixlongitude", Name="PF_FIX_LONGITUDE", DbType="varchar(10)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pffixlongitude
		{
			get
			{
				return this._pffixlongitude;
			}
			set
			{
				if ((this._pffixlongitude != value))
				{
					this.SendPropertyChanging();
					this._pffixlongitude = value;
					this.SendPropertyChanged("Pffixlongitude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pffixsec", Name="PF_FIX_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pffixsec
		{
			get
			{
				return this._pffixsec;
			}
			set
			{
				if ((this._pffixsec != value))
				{
					this.SendPropertyChanging();
					this._pffixsec = value;
					this.SendPropertyChanged("Pffixsec");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pficaocode", Name="PF_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pficaocode
		{
			get
			{
				return this._pficaocode;
			}
			set
			{
				if ((this._pficaocode != value))
				{
					this.SendPropertyChanging();
					this._pficaocode = value;
					this.SendPropertyChanged("Pficaocode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfid", Name="PF_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint Pfid
		{
			get
			{
				return this._pfid;
			}
			set
			{
				if ((this._pfid != value))
				{
					this.SendPropertyChanging();
					this._pfid = value;
					this.SendPropertyChanged("Pfid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfnavicao", Name="PF_NAV_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string NavIcaoCode
		{
			get
			{
				return this._pfnavicao;
			}
			set
			{
				if ((this._pfnavicao != value))
				{
					this.SendPropertyChanging();
					this._pfnavicao = value;
					this.SendPropertyChanged("NavIcaoCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfnavsec", Name="PF_NAV_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string NavSection
		{
			get
			{
				return this._pfnavsec;
			}
			set
			{
				if ((this._pfnavsec != value))
				{
					this.SendPropertyChanging();
					this._pfnavsec = value;
					this.SendPropertyChanged("NavSection");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfobmagcrs", Name="PF_OB_MAG_CRS", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfobmagcrs
		{
			get
			{
				return this._pfobmagcrs;
			}
			set
			{
				if ((this._pfobmagcrs != value))
				{
					this.SendPropertyChanging();
					this._pfobmagcrs = value;
					this.SendPropertyChanged("Pfobmagcrs");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfpathterm", Name="PF_PATH_TERM", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfpathterm
		{
			get
			{
				return this._pfpathterm;
			}
			set
			{
				if ((this._pfpathterm != value))
				{
					this.SendPropertyChanging();
					this._pfpathterm = value;
					this.SendPropertyChanged("Pfpathterm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfrecdnav", Name="PF_RECD_NAV", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string RecommendedNavaid
		{
			get
			{
				return this._pfrecdnav;
			}
			set
			{
				if ((this._pfrecdnav != value))
				{
					this.SendPropertyChanging();
					this._pfrecdnav = value;
					this.SendPropertyChanged("RecommendedNavaid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfrho", Name="PF_RHO", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Rho
		{
			get
			{
				return this._pfrho;
			}
			set
			{
				if ((this._pfrho != value))
				{
					this.SendPropertyChanging();
					this._pfrho = value;
					this.SendPropertyChanged("Rho");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfrttype", Name="PF_RT_TYPE", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfrttype
		{
			get
			{
				return this._pfrttype;
			}
			set
			{
				if ((this._pfrttype != value))
				{
					this.SendPropertyChanging();
					this._pfrttype = value;
					this.SendPropertyChanged("Pfrttype");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfseqnr", Name="PF_SEQ_NR", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string SequenceNumber
		{
			get
			{
				return this._pfseqnr;
			}
			set
			{
				if ((this._pfseqnr != value))
				{
					this.SendPropertyChanging();
					this._pfseqnr = value;
					this.SendPropertyChanged("SequenceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfsidstarapprident", Name="PF_SID_STAR_APPR_IDENT", DbType="varchar(6)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfsidstarapprident
		{
			get
			{
				return this._pfsidstarapprident;
			}
			set
			{
				if ((this._pfsidstarapprident != value))
				{
					this.SendPropertyChanging();
					this._pfsidstarapprident = value;
					this.SendPropertyChanged("Pfsidstarapprident");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfspeedlimit", Name="PF_SPEED_LIMIT", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfspeedlimit
		{
			get
			{
				return this._pfspeedlimit;
			}
			set
			{
				if ((this._pfspeedlimit != value))
				{
					this.SendPropertyChanging();
					this._pfspeedlimit = value;
					this.SendPropertyChanged("Pfspeedlimit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pftdv", Name="PF_TDV", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string TdvIndicator
		{
			get
			{
				return this._pftdv;
			}
			set
			{
				if ((this._pftdv != value))
				{
					this.SendPropertyChanging();
					this._pftdv = value;
					this.SendPropertyChanged("TdvIndicator");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pftheta", Name="PF_THETA", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pftheta
		{
			get
			{
				return this._pftheta;
			}
			set
			{
				if ((this._pftheta != value))
				{
					this.SendPropertyChanging();
					this._pftheta = value;
					this.SendPropertyChanged("Pftheta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pftransaltlev", Name="PF_TRANS_ALT_LEV", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pftransaltlev
		{
			get
			{
				return this._pftransaltlev;
			}
			set
			{
				if ((this._pftransaltlev != value))
				{
					this.SendPropertyChanging();
					this._pftransaltlev = value;
					this.SendPropertyChanged("Pftransaltlev");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pftransident", Name="PF_TRANS_IDENT", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pftransident
		{
			get
			{
				return this._pftransident;
			}
			set
			{
				if ((this._pftransident != value))
				{
					this.SendPropertyChanging();
					this._pftransident = value;
					this.SendPropertyChanged("Pftransident");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfturndir", Name="PF_TURN_DIR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfturndir
		{
			get
			{
				return this._pfturndir;
			}
			set
			{
				if ((this._pfturndir != value))
				{
					this.SendPropertyChanging();
					this._pfturndir = value;
					this.SendPropertyChanged("Pfturndir");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pfvertangle", Name="PF_VERT_ANGLE", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pfvertangle
		{
			get
			{
				return this._pfvertangle;
			}
			set
			{
				if ((this._pfvertangle != value))
				{
					this.SendPropertyChanging();
					this._pfvertangle = value;
					this.SendPropertyChanged("Pfvertangle");
				}
			}
		}


        public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
}
#pragma warning restore 1591
