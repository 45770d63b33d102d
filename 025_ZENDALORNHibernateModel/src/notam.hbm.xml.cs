using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Notam
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Notam).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Notam'
         table='NOTAM'
         >
    <id name='NotamId'
        column='NOTAM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='NotamobcId'
              column='NOTAMOBC_ID'
              />
    <property name='ZcId'
              column='ZC_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='NotNotamId'
              column='NOT_NOTAM_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='Notamcode'
              column='NOTAMCODE'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Begintime'
              column='BEGINTIME'
              />
    <property name='Endtime'
              column='ENDTIME'
              />
    <property name='Notamyear'
              column='NOTAMYEAR'
              />
    <property name='Isnotamplan'
              column='ISNOTAMPLAN'
              />
    <property name='Isnotam'
              column='ISNOTAM'
              />
    <property name='Isnotamarch'
              column='ISNOTAMARCH'
              />
    <property name='Notamsender'
              column='NOTAMSENDER'
              />
    <property name='Notamtext'
              column='NOTAMTEXT'
              />
    <property name='Iscancel'
              column='ISCANCEL'
              />
    <property name='Notamsenddate'
              column='NOTAMSENDDATE'
              />
    <property name='Notamplandate'
              column='NOTAMPLANDATE'
              />
    <property name='Notamcorrectdate'
              column='NOTAMCORRECTDATE'
              />
    <property name='Tlgid'
              column='TLGID'
              />
    <property name='Sourcemessage'
              column='SOURCEMESSAGE'
              />
    <property name='Isnotamset'
              column='ISNOTAMSET'
              />
    <property name='Ispermestnotam'
              column='ISPERMESTNOTAM'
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
      <key column='NOT_NOTAM_ID' />
      <one-to-many class='Notam' />
    </bag>
    <bag name='Notamobjs'
          inverse='false'
          >
      <key column='NOTAM_ID' />
      <one-to-many class='Notamobj' />
    </bag>
    <many-to-one name='Zc' class='Zc' column='ZC_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='NotNotam' class='Notam' column='NOT_NOTAM_ID' insert='false' update='false' />
    <many-to-one name='Notamobc' class='Notamobc' column='NOTAMOBC_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
    }
}
