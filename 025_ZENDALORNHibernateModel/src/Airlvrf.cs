namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Airlvrf
    {
        public virtual decimal AirlvrfId { get; set; }
        public virtual decimal AirlinesId { get; set; }
        public virtual Nullable<decimal> Numverify { get; set; }
        public virtual Nullable<bool> Isrpl { get; set; }
        public virtual Nullable<bool> Ischarter { get; set; }
        public virtual Nullable<bool> Isinterflight { get; set; }
        public virtual Nullable<bool> Isdomesticflight { get; set; }
        public virtual Nullable<DateTime> Begindate { get; set; }
        public virtual Nullable<DateTime> Enddate { get; set; }
        public virtual Nullable<bool> Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }

        public virtual Airline Airlines { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airlvrf).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airlvrf'
         table='AIRLVRF'
         >
    <id name='AirlvrfId'
        column='AIRLVRF_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='Numverify'
              column='NUMVERIFY'
              />
    <property name='Isrpl'
              column='ISRPL'
              />
    <property name='Ischarter'
              column='ISCHARTER'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='Isdomesticflight'
              column='ISDOMESTICFLIGHT'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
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
    <many-to-one name='Airlines' class='Airline' column='AIRLINES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

    }
}
