namespace ZENDALOR.NHibernateModel
{
  using System;  
  using System.Collections.Generic;
  using System.Xml.Linq;
  
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]  
  public class Lcp  
  {  
    private IList<Sector> _sectors = new List<Sector>();  
    private IList<EnterLcp> _enterLcps = new List<EnterLcp>();  
    private IList<Lcp> _lcps = new List<Lcp>();  
    public virtual decimal LcpId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? TimezoneId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? AirportsId  
    {  
      get;  
      set;  
    }  
    public virtual decimal StatesId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? SpcclassId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? AiritemId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? OrganizId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? LcpLcpId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? ZcId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? BrdzoneId  
    {  
      get;  
      set;  
    }  
    public virtual string Icaolat4  
    {  
      get;  
      set;  
    }  
    public virtual string Icaorus4  
    {  
      get;  
      set;  
    }  
    public virtual string Namelat  
    {  
      get;  
      set;  
    }  
    public virtual string Namerus  
    {  
      get;  
      set;  
    }  
    public virtual string Fullnamelat  
    {  
      get;  
      set;  
    }  
    public virtual string Fullnamerus  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isenglready  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Effectdate  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Expirydate  
    {  
      get;  
      set;  
    }  
    public virtual string Username  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Updatedate  
    {  
      get;  
      set;  
    }  
    public virtual decimal? RecoveryId  
    {  
      get;  
      set;  
    }  
  
    public virtual IList<Sector> Sectors  
    {  
      get  
      {  
        return _sectors;  
      }  
      set  
      {  
        _sectors= value;  
      }  
    }  
  
    public virtual IList<EnterLcp> EnterLcps  
    {  
      get  
      {  
        return _enterLcps;  
      }  
      set  
      {  
        _enterLcps= value;  
      }  
    }  
  
    public virtual IList<Lcp> Lcps  
    {  
      get  
      {  
        return _lcps;  
      }  
      set  
      {  
        _lcps= value;  
      }  
    }  
  
    public virtual Zc Zc  
    {  
      get;  
      set;  
    }  
    public virtual Airitem Airitem  
    {  
      get;  
      set;  
    }  
    public virtual Airport Airports  
    {  
      get;  
      set;  
    }  
    public virtual Brdzone Brdzone  
    {  
      get;  
      set;  
    }  
    public virtual Lcp LcpLcp  
    {  
      get;  
      set;  
    }  
    public virtual Organiz Organiz  
    {  
      get;  
      set;  
    }  
    public virtual Recovery Recovery  
    {  
      get;  
      set;  
    }  
    public virtual Spcclass Spcclass  
    {  
      get;  
      set;  
    }  
    public virtual State States  
    {  
      get;  
      set;  
    }  
    public virtual Timezone Timezone  
    {  
      get;  
      set;  
    }  
  
    internal static XDocument MappingXml  
    {  
      get  
      {  
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Lcp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Lcp'
         table='LCP'
         >
    <id name='LcpId'
        column='LCP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='TimezoneId'
              column='TIMEZONE_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='SpcclassId'
              column='SPCCLASS_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='OrganizId'
              column='ORGANIZ_ID'
              />
    <property name='LcpLcpId'
              column='LCP_LCP_ID'
              />
    <property name='ZcId'
              column='ZC_ID'
              />
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <property name='Icaolat4'
              column='ICAOLAT4'
              />
    <property name='Icaorus4'
              column='ICAORUS4'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Fullnamelat'
              column='FULLNAMELAT'
              />
    <property name='Fullnamerus'
              column='FULLNAMERUS'
              />
    <property name='Isenglready'
              column='ISENGLREADY'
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
    <bag name='Sectors'
          inverse='false'
          >
      <key column='LCP_ID' />
      <one-to-many class='Sector' />
    </bag>
    <bag name='EnterLcps'
          inverse='true'
          >
      <key column='LCP_ID' />
      <one-to-many class='EnterLcp' />
    </bag>
    <bag name='Lcps'
          inverse='false'
          >
      <key column='LCP_LCP_ID' />
      <one-to-many class='Lcp' />
    </bag>
    <many-to-one name='Zc' class='Zc' column='ZC_ID' insert='false' update='false' />
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
    <many-to-one name='LcpLcp' class='Lcp' column='LCP_LCP_ID' insert='false' update='false' />
    <many-to-one name='Organiz' class='Organiz' column='ORGANIZ_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
    <many-to-one name='Spcclass' class='Spcclass' column='SPCCLASS_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
    <many-to-one name='Timezone' class='Timezone' column='TIMEZONE_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");  
      }  
    }  
  }  
}  
