using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
  /// <summary>
  /// Класс сущности Ownrtype (отображает таблицу: OWNRTYPE)
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Ownrtype {
    
    public virtual decimal OwnertypeId { get; set; }
    
    public virtual string Ownertypename { get; set; }
    
    public virtual string Username { get; set; }
    
    public virtual DateTime? Updatedate { get; set; }
    
    public virtual IList<Airlflt> Airlflts {
      get { return _airlflts; }
      set { _airlflts = value; }
    }
    private IList<Airlflt> _airlflts = new List<Airlflt>();
    
    internal static XDocument MappingXml {
      get {
        return XDocument.Parse(
            @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Ownrtype).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Ownrtype'
         table='OWNRTYPE'
         >
    <id name='OwnertypeId'
        column='OWNERTYPE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Ownertypename'
              column='OWNERTYPENAME'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Airlflts'
          inverse='true'
          >
      <key column='OWNERTYPE_ID' />
      <one-to-many class='Airlflt' />
    </bag>
  </class>
</hibernate-mapping>");
      }
    }
  }
}
