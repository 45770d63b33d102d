using System;
using System.Collections.Generic;
using System.Xml.Linq;

#region Generated with NHibernateModelGenerator version 1.0.0.0

namespace ZENDALOR.NHibernateModel
{
   [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
   public class Planst
   {
      public virtual string Planstatus {
         get;
         set;
      }
      public virtual string Namerus {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isliter {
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
      public virtual string PlanStatus {
         get;
         set;
      }
      public virtual System.Collections.Generic.IList<Plan> Plans {
         get {
            return _plans;
         }
         set {
            _plans = value;
         }
      }
      public virtual System.Collections.Generic.IList<Planarch> Planarches {
         get {
            return _planarches;
         }
         set {
            _planarches = value;
         }
      }
      public virtual System.Collections.Generic.IList<Limdep> Limdeps {
         get {
            return _limdeps;
         }
         set {
            _limdeps = value;
         }
      }
      public virtual System.Collections.Generic.IList<Rplarch> Rplarches {
         get {
            return _rplarches;
         }
         set {
            _rplarches = value;
         }
      }
      public virtual System.Collections.Generic.IList<Rpl> Rpls {
         get {
            return _rpls;
         }
         set {
            _rpls = value;
         }
      }
      
      private IList<Plan> _plans = new List<Plan>();
      private IList<Planarch> _planarches = new List<Planarch>();
      private IList<Limdep> _limdeps = new List<Limdep>();
      private IList<Rplarch> _rplarches = new List<Rplarch>();
      private IList<Rpl> _rpls = new List<Rpl>();
      
      public Planst()
      {
      }
      
      internal static XDocument MappingXml
      {
         get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Planst).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Planst'
         table='PLANSTS'
         >
    <id name='Planstatus'
        column='PLANSTATUS'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Isliter'
              column='ISLITER'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='PlanStatus'
              column='PLAN_STATUS'
              />
    <bag name='Plans'
          inverse='false'
          >
      <key column='PLANSTATUS' />
      <one-to-many class='Plan' />
    </bag>
    <bag name='Planarches'
          inverse='false'
          >
      <key column='PLANSTATUS' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='Limdeps'
          inverse='false'
          >
      <key column='PLANSTATUS' />
      <one-to-many class='Limdep' />
    </bag>
    <bag name='Rplarches'
          inverse='false'
          >
      <key column='PLANSTATUS' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='Rpls'
          inverse='false'
          >
      <key column='PLANSTATUS' />
      <one-to-many class='Rpl' />
    </bag>
  </class>
</hibernate-mapping>");
         }
      }
   }
}
#endregion
