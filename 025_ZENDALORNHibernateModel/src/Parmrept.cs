using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Parmrept (отображает таблицу: PARMREPT)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Parmrept {
    
    public virtual decimal ParmreptId { get; set; }
    
    public virtual decimal ArchreptId { get; set; }
    
    public virtual decimal? ParminqId { get; set; }
    
    public virtual string Parmvalue { get; set; }
    
    public virtual string Parmrelator { get; set; }
    
    public virtual string Parmshowvalue { get; set; }
    
    public virtual bool? Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual Archrept Archrept { get; set; }
    
    public virtual Parminq Parminq { get; set; }
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Parmrept).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Parmrept'
         table='PARMREPT'
         >
    <id name='ParmreptId'
        column='PARMREPT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ArchreptId'
              column='ARCHREPT_ID'
              />
    <property name='ParminqId'
              column='PARMINQ_ID'
              />
    <property name='Parmvalue'
              column='PARMVALUE'
              />
    <property name='Parmrelator'
              column='PARMRELATOR'
              />
    <property name='Parmshowvalue'
              column='PARMSHOWVALUE'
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
    <many-to-one name='Archrept' class='Archrept' column='ARCHREPT_ID' insert='false' update='false' />
    <many-to-one name='Parminq' class='Parminq' column='PARMINQ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
