/*
 * Builds a single NHibernate session factory once, on first use of any member, and hands out
 * sessions from it. The configuration comes from ConfigurationHelper and is filled from the
 * configuration file. Its connection driver is then overridden before the factory is built, so the
 * override takes effect.
 */
using NHibernate;
using NHibernate.Cfg;
using ZENDALOR.NHibernateModel;
using NHibernate.Criterion;
using NHibernate.Event;
using BaseCommonLibrary;

namespace Zentenor.Navigation.NHibernateModel
{
    public static class SessionHelper
    {
        private static ISessionFactory _sessionFactory;
        private static Configuration _configuration;

        public static ISessionFactory SessionFactory
        {
            get { return _sessionFactory; }
        }

        public static ISession OpenSession
        {
            // Although this is a property, each read opens a new session, which the caller owns
            // and must dispose.
            get { return _sessionFactory.OpenSession(); }
        }

        public static Configuration Configuration
        {
            get { return _configuration; }
        }

        static SessionHelper()
        {
            _configuration = ConfigurationHelper.CreateConfiguration();
            _configuration.Configure();
            // 014's sessions reach the Oracle database through Devart dotConnect (the Devart
            // stand-in in stubs/Devart.Data.Oracle, over the PostgreSQL that hibernate.cfg.xml names)
            _configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(Devart.Data.Oracle.OracleNHibernateDriver).AssemblyQualifiedName);
            _sessionFactory = _configuration.BuildSessionFactory();
        }
    }
}
