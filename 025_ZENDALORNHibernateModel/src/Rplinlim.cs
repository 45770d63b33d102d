namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// N-to-1 class Airline
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rplinlim
    {
        public virtual Decimal RplinlimsId { get; set; }
        public virtual Decimal AirlinesId { get; set; }
        public virtual Boolean? Limittype { get; set; }
        public virtual DateTime? Begindate { get; set; }
        public virtual DateTime? Enddate { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual String Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual Airline Airlines { get; set; }
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Rplinlim).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rplinlim'
         table='RPLINLIMS'
         >
    <id name='RplinlimsId'
        column='RPLINLIMS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='Limittype'
              column='LIMITTYPE'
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
</hibernate-mapping>";
                return System.Xml.Linq.XDocument.Parse(xml);
            }
        }
    }
}
