using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using Iesi.Collections.Generic;

namespace ZENDALOR.NHibernateModel
{
  /// <summary>
  /// DTO for RoutesNoplan
  /// </summary>
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class RoutesNoplan
  {
    public virtual decimal RoutesNoplanId { get; set; }
    public virtual decimal? AiritemId { get; set; }
    public virtual string Namelat { get; set; }
    public virtual string Namerus { get; set; }
    public virtual string Descriptionroutes { get; set; }
    public virtual bool Iscompletion { get; set; }
    public virtual DateTime Effectdate { get; set; }
    public virtual DateTime Expirydate { get; set; }
    public virtual bool Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime Updatedate { get; set; }
    public virtual IList<Airwsegm> Airwsegms
    {
      get { return _airwsegms; }
      set { _airwsegms = value; }
    }
    IList<Airwsegm> _airwsegms = new List<Airwsegm>();
    public virtual Airitem Airitem { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(RoutesNoplan).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='RoutesNoplan'
         table='ROUTES_NOPLAN'
         >
    <id name='RoutesNoplanId'
        column='ROUTES_NOPLAN_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Descriptionroutes'
              column='DESCRIPTIONROUTES'
              />
    <property name='Iscompletion'
              column='ISCOMPLETION'
              />
    <property name='Effectdate'
              column='EFFECTDATE'
              />
    <property name='Expirydate'
              column='EXPIRYDATE'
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
    <bag name='Airwsegms'
          inverse='false'
          >
      <key column='ROUTES_NOPLAN_ID' />
      <one-to-many class='Airwsegm' />
    </bag>
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";

        //Validte and return
        return XDocument.Parse(xml);
      }
    }
  }
}
