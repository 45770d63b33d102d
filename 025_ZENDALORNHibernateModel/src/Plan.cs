using System;
using System.Collections.Generic;
using System.Xml.Linq;

#region Generated with NHibernateModelGenerator version 1.0.0.0

namespace ZENDALOR.NHibernateModel
{
   [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
   public class Plan
   {
      public virtual decimal PlansId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> StatesId {
         get;
         set;
      }
      public virtual string PlanstatusId {
         get;
         set;
      }
      public virtual decimal FactdestAprthistId {
         get;
         set;
      }
      public virtual decimal DepAprthistId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> AcfthistId {
         get;
         set;
      }
      public virtual decimal DestAprthistId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> AirlhistId {
         get;
         set;
      }
      public virtual System.Nullable<decimal> RplId {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> PlanflyDate {
         get;
         set;
      }
      public virtual System.Nullable<DateTime> FlyDate {
         get;
         set;
      }
      public virtual string AcftIdent {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isdomintairl {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isinterflight {
         get;
         set;
      }
      public virtual System.Nullable<bool> Iszonein {
         get;
         set;
      }
      public virtual System.Nullable<bool> Istransit {
         get;
         set;
      }
      public virtual string DepTimePlan {
         get;
         set;
      }
      public virtual string DepTimeChange {
         get;
         set;
      }
      public virtual string FlyTime {
         get;
         set;
      }
      public virtual string Realdept {
         get;
         set;
      }
      public virtual string Landingtime {
         get;
         set;
      }
      public virtual string Regno {
         get;
         set;
      }
      public virtual System.Nullable<int> Maximumweight {
         get;
         set;
      }
      public virtual System.Nullable<int> Passengercount {
         get;
         set;
      }
      public virtual System.Nullable<int> Weightcargo {
         get;
         set;
      }
      public virtual System.Nullable<int> Numberacft {
         get;
         set;
      }
      public virtual string Cpduno {
         get;
         set;
      }
      public virtual string Routecharges {
         get;
         set;
      }
      public virtual string Opr {
         get;
         set;
      }
      public virtual string Equipment {
         get;
         set;
      }
      public virtual string Turbulencecat {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isleader {
         get;
         set;
      }
      public virtual System.Nullable<int> Numingroup {
         get;
         set;
      }
      public virtual System.Nullable<decimal> Planprocess {
         get;
         set;
      }
      public virtual System.Nullable<int> Executionplan {
         get;
         set;
      }
      public virtual System.Nullable<bool> Iscpdu {
         get;
         set;
      }
      public virtual System.Nullable<bool> Isppn {
         get;
         set;
      }
      public virtual System.Nullable<bool> Iscontrol {
         get;
         set;
      }
      public virtual string Plansource {
         get;
         set;
      }
      public virtual System.Nullable<bool> Plantype {
         get;
         set;
      }
      public virtual string Typeflight {
         get;
         set;
      }
      public virtual string Ruleflight {
         get;
         set;
      }
      public virtual string Codevrl {
         get;
         set;
      }
      public virtual string Codebreak {
         get;
         set;
      }
      public virtual string Remarkplan {
         get;
         set;
      }
      public virtual string Commentplan {
         get;
         set;
      }
      public virtual string Compname {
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
      public virtual string Whoflies {
         get;
         set;
      }
      public virtual string PlanStatus {
         get;
         set;
      }
      public virtual System.Collections.Generic.IList<PlanTlg> PlanTlgs {
         get {
            return _planTlgs;
         }
         set {
            _planTlgs = value;
         }
      }
      public virtual System.Collections.Generic.IList<Routes> Routes {
         get {
            return _routes;
         }
         set {
            _routes = value;
         }
      }
      public virtual System.Collections.Generic.IList<Altaprt> Altaprts {
         get {
            return _altaprts;
         }
         set {
            _altaprts = value;
         }
      }
      public virtual System.Collections.Generic.IList<Altacft> Altacfts {
         get {
            return _altacfts;
         }
         set {
            _altacfts = value;
         }
      }
      public virtual System.Collections.Generic.IList<Altregno> Altregnos {
         get {
            return _altregnos;
         }
         set {
            _altregnos = value;
         }
      }
      public virtual System.Collections.Generic.IList<Msgdiag> Msgdiags {
         get {
            return _msgdiags;
         }
         set {
            _msgdiags = value;
         }
      }
      public virtual Acfthist Acfthist {
         get;
         set;
      }
      public virtual Airlhist Airlhist {
         get;
         set;
      }
      public virtual Aprthist DestAprthist {
         get;
         set;
      }
      public virtual Aprthist FactdestAprthist {
         get;
         set;
      }
      public virtual Aprthist DepAprthist {
         get;
         set;
      }
      public virtual Planst Planstatus {
         get;
         set;
      }
      public virtual Rpl Rpl {
         get;
         set;
      }
      public virtual State States {
         get;
         set;
      }
      
      private IList<PlanTlg> _planTlgs = new List<PlanTlg>();
      private IList<Routes> _routes = new List<Routes>();
      private IList<Altaprt> _altaprts = new List<Altaprt>();
      private IList<Altacft> _altacfts = new List<Altacft>();
      private IList<Altregno> _altregnos = new List<Altregno>();
      private IList<Msgdiag> _msgdiags = new List<Msgdiag>();
      
      public Plan()
      {
      }
      
      internal static XDocument MappingXml
      {
         get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Plan).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Plan'
         table='PLANS'
         >
    <id name='PlansId'
        column='PLANS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='PlanstatusId'
              column='PLANSTATUS'
              />
    <property name='FactdestAprthistId'
              column='FACTDEST_APRTHIST_ID'
              />
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='AcfthistId'
              column='ACFTHIST_ID'
              />
    <property name='DestAprthistId'
              column='DEST_APRTHIST_ID'
              />
    <property name='AirlhistId'
              column='AIRLHIST_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='PlanflyDate'
              column='PLANFLY_DATE'
              />
    <property name='FlyDate'
              column='FLY_DATE'
              />
    <property name='AcftIdent'
              column='ACFT_IDENT'
              />
    <property name='Isdomintairl'
              column='ISDOMINTAIRL'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='Iszonein'
              column='ISZONEIN'
              />
    <property name='Istransit'
              column='ISTRANSIT'
              />
    <property name='DepTimePlan'
              column='DEP_TIME_PLAN'
              />
    <property name='DepTimeChange'
              column='DEP_TIME_CHANGE'
              />
    <property name='FlyTime'
              column='FLY_TIME'
              />
    <property name='Realdept'
              column='REALDEPT'
              />
    <property name='Landingtime'
              column='LANDINGTIME'
              />
    <property name='Regno'
              column='REGNO'
              />
    <property name='Maximumweight'
              column='MAXIMUMWEIGHT'
              />
    <property name='Passengercount'
              column='PASSENGERCOUNT'
              />
    <property name='Weightcargo'
              column='WEIGHTCARGO'
              />
    <property name='Numberacft'
              column='NUMBERACFT'
              />
    <property name='Cpduno'
              column='CPDUNO'
              />
    <property name='Routecharges'
              column='ROUTECHARGES'
              />
    <property name='Opr'
              column='OPR'
              />
    <property name='Equipment'
              column='EQUIPMENT'
              />
    <property name='Turbulencecat'
              column='TURBULENCECAT'
              />
    <property name='Isleader'
              column='ISLEADER'
              />
    <property name='Numingroup'
              column='NUMINGROUP'
              />
    <property name='Planprocess'
              column='PLANPROCESS'
              />
    <property name='Executionplan'
              column='EXECUTIONPLAN'
              />
    <property name='Iscpdu'
              column='ISCPDU'
              />
    <property name='Isppn'
              column='ISPPN'
              />
    <property name='Iscontrol'
              column='ISCONTROL'
              />
    <property name='Plansource'
              column='PLANSOURCE'
              />
    <property name='Plantype'
              column='PLANTYPE'
              />
    <property name='Typeflight'
              column='TYPEFLIGHT'
              />
    <property name='Ruleflight'
              column='RULEFLIGHT'
              />
    <property name='Codevrl'
              column='CODEVRL'
              />
    <property name='Codebreak'
              column='CODEBREAK'
              />
    <property name='Remarkplan'
              column='REMARKPLAN'
              />
    <property name='Commentplan'
              column='COMMENTPLAN'
              />
    <property name='Compname'
              column='COMPNAME'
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
    <property name='Whoflies'
              column='WHOFLIES'
              />
    <property name='PlanStatus'
              column='PLAN_STATUS'
              />
    <bag name='PlanTlgs'
          inverse='false'
          >
      <key column='PLANS_ID' />
      <one-to-many class='PlanTlg' />
    </bag>
    <bag name='Routes'
          inverse='false'
          >
      <key column='PLANS_ID' />
      <one-to-many class='Routes' />
    </bag>
    <bag name='Altaprts'
          inverse='false'
          >
      <key column='PLANS_ID' />
      <one-to-many class='Altaprt' />
    </bag>
    <bag name='Altacfts'
          inverse='false'
          >
      <key column='PLANS_ID' />
      <one-to-many class='Altacft' />
    </bag>
    <bag name='Altregnos'
          inverse='true'
          >
      <key column='PLANS_ID' />
      <one-to-many class='Altregno' />
    </bag>
    <bag name='Msgdiags'
          inverse='false'
          >
      <key column='PLANS_ID' />
      <one-to-many class='Msgdiag' />
    </bag>
    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false' />
    <many-to-one name='Airlhist' class='Airlhist' column='AIRLHIST_ID' insert='false' update='false' />
    <many-to-one name='DestAprthist' class='Aprthist' column='DEST_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='FactdestAprthist' class='Aprthist' column='FACTDEST_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='DepAprthist' class='Aprthist' column='DEP_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='Planstatus' class='Planst' column='PLANSTATUS' insert='false' update='false' />
    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
         }
      }
   }
}
#endregion
