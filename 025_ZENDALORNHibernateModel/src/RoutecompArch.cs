using System.CodeDom.Compiler;
using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel {
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class RoutecompArch {
		
		/// <summary>
		/// Идентификатор времени пересечения границ [NotNull]
		/// </summary>
		public virtual decimal PlantimesId { get; set; }
		/// <summary>
		/// Идентификатор ПСП [NotNull]
		/// </summary>
		public virtual decimal PlansId { get; set; }
		/// <summary>
		/// Идентификатор таблицы PNT_HIST [Reference]
		/// </summary>
		public virtual Nullable<decimal> PnthistId { get; set; }
		/// <summary>
		/// Идентификатор SEGMENTS_ID.
		/// </summary>
		public virtual Nullable<decimal> SegmentsId { get; set; }
		/// <summary>
		/// Идентификатор безымянных пунктов [Reference]
		/// </summary>
		public virtual Nullable<decimal> SidstarpntId { get; set; }
		/// <summary>
		/// Идентификатор сектора входящего
		/// </summary>
		public virtual Nullable<decimal> SectorInId { get; set; }
		/// <summary>
		/// Идентификатор сектора выходящего
		/// </summary>
		public virtual Nullable<decimal> SectorOutId { get; set; }
		/// <summary>
		/// Широта [NotNull]
		/// </summary>
		public virtual decimal Latitude { get; set; }
		/// <summary>
		/// Долгота [NotNull]
		/// </summary>
		public virtual decimal Longitude { get; set; }
		/// <summary>
		/// Идентификатор безымянной точки (по коду ИКАО) [Reference]
		/// </summary>
		public virtual string Icaorus6 { get; set; }
		/// <summary>
		/// Идентификатор навигационной точки (по наименованию на русском языке) [Reference]
		/// </summary>
		public virtual string Namerus { get; set; }
		/// <summary>
		/// Истинная заявленная скорость, км/ч [Reference]
		/// </summary>
		public virtual Nullable<decimal> Speed { get; set; }
		/// <summary>
		/// Эшелон полета, м
		/// </summary>
		public virtual Nullable<decimal> Altitude { get; set; }
		/// <summary>
		/// Расчетное время достижения пункта, час., мин., сек. [Reference]
		/// </summary>
		public virtual Nullable<DateTime> Pointtime { get; set; }
		/// <summary>
		/// Фактическое время достижения пункта, час., мин., сек. [Reference]
		/// </summary>
		public virtual Nullable<DateTime> Timefact { get; set; }
		/// <summary>
		/// Азимут прямого пеленга, град. [Reference]
		/// </summary>
		public virtual Nullable<decimal> Directmagneticazimuth { get; set; }
		/// <summary>
		/// Обратный пеленг, град.
		/// </summary>
		public virtual Nullable<decimal> Returnmagneticazimuth { get; set; }
		/// <summary>
		/// Истинный курс, град.
		/// </summary>
		public virtual Nullable<decimal> Directtrueazimuth { get; set; }
		/// <summary>
		/// Истинная обратная точка, град.
		/// </summary>
		public virtual Nullable<decimal> Returntrueazimuth { get; set; }
		/// <summary>
		/// Расстояние, км [Reference]
		/// </summary>
		public virtual Nullable<decimal> Distance { get; set; }
		/// <summary>
		/// Тип точки (ППМ/КРМ/ВОРТ)
		/// </summary>
		public virtual Nullable<int> Pointtype { get; set; }
		/// <summary>
		/// Суммарное расстояние [Reference]
		/// </summary>
		public virtual Nullable<decimal> Totaldistance { get; set; }
		/// <summary>
		/// Дата и время изменения записи
		/// </summary>
		public virtual Nullable<DateTime> Updatedate { get; set; }
		private PlansArch _plans;
		/// <summary>
		/// Идентификатор ПСП [NotNull]
		/// </summary>
		public virtual PlansArch Plans { get { return _plans; } set { _plans = value;} }
		#region Mapping
		internal static XDocument MappingXml {
			get {
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.RoutecompArch).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='RoutecompArch'
         table='ROUTECOMP_ARCH'
         >
    <id name='PlantimesId'
        column='PLANTIMES_ID'
        >
      <generator class='identity'>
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
    <many-to-one name='Plans' class='PlansArch' column='PLANS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}
		#endregion
	}
}
