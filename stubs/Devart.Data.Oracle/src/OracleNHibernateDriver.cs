// Stand-in for the NHibernate driver over Devart dotConnect for Oracle that 014's sessions ran on
// (MeteoDataConnection and AtfcmConnection use the session's connection as a Devart OracleConnection):
// NHibernate's Npgsql driver with the Devart stand-in's connection and command, so that the given
// Oracle SQL of 014's native queries reaches PostgreSQL as OracleCommand passes it on.
using System.Data.Common;

namespace Devart.Data.Oracle
{
	public class OracleNHibernateDriver : NHibernate.Driver.NpgsqlDriver
	{
		public override DbConnection CreateConnection()
		{
			return new OracleConnection();
		}

		public override DbCommand CreateCommand()
		{
			return new OracleCommand();
		}
	}
}
