using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;



namespace ZENDALOR.NHibernateModel {
	/// <summary>
	/// POCO class for entity GENERATED.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode ("NHibernateModelGenerator","1.0.0.0")]
	public class Planarch
	{
	#region Constructors (1) 
	
		public Planarch() {}
	
	#endregion Constructors 


		#region Properties
		
	    /// <summary>
		/// Property for PLANARCH_ID
		/// </summary>
		public virtual decimal PlanarchId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PLANSTATUS
		/// </summary>
		public virtual string PlanstatusId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for CALC_AIRLHIST_ID
		/// </summary>
		public virtual decimal? CalcAirlhistId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for FACTDEST_APRTHIST_ID
		/// </summary>
		public virtual decimal FactdestAprthistId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ACFTHIST_ID
		/// </summary>
		public virtual decimal? AcfthistId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for DEP_APRTHIST_ID
		/// </summary>
		public virtual decimal DepAprthistId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ARCH_AIRLHIST_ID
		/// </summary>
		public virtual decimal? ArchAirlhistId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for DEST_APRTHIST_ID
		/// </summary>
		public virtual decimal DestAprthistId
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PLANSID
		/// </summary>
		public virtual decimal? Plansid
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for RPLID
		/// </summary>
		public virtual decimal? Rplid
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PLANFLY_DATE
		/// </summary>
		public virtual DateTime? PlanflyDate
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for FLY_DATE
		/// </summary>
		public virtual DateTime? FlyDate
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ACFT_IDENT
		/// </summary>
		public virtual string AcftIdent
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISDOMINTAIRL
		/// </summary>
		public virtual bool? Isdomintairl
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISINTERFLIGHT
		/// </summary>
		public virtual bool? Isinterflight
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISTRANSIT
		/// </summary>
		public virtual bool? Istransit
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISZONEIN
		/// </summary>
		public virtual bool? Iszonein
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for DEP_TIME_PLAN
		/// </summary>
		public virtual string DepTimePlan
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for DEP_TIME_CHANGE
		/// </summary>
		public virtual string DepTimeChange
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for FLY_TIME
		/// </summary>
		public virtual string FlyTime
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for REALDEPT
		/// </summary>
		public virtual string Realdept
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for LANDINGTIME
		/// </summary>
		public virtual string Landingtime
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for REGNO
		/// </summary>
		public virtual string Regno
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for MAXIMUMWEIGHT
		/// </summary>
		public virtual int? Maximumweight
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PASSENGERCOUNT
		/// </summary>
		public virtual int? Passengercount
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for WEIGHTCARGO
		/// </summary>
		public virtual int? Weightcargo
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for NUMBERACFT
		/// </summary>
		public virtual int? Numberacft
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for NUMINGROUP
		/// </summary>
		public virtual int? Numingroup
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for CPDUNO
		/// </summary>
		public virtual string Cpduno
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ROUTECHARGES
		/// </summary>
		public virtual string Routecharges
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for OPR
		/// </summary>
		public virtual string Opr
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TURBULENCECAT
		/// </summary>
		public virtual string Turbulencecat
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for EQUIPMENT
		/// </summary>
		public virtual string Equipment
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PLANPROCESS
		/// </summary>
		public virtual decimal? Planprocess
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for EXECUTIONPLAN
		/// </summary>
		public virtual int? Executionplan
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PLANSOURCE
		/// </summary>
		public virtual string Plansource
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for RULEFLIGHT
		/// </summary>
		public virtual string Ruleflight
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for TYPEFLIGHT
		/// </summary>
		public virtual string Typeflight
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for CODEVRL
		/// </summary>
		public virtual string Codevrl
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISLEADER
		/// </summary>
		public virtual bool? Isleader
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for CODEBREAK
		/// </summary>
		public virtual string Codebreak
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISRECALCULATION
		/// </summary>
		public virtual bool? Isrecalculation
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for INCLUDECHECKTYPE
		/// </summary>
		public virtual string Includechecktype
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for COMMENTPLAN
		/// </summary>
		public virtual string Commentplan
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for REMARKPLAN
		/// </summary>
		public virtual string Remarkplan
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ONTESTS
		/// </summary>
		public virtual decimal? Ontests
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for OFFTESTS
		/// </summary>
		public virtual decimal? Offtests
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ISDELETE
		/// </summary>
		public virtual bool? Isdelete
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for USERNAME
		/// </summary>
		public virtual string Username
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for UPDATEDATE
		/// </summary>
		public virtual DateTime? Updatedate
		{
			get;
			set;
		}

	    public virtual IList<PlanTlg> PlanTlgs
	    {
		    get { return _planTlgs; }
		    set { _planTlgs = value; }
	    }
		private IList<PlanTlg> _planTlgs = new List<PlanTlg>();

	    public virtual IList<Routes> Routes
	    {
		    get { return _routes; }
		    set { _routes = value; }
	    }
		private IList<Routes> _routes = new List<Routes>();

	    public virtual IList<Altaprt> Altaprts
	    {
		    get { return _altaprts; }
		    set { _altaprts = value; }
	    }
		private IList<Altaprt> _altaprts = new List<Altaprt>();

	    public virtual IList<Msgdiag> Msgdiags
	    {
		    get { return _msgdiags; }
		    set { _msgdiags = value; }
	    }
		private IList<Msgdiag> _msgdiags = new List<Msgdiag>();

	    /// <summary>
		/// Property for AcfthistId
		/// </summary>
		public virtual Acfthist Acfthist
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for ArchAirlhistId
		/// </summary>
		public virtual Airlhist ArchAirlhist
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for CalcAirlhistId
		/// </summary>
		public virtual Airlhist CalcAirlhist
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for DepAprthistId
		/// </summary>
		public virtual Aprthist DepAprthist
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for DestAprthistId
		/// </summary>
		public virtual Aprthist DestAprthist
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for FactdestAprthistId
		/// </summary>
		public virtual Aprthist FactdestAprthist
		{
			get;
			set;
		}

	    /// <summary>
		/// Property for PlanstatusId
		/// </summary>
		public virtual Planst Planstatus
		{
			get;
			set;
		}

		#endregion

		#region Mapping

	    /// <summary>
		/// NHibernate mapping for PLANARCH
		/// </summary>
		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(
					"<?xml version='1.0' encoding='utf-8' ?>\r\n" +
					"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'\r\n" +
					"                   assembly='" + typeof(Planarch).Assembly.GetName().Name + "'\r\n" +
					"                   namespace='ZENDALOR.NHibernateModel'\r\n" +
					"                   schema='RUSPPVD'\r\n" +
					"                   >\r\n" +
					"  <class name='Planarch'\r\n" +
					"         table='PLANARCH'\r\n" +
					"         >\r\n" +
					"    <id name='PlanarchId'\r\n" +
					"        column='PLANARCH_ID'\r\n" +
					"        >\r\n" +
					"      <generator class='assigned'>\r\n" +
					"      </generator>\r\n" +
					"    </id>\r\n" +
					"    <property name='PlanstatusId'\r\n" +
					"              column='PLANSTATUS'\r\n" +
					"              />\r\n" +
					"    <property name='CalcAirlhistId'\r\n" +
					"              column='CALC_AIRLHIST_ID'\r\n" +
					"              />\r\n" +
					"    <property name='FactdestAprthistId'\r\n" +
					"              column='FACTDEST_APRTHIST_ID'\r\n" +
					"              />\r\n" +
					"    <property name='AcfthistId'\r\n" +
					"              column='ACFTHIST_ID'\r\n" +
					"              />\r\n" +
					"    <property name='DepAprthistId'\r\n" +
					"              column='DEP_APRTHIST_ID'\r\n" +
					"              />\r\n" +
					"    <property name='ArchAirlhistId'\r\n" +
					"              column='ARCH_AIRLHIST_ID'\r\n" +
					"              />\r\n" +
					"    <property name='DestAprthistId'\r\n" +
					"              column='DEST_APRTHIST_ID'\r\n" +
					"              />\r\n" +
					"    <property name='Plansid'\r\n" +
					"              column='PLANSID'\r\n" +
					"              />\r\n" +
					"    <property name='Rplid'\r\n" +
					"              column='RPLID'\r\n" +
					"              />\r\n" +
					"    <property name='PlanflyDate'\r\n" +
					"              column='PLANFLY_DATE'\r\n" +
					"              />\r\n" +
					"    <property name='FlyDate'\r\n" +
					"              column='FLY_DATE'\r\n" +
					"              />\r\n" +
					"    <property name='AcftIdent'\r\n" +
					"              column='ACFT_IDENT'\r\n" +
					"              />\r\n" +
					"    <property name='Isdomintairl'\r\n" +
					"              column='ISDOMINTAIRL'\r\n" +
					"              />\r\n" +
					"    <property name='Isinterflight'\r\n" +
					"              column='ISINTERFLIGHT'\r\n" +
					"              />\r\n" +
					"    <property name='Istransit'\r\n" +
					"              column='ISTRANSIT'\r\n" +
					"              />\r\n" +
					"    <property name='Iszonein'\r\n" +
					"              column='ISZONEIN'\r\n" +
					"              />\r\n" +
					"    <property name='DepTimePlan'\r\n" +
					"              column='DEP_TIME_PLAN'\r\n" +
					"              />\r\n" +
					"    <property name='DepTimeChange'\r\n" +
					"              column='DEP_TIME_CHANGE'\r\n" +
					"              />\r\n" +
					"    <property name='FlyTime'\r\n" +
					"              column='FLY_TIME'\r\n" +
					"              />\r\n" +
					"    <property name='Realdept'\r\n" +
					"              column='REALDEPT'\r\n" +
					"              />\r\n" +
					"    <property name='Landingtime'\r\n" +
					"              column='LANDINGTIME'\r\n" +
					"              />\r\n" +
					"    <property name='Regno'\r\n" +
					"              column='REGNO'\r\n" +
					"              />\r\n" +
					"    <property name='Maximumweight'\r\n" +
					"              column='MAXIMUMWEIGHT'\r\n" +
					"              />\r\n" +
					"    <property name='Passengercount'\r\n" +
					"              column='PASSENGERCOUNT'\r\n" +
					"              />\r\n" +
					"    <property name='Weightcargo'\r\n" +
					"              column='WEIGHTCARGO'\r\n" +
					"              />\r\n" +
					"    <property name='Numberacft'\r\n" +
					"              column='NUMBERACFT'\r\n" +
					"              />\r\n" +
					"    <property name='Numingroup'\r\n" +
					"              column='NUMINGROUP'\r\n" +
					"              />\r\n" +
					"    <property name='Cpduno'\r\n" +
					"              column='CPDUNO'\r\n" +
					"              />\r\n" +
					"    <property name='Routecharges'\r\n" +
					"              column='ROUTECHARGES'\r\n" +
					"              />\r\n" +
					"    <property name='Opr'\r\n" +
					"              column='OPR'\r\n" +
					"              />\r\n" +
					"    <property name='Turbulencecat'\r\n" +
					"              column='TURBULENCECAT'\r\n" +
					"              />\r\n" +
					"    <property name='Equipment'\r\n" +
					"              column='EQUIPMENT'\r\n" +
					"              />\r\n" +
					"    <property name='Planprocess'\r\n" +
					"              column='PLANPROCESS'\r\n" +
					"              />\r\n" +
					"    <property name='Executionplan'\r\n" +
					"              column='EXECUTIONPLAN'\r\n" +
					"              />\r\n" +
					"    <property name='Plansource'\r\n" +
					"              column='PLANSOURCE'\r\n" +
					"              />\r\n" +
					"    <property name='Ruleflight'\r\n" +
					"              column='RULEFLIGHT'\r\n" +
					"              />\r\n" +
					"    <property name='Typeflight'\r\n" +
					"              column='TYPEFLIGHT'\r\n" +
					"              />\r\n" +
					"    <property name='Codevrl'\r\n" +
					"              column='CODEVRL'\r\n" +
					"              />\r\n" +
					"    <property name='Isleader'\r\n" +
					"              column='ISLEADER'\r\n" +
					"              />\r\n" +
					"    <property name='Codebreak'\r\n" +
					"              column='CODEBREAK'\r\n" +
					"              />\r\n" +
					"    <property name='Isrecalculation'\r\n" +
					"              column='ISRECALCULATION'\r\n" +
					"              />\r\n" +
					"    <property name='Includechecktype'\r\n" +
					"              column='INCLUDECHECKTYPE'\r\n" +
					"              />\r\n" +
					"    <property name='Commentplan'\r\n" +
					"              column='COMMENTPLAN'\r\n" +
					"              />\r\n" +
					"    <property name='Remarkplan'\r\n" +
					"              column='REMARKPLAN'\r\n" +
					"              />\r\n" +
					"    <property name='Ontests'\r\n" +
					"              column='ONTESTS'\r\n" +
					"              />\r\n" +
					"    <property name='Offtests'\r\n" +
					"              column='OFFTESTS'\r\n" +
					"              />\r\n" +
					"    <property name='Isdelete'\r\n" +
					"              column='ISDELETE'\r\n" +
					"              />\r\n" +
					"    <property name='Username'\r\n" +
					"              column='USERNAME'\r\n" +
					"              />\r\n" +
					"    <property name='Updatedate'\r\n" +
					"              column='UPDATEDATE'\r\n" +
					"              />\r\n" +
					"    <bag name='PlanTlgs'\r\n" +
					"          inverse='false'\r\n" +
					"          >\r\n" +
					"      <key column='PLANARCH_ID' />\r\n" +
					"      <one-to-many class='PlanTlg' />\r\n" +
					"    </bag>\r\n" +
					"    <bag name='Routes'\r\n" +
					"          inverse='false'\r\n" +
					"          >\r\n" +
					"      <key column='PLANARCH_ID' />\r\n" +
					"      <one-to-many class='Routes' />\r\n" +
					"    </bag>\r\n" +
					"    <bag name='Altaprts'\r\n" +
					"          inverse='false'\r\n" +
					"          >\r\n" +
					"      <key column='PLANARCH_ID' />\r\n" +
					"      <one-to-many class='Altaprt' />\r\n" +
					"    </bag>\r\n" +
					"    <bag name='Msgdiags'\r\n" +
					"          inverse='false'\r\n" +
					"          >\r\n" +
					"      <key column='PLANARCH_ID' />\r\n" +
					"      <one-to-many class='Msgdiag' />\r\n" +
					"    </bag>\r\n" +
					"    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='ArchAirlhist' class='Airlhist' column='ARCH_AIRLHIST_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='CalcAirlhist' class='Airlhist' column='CALC_AIRLHIST_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='DepAprthist' class='Aprthist' column='DEP_APRTHIST_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='DestAprthist' class='Aprthist' column='DEST_APRTHIST_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='FactdestAprthist' class='Aprthist' column='FACTDEST_APRTHIST_ID' insert='false' update='false' />\r\n" +
					"    <many-to-one name='Planstatus' class='Planst' column='PLANSTATUS' insert='false' update='false' />\r\n" +
					"  </class>\r\n" +
					"</hibernate-mapping>");
			}
		}

		#endregion

	}
}
