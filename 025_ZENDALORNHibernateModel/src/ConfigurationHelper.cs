/*
 * Builds the NHibernate configuration for this model. CreateConfiguration makes a Configuration,
 * loads its settings through Configure, then passes it to ApplyConfiguration. ApplyConfiguration
 * registers one class mapping per entity, then the assembly's embedded mappings. Each mapping
 * arrives as XML text from an entity's internal static MappingXml property, which parses a fresh
 * XDocument on every read, so nothing is cached or shared between calls. No session factory is
 * built here; that is left to whoever receives the Configuration.
 */
namespace ZENDALOR.NHibernateModel
{
	/// <summary>
	/// Has no state: the field region is empty, so each call works only on the Configuration it
	/// creates or is given.
	/// </summary>
	public static class ConfigurationHelper
	{
		#region Private fields
		#endregion
		
		#region Public methods
		
		/// <summary>
		/// Use this when settings come from the default NHibernate configuration source. Callers
		/// that assemble settings in code can build their own Configuration and pass it to
		/// ApplyConfiguration instead.
		/// </summary>
		public static NHibernate.Cfg.Configuration CreateConfiguration()
		{
			NHibernate.Cfg.Configuration configuration = 
				new NHibernate.Cfg.Configuration();
			// Reads connection and dialect settings from the application's default NHibernate
			// configuration before any mapping is added; ApplyConfiguration supplies no such
			// settings itself.
			configuration.Configure();
			ApplyConfiguration(configuration);
			// Returned with every mapping registered but without a session factory.
			return configuration;
		}
		
		/// <summary>
		/// Adds the mappings to a Configuration that may already hold settings. Calling it twice on
		/// the same Configuration adds each class a second time, which NHibernate rejects as a
		/// duplicate mapping.
		/// </summary>
		public static void ApplyConfiguration(NHibernate.Cfg.Configuration configuration)
		{
			// Each MappingXml getter parses a new XDocument on every call. The namespace attribute
			// is cut from the type's full name, so ZENDALOR.NHibernateModel.MeteoConfig yields
			// ZENDALOR.NHibernateModel. Every mapping names its schema (RUSPPVD, PTAPPVD or NORIS),
			// and moving a class to another namespace changes its mapping with it.
			configuration.AddXml(Acftgrp.MappingXml.ToString());
			// XDocument.ToString writes the element tree without the XML declaration, so AddXml
			// gets the hibernate-mapping element alone, carrying the assembly, namespace and
			// schema attributes the getter computed.
			configuration.AddXml(Zc.MappingXml.ToString());
			configuration.AddXml(Acfthist.MappingXml.ToString());
			configuration.AddXml(Acftmod.MappingXml.ToString());
			configuration.AddXml(AcftGrp.MappingXml.ToString());
			configuration.AddXml(Addairitem.MappingXml.ToString());
			configuration.AddXml(Addairitemappl.MappingXml.ToString());
			configuration.AddXml(Adraftn.MappingXml.ToString());
			configuration.AddXml(Adrctg.MappingXml.ToString());
			configuration.AddXml(Adrelm.MappingXml.ToString());
			configuration.AddXml(Adrgrp.MappingXml.ToString());
			configuration.AddXml(Adrtlg.MappingXml.ToString());
			configuration.AddXml(Aftnsitum.MappingXml.ToString());
			configuration.AddXml(Aircraft.MappingXml.ToString());
			configuration.AddXml(Airitem.MappingXml.ToString());
			configuration.AddXml(Airlbase.MappingXml.ToString());
			configuration.AddXml(Airlchrt.MappingXml.ToString());
			configuration.AddXml(Airlden.MappingXml.ToString());
			configuration.AddXml(Airldoc.MappingXml.ToString());
			configuration.AddXml(Airlflt.MappingXml.ToString());
			configuration.AddXml(Airlhist.MappingXml.ToString());
			configuration.AddXml(Airline.MappingXml.ToString());
			configuration.AddXml(Airlvrf.MappingXml.ToString());
			configuration.AddXml(Airport.MappingXml.ToString());
			configuration.AddXml(Airway.MappingXml.ToString());
			configuration.AddXml(Airwsegm.MappingXml.ToString());
			configuration.AddXml(Altacft.MappingXml.ToString());
			configuration.AddXml(Altaprt.MappingXml.ToString());
			configuration.AddXml(Altregno.MappingXml.ToString());
			configuration.AddXml(Appcontr.MappingXml.ToString());
			configuration.AddXml(Aprtcla.MappingXml.ToString());
			configuration.AddXml(Aprthist.MappingXml.ToString());
			configuration.AddXml(AprtV.MappingXml.ToString());
			configuration.AddXml(Archinq.MappingXml.ToString());
			configuration.AddXml(Archrept.MappingXml.ToString());
			configuration.AddXml(Ardmcla.MappingXml.ToString());
			configuration.AddXml(Arzcor.MappingXml.ToString());
			configuration.AddXml(Arzinout.MappingXml.ToString());
			configuration.AddXml(Assign.MappingXml.ToString());
			configuration.AddXml(Avadmin.MappingXml.ToString());
			configuration.AddXml(AvstType.MappingXml.ToString());
			configuration.AddXml(Bestfl.MappingXml.ToString());
			configuration.AddXml(Brdparm.MappingXml.ToString());
			configuration.AddXml(Brdpnt.MappingXml.ToString());
			configuration.AddXml(Brdzone.MappingXml.ToString());
			configuration.AddXml(Cestatus.MappingXml.ToString());
			configuration.AddXml(Clairac.MappingXml.ToString());
			configuration.AddXml(Clientgrp.MappingXml.ToString());
			configuration.AddXml(ClientgrpTlg.MappingXml.ToString());
			configuration.AddXml(Commtech.MappingXml.ToString());
			configuration.AddXml(Contrelm.MappingXml.ToString());
			configuration.AddXml(Contrshd.MappingXml.ToString());
			configuration.AddXml(Contrtype.MappingXml.ToString());
			configuration.AddXml(Contrweb.MappingXml.ToString());
			configuration.AddXml(Crtfile.MappingXml.ToString());
			configuration.AddXml(Ctgfmt.MappingXml.ToString());
			configuration.AddXml(Currrekv.MappingXml.ToString());
			configuration.AddXml(Datacla.MappingXml.ToString());
			configuration.AddXml(Datactg.MappingXml.ToString());
			configuration.AddXml(Datafield.MappingXml.ToString());
			configuration.AddXml(Datafmt.MappingXml.ToString());
			configuration.AddXml(Daterang.MappingXml.ToString());
			configuration.AddXml(DayProt.MappingXml.ToString());
			configuration.AddXml(Depart.MappingXml.ToString());
			configuration.AddXml(Dtaclsusr.MappingXml.ToString());
			configuration.AddXml(Eaddress.MappingXml.ToString());
			configuration.AddXml(Elmfmt.MappingXml.ToString());
			configuration.AddXml(Email.MappingXml.ToString());
			configuration.AddXml(Employee.MappingXml.ToString());
			configuration.AddXml(Emplrank.MappingXml.ToString());
			configuration.AddXml(Emsg.MappingXml.ToString());
			configuration.AddXml(Enterdoc.MappingXml.ToString());
			configuration.AddXml(Enterpr.MappingXml.ToString());
			configuration.AddXml(EnterAp.MappingXml.ToString());
			configuration.AddXml(EnterLcp.MappingXml.ToString());
			configuration.AddXml(EnterRc.MappingXml.ToString());
			configuration.AddXml(Facility.MappingXml.ToString());
			configuration.AddXml(Fir.MappingXml.ToString());
			configuration.AddXml(Fleet.MappingXml.ToString());
			configuration.AddXml(Fllevel.MappingXml.ToString());
			configuration.AddXml(Frecwork.MappingXml.ToString());
			configuration.AddXml(Frrpl.MappingXml.ToString());
			configuration.AddXml(Fuelflow.MappingXml.ToString());
			configuration.AddXml(Grpadr.MappingXml.ToString());
			configuration.AddXml(Grppatt.MappingXml.ToString());
			configuration.AddXml(Holiday.MappingXml.ToString());
			configuration.AddXml(Inout.MappingXml.ToString());
			configuration.AddXml(Interorg.MappingXml.ToString());
			configuration.AddXml(Intrekv.MappingXml.ToString());
			configuration.AddXml(InRpl.MappingXml.ToString());
			configuration.AddXml(InRplPm.MappingXml.ToString());
			configuration.AddXml(Lcp.MappingXml.ToString());
			configuration.AddXml(Licence.MappingXml.ToString());
			configuration.AddXml(Licroute.MappingXml.ToString());
			configuration.AddXml(Licterm.MappingXml.ToString());
			configuration.AddXml(LicAcft.MappingXml.ToString());
			configuration.AddXml(Limcomp.MappingXml.ToString());
			configuration.AddXml(Limdep.MappingXml.ToString());
			configuration.AddXml(Msgdiag.MappingXml.ToString());
			configuration.AddXml(Msgerr.MappingXml.ToString());
			configuration.AddXml(Msgtype.MappingXml.ToString());
			configuration.AddXml(Notam.MappingXml.ToString());
			configuration.AddXml(Notamcat.MappingXml.ToString());
			configuration.AddXml(Notamobc.MappingXml.ToString());
			configuration.AddXml(Notamobj.MappingXml.ToString());
			configuration.AddXml(Notamsbc.MappingXml.ToString());
			configuration.AddXml(Notamsob.MappingXml.ToString());
			configuration.AddXml(Organiz.MappingXml.ToString());
			configuration.AddXml(Orgform.MappingXml.ToString());
			configuration.AddXml(Ownrtype.MappingXml.ToString());
			configuration.AddXml(Paramfct.MappingXml.ToString());
			configuration.AddXml(Paramfrm.MappingXml.ToString());
			configuration.AddXml(Parminq.MappingXml.ToString());
			configuration.AddXml(Parmrept.MappingXml.ToString());
			configuration.AddXml(Pattmsg.MappingXml.ToString());
			configuration.AddXml(Patttype.MappingXml.ToString());
			configuration.AddXml(Planarch.MappingXml.ToString());
			configuration.AddXml(Plan.MappingXml.ToString());
			configuration.AddXml(Planst.MappingXml.ToString());
			configuration.AddXml(PlanTlg.MappingXml.ToString());
			configuration.AddXml(Plotfile.MappingXml.ToString());
			configuration.AddXml(Plot.MappingXml.ToString());
			configuration.AddXml(Pnthist.MappingXml.ToString());
			configuration.AddXml(Point.MappingXml.ToString());
			configuration.AddXml(Prdrpl.MappingXml.ToString());
			configuration.AddXml(Prmatmo.MappingXml.ToString());
			configuration.AddXml(Prmprfl.MappingXml.ToString());
			configuration.AddXml(Rdxsess.MappingXml.ToString());
			configuration.AddXml(Recovery.MappingXml.ToString());
			configuration.AddXml(Recvitem.MappingXml.ToString());
			configuration.AddXml(Regctrl.MappingXml.ToString());
			configuration.AddXml(Rnwchr.MappingXml.ToString());
			configuration.AddXml(Routcomp.MappingXml.ToString());
			configuration.AddXml(Routcompfact.MappingXml.ToString());
			configuration.AddXml(Route.MappingXml.ToString());
			configuration.AddXml(Routes.MappingXml.ToString());
			configuration.AddXml(RoutesNoplan.MappingXml.ToString());
			configuration.AddXml(Rpl.MappingXml.ToString());
			configuration.AddXml(Rplarch.MappingXml.ToString());
			configuration.AddXml(Rplcrthist.MappingXml.ToString());
			configuration.AddXml(Rplinlim.MappingXml.ToString());
			configuration.AddXml(RplTlg.MappingXml.ToString());
			configuration.AddXml(RsstType.MappingXml.ToString());
			configuration.AddXml(Rstrarea.MappingXml.ToString());
			configuration.AddXml(Rulelevl.MappingXml.ToString());
			configuration.AddXml(Runway.MappingXml.ToString());
			configuration.AddXml(Secnorm.MappingXml.ToString());
			configuration.AddXml(Sector.MappingXml.ToString());
			configuration.AddXml(Segment.MappingXml.ToString());
			configuration.AddXml(Segmhist.MappingXml.ToString());
			configuration.AddXml(Segmsec.MappingXml.ToString());
			configuration.AddXml(Sid.MappingXml.ToString());
			configuration.AddXml(Spcclass.MappingXml.ToString());
			configuration.AddXml(Speedv.MappingXml.ToString());
			configuration.AddXml(SpeedMah.MappingXml.ToString());
			configuration.AddXml(Star.MappingXml.ToString());
			configuration.AddXml(Stategrp.MappingXml.ToString());
			configuration.AddXml(State.MappingXml.ToString());
			configuration.AddXml(StatGrp.MappingXml.ToString());
			configuration.AddXml(Tabblob.MappingXml.ToString());
			configuration.AddXml(Telfax.MappingXml.ToString());
			configuration.AddXml(Timerang.MappingXml.ToString());
			configuration.AddXml(Timezone.MappingXml.ToString());
			configuration.AddXml(Tlgaftn.MappingXml.ToString());
			configuration.AddXml(Tlgfrmt.MappingXml.ToString());
			configuration.AddXml(Tlgqueue.MappingXml.ToString());
			configuration.AddXml(Tlgtype.MappingXml.ToString());
			configuration.AddXml(Town.MappingXml.ToString());
			configuration.AddXml(Trnsmsg.MappingXml.ToString());
			configuration.AddXml(Trnsuser.MappingXml.ToString());
			configuration.AddXml(Userclientgrp.MappingXml.ToString());
			configuration.AddXml(Usereaddress.MappingXml.ToString());
			configuration.AddXml(Webadre.MappingXml.ToString());
			configuration.AddXml(Webuser.MappingXml.ToString());
			configuration.AddXml(Webusertype.MappingXml.ToString());
			configuration.AddXml(RoutecompStrateg.MappingXml.ToString());
			configuration.AddXml(PlansStrateg.MappingXml.ToString());
			configuration.AddXml(Plan_sts.MappingXml.ToString());
			configuration.AddXml(PlansTactic.MappingXml.ToString());
			configuration.AddXml(RoutecompTactic.MappingXml.ToString());
			configuration.AddXml(SchedAlternateAcft.MappingXml.ToString());
			configuration.AddXml(SchedInRpl.MappingXml.ToString());
			configuration.AddXml(SchedRpl.MappingXml.ToString());
			configuration.AddXml(SchedRplRouteComp.MappingXml.ToString());
			configuration.AddXml(SchedPortsTechnical.MappingXml.ToString());
			configuration.AddXml(SchedRplarch.MappingXml.ToString());
			configuration.AddXml(SchedRplfileshist.MappingXml.ToString());
			configuration.AddXml(SchedRplFile.MappingXml.ToString());
			configuration.AddXml(SchedRplRoute.MappingXml.ToString());
			configuration.AddXml(TransferBoundary.MappingXml.ToString());
			configuration.AddXml(Telegram.MappingXml.ToString());
			configuration.AddXml(PlansTlg.MappingXml.ToString());
			configuration.AddXml(Sidr.MappingXml.ToString());
			configuration.AddXml(Starr.MappingXml.ToString());
			configuration.AddXml(MeteoCalc.MappingXml.ToString());
			configuration.AddXml(MeteoStat.MappingXml.ToString());
			configuration.AddXml(MeteoClim.MappingXml.ToString());
			// MeteoConfig's MCONF_ID uses the trigger-identity generator: a database trigger fills
			// the key on insert and NHibernate reads it back. MConfId therefore holds its real
			// value only after the save.
			configuration.AddXml(MeteoConfig.MappingXml.ToString());
			// MeteoData's MD_ID comes from the sequence METEO_DATA_PK_SEQ. Its MeteoConfig and
			// Cells references are mapped with insert and update off, and the matching bags on
			// MeteoConfig and Cells are inverse, so only the plain MConfId and CellId properties
			// write MCONF_ID and CELL_ID. For example, a MeteoData with CellId = 42 added to
			// another cell's MeteoData list is still saved against cell 42, and adding it to a
			// list without setting CellId writes no link at all.
			configuration.AddXml(MeteoData.MappingXml.ToString());
			// Cells uses an assigned identifier, so the caller must set CellId before saving;
			// NHibernate generates nothing for CELL_ID. Its four bags are inverse and keyed on
			// CELL_ID, so they only read rows that name the cell.
			configuration.AddXml(Cells.MappingXml.ToString());
			// MeteoTstConfig mirrors MeteoConfig on METEO_TST_CONFIG with the same
			// trigger-identity key. Its test bag holds MeteoTstData, but it also keeps bags of
			// MeteoCalc, MeteoClim and MeteoStat keyed on MCONF_ID. Cells has no bag for
			// MeteoTstData, so a test row reaches its cell only through MeteoTstData.Cells.
			configuration.AddXml(MeteoTstConfig.MappingXml.ToString());
			// MeteoTstData takes MD_ID from METEO_TST_DATA_PK_SEQ. Its numeric properties are
			// plain value types where MeteoData's are nullable, so they have no way to carry a
			// NULL from U, V, HEIGHT, FORECAST, CELL_ID or MCONF_ID.
			configuration.AddXml(MeteoTstData.MappingXml.ToString());
			// AddAssembly also adds every embedded resource in this assembly whose name ends in
			// .hbm.xml. A class mapped there and through AddXml above would be registered twice.
			configuration.AddAssembly(typeof(ConfigurationHelper).Assembly);
		}
		#endregion
		
		#region private methods
		#endregion
	}
}
