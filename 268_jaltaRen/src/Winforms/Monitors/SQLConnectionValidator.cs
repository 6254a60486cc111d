/*
 * Checks that the client can reach the scheduling database before the monitor task goes on, while
 * this cancellable form is shown. The constructor starts a BackgroundWorker at once. Its work step
 * builds a connection string, opens a connection and runs a test stored procedure; on any
 * exception it logs the innermost message and clears the success flag. The completion handler then
 * hides the form and either asks the MonitorController for device selection or warns the user and
 * completes the task. Cancel completes the task immediately and sets a flag that the completion
 * handler checks.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using Microsoft.ApplicationBlocks.UIProcess;
using Microsoft.Win32;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CCS.Data;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.WinForms.Monitors
{
    public class SQLConnectionValidator : WindowsFormView
    {
        /// <summary>
        /// Set by Cancel and read when the worker finishes, to skip the message box and the device
        /// selection.
        /// </summary>
        bool m_cancelled;
        private Button buttonCancel;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts true and is cleared only by a failed check in DoWork; the completion handler
        /// reads it after the work step has ended.
        /// </summary>
        bool m_sqlConnectionSuccess = true;

        public SQLConnectionValidator()
        {
            InitializeComponent();
            BackgroundWorker backGroundWorker = new BackgroundWorker();
            backGroundWorker.DoWork += new DoWorkEventHandler(backGroundWorker_DoWork);
            backGroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backGroundWorker_RunWorkerCompleted);
            // The check starts during construction, so it is already running by the time
            // Initialize is called.
            backGroundWorker.RunWorkerAsync();
        }

        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // After the base setup, the task arguments are stored on the controller's state, which
            // must be a MonitorState for the cast to succeed.
            base.Initialize(args, settings);
            ((MonitorState)base.Controller.State).TaskArgs = args;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            // Cancelling does not stop the worker; this flag suppresses the failure message and
            // the device selection once the worker finishes.
            m_cancelled = true;
            MonitorController mc = (MonitorController)this.Controller;
            mc.CompleteTask();
        }
        
        private void backGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string connectionString = getConnectionString();

            try 
            { 
                using (SqlConnection sqlConnection = new SqlConnection(connectionString))
                {
                    // Opening the connection or running the parameterless test procedure may
                    // throw, and either counts as a failure below.
                    sqlConnection.Open();
                    using (SqlCommand sqlCmd = sqlConnection.CreateCommand())
                    {
                        sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCmd.CommandText = "proc_CCS_TestSqlConnection";
                        sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch(Exception ex)
            {
                // Walks to the innermost exception so that the log records the root message rather
                // than that of a wrapper.
                Exception innerEx = ex;
                while(innerEx.InnerException != null)
                {
                    innerEx = innerEx.InnerException;
                }
                Logger.Log(Framework.Common.Logging.Level.Error, "Adherence Monitor Task - SQL Connection failed with message: {0}", innerEx.Message);
                m_sqlConnectionSuccess = false;
            }
        }

        private void backGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork has finished; the form is hidden whatever the outcome.
            this.Visible = false;
            MonitorController mc = (MonitorController)this.Controller;

            if (m_sqlConnectionSuccess)
            {
                // Device selection is shown on success only if the user has not already cancelled
                // and completed the task.
                if (!m_cancelled)
                {
                    mc.ShowDeviceSelection();
                }
            }
            else
            {
                // The warning is skipped after a cancel, but on this path the task is completed in
                // both cases.
                if (!m_cancelled)
                {
                    // Message and caption come from the Monitors Strings resources in this
                    // assembly.
                    ResourceManager resources = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", Assembly.GetExecutingAssembly());
                    MessageBox.Show(resources.GetString("SQLConnectionMessage"), resources.GetString("SQLConnectionCaption"), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                mc.CompleteTask();
            }
        }

        static string getConnectionString()
        {
            string connectionString = string.Empty;
            
            // A non-empty CCSConnectionString value under this 32-bit HKLM key takes precedence;
            // the key is closed after reading.
            RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, "Software\\jaltaRen Software Inc\\ZENVAFEN\\Client");
            if (key != null)
            {
                string backupConnectionString = (string)key.GetValue("CCSConnectionString");
                if (!string.IsNullOrEmpty(backupConnectionString))
                {
                    connectionString = backupConnectionString;
                }
                key.Close();
            }

            // Falls back to the connection string from the application identity when the registry
            // gives none.
            if (connectionString == string.Empty)
            {
                Identity configIdentity = (Identity)jaltaRen.WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
                connectionString = configIdentity.DBConnectionString;
            }

            // Change the connection string to have 15 seconds wait time
            // Find where the Timeout name appears and replace the value
            // The format of the Wait command will be Timeout=XXX;
            if (connectionString.Contains("Timeout="))
            {
                // "Timeout=" is 8 characters, so tStart points at the value. For "Server=s;Connect
                // Timeout=30", the match is at 17 and tStart is 25; there is no later ';', so tEnd
                // is 27, and "30" is replaced with "15".
                int tStart = connectionString.IndexOf("Timeout=") + 8;
                int tEnd = connectionString.IndexOf(';', tStart);
                if (tEnd < 0)
                {
                    tEnd = connectionString.Length;
                }

                connectionString = connectionString.Remove(tStart, tEnd - tStart);
                connectionString = connectionString.Insert(tStart, "15");
            }
            // If there is not listed Timeout value then put one in the string
            else
            {
                // If neither source gave a string, the result is just ";Connect Timeout=15".
                connectionString = connectionString + ";Connect Timeout=15";
            }
            return connectionString;
        }

        #region Object overrides

        /// <summary>
        /// Designer components are disposed only on explicit disposal, then the base form disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Object overrides

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLConnectionValidator));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SQLConnectionValidator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Name = "SQLConnectionValidator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
