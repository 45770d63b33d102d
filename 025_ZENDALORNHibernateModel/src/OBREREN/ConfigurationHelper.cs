/*
 * Builds the NHibernate configuration for the OBREREN entity classes. CreateConfiguration first
 * loads the application's NHibernate settings, then ApplyConfiguration adds each class's mapping
 * XML and finally the assembly's embedded mapping resources. Code that builds its own
 * Configuration can call ApplyConfiguration directly.
 */
namespace ZENDALOR.NHibernateModel.OBREREN
{
    using System.Diagnostics.CodeAnalysis;
    using NHibernate.Cfg;
    using Environment = NHibernate.Cfg.Environment;

    public static class ConfigurationHelper
    {
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Localized NHibernate Exception")]
        public static Configuration CreateConfiguration()
        {
            Configuration nhConfiguration = new Configuration();
            // Configure with no arguments reads the session-factory settings from the
            // application's default NHibernate configuration section or file.
            nhConfiguration.Configure();
			ApplyConfiguration(nhConfiguration);
			return nhConfiguration;
        }
		
		/// <summary>
		/// Registers every OBREREN mapping, then scans this assembly for embedded mapping resources. A
		/// class mapped both here and by a resource is added twice, and NHibernate rejects the
		/// duplicate.
		/// </summary>
		public static void ApplyConfiguration(Configuration configuration)
		{
            // Each MappingXml getter parses a new document whose assembly attribute is the name of
            // the assembly holding the class, so the class names resolve there. ToString turns
            // that document back into text for AddXml.
            configuration.AddXml(AdrCode.MappingXml.ToString());
            configuration.AddXml(TblTstChannel.MappingXml.ToString());
            configuration.AddXml(AdrCollection.MappingXml.ToString());
            configuration.AddXml(AdrIndex.MappingXml.ToString());
            configuration.AddXml(ChannelConfig.MappingXml.ToString());
            configuration.AddXml(MsgTemplate.MappingXml.ToString());
            configuration.AddXml(TblEvent.MappingXml.ToString());
            configuration.AddXml(TblModCheck.MappingXml.ToString());
            configuration.AddXml(TblMsg.MappingXml.ToString());
            configuration.AddXml(TblOperator.MappingXml.ToString());
            configuration.AddXml(TblQueue.MappingXml.ToString());
			configuration.AddAssembly(typeof(ConfigurationHelper).Assembly);
		}
    }
}
