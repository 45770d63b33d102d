using System;
using System.Collections.Generic;
namespace ZENDALOR.NHibernateModel
{
	//Mapping to METEO_CONFIG
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class MeteoConfig
	{
		#region Public Properties

		//MCONF_ID
		
		public virtual decimal MConfId {get;set;}
		
		//NET_TYPE
		
		public virtual decimal NetType {get;set;}
		
		//WHERE_FROM
		
		public virtual string WhereFrom {get;set;}
		
		//RECEIPT_TIME
		public virtual DateTime ReceiptTime {get;set;}
		
		//DATE_FORCST
		public virtual DateTime? DateForcst {get;set;}
		
		//STATUS
		
		public virtual string Status {get;set;}
		
		//Mapping to METEO_CALC
		public virtual IList<MeteoCalc> MeteoCalc
		{
			get { return _meteoCalc; }
			set { _meteoCalc = value; }
		}
		
		//Mapping to METEO_CLIM
		public virtual IList<MeteoClim> MeteoClim
		{
			get { return _meteoClim; }
			set { _meteoClim = value; }
		}
		
		//Mapping to METEO_DATA
		public virtual IList<MeteoData> MeteoData
		{
			get { return _meteoData; }
			set { _meteoData = value; }
		}
		
		//Mapping to METEO_STAT
		public virtual IList<MeteoStat> MeteoStat
		{
			get { return _meteoStat; }
			set { _meteoStat = value; }
		}

		#endregion
		
		#region Mapping XML

		internal static System.Xml.Linq.XDocument MappingXml {
			get {
				return System.Xml.Linq.XDocument.Parse(
			@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(MeteoConfig).Assembly.GetName().Name +@"'
                   namespace='" + typeof(MeteoConfig).FullName.Substring(0, typeof(MeteoConfig).FullName.LastIndexOf('.')) +@"'
                   schema='PTAPPVD'
                   >
  <class name='MeteoConfig'
         table='METEO_CONFIG'
         >
    <id name='MConfId'
        column='MCONF_ID'
        >
      <generator class='trigger-identity'/>  
    </id>
    <property name='NetType'
              column='NET_TYPE'
              />
    <property name='WhereFrom'
              column='WHERE_FROM'
              />
    <property name='ReceiptTime'
              column='RECEIPT_TIME'
              />
    <property name='DateForcst'
              column='DATE_FORCST'
              />
 <property name='Status'
              column='STATUS'
              />
    <bag name='MeteoCalc'
          inverse='true'
          >
      <key column='MCONF_ID' />
      <one-to-many class='MeteoCalc' />
    </bag>
    <bag name='MeteoClim'
          inverse='true'
          >
      <key column='MCONF_ID' />
      <one-to-many class='MeteoClim' />
    </bag>
    <bag name='MeteoData'
          inverse='true'
          >
      <key column='MCONF_ID' />
      <one-to-many class='MeteoData' />
    </bag>
    <bag name='MeteoStat'
          inverse='true'
          >
      <key column='MCONF_ID' />
      <one-to-many class='MeteoStat' />
    </bag>
  </class>
</hibernate-mapping>");
			}
		}
		#endregion
		
		#region private fields

		//Mapping to METEO_CALC
		private IList<MeteoCalc> _meteoCalc = new List<MeteoCalc>();
		
		//Mapping to METEO_CLIM
		private IList<MeteoClim> _meteoClim = new List<MeteoClim>();
		
		//Mapping to METEO_DATA
		private IList<MeteoData> _meteoData = new List<MeteoData>();
		
		//Mapping to METEO_STAT
		private IList<MeteoStat> _meteoStat = new List<MeteoStat>();

		#endregion
	}
}
