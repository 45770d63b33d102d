// Stand-in for DbLinq's MySQL provider (DbLinq.MySql.MySqlDataContext), which is not served: the members
// 014's ZentenorAirspaceStructureLoader calls. GetTable<T>() reads the table that the row class's
// System.Data.Linq.Mapping.TableAttribute names ("zentenor.D": database.table) through MySql.Data, fills
// the members that carry a ColumnAttribute (by Storage field where one is named, else the property), and
// hands the rows to LINQ as an IQueryable.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace DbLinq.MySql
{
	public class MySqlDataContext : IDisposable
	{
		private readonly IDbConnection _connection;

		public MySqlDataContext(IDbConnection connection)
		{
			_connection = connection;
		}

		public IDbConnection Connection { get { return _connection; } }

		/// <summary>
		/// DbLinq builds a query that is translated to SQL when it is enumerated. This stub instead
		/// runs SELECT * on the whole table at this call and lets LINQ filter the loaded rows in
		/// memory, so rows changed after the call are not seen.
		/// </summary>
		public IQueryable<T> GetTable<T>() where T : class, new()
		{
			return Read<T>().AsQueryable();
		}

		private List<T> Read<T>() where T : class, new()
		{
			var table = typeof(T).GetCustomAttribute<TableAttribute>();
			string name = table != null && !string.IsNullOrEmpty(table.Name) ? table.Name : typeof(T).Name;
			string quoted = string.Join(".", name.Split('.').Select(n => "`" + n.Trim('`') + "`"));

			// column name -> setter
			var setters = new Dictionary<string, Action<object, object>>(StringComparer.OrdinalIgnoreCase);
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (MemberInfo m in typeof(T).GetMembers(all))
			{
				var col = m.GetCustomAttribute<ColumnAttribute>();
				if (col == null) continue;
				string column = string.IsNullOrEmpty(col.Name) ? m.Name : col.Name.Trim('`', '"', '[', ']');
				MemberInfo target = m;
				if (!string.IsNullOrEmpty(col.Storage))
					target = (MemberInfo)typeof(T).GetField(col.Storage, all) ?? typeof(T).GetProperty(col.Storage, all) ?? m;
				var f = target as FieldInfo;
				var p = target as PropertyInfo;
				Type type = f != null ? f.FieldType : p.PropertyType;
				Action<object, object> set = f != null ? (Action<object, object>)f.SetValue : (o, v) => p.SetValue(o, v);
				setters[column] = (o, v) => set(o, ToType(v, type));
			}

			var rows = new List<T>();
			bool close = _connection.State != ConnectionState.Open;
			if (close) _connection.Open();
			try
			{
				using (IDbCommand cmd = _connection.CreateCommand())
				{
					cmd.CommandText = "SELECT * FROM " + quoted;
					using (IDataReader rd = cmd.ExecuteReader())
					{
						var map = new Action<object, object>[rd.FieldCount];
						for (int i = 0; i < rd.FieldCount; i++)
							setters.TryGetValue(rd.GetName(i), out map[i]);
						while (rd.Read())
						{
							var row = new T();
							for (int i = 0; i < map.Length; i++)
								if (map[i] != null) map[i](row, rd.IsDBNull(i) ? null : rd.GetValue(i));
							rows.Add(row);
						}
					}
				}
			}
			finally
			{
				if (close) _connection.Close();
			}
			return rows;
		}

		private static object ToType(object value, Type type)
		{
			Type u = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null) return u.IsValueType && u == type ? Activator.CreateInstance(type) : null;
			if (u.IsInstanceOfType(value)) return value;
			if (u == typeof(char) && value is string) return ((string)value).Length > 0 ? ((string)value)[0] : '\0';
			return Convert.ChangeType(value, u, System.Globalization.CultureInfo.InvariantCulture);
		}

		public void Dispose()
		{
			_connection.Dispose();
		}
	}
}
