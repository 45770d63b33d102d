using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Msgtype
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Msgtype).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Msgtype'
         table='MSGTYPES'
         >
    <id name='MsgtypesId'
        column='MSGTYPES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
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
    <bag name='Emsgs'
          inverse='true'
          >
      <key column='MSGTYPES_ID' />
      <one-to-many class='Emsg' />
    </bag>
  </class>
</hibernate-mapping>");
    }
}
