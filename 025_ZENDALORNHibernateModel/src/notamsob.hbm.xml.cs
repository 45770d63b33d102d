using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Notamsob
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Notamsob).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Notamsob'
         table='NOTAMSOB'
         >
    <id name='NotamsobId'
        column='NOTAMSOB_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='NotamobcId'
              column='NOTAMOBC_ID'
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
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <many-to-one name='Notamobc' class='Notamobc' column='NOTAMOBC_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
    }
}
