using System.Xml.Linq;
using System;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel
{
	/// <summary>
	/// Represents a SchedInRpl object.
	/// </summary>
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class SchedInRpl
	{
		/// <summary>
		/// Gets or sets the InRplId property.
		/// </summary>
		public virtual decimal InRplId { get; set; }
	
		/// <summary>
		/// Gets or sets the DepAprthistId property.
		/// </summary>
		public virtual decimal? DepAprthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the AirlhistId property.
		/// </summary>
		public virtual decimal? AirlhistId { get; set; }
	
		/// <summary>
		/// Gets or sets the RplFilesId property.
		/// </summary>
		public virtual decimal? RplFilesId { get; set; }
	
		/// <summary>
		/// Gets or sets the InPnthistId property.
		/// </summary>
		public virtual decimal? InPnthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the OutPnthistId property.
		/// </summary>
		public virtual decimal? OutPnthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the RplId property.
		/// </summary>
		public virtual decimal? RplId { get; set; }
	
		/// <summary>
		/// Gets or sets the AcfthistId property.
		/// </summary>
		public virtual decimal? AcfthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the DestAprthistId property.
		/// </summary>
		public virtual decimal? DestAprthistId { get; set; }
	
		/// <summary>
		/// Gets or sets the AcftIdent property.
		/// </summary>
		public virtual string AcftIdent { get; set; }
	
		/// <summary>
		/// Gets or sets the AcftIdentS property.
		/// </summary>
		public virtual string AcftIdentS { get; set; }
	
		/// <summary>
		/// Gets or sets the Fromrpl property.
		/// </summary>
		public virtual DateTime? Fromrpl { get; set; }
	
		/// <summary>
		/// Gets or sets the Untilrpl property.
		/// </summary>
		public virtual DateTime? Untilrpl { get; set; }
	
		/// <summary>
		/// Gets or sets the DepDays property.
		/// </summary>
		public virtual string DepDays { get; set; }
	
		/// <summary>
		/// Gets or sets the DepTimePlan property.
		/// </summary>
		public virtual string DepTimePlan { get; set; }
	
		/// <summary>
		/// Gets or sets the FlyTime property.
		/// </summary>
		public virtual string FlyTime { get; set; }
	
		/// <summary>
		/// Gets or sets the Isinterflight property.
		/// </summary>
		public virtual bool? Isinterflight { get; set; }
	
		/// <summary>
		/// Gets or sets the DepAd property.
		/// </summary>
		public virtual string DepAd { get; set; }
	
		/// <summary>
		/// Gets or sets the DestAd property.
		/// </summary>
		public virtual string DestAd { get; set; }
	
		/// <summary>
		/// Gets or sets the Aircraft property.
		/// </summary>
		public virtual string Aircraft { get; set; }
	
		/// <summary>
		/// Gets or sets the Airline property.
		/// </summary>
		public virtual string Airline { get; set; }
	
		/// <summary>
		/// Gets or sets the RplText property.
		/// </summary>
		public virtual string RplText { get; set; }
	
		/// <summary>
		/// Gets or sets the TxtErr property.
		/// </summary>
		public virtual string TxtErr { get; set; }
	
		/// <summary>
		/// Gets or sets the Action property.
		/// </summary>
		public virtual string Action { get; set; }
	
		/// <summary>
		/// Gets or sets the Fileline property.
		/// </summary>
		public virtual decimal? Fileline { get; set; }
	
		/// <summary>
		/// Gets or sets the RoutecrtIsn property.
		/// </summary>
		public virtual decimal? RoutecrtIsn { get; set; }
	
		/// <summary>
		/// Gets or sets the DomesticIsn property.
		/// </summary>
		public virtual decimal? DomesticIsn { get; set; }
	
		/// <summary>
		/// Gets or sets the InterIsn property.
		/// </summary>
		public virtual decimal? InterIsn { get; set; }
	
		/// <summary>
		/// Gets or sets the Routemessage property.
		/// </summary>
		public virtual string Routemessage { get; set; }
	
		/// <summary>
		/// Gets or sets the Eet property.
		/// </summary>
		public virtual string Eet { get; set; }
	
		/// <summary>
		/// Gets or sets the PointIn property.
		/// </summary>
		public virtual string PointIn { get; set; }
	
		/// <summary>
		/// Gets or sets the PointOut property.
		/// </summary>
		public virtual string PointOut { get; set; }
	
		/// <summary>
		/// Gets or sets the Flylevel property.
		/// </summary>
		public virtual decimal? Flylevel { get; set; }
	
		/// <summary>
		/// Gets or sets the Speed property.
		/// </summary>
		public virtual decimal? Speed { get; set; }
	
		/// <summary>
		/// Gets or sets the TimeIn property.
		/// </summary>
		public virtual string TimeIn { get; set; }
	
		/// <summary>
		/// Gets or sets the TimeOut property.
		/// </summary>
		public virtual string TimeOut { get; set; }
	
		/// <summary>
		/// Gets or sets the PointsInOut property.
		/// </summary>
		public virtual string PointsInOut { get; set; }
	
		/// <summary>
		/// Gets or sets the Equipment property.
		/// </summary>
		public virtual string Equipment { get; set; }
	
		/// <summary>
		/// Gets or sets the Planprocess property.
		/// </summary>
		public virtual decimal? Planprocess { get; set; }
	
		/// <summary>
		/// Gets or sets the Sts property.
		/// </summary>
		public virtual bool? Sts { get; set; }
	
		/// <summary>
		/// Gets or sets the Isdelete property.
		/// </summary>
		public virtual bool? Isdelete { get; set; }
	
		/// <summary>
		/// Gets or sets the Username property.
		/// </summary>
		public virtual string Username { get; set; }
	
		/// <summary>
		/// Gets or sets the Updatedate property.
		/// </summary>
		public virtual DateTime? Updatedate { get; set; }
	
		/// <summary>
		/// Gets or sets the RplFiles reference.
		/// </summary>
		public virtual SchedRplFile RplFiles { get; set; }
	
		#region NHibernate mapping

		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedInRpl).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedInRpl'
         table='SCHED_IN_RPL'
         >
    <id name='InRplId'
        column='IN_RPL_ID'
        >
      <generator class='identity'>
      </generator>
    </id>
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='AirlhistId'
              column='AIRLHIST_ID'
              />
    <property name='RplFilesId'
              column='RPL_FILES_ID'
              />
    <property name='InPnthistId'
              column='IN_PNTHIST_ID'
              />
    <property name='OutPnthistId'
              column='OUT_PNTHIST_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='AcfthistId'
              column='ACFTHIST_ID'
              />
    <property name='DestAprthistId'
              column='DEST_APRTHIST_ID'
              />
    <property name='AcftIdent'
              column='ACFT_IDENT'
              />
    <property name='AcftIdentS'
              column='ACFT_IDENT_S'
              />
    <property name='Fromrpl'
              column='FROMRPL'
              />
    <property name='Untilrpl'
              column='UNTILRPL'
              />
    <property name='DepDays'
              column='DEP_DAYS'
              />
    <property name='DepTimePlan'
              column='DEP_TIME_PLAN'
              />
    <property name='FlyTime'
              column='FLY_TIME'
              />
    <property name='Isinterflight'
              column='ISINTERFLIGHT'
              />
    <property name='DepAd'
              column='DEP_AD'
              />
    <property name='DestAd'
              column='DEST_AD'
              />
    <property name='Aircraft'
              column='AIRCRAFT'
              />
    <property name='Airline'
              column='AIRLINE'
              />
    <property name='RplText'
              column='RPL_TEXT'
              />
    <property name='TxtErr'
              column='TXT_ERR'
              />
    <property name='Action'
              column='ACTION'
              />
    <property name='Fileline'
              column='FILELINE'
              />
    <property name='RoutecrtIsn'
              column='ROUTECRT_ISN'
              />
    <property name='DomesticIsn'
              column='DOMESTIC_ISN'
              />
    <property name='InterIsn'
              column='INTER_ISN'
              />
    <property name='Routemessage'
              column='ROUTEMESSAGE'
              />
    <property name='Eet'
              column='EET'
              />
    <property name='PointIn'
              column='POINT_IN'
              />
    <property name='PointOut'
              column='POINT_OUT'
              />
    <property name='Flylevel'
              column='FLYLEVEL'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='TimeIn'
              column='TIME_IN'
              />
    <property name='TimeOut'
              column='TIME_OUT'
              />
    <property name='PointsInOut'
              column='POINTS_IN_OUT'
              />
    <property name='Equipment'
              column='EQUIPMENT'
              />
    <property name='Planprocess'
              column='PLANPROCESS'
              />
    <property name='Sts'
              column='STS'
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
    <many-to-one name='RplFiles' class='SchedRplFile' column='RPL_FILES_ID'  insert='false' update='false' />
  </class>
</hibernate-mapping>");
			}
		}

		#endregion
	}
}
