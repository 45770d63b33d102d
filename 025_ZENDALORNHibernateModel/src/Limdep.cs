namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Запись ограничения РПЛ
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Limdep
    {
		public Limdep()
	    {
	    }

        public virtual decimal LimdepId { get; set; }

        public virtual Nullable<decimal> AcfthistId { get; set; }

        public virtual System.String PlanstatusId { get; set; }

        public virtual Nullable<decimal> FirsId { get; set; }

        public virtual string Namelimdep { get; set; }

        public virtual Nullable<System.DateTime> Begindate { get; set; }

        public virtual Nullable<System.DateTime> Enddate { get; set; }

        public virtual Nullable<bool> Isdomesticinterflight { get; set; }

        public virtual string AcftIdent { get; set; }

        public virtual string Regno { get; set; }

        public virtual string Begindept { get; set; }

        public virtual string Enddept { get; set; }

        public virtual string Beginlanding { get; set; }

        public virtual string Endlanding { get; set; }

        public virtual Nullable<bool> Isexceptiondep { get; set; }

        public virtual Nullable<bool> Isexceptiondest { get; set; }

        public virtual Nullable<bool> Isexceptionairl { get; set; }

        public virtual string Remarks { get; set; }

        public virtual Nullable<bool> Isexception { get; set; }

        public virtual string Textsource { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Nullable<decimal> StatesId { get; set; }

        public virtual Nullable<decimal> StategrpId { get; set; }

        public virtual Nullable<bool> Isrplcharter { get; set; }

        public virtual bool Isexceptionreg { get; set; }

		private IList<ZENDALOR.NHibernateModel.Limcomp> _limcomps = new List<Limcomp>();

        public virtual IList<ZENDALOR.NHibernateModel.Limcomp> Limcomps
	    {
	        get { return _limcomps; }
	        set { _limcomps = value; }
	    }

        public virtual Acfthist Acfthist { get; set; }

        public virtual Fir Firs { get; set; }

        public virtual Planst Planstatus { get; set; }

        public virtual Stategrp Stategrp { get; set; }

        public virtual State States { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Limdep).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Limdep'
         table='LIMDEP'
         >
    <id name='LimdepId'
        column='LIMDEP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AcfthistId'
              column='ACFTHIST_ID'
              />
    <property name='PlanstatusId'
              column='PLANSTATUS'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <property name='Namelimdep'
              column='NAMELIMDEP'
              />
    <property name='Begindate'
              column='BEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Isdomesticinterflight'
              column='ISDOMESTICINTERFLIGHT'
              />
    <property name='AcftIdent'
              column='ACFT_IDENT'
              />
    <property name='Regno'
              column='REGNO'
              />
    <property name='Begindept'
              column='BEGINDEPT'
              />
    <property name='Enddept'
              column='ENDDEPT'
              />
    <property name='Beginlanding'
              column='BEGINLANDING'
              />
    <property name='Endlanding'
              column='ENDLANDING'
              />
    <property name='Isexceptiondep'
              column='ISEXCEPTIONDEP'
              />
    <property name='Isexceptiondest'
              column='ISEXCEPTIONDEST'
              />
    <property name='Isexceptionairl'
              column='ISEXCEPTIONAIRL'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Isexception'
              column='ISEXCEPTION'
              />
    <property name='Textsource'
              column='TEXTSOURCE'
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
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='StategrpId'
              column='STATEGRP_ID'
              />
    <property name='Isrplcharter'
              column='ISRPLCHARTER'
              />
    <property name='Isexceptionreg'
              column='ISEXCEPTIONREG'
              />
    <bag name='Limcomps'
          inverse='true'
          >
      <key column='LIMDEP_ID' />
      <one-to-many class='Limcomp' />
    </bag>
    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Planstatus' class='Planst' column='PLANSTATUS' insert='false' update='false' />
    <many-to-one name='Stategrp' class='Stategrp' column='STATEGRP_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // Limdep
}
