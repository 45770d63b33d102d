using System.Xml.Linq;
using System;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel
{
	/// <summary>
	/// Represents a RoutecompTactic object.
	/// </summary>
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class RoutecompTactic
	{
		/// <summary>
		/// Gets or sets the PlantimesId property.
		/// </summary>
		public virtual decimal PlantimesId { get; set; }
	
		/// <summary>
		/// Gets or sets the PlansId property.
		/// </summary>
		public virtual decimal PlansId { get; set; }
	
		/// <summary>
		/// Gets or sets the PnthistId property.
		/// </summary>
		public virtual decimal? PnthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the SegmentsId property.
		/// </summary>
		public virtual decimal? SegmentsId { get; set; }
	
		/// <summary>
		/// Gets or sets the SidstarpntId property.
		/// </summary>
		public virtual decimal? SidstarpntId { get; set; }
	
		/// <summary>
		/// Gets or sets the SectorInId property.
		/// </summary>
		public virtual decimal? SectorInId { get; set; }
	
		/// <summary>
		/// Gets or sets the SectorOutId property.
		/// </summary>
		public virtual decimal? SectorOutId { get; set; }
	
		/// <summary>
		/// Gets or sets the Latitude property.
		/// </summary>
		public virtual decimal Latitude { get; set; }
	
		/// <summary>
		/// Gets or sets the Longitude property.
		/// </summary>
		public virtual decimal Longitude { get; set; }
	
		/// <summary>
		/// Gets or sets the Icaorus6 property.
		/// </summary>
		public virtual string Icaorus6 { get; set; }
	
		/// <summary>
		/// Gets or sets the Namerus property.
		/// </summary>
		public virtual string Namerus { get; set; }
	
		/// <summary>
		/// Gets or sets the Speed property.
		/// </summary>
		public virtual decimal? Speed { get; set; }
	
		/// <summary>
		/// Gets or sets the Altitude property.
		/// </summary>
		public virtual decimal? Altitude { get; set; }
	
		/// <summary>
		/// Gets or sets the Pointtime property.
		/// </summary>
		public virtual DateTime? Pointtime { get; set; }
	
		/// <summary>
		/// Gets or sets the IsCalcedWitnMeteo property.
		/// </summary>
		public virtual bool? IsCalcedWitnMeteo { get; set; }
	
		/// <summary>
		/// Gets or sets the Timefact property.
		/// </summary>
		public virtual DateTime? Timefact { get; set; }
	
		/// <summary>
		/// Gets or sets the Directmagneticazimuth property.
		/// </summary>
		public virtual decimal? Directmagneticazimuth { get; set; }
	
		/// <summary>
		/// Gets or sets the Returnmagneticazimuth property.
		/// </summary>
		public virtual decimal? Returnmagneticazimuth { get; set; }
	
		/// <summary>
		/// Gets or sets the Directtrueazimuth property.
		/// </summary>
		public virtual decimal? Directtrueazimuth { get; set; }
	
		/// <summary>
		/// Gets or sets the Returntrueazimuth property.
		/// </summary>
		public virtual decimal? Returntrueazimuth { get; set; }
	
		/// <summary>
		/// Gets or sets the Distance property.
		/// </summary>
		public virtual decimal? Distance { get; set; }
	
		/// <summary>
		/// Gets or sets the Pointtype property.
		/// </summary>
		public virtual int? Pointtype { get; set; }
	
		/// <summary>
		/// Gets or sets the Totaldistance property.
		/// </summary>
		public virtual decimal? Totaldistance { get; set; }
	
		/// <summary>
		/// Gets or sets the Updatedate property.
		/// </summary>
		public virtual DateTime? Updatedate { get; set; }
	
		/// <summary>
		/// Gets or sets the Plans reference.
		/// </summary>
		public virtual PlansTactic Plans { get; set; }
	
		#region NHibernate mapping

		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(RoutecompTactic).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='RoutecompTactic'
         table='ROUTECOMP_TACTIC'
         >
    <id name='PlantimesId'
        column='ROUTECOMP_ID'
        >
    <generator class='sequence'>
                <param name='sequence'>PLANTIMES_T_SEQUENCE</param>
    </generator>
    </id>
    <property name='PlansId'
              column='PLANS_ID'
              />
    <property name='PnthistId'
              column='PNTHIST_ID'
              />
    <property name='SegmentsId'
              column='SEGMENTS_ID'
              />
    <property name='SidstarpntId'
              column='SIDSTARPNT_ID'
              />
    <property name='SectorInId'
              column='SECTOR_IN_ID'
              />
    <property name='SectorOutId'
              column='SECTOR_OUT_ID'
              />
    <property name='Latitude'
              column='LATITUDE'
              />
    <property name='Longitude'
              column='LONGITUDE'
              />
    <property name='Icaorus6'
              column='ICAORUS6'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='Altitude'
              column='ALTITUDE'
              />
    <property name='Pointtime'
              column='POINTTIME'
              />
    <property name='IsCalcedWitnMeteo'
              column='ISCALCWITHMETEO'
              />
    <property name='Timefact'
              column='TIMEFACT'
              />
    <property name='Directmagneticazimuth'
              column='DIRECTMAGNETICAZIMUTH'
              />
    <property name='Returnmagneticazimuth'
              column='RETURNMAGNETICAZIMUTH'
              />
    <property name='Directtrueazimuth'
              column='DIRECTTRUEAZIMUTH'
              />
    <property name='Returntrueazimuth'
              column='RETURNTRUEAZIMUTH'
              />
    <property name='Distance'
              column='DISTANCE'
              />
    <property name='Pointtype'
              column='POINTTYPE'
              />
    <property name='Totaldistance'
              column='TOTALDISTANCE'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <many-to-one name='Plans' class='PlansTactic' column='PLANS_ID' insert='false' update='false'/>
  </class>
</hibernate-mapping>");
			}
		}

		#endregion
	}
}
