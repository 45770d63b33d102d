/*
 * Saves NHibernate-mapped entities to PostgreSQL in one session and transaction, then reads them
 * back in a new session. The first two tests share one lazily built session factory. The third
 * builds its own Configuration and expects a second application of the mappings to fail.
 */
using System;
using NHibernate;
using NHibernate.Cfg;
using ZENDALOR.NHibernateModel;
using Xunit;

namespace Tests
{
	// Needs PostgreSQL on 127.0.0.1 with db/oracle_pg.sql loaded (db/postgres-setup.sh).
	public class NHibernateModelTests
	{
		// Sessions as 014's SessionHelper opens them for the programs (through the Devart driver).
		private static readonly Lazy<ISessionFactory> Factory =
			new Lazy<ISessionFactory>(() => Zentenor.Navigation.NHibernateModel.SessionHelper.SessionFactory);

		[Fact]
		public void FlightPlanWithSequenceIdAndAirportHistoryLoadBack()
		{
			// Ticks modulo 1,000,000,000 give a key that changes from run to run, so reruns insert
			// new rows.
			decimal key = DateTime.UtcNow.Ticks % 1000000000;
			object planId;
			using (ISession session = Factory.Value.OpenSession())
			using (ITransaction tx = session.BeginTransaction())
			{
				// One key serves all three rows, which link to each other by that key.
				session.Save(new State { StatesId = key, Namelat = "RUSSIA" });
				session.Save(new Airport { AirportsId = key, StatesId = key, Namelat = "SHEREMETYEVO" });
				session.Save(new Aprthist { AprthistId = key, AirportsId = key, Icaolat4 = "UUEE" });
				// The plan's id is left unset; Save returns the id the mapping generates.
				planId = session.Save(new PlansTactic { AcftIdent = "AFL123", Acfttype = "A320", DepAprthistId = key,
					DestAprthistId = key, FactdestAprthistId = key, FlyDate = new DateTime(2024, 5, 1) });
				tx.Commit();
			}
			Assert.True((decimal)planId > 0);
			// A new session has an empty cache, so Get reads from the database.
			using (ISession session = Factory.Value.OpenSession())
			{
				PlansTactic plan = session.Get<PlansTactic>(planId);
				Assert.Equal("AFL123", plan.AcftIdent);
				Assert.Equal(new DateTime(2024, 5, 1), plan.FlyDate);
				Aprthist history = session.Get<Aprthist>(key);
				Assert.Equal("UUEE", history.Icaolat4);
				// Reaches the state through the history's airport.
				Assert.Equal("RUSSIA", history.Airports.States.Namelat);
			}
		}

		[Fact]
		public void MeteoConfigKeyComesFromTheDatabase()
		{
			// The -1 key is expected to be replaced on this same object by a positive database key
			// when Save runs.
			var config = new MeteoConfig { MConfId = -1, NetType = 1, WhereFrom = "GRIB", ReceiptTime = new DateTime(2024, 5, 1, 6, 0, 0), Status = "N" };
			using (ISession session = Factory.Value.OpenSession())
			using (ITransaction tx = session.BeginTransaction())
			{
				session.Save(config);
				tx.Commit();
			}
			Assert.True(config.MConfId > 0);
			using (ISession session = Factory.Value.OpenSession())
				Assert.Equal("GRIB", session.Get<MeteoConfig>(config.MConfId).WhereFrom);
		}

		[Fact]
		public void MappingsAppliedTwiceAreRejected()
		{
			var configuration = new Configuration();
			ConfigurationHelper.ApplyConfiguration(configuration);
			MappingException error = Assert.ThrowsAny<MappingException>(() => ConfigurationHelper.ApplyConfiguration(configuration));
			// The duplicate error may come wrapped, so the inner exception is checked when there
			// is one.
			Assert.IsType<DuplicateMappingException>(error.InnerException ?? error);
		}
	}
}
