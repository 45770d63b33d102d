using System;
namespace ZENDALOR.NHibernateModel
{
	//Mapping to METEO_TST_DATA
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class MeteoTstData
	{
		#region Public Properties

		
		public virtual decimal MdId {get;set;}
		
		//U
		
		public virtual double U {get;set;}
		
		//V
		
		public virtual double V {get;set;}
		
		//HEIGHT
		
		public virtual decimal Height {get;set;}
		
		//FORECAST
		
		public virtual decimal Forecast {get;set;}
		
		//CELL_ID
		
		public virtual decimal CellId {get;set;}
		
		//MCONF_ID
		
		public virtual decimal MConfId {get;set;}
		
		public virtual MeteoTstConfig MeteoTstConfig {get;set;}
		
		public virtual Cells Cells {get;set;}
		#endregion
		
		#region Mapping XML

		internal static System.Xml.Linq.XDocument MappingXml {
			get {
				return System.Xml.Linq.XDocument.Parse(
			@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(MeteoTstData).Assembly.GetName().Name +@"'
                   namespace='" + typeof(MeteoTstData).FullName.Substring(0, typeof(MeteoTstData).FullName.LastIndexOf('.')) +@"'
                   schema='PTAPPVD'
                   >
  <class name='MeteoTstData'
         table='METEO_TST_DATA'
         >
    <id name='MdId'
        column='MD_ID'
        >
      <generator class='sequence'>
        <param name='sequence'>METEO_TST_DATA_PK_SEQ</param>
      </generator>
    </id>
    <property name='U'
              column='U'
              />
    <property name='V'
              column='V'
              />
    <property name='Height'
              column='HEIGHT'
              />
    <property name='Forecast'
              column='FORECAST'
              />
    <property name='CellId'
              column='CELL_ID'
              />
    <property name='MConfId'
              column='MCONF_ID'
              />
    <many-to-one name='MeteoTstConfig' class='MeteoTstConfig' column='MCONF_ID'  insert='false' update='false'/>
    <many-to-one name='Cells' class='Cells' column='CELL_ID'  insert='false' update='false'/>
  </class>
</hibernate-mapping>");
			}
		}
		#endregion
	}
}
