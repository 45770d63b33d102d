using System;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Speedv 
  {

      
    public virtual decimal SpeedvsId { get; set; }
    
    public virtual decimal AircraftId { get; set; }
    
    public virtual Nullable<decimal> Lengthreis { get; set; }
    
    public virtual Nullable<decimal> Speed { get; set; }
    
    public virtual Nullable<bool> Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual Nullable<DateTime> Updatedate { get; set; }

    public virtual Aircraft Aircraft { get; set; }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Speedv).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Speedv'
         table='SPEEDVS'
         >
    <id name='SpeedvsId'
        column='SPEEDVS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='Lengthreis'
              column='LENGTHREIS'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
