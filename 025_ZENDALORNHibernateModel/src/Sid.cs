using System;
using System.Collections.Generic;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Sid 
  {

      
    public virtual decimal SidId { get; set; }
    
    public virtual Nullable<decimal> AiritemId { get; set; }
    
    public virtual decimal RunwayId { get; set; }
    
    public virtual string Icaolat6 { get; set; }
    
    public virtual string Icaorus6 { get; set; }
    
    public virtual string Namelat { get; set; }
    
    public virtual string Namerus { get; set; }
    
    public virtual Nullable<decimal> Distance { get; set; }
    
    public virtual Nullable<bool> Iscompletion { get; set; }
    
    public virtual string Descriptionsidstar { get; set; }
    
    public virtual Nullable<bool> Typerouteinout { get; set; }
    
    public virtual Nullable<DateTime> Effectdate { get; set; }
    
    public virtual Nullable<DateTime> Expirydate { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual Nullable<DateTime> Updatedate { get; set; }
    
    public virtual Nullable<decimal> RecoveryId { get; set; }
    
    private IList<Airwsegm> _airwsegms = new List<Airwsegm>();
    public virtual IList<Airwsegm> Airwsegms
    {
    	set
    	{
    		_airwsegms = value;
    	}
    	get
    	{
    		return _airwsegms;
    	}
    }

    public virtual Airitem Airitem { get; set; }

    public virtual Recovery Recovery { get; set; }

    public virtual Runway Runway { get; set; }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Sid).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Sid'
         table='SID'
         >
    <id name='SidId'
        column='SID_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='RunwayId'
              column='RUNWAY_ID'
              />
    <property name='Icaolat6'
              column='ICAOLAT6'
              />
    <property name='Icaorus6'
              column='ICAORUS6'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Distance'
              column='DISTANCE'
              />
    <property name='Iscompletion'
              column='ISCOMPLETION'
              />
    <property name='Descriptionsidstar'
              column='DESCRIPTIONSIDSTAR'
              />
    <property name='Typerouteinout'
              column='TYPEROUTEINOUT'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <bag name='Airwsegms'
          inverse='false'
          >
      <key column='SID_ID' />
      <one-to-many class='Airwsegm' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Runway' class='Runway' column='RUNWAY_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
