using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Parminq (отображает таблицу: PARMINQ)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Parminq {
    
    public virtual decimal ParminqId { get; set; }
    
    public virtual decimal ArchinqId { get; set; }
    
    public virtual string Fieldnamebdinq { get; set; }
    
    public virtual string Fieldnamebd { get; set; }
    
    public virtual string Fieldnameparam { get; set; }
    
    public virtual string Inqparamname { get; set; }
    
    public virtual string Inqparamshowname { get; set; }
    
    public virtual string Parmchoicetype { get; set; }
    
    public virtual string Parmvaluetype { get; set; }
    
    public virtual bool? Isdublparameter { get; set; }
    
    public virtual bool? Isinsertsubquery { get; set; }
    
    public virtual string Parmrelator { get; set; }
    
    public virtual string Archinqtext { get; set; }
    
    public virtual string Inqtextadd { get; set; }
    
    public virtual DateTime? Begindate { get; set; }
    
    public virtual DateTime? Enddate { get; set; }
    
    public virtual bool? Isdelete { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual bool Isinsertvar { get; set; }
    
    public virtual bool Issingle { get; set; }
    
    public virtual bool Isrequired { get; set; }
    
    public virtual IList<Parmrept> Parmrepts {
      get { return _parmrepts; }
      set { _parmrepts = value; }
    }
    private IList<Parmrept> _parmrepts = new List<Parmrept>();
    
    public virtual Archinq Archinq { get; set; }
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Parminq).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Parminq'
         table='PARMINQ'
         >
    <id name='ParminqId'
        column='PARMINQ_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ArchinqId'
              column='ARCHINQ_ID'
              />
    <property name='Fieldnamebdinq'
              column='FIELDNAMEBDINQ'
              />
    <property name='Fieldnamebd'
              column='FIELDNAMEBD'
              />
    <property name='Fieldnameparam'
              column='FIELDNAMEPARAM'
              />
    <property name='Inqparamname'
              column='INQPARAMNAME'
              />
    <property name='Inqparamshowname'
              column='INQPARAMSHOWNAME'
              />
    <property name='Parmchoicetype'
              column='PARMCHOICETYPE'
              />
    <property name='Parmvaluetype'
              column='PARMVALUETYPE'
              />
    <property name='Isdublparameter'
              column='ISDUBLPARAMETER'
              />
    <property name='Isinsertsubquery'
              column='ISINSERTSUBQUERY'
              />
    <property name='Parmrelator'
              column='PARMRELATOR'
              />
    <property name='Archinqtext'
              column='ARCHINQTEXT'
              />
    <property name='Inqtextadd'
              column='INQTEXTADD'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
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
    <property name='Isinsertvar'
              column='ISINSERTVAR'
              />
    <property name='Issingle'
              column='ISSINGLE'
              />
    <property name='Isrequired'
              column='ISREQUIRED'
              />
    <bag name='Parmrepts'
          inverse='false'
          >
      <key column='PARMINQ_ID' />
      <one-to-many class='Parmrept' />
    </bag>
    <many-to-one name='Archinq' class='Archinq' column='ARCHINQ_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
