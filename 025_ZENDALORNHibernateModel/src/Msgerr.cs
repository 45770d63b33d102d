namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Linq;

    /// <summary>
    /// Сообщения об ошибках
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Msgerr
    {
        public virtual decimal MsgerrId { get; set; }

        public virtual Nullable<decimal> Errorcode { get; set; }

        public virtual Nullable<decimal> Msgerrno { get; set; }

        public virtual Nullable<int> Msgerrsource { get; set; }

        public virtual string Msgerrdiag { get; set; }

        public virtual string Msgerrdiagppn { get; set; }

        public virtual string Remarks { get; set; }

        public virtual Nullable<bool> Isppn { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual string Msgerrdiagrej { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Msgerr).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Msgerr'
         table='MSGERR'
         >
    <id name='MsgerrId'
        column='MSGERR_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Errorcode'
              column='ERRORCODE'
              />
    <property name='Msgerrno'
              column='MSGERRNO'
              />
    <property name='Msgerrsource'
              column='MSGERRSOURCE'
              />
    <property name='Msgerrdiag'
              column='MSGERRDIAG'
              />
    <property name='Msgerrdiagppn'
              column='MSGERRDIAGPPN'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Isppn'
              column='ISPPN'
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
    <property name='Msgerrdiagrej'
              column='MSGERRDIAGREJ'
              />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // Msgerr
}
