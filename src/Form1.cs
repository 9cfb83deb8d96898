/*
 * A Windows Forms dialog collects an Oracle service name, user ID and password, then connects and
 * fills the database with sample objects. Clicking Create runs CheckRequiredData, and only when
 * that passes, CreateAndLoadData. CreateAndLoadData shows a progress dialog, connects through
 * OracleCreator, and passes both the dialog and the connection to SampleCreator. The two
 * TextChanged handlers share m_errorProvider with CheckRequiredData, so error icons update as the
 * user types.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ADONETUtilities;

namespace LoadOracle
{
	public class Form1 : Form
	{
		private Button m_btnCreate;
		private Label label1;
		private ErrorProvider m_errorProvider;
		private GroupBox m_gbDatabase;
		private Label label3;
		private Label label4;
		private TextBox m_tbUserID;
		private TextBox m_tbPassword;
		private Button m_btnExit;
		private TextBox m_tbDataSource;
		private Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.m_btnCreate = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_gbDatabase = new System.Windows.Forms.GroupBox();
			this.m_tbDataSource = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.m_tbUserID = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_btnExit = new System.Windows.Forms.Button();
			this.m_gbDatabase.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_btnCreate
			// 
			this.m_btnCreate.Location = new System.Drawing.Point(348, 167);
			this.m_btnCreate.Name = "m_btnCreate";
			this.m_btnCreate.TabIndex = 2;
			this.m_btnCreate.Text = "&Create";
			this.m_btnCreate.Click += new System.EventHandler(this.m_btnCreate_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(496, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "This utility connects to an Oracle database and populates it with the various tes" +
				"t tables, indexes and stored procedures for the samples from ADO.NET Programming" +
				" by Jordan Blake (from Lakeside  Publication)";
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.DataMember = null;
			// 
			// m_gbDatabase
			// 
			this.m_gbDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_gbDatabase.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_tbDataSource,
																						this.label2,
																						this.m_tbPassword,
																						this.m_tbUserID,
																						this.label4,
																						this.label3});
			this.m_gbDatabase.Location = new System.Drawing.Point(9, 56);
			this.m_gbDatabase.Name = "m_gbDatabase";
			this.m_gbDatabase.Size = new System.Drawing.Size(496, 104);
			this.m_gbDatabase.TabIndex = 1;
			this.m_gbDatabase.TabStop = false;
			this.m_gbDatabase.Text = "Database";
			// 
			// m_tbDataSource
			// 
			this.m_tbDataSource.Location = new System.Drawing.Point(88, 21);
			this.m_tbDataSource.Name = "m_tbDataSource";
			this.m_tbDataSource.Size = new System.Drawing.Size(192, 20);
			this.m_tbDataSource.TabIndex = 1;
			this.m_tbDataSource.Text = "";
			this.m_tbDataSource.TextChanged += new System.EventHandler(this.OnDataSourceTextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "&Service Name:";
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Location = new System.Drawing.Point(88, 71);
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.PasswordChar = '*';
			this.m_tbPassword.Size = new System.Drawing.Size(121, 20);
			this.m_tbPassword.TabIndex = 5;
			this.m_tbPassword.Text = "";
			// 
			// m_tbUserID
			// 
			this.m_tbUserID.Location = new System.Drawing.Point(88, 46);
			this.m_tbUserID.Name = "m_tbUserID";
			this.m_tbUserID.Size = new System.Drawing.Size(120, 20);
			this.m_tbUserID.TabIndex = 3;
			this.m_tbUserID.Text = "";
			this.m_tbUserID.TextChanged += new System.EventHandler(this.OnUserIdTextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 15);
			this.label4.TabIndex = 4;
			this.label4.Text = "&Password:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 15);
			this.label3.TabIndex = 2;
			this.label3.Text = "&User ID:";
			// 
			// m_btnExit
			// 
			this.m_btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnExit.Location = new System.Drawing.Point(429, 167);
			this.m_btnExit.Name = "m_btnExit";
			this.m_btnExit.TabIndex = 3;
			this.m_btnExit.Text = "E&xit";
			this.m_btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// Form1
			// 
			this.AcceptButton = this.m_btnCreate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btnExit;
			this.ClientSize = new System.Drawing.Size(512, 199);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_btnExit,
																		  this.m_gbDatabase,
																		  this.label1,
																		  this.m_btnCreate});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "Oracle Creator";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.m_gbDatabase.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Replaces the '*' set in InitializeComponent with a solid circle character once the
			// form loads.
			m_tbPassword.PasswordChar = '\u25CF';
		}

		private void OnDataSourceTextChanged(object sender, System.EventArgs e)
		{
			// Trim makes whitespace-only input such as "   " count as empty and show the icon,
			// while SetError with "" removes it.
			if (m_tbDataSource.Text.Trim() == string.Empty)
			{
				m_errorProvider.SetError(m_tbDataSource, 
					"You must specify a Data Source.");
			}
			else
			{
				m_errorProvider.SetError(m_tbDataSource, "");
			}
		}

		private void OnUserIdTextChanged(object sender, System.EventArgs e)
		{
			if (m_tbUserID.Text.Trim() == string.Empty)
			{
				m_errorProvider.SetError(m_tbUserID, 
					"You must specify a User ID.");
			}
			else
			{
				m_errorProvider.SetError(m_tbUserID, "");
			}
		}

		private void m_btnCreate_Click(object sender, System.EventArgs e)
		{
			if (!CheckRequiredData())
				return;

			CreateAndLoadData();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private bool CheckRequiredData()
		{
			bool bOk = true;

			// Clears stale icons before rechecking; the password is never required, so an empty
			// password passes validation.
			m_errorProvider.SetError(m_tbUserID, "");
			m_errorProvider.SetError(m_tbPassword, "");

			// The checks stop at the first failure, so if both fields are blank, only the Data
			// Source error and message appear.
			if (m_tbDataSource.Text.Trim() == string.Empty)
			{
				m_errorProvider.SetError(m_tbDataSource, 
					"You must specify a Data Source.");
                MessageBox.Show("You must specify a Data Source.");
				bOk = false;
			}
			else if (m_tbUserID.Text.Trim() == string.Empty)
			{
				m_errorProvider.SetError(m_tbUserID, 
					"You must specify a User ID.");
                MessageBox.Show("You must specify a User ID.");
				bOk = false;
			}
			return bOk;
		}

		private void CreateAndLoadData()
		{
            bool bOk = true;
			Cursor.Current = Cursors.WaitCursor;

            ADONETUtilities.ProgressDialog progressDialog = 
                new ADONETUtilities.ProgressDialog();
            progressDialog.CenterOverParent(this);
            progressDialog.Show();

			ADONETUtilities.OracleCreator creator = new ADONETUtilities.OracleCreator();

			try 
			{
				// bOk starts true, so this branch always runs; a false result from Connect then
				// skips sample creation below.
				if (bOk)
				{
                    progressDialog.StatusText = "Connecting to database";
                    bOk = creator.Connect(
                        m_tbDataSource.Text, m_tbUserID.Text, m_tbPassword.Text);
				}

				if (bOk)
				{
					ADONETUtilities.SampleCreator sampleCreator = 
                        new ADONETUtilities.SampleCreator(progressDialog, creator);

					// SampleCreator reports progress through the same dialog shown above, and its
					// boolean result picks which status and message follow.
					bool bSuccess = sampleCreator.CreateSamples();

					if (bSuccess)
					{
						progressDialog.StatusText = "Finished!";
						MessageBox.Show("Finished populating sample database.");

					}
					else
					{
						progressDialog.StatusText = "Finished (but there were errors)";
						MessageBox.Show(
							"At least one problem occured while creating sample database");
                        bOk = false;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Something went wrong: \r\n" + ex.ToString());
			}
			finally
			{
				// Runs on every path, including a failed Connect or a caught exception, so the
				// progress dialog always closes and the wait cursor is restored.
				creator.Disconnect();

                progressDialog.Close();

				Cursor.Current = Cursors.Default;
			}
		}
	}
}
