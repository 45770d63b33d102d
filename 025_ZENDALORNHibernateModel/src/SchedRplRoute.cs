using System.Xml.Linq;
using System;
using System.CodeDom.Compiler;

namespace ZENDALOR.NHibernateModel
{
	/// <summary>
	/// Represents a SchedRplRoute object.
	/// </summary>
	[GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
	public class SchedRplRoute
	{
		/// <summary>
		/// Gets or sets the RplRouteId property.
		/// </summary>
		public virtual decimal RplRouteId { get; set; }
	
		/// <summary>
		/// Gets or sets the RplId property.
		/// </summary>
		public virtual decimal? RplId { get; set; }
	
		/// <summary>
		/// Gets or sets the RouteMsg property.
		/// </summary>
		public virtual string RouteMsg { get; set; }
	
		/// <summary>
		/// Gets or sets the Ismainroute property.
		/// </summary>
		public virtual bool? Ismainroute { get; set; }
	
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
		/// Gets or sets the Isvalid property.
		/// </summary>
		public virtual bool? Isvalid { get; set; }
	
		/// <summary>
		/// Gets or sets the Eet property.
		/// </summary>
		public virtual string Eet { get; set; }
	
		/// <summary>
		/// Gets or sets the Flylevel property.
		/// </summary>
		public virtual decimal? Flylevel { get; set; }
	
		/// <summary>
		/// Gets or sets the Flylevelunitmark property.
		/// </summary>
		public virtual string Flylevelunitmark { get; set; }
	
		/// <summary>
		/// Gets or sets the Speed property.
		/// </summary>
		public virtual decimal? Speed { get; set; }
	
		/// <summary>
		/// Gets or sets the Speedunitmark property.
		/// </summary>
		public virtual string Speedunitmark { get; set; }
	
		/// <summary>
		/// Gets or sets the PnthistInId property.
		/// </summary>
		public virtual decimal? PnthistInId { get; set; }
	
		/// <summary>
		/// Gets or sets the TimeIn property.
		/// </summary>
		public virtual string TimeIn { get; set; }
	
		/// <summary>
		/// Gets or sets the PnthistOutId property.
		/// </summary>
		public virtual decimal? PnthistOutId { get; set; }
	
		/// <summary>
		/// Gets or sets the TimeOut property.
		/// </summary>
		public virtual string TimeOut { get; set; }
	
		/// <summary>
		/// Gets or sets the ListZC property.
		/// </summary>
		public virtual string ListZC { get; set; }
	
		/// <summary>
		/// Gets or sets the RouteComment property.
		/// </summary>
		public virtual string RouteComment { get; set; }
	
		/// <summary>
		/// Gets or sets the RouteWarning property.
		/// </summary>
		public virtual string RouteWarning { get; set; }
	
		/// <summary>
		/// Gets or sets the GatewayInId property.
		/// </summary>
		public virtual decimal? GatewayInId { get; set; }
	
		/// <summary>
		/// Gets or sets the GatewayOutId property.
		/// </summary>
		public virtual decimal? GatewayOutId { get; set; }
	
		/// <summary>
		/// Gets or sets the Rpl reference.
		/// </summary>
		public virtual SchedRpl Rpl { get; set; }
	
		/// <summary>
		/// Gets or sets the PnthistIn reference.
		/// </summary>
		public virtual Pnthist PnthistIn { get; set; }
	
		/// <summary>
		/// Gets or sets the PnthistOut reference.
		/// </summary>
		public virtual Pnthist PnthistOut { get; set; }
	
		/// <summary>
		/// Gets or sets the Gateway_IN reference.
		/// </summary>
		public virtual Pnthist Gateway_IN { get; set; }
	
		/// <summary>
		/// Gets or sets the Gateway_OUT reference.
		/// </summary>
		public virtual Pnthist Gateway_OUT { get; set; }
	
		#region NHibernate mapping

		internal static XDocument MappingXml
		{
			get
			{
				return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(SchedRplRoute).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='SchedRplRoute'
         table='SCHED_RPL_ROUTE'
         >
    <id name='RplRouteId'
        column='RPL_ROUTE_ID'
        >
      <generator class='sequence'>
               <param name='sequence'>SCHED_RPL_ROUTE_SEQUENCE</param>
      </generator>
    </id>
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='RouteMsg'
              column='ROUTE_MSG'
              />
    <property name='Ismainroute'
              column='ISMAINROUTE'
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
    <property name='Isvalid'
              column='ISVALID'
              />
    <property name='Eet'
              column='EET'
              />
    <property name='Flylevel'
              column='FLYLEVEL'
              />
    <property name='Flylevelunitmark'
              column='FLYLEVELUNITMARK'
              />
    <property name='Speed'
              column='SPEED'
              />
    <property name='Speedunitmark'
              column='SPEEDUNITMARK'
              />
    <property name='PnthistInId'
              column='PNTHIST_IN_ID'
              />
    <property name='TimeIn'
              column='TIME_IN'
              />
    <property name='PnthistOutId'
              column='PNTHIST_OUT_ID'
              />
    <property name='TimeOut'
              column='TIME_OUT'
              />
  <property name='ListZC'
              column='ListZC'
              />
   <property name='RouteComment'
              column='RouteComment'
              />
   <property name='RouteWarning'
              column='RouteWarning'
              />
<property name='GatewayInId'
              column='IN_GATEWAYS_ID'
              />
<property name='GatewayOutId'
              column='OUT_GATEWAYS_ID'
              />


    <many-to-one name='Gateway_IN' class='Pnthist' column='IN_GATEWAYS_ID'  insert='false' update='false' />
    <many-to-one name='Gateway_OUT' class='Pnthist' column='OUT_GATEWAYS_ID'  insert='false' update='false' />
    <many-to-one name='Rpl' class='SchedRpl' column='RPL_ID'  insert='false' update='false'/>
    <many-to-one name='PnthistIn' class='Pnthist' column='PNTHIST_IN_ID'  insert='false' update='false' />
    <many-to-one name='PnthistOut' class='Pnthist' column='PNTHIST_OUT_ID'  insert='false' update='false' />
</class>
</hibernate-mapping>");
			}
		}

		#endregion
	}
}
