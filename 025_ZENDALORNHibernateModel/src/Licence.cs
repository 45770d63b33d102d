namespace ZENDALOR.NHibernateModel
{
  using System;  
  using System.Collections.Generic;
  using System.Xml.Linq;
  
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]  
  public class Licence  
  {  
    private IList<Licroute> _licroutes = new List<Licroute>();  
    private IList<Licterm> _licterms = new List<Licterm>();  
    private IList<LicAcft> _licAcfts = new List<LicAcft>();  
    public virtual decimal LicencesId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? RegctrlId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? FlagAirlinesId  
    {  
      get;  
      set;  
    }  
    public virtual decimal AirlinesId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? AvadminId  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Begindate  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Enddate  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isinterflight  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isrpl  
    {  
      get;  
      set;  
    }  
    public virtual string Licenceno  
    {  
      get;  
      set;  
    }  
    public virtual string Licdop  
    {  
      get;  
      set;  
    }  
    public virtual string Coment  
    {  
      get;  
      set;  
    }  
    public virtual string Problemtext  
    {  
      get;  
      set;  
    }  
    public virtual bool? Iswinter  
    {  
      get;  
      set;  
    }  
    public virtual bool? Issummer  
    {  
      get;  
      set;  
    }  
    public virtual bool? Ispassenger  
    {  
      get;  
      set;  
    }  
    public virtual bool? Iscargo  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isbusiness  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isriskcargo  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isanotherflag  
    {  
      get;  
      set;  
    }  
    public virtual decimal? CrtIsn  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Breakdate  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Prolongdate  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isoncepermision  
    {  
      get;  
      set;  
    }  
    public virtual bool? Iseconomclass  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isbisnesclass  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isfirstclass  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isvipclass  
    {  
      get;  
      set;  
    }  
    public virtual string Typefreqmov  
    {  
      get;  
      set;  
    }  
    public virtual string Typeterms  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isquota  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isprombron  
    {  
      get;  
      set;  
    }  
    public virtual string Typesourcemessage  
    {  
      get;  
      set;  
    }  
    public virtual bool? Ismainlic  
    {  
      get;  
      set;  
    }  
    public virtual DateTime? Canceldate  
    {  
      get;  
      set;  
    }  
    public virtual bool? Isdelete  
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
  
    public virtual IList<Licroute> Licroutes  
    {  
      get  
      {  
        return _licroutes;  
      }  
      set  
      {  
        _licroutes= value;  
      }  
    }  
  
    public virtual IList<Licterm> Licterms  
    {  
      get  
      {  
        return _licterms;  
      }  
      set  
      {  
        _licterms= value;  
      }  
    }  
  
    public virtual IList<LicAcft> LicAcfts  
    {  
      get  
      {  
        return _licAcfts;  
      }  
      set  
      {  
        _licAcfts= value;  
      }  
    }  
  
    public virtual Airline Airlines  
    {  
      get;  
      set;  
    }  
    public virtual Airline FlagAirlines  
    {  
      get;  
      set;  
    }  
    public virtual Avadmin Avadmin  
    {  
      get;  
      set;  
    }  
    public virtual Regctrl Regctrl  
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
                   assembly='" + typeof(Licence).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Licence'
         table='LICENCES'
         >
    <id name='LicencesId'
        column='LICENCES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='RegctrlId'
              column='REGCTRL_ID'
              />
    <property name='FlagAirlinesId'
              column='FLAG_AIRLINES_ID'
              />
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='AvadminId'
              column='AVADMIN_ID'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='Isrpl'
              column='ISRPL'
              />
    <property name='Licenceno'
              column='LICENCENO'
              />
    <property name='Licdop'
              column='LICDOP'
              />
    <property name='Coment'
              column='COMENT'
              />
    <property name='Problemtext'
              column='PROBLEMTEXT'
              />
    <property name='Iswinter'
              column='ISWINTER'
              />
    <property name='Issummer'
              column='ISSUMMER'
              />
    <property name='Ispassenger'
              column='ISPASSENGER'
              />
    <property name='Iscargo'
              column='ISCARGO'
              />
    <property name='Isbusiness'
              column='ISBUSINESS'
              />
    <property name='Isriskcargo'
              column='ISRISKCARGO'
              />
    <property name='Isanotherflag'
              column='ISANOTHERFLAG'
              />
    <property name='CrtIsn'
              column='CRT_ISN'
              />
    <property name='Breakdate'
              column='BREAKDATE'
              />
    <property name='Prolongdate'
              column='PROLONGDATE'
              />
    <property name='Isoncepermision'
              column='ISONCEPERMISION'
              />
    <property name='Iseconomclass'
              column='ISECONOMCLASS'
              />
    <property name='Isbisnesclass'
              column='ISBISNESCLASS'
              />
    <property name='Isfirstclass'
              column='ISFIRSTCLASS'
              />
    <property name='Isvipclass'
              column='ISVIPCLASS'
              />
    <property name='Typefreqmov'
              column='TYPEFREQMOV'
              />
    <property name='Typeterms'
              column='TYPETERMS'
              />
    <property name='Isquota'
              column='ISQUOTA'
              />
    <property name='Isprombron'
              column='ISPROMBRON'
              />
    <property name='Typesourcemessage'
              column='TYPESOURCEMESSAGE'
              />
    <property name='Ismainlic'
              column='ISMAINLIC'
              />
    <property name='Canceldate'
              column='CANCELDATE'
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
    <bag name='Licroutes'
          inverse='true'
          >
      <key column='LICENCES_ID' />
      <one-to-many class='Licroute' />
    </bag>
    <bag name='Licterms'
          inverse='true'
          >
      <key column='LICENCES_ID' />
      <one-to-many class='Licterm' />
    </bag>
    <bag name='LicAcfts'
          inverse='true'
          >
      <key column='LICENCES_ID' />
      <one-to-many class='LicAcft' />
    </bag>
    <many-to-one name='Airlines' class='Airline' column='AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='FlagAirlines' class='Airline' column='FLAG_AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='Avadmin' class='Avadmin' column='AVADMIN_ID' insert='false' update='false' />
    <many-to-one name='Regctrl' class='Regctrl' column='REGCTRL_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");  
      }  
    }  
  }  
}  
