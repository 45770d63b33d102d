using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Orgform (отображает таблицу: ORGFORM)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Orgform {
    
    public virtual decimal OrgformId { get; set; }
    
    public virtual string Nameorgform { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual IList<Airline> Airlines {
      get { return _airlines; }
      set { _airlines = value; }
    }
    private IList<Airline> _airlines = new List<Airline>();
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Orgform).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Orgform'
         table='ORGFORM'
         >
    <id name='OrgformId'
        column='ORGFORM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Nameorgform'
              column='NAMEORGFORM'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Airlines'
          inverse='true'
          >
      <key column='ORGFORM_ID' />
      <one-to-many class='Airline' />
    </bag>
  </class>
</hibernate-mapping>");
      }
    }
  }
}
