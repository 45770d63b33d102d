using System;
using System.Xml.Linq;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel {
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Prmprfl {
    #region Persistent properties

    public virtual decimal PrmprflId { get; set; }
    public virtual decimal FllevelsId { get; set; }
    public virtual int? Aircraftgroup { get; set; }
    public virtual decimal? Ascendspeed { get; set; }
    public virtual decimal? Descendspeed { get; set; }
    public virtual decimal? Distanceascend { get; set; }
    public virtual decimal? Distancedescend { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual decimal? Ascendrate { get; set; }
    public virtual decimal? Descendrate { get; set; }

    #endregion

    #region Parent references

    public virtual Fllevel Fllevels { get; set; }
    #endregion

    #region Mapping as XML
    internal static XDocument MappingXml { get {
      String mapping = String.Format(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='{0}'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Prmprfl'
         table='PRMPRFL'
         >
    <id name='PrmprflId'
        column='PRMPRFL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='FllevelsId'
              column='FLLEVELS_ID'
              />
    <property name='Aircraftgroup'
              column='AIRCRAFTGROUP'
              />
    <property name='Ascendspeed'
              column='ASCENDSPEED'
              />
    <property name='Descendspeed'
              column='DESCENDSPEED'
              />
    <property name='Distanceascend'
              column='DISTANCEASCEND'
              />
    <property name='Distancedescend'
              column='DISTANCEDESCEND'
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
    <property name='Ascendrate'
              column='ASCENDRATE'
              />
    <property name='Descendrate'
              column='DESCENDRATE'
              />
    <many-to-one name='Fllevels' class='Fllevel' column='FLLEVELS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>", typeof(Prmprfl).Assembly.GetName().Name);
        return XDocument.Parse(mapping);
      }}
      #endregion
  }
}
