using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Airlden 
  {
    public virtual Decimal AirldenId { get; set; } 
    public virtual Decimal AirlinesId { get; set; } 
    public virtual Decimal AirportsId { get; set; } 
    public virtual Nullable<Boolean> Isinterflight { get; set; } 
    public virtual Nullable<Boolean> Isdomesticflight { get; set; } 
    public virtual Nullable<Boolean> Isrpl { get; set; } 
    public virtual Nullable<Boolean> Ischarter { get; set; } 
    public virtual Nullable<DateTime> Begindate { get; set; } 
    public virtual Nullable<DateTime> Enddate { get; set; } 
    public virtual System.String Begintime { get; set; } 
    public virtual System.String Endtime { get; set; } 
    public virtual Nullable<Boolean> Ispermission { get; set; } 
    public virtual Nullable<Boolean> Isdelete { get; set; } 
    public virtual System.String Username { get; set; } 
    public virtual Nullable<DateTime> Updatedate { get; set; } 
    public virtual Airline Airlines { get; set; }
    public virtual Airport Airports { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airlden).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airlden'
         table='AIRLDEN'
         >
    <id name='AirldenId'
        column='AIRLDEN_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='Isdomesticflight'
              column='ISDOMESTICFLIGHT'
              />
    <property name='Isrpl'
              column='ISRPL'
              />
    <property name='Ischarter'
              column='ISCHARTER'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Begintime'
              column='BEGINTIME'
              />
    <property name='Endtime'
              column='ENDTIME'
              />
    <property name='Ispermission'
              column='ISPERMISSION'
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
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
	}
  }
}
