using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Airlchrt 
  {
    public virtual Decimal AirlchrtId { get; set; } 
    public virtual Decimal AirlinesId { get; set; } 
    public virtual System.String Digitalno1Chrts { get; set; } 
    public virtual System.String Digitalno2Chrts { get; set; } 
    public virtual Nullable<Boolean> Isdomesticflight { get; set; } 
    public virtual Nullable<Boolean> Isinterflight { get; set; } 
    public virtual Nullable<DateTime> Begindate { get; set; } 
    public virtual Nullable<DateTime> Enddate { get; set; } 
    public virtual Nullable<Boolean> Isdelete { get; set; } 
    public virtual System.String Username { get; set; } 
    public virtual Nullable<DateTime> Updatedate { get; set; } 
    public virtual Airline Airlines { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airlchrt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airlchrt'
         table='AIRLCHRT'
         >
    <id name='AirlchrtId'
        column='AIRLCHRT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='Digitalno1Chrts'
              column='DIGITALNO1_CHRTS'
              />
    <property name='Digitalno2Chrts'
              column='DIGITALNO2_CHRTS'
              />
    <property name='Isdomesticflight'
              column='ISDOMESTICFLIGHT'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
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
    <many-to-one name='Airlines' class='Airline' column='AIRLINES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
	}
  }
}
