using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Bestfl
    {
        #region Properties

        public virtual decimal BestflId { get; set; }
        public virtual decimal FllevelsId { get; set; }
        public virtual decimal AircraftId { get; set; }
        public virtual decimal? Rangeabilityfrom { get; set; }
        public virtual decimal? Rangeabilityto { get; set; }
        public virtual bool? Iseastbound { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime? Updatedate { get; set; }
        public virtual Aircraft Aircraft { get; set; }
        public virtual Fllevel Fllevels { get; set; }

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(Bestfl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Bestfl'
         table='BESTFL'
         >
    <id name='BestflId'
        column='BESTFL_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='FllevelsId'
              column='FLLEVELS_ID'
              />
    <property name='AircraftId'
              column='AIRCRAFT_ID'
              />
    <property name='Rangeabilityfrom'
              column='RANGEABILITYFROM'
              />
    <property name='Rangeabilityto'
              column='RANGEABILITYTO'
              />
    <property name='Iseastbound'
              column='ISEASTBOUND'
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
    <many-to-one name='Aircraft' class='Aircraft' column='AIRCRAFT_ID' insert='false' update='false' />
    <many-to-one name='Fllevels' class='Fllevel' column='FLLEVELS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
