using System.Data;
using System.Data.OracleClient;

namespace ADONETUtilities
{
	/// <summary>
	/// Holds the connection to the Oracle database that the samples are created in.
	/// </summary>
	public class OracleCreator
	{
		private OracleConnection m_connection = null;

		/// <summary>
		/// Opens a connection to the service. When it can't be made, the provider's exception is
		/// left to the caller, which reports it.
		/// </summary>
		public bool Connect(string dataSource, string userId, string password)
		{
			m_connection = new OracleConnection(
				"Data Source=" + dataSource + ";User ID=" + userId + ";Password=" + password);
			m_connection.Open();
			return m_connection.State == ConnectionState.Open;
		}

		/// <summary>
		/// Closes the connection; harmless when Connect failed or never ran.
		/// </summary>
		public void Disconnect()
		{
			if (m_connection != null)
			{
				m_connection.Close();
				m_connection = null;
			}
		}

		/// <summary>
		/// Runs one statement, its values given as parameters.
		/// </summary>
		public void Execute(string sql, params OracleParameter[] parameters)
		{
			OracleCommand command = new OracleCommand(sql, m_connection);
			foreach (OracleParameter parameter in parameters)
			{
				command.Parameters.Add(parameter);
			}
			command.ExecuteNonQuery();
		}
	}
}
