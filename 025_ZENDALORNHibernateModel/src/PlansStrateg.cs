/*
 * Defines the PlansStrateg entity, stored in table PLANS_STRATEG of schema PTAPPVD, together with
 * its NHibernate XML mapping. Nearly every property is a plain column mapping, so a nullable CLR
 * type reads and writes a database null. The entity links back to a Plan_sts through PLANSTS_ID
 * and holds a list of RoutecompStrateg rows keyed by PLANS_ID. For both links the mapping leaves
 * the writing of the key column to scalar id properties, so the scalar ids and the object
 * references have to be kept in step by hand.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using NHibernate.Linq;

namespace ZENDALOR.NHibernateModel {
    /// <summary>
    /// Every member is virtual because NHibernate builds lazy-loading proxies that override them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class PlansStrateg {
        /// <summary>
        /// Taken from sequence PLANS_S_SEQUENCE when the entity is saved and holds the default 0
        /// until then; a RoutecompStrateg that copies this id before the save ends up linked to 0.
        /// </summary>
        public virtual decimal PlansId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? StatesId  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Writes PLANSTS_ID from this class, because the Plansts reference further down is mapped
        /// with insert and update turned off. Setting only that reference leaves this value and the
        /// stored link unchanged. A Plan_sts whose non-inverse PlansStrategs list holds this row
        /// also writes the column when that list is flushed.
        /// </summary>
        public virtual decimal? PlanstsId  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// A null here is stored as a database null. The mapping declares no association for this
        /// column, so only the raw id is available.
        /// </summary>
        public virtual decimal? FactdestAprthistId  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// This property is not nullable, so an instance that never sets it is saved with 0 rather
        /// than null; DestAprthistId works the same way.
        /// </summary>
        public virtual decimal DepAprthistId  {
      get;
      
      set;
      
      
    }
    
        public virtual string Acfttype  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? AcfthistId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal DestAprthistId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? AirlhistId  {
      get;
      
      set;
      
      
    }
    
        public virtual decimal? RplId  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// PlanflyDate and FlyDate are separate nullable date columns, and nothing in this class
        /// derives one from the other.
        /// </summary>
        public virtual DateTime? PlanflyDate  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? FlyDate  {
      get;
      
      set;
      
      
    }
    
        public virtual string AcftIdent  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Isdomintairl  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Isinterflight  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Iszonein  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Istransit  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// DepTimePlan, DepTimeChange, FlyTime, Realdept and Arrtime are held as strings rather
        /// than DateTime, so the class does no parsing or checking and writes whatever text is set.
        /// </summary>
        public virtual string DepTimePlan  {
      get;
      
      set;
      
      
    }
    
        public virtual string DepTimeChange  {
      get;
      
      set;
      
      
    }
    
        public virtual string FlyTime  {
      get;
      
      set;
      
      
    }
    
        public virtual string Realdept  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Unlike the string time fields above, Depdatetime and Landingtime are nullable DateTime
        /// values mapped straight to their columns.
        /// </summary>
        public virtual DateTime? Depdatetime  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? Landingtime  {
      get;
      
      set;
      
      
    }
    
        public virtual string Arrtime  {
      get;
      
      set;
      
      
    }
    
        public virtual string Regno  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// The weight, count and aircraft-number fields are nullable ints, so an unknown value can
        /// be stored as null instead of 0.
        /// </summary>
        public virtual int? Maximumweight  {
      get;
      
      set;
      
      
    }
    
        public virtual int? Passengercount  {
      get;
      
      set;
      
      
    }
    
        public virtual int? Weightcargo  {
      get;
      
      set;
      
      
    }
    
        public virtual int? Numberacft  {
      get;
      
      set;
      
      
    }
    
        public virtual string Cpduno  {
      get;
      
      set;
      
      
    }
    
        public virtual string Routecharges  {
      get;
      
      set;
      
      
    }
    
        public virtual string Opr  {
      get;
      
      set;
      
      
    }
    
        public virtual string Equipment  {
      get;
      
      set;
      
      
    }
    
        public virtual string Turbulencecat  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Isleader  {
      get;
      
      set;
      
      
    }
    
        public virtual int? Numingroup  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Planprocess is a nullable decimal and Executionplan is a nullable int; each maps to its
        /// own column with no conversion in this class.
        /// </summary>
        public virtual decimal? Planprocess  {
      get;
      
      set;
      
      
    }
    
        public virtual int? Executionplan  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Iscpdu  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Isppn  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Iscontrol  {
      get;
      
      set;
      
      
    }
    
        public virtual string Plansource  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Plantype is a nullable bool, so it can hold only true, false or null.
        /// </summary>
        public virtual bool? Plantype  {
      get;
      
      set;
      
      
    }
    
        public virtual string Typeflight  {
      get;
      
      set;
      
      
    }
    
        public virtual string Ruleflight  {
      get;
      
      set;
      
      
    }
    
        public virtual string Codevrl  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Rvsmready  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Nonrvsm  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// The FieldNN properties are plain string columns named after the property; for example,
        /// Field18Eet maps to FIELD18_EET. The class sets no format or length rule on any of them.
        /// </summary>
        public virtual string Field10Trnsp  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field15  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field16Altad1  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field16Altad2  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Eet  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Min  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Dof  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Tre  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Typ  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Lce  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Razr  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Ralt  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Rtf  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Rtg  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Fio  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Pbn  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Com  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Nav  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Dat  {
      get;
      
      set;
      
      
    }
    
        public virtual string Field18Sur  {
      get;
      
      set;
      
      
    }
    
        public virtual string Sender  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? Creationdate  {
      get;
      
      set;
      
      
    }
    
        public virtual string Codebreak  {
      get;
      
      set;
      
      
    }
    
        public virtual string Remarkplan  {
      get;
      
      set;
      
      
    }
    
        public virtual string Commentplan  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Isdelete is an ordinary nullable bool column. The mapping has no where clause or filter
        /// on it, so NHibernate loads rows whatever its value is.
        /// </summary>
        public virtual bool? Isdelete  {
      get;
      
      set;
      
      
    }
    
        /// <summary>
        /// Neither this class nor its mapping fills in Username or Updatedate on save.
        /// </summary>
        public virtual string Username  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? Updatedate  {
      get;
      
      set;
      
      
    }
    
        
    /// <summary>
    /// Mapped as an inverse bag keyed by PLANS_ID, so adding or removing items here writes nothing
    /// to that column. Each RoutecompStrateg must have its own PlansId set to this entity's PlansId
    /// for the link to be stored. For example, a point added while its PlansId is still 0 is saved
    /// with PLANS_ID 0. The bag has no cascade, so child rows must also be saved separately.
    /// </summary>
    private  IList<RoutecompStrateg> _routecompStrategs = new List<RoutecompStrateg>();
    
    public virtual IList<RoutecompStrateg> RoutecompStrategs {
        get {
                return _routecompStrategs;
            }
        
        set {
                _routecompStrategs = value;
            }
    }
    
        
    /// <summary>
    /// Backs a many-to-one on PLANSTS_ID with insert and update turned off. The reference is loaded
    /// from the column, but changes to it are never written back.
    /// </summary>
    private  Plan_sts _plansts;
    
    public virtual Plan_sts Plansts {
        get {
              return _plansts;
            }
        
        set {
              _plansts = value;
            }
    }
    
    
    /// <summary>
    /// Parses a new XDocument on every read and puts in this class's assembly name, so the class
    /// names in the mapping resolve there.
    /// </summary>
    internal static XDocument MappingXml {
        get {
            // Each name attribute below must match a C# property exactly, so renaming a property
            // means renaming it here too, or NHibernate will not find it.
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(PlansStrateg).Assembly.GetName().Name +@"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='PlansStrateg'
         table='PLANS_STRATEG'
         >
    <id name='PlansId'
        column='PLANS_ID'
        >
      <generator class='sequence'>
         <param name='sequence'>PLANS_S_SEQUENCE</param>
    </generator>
    </id>
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='PlanstsId'
              column='PLANSTS_ID'
              />
    <property name='FactdestAprthistId'
              column='FACTDEST_APRTHIST_ID'
              />
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='Acfttype'
              column='ACFTTYPE'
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
    <property name='Depdatetime'
              column='DEPDATETIME'
              />
    <property name='Landingtime'
              column='LANDINGTIME'
              />
    <property name='Arrtime'
              column='ARRTIME'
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
    <property name='Rvsmready'
              column='RVSMREADY'
              />
    <property name='Nonrvsm'
              column='NONRVSM'
              />
    <property name='Field10Trnsp'
              column='FIELD10_TRNSP'
              />
    <property name='Field15'
              column='FIELD15'
              />
    <property name='Field16Altad1'
              column='FIELD16_ALTAD1'
              />
    <property name='Field16Altad2'
              column='FIELD16_ALTAD2'
              />
    <property name='Field18Eet'
              column='FIELD18_EET'
              />
    <property name='Field18Min'
              column='FIELD18_MIN'
              />
    <property name='Field18Dof'
              column='FIELD18_DOF'
              />
    <property name='Field18Tre'
              column='FIELD18_TRE'
              />
    <property name='Field18Typ'
              column='FIELD18_TYP'
              />
    <property name='Field18Lce'
              column='FIELD18_LCE'
              />
    <property name='Field18Razr'
              column='FIELD18_RAZR'
              />
    <property name='Field18Ralt'
              column='FIELD18_RALT'
              />
    <property name='Field18Rtf'
              column='FIELD18_RTF'
              />
    <property name='Field18Rtg'
              column='FIELD18_RTG'
              />
    <property name='Field18Fio'
              column='FIELD18_FIO'
              />
    <property name='Field18Pbn'
              column='FIELD18_PBN'
              />
    <property name='Field18Com'
              column='FIELD18_COM'
              />
    <property name='Field18Nav'
              column='FIELD18_NAV'
              />
    <property name='Field18Dat'
              column='FIELD18_DAT'
              />
    <property name='Field18Sur'
              column='FIELD18_SUR'
              />
    <property name='Sender'
              column='SENDER'
              />
    <property name='Creationdate'
              column='CREATIONDATE'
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
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='RoutecompStrategs'
          inverse='true'
          >
      <key column='PLANS_ID' />
      <one-to-many class='RoutecompStrateg' />
    </bag>
	<many-to-one name='Plansts' class='Plan_sts' column='PLANSTS_ID' insert='false' update='false'/>
  </class>
</hibernate-mapping>");
        }
    }
    
    }
}
