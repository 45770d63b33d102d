using System;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Airldoc 
  {
    public virtual Decimal AirldocId { get; set; } 
    public virtual Decimal AirlinesId { get; set; } 
    public virtual Nullable<Decimal> AvadminId { get; set; } 
    public virtual Nullable<Decimal> CestatusId { get; set; } 
    public virtual Nullable<Int32> Doctype { get; set; } 
    public virtual System.String Docregno { get; set; } 
    public virtual Nullable<DateTime> Begindate { get; set; } 
    public virtual Nullable<DateTime> Prolongdate { get; set; } 
    public virtual Nullable<DateTime> Enddate { get; set; } 
    public virtual Nullable<DateTime> Interceenddate { get; set; } 
    public virtual Nullable<DateTime> Cestatdate { get; set; } 
    public virtual System.String Doccomment { get; set; } 
    public virtual Nullable<Boolean> Isdelete { get; set; } 
    public virtual System.String Username { get; set; } 
    public virtual Nullable<DateTime> Updatedate { get; set; } 
    public virtual Nullable<Decimal> CurCestatusId { get; set; } 
    public virtual Airline Airlines { get; set; }
    public virtual Avadmin Avadmin { get; set; }
    public virtual Cestatus CurCestatus { get; set; }
    public virtual Cestatus Cestatus { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airldoc).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airldoc'
         table='AIRLDOC'
         >
    <id name='AirldocId'
        column='AIRLDOC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='AvadminId'
              column='AVADMIN_ID'
              />
    <property name='CestatusId'
              column='CESTATUS_ID'
              />
    <property name='Doctype'
              column='DOCTYPE'
              />
    <property name='Docregno'
              column='DOCREGNO'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Prolongdate'
              column='PROLONGDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Interceenddate'
              column='INTERCEENDDATE'
              />
    <property name='Cestatdate'
              column='CESTATDATE'
              />
    <property name='Doccomment'
              column='DOCCOMMENT'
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
    <property name='CurCestatusId'
              column='CUR_CESTATUS_ID'
              />
    <many-to-one name='Airlines' class='Airline' column='AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='Avadmin' class='Avadmin' column='AVADMIN_ID' insert='false' update='false' />
    <many-to-one name='CurCestatus' class='Cestatus' column='CUR_CESTATUS_ID' insert='false' update='false' />
    <many-to-one name='Cestatus' class='Cestatus' column='CESTATUS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
	}
  }
}
