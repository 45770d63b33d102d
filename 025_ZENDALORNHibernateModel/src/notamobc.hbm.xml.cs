using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Notamobc
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Notamobc).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Notamobc'
         table='NOTAMOBC'
         >
    <id name='NotamobcId'
        column='NOTAMOBC_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='NotamsbcId'
              column='NOTAMSBC_ID'
              />
    <property name='Icaolat2'
              column='ICAOLAT2'
              />
    <property name='Icaorus2'
              column='ICAORUS2'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Isobjrc'
              column='ISOBJRC'
              />
    <property name='Isobjadm'
              column='ISOBJADM'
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
    <bag name='Notams'
          inverse='false'
          >
      <key column='NOTAMOBC_ID' />
      <one-to-many class='Notam' />
    </bag>
    <bag name='Notamsobs'
          inverse='true'
          >
      <key column='NOTAMOBC_ID' />
      <one-to-many class='Notamsob' />
    </bag>
    <many-to-one name='Notamsbc' class='Notamsbc' column='NOTAMSBC_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
    }
}
