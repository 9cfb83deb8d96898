using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ADONETUtilities;
using LoadOracle;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LoadOracle.Tests
{
	public class Form1Tests
	{
		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void StartShowsTheFormWithItsIconAndMasksThePassword()
		{
			using (Form1 form = new Form1())
			{
				form.Show();
				Assert.NotNull(form.Icon);
				Assert.Equal('\u25CF', Find<TextBox>(form, "m_tbPassword").PasswordChar);
			}
		}

		[Theory]
		[InlineData("m_tbDataSource")]
		[InlineData("m_tbUserID")]
		public void ABlankRequiredBoxIsMarked(string name)
		{
			using (Form1 form = new Form1())
			{
				form.Show();
				ErrorProvider errorProvider = (ErrorProvider)typeof(Form1).GetField("m_errorProvider",
					BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				TextBox box = Find<TextBox>(form, name);
				box.Text = "XE";
				Assert.Equal("", errorProvider.GetError(box));
				box.Text = "";
				Assert.NotEqual("", errorProvider.GetError(box));
				box.Text = "XE";
				box.Text = "  ";
				Assert.NotEqual("", errorProvider.GetError(box));
				box.Text = "XE";
				Assert.Equal("", errorProvider.GetError(box));
			}
		}

		[Fact]
		public void ExitClosesTheForm()
		{
			Form1 form = new Form1();
			form.Show();
			Find<Button>(form, "m_btnExit").PerformClick();
			Assert.True(form.IsDisposed);
		}
	}

	public class CreateTests : IDisposable
	{
		private string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public CreateTests()
		{
			Directory.CreateDirectory(m_folder);
		}

		public void Dispose()
		{
			Directory.Delete(m_folder, true);
		}

		private static long Count(SqliteConnection connection, string sql)
		{
			return (long)new SqliteCommand(sql, connection).ExecuteScalar();
		}

		[Fact]
		public void CreateFillsTheServiceOnceOnly()
		{
			string service = Path.Combine(m_folder, "XE");
			File.WriteAllBytes(service + ".db", new byte[0]);
			OracleCreator creator = new OracleCreator();
			using (ProgressDialog progressDialog = new ProgressDialog())
			{
				progressDialog.Show();
				Assert.True(creator.Connect(service, "scott", "tiger"));
				Assert.True(new SampleCreator(progressDialog, creator).CreateSamples());
				Assert.False(new SampleCreator(progressDialog, creator).CreateSamples());
				creator.Disconnect();
			}
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + service + ".db"))
			{
				connection.Open();
				Assert.Equal(3, Count(connection, "SELECT COUNT(*) FROM Customers"));
				Assert.Equal(4, Count(connection, "SELECT COUNT(*) FROM Orders JOIN Customers USING (CustomerID)"));
				Assert.Equal(2, Count(connection, "SELECT COUNT(*) FROM sqlite_master WHERE name LIKE 'IX_%'"));
				Assert.Equal(1, Count(connection, "SELECT COUNT(*) FROM USER_SOURCE WHERE NAME = 'ADDCUSTOMER'"));
			}
		}

		[Fact]
		public void ConnectToAMissingServiceThrows()
		{
			OracleCreator creator = new OracleCreator();
			Assert.ThrowsAny<Exception>(() => creator.Connect(Path.Combine(m_folder, "NONE"), "scott", "tiger"));
			creator.Disconnect();
		}
	}
}
