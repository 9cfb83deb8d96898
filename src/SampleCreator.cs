using System;
using System.Data.OracleClient;

namespace ADONETUtilities
{
	/// <summary>
	/// Creates the sample tables, indexes and stored procedure and loads their rows.
	/// </summary>
	public class SampleCreator
	{
		private ProgressDialog m_progressDialog;
		private OracleCreator m_creator;
		private int m_nFailedSteps;

		public SampleCreator(ProgressDialog progressDialog, OracleCreator creator)
		{
			m_progressDialog = progressDialog;
			m_creator = creator;
		}

		/// <summary>
		/// Runs every step, even after one fails; returns true only when all of them succeeded.
		/// </summary>
		public bool CreateSamples()
		{
			m_nFailedSteps = 0;

			RunStep("Creating table Customers",
				"CREATE TABLE Customers (CustomerID NUMBER(10) PRIMARY KEY, " +
				"Name VARCHAR2(50) NOT NULL, City VARCHAR2(50))");
			RunStep("Creating table Orders",
				"CREATE TABLE Orders (OrderID NUMBER(10) PRIMARY KEY, " +
				"CustomerID NUMBER(10) NOT NULL REFERENCES Customers (CustomerID), " +
				"OrderDate DATE, Amount NUMBER(10, 2))");
			RunStep("Creating index on Customers", "CREATE INDEX IX_Customers_Name ON Customers (Name)");
			RunStep("Creating index on Orders", "CREATE INDEX IX_Orders_CustomerID ON Orders (CustomerID)");
			RunStep("Creating procedure AddCustomer",
				"CREATE OR REPLACE PROCEDURE AddCustomer (pCustomerID IN NUMBER, pName IN VARCHAR2, " +
				"pCity IN VARCHAR2) AS\n" +
				"BEGIN\n" +
				"\tINSERT INTO Customers (CustomerID, Name, City) VALUES (pCustomerID, pName, pCity);\n" +
				"END;");

			string[] names = { "Lakeside Books", "Harbour Traders", "Hilltop Stores" };
			string[] cities = { "Seattle", "Boston", "Denver" };
			for (int i = 0; i < names.Length; i++)
			{
				RunStep("Adding customer " + names[i],
					"INSERT INTO Customers (CustomerID, Name, City) VALUES (:CustomerID, :Name, :City)",
					new OracleParameter("CustomerID", i + 1), new OracleParameter("Name", names[i]),
					new OracleParameter("City", cities[i]));
			}
			for (int i = 0; i < 4; i++)
			{
				RunStep("Adding order " + (i + 1),
					"INSERT INTO Orders (OrderID, CustomerID, OrderDate, Amount) " +
					"VALUES (:OrderID, :CustomerID, :OrderDate, :Amount)",
					new OracleParameter("OrderID", i + 1),
					new OracleParameter("CustomerID", i % names.Length + 1),
					new OracleParameter("OrderDate", new DateTime(2003, 1, 10 + i)),
					new OracleParameter("Amount", 25.5m * (i + 1)));
			}
			return m_nFailedSteps == 0;
		}

		/// <summary>
		/// Shows what the step does and runs it; a step that fails is counted.
		/// </summary>
		private void RunStep(string status, string sql, params OracleParameter[] parameters)
		{
			m_progressDialog.StatusText = status + "...";
			try
			{
				m_creator.Execute(sql, parameters);
			}
			catch (OracleException)
			{
				m_nFailedSteps++;
			}
		}
	}
}
