using System;

namespace ZENDALOR.NHibernateModel
{
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Secnorm
    {
        public virtual decimal SecnormId { set; get; }
        public virtual decimal BrdparmsId { set; get; }
        public virtual Nullable<decimal> Secnormativ { set; get; }
        public virtual Nullable<decimal> Secmaxnormativ { set; get; }
        public virtual Nullable<DateTime> Begindate { set; get; }
        public virtual Nullable<DateTime> Enddate { set; get; }
        public virtual Nullable<Boolean> Isdelete { set; get; }
        public virtual string Username { set; get; }
        public virtual Nullable<DateTime> Updatedate { set; get; }
        public virtual Brdparm Brdparms { set; get; }

        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                return System.Xml.Linq.XDocument.Parse(
                @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Secnorm).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Secnorm'
         table='SECNORM'
         >
    <id name='SecnormId'
        column='SECNORM_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='BrdparmsId'
              column='BRDPARMS_ID'
              />
    <property name='Secnormativ'
              column='SECNORMATIV'
              />
    <property name='Secmaxnormativ'
              column='SECMAXNORMATIV'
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
    <many-to-one name='Brdparms' class='Brdparm' column='BRDPARMS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }

}
