using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace Zentenor.Navigation
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="zentenor.PV")]
	public class FacilityRecord : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _pvaltdesc;
		
		private string _pvarptident;
		
		private string _pvcallsign;
		
		private string _pvcommaltitude1;
		
		private string _pvcommaltitude2;
		
		private string _pvcommdist;
		
		private string _pvcommfreq;
		
		private string _pvcommtype;
		
		private string _pvcontnr;
		
		private string _pvcustarea;
		
		private string _pvdistdesc;
		
		private string _pvfacelev;
		
		private string _pvfrequnit;
		
		private string _pvgt;
		
		private string _pvicaocode;
		
		private uint _pvid;
		
		private string _pvlatitude;
		
		private string _pvlongitude;
		
		private string _pvmagvar;
		
		private string _pvmoduln;
		
		private string _pvradar;
		
		private string _pvremfac;
		
		private string _pvremfacicao;
		
		private string _pvremfacsec;
		
		private string _pvsecfac;
		
		private string _pvsecfacicao;
		
		private string _pvsecfacsec;
		
		private string _pvsector;
		
		private string _pvservind;
		
		private string _pvsigem;
		
		public FacilityRecord()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvaltdesc", Name="PV_ALT_DESC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvaltdesc
		{
			get
			{
				return this._pvaltdesc;
			}
			set
			{
				if ((this._pvaltdesc != value))
				{
					this.SendPropertyChanging();
					this._pvaltdesc = value;
					this.SendPropertyChanged("Pvaltdesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvarptident", Name="PV_ARPT_IDENT", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvarptident
		{
			get
			{
				return this._pvarptident;
			}
			set
			{
				if ((this._pvarptident != value))
				{
					this.SendPropertyChanging();
					this._pvarptident = value;
					this.SendPropertyChanged("Pvarptident");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcallsign", Name="PV_CALL_SIGN", DbType="varchar(25)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvcallsign
		{
			get
			{
				return this._pvcallsign;
			}
			set
			{
				if ((this._pvcallsign != value))
				{
					this.SendPropertyChanging();
					this._pvcallsign = value;
					this.SendPropertyChanged("Pvcallsign");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcommaltitude1", Name="PV_COMM_ALTITUDE1", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvcommaltitude1
		{
			get
			{
				return this._pvcommaltitude1;
			}
			set
			{
				if ((this._pvcommaltitude1 != value))
				{
					this.SendPropertyChanging();
					this._pvcommaltitude1 = value;
					this.SendPropertyChanged("Pvcommaltitude1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcommaltitude2", Name="PV_COMM_ALTITUDE2", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvcommaltitude2
		{
			get
			{
				return this._pvcommaltitude2;
			}
			set
			{
				if ((this._pvcommaltitude2 != value))
				{
					this.SendPropertyChanging();
					this._pvcommaltitude2 = value;
					this.SendPropertyChanged("Pvcommaltitude2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcommdist", Name="PV_COMM_DIST", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvcommdist
		{
			get
			{
				return this._pvcommdist;
			}
			set
			{
				if ((this._pvcommdist != value))
				{
					this.SendPropertyChanging();
					this._pvcommdist = value;
					this.SendPropertyChanged("Pvcommdist");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcommfreq", Name="PV_COMM_FREQ", DbType="varchar(6)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string CommFrequency
		{
			get
			{
				return this._pvcommfreq;
			}
			set
			{
				if ((this._pvcommfreq != value))
				{
					this.SendPropertyChanging();
					this._pvcommfreq = value;
					this.SendPropertyChanged("CommFrequency");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcommtype", Name="PV_COMM_TYPE", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvcommtype
		{
			get
			{
				return this._pvcommtype;
			}
			set
			{
				if ((this._pvcommtype != value))
				{
					this.SendPropertyChanging();
					this._pvcommtype = value;
					this.SendPropertyChanged("Pvcommtype");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcontnr", Name="PV_CONT_NR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string ContinuationNumber
		{
			get
			{
				return this._pvcontnr;
			}
			set
			{
				if ((this._pvcontnr != value))
				{
					this.SendPropertyChanging();
					this._pvcontnr = value;
					this.SendPropertyChanged("ContinuationNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvcustarea", Name="PV_CUST_AREA", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvcustarea
		{
			get
			{
				return this._pvcustarea;
			}
			set
			{
				if ((this._pvcustarea != value))
				{
					this.SendPropertyChanging();
					this._pvcustarea = value;
					this.SendPropertyChanged("Pvcustarea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvdistdesc", Name="PV_DIST_DESC", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvdistdesc
		{
			get
			{
				return this._pvdistdesc;
			}
			set
			{
				if ((this._pvdistdesc != value))
				{
					this.SendPropertyChanging();
					this._pvdistdesc = value;
					this.SendPropertyChanged("Pvdistdesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvfacelev", Name="PV_FAC_ELEV", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string FacilityElevation
		{
			get
			{
				return this._pvfacelev;
			}
			set
			{
				if ((this._pvfacelev != value))
				{
					this.SendPropertyChanging();
					this._pvfacelev = value;
					this.SendPropertyChanged("FacilityElevation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvfrequnit", Name="PV_FREQ_UNIT", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvfrequnit
		{
			get
			{
				return this._pvfrequnit;
			}
			set
			{
				if ((this._pvfrequnit != value))
				{
					this.SendPropertyChanging();
					this._pvfrequnit = value;
					this.SendPropertyChanged("Pvfrequnit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvgt", Name="PV_G_T", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string GT
		{
			get
			{
				return this._pvgt;
			}
			set
			{
				if ((this._pvgt != value))
				{
					this.SendPropertyChanging();
					this._pvgt = value;
					this.SendPropertyChanged("GT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvicaocode", Name="PV_ICAO_CODE", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvicaocode
		{
			get
			{
				return this._pvicaocode;
			}
			set
			{
				if ((this._pvicaocode != value))
				{
					this.SendPropertyChanging();
					this._pvicaocode = value;
					this.SendPropertyChanged("Pvicaocode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvid", Name="PV_ID", DbType="int unsigned", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint Pvid
		{
			get
			{
				return this._pvid;
			}
			set
			{
				if ((this._pvid != value))
				{
					this.SendPropertyChanging();
					this._pvid = value;
					this.SendPropertyChanged("Pvid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvlatitude", Name="PV_LATITUDE", DbType="varchar(9)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvlatitude
		{
			get
			{
				return this._pvlatitude;
			}
			set
			{
				if ((this._pvlatitude != value))
				{
					this.SendPropertyChanging();
					this._pvlatitude = value;
					this.SendPropertyChanged("Pvlatitude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvlongitude", Name="PV_LONGITUDE", DbType="varchar(10)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvlongitude
		{
			get
			{
				return this._pvlongitude;
			}
			set
			{
				if ((this._pvlongitude != value))
				{
					this.SendPropertyChanging();
					this._pvlongitude = value;
					this.SendPropertyChanged("Pvlongitude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvmagvar", Name="PV_MAG_VAR", DbType="varchar(5)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string MagneticVariation
		{
			get
			{
				return this._pvmagvar;
			}
			set
			{
				if ((this._pvmagvar != value))
				{
					this.SendPropertyChanging();
					this._pvmagvar = value;
					this.SendPropertyChanged("MagneticVariation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvmoduln", Name="PV_MODULN", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Modulation
		{
			get
			{
				return this._pvmoduln;
			}
			set
			{
				if ((this._pvmoduln != value))
				{
					this.SendPropertyChanging();
					this._pvmoduln = value;
					this.SendPropertyChanged("Modulation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvradar", Name="PV_RADAR", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvradar
		{
			get
			{
				return this._pvradar;
			}
			set
			{
				if ((this._pvradar != value))
				{
					this.SendPropertyChanging();
					this._pvradar = value;
					this.SendPropertyChanged("Pvradar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvremfac", Name="PV_REM_FAC", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string RemoteFacility
		{
			get
			{
				return this._pvremfac;
			}
			set
			{
				if ((this._pvremfac != value))
				{
					this.SendPropertyChanging();
					this._pvremfac = value;
					this.SendPropertyChanged("RemoteFacility");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvremfacicao", Name="PV_REM_FAC_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string RemoteFacilityIcao
		{
			get
			{
				return this._pvremfacicao;
			}
			set
			{
				if ((this._pvremfacicao != value))
				{
					this.SendPropertyChanging();
					this._pvremfacicao = value;
					this.SendPropertyChanged("RemoteFacilityIcao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvremfacsec", Name="PV_REM_FAC_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string RemoteFacilitySector
		{
			get
			{
				return this._pvremfacsec;
			}
			set
			{
				if ((this._pvremfacsec != value))
				{
					this.SendPropertyChanging();
					this._pvremfacsec = value;
					this.SendPropertyChanged("RemoteFacilitySector");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvsecfac", Name="PV_SEC_FAC", DbType="varchar(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string SecondaryFacility
		{
			get
			{
				return this._pvsecfac;
			}
			set
			{
				if ((this._pvsecfac != value))
				{
					this.SendPropertyChanging();
					this._pvsecfac = value;
					this.SendPropertyChanged("SecondaryFacility");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvsecfacicao", Name="PV_SEC_FAC_ICAO", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string SecondaryFacilityIcao
		{
			get
			{
				return this._pvsecfacicao;
			}
			set
			{
				if ((this._pvsecfacicao != value))
				{
					this.SendPropertyChanging();
					this._pvsecfacicao = value;
					this.SendPropertyChanged("SecondaryFacilityIcao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvsecfacsec", Name="PV_SEC_FAC_SEC", DbType="varchar(2)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string SecondaryFacilitySector
		{
			get
			{
				return this._pvsecfacsec;
			}
			set
			{
				if ((this._pvsecfacsec != value))
				{
					this.SendPropertyChanging();
					this._pvsecfacsec = value;
					this.SendPropertyChanged("SecondaryFacilitySector");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvsector", Name="PV_SECTOR", DbType="varchar(6)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvsector
		{
			get
			{
				return this._pvsector;
			}
			set
			{
				if ((this._pvsector != value))
				{
					this.SendPropertyChanging();
					this._pvsector = value;
					this.SendPropertyChanged("Pvsector");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvservind", Name="PV_SERV_IND", DbType="varchar(3)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Pvservind
		{
			get
			{
				return this._pvservind;
			}
			set
			{
				if ((this._pvservind != value))
				{
					this.SendPropertyChanging();
					this._pvservind = value;
					this.SendPropertyChanged("Pvservind");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pvsigem", Name="PV_SIG_EM", DbType="varchar(1)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string SignalEmission
		{
			get
			{
				return this._pvsigem;
			}
			set
			{
				if ((this._pvsigem != value))
				{
					this.SendPropertyChanging();
					this._pvsigem = value;
					this.SendPropertyChanged("SignalEmission");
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
