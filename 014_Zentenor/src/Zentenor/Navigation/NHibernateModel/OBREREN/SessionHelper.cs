/*
 * Builds a single NHibernate session factory once per application domain and hands out sessions
 * from it.
 */
#region

using NHibernate;
using NHibernate.Cfg;
using ZENDALOR.NHibernateModel.OBREREN;

#endregion

namespace Zentenor.Navigation.NHibernateModel.OBREREN
{
    public static class SessionHelper
    {
        #region Settings

        private static ISessionFactory _sessionFactory;
        private static Configuration _configuration;

        public static ISessionFactory SessionFactory
        {
            get
            {
                return _sessionFactory;
            }
        }

        public static ISession OpenSession
        {
            get
            {
                // Each read opens a new session, which the caller owns and must dispose.
                return _sessionFactory.OpenSession();
            }
        }

        public static Configuration Configuration
        {
            get
            {
                return _configuration;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Runs once, before first use of any member. Configure must come before
        /// BuildSessionFactory, because the factory takes the settings present at build time. If
        /// any step throws, the type stays unusable and later accesses throw
        /// TypeInitializationException.
        /// </summary>
        static SessionHelper()
        {
            _configuration = ConfigurationHelper.CreateConfiguration();
            _configuration.Configure();
            _sessionFactory = _configuration.BuildSessionFactory();
        }

        #endregion
    }
}
