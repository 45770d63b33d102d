using System;
using System.Collections;

namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class RsstType
    {
        public virtual decimal RsstTypeId { set; get; }
        public virtual string Shortnamerus { set; get; }
        public virtual string Shortnamelat { set; get; }
        public virtual string Remarks { set; get; }
        public virtual Boolean Isdelete { set; get; }
        public virtual string Username { set; get; }
        public virtual DateTime Updatedate { set; get; }

        private System.Collections.Generic.IList<Fleet> _fleets = new System.Collections.Generic.List<Fleet>();
        public virtual System.Collections.Generic.IList<Fleet> Fleets
        {
            get
            {
                return this._fleets;
            }
            set
            {
                this._fleets = value;
            }
        }

        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                return System.Xml.Linq.XDocument.Parse(
                @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(RsstType).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='RsstType'
         table='RSST_TYPE'
         >
    <id name='RsstTypeId'
        column='RSST_TYPE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Shortnamerus'
              column='SHORTNAMERUS'
              />
    <property name='Shortnamelat'
              column='SHORTNAMELAT'
              />
    <property name='Remarks'
              column='REMARKS'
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
    <bag name='Fleets'
          inverse='false'
          >
      <key column='RSST_TYPE_ID' />
      <one-to-many class='Fleet' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
    }

}
