using System.CodeDom.Compiler;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class AvstType
    {
        #region Properties

        public virtual decimal AvstTypeId { get; set; }
        public virtual string Namelat { get; set; }
        public virtual string Namerus { get; set; }
        public virtual bool Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual System.DateTime Updatedate { get; set; }
        public virtual System.Collections.Generic.IList<Airline> Airlines
        {
            get { return _airlines; }
            set { _airlines = value; }
        }

        private System.Collections.Generic.IList<Airline> _airlines = new System.Collections.Generic.List<Airline>();

        #endregion
        #region XmlMapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" +
                             typeof(AvstType).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='AvstType'
         table='AVST_TYPE'
         >
    <id name='AvstTypeId'
        column='AVST_TYPE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Namelat'
              column='NAMELAT'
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
    <bag name='Airlines'
          inverse='false'
          >
      <key column='AVST_TYPE_ID' />
      <one-to-many class='Airline' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
    }
}
