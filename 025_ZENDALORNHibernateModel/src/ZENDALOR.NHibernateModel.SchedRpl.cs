namespace ZENDALOR.NHibernateModel {
    using NHibernate;
    using System.Xml.Linq;
    using System;
    using System.Collections.Generic;

    
    
    /// <summary>
    /// Класс для таблицы БД SCHED_RPL.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
    public class SchedRpl {
        
        private IList<SchedRpl> _schedRpls = new List<SchedRpl>();
        
        private IList<SchedRplRouteComp> _routeComps = new List<SchedRplRouteComp>();
        
        private IList<SchedRplRoute> _schedRplRoutes = new List<SchedRplRoute>();
        
        private IList<SchedPortsTechnical> _schedPortsTechnicals = new List<SchedPortsTechnical>();

        /// <summary>
        /// Идентификатор записи
        /// </summary>
        public virtual decimal RplId { get; set; }

        /// <summary>
        /// Начальный аэродром
        /// </summary>
        public virtual System.Nullable<decimal> BeginAprthistId { get; set; }

        /// <summary>
        /// Ссылка на обратный рейс
        /// </summary>
        public virtual System.Nullable<decimal> RplRplId { get; set; }

        /// <summary>
        /// Ссылка на устаревшую запись
        /// </summary>
        public virtual System.Nullable<decimal> RplHistId { get; set; }

        /// <summary>
        /// Статус плана полетов
        /// </summary>
        public virtual string Planstatus { get; set; }

        /// <summary>
        /// Аэродром вылета
        /// </summary>
        public virtual decimal DepAprthistId { get; set; }

        /// <summary>
        /// Аэродром пребытия
        /// </summary>
        public virtual decimal DestAprthistId { get; set; }

        /// <summary>
        /// Ссылка на из таблицы AIRLHIST
        /// </summary>
        public virtual System.Nullable<decimal> AirlhistId { get; set; }

        /// <summary>
        /// Ссылка на из таблицы ACFTHIST
        /// </summary>
        public virtual System.Nullable<decimal> AcfthistId { get; set; }

        /// <summary>
        /// Ссылка на запись из таблицы STATES
        /// </summary>
        public virtual System.Nullable<decimal> StatesId { get; set; }

        /// <summary>
        /// Позывной
        /// </summary>
        public virtual string FlightCode { get; set; }

        /// <summary>
        /// Позывной обратного рейса
        /// </summary>
        public virtual string FlightCodeBack { get; set; }

        /// <summary>
        /// Flag as to whether the flight is international
        /// </summary>
        public virtual System.Nullable<bool> Isinterflight { get; set; }

        /// <summary>
        /// Flag as to whether the plan given flight over flying
        /// </summary>
        public virtual System.Nullable<bool> Istransit { get; set; }

        /// <summary>
        /// Flag as to whether the plan given flight zone entering
        /// </summary>
        public virtual System.Nullable<bool> Iszonein { get; set; }

        /// <summary>
        /// Ідентифікатор періоду дії плану польотів
        /// </summary>
        public virtual System.Nullable<decimal> PrdRplID { get; set; }

        /// <summary>
        /// Дни недели выполнения полета
        /// </summary>
        public virtual string DepDays { get; set; }

        /// <summary>
        /// Дата начала действия рейса
        /// </summary>
        public virtual System.Nullable<DateTime> FromDate { get; set; }

        /// <summary>
        /// Дата окончания рейса
        /// </summary>
        public virtual System.Nullable<DateTime> UntilDate { get; set; }

        /// <summary>
        /// Flight duration
        /// </summary>
        public virtual string FlyTime { get; set; }

        /// <summary>
        /// Planned departure time
        /// </summary>
        public virtual string DepTimePlan { get; set; }

        /// <summary>
        /// Текст примечания плана полетов
        /// </summary>
        public virtual string Remarks { get; set; }

        /// <summary>
        /// Source plan flights
        /// </summary>
        public virtual string Rplsource { get; set; }

        public virtual System.Nullable<decimal> Planprocess { get; set; }

        public virtual string Codebreak { get; set; }

        /// <summary>
        /// Service comment flight plan
        /// </summary>
        public virtual string Commentplan { get; set; }

        /// <summary>
        /// Sign time limit RPL
        /// </summary>
        public virtual System.Nullable<bool> Istemporal { get; set; }

        /// <summary>
        /// Equipment of the aircraft
        /// </summary>
        public virtual string Equipment { get; set; }

        /// <summary>
        /// RPL category flag
        /// </summary>
        public virtual System.Nullable<bool> Rplcat { get; set; }

        /// <summary>
        /// Flight order
        /// </summary>
        public virtual System.Nullable<decimal> Flyorder { get; set; }

        /// <summary>
        /// Flight start date
        /// </summary>
        public virtual System.Nullable<DateTime> Begindate { get; set; }

        /// <summary>
        /// Flight end date
        /// </summary>
        public virtual System.Nullable<DateTime> Enddate { get; set; }

        /// <summary>
        /// Date flight plan record editing
        /// </summary>
        public virtual System.Nullable<DateTime> RplUpdatedate { get; set; }

        /// <summary>
        /// Флаг является ли рейс ограниченным
        /// </summary>
        public virtual System.Nullable<bool> IsRestricted { get; set; }
        
        /// <summary>
        /// Флаг удаления записи
        /// </summary>
        public virtual System.Nullable<bool> Isdelete { get; set; }

        /// <summary>
        /// Пользователь, изменивший запись
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        /// Дата и время редактирования записи
        /// </summary>
        public virtual System.Nullable<DateTime> Updatedate { get; set; }

        /// <summary>
        /// Объект класса Prdrpl
        /// </summary>
        public virtual Prdrpl NavigationPeriod { get; set; }
        
        /// <summary>
        /// Объект класса Acfthist
        /// </summary>
        public virtual Acfthist Acfthist { get; set; }
        
        /// <summary>
        /// Объект класса Aprthist
        /// </summary>
        public virtual Aprthist Airport_Departure { get; set; }
        
        /// <summary>
        /// Объект класса Aprthist
        /// </summary>
        public virtual Aprthist Airport_Destination { get; set; }

        /// <summary>
        /// Объект класса Aprthist
        /// </summary>
        public virtual Aprthist Airport_First { get; set; }
       
        /// <summary>
        /// Объект класса Airlhist
        /// </summary>
        public virtual Airlhist Airlhist { get; set; }

        /// <summary>
        /// Объект класса Planst
        /// </summary>
        public virtual Planst PlanstatusObj { get; set; }

        /// <summary>
        /// Объект класса SchedRpl
        /// </summary>
        public virtual SchedRpl RplPrev { get; set; }
 
        /// <summary>
        /// Объект класса SchedRpl
        /// </summary>
        public virtual SchedRpl RplBack { get; set; }
        
        /// <summary>
        ///  Одностороння связь один-ко-многим с таблицей SchedRpl.
        /// </summary>
        public virtual IList<SchedRpl> SchedRpls {
            get {
                return this._schedRpls;
            }
            set {
                this._schedRpls = value;
            }
        }

        /// <summary>
        ///  Реверсная связь with SchedRplRouteComp
        /// </summary>
        public virtual IList<SchedRplRouteComp> RouteComps {
            get {
                return this._routeComps;
            }
            set {
                this._routeComps = value;
            }
        }

        /// <summary>
        ///  Реверсная связь с SchedRplRoute
        /// </summary>
        public virtual IList<SchedRplRoute> SchedRplRoutes {
            get {
                return this._schedRplRoutes;
            }
            set {
                this._schedRplRoutes = value;
            }
        }


        /// <summary>
        ///  Реверсная связь с SchedPortsTechnical.
        /// </summary>
        public virtual IList<SchedPortsTechnical> SchedPortsTechnicals {
            get {
                return this._schedPortsTechnicals;
            }
            set {
                this._schedPortsTechnicals = value;
            }
        }

        /// <summary>
        ///  Объект класса SchedRpl
        /// </summary>
        public virtual SchedRpl RplRpl { get; set; }
        
        internal static XDocument MappingXml
        {
            get
            {
            return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedRpl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedRpl'
         table='SCHED_RPL'
         >
    <id name='RplId'
        column='RPL_ID'
        >
    <generator class='sequence'>
                <param name='sequence'>SCHED_RPL_SEQUENCE</param>
    </generator>
    </id>
    <property name='BeginAprthistId'
              column='BEGIN_APRTHIST_ID'
              />
    <property name='RplRplId'
              column='RPL_RPL_ID'
              />
    <property name='RplHistId'
              column='RPL_HIST_ID'
              />
    <property name='Planstatus'
              column='PLANSTATUS'
              />
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='DestAprthistId'
              column='DEST_APRTHIST_ID'
              />
    <property name='AirlhistId'
              column='AIRLHIST_ID'
              />
    <property name='AcfthistId'
              column='ACFTHIST_ID'
              />
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='FlightCode'
              column='FLIGHTCODE'
              />
    <property name='FlightCodeBack'
              column='FLIGHTCODE_BACK'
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
    <property name='PrdRplID'
              column='PRDRPL_ID'
              />
    <property name='DepDays'
              column='DEP_DAYS'
              />
    <property name='FromDate'
              column='FROMDATE'
              />
    <property name='UntilDate'
              column='UNTILDATE'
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
   <property name='IsRestricted'
              column='IsRestricted'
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
    <bag name='SchedRpls' 
    inverse='false' 
    >
      <key column='RPL_RPL_ID' />
      <one-to-many class='SchedRpl' />
    </bag>  
  
    <bag name='SchedRplRoutes'   inverse='true' >
        <key column='RPL_ID' />
        <one-to-many class='SchedRplRoute' />
     </bag>

 
   <bag name='RouteComps' inverse='true'     >
      <key column='RPL_ID' />
      <one-to-many class='SchedRplRouteComp' />
    </bag>

     
    <many-to-one name='NavigationPeriod' class='Prdrpl' column='PRDRPL_ID' insert='false' update='false'/>
    <many-to-one name='Acfthist' class='Acfthist' column='ACFTHIST_ID' insert='false' update='false'/>
    <many-to-one name='Airlhist' class='Airlhist' column='AIRLHIST_ID' insert='false' update='false'/>
    <many-to-one name='Airport_Departure' class='Aprthist' column='DEP_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='Airport_Destination' class='Aprthist' column='DEST_APRTHIST_ID'  insert='false' update='false'/>
    <many-to-one name='Airport_First' class='Aprthist' column='BEGIN_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='PlanstatusObj' class='Planst' column='PLANSTATUS'  insert='false' update='false'/> 
    <many-to-one name='RplBack' class='SchedRpl' column='RPL_RPL_ID' insert='false' update='false' />
    <many-to-one name='RplPrev' class='SchedRpl' column='RPL_HIST_ID' insert='false' update='false' />
    
</class>
</hibernate-mapping>");

            }
        }
    }
}
