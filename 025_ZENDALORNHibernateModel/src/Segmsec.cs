using System;
using System.Collections.Generic;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Segmsec 
  {

      
    public virtual decimal SegmsecId { get; set; }
    
    public virtual decimal SegmentsId { get; set; }
    
    public virtual Nullable<decimal> AiritemId { get; set; }
    
    public virtual decimal SectorsId { get; set; }
    
    public virtual Nullable<decimal> Maxflylevel { get; set; }
    
    public virtual Nullable<decimal> Minflylevel { get; set; }
    
    public virtual Nullable<bool> Isreturnlevel { get; set; }
    
    public virtual Nullable<DateTime> Begindate { get; set; }
    
    public virtual Nullable<DateTime> Enddate { get; set; }
    
    public virtual Nullable<bool> Iskarat { get; set; }
    
    public virtual Nullable<bool> Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual Nullable<DateTime> Updatedate { get; set; }
    
    public virtual Nullable<decimal> RecoveryId { get; set; }
    
    private IList<Recvitem> _recvitems = new List<Recvitem>();
    public virtual IList<Recvitem> Recvitems
    {
    	set
    	{
    		_recvitems = value;
    	}
    	get
    	{
    		return _recvitems;
    	}
    }

    public virtual Airitem Airitem { get; set; }

    public virtual Recovery Recovery { get; set; }

    public virtual Sector Sectors { get; set; }

    public virtual Segment Segments { get; set; }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Segmsec).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Segmsec'
         table='SEGMSEC'
         >
    <id name='SegmsecId'
        column='SEGMSEC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='SegmentsId'
              column='SEGMENTS_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='SectorsId'
              column='SECTORS_ID'
              />
    <property name='Maxflylevel'
              column='MAXFLYLEVEL'
              />
    <property name='Minflylevel'
              column='MINFLYLEVEL'
              />
    <property name='Isreturnlevel'
              column='ISRETURNLEVEL'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Iskarat'
              column='ISKARAT'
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
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <bag name='Recvitems'
          inverse='false'
          >
      <key column='SEGMSEC_ID' />
      <one-to-many class='Recvitem' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Sectors' class='Sector' column='SECTORS_ID' insert='false' update='false' />
    <many-to-one name='Segments' class='Segment' column='SEGMENTS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
