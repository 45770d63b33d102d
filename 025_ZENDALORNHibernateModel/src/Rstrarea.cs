using System;

namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rstrarea
    {
        public virtual decimal RstrareaId { set; get; }
        public virtual Nullable<decimal> BrdzoneId { set; get; }
        public virtual Nullable<decimal> AiritemId { set; get; }
        public virtual Nullable<decimal> StatesId { set; get; }
        public virtual string Namerus { set; get; }
        public virtual string Areacode { set; get; }
        public virtual Nullable<decimal> Areatype { set; get; }
        public virtual string Rstrtype { set; get; }
        public virtual Nullable<Boolean> Typelevel { set; get; }
        public virtual string Commentrstrarea { set; get; }
        public virtual Nullable<Boolean> Isdelete { set; get; }
        public virtual string Username { set; get; }
        public virtual Nullable<DateTime> Updatedate { set; get; }

        public virtual Airitem Airitem { set; get; }
        public virtual Brdzone Brdzone { set; get; }
        public virtual State States { set; get; }

        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                return System.Xml.Linq.XDocument.Parse(
                @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Rstrarea).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rstrarea'
         table='RSTRAREA'
         >
    <id name='RstrareaId'
        column='RSTRAREA_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='BrdzoneId'
              column='BRDZONE_ID'
              />
    <property name='AiritemId'
              column='AIRITEM_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Areacode'
              column='AREACODE'
              />
    <property name='Areatype'
              column='AREATYPE'
              />
    <property name='Rstrtype'
              column='RSTRTYPE'
              />
    <property name='Typelevel'
              column='TYPELEVEL'
              />
    <property name='Commentrstrarea'
              column='COMMENTRSTRAREA'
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
    <many-to-one name='Airitem' class='Airitem' column='AIRITEM_ID' insert='false' update='false' />
    <many-to-one name='Brdzone' class='Brdzone' column='BRDZONE_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }

}
