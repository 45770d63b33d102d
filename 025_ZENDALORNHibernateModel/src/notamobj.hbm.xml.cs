using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")] 
    public partial class Notamobj
    {
        internal static XDocument MappingXml => XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Notamobj).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Notamobj'
         table='NOTAMOBJ'
         >
    <id name='NotamobjId'
        column='NOTAMOBJ_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='AirwaysId'
              column='AIRWAYS_ID'
              />
    <property name='RunwayId'
              column='RUNWAY_ID'
              />
    <property name='NotamId'
              column='NOTAM_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='PointsId'
              column='POINTS_ID'
              />
    <property name='AirwsegmId'
              column='AIRWSEGM_ID'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Lowlevel'
              column='LOWLEVEL'
              />
    <property name='Highlevel'
              column='HIGHLEVEL'
              />
    <property name='Direction'
              column='DIRECTION'
              />
    <property name='Unitaltitude'
              column='UNITALTITUDE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Airways' class='Airway' column='AIRWAYS_ID' insert='false' update='false' />
    <many-to-one name='Airwsegm' class='Airwsegm' column='AIRWSEGM_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Notam' class='Notam' column='NOTAM_ID' insert='false' update='false' />
    <many-to-one name='Points' class='Point' column='POINTS_ID' insert='false' update='false' />
    <many-to-one name='Runway' class='Runway' column='RUNWAY_ID' insert='false' update='false' />
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
    }
}
