// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which can't be had here.
// It holds only the System.Data.OleDb members that RenleVex calls and hands them on to SQLite
// through Mono.Data.Sqlite, turning the Jet SQL the program sends into SQLite's: #date# literals
// (read month first, as Jet reads them), DELETE * FROM, and positional ? parameters.
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Date = 7
	}

	public class OleDbParameter
	{
		public object Value;

		public OleDbParameter(string name, OleDbType dataType)
		{
		}
	}

	public class OleDbParameterCollection
	{
		internal ArrayList mItems = new ArrayList();

		public void AddRange(OleDbParameter[] values)
		{
			mItems.AddRange(values);
		}
	}

	public class OleDbConnection : IDisposable
	{
		internal SqliteConnection mConnection;
		private string mDataSource;

		public OleDbConnection(string connectionString)
		{
			mDataSource = Regex.Match(connectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
			mConnection = new SqliteConnection("Data Source=" + mDataSource);
		}

		internal bool IsOpen
		{
			get { return mConnection.State == ConnectionState.Open; }
		}

		/// <summary>
		/// Opens only a database file that exists; SQLite would make a new empty one.
		/// </summary>
		public void Open()
		{
			if (!File.Exists(mDataSource))
				throw new FileNotFoundException("Could not find file '" + mDataSource + "'.", mDataSource);
			mConnection.Open();
		}

		public void Close()
		{
			mConnection.Close();
		}

		public void Dispose()
		{
			mConnection.Dispose();
		}
	}

	public class OleDbCommand : IDisposable
	{
		private static readonly Regex JetLiteral = new Regex("'(?:[^']|'')*'|#([^#']*)#");
		private static readonly Regex JetDeleteAll = new Regex(@"^\s*DELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
		private string mCommandText;
		private OleDbConnection mConnection;
		public OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			mCommandText = cmdText;
			mConnection = connection;
		}

		private static object ToSqliteValue(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			return value;
		}

		/// <summary>
		/// Jet SQL to SQLite: quoted text stays as it is, a #date# literal becomes a quoted
		/// yyyy-MM-dd HH:mm:ss, and DELETE * FROM loses its star.
		/// </summary>
		internal static string ToSqlite(string jetSql)
		{
			string sql = JetDeleteAll.Replace(jetSql, "DELETE FROM");
			return JetLiteral.Replace(sql, delegate(Match m)
			{
				if (!m.Groups[1].Success)
					return m.Value;
				DateTime date = DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				return "'" + ToSqliteValue(date) + "'";
			});
		}

		internal SqliteCommand ToSqliteCommand()
		{
			SqliteCommand cmd = new SqliteCommand(ToSqlite(mCommandText), mConnection.mConnection);
			foreach (OleDbParameter parameter in Parameters.mItems)
				cmd.Parameters.Add(new SqliteParameter { Value = ToSqliteValue(parameter.Value) });
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = ToSqliteCommand())
				return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (SqliteCommand cmd = ToSqliteCommand())
				return cmd.ExecuteScalar();
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(ToSqliteCommand().ExecuteReader());
		}

		public void Dispose()
		{
		}
	}

	public class OleDbDataReader : IDisposable
	{
		private SqliteDataReader mReader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			mReader = reader;
		}

		public object this[int ordinal]
		{
			get { return mReader[ordinal]; }
		}

		public bool Read()
		{
			return mReader.Read();
		}

		public void Close()
		{
			mReader.Close();
		}

		public void Dispose()
		{
			mReader.Dispose();
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		private OleDbConnection mConnection;
		private OleDbCommand mSelectCommand;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			mConnection = selectConnection;
			mSelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
			: this(selectCommandText, new OleDbConnection(selectConnectionString))
		{
		}

		/// <summary>
		/// Opens the connection itself, so a missing database throws rather than being made.
		/// </summary>
		public int Fill(DataSet dataSet, string srcTable)
		{
			bool opened = !mConnection.IsOpen;
			if (opened)
				mConnection.Open();
			try
			{
				using (SqliteDataAdapter adapter = new SqliteDataAdapter(mSelectCommand.ToSqliteCommand()))
					return adapter.Fill(dataSet, srcTable);
			}
			finally
			{
				if (opened)
					mConnection.Close();
			}
		}

		public void Dispose()
		{
		}
	}
}
