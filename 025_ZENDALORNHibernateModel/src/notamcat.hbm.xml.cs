using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Notamcat
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Notamcat).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Notamcat'
         table='NOTAMCAT'
         >
    <id name='NotamcatId'
        column='NOTAMCAT_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Icaolat3'
              column='ICAOLAT3'
              />
    <property name='Icaorus3'
              column='ICAORUS3'
              />
    <property name='Namerus'
              column='NAMERUS'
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
    <bag name='Notamsbcs'
          inverse='true'
          >
      <key column='NOTAMCAT_ID' />
      <one-to-many class='Notamsbc' />
    </bag>
  </class>
</hibernate-mapping>");
    }
}
