namespace ZENDALOR.NHibernateModel {
    using NHibernate;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    
    
    /// <summary>
    /// Class of SCHED_RPLARCH table from DataBase.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class SchedRplarch {
        
        private IList<SchedRplarch> _schedRplarches = new List<SchedRplarch>();

        /// <summary>
        /// Идентификатор записи
        /// </summary>
        public virtual decimal RplarchId { get; set; }
        
        public virtual System.Nullable<decimal> RplRplarchId { get; set; }
        
        public virtual System.Nullable<decimal> AcfthistId { get; set; }
        
        public virtual System.Nullable<decimal> StatesId { get; set; }
        
        public virtual System.Nullable<decimal> DepAprthistId { get; set; }
        
        public virtual System.Nullable<decimal> AirlhistId { get; set; }
        
        public virtual System.Nullable<decimal> BeginAprthistId { get; set; }
        
        public virtual System.Nullable<decimal> DestAprthistId { get; set; }
        
        public virtual string Planstatus { get; set; }
        
        public virtual System.Nullable<decimal> Rplid { get; set; }
        
        public virtual string AcftIdent { get; set; }
        
        public virtual System.Nullable<bool> Isinterflight { get; set; }
        
        public virtual System.Nullable<bool> Istransit { get; set; }
        
        public virtual System.Nullable<bool> Iszonein { get; set; }
        
        public virtual string DepDays { get; set; }
        
        public virtual System.Nullable<DateTime> Fromrpl { get; set; }
        
        public virtual System.Nullable<DateTime> Untilrpl { get; set; }
        
        public virtual string FlyTime { get; set; }
        
        public virtual string DepTimePlan { get; set; }
        
        public virtual string Remarks { get; set; }
        
        public virtual string Rplsource { get; set; }
        
        public virtual System.Nullable<decimal> Planprocess { get; set; }
        
        public virtual string Codebreak { get; set; }
        
        public virtual string Commentplan { get; set; }
        
        public virtual System.Nullable<bool> Istemporal { get; set; }
        
        public virtual System.Nullable<decimal> Firstclass { get; set; }
        
        public virtual System.Nullable<decimal> Businessclass { get; set; }
        
        public virtual System.Nullable<decimal> Economclass { get; set; }
        
        public virtual System.Nullable<int> Weightcargo { get; set; }
        
        public virtual System.Nullable<bool> Iscommerright { get; set; }
        
        public virtual string Equipment { get; set; }
        
        public virtual System.Nullable<bool> Rplcat { get; set; }
        
        public virtual System.Nullable<bool> Flyorder { get; set; }
        
        public virtual System.Nullable<DateTime> Begindate { get; set; }
        
        public virtual System.Nullable<DateTime> Enddate { get; set; }
        
        public virtual System.Nullable<DateTime> RplUpdatedate { get; set; }
        
        public virtual System.Nullable<bool> Isdelete { get; set; }
        
        public virtual string Username { get; set; }
        
        public virtual System.Nullable<DateTime> Updatedate { get; set; }
        
        public virtual IList<SchedRplarch> SchedRplarches {
            get {
                return this._schedRplarches;
            }
            set {
                this._schedRplarches = value;
            }
        }
        
        public virtual SchedRplarch RplRplarch { get; set; }
        
        internal static XDocument MappingXml
        {
            get
            {
            return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedRplarch).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedRplarch'
         table='SCHED_RPLARCH'
         >
    <id name='RplarchId'
        column='RPLARCH_ID'
        >
      <generator class='identity'>
      </generator>
    </id>
    <property name='RplRplarchId'
              column='RPL_RPLARCH_ID'
              />
    <property name='AcfthistId'
              column='ACFTHIST_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='AirlhistId'
              column='AIRLHIST_ID'
              />
    <property name='BeginAprthistId'
              column='BEGIN_APRTHIST_ID'
              />
    <property name='DestAprthistId'
              column='DEST_APRTHIST_ID'
              />
    <property name='Planstatus'
              column='PLANSTATUS'
              />
    <property name='Rplid'
              column='RPLID'
              />
    <property name='AcftIdent'
              column='ACFT_IDENT'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='Istransit'
              column='ISTRANSIT'
              />
    <property name='Iszonein'
              column='ISZONEIN'
              />
    <property name='DepDays'
              column='DEP_DAYS'
              />
    <property name='Fromrpl'
              column='FROMRPL'
              />
    <property name='Untilrpl'
              column='UNTILRPL'
              />
    <property name='FlyTime'
              column='FLY_TIME'
              />
    <property name='DepTimePlan'
              column='DEP_TIME_PLAN'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Rplsource'
              column='RPLSOURCE'
              />
    <property name='Planprocess'
              column='PLANPROCESS'
              />
    <property name='Codebreak'
              column='CODEBREAK'
              />
    <property name='Commentplan'
              column='COMMENTPLAN'
              />
    <property name='Istemporal'
              column='ISTEMPORAL'
              />
    <property name='Firstclass'
              column='FIRSTCLASS'
              />
    <property name='Businessclass'
              column='BUSINESSCLASS'
              />
    <property name='Economclass'
              column='ECONOMCLASS'
              />
    <property name='Weightcargo'
              column='WEIGHTCARGO'
              />
    <property name='Iscommerright'
              column='ISCOMMERRIGHT'
              />
    <property name='Equipment'
              column='EQUIPMENT'
              />
    <property name='Rplcat'
              column='RPLCAT'
              />
    <property name='Flyorder'
              column='FLYORDER'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='RplUpdatedate'
              column='RPL_UPDATEDATE'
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
    <bag name='SchedRplarches'
          inverse='false'
          >
      <key column='RPL_RPLARCH_ID' />
      <one-to-many class='SchedRplarch' />
    </bag>
    <many-to-one name='RplRplarch' class='SchedRplarch' column='RPL_RPLARCH_ID'  insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
