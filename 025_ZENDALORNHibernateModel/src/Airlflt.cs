using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Airlflt 
  {
    public virtual Decimal AirlfltId { get; set; } 
    public virtual Decimal AirlinesId { get; set; } 
    public virtual Decimal OwnertypeId { get; set; } 
    public virtual Decimal FleetId { get; set; } 
    public virtual Nullable<DateTime> Begindate { get; set; } 
    public virtual Nullable<DateTime> Enddate { get; set; } 
    public virtual System.String Coment { get; set; } 
    public virtual Nullable<Boolean> Isdelete { get; set; } 
    public virtual System.String Username { get; set; } 
    public virtual Nullable<DateTime> Updatedate { get; set; } 
    public virtual Airline Airlines { get; set; }
    public virtual Fleet Fleet { get; set; }
    public virtual Ownrtype Ownertype { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airlflt).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airlflt'
         table='AIRLFLT'
         >
    <id name='AirlfltId'
        column='AIRLFLT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='OwnertypeId'
              column='OWNERTYPE_ID'
              />
    <property name='FleetId'
              column='FLEET_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Coment'
              column='COMENT'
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
    <many-to-one name='Fleet' class='Fleet' column='FLEET_ID' insert='false' update='false' />
    <many-to-one name='Ownertype' class='Ownrtype' column='OWNERTYPE_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
	}
  }
}
