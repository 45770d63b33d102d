namespace ZENDALOR.NHibernateModel
{
  using System;  
  using System.Xml.Linq;
  
  [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]  
  public class InRplPm  
  {  
    public virtual decimal InRplPmId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? CrtfilesId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? MinusInRplId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? PlusInRplId  
    {  
      get;  
      set;  
    }  
    public virtual decimal? Rating  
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
  
    public virtual Crtfile Crtfiles  
    {  
      get;  
      set;  
    }  
    public virtual InRpl MinusInRpl  
    {  
      get;  
      set;  
    }  
    public virtual InRpl PlusInRpl  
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
                   assembly='" + typeof(InRplPm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='InRplPm'
         table='IN_RPL_PM'
         >
    <id name='InRplPmId'
        column='IN_RPL_PM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='CrtfilesId'
              column='CRTFILES_ID'
              />
    <property name='MinusInRplId'
              column='MINUS_IN_RPL_ID'
              />
    <property name='PlusInRplId'
              column='PLUS_IN_RPL_ID'
              />
    <property name='Rating'
              column='RATING'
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
    <many-to-one name='Crtfiles' class='Crtfile' column='CRTFILES_ID' insert='false' update='false' />
    <many-to-one name='MinusInRpl' class='InRpl' column='MINUS_IN_RPL_ID' insert='false' update='false' />
    <many-to-one name='PlusInRpl' class='InRpl' column='PLUS_IN_RPL_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");  
      }  
    }  
  }  
}  
