/*
 * Gives typed LINQ to SQL access to the navigation tables. A caller builds the context from a
 * connection string or an open IDbConnection, optionally with its own MappingSource. Queries
 * written against the table properties are then turned by DataContext into SQL for the database
 * named in the attribute.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Zentenor.Navigation
{
	/// <summary>
	/// Typed LINQ to SQL context over the "zentenor" database; each property returns the table for its
	/// mapped record type.
	/// </summary>
	[Database(Name = "zentenor")]
	public class Zentenor : DataContext
	{
		#region Конструктор

		/// <summary>
		/// Without a MappingSource argument, the base DataContext reads the table and column
		/// mappings from the attributes on the record types.
		/// </summary>
		public Zentenor(string connectionString) : base(connectionString) { }

		public Zentenor(System.Data.IDbConnection connection) : base(connection) { }

		/// <summary>
		/// When a MappingSource such as an XML mapping is passed, every table of this context uses
		/// that source's mappings instead of the attributes.
		/// </summary>
		public Zentenor(string connection, MappingSource mappingSource) : base(connection, mappingSource) { }

		public Zentenor(System.Data.IDbConnection connection, MappingSource mappingSource) : base(connection, mappingSource) { }
		#endregion

		#region Таблицы
		/// <summary>
		/// The type parameter decides which table is queried.
		/// </summary>
		public Table<NavaidRecord> VorRecords
		{
			get
			{
				return this.GetTable<NavaidRecord>();
			}
		}

		/// <summary>
		/// Rows come from the table mapped to VorNdbRecord, which is the same type the loader
		/// queries in its second navaid pass.
		/// </summary>
		public Table<VorNdbRecord> NdbRecords
		{
			get
			{
				return this.GetTable<VorNdbRecord>();
			}
		}

		public Table<WaypointRecord> WaypointRecords
		{
			get
			{
				return this.GetTable<WaypointRecord>();
			}
		}

		public Table<AirwayLegRecord> AirwayLegRecords
		{
			get
			{
				return this.GetTable<AirwayLegRecord>();
			}
		}

		public Table<Airport2> AirportRecords
		{
			get
			{
				return this.GetTable<Airport2>();
			}
		}

		public Table<Gate> GateRecords
		{
			get
			{
				return this.GetTable<Gate>();
			}
		}

		/// <summary>
		/// Returns ZentenorPcRecord rows, and no other property of this context exposes that type.
		/// </summary>
		public Table<ZentenorPcRecord> TerminalWaypointRecords
		{
			get
			{
				return this.GetTable<ZentenorPcRecord>();
			}
		}

		/// <summary>
		/// This property returns ProcedureRecord rows; queries through it use the
		/// ProcedureRecord mapping.
		/// </summary>
		public Table<ProcedureRecord> SidRecords
		{
			get
			{
				return this.GetTable<ProcedureRecord>();
			}
		}

		public Table<ProcedureElement> StarRecords
		{
			get
			{
				return this.GetTable<ProcedureElement>();
			}
		}

		public Table<ProcedureFix> ApproachRecords
		{
			get
			{
				return this.GetTable<ProcedureFix>();
			}
		}

		public Table<RunwayThreshold> RunwayRecords
		{
			get
			{
				return this.GetTable<RunwayThreshold>();
			}
		}

		public Table<IlsApproach> IlsRecords
		{
			get
			{
				return this.GetTable<IlsApproach>();
			}
		}

		public Table<MarkerRecord> MarkerBeaconRecords
		{
			get
			{
				return this.GetTable<MarkerRecord>();
			}
		}

		/// <summary>
		/// NavaidRecord2 is a different type from NavaidRecord, so this table is not the one behind
		/// VorRecords.
		/// </summary>
		public Table<NavaidRecord2> TerminalNdbRecords
		{
			get
			{
				return this.GetTable<NavaidRecord2>();
			}
		}

		public Table<FacilityRecord> CommunicationRecords
		{
			get
			{
				return this.GetTable<FacilityRecord>();
			}
		}

		public Table<FirUirRecord> FirUirRecords
		{
			get
			{
				return this.GetTable<FirUirRecord>();
			}
		}
		#endregion

	}
}
