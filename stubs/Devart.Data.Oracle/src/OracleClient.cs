// Stand-in for Devart dotConnect for Oracle (Devart.Data.Oracle), which is not served: the members that
// 014 Zentenor (Zentenor.Navigation.OracleDBAConnection, DraviTia.OracleDBAConnection, MeteoDataConnection,
// Atfcm.AtfcmConnection) and 011's DraviTia windows call. PostgreSQL stands in for the Oracle database
// (db/oracle_pg.sql, db/oracle_pg_014.sql), so every class hands on to Npgsql 4.1.3.1:
// - an Oracle connection string "User ID=u; Password=p; Data Source=host:port/service" becomes
//   Host=host; Database=service; Username=u; Password=p (Oracle's listener port 1521 becomes PostgreSQL's
//   5432); a string that already names Host=/Server= is passed on as it is;
// - the text of a command keeps its Oracle form except for what PostgreSQL cannot parse: the pseudo-column
//   SYSDATE (read as LOCALTIMESTAMP), the collection operator TABLE(f(..)) in FROM (read as f(..)) and
//   the condition ROWNUM=1 of the outer query (read as TRUE, with LIMIT 1 at the end) and "> =" (read
//   as ">=");
//   functions, packages (a schema of the same name) and DUAL are database objects in db/oracle_pg_014.sql;
// - values come back as Devart gives Oracle's types: Oracle has no boolean, so a boolean column (Oracle's
//   NUMBER(1)) reads as short; PostgreSQL's bigint (count(*), sum(..)) is Oracle's NUMBER, so it reads as decimal.
// - Oracle lets a connection run a command while a reader of it is left open (014's DraviTia readers are
//   never closed, 014's ImportAircrafts runs one inside its reader loop); Npgsql does not, so the rows the
//   open reader has yet to give are read into memory before the next command runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace Devart.Data.Oracle
{
	public static class OracleUtils
	{
		/// <summary>Devart's System.Data.OracleClient-compatible mode; kept for the callers that set it.</summary>
		public static bool OracleClientCompatible { get; set; }
	}

	public enum OracleDbType
	{
		Decimal,
		NVarChar,
		VarChar,
	}

	public class OracleConnection : DbConnection
	{
		private readonly NpgsqlConnection _npgsql = new NpgsqlConnection();
		private string _connectionString = string.Empty;

		public OracleConnection() { }
		public OracleConnection(string connectionString) { ConnectionString = connectionString; }

		internal NpgsqlConnection Npgsql { get { return _npgsql; } }
		// Oracle runs a command while a reader of the connection is left open; Npgsql can't, so that reader's rows are read first
		internal OracleDataReader LastReader;

		public override string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				_connectionString = value ?? string.Empty;
				_npgsql.ConnectionString = ToNpgsql(_connectionString);
			}
		}

		/// <summary>Oracle's "User ID/Password/Data Source=host[:port]/service" as an Npgsql connection string.</summary>
		internal static string ToNpgsql(string oracle)
		{
			if (string.IsNullOrWhiteSpace(oracle)) return string.Empty;
			var src = new DbConnectionStringBuilder();
			src.ConnectionString = oracle;
			if (src.ContainsKey("Host") || src.ContainsKey("Server")) return oracle;
			var b = new NpgsqlConnectionStringBuilder();
			object v;
			if (src.TryGetValue("User ID", out v) || src.TryGetValue("User", out v) || src.TryGetValue("UserId", out v)) b.Username = v.ToString();
			if (src.TryGetValue("Password", out v)) b.Password = v.ToString();
			if (src.TryGetValue("Data Source", out v) || src.TryGetValue("Server", out v))
			{
				// host[:port][/service]
				string ds = v.ToString().Trim();
				string service = null;
				int slash = ds.IndexOf('/');
				if (slash >= 0) { service = ds.Substring(slash + 1); ds = ds.Substring(0, slash); }
				int colon = ds.LastIndexOf(':');
				int port = 5432;
				if (colon >= 0)
				{
					int p;
					if (int.TryParse(ds.Substring(colon + 1), out p) && p != 1521) port = p;
					ds = ds.Substring(0, colon);
				}
				b.Host = ds;
				b.Port = port;
				if (!string.IsNullOrEmpty(service)) b.Database = service;
			}
			return b.ConnectionString;
		}

		public override string Database { get { return _npgsql.Database; } }
		public override string DataSource { get { return _npgsql.DataSource; } }
		public override string ServerVersion { get { return _npgsql.ServerVersion; } }
		public override ConnectionState State { get { return _npgsql.State; } }
		public override void ChangeDatabase(string databaseName) { _npgsql.ChangeDatabase(databaseName); }
		public override void Open() { _npgsql.Open(); }
		public override void Close() { _npgsql.Close(); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return _npgsql.BeginTransaction(isolationLevel); }
		protected override DbCommand CreateDbCommand() { return new OracleCommand(null, this); }
		protected override void Dispose(bool disposing)
		{
			if (disposing) _npgsql.Dispose();
			base.Dispose(disposing);
		}
	}

	public class OracleParameter : DbParameter
	{
		internal readonly NpgsqlParameter Npgsql = new NpgsqlParameter();
		private OracleDbType _oracleDbType;

		public OracleParameter() { }
		public OracleParameter(string name, OracleDbType type)
		{
			ParameterName = name;
			OracleDbType = type;
		}
		public OracleParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public OracleDbType OracleDbType
		{
			get { return _oracleDbType; }
			set
			{
				_oracleDbType = value;
				switch (value)
				{
					case OracleDbType.Decimal: Npgsql.DbType = DbType.Decimal; break;
					// text whose type the server infers from where it stands, as Oracle converts
					// character values implicitly (:vk BETWEEN KMIN AND KMAX)
					default: Npgsql.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown; break;
				}
			}
		}
		public override DbType DbType { get { return Npgsql.DbType; } set { Npgsql.DbType = value; } }
		public override ParameterDirection Direction { get { return Npgsql.Direction; } set { Npgsql.Direction = value; } }
		public override bool IsNullable { get { return Npgsql.IsNullable; } set { Npgsql.IsNullable = value; } }
		// kept as given (":p0" or "p0"); Npgsql gets the name without the prefix
		private string _name = string.Empty;
		public override string ParameterName { get { return _name; } set { _name = value ?? string.Empty; Npgsql.ParameterName = Name; } }
		internal string Name { get { return _name.TrimStart(':'); } }
		public override int Size { get { return Npgsql.Size; } set { Npgsql.Size = value; } }
		public override string SourceColumn { get { return Npgsql.SourceColumn; } set { Npgsql.SourceColumn = value; } }
		public override bool SourceColumnNullMapping { get { return Npgsql.SourceColumnNullMapping; } set { Npgsql.SourceColumnNullMapping = value; } }
		public override object Value
		{
			get { return Npgsql.Value; }
			set
			{
				// a value of another type than the declared one (an int for a Decimal parameter) is
				// converted, as Oracle's client does
				if (value != null && value != DBNull.Value && Npgsql.DbType == DbType.Decimal && !(value is decimal) && value is IConvertible)
					value = Convert.ToDecimal(value);
				Npgsql.Value = value;
			}
		}
		public override void ResetDbType() { Npgsql.ResetDbType(); }
	}

	public class OracleParameterCollection : DbParameterCollection
	{
		private readonly List<OracleParameter> _list = new List<OracleParameter>();

		public OracleParameter Add(string name, OracleDbType type)
		{
			var p = new OracleParameter(name, type);
			_list.Add(p);
			return p;
		}
		public OracleParameter Add(OracleParameter p)
		{
			_list.Add(p);
			return p;
		}
		public new OracleParameter this[int index] { get { return _list[index]; } set { _list[index] = value; } }
		public new OracleParameter this[string name] { get { return _list[IndexOf(name)]; } set { _list[IndexOf(name)] = value; } }

		public override int Count { get { return _list.Count; } }
		public override object SyncRoot { get { return ((ICollection)_list).SyncRoot; } }
		public override int Add(object value) { _list.Add((OracleParameter)value); return _list.Count - 1; }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() { _list.Clear(); }
		public override bool Contains(object value) { return _list.Contains(value as OracleParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)_list).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
		public override int IndexOf(object value) { return _list.IndexOf(value as OracleParameter); }
		public override int IndexOf(string parameterName)
		{
			string n = (parameterName ?? string.Empty).TrimStart(':');
			return _list.FindIndex(p => string.Equals(p.Name, n, StringComparison.OrdinalIgnoreCase));
		}
		public override void Insert(int index, object value) { _list.Insert(index, (OracleParameter)value); }
		public override void Remove(object value) { _list.Remove(value as OracleParameter); }
		public override void RemoveAt(int index) { _list.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { _list.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return _list[index]; }
		protected override DbParameter GetParameter(string parameterName) { return _list[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { _list[index] = (OracleParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { _list[IndexOf(parameterName)] = (OracleParameter)value; }
	}

	public class OracleCommand : DbCommand
	{
		private readonly OracleParameterCollection _parameters = new OracleParameterCollection();
		private NpgsqlCommand _running;

		public OracleCommand() { CommandTimeout = 30; }
		public OracleCommand(string commandText) : this() { CommandText = commandText; }
		public OracleCommand(string commandText, OracleConnection connection) : this(commandText) { Connection = connection; }

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public new OracleConnection Connection { get; set; }
		public new OracleParameterCollection Parameters { get { return _parameters; } }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OracleConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		public new OracleDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
		public new OracleDataReader ExecuteReader(CommandBehavior behavior)
		{
			var reader = new OracleDataReader(Bind().ExecuteReader(behavior));
			return Connection.LastReader = reader;
		}
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
		public override int ExecuteNonQuery()
		{
			var cmd = Bind();
			int rows = cmd.ExecuteNonQuery();
			// output parameters (NHibernate's returned keys) get the values the server gave
			foreach (OracleParameter p in _parameters)
				if (p.Direction != ParameterDirection.Input && cmd.Parameters.Contains(p.Name))
					p.Npgsql.Value = cmd.Parameters[p.Name].Value;
			return rows;
		}
		public override object ExecuteScalar() { return OracleDataReader.ToOracle(Bind().ExecuteScalar()); }
		public override void Cancel()
		{
			var c = _running;
			if (c != null && c.Connection != null && c.Connection.State == ConnectionState.Executing) c.Cancel();
		}
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new OracleParameter(); }
		protected override void Dispose(bool disposing)
		{
			if (disposing && _running != null) _running.Dispose();
			base.Dispose(disposing);
		}

		private NpgsqlCommand Bind()
		{
			if (Connection == null) throw new InvalidOperationException("Connection property has not been initialized.");
			if (_running != null) _running.Dispose();
			if (Connection.LastReader != null && !Connection.LastReader.IsClosed) Connection.LastReader.ReadAhead();
			Connection.LastReader = null;
			var cmd = new NpgsqlCommand(ToPostgres(CommandText), Connection.Npgsql);
			cmd.CommandTimeout = CommandTimeout;
			if (CommandType == CommandType.StoredProcedure) cmd.CommandType = CommandType.StoredProcedure;
			if (DbTransaction is NpgsqlTransaction) cmd.Transaction = (NpgsqlTransaction)DbTransaction;
			foreach (OracleParameter p in _parameters)
			{
				// Oracle binds only the names the text uses (and the output parameters)
				if (cmd.CommandType == CommandType.Text && p.Direction == ParameterDirection.Input && !Regex.IsMatch(cmd.CommandText, "(?<!:):" + Regex.Escape(p.Name) + @"\b", RegexOptions.IgnoreCase))
					continue;
				cmd.Parameters.Add(p.Npgsql.Clone());
			}
			_running = cmd;
			return cmd;
		}

		private static readonly Regex _sysdate = new Regex(@"\Gsysdate\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static readonly Regex _tableOp = new Regex(@"\GTABLE\s*\(", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static readonly Regex _rownum1 = new Regex(@"\Grownum\s*=\s*1\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static readonly Regex _spacedOp = new Regex(@"\G>\s+=", RegexOptions.Compiled);   // Oracle reads "> =" as ">="

		/// <summary>
		/// The Oracle text with what PostgreSQL cannot parse put in its PostgreSQL form: SYSDATE and
		/// TABLE(collection), ROWNUM=1 of the outer query, "> =" (outside string literals).
		/// </summary>
		public static string ToPostgres(string sql)
		{
			if (string.IsNullOrEmpty(sql)) return sql;
			var sb = new StringBuilder(sql.Length);
			var closing = new Stack<int>();   // depth at which an opened TABLE( closes
			int depth = 0;
			bool limit1 = false;
			for (int i = 0; i < sql.Length; )
			{
				char ch = sql[i];
				if (ch == '\'')
				{
					int end = i + 1;
					while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\'')))
						end += sql[end] == '\'' ? 2 : 1;
					end = Math.Min(end, sql.Length - 1);
					sb.Append(sql, i, end - i + 1);
					i = end + 1;
					continue;
				}
				Match m;
				if ((m = _sysdate.Match(sql, i)).Success && m.Index == i && (i == 0 || !IsWord(sql[i - 1])))
				{
					sb.Append("LOCALTIMESTAMP");
					i += m.Length;
					continue;
				}
				if (depth == 0 && (m = _rownum1.Match(sql, i)).Success && m.Index == i && (i == 0 || !IsWord(sql[i - 1])))
				{
					sb.Append("TRUE");
					limit1 = true;
					i += m.Length;
					continue;
				}
				if ((m = _tableOp.Match(sql, i)).Success && m.Index == i && (i == 0 || !IsWord(sql[i - 1])))
				{
					closing.Push(++depth);
					i += m.Length;
					continue;
				}
				if ((m = _spacedOp.Match(sql, i)).Success) { sb.Append(">="); i += m.Length; continue; }
				if (ch == '(') depth++;
				else if (ch == ')')
				{
					if (closing.Count > 0 && closing.Peek() == depth)
					{
						closing.Pop();
						depth--;
						sb.Append(' ');
						i++;
						continue;
					}
					depth--;
				}
				sb.Append(ch);
				i++;
			}
			if (limit1) sb.Append(" LIMIT 1");
			return sb.ToString();
		}

		private static bool IsWord(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '.'; }
	}

	public class OracleDataReader : DbDataReader
	{
		private DbDataReader _reader;
		private bool _onRow;

		internal OracleDataReader(NpgsqlDataReader reader) { _reader = reader; }

		/// <summary>A value as Devart gives the Oracle type: boolean (Oracle's NUMBER(1)) as short, bigint (NUMBER) as decimal.</summary>
		internal static object ToOracle(object value)
		{
			if (value is bool) return (short)((bool)value ? 1 : 0);
			if (value is long) return (decimal)(long)value;
			return value;
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return _reader.Depth; } }
		public override int FieldCount { get { return _reader.FieldCount; } }
		public override bool HasRows { get { return _reader.HasRows; } }
		public override bool IsClosed { get { return _reader.IsClosed; } }
		public override int RecordsAffected { get { return _reader.RecordsAffected; } }
		public override bool Read() { return _onRow = _reader.Read(); }
		public override bool NextResult() { _onRow = false; return _reader.NextResult(); }
		public override void Close() { _reader.Close(); }
		/// <summary>The row the reader stands on and the rows still to come, read into memory; the connection is free again.</summary>
		internal void ReadAhead()
		{
			var rows = new DataTable();
			for (int i = 0; i < _reader.FieldCount; i++)
				rows.Columns.Add(rows.Columns.Contains(_reader.GetName(i)) ? null : _reader.GetName(i), _reader.GetFieldType(i));
			var values = new object[_reader.FieldCount];
			for (bool row = _onRow || _reader.Read(); row; row = _reader.Read())
			{
				_reader.GetValues(values);
				rows.Rows.Add(values);
			}
			_reader.Close();
			_reader = rows.CreateDataReader();
			if (_onRow) _reader.Read();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing) _reader.Dispose();
			base.Dispose(disposing);
		}
		public override object GetValue(int ordinal) { return ToOracle(_reader.GetValue(ordinal)); }
		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++) values[i] = GetValue(i);
			return n;
		}
		public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
		public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
		public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
		public override string GetDataTypeName(int ordinal) { return _reader.GetDataTypeName(ordinal); }
		public override Type GetFieldType(int ordinal)
		{
			Type t = _reader.GetFieldType(ordinal);
			return t == typeof(bool) ? typeof(short) : t == typeof(long) ? typeof(decimal) : t;
		}
		public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return _reader.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override DateTime GetDateTime(int ordinal) { return _reader.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
		public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
		public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
		public override Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
		public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
		public override string GetString(int ordinal) { return _reader.GetString(ordinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }
	}
}
