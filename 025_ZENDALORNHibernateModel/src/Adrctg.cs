using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Adrctg
  {
    public virtual decimal AdrctgId { get; set; }
    public virtual decimal? EaddressId { get; set; }
    public virtual decimal? AdraftnId { get; set; }
    public virtual decimal DatactgId { get; set; }
    public virtual bool? Isdelete { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual IList<Contrelm> Contrelms { get { return _contrelms; } set { _contrelms = value; } }
    public virtual Adraftn Adraftn { get; set; }
    public virtual Datactg Datactg { get; set; }
    public virtual Eaddress Eaddress { get; set; }
    private IList<Contrelm> _contrelms = new List<Contrelm>();

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof (Adrctg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Adrctg'
         table='ADRCTG'
         >
    <id name='AdrctgId'
        column='ADRCTG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='EaddressId'
              column='EADDRESS_ID'
              />
    <property name='AdraftnId'
              column='ADRAFTN_ID'
              />
    <property name='DatactgId'
              column='DATACTG_ID'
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
    <bag name='Contrelms'
          inverse='false'
          >
      <key column='ADRCTG_ID' />
      <one-to-many class='Contrelm' />
    </bag>
    <many-to-one name='Adraftn' class='Adraftn' column='ADRAFTN_ID' insert='false' update='false' />
    <many-to-one name='Datactg' class='Datactg' column='DATACTG_ID' insert='false' update='false' />
    <many-to-one name='Eaddress' class='Eaddress' column='EADDRESS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
