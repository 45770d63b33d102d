using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Adrelm
  {
    public virtual decimal AdrelmId { get; set; }
    public virtual decimal WebadresId { get; set; }
    public virtual decimal ElmfmtId { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual Elmfmt Elmfmt { get; set; }
    public virtual Webadre Webadres { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof (Adrelm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Adrelm'
         table='ADRELM'
         >
    <id name='AdrelmId'
        column='ADRELM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='WebadresId'
              column='WEBADRES_ID'
              />
    <property name='ElmfmtId'
              column='ELMFMT_ID'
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
    <many-to-one name='Elmfmt' class='Elmfmt' column='ELMFMT_ID' insert='false' update='false' />
    <many-to-one name='Webadres' class='Webadre' column='WEBADRES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
