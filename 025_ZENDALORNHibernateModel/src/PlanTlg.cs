using System;
using System.Xml.Linq;

#region Generated with NHibernateModelGenerator version 1.0.0.0

namespace ZENDALOR.NHibernateModel
{
   [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
   public class PlanTlg
   {
      public virtual decimal PlanTlgId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PlanarchId {
         get;
         set;
      }
      public virtual decimal TlgaftnId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> PlansId {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isautolink {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isdelete {
         get;
         set;
      }
      public virtual string Username {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> Updatedate {
         get;
         set;
      }
      public virtual Planarch Planarch {
         get;
         set;
      }
      public virtual Plan Plans {
         get;
         set;
      }
      public virtual Tlgaftn Tlgaftn {
         get;
         set;
      }
      
      public PlanTlg()
      {
      }
      
      internal static XDocument MappingXml
      {
         get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(PlanTlg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='PlanTlg'
         table='PLAN_TLG'
         >
    <id name='PlanTlgId'
        column='PLAN_TLG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PlanarchId'
              column='PLANARCH_ID'
              />
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <property name='PlansId'
              column='PLANS_ID'
              />
    <property name='Isautolink'
              column='ISAUTOLINK'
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
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
         }
      }
   }
}
#endregion
