// Stand-in for the Oracle client and server, with only the members that OracleCreator calls: no
// Oracle server nor its native client can be had on this machine. A service name is the SQLite file
// "<service name>.db", and each statement runs there through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
	/// <summary>
	/// An error from the database, as SQLite reported it.
	/// </summary>
	public class OracleException : Exception
	{
		public OracleException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public class OracleParameter
	{
		internal string m_name;
		internal object m_value;

		public OracleParameter(string name, object value)
		{
			m_name = name;
			m_value = value;
		}
	}

	public class OracleParameterCollection : List<OracleParameter>
	{
	}

	public class OracleConnection
	{
		internal SqliteConnection m_connection;

		/// <summary>
		/// User ID and password are not checked; a service whose file isn't there is refused.
		/// </summary>
		public OracleConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			m_connection = new SqliteConnection(
				"Data Source=" + builder["Data Source"] + ".db;FailIfMissing=True");
		}

		public ConnectionState State
		{
			get { return m_connection.State; }
		}

		public void Open()
		{
			try
			{
				m_connection.Open();
			}
			catch (SqliteException ex)
			{
				throw new OracleException(ex.Message, ex);
			}
		}

		public void Close()
		{
			m_connection.Close();
		}
	}

	public class OracleCommand
	{
		private static Regex s_procedure = new Regex(
			@"^\s*CREATE\s+OR\s+REPLACE\s+PROCEDURE\s+(\w+)", RegexOptions.IgnoreCase);
		private string m_commandText;
		private OracleConnection m_connection;
		private OracleParameterCollection m_parameters = new OracleParameterCollection();

		public OracleCommand(string commandText, OracleConnection connection)
		{
			m_commandText = commandText;
			m_connection = connection;
		}

		public OracleParameterCollection Parameters
		{
			get { return m_parameters; }
		}

		/// <summary>
		/// Runs the statement in SQLite. A procedure, which SQLite can't run, is kept as its source
		/// in USER_SOURCE, as Oracle keeps it.
		/// </summary>
		public int ExecuteNonQuery()
		{
			Match procedure = s_procedure.Match(m_commandText);
			if (procedure.Success)
			{
				Run("CREATE TABLE IF NOT EXISTS USER_SOURCE (NAME VARCHAR2(30) PRIMARY KEY, TEXT CLOB)", new OracleParameterCollection());
				OracleParameterCollection source = new OracleParameterCollection();
				source.Add(new OracleParameter("NAME", procedure.Groups[1].Value.ToUpper()));
				source.Add(new OracleParameter("TEXT", m_commandText));
				return Run("INSERT OR REPLACE INTO USER_SOURCE (NAME, TEXT) VALUES (:NAME, :TEXT)", source);
			}
			return Run(m_commandText, m_parameters);
		}

		private int Run(string sql, OracleParameterCollection parameters)
		{
			try
			{
				using (SqliteCommand command = new SqliteCommand(sql, m_connection.m_connection))
				{
					foreach (OracleParameter parameter in parameters)
					{
						command.Parameters.AddWithValue(":" + parameter.m_name, parameter.m_value);
					}
					return command.ExecuteNonQuery();
				}
			}
			catch (SqliteException ex)
			{
				throw new OracleException(ex.Message, ex);
			}
		}
	}
}
