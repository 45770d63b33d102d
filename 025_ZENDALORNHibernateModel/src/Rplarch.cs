namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    /// <summary>
    /// N-to-1 class Acfthist
    /// N-to-1 class Airlhist
    /// N-to-1 class Aprthist
    /// N-to-1 class Aprthist
    /// N-to-1 class Aprthist
    /// N-to-1 class Planst
    /// N-to-1 class Rplarch
    /// N-to-1 class State
    /// 1-to-N class Frrpl
    /// 1-to-N class Routes
    /// 1-to-N class Altacft
    /// 1-to-N class RplTlg
    /// 1-to-N class Rplarch
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rplarch
    {
        public virtual Decimal RplarchId { get; set; }
        public virtual Decimal? RplRplarchId { get; set; }
        public virtual Decimal? AcfthistId { get; set; }
        public virtual Decimal? StatesId { get; set; }
        public virtual Decimal? DepAprthistId { get; set; }
        public virtual Decimal? AirlhistId { get; set; }
        public virtual Decimal? BeginAprthistId { get; set; }
        public virtual Decimal? DestAprthistId { get; set; }
        public virtual String PlanstatusId { get; set; }
        public virtual Decimal? Rplid { get; set; }
        public virtual String AcftIdent { get; set; }
        public virtual Boolean? Isinterflight { get; set; }
        public virtual Boolean? Istransit { get; set; }
        public virtual Boolean? Iszonein { get; set; }
        public virtual String DepDays { get; set; }
        public virtual DateTime? Fromrpl { get; set; }
        public virtual DateTime? Untilrpl { get; set; }
        public virtual String FlyTime { get; set; }
        public virtual String DepTimePlan { get; set; }
        public virtual String Remarks { get; set; }
        public virtual String Rplsource { get; set; }
        public virtual Decimal? Planprocess { get; set; }
        public virtual String Codebreak { get; set; }
        public virtual String Commentplan { get; set; }
        public virtual Boolean? Istemporal { get; set; }
        public virtual Decimal? Firstclass { get; set; }
        public virtual Decimal? Businessclass { get; set; }
        public virtual Decimal? Economclass { get; set; }
        public virtual Int32? Weightcargo { get; set; }
        public virtual Boolean? Iscommerright { get; set; }
        public virtual String Equipment { get; set; }
        public virtual Boolean? Rplcat { get; set; }
        public virtual Boolean? Flyorder { get; set; }
        public virtual DateTime? Begindate { get; set; }
        public virtual DateTime? Enddate { get; set; }
        public virtual DateTime? RplUpdatedate { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual String Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        private IList<Frrpl> _frrpls = new List<Frrpl>();
        public virtual IList<Frrpl> Frrpls
        {
            get { return _frrpls; }
            set { _frrpls = value; }
        }

        private IList<Routes> _routes = new List<Routes>();
        public virtual IList<Routes> Routes
        {
            get { return _routes; }
            set { _routes = value; }
        }

        private IList<Altacft> _altacfts = new List<Altacft>();
        public virtual IList<Altacft> Altacfts
        {
            get { return _altacfts; }
            set { _altacfts = value; }
        }

        private IList<RplTlg> _rplTlgs = new List<RplTlg>();
        public virtual IList<RplTlg> RplTlgs
        {
            get { return _rplTlgs; }
            set { _rplTlgs = value; }
        }

        private IList<Rplarch> _rplarches = new List<Rplarch>();
        public virtual IList<Rplarch> Rplarches
        {
            get { return _rplarches; }
            set { _rplarches = value; }
        }

        public virtual Acfthist Acfthist { get; set; }
        public virtual Airlhist Airlhist { get; set; }
        public virtual Aprthist DepAprthist { get; set; }
        public virtual Aprthist DestAprthist { get; set; }
        public virtual Aprthist BeginAprthist { get; set; }
        public virtual Planst Planstatus { get; set; }
        public virtual Rplarch RplRplarch { get; set; }
        public virtual State States { get; set; }
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Rplarch).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rplarch'
         table='RPLARCH'
         >
    <id name='RplarchId'
        column='RPLARCH_ID'
        >
      <generator class='assigned'>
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
    <property name='PlanstatusId'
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
    <bag name='Frrpls'
          inverse='false'
          >
      <key column='RPLARCH_ID' />
      <one-to-many class='Frrpl' />
    </bag>
    <bag name='Routes'
          inverse='false'
          >
      <key column='RPLARCH_ID' />
      <one-to-many class='Routes' />
    </bag>
    <bag name='Altacfts'
          inverse='false'
          >
      <key column='RPLARCH_ID' />
      <one-to-many class='Altacft' />
    </bag>
    <bag name='RplTlgs'
          inverse='false'
          >
      <key column='RPLARCH_ID' />
      <one-to-many class='RplTlg' />
    </bag>
    <bag name='Rplarches'
          inverse='false'
          >
      <key column='RPL_RPLARCH_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false' />
    <many-to-one name='Airlhist' class='Airlhist' column='AIRLHIST_ID' insert='false' update='false' />
    <many-to-one name='DepAprthist' class='Aprthist' column='DEP_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='DestAprthist' class='Aprthist' column='DEST_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='BeginAprthist' class='Aprthist' column='BEGIN_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='Planstatus' class='Planst' column='PLANSTATUS' insert='false' update='false' />
    <many-to-one name='RplRplarch' class='Rplarch' column='RPL_RPLARCH_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";
                return System.Xml.Linq.XDocument.Parse(xml);
            }
        }
    }
}
