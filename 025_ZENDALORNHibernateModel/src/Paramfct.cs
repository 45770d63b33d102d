using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Paramfct (отображает таблицу: PARAMFCT)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Paramfct {
    
    public virtual decimal ParamfctId { get; set; }
    
    public virtual string TrnsuserId { get; set; }
    
    public virtual decimal? ContrelmId { get; set; }
    
    public virtual decimal? EaddressId { get; set; }
    
    public virtual decimal ParamfrmId { get; set; }
    
    public virtual string Displayvalue { get; set; }
    
    public virtual string Paramvalue { get; set; }
    
    public virtual bool? Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual Contrelm Contrelm { get; set; }
    
    public virtual Eaddress Eaddress { get; set; }
    
    public virtual Paramfrm Paramfrm { get; set; }
    
    public virtual Trnsuser Trnsuser { get; set; }
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Paramfct).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Paramfct'
         table='PARAMFCT'
         >
    <id name='ParamfctId'
        column='PARAMFCT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='TrnsuserId'
              column='TRNSUSER_ID'
              />
    <property name='ContrelmId'
              column='CONTRELM_ID'
              />
    <property name='EaddressId'
              column='EADDRESS_ID'
              />
    <property name='ParamfrmId'
              column='PARAMFRM_ID'
              />
    <property name='Displayvalue'
              column='DISPLAYVALUE'
              />
    <property name='Paramvalue'
              column='PARAMVALUE'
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
    <many-to-one name='Contrelm' class='Contrelm' column='CONTRELM_ID' insert='false' update='false' />
    <many-to-one name='Eaddress' class='Eaddress' column='EADDRESS_ID' insert='false' update='false' />
    <many-to-one name='Paramfrm' class='Paramfrm' column='PARAMFRM_ID' insert='false' update='false' />
    <many-to-one name='Trnsuser' class='Trnsuser' column='TRNSUSER_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
