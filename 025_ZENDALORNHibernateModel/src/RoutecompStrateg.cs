/*
 * Defines the RoutecompStrateg entity, stored in table ROUTECOMP_STRATEG of schema PTAPPVD, with
 * its NHibernate XML mapping. Each instance is one row tied to a PlansStrateg through PLANS_ID. It
 * carries coordinates, speed, altitude, time, azimuth and distance values as plain columns. The
 * scalar PlansId is what writes PLANS_ID, and the PlansStrateg reference over the same column is
 * read-only.
 */
using System;
using System.Xml.Linq;
using NHibernate.Linq;

namespace ZENDALOR.NHibernateModel {
    [global::System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class RoutecompStrateg {
        /// <summary>
        /// Taken from sequence PLANTIMES_S_SEQUENCE when the entity is saved, so callers leave it
        /// unset; it reads 0 until the save.
        /// </summary>
        public virtual decimal RoutecompId  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Not nullable, and the only property that writes PLANS_ID, because both the parent's
        /// inverse bag and the PlansStrateg reference below skip that column. If it is never set,
        /// the row is saved with 0.
        /// </summary>
        public virtual decimal PlansId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? PnthistId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? SegmentsId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? SidstarpntId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? SectorInId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? SectorOutId  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Latitude and Longitude are not nullable, so an instance that never sets them is saved
        /// with 0 and 0 rather than nulls.
        /// </summary>
        public virtual decimal Latitude  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal Longitude  {
      get;
      
      set;
      
      
    }
    
        public virtual string Icaorus6  {
      get;
      
      set;
      
      
    }
    
        public virtual string Namerus  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Speed  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Altitude  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? Pointtime  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// The four azimuth columns are independent nullable decimals, and the class computes none
        /// of them from the coordinates; the same holds for Distance and Totaldistance.
        /// </summary>
        public virtual decimal? Directmagneticazimuth  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Returnmagneticazimuth  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Directtrueazimuth  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Returntrueazimuth  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Distance  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Pointtype is a nullable int with no enum or range check, so any int value is stored.
        /// </summary>
        public virtual int? Pointtype  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? Totaldistance  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? Updatedate  {
      get;
      
      set;
      
      
    }
    
        
    /// <summary>
    /// Backing field for the read-only many-to-one link to the owning plan.
    /// </summary>
    private  PlansStrateg _plansstrateg;
    
    /// <summary>
    /// Mapped on PLANS_ID with insert and update turned off, so assigning a different plan here
    /// changes nothing in the database; to move the row, change PlansId.
    /// </summary>
    public virtual PlansStrateg PlansStrateg {
        get {
              return _plansstrateg;
            }
        
        set {
              _plansstrateg = value;
            }
    }
    
    
    /// <summary>
    /// Parses a new XDocument on every read and puts in this class's assembly name, so the class
    /// names in the mapping resolve there.
    /// </summary>
    internal static XDocument MappingXml {
        get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(RoutecompStrateg).Assembly.GetName().Name +@"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='RoutecompStrateg'
         table='ROUTECOMP_STRATEG'
         >
    <id name='RoutecompId'
        column='ROUTECOMP_ID'
        >
    <generator class='sequence'>
         <param name='sequence'>PLANTIMES_S_SEQUENCE</param>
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
    <many-to-one name='PlansStrateg' class='PlansStrateg' column='PLANS_ID' insert='false' update='false'/>
  </class>
</hibernate-mapping>");
        }
    }
    
    }
}
