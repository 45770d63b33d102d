using System;
using System.Collections.Generic;

using System.Xml.Linq;
using System.CodeDom.Compiler;


namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Spcclass 
  {

      
    public virtual decimal SpcclassId { get; set; }
    
    public virtual string Spcclassno { get; set; }
    
    public virtual string Coment { get; set; }
    
    public virtual Nullable<bool> Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual Nullable<DateTime> Updatedate { get; set; }
    
    private IList<Sector> _sectors = new List<Sector>();
    public virtual IList<Sector> Sectors
    {
    	set
    	{
    		_sectors = value;
    	}
    	get
    	{
    		return _sectors;
    	}
    }

    private IList<Lcp> _lcps = new List<Lcp>();
    public virtual IList<Lcp> Lcps
    {
    	set
    	{
    		_lcps = value;
    	}
    	get
    	{
    		return _lcps;
    	}
    }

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

    private IList<Airport> _airports = new List<Airport>();
    public virtual IList<Airport> Airports
    {
    	set
    	{
    		_airports = value;
    	}
    	get
    	{
    		return _airports;
    	}
    }
    
    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(
          @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Spcclass).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Spcclass'
         table='SPCCLASS'
         >
    <id name='SpcclassId'
        column='SPCCLASS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Spcclassno'
              column='SPCCLASSNO'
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
    <bag name='Sectors'
          inverse='false'
          >
      <key column='SPCCLASS_ID' />
      <one-to-many class='Sector' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='SPCCLASS_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <bag name='Airwsegms'
          inverse='false'
          >
      <key column='SPCCLASS_ID' />
      <one-to-many class='Airwsegm' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='SPCCLASS_ID' />
      <one-to-many class='Airport' />
    </bag>
  </class>
</hibernate-mapping>");
      }
    }
  }
}
