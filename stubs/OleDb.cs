// Stand-in for Jet/Access (Microsoft.Jet.OLEDB.4.0), which cannot be had here and which Mono's own
// System.Data.OleDb does not implement. It holds only the System.Data.OleDb classes and members that
// QuareRel calls; compiled into QuareRel.dll, they take the place of Mono's. The work is handed on to
// SQLite through Mono.Data.Sqlite, keeping the rules of Jet that the given SQL relies on: parameters bind
// by position, not by name; "select top N" returns N rows; "delete * from" deletes; a reader can be a
// DataSource and closes its connection under CommandBehavior.CloseConnection.
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal SqliteConnection sqlite;

		// "Provider=...;Data Source=<file>": the file is a SQLite database
		public OleDbConnection(string connectionString)
		{
			string file = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
			sqlite = new SqliteConnection("Data Source=" + file);
		}

		public void Open() { sqlite.Open(); }
		public void Close() { sqlite.Close(); }
		public void Dispose() { sqlite.Dispose(); }
	}

	public class OleDbParameter
	{
		public string ParameterName { get; set; }
		public object Value { get; set; }

		public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
		public OleDbParameter(string name, OleDbType type, int size) { ParameterName = name; }
	}

	public class OleDbParameterCollection
	{
		internal ArrayList list = new ArrayList();

		public OleDbParameter Add(string name, object value) { return Add(new OleDbParameter(name, value)); }
		public OleDbParameter Add(OleDbParameter parameter) { list.Add(parameter); return parameter; }

		public OleDbParameter this[string name]
		{
			get
			{
				foreach (OleDbParameter p in list)
					if (String.Compare(p.ParameterName, name, true) == 0) return p;
				throw new IndexOutOfRangeException(name);
			}
		}
	}

	public class OleDbCommand : IDisposable
	{
		string text;
		OleDbConnection connection;
		OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string commandText, OleDbConnection connection) { text = commandText; this.connection = connection; }

		public OleDbParameterCollection Parameters { get { return parameters; } }
		internal OleDbConnection Connection { get { return connection; } }

		// Jet's SQL as SQLite reads it; each @name is the next parameter in the order they were added
		SqliteCommand Prepare()
		{
			string sql = Regex.Replace(text, @"^\s*select\s+top\s+(\d+)\s(.*)$", "select $2 limit $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			sql = Regex.Replace(sql, @"^\s*delete\s*\*\s*from\b", "delete from", RegexOptions.IgnoreCase);
			SqliteCommand command = connection.sqlite.CreateCommand();
			command.CommandText = Regex.Replace(sql, @"@\w+", "?");
			foreach (OleDbParameter p in parameters.list)
				command.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			return command;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = Prepare()) return command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (SqliteCommand command = Prepare()) return command.ExecuteScalar();
		}

		public OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

		// the rows are read at once, so that no reader left open keeps the database locked
		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			OleDbDataReader reader = new OleDbDataReader(Load());
			if ((behavior & CommandBehavior.CloseConnection) != 0) connection.Close();
			return reader;
		}

		internal DataTable Load()
		{
			DataTable table = new DataTable("Table");
			using (SqliteCommand command = Prepare())
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i), typeof(object));
				object[] values = new object[reader.FieldCount];
				while (reader.Read())
				{
					reader.GetValues(values);
					table.Rows.Add(values);
				}
			}
			return table;
		}

		public void Dispose() { }
	}

	public class OleDbDataReader : IEnumerable
	{
		DataTableReader rows;

		internal OleDbDataReader(DataTable table) { rows = table.CreateDataReader(); }

		public bool Read() { return rows.Read(); }
		public object this[string name] { get { return rows[name]; } }
		public object this[int i] { get { return rows[i]; } }
		public void Close() { rows.Close(); }
		public IEnumerator GetEnumerator() { return rows.GetEnumerator(); }
	}

	public class OleDbDataAdapter
	{
		OleDbCommand select;

		public OleDbDataAdapter(string selectText, OleDbConnection connection) { select = new OleDbCommand(selectText, connection); }
		public OleDbDataAdapter(string selectText, string connectionString) : this(selectText, new OleDbConnection(connectionString)) { }

		public OleDbCommand SelectCommand { get { return select; } }

		// opens the connection for the fill when it is closed, as DbDataAdapter does
		public int Fill(DataSet dataSet)
		{
			bool closed = select.Connection.sqlite.State != ConnectionState.Open;
			if (closed) select.Connection.Open();
			try
			{
				DataTable table = select.Load();
				dataSet.Tables.Add(table);
				return table.Rows.Count;
			}
			finally
			{
				if (closed) select.Connection.Close();
			}
		}
	}
}
