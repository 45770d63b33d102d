using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel {
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class PlansTactic {
		
		/// <summary>
		/// Идентификатор ПСП [NotNull]
		/// </summary>
		public virtual decimal PlansId { get; set; }
		/// <summary>
		/// Идентификатор состояния [Reference]
		/// </summary>
		public virtual Nullable<decimal> StatesId { get; set; }
		/// <summary>
		/// Идентификатор статуса плана [Reference]
		/// </summary>
		public virtual Nullable<decimal> PlanstsId { get; set; }
		/// <summary>
		/// Идентификатор аэродрома назначения (фактический) [NotNull]
		/// </summary>
		public virtual decimal FactdestAprthistId { get; set; }
		/// <summary>
		/// Идентификатор аэродрома вылета [NotNull]
		/// </summary>
		public virtual decimal DepAprthistId { get; set; }
		/// <summary>
		/// Тип самолета [NotNull]
		/// </summary>
		public virtual string Acfttype { get; set; }
		/// <summary>
		/// Идентификатор основных данных о воздушном судне [Reference]
		/// </summary>
		public virtual Nullable<decimal> AcfthistId { get; set; }
		/// <summary>
		/// Идентификатор аэродрома назначения (плановый) [NotNull]
		/// </summary>
		public virtual decimal DestAprthistId { get; set; }
		/// <summary>
		/// Идентификатор эксплуатанта [Reference]
		/// </summary>
		public virtual Nullable<decimal> AirlhistId { get; set; }
		/// <summary>
		/// Идентификатор таблицы ПСП
		/// </summary>
		public virtual Nullable<decimal> RplId { get; set; }
		/// <summary>
		/// Дата выполнения полета [Reference]
		/// </summary>
		public virtual Nullable<DateTime> PlanflyDate { get; set; }
		/// <summary>
		/// Дата выполнения полета
		/// </summary>
		public virtual Nullable<DateTime> FlyDate { get; set; }
		/// <summary>
		/// Идентификация воздушного судна [Reference]
		/// </summary>
		public virtual string AcftIdent { get; set; }
		/// <summary>
		/// Внутренние/международные перевозки авиакомпании
		/// </summary>
		public virtual Nullable<bool> Isdomintairl { get; set; }
		/// <summary>
		/// Внутренний полет воздушного судна через государственную границу
		/// </summary>
		public virtual Nullable<bool> Isinterflight { get; set; }
		/// <summary>
		/// Полет в пределах РФ воздушного судна зарубежной авиакомпании
		/// </summary>
		public virtual Nullable<bool> Iszonein { get; set; }
		/// <summary>
		/// Транзитный полет воздушного судна через государственную границу
		/// </summary>
		public virtual Nullable<bool> Istransit { get; set; }
		/// <summary>
		/// Плановое время вылета [Reference]
		/// </summary>
		public virtual string DepTimePlan { get; set; }
		/// <summary>
		/// Скорректированное время вылета [Reference]
		/// </summary>
		public virtual string DepTimeChange { get; set; }
		/// <summary>
		/// Время полета самолета [Reference]
		/// </summary>
		public virtual string FlyTime { get; set; }
		/// <summary>
		/// Фактическое время вылета [Reference]
		/// </summary>
		public virtual string Realdept { get; set; }
		/// <summary>
		/// Дата и время вылета [Reference]
		/// </summary>
		public virtual Nullable<DateTime> Depdatetime { get; set; }
		/// <summary>
		/// Дата и время прибытия
		/// </summary>
		public virtual Nullable<DateTime> Landingtime { get; set; }
		/// <summary>
		/// Время прилета [Reference]
		/// </summary>
		public virtual string Arrtime { get; set; }
		/// <summary>
		/// Регистрационный знак воздушного судна [Reference]
		/// </summary>
		public virtual string Regno { get; set; }
		/// <summary>
		/// Максимальный взлетный вес
		/// </summary>
		public virtual Nullable<int> Maximumweight { get; set; }
		/// <summary>
		/// Количество пассажиров
		/// </summary>
		public virtual Nullable<int> Passengercount { get; set; }
		/// <summary>
		/// Вес груза
		/// </summary>
		public virtual Nullable<int> Weightcargo { get; set; }
		/// <summary>
		/// Количество самолетов в группе
		/// </summary>
		public virtual Nullable<int> Numberacft { get; set; }
		/// <summary>
		/// Номер ЦПДУ
		/// </summary>
		public virtual string Cpduno { get; set; }
		/// <summary>
		/// Километровые сборы за аэронавигационное обслуживание [Reference]
		/// </summary>
		public virtual string Routecharges { get; set; }
		/// <summary>
		/// Вид полетов (регулярный/нерегулярный/чартерный)
		/// </summary>
		public virtual string Opr { get; set; }
		/// <summary>
		/// Буквенный индекс, обозначающий оборудование навигационное, посадочное и связное, необходимое при полетах и посадке на ВС, за исключением оборудования, отражаемого в Типе вахтовых групп (пункт 10) Плана полетов. [Reference]
		/// </summary>
		public virtual string Equipment { get; set; }
		/// <summary>
		/// Категория, обозначающая массу ВС, установленную категорией турбуленции в следе при полетах обычной службы воздушного движения и отражаемую в поле 7 сообщения о прибытии [Reference]
		/// </summary>
		public virtual string Turbulencecat { get; set; }
		/// <summary>
		/// Признак ведущего самолета
		/// </summary>
		public virtual Nullable<bool> Isleader { get; set; }
		/// <summary>
		/// Вител. вахтовой группы, состоящей из 2-х ВС, рассматриваемых как единое среднее ВС во время полета
		/// </summary>
		public virtual Nullable<int> Numingroup { get; set; }
		/// <summary>
		/// Идентификатор плана придета
		/// </summary>
		public virtual Nullable<decimal> Planprocess { get; set; }
		/// <summary>
		/// Статус исполнения плана
		/// </summary>
		public virtual Nullable<int> Executionplan { get; set; }
		/// <summary>
		/// Признак того,что ппуч согласован
		/// </summary>
		public virtual Nullable<bool> Iscpdu { get; set; }
		/// <summary>
		/// Признак того,что ппуч согласован
		/// </summary>
		public virtual Nullable<bool> Isppn { get; set; }
		/// <summary>
		/// Признак того,что ппуч согласован
		/// </summary>
		public virtual Nullable<bool> Iscontrol { get; set; }
		/// <summary>
		/// Источник полета
		/// </summary>
		public virtual string Plansource { get; set; }
		/// <summary>
		/// Приоритет полета
		/// </summary>
		public virtual Nullable<int> Priority { get; set; }
		/// <summary>
		/// Тип плана полета (плановый/внеплановый)
		/// </summary>
		public virtual Nullable<bool> Plantype { get; set; }
		/// <summary>
		/// Тип вахтовой группы [Reference]
		/// </summary>
		public virtual string Typeflight { get; set; }
		/// <summary>
		/// Правила выполнения полета [Reference]
		/// </summary>
		public virtual string Ruleflight { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Codevrl { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field10Trnsp { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field15 { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field16Altad1 { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field16Altad2 { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Eet { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Min { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Dof { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Tre { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Typ { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Lce { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Razr { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Ralt { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Rtf { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Rtg { get; set; }
		/// <summary>
		/// ЗАПОЛНЯЕТСЯ ЭКСПЛУАТАНТОМ
		/// </summary>
		public virtual string Field18Fio { get; set; }
		public virtual string Sender { get; set; }
		public virtual Nullable<DateTime> Creationdate { get; set; }
		/// <summary>
		/// Облом
		/// </summary>
		public virtual string Codebreak { get; set; }
		/// <summary>
		/// Обоснование ОВД
		/// </summary>
		public virtual string Remarkplan { get; set; }
		public virtual string Commentplan { get; set; }
		/// <summary>
		/// Признак удаления записи (0/1)
		/// </summary>
		public virtual Nullable<bool> Isdelete { get; set; }
		/// <summary>
		/// Имя авторизированного пользователя
		/// </summary>
		public virtual string Username { get; set; }
		/// <summary>
		/// Дата и время изменения записи
		/// </summary>
		public virtual Nullable<DateTime> Updatedate { get; set; }
		private IList<RoutecompTactic> _routecompTactics = new List<RoutecompTactic>();
		public virtual IList<RoutecompTactic> RoutecompTactics { get { return _routecompTactics; } set { _routecompTactics = value;} }
		private IList<PlansTlg> _plansTlgsByPlans = new List<PlansTlg>();
		public virtual IList<PlansTlg> PlansTlgsByPlans { get { return _plansTlgsByPlans; } set { _plansTlgsByPlans = value;} }
		#region Mapping
		internal static XDocument MappingXml {
			get {
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ZENDALOR.NHibernateModel.PlansTactic).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='PlansTactic'
         table='PLANS_TACTIC'
         >
    <id name='PlansId'
        column='PLANS_ID'
        >
    <generator class='sequence'>
         <param name='sequence'>PLANS_T_SEQUENCE</param>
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
    <property name='Priority'
              column='PRIORITY'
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
    <bag name='RoutecompTactics'
          inverse='true'
          >
      <key column='PLANS_ID' />
      <one-to-many class='RoutecompTactic' />
    </bag>
    <bag name='PlansTlgsByPlans'
          inverse='true'
          >
      <key column='PLANS_ID' />
      <one-to-many class='PlansTlg' />
    </bag>
  </class>
</hibernate-mapping>");
			}
		}
		#endregion
	}
}
