namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Linq;

    /// <summary>
    /// Диагностика сообщения
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Msgdiag
    {
        public virtual decimal MsgdiagId { get; set; }

        public virtual Nullable<decimal> PlansId { get; set; }

        public virtual Nullable<decimal> RplId { get; set; }

        public virtual Nullable<decimal> TlgaftnId { get; set; }

        public virtual Nullable<decimal> PlanarchId { get; set; }

        public virtual string Msgtext { get; set; }

        public virtual string Expertquery { get; set; }

        public virtual string Queryparams { get; set; }

        public virtual Nullable<bool> Errorlevel { get; set; }

        public virtual Nullable<decimal> Erroroff { get; set; }

        public virtual Nullable<decimal> Errorlen { get; set; }

        public virtual Nullable<decimal> Errorcode { get; set; }

        public virtual Nullable<bool> Tag { get; set; }

        public virtual Nullable<int> Fieldnumtc { get; set; }

        public virtual string Compname { get; set; }

        public virtual Nullable<decimal> RoutesIsn { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Planarch Planarch { get; set; }

        public virtual Plan Plans { get; set; }

        public virtual Rpl Rpl { get; set; }

        public virtual Tlgaftn Tlgaftn { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Msgdiag).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Msgdiag'
         table='MSGDIAG'
         >
    <id name='MsgdiagId'
        column='MSGDIAG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PlansId'
              column='PLANS_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <property name='PlanarchId'
              column='PLANARCH_ID'
              />
    <property name='Msgtext'
              column='MSGTEXT'
              />
    <property name='Expertquery'
              column='EXPERTQUERY'
              />
    <property name='Queryparams'
              column='QUERYPARAMS'
              />
    <property name='Errorlevel'
              column='ERRORLEVEL'
              />
    <property name='Erroroff'
              column='ERROROFF'
              />
    <property name='Errorlen'
              column='ERRORLEN'
              />
    <property name='Errorcode'
              column='ERRORCODE'
              />
    <property name='Tag'
              column='TAG'
              />
    <property name='Fieldnumtc'
              column='FIELDNUMTC'
              />
    <property name='Compname'
              column='COMPNAME'
              />
    <property name='RoutesIsn'
              column='ROUTES_ISN'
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
    <many-to-one name='Planarch' class='Planarch' column='PLANARCH_ID' insert='false' update='false' />
    <many-to-one name='Plans' class='Plan' column='PLANS_ID' insert='false' update='false' />
    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // Msgdiag
}
