/*
 * Fills a DataSet's tables from a SQL Server database or writes its pending changes back, in one
 * direction per run, driven by an optional task configuration that is read from and written to
 * XML. DataSetExecution opens its own connection and, if asked, a transaction. It then runs the
 * configured pre tasks, then each table task (its own pre tasks, a table-specific data adapter or
 * a fallback, its own post tasks), then the post tasks, and commits at the end. Without a config
 * it walks every table of the dataset, and in Update mode disables database constraints before the
 * writes and re-validates them afterwards. DataSetExecutionConfig holds the named tasks and
 * resolves them by name for the engine. Events let callers watch fills and updates and cancel
 * individual SQL commands.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Data;
using jaltaRen.DataAccess.DataAdapters;
using jaltaRen.Framework.ContactCenterManagement.Properties;

namespace jaltaRen.DataAccess
{
    /// <summary>
    /// The connection and transaction sit in fields shared by every private helper, so each Execute
    /// call replaces m_cnn; one instance runs one Execute at a time, and the helpers only work
    /// while Execute holds the connection open.
    /// </summary>
    public class DataSetExecution
    {
        /// <summary>
        /// Read once per instance when it is constructed; Int32.Parse throws if the setting is not
        /// an integer, so construction fails. The value becomes the timeout of all four adapter
        /// commands in executeTableTask.
        /// </summary>
        readonly int dataAdapterTimeOut = Int32.Parse(Settings.Default.DataAdapterTimeOutInSeconds);

        /// <summary>
        /// Created and opened at the start of each Execute and closed in its finally block;
        /// executeCommand, executeTableTask and fillTableByRole all run their SQL on it.
        /// </summary>
        SqlConnection m_cnn;

        /// <summary>
        /// Chooses Fill or Update for the whole run; tasks whose own mode differs and is not Both
        /// are ignored by executeTask.
        /// </summary>
        Mode m_mode;
        DataSet m_dataSet;
        /// <summary>
        /// Null selects the default path in Execute, which walks every dataset table and skips
        /// per-table tasks.
        /// </summary>
        DataSetExecutionConfig m_config;
        string m_connectionString;
        /// <summary>
        /// Set by Execute when useTransaction is true, or by the caller through Transaction.
        /// Commands attach it when it is not null, and the commit near the end of Execute applies
        /// to any non-null value here.
        /// </summary>
        SqlTransaction m_transaction;
        /// <summary>
        /// Null or empty means no table is skipped. Any non-empty list also stops the dataset's
        /// constraints from being re-enabled after a fill.
        /// </summary>
        List<string> m_excludedTables;
        List<string> m_securityEnabledTables;
        /// <summary>
        /// Guid.Empty means no role filtering. Any other value sends fills of the secured tables
        /// through a stored procedure and leaves dataset constraints off after the fill.
        /// </summary>
        Guid m_securityRole;
        /// <summary>
        /// Only matters in Update mode: rows go through SqlBulkCopy instead of the adapter's
        /// Update, and tasks containing TRIGGER ALL are skipped.
        /// </summary>
        bool m_useBulkCopy;

        /// <summary>
        /// Event for before a filling a datatable
        /// </summary>
        public event System.EventHandler<DataTableEventArgs> BeforeFill;
        /// <summary>
        /// Event for after a filling a datatable
        /// </summary>
        public event System.EventHandler<DataTableEventArgs> AfterFill;

        /// <summary>
        /// Event for before a updating a datatable
        /// </summary>
        public event System.EventHandler<DataTableEventArgs> BeforeUpdate;

        /// <summary>
        /// Event for After a updating a datatable
        /// </summary>
        public event System.EventHandler<DataTableEventArgs> AfterUpdate;

        /// <summary>
        /// Event for before running a command
        /// </summary>
        public event System.EventHandler<CommandEventArgs> BeforeCommand;

        #region .ctor

        /// <summary>
        /// Ctor for creating dataset execution engine
        /// </summary>
        public DataSetExecution() : this(null, null, Mode.Fill, null)
        {
        }

        /// <summary>
        /// Ctor for creating dataset execution engine
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="mode"></param>
        public DataSetExecution(DataSet ds, Mode mode) : this(null, ds, mode, null) { }

        /// <summary>
        /// Ctor for creating dataset execution engine 
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="mode"></param>
        /// <param name="excludedTables">list of tables to be executed/ignored during dataset execution</param>
        public DataSetExecution(DataSet ds, Mode mode, List<string> excludedTables) : this(null, ds, mode, excludedTables) { }

        /// <summary>
        /// Ctor for creating dataset execution engine
        /// </summary>
        /// <param name="config"></param>
        /// <param name="ds"></param>
        /// <param name="mode"></param>
        public DataSetExecution(DataSetExecutionConfig config, DataSet ds, Mode mode) : this(config, ds, mode, null) { }


        /// <summary>
        ///  Ctor for creating dataset execution engine
        /// </summary>
        /// <param name="config">config containing the tables, pre tasks, post tasks</param>
        /// <param name="ds">dataset to be <see cref="Execute()"/>ed</param>
        /// <param name="mode">single direction: update/fill </param>
        /// <param name="excludedTables">list of tables to be executed/ignored during dataset execution</param>
        public DataSetExecution(DataSetExecutionConfig config, DataSet ds, Mode mode, List<string> excludedTables)
        {
            // Only stores its arguments; no connection is opened until Execute. The shorter
            // constructors pass null for config and excluded tables, which selects the default
            // table walk and excludes nothing.
            m_config = config;
            m_dataSet = ds;
            m_mode = mode;
            m_excludedTables = excludedTables;
        }
        #endregion

        #region Public Properties
        public DataSetExecutionConfig Config
        {
            get { return m_config; }
            set { m_config = value; }
        }

        public Mode Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        public DataSet DataSet
        {
            get { return m_dataSet; }
            set { m_dataSet = value; }
        }

        /// <summary>
        /// A null or empty value makes Execute fall back to ConnectionUtilty.GetConnectionString()
        /// when it opens the connection.
        /// </summary>
        public string ConnectionString
        {
            get { return m_connectionString;  }
            set { m_connectionString = value; }
        }


        /// <summary>
        /// A transaction assigned here is committed by Execute on success. Execute only clears the
        /// field afterwards when it started the transaction itself.
        /// </summary>
        public SqlTransaction Transaction
        {
            get { return m_transaction;  }
            set { m_transaction = value; }
        }

        /// <summary>
        /// list of tables to be executed/ignored during dataset execution
        /// </summary>
        public List<string> ExcludedTables
        {
            get { return m_excludedTables; }
            set { m_excludedTables = value; }
        }

        /// <summary>
        /// Tables Secured by Row Values
        /// </summary>
        public List<string> SecurityEnabledTables
        {
            get 
            {
                // The default list is built on first read. Setting the property to null makes the
                // next read rebuild it.
                if (m_securityEnabledTables == null)
                {
                    // Names are matched exactly and case-sensitively by List.Contains in
                    // executeTableTask, so a dataset table must use this exact spelling to be
                    // filled by role.
                    m_securityEnabledTables = new List<string>(new string[]{"tblConfig_Agent", 
                        "tblConfig_AgentGroup", 
                        "tblConfig_AgentGroupMembers", 
                        "tblConfig_DNIS", 
                        "tblConfig_DNISGroup", 
                        "tblConfig_DNISGroupMembers", 
                        "tblConfig_Employee", 
                        "tblConfig_EmployeeExtensionMembers", 
                        "tblConfig_EmployeeGroup", 
                        "tblConfig_EmployeeGroupMembers", 
                        "tblConfig_Extension", 
                        "tblConfig_ExtensionGroup", 
                        "tblConfig_ExtensionGroupMembers", 
                        "tblConfig_Queue", 
                        "tblConfig_QueueAgentGroupMembers", 
                        "tblConfig_QueueGroup", 
                        "tblConfig_QueueGroupMembers", 
                        "tblConfig_Team", 
                        "tblConfig_TeamAgentGroupMembers", 
                        "tblConfig_Trunk", 
                        "tblConfig_TrunkGroup", 
                        "tblConfig_TrunkGroupMembers"});
                }
                return m_securityEnabledTables; 
            }
            set { m_securityEnabledTables = value; }
        }

        public Guid SecurityRole
        {
            get { return m_securityRole;  }
            set { m_securityRole = value; }
        }

        public bool UseBulkCopy
        {
            get { return m_useBulkCopy;  }
            set { m_useBulkCopy = value; }
        }

        /// <summary>
        /// Execute the <see cref="Mode"/> of this instance on the <see cref="DataSet"/> with the <see cref="Config"/>
        /// Performs pre tasks associated with this mode, each table task followed by post tasks associated with this mode
        /// </summary>
        public void Execute()
        {
            // No transaction is opened on this path, so the isolation level passed here has no
            // effect.
            Execute(false, IsolationLevel.ReadCommitted);
        }

        public void ExecuteAsync()
        {
            // Runs synchronously on the calling thread. It differs from Execute() only in wrapping
            // all work in a ReadCommitted transaction.
            Execute(true, IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Execute the <see cref="Mode"/> of this instance on the <see cref="DataSet"/> with the <see cref="Config"/>
        /// Performs pre tasks associated with this mode, each table task followed by post tasks associated with this mode
        /// </summary>
        public void Execute(bool useTransaction, IsolationLevel transActionIsolationLevel)
        {
            // In Update mode, a missing dataset or one with no pending changes returns before any
            // connection is opened. Fill mode has no such early exit.
            if (m_mode == Mode.Update)
            {
                if (m_dataSet == null)
                    return;

                // don't bother if there are no changes.
                if (!m_dataSet.HasChanges())
                    return;
            }

            // set the active connection for the data dapters
            m_cnn = new SqlConnection(string.IsNullOrEmpty(m_connectionString) ? ConnectionUtilty.GetConnectionString() : m_connectionString);
            // Open must come before BeginTransaction, because a transaction needs an open
            // connection. It sits outside the try, so a failed open reaches the caller without the
            // rollback or close logic below.
            m_cnn.Open();

            // set the transaction
            if (useTransaction)
                m_transaction = m_cnn.BeginTransaction(transActionIsolationLevel);

            // turns off constraints checking before any work is done
            if (m_dataSet != null)
            {
                // Fills turn off constraints before any table loads, so child tables can be filled
                // before their parents without relation errors. They are turned back on only by
                // the enforcement step after the commit, and only under its conditions.
                if (m_mode == Mode.Fill)
                    m_dataSet.EnforceConstraints = false;
            }

            // Any exception in this block rolls back a transaction if one exists and is rethrown.
            // The finally block always clears a transaction this call started and closes the
            // connection.
            try
            {
                // execute pre tasks
                if (m_config != null && m_config.PreTasks != null)
                {
                    // Each pre-task name is resolved through GetTaskByTaskName and run in array
                    // order before any table is touched.
                    for (int i = 0; i < m_config.PreTasks.Length; i++)
                    {
                        executeTask(m_config.GetTaskByTaskName(m_config.PreTasks[i]));
                    }
                }

                // execute table tasks
                if (m_config != null)
                {
                    if (m_config.TableTasks != null)
                    {
                        // A single table task whose name contains ALL anywhere (case-sensitive
                        // IndexOf, so "ALL" or "ALL_TABLES" both match) expands to every dataset
                        // table. Only the name is used; that task's own pre tasks, post tasks and
                        // where clause are not carried over.
                        if (m_config.TableTasks.Length == 1 && m_config.TableTasks[0].Name.IndexOf("ALL") > -1)
                        {
                            // fill or update all tables in the dataset, filled tables will appear in the order
                            // they're found in the dataset
                            TableTask tableTask = new TableTask();
                            // One TableTask object is reused, with only its Name reassigned on
                            // each pass. Tables are taken in dataset order, and excluded ones are
                            // dropped inside executeTableTask.
                            for (int i = 0; i < m_dataSet.Tables.Count; i++)
                            {
                                tableTask.Name = m_dataSet.Tables[i].TableName;
                                executeTableTask(tableTask, false, false);
                            }
                        }
                        else
                        {
                            // Listed table tasks run in exactly the configured order, each with
                            // its own pre tasks, post tasks and where clause.
                            for (int i = 0; i < m_config.TableTasks.Length; i++)
                            {
                                executeTableTask(m_config.TableTasks[i], false, false);
                            }
                        }
                    }
                }
                else
                {
                    /// Run through using default tables and nested relations
                    try
                    {
                        if (m_mode == Mode.Update)
                        {
                            // Before any write, constraint checking is disabled on every database
                            // table whose dataset table holds rows. Rows can then be written in
                            // dataset order whatever their foreign-key dependencies.
                            for (int i = 0; i < m_dataSet.Tables.Count; i++)
                            {
                                if (m_dataSet.Tables[i].Rows.Count > 0)
                                {
                                    StringBuilder cmd = new StringBuilder();
                                    // The check against sysobjects (xtype 'u' = user table) runs
                                    // the ALTER only when a table with that name exists. For
                                    // tblConfig_Agent with 3 rows the batch is: if the count for
                                    // name 'tblConfig_Agent' is above 0, begin ALTER TABLE
                                    // tblConfig_Agent NOCHECK CONSTRAINT ALL end. A quote in a
                                    // name is doubled inside the literal, so O'Brien becomes
                                    // 'O''Brien'.
                                    cmd.AppendFormat("if((select count(name) from sysobjects where xtype='u' and name='{0}') > 0 )", m_dataSet.Tables[i].TableName.Replace("'", "''"));
                                    cmd.Append(Environment.NewLine + "begin" + Environment.NewLine);
                                    cmd.AppendFormat("ALTER TABLE {0} NOCHECK CONSTRAINT ALL", m_dataSet.Tables[i].TableName);
                                    cmd.Append(Environment.NewLine + "end" + Environment.NewLine);
                                    executeCommand(cmd.ToString());
                                }
                            }
                        }

                        // fill or update all tables in the dataset, filled tables will appear in the order
                        // they're found in the dataset
                        TableTask tableTask = new TableTask();
                        // Both skip flags are true because there is no config here to resolve task
                        // names against; every call reaches executeTableTask with only a table
                        // name.
                        for (int i = 0; i < m_dataSet.Tables.Count; i++)
                        {
                            tableTask.Name = m_dataSet.Tables[i].TableName;

                            // skip the per-table pre and post tasks
                            executeTableTask(tableTask, true, true);
                        }
                    }
                    catch (DBConcurrencyException dbcx)
                    {
                        // Neither catch in the default walk rethrows, so a failure is logged and
                        // Execute goes on to the post tasks and the commit. Tables written before
                        // the failure keep their changes.
                        StringBuilder logMessage = new StringBuilder();

                        logMessage.Append("An attempt has been made to update DB but the underlying ");
                        logMessage.Append("data has changed.  This update will not proceed.  ");
                        logMessage.AppendLine("Trying the operation again should alleviate the problem.");
                        logMessage.AppendLine(dbcx.ToString());

                        Logger.Log(Level.Error, "Concurrent update attempt detected {0}", logMessage.ToString());
                    }
                    catch (Exception updateEx)
                    {
                        Logger.Log(Level.Error, "Error during data set execution - {0}", updateEx);
                    }
                    finally
                    {
                        // Runs even after an error, and picks tables by the same Rows.Count test
                        // as the disabling loop, so every table that was disabled is re-enabled.
                        // WITH CHECK also validates rows already stored, so this statement fails
                        // if the written data breaks a constraint, and that exception reaches the
                        // outer catch.
                        if (m_mode == Mode.Update)
                        {
                            for (int i = 0; i < m_dataSet.Tables.Count; i++)
                            {
                                if (m_dataSet.Tables[i].Rows.Count > 0)
                                {
                                    StringBuilder cmd = new StringBuilder();
                                    cmd.AppendFormat("if((select count(name) from sysobjects where xtype='u' and name='{0}') > 0 )", m_dataSet.Tables[i].TableName.Replace("'", "''"));
                                    cmd.AppendFormat("{0}begin{1}", Environment.NewLine, Environment.NewLine);
                                    cmd.AppendFormat("ALTER TABLE {0} WITH CHECK CHECK CONSTRAINT ALL", m_dataSet.Tables[i].TableName);
                                    cmd.AppendFormat("{0}end{1}", Environment.NewLine, Environment.NewLine);
                                    executeCommand(cmd.ToString());
                                }
                            }
                        }

                    }
                }

                // execute post tasks
                if (m_config != null && m_config.PostTasks != null)
                {
                    // Post tasks run after every table, on the same connection and transaction, in
                    // array order.
                    for (int i = 0; i < m_config.PostTasks.Length; i++)
                    {
                        executeTask(m_config.GetTaskByTaskName(m_config.PostTasks[i]));
                    }
                }

                // Commits before the dataset-side constraint step, so a failure in that step
                // leaves the database work committed while the exception still propagates.
                if (m_transaction != null)
                    m_transaction.Commit();

                if (m_dataSet != null)
                {
                    // Dataset constraints are re-enabled only after a plain fill: no excluded
                    // tables, and no role filter. Excluded tables stay empty and role-filtered
                    // tables hold subsets, so related rows could be missing. Otherwise
                    // EnforceConstraints stays false on the dataset after the fill.
                    if (m_excludedTables == null || m_excludedTables.Count == 0)
                    {
                        if (m_mode == Mode.Fill && m_securityRole == Guid.Empty)
                            DataSetUtil.EnforceConstraints(m_dataSet);
                    }
                }
            }
            catch (Exception ex)
            {
                // Without a transaction nothing can be undone, so statements already executed stay
                // applied. The original exception is rethrown either way.
                if (m_transaction != null)
                {
                    Logger.Log(Level.Error, "DataSetExecution.Execute Error! Rolling back transaction. " + ex.ToString());
                    m_transaction.Rollback();
                }
                throw;
            }
            finally
            {
                // Only a transaction this call started is cleared; one supplied through the
                // Transaction property stays in the field. The connection is closed but the field
                // keeps pointing at it.
                if (useTransaction)
                    m_transaction = null;

                if (m_cnn != null && m_cnn.State != ConnectionState.Closed)
                    m_cnn.Close();              
            }
        }

        /// <summary>
        /// Runs one table: its pre tasks, then a fill or update through the adapter for that table
        /// name, or a generated select-all fill when there is no adapter, then its post tasks.
        /// Excluded tables are dropped before anything runs, including their pre tasks.
        /// </summary>
        private void executeTableTask(TableTask tableTask, bool skipPreTasks, bool skipPostTasks)
        {
            if (isExcluded(tableTask.Name))
                return;

            if (!skipPreTasks && tableTask.PreTasks != null)
            {
                for (int i = 0; i < tableTask.PreTasks.Length; i++)
                {
                    // Per-table task names resolve through m_config, so this lookup relies on a
                    // config being present whenever skipPreTasks is false.
                    executeTask(m_config.GetTaskByTaskName(tableTask.PreTasks[i]));
                }
            }

            SqlDataAdapter dataAdapter = DataAdapters.Tables.Get_AdapterByTableName(tableTask.Name, m_cnn, m_transaction);

            if (dataAdapter != null)
            {
                // Every adapter command gets the instance timeout from settings, in seconds.
                dataAdapter.UpdateCommand.CommandTimeout = dataAdapterTimeOut;
                dataAdapter.SelectCommand.CommandTimeout = dataAdapterTimeOut;
                dataAdapter.InsertCommand.CommandTimeout = dataAdapterTimeOut;
                dataAdapter.DeleteCommand.CommandTimeout = dataAdapterTimeOut;

                // The filter is appended to whatever select text the adapter already has. A where
                // clause of "Active = 1" turns "select * from X" into "select * from X WHERE
                // Active = 1".
                if (!String.IsNullOrEmpty(tableTask.WhereClause))
                    dataAdapter.SelectCommand.CommandText += " WHERE " + tableTask.WhereClause;


                if (m_mode == Mode.Fill)
                {
                    try
                    {
                        // When a role is set and the table is on the secured list, the fill comes
                        // from a role-specific stored procedure instead. The adapter's select
                        // command and any where clause are not used on this path.
                        if (m_securityRole != Guid.Empty && SecurityEnabledTables.Contains(tableTask.Name))
                        {
                            fillTableByRole(m_dataSet, tableTask.Name);
                        }
                        else
                        {
                            // The same event args object goes to both the before and after
                            // handlers, carrying the select command and the target table.
                            DataTableEventArgs e = new DataTableEventArgs(dataAdapter.SelectCommand, m_dataSet.Tables[tableTask.Name]);

                            OnBeforeFill(e);
                            dataAdapter.Fill(m_dataSet.Tables[tableTask.Name]);
                            OnAfterFill(e);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Wrapping names the failing table in the message and keeps the original
                        // error as the inner exception.
                        throw new Exception("Error Filling Table " + tableTask.Name, ex);
                    }
                }
                else if (m_mode == Mode.Update)
                {
                    // Tables with no pending rows are skipped, and so is a name with no table in
                    // the dataset, because dataTableHasChanges returns false for null.
                    if (dataTableHasChanges(m_dataSet.Tables[tableTask.Name]))
                    {
                        try
                        {
                            if (!m_useBulkCopy)
                            {
                                StringBuilder cmd = new StringBuilder();
                                // Turns IDENTITY_INSERT on so inserted rows keep the identity
                                // values already in the dataset. IDENT_CURRENT returns NULL for a
                                // table without an identity column, so the SET runs only where it
                                // is valid.
                                cmd.AppendFormat("IF (SELECT IDENT_CURRENT ('{0}')) IS NOT NULL", tableTask.Name.Replace("'", "''"));
                                cmd.Append(Environment.NewLine + "begin" + Environment.NewLine);
                                cmd.AppendFormat("SET IDENTITY_INSERT {0} ON", tableTask.Name);
                                cmd.Append(Environment.NewLine + "end" + Environment.NewLine);

                                executeCommand(cmd.ToString());

                                DataTableEventArgs e = new DataTableEventArgs(dataAdapter.UpdateCommand, m_dataSet.Tables[tableTask.Name]);

                                OnBeforeUpdate(e);
                                // The adapter applies inserts, updates and deletes from the
                                // table's row states through its own commands, on the shared
                                // connection and transaction.
                                dataAdapter.Update(m_dataSet.Tables[tableTask.Name]);
                                OnAfterUpdate(e);
                            }
                            else
                            {
                                // KeepIdentity keeps the dataset's identity values, which stands
                                // in for the IDENTITY_INSERT step of the adapter path. Bulk copy
                                // inserts rows; it does not apply modifications or deletions as
                                // updates or deletes.
                                SqlBulkCopy sbc = new SqlBulkCopy(m_cnn, SqlBulkCopyOptions.KeepIdentity, m_transaction);
                                // A separate setting from dataAdapterTimeOut controls how long the
                                // whole bulk copy may run.
                                sbc.BulkCopyTimeout = Settings.Default.DataSetExecBulkCopyTimeoutSeconds;

                                // Each dataset column maps to a destination column of the same
                                // name, so matching is by name rather than position, and every
                                // dataset column must exist in the destination table.
                                foreach (DataColumn column in m_dataSet.Tables[tableTask.Name].Columns)
                                {
                                    SqlBulkCopyColumnMapping columnMapping = new SqlBulkCopyColumnMapping(column.ColumnName,column.ColumnName);
                                    sbc.ColumnMappings.Add(columnMapping);
                                }
								sbc.DestinationTableName = tableTask.Name;

                                sbc.WriteToServer(m_dataSet.Tables[tableTask.Name]);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Error Updating Table " + tableTask.Name, ex);
                        }
                        finally
                        {

                            if (!m_useBulkCopy)
                            {
                                StringBuilder cmd = new StringBuilder();
                                // SQL Server allows IDENTITY_INSERT on only one table per session.
                                // Turning it off in finally, even after a failed update, lets the
                                // next table switch it on.
                                cmd.AppendFormat("IF (SELECT IDENT_CURRENT ('{0}')) IS NOT NULL", tableTask.Name.Replace("'", "''"));
                                cmd.Append(Environment.NewLine + "begin" + Environment.NewLine);
                                cmd.AppendFormat("SET IDENTITY_INSERT {0} OFF", tableTask.Name);
                                cmd.Append(Environment.NewLine + "end" + Environment.NewLine);
                                executeCommand(cmd.ToString());
                            }
                        }
                    }
                }
            }
            else
            {
                if (m_mode == Mode.Fill)
                {
                    try
                    {
                        // With no generated adapter, a fill falls back to select * on the table
                        // name, on the shared connection and transaction. Any where clause is not
                        // applied here.
                        SqlDataAdapter defaultDataAdapter = new SqlDataAdapter(String.Format("select * from {0}", tableTask.Name), m_cnn);
                        defaultDataAdapter.SelectCommand.Transaction = m_transaction;
                        defaultDataAdapter.Fill(m_dataSet.Tables[tableTask.Name]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error Updating Table from generated data adapter " + tableTask.Name, ex);
                    }
                }
                else
                {
                    // Update has no fallback, because writing back needs insert, update and delete
                    // commands that only a generated adapter provides.
                    throw new Exception("No data adapter defined for this table. Must be added to DataAdapters_Properties.csp for proper generation " + tableTask.Name);
                }
            }

            if (!skipPostTasks && tableTask.PostTasks != null)
            {
                for (int i = 0; i < tableTask.PostTasks.Length; i++)
                {
                    // Per-table post tasks run only after this table's fill or update finished
                    // without throwing.
                    executeTask(m_config.GetTaskByTaskName(tableTask.PostTasks[i]));
                }
            }
        }

        /// <summary>
        /// After data forming using BULK COPY 
        /// Trigger ALL need to skipped, as the complete schema from original DB will be copied to the EC DB
        /// Other providers does not support "Alter Trigger Off" 
        /// So its mandatory that UPDATE MODE should be truncated of the trigger syntax
        /// </summary>
        /// <param name="task"></param>
        private void executeTask(Task task)
        {
            // ToUpper makes the match case-insensitive, so a command such as "alter table {0}
            // disable trigger all" is skipped in bulk-copy updates.
            if (m_mode == Mode.Update && m_useBulkCopy && task.CommandText.ToUpper().Contains("TRIGGER ALL"))
                return;

            // A task whose mode matches neither the current mode nor Both is skipped without any
            // log entry.
            if (task.Mode == m_mode || task.Mode == Mode.Both)
            {
                // A task with no tables runs its command text once, unchanged.
                if (task.Tables.Length == 0)
                    executeCommand(task.CommandText);
                else
                {
                    // Substitution uses string.Replace, not String.Format, so every {0} is
                    // replaced and other braces stay as they are. "DELETE FROM {0}" with tables A
                    // and B runs "DELETE FROM A", then "DELETE FROM B".
                    if (task.CommandText.IndexOf("{0}") > -1)
                    {
                        // tokenizer is here

                        // if the task is marked to run on all tables, run it on each
                        // table of the dataset that is not excluded
                        if( task.Tables[0] == "ALL")
                        {                           
                            // run the sql on all the names
                            for (int i = 0; i < m_dataSet.Tables.Count; i++)
                            {
                                string tableName = m_dataSet.Tables[i].TableName;

                                if (isExcluded(tableName))
                                    continue;

                                string cmd = task.CommandText.Replace("{0}", tableName);

                                executeCommand(cmd);
                            }
                        }                        
                        else
                        {
                            for (int i = 0; i < task.Tables.Length; i++)
                            {
                                string cmd = task.CommandText.Replace("{0}", task.Tables[i]);

                                executeCommand(cmd);
                            }
                        }
                    }
                    else
                    {
                        // A task that lists tables but has no {0} token runs its text once, not
                        // once per table.
                        executeCommand(task.CommandText);
                    }
                }
            }
        }

        private void executeCommand(string commandText)
        {
            // Each statement gets a fresh command on the shared connection, with the transaction
            // attached when one exists. The timeout is one hour, 3600 seconds.
            SqlCommand cmd = new SqlCommand(commandText);

            cmd.CommandTimeout = (int)TimeSpan.FromHours(1).TotalSeconds;

            // hook the transaction to the command
            if (m_transaction != null)
                cmd.Transaction = m_transaction;

            // hook the connection
            cmd.Connection = m_cnn;

            try
            {
                CommandEventArgs e = new CommandEventArgs(cmd);

                // A BeforeCommand handler can set Cancel to skip the statement. A skipped
                // statement is not an error; a warning is logged only when that level is enabled.
                OnBeforeCommand(e);

                if (!e.Cancel)
                    cmd.ExecuteNonQuery();
                else if (Logger.ShouldLog(Level.Warn))
                    Logger.Log(Level.Warn, "Command was canceled : " + cmd.CommandText);
            }
            catch (Exception e)
            {
                // The error is logged with the failing SQL text and rethrown, so Execute's catch
                // can roll back.
                Logger.Log(Level.Error, "Error Running Command {0} - {1}", commandText, e);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Tells if the table is exclused from Execution 
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private bool isExcluded(string tableName)
        {
            // Matching is exact and case-sensitive; a null list excludes nothing.
            return m_excludedTables != null && m_excludedTables.Contains(tableName);
        }

        private void fillTableByRole(DataSet ds, string tableName)
        {
            // The procedure name is built from the table name, so tblConfig_Agent calls
            // proc_tblConfig_Agent_ForRTDeviceListForRole with the role id as @SecurityRoleID.
            SqlCommand cmd = new SqlCommand("proc_" + tableName + "_ForRTDeviceListForRole", m_cnn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = m_transaction;
            cmd.Parameters.Add(new SqlParameter("@SecurityRoleID", m_securityRole));

            SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

            DataTableEventArgs e = new DataTableEventArgs(dataAdapter.SelectCommand, ds.Tables[tableName]);

            OnBeforeFill(e);
            // Filling by dataset and table name writes the procedure's result set into the dataset
            // table of that name, on the shared connection and transaction.
            dataAdapter.Fill(ds, tableName);
            OnAfterFill(e);
        }

        private static bool dataTableHasChanges(DataTable dataTable)
        {
            if (dataTable == null)
                return false;

            // GetChanges returns null when the table has no added, modified or deleted rows, which
            // gives false here.
            return (dataTable.GetChanges() != null);
        }

        /// <summary>
        /// OnBeforeFill
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeFill(DataTableEventArgs e)
        {
            // The event is raised only when at least one handler is attached. These methods are
            // protected virtual, so a subclass can intercept or replace how the event is raised.
            if (BeforeFill != null)
                BeforeFill(this, e);
        }
        /// <summary>
        /// OnAfterFill
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAfterFill(DataTableEventArgs e)
        {
            if (AfterFill != null)
                AfterFill(this, e);
        }
        /// <summary>
        /// OnBeforeUpdate
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeUpdate(DataTableEventArgs e)
        {
            if (BeforeUpdate != null)
                BeforeUpdate(this, e);
        }
        /// <summary>
        /// OnAfterUpdate
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAfterUpdate(DataTableEventArgs e)
        {
            if (AfterUpdate != null)
                AfterUpdate(this, e);
        }

        /// <summary>
        /// OnBeforeCommand
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeCommand(CommandEventArgs e)
        {
            // Handlers receive the command before it runs and may change it or cancel it through
            // the args.
            if (BeforeCommand != null)
                BeforeCommand(this, e);
        }
    }

    /// <summary>
    /// This configuration lists the tasks and table tasks run by <see cref="DataSetExecution"/>
    /// </summary>
    [Serializable]
    public class DataSetExecutionConfig
    {
        /// <summary>
        /// PreTasks and PostTasks hold task names, not tasks; they are resolved against Tasks
        /// through GetTaskByTaskName when Execute runs.
        /// </summary>
        private string[] m_preTasks;
        private string[] m_postTasks;
        private Task[] m_tasks;
        /// <summary>
        /// Order here is the processing order for tables; a single entry whose name contains ALL
        /// expands to every dataset table.
        /// </summary>
        private TableTask[] m_tableTasks;

        // used for lookup
        Hashtable m_taskstable;


        /// <summary>
        /// To be Used by XML serialization only 
        /// </summary>
        public DataSetExecutionConfig()
        {
        }

        /// <summary>
        /// Tasks performed before any tables are filled or updated.
        /// </summary>
        [XmlArrayItem(typeof(string), ElementName = "Task")]
        [XmlArray("PreTasks")]

        public string[] PreTasks
        {
            set { m_preTasks = value; }
            get { return m_preTasks; }
        }

        /// <summary>
        /// Tasks performed for each table after all 
        /// pre tasks have been processed
        /// </summary>
        [XmlArrayItem(typeof(TableTask), ElementName = "TableTask")]
        [XmlArray("TableTasks")]
        public TableTask[] TableTasks
        {
            set { m_tableTasks = value; }
            get { return m_tableTasks; }
        }

        /// <summary>
        /// Tasks performed after all tables are processed
        /// </summary>
        [XmlArrayItem(typeof(string), ElementName = "Task")]
        [XmlArray("PostTasks")]
        public string[] PostTasks
        {
            set { m_postTasks = value; }
            get { return m_postTasks; }
        }

        /// <summary>
        /// Tasks that are looked up by name and executed at any point through out the execution
        /// </summary>
        [XmlArrayItem(typeof(Task), ElementName = "Task")]
        [XmlArray("Tasks")]
        public Task[] Tasks
        {
            set { m_tasks = value; }
            get { return m_tasks; }
        }

        /// <summary>
        /// Finds a task by its name
        /// </summary>
        /// <param name="taskName"></param>
        /// <returns></returns>
        public Task GetTaskByTaskName(string taskName)
        {
            // The name index is built from Tasks on first lookup and kept afterwards, so later
            // changes to Tasks are not seen. A duplicate task name makes Hashtable.Add throw
            // ArgumentException, Tasks must be set before the first call, and an unknown name
            // returns null.
            if (m_taskstable == null)
            {
                m_taskstable = new Hashtable();
                for (int i = 0; i < m_tasks.Length; i++)
                {
                    m_taskstable.Add(m_tasks[i].Name, m_tasks[i]);
                }
            }
            return m_taskstable[taskName] as Task;
        }

        #region Public Methods

        /// <summary>
        /// Serializes the config to xml.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = null;

            try
            {
                // XmlSerializer writes public properties only, so the private lookup table is
                // never part of the XML; element names come from the XmlArray attributes, such as
                // PreTasks with Task children.
                XmlSerializer serializer = new XmlSerializer(typeof(DataSetExecutionConfig));
                sb = new StringBuilder();
                serializer.Serialize(new StringWriter(sb), this);
            }
            catch (Exception)
            {
            }

            return sb.ToString();
        }

        #endregion

        #region Static Methods

        public static DataSetExecutionConfig ReadXML(string fileName)
        {
            // Null and empty file names are both rejected with ArgumentNullException before the
            // file is opened.
            if (fileName == null || fileName == string.Empty)
            {
                throw new ArgumentNullException("fileName is null or empty");
            }

            StreamReader reader = null;
            Object result = null;

            try
            {
                reader = new StreamReader(fileName);
                XmlSerializer serializer = new XmlSerializer(typeof(DataSetExecutionConfig));
                // XmlSerializer reports malformed XML by throwing InvalidOperationException; the
                // reader is closed in finally either way.
                result = serializer.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return (result as DataSetExecutionConfig);
        }

        public static DataSetExecutionConfig FromXML(string xml)
        {
            if (xml == null || xml == string.Empty)
            {
                // Same checks and flow as ReadXML, but the XML comes from a string instead of a
                // file.
                throw new ArgumentNullException("xml is null or empty");
            }

            Object result = null;
            StringReader strReader = null;

            try
            {
                strReader = new StringReader(xml);
                XmlSerializer serializer = new XmlSerializer(typeof(DataSetExecutionConfig));
                result = serializer.Deserialize(strReader);
            }
            finally
            {
                if (strReader != null)
                {
                    strReader.Close();
                }
            }

            return (result as DataSetExecutionConfig);
        }

        #endregion

        /// <summary>
        /// Writes the object to xml format.
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteXML(string fileName)
        {
            // get the xml string first so the file isn't created unless the 
            // object can serialize correctly.
            StringBuilder sb = new StringBuilder();
            new XmlSerializer(typeof(DataSetExecutionConfig)).Serialize(new StringWriter(sb), this);
            String s = sb.ToString();

            TextWriter writer = null;

            // create the stream once serialization has been verified
            try
            {
                // Passing false overwrites an existing file instead of appending to it.
                writer = new StreamWriter(fileName, false);

                writer.Write(s);
            }

            finally
            {
                // The writer is closed even when the write throws, which flushes and releases the
                // file.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
    }
}
