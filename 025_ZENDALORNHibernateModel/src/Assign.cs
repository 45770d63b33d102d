using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Assign
    {
        #region Properties

        public virtual decimal AssignsId { get; set; }
        public virtual decimal? OrgAirlinesId { get; set; }
        public virtual decimal? OrgEnterprId { get; set; }
        public virtual decimal? AssEnterprId { get; set; }
        public virtual decimal? AssAirlinesId { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime? Updatedate { get; set; }
        public virtual Airline AssAirlines { get; set; }
        public virtual Airline OrgAirlines { get; set; }
        public virtual Enterpr AssEnterpr { get; set; }
        public virtual Enterpr OrgEnterpr { get; set; }

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(Assign).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Assign'
         table='ASSIGNS'
         >
    <id name='AssignsId'
        column='ASSIGNS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='OrgAirlinesId'
              column='ORG_AIRLINES_ID'
              />
    <property name='OrgEnterprId'
              column='ORG_ENTERPR_ID'
              />
    <property name='AssEnterprId'
              column='ASS_ENTERPR_ID'
              />
    <property name='AssAirlinesId'
              column='ASS_AIRLINES_ID'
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
    <many-to-one name='AssAirlines' class='Airline' column='ASS_AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='OrgAirlines' class='Airline' column='ORG_AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='AssEnterpr' class='Enterpr' column='ASS_ENTERPR_ID' insert='false' update='false' />
    <many-to-one name='OrgEnterpr' class='Enterpr' column='ORG_ENTERPR_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
