using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Notamsbc
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Notamsbc).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Notamsbc'
         table='NOTAMSBC'
         >
    <id name='NotamsbcId'
        column='NOTAMSBC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='NotamcatId'
              column='NOTAMCAT_ID'
              />
    <property name='Icaolat1'
              column='ICAOLAT1'
              />
    <property name='Icaorus1'
              column='ICAORUS1'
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
    <bag name='Notamobcs'
          inverse='true'
          >
      <key column='NOTAMSBC_ID' />
      <one-to-many class='Notamobc' />
    </bag>
    <many-to-one name='Notamcat' class='Notamcat' column='NOTAMCAT_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
    }
}
