using System;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class SpeedMah 
  {

      
    public virtual decimal SpeedMahId { get; set; }
    
    public virtual decimal Speed { get; set; }
    
    public virtual decimal SpeedMahObj { get; set; }
    
    public virtual decimal Altitudeatmos { get; set; }
    
    public virtual bool Isdelete { get; set; }
    
    public virtual DateTime Updatedate { get; set; }
    
    public virtual string Username { get; set; }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SpeedMah).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='SpeedMah'
         table='SPEED_MAH'
         >
    <id name='SpeedMahId'
        column='SPEED_MAH_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Speed'
              column='SPEED'
              />
    <property name='SpeedMahObj'
              column='SPEED_MAH'
              />
    <property name='Altitudeatmos'
              column='ALTITUDEATMOS'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
