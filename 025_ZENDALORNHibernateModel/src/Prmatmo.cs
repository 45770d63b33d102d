using System;
using System.Xml.Linq;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel {
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Prmatmo {
    #region Persistent properties

    public virtual decimal PrmatmosId { get; set; }
    public virtual decimal? Altitudeatmos { get; set; }
    public virtual decimal? Pressuremmrtst { get; set; }
    public virtual decimal? Pressuregpa { get; set; }
    public virtual decimal? Temperature { get; set; }
    public virtual decimal? Densityatmos { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }

    #endregion

    #region Mapping as XML
    internal static XDocument MappingXml { get {
      String mapping = String.Format(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='{0}'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Prmatmo'
         table='PRMATMOS'
         >
    <id name='PrmatmosId'
        column='PRMATMOS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Altitudeatmos'
              column='ALTITUDEATMOS'
              />
    <property name='Pressuremmrtst'
              column='PRESSUREMMRTST'
              />
    <property name='Pressuregpa'
              column='PRESSUREGPA'
              />
    <property name='Temperature'
              column='TEMPERATURE'
              />
    <property name='Densityatmos'
              column='DENSITYATMOS'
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
  </class>
</hibernate-mapping>", typeof(Prmatmo).Assembly.GetName().Name);
        return XDocument.Parse(mapping);
      }}
      #endregion
  }
}
