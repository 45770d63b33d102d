using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
  [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
  public class Adrtlg
  {
    public virtual decimal AdrtlgId { get; set; }
    public virtual decimal TlgaftnId { get; set; }
    public virtual decimal? AdraftnId { get; set; }
    public virtual bool? Iswaste { get; set; }
    public virtual bool? Isprint { get; set; }
    public virtual string Username { get; set; }
    public virtual DateTime? Updatedate { get; set; }
    public virtual Adraftn Adraftn { get; set; }
    public virtual Tlgaftn Tlgaftn { get; set; }

    internal static XDocument MappingXml
    {
      get
      {
        return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof (Adrtlg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Adrtlg'
         table='ADRTLG'
         >
    <id name='AdrtlgId'
        column='ADRTLG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <property name='AdraftnId'
              column='ADRAFTN_ID'
              />
    <property name='Iswaste'
              column='ISWASTE'
              />
    <property name='Isprint'
              column='ISPRINT'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <many-to-one name='Adraftn' class='Adraftn' column='ADRAFTN_ID' insert='false' update='false' />
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
      }
    }
  }
}
