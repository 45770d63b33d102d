namespace ZENDALOR.NHibernateModel {
    using NHibernate;
    using System.Xml.Linq;
    using System;

    
    
    /// <summary>
    /// Класс таблицы БД SCHED_RPL_ROUTECOMP.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class SchedRplRouteComp {

        /// <summary>
        /// Идентификатор записи
        /// </summary>        
        public virtual decimal RouteCompRplId { get; set; }
        
        /// <summary>
        /// Ссылка на запись из таблицы SCHED_RPL
        /// </summary>
        public virtual decimal RplId { get; set; }
        
        /// <summary>
        /// Ссылка на запись из таблицы PNTHIST
        /// </summary>
        public virtual System.Nullable<decimal> PnthistId { get; set; }
        
        /// <summary>
        /// Ссылка на запись из таблицы SEGMENTS
        /// </summary>
        public virtual System.Nullable<decimal> SegmentsId { get; set; }
        
        /// <summary>
        /// Ссылка на запись из таблицы SIDSTARPNT
        /// </summary>
        public virtual System.Nullable<decimal> SidstarpntId { get; set; }
        
        /// <summary>
        /// Ссылка на запись из таблицы SECTHIST
        /// </summary>
        public virtual System.Nullable<decimal> SectorInId { get; set; }
        
        /// <summary>
        /// Ссылка на запись из таблицы SECTHIST
        /// </summary>
        public virtual System.Nullable<decimal> SectorOutId { get; set; }
        
        /// <summary>
        /// Широта пукта маршрута
        /// </summary>
        public virtual decimal Latitude { get; set; }
        
        /// <summary>
        /// Долгота пукта маршрута
        /// </summary>
        public virtual decimal Longitude { get; set; }
        
        /// <summary>
        /// Идентификатор в кириллице
        /// </summary>
        public virtual string Icaorus6 { get; set; }
        
        /// <summary>
        /// Наименование на русском
        /// </summary>
        public virtual string Namerus { get; set; }
        
        /// <summary>
        /// Скорость пункта маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Speed { get; set; }
        
        /// <summary>
        /// Эшелон который проходит воздушное судно при проходении данного пункта маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Altitude { get; set; }
        
        /// <summary>
        /// Время прохождения данного пункта маршрута
        /// </summary>
        public virtual System.Nullable<DateTime> Pointtime { get; set; }
        
        /// <summary>
        /// Магнитный азимут прямого маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Directmagneticazimuth { get; set; }
        
        /// <summary>
        /// Магнитный азимут обратного маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Returnmagneticazimuth { get; set; }
        
        /// <summary>
        /// Истинный азимут прямого маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Directtrueazimuth { get; set; }
        
        /// <summary>
        /// Истинный азимут обратного маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Returntrueazimuth { get; set; }
        
        /// <summary>
        /// Длина участка маршрута
        /// </summary>
        public virtual System.Nullable<decimal> Distance { get; set; }
        
        public virtual System.Nullable<int> Pointtype { get; set; }
        
        public virtual System.Nullable<decimal> Totaldistance { get; set; }
        
        /// <summary>
        /// Дата и время обновления записи
        /// </summary>
        public virtual System.Nullable<DateTime> Updatedate { get; set; }

        /// <summary>
        ///  Объект класса SchedRpl 
        /// </summary>
        public virtual SchedRpl Rpls { get; set; }
        
        internal static XDocument MappingXml
        {
            get
            {
            return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedRplRouteComp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedRplRouteComp'
         table='SCHED_RPL_ROUTECOMP'
         >
    <id name='RouteCompRplId'
        column='ROUTECOMP_RPL_ID'
        >
    <generator class='sequence'>
                <param name='sequence'>SCHED_RPL_ROUTECOMP_T_SEQUENCE</param>
    </generator>
    </id>
    <property name='RplId'
              column='RPL_ID'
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
    <many-to-one name='Rpls' class='SchedRpl' column='RPL_ID' insert='false' update='false'/>
  </class>
</hibernate-mapping>");
            }
        }
    }
}
