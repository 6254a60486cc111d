/*
 * Manages one SQL Server database over integrated security. It checks whether the database exists,
 * creates it from a script file under the application's base directory, and runs two stored
 * procedures that reset stats and resync configuration. The constructor builds two connection
 * strings: one without a catalog for server-level work, and one with the catalog for the stored
 * procedures. Every database call runs under one lock per instance. Database errors are logged and
 * swallowed rather than thrown. Reset and resync run only when LocalSQL is true.
 */
using System;
using System.Data.SqlClient;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using System.IO;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;


namespace RTStatsSnapshot
{
    class BackupSQLConfiguration
    {
        private DSYourSite mYoursite;

        /// <summary>
        /// Matches a line holding only GO, with optional whitespace around it. With Multiline and
        /// IgnoreCase each such line becomes a split point, and "go" in lower case counts too.
        /// </summary>
        const string m_scriptSplitter = "^\\s*GO\\s*$";
        /// <summary>
        /// Shared by every method of this instance, so calls on the same instance are serialized;
        /// separate instances do not block each other.
        /// </summary>
        readonly object m_syncConfig = new object();
        /// <summary>
        /// Has no catalog, so it works before the target database exists; used for the existence
        /// check and creation.
        /// </summary>
        readonly string m_ShortConnectionString = string.Empty;
        readonly string m_FullConnectionString = string.Empty;
        readonly string m_DatabaseName = string.Empty;
        /// <summary>
        /// For data source "srv" and catalog "Stats", the short string holds only the data source
        /// and integrated security, and the full string adds Initial Catalog=Stats.
        /// </summary>
        public BackupSQLConfiguration(string dataSouce, string initialCatalog, DSYourSite yoursite = null)
        {
            m_DatabaseName = initialCatalog;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSouce;
            builder.IntegratedSecurity = true;
            m_ShortConnectionString = builder.ToString();

            builder.InitialCatalog = initialCatalog;
            m_FullConnectionString = builder.ToString();
            mYoursite = yoursite;
            // Reading LocalSQL here only logs the result; ResetDatabase and UpdateConfiguration
            // evaluate it again on each call.
            if (LocalSQL)
            {
                Logger.Log(Level.info, "SQL is local");
            }
            else 
            { 
                Logger.Log(Level.info, "SQL is remote");
            }
        }
        /// <summary>
        /// Counts rows in master.dbo.sysdatabases with the stored name. Any failure leaves count at
        /// 0, so a connection error also returns false.
        /// </summary>
        public bool IsDatabaseExists()
        {
            int count = 0;
            bool result = false;
            using (SqlConnection con = new SqlConnection(m_ShortConnectionString))
            {
                using (SqlCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM master.dbo.sysdatabases WHERE name=@name";
                    // A null name becomes DBNull, and name=NULL matches no row, so the result is
                    // false.
                    cmd.Parameters.AddWithValue("@name", (object)m_DatabaseName ?? DBNull.Value);
                    try
                    {
                        lock (m_syncConfig)
                        {
                            con.Open();
                            count = (int)cmd.ExecuteScalar();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.error, ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        con.Close();
                        // Set in finally so a result exists even after a logged exception.
                        result = count > 0;
                    }
                }
            }
            return result;
        }
        public void CreateDatabase()
        {
            // If the script file is missing, OpenText throws outside any try, so the exception
            // reaches the caller.
            var Currentdir = AppDomain.CurrentDomain.BaseDirectory + "\\SQLScript\\CreateDatabase.sql";
            FileInfo file = new FileInfo(Currentdir);
            string script;
            using (StreamReader reader = file.OpenText())
            {
                script = reader.ReadToEnd();
            }

            // split script on GO command
            IEnumerable<string> commandStrings = Regex.Split(script, m_scriptSplitter, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            // One connection is reused for all batches.
            using (SqlConnection con = new SqlConnection(m_ShortConnectionString))
            {
                // Pieces that are empty or whitespace, such as text before a leading GO, are
                // skipped. A failing batch is logged and the loop goes on to the next one.
                foreach (string commandString in commandStrings.Where(command => command.Trim() != ""))
                {
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = commandString;
                        try
                        {
                            lock (m_syncConfig)
                            {
                                // The connection stays open across batches so the database
                                // context set by one batch carries to the next; it is opened
                                // only when it is not already open.
                                if (con.State != System.Data.ConnectionState.Open)
                                    con.Open();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.error, ex.Message, ex.StackTrace);
                        }
                    }
                }
                con.Close();
            }
        }

        /// <summary>
        /// Uses SMO (SQL Server Management Objects) to run the whole creation script at once, without
        /// splitting it into separate commands on GO.
        /// </summary>
        public  void CreateDatabaseSmo()
        {
            // Reads the same script file as CreateDatabase; a missing file throws to the caller
            // here too.
            var Currentdir = AppDomain.CurrentDomain.BaseDirectory + "\\SQLScript\\CreateDatabase.sql";
            Logger.Log(Level.info, "CreateDatabaseSmo(): Script path {0}", Currentdir);
            FileInfo file = new FileInfo(Currentdir);
            string script;
            using (StreamReader reader = file.OpenText())
            {
                script = reader.ReadToEnd();
            }
            using (SqlConnection con = new SqlConnection(m_ShortConnectionString))
            {
                try
                {
                    lock (m_syncConfig)
                    {
                        // The outer connection is never opened; only its connection string is
                        // handed to a Microsoft.Data.SqlClient connection, which ServerConnection
                        // uses to run the script.
                        var server = new Server(new ServerConnection(new global::Microsoft.Data.SqlClient.SqlConnection(con.ConnectionString)));
                        server.ConnectionContext.ExecuteNonQuery(script);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the full exception text, including inner exceptions, unlike the other
                    // methods, which log only message and stack trace.
                    Logger.Log(Level.error, "CreateDatabaseSmo() :: {0}" ,ex.ToString());
                }
                finally
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// Runs proc_ResetAllStats in the configured catalog. It returns without doing anything
        /// when LocalSQL is false.
        /// </summary>
        public void ResetDatabase()
        {
            if (!LocalSQL) return;
            using (SqlConnection con = new SqlConnection(m_FullConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand("proc_ResetAllStats", con) { CommandType = System.Data.CommandType.StoredProcedure })
                {
                    try
                    {
                        lock (m_syncConfig)
                        {
                            con.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.error, ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }

        public void UpdateConfiguration(string syncType)
        {
            if (!LocalSQL) return;
            using (SqlConnection con = new SqlConnection(m_FullConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand("proc_ResyncConfig", con) { CommandType = System.Data.CommandType.StoredProcedure })
                {
                    // The caller's syncType string is passed unchanged as the ResyncDevices
                    // argument.
                    cmd.Parameters.AddWithValue("ResyncDevices", syncType);
                    try
                    {
                        lock (m_syncConfig)
                        {
                            con.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.error, ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }
        
    
        /// <summary>
        /// Compares the DataSource parts of two connection strings from settings as plain strings;
        /// this instance's own data source is not used. If either string cannot be parsed, the
        /// error is logged and true is returned, so reset and resync still run.
        /// </summary>
        private bool LocalSQL
        {
            get
            {
                try
                {
                    SqlConnectionStringBuilder SQLConnectionString = new SqlConnectionStringBuilder(jaltaRen.BAL.Settings.Server.ConnectionString);
                    SqlConnectionStringBuilder MCCConnectionString = new SqlConnectionStringBuilder(jaltaRen.BAL.Settings.Server.MCCConnectionString);

                    return SQLConnectionString.DataSource == MCCConnectionString.DataSource;
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    return true;
                }
            }
        }
    }
}
