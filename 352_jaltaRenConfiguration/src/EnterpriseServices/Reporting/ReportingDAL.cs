/*
 * Records report requests and schedules in the database, and runs report stored procedures, always
 * on a connection string from ConnectionUtilty.GetConnectionString. Each report add method opens
 * its own connection and starts one local transaction. It inserts the tblReport_Base rows through
 * AddReportBaseRecord and, except for AddNoParamsReports, then inserts the rows of one child table
 * of the DSReporting dataset. It commits only if every insert succeeds, and otherwise rolls back
 * and rethrows. The execute methods cast a ReportIndentifiers value to the private
 * ReportProcedureNames enum to get a procedure name, may add an _OverMidnight suffix, and fill a
 * new DataSet with what the procedure returns. In every write, DataAdapter.Update decides which
 * rows are sent from each row's state in the caller's dataset.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    using jaltaRen.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
    using jaltaRen.Lookup;
    using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;

    public partial class ReportingDAL
    {
        #region " Private Support Procedures and Functions"

        /// <summary>
        /// Picks the procedure variant for ranges that cross midnight by appending _OverMidnight to
        /// the given name; when overMidnight is false the name comes back unchanged. For example,
        /// proc_ReportingService_Reports_Voice_QueuePerformanceByPeriod with true becomes
        /// proc_ReportingService_Reports_Voice_QueuePerformanceByPeriod_OverMidnight. A procedure
        /// with exactly that longer name must exist in the database, or the command fails when it
        /// runs.
        /// </summary>
        private static string CheckOverMidnight(bool overMidnight, string spName)
        {
            if (overMidnight)
            {
                // Concatenation builds a new string and leaves the caller's variable alone, so
                // callers must use the returned value, as the execute methods do by assigning it
                // back to their procedure name.
                spName += "_OverMidnight";
            }
            return spName;
        }

        /// <summary>
        /// Inserts every Added row of tblReport_Base through proc_ReportingService_AddBaseReport.
        /// The caller must already have created da.InsertCommand and set its Transaction, because
        /// SQL Server rejects a command on a connection with a pending local transaction unless the
        /// command is enlisted in it. This method only sets text, connection and command type. It
        /// appends parameters without clearing them, so the command should arrive with an empty
        /// collection. It leaves its twenty base parameters in place, which is why each caller that
        /// inserts a child table clears them before adding its own.
        /// </summary>
        private static void AddReportBaseRecord(SqlDataAdapter da, DSReporting dsReporting, SqlConnection cnn)
        {
            // The Connection and CommandType set here stay on the shared InsertCommand, so the
            // child inserts that follow in the callers only swap CommandText and parameters and
            // rely on these two settings still being in place.
            da.InsertCommand.CommandText = "proc_ReportingService_AddBaseReport";
            da.InsertCommand.Connection = cnn;
            da.InsertCommand.CommandType = CommandType.StoredProcedure;
            // Each parameter is bound through its source column, the last argument, so for every
            // row the adapter copies that column's value into the parameter. Renaming a column in
            // tblReport_Base means changing the matching string here as well. Pkey is an input
            // taken from the row and not read back, so each base row must already hold its key
            // when this runs.
            da.InsertCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            da.InsertCommand.Parameters.Add("@FKReport", SqlDbType.Int, 4, "FKReport");
            da.InsertCommand.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule");
            da.InsertCommand.Parameters.Add("@RequestDate", SqlDbType.DateTime, 8, "RequestDate");
            da.InsertCommand.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime, 8, "FlatRequestDate");
            da.InsertCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser");
            da.InsertCommand.Parameters.Add("@FKState", SqlDbType.Int, 4, "FKState");
            da.InsertCommand.Parameters.Add("@FKOutputLanguage", SqlDbType.Int, 4, "FKOutputLanguage");
            da.InsertCommand.Parameters.Add("@DataSetFileName", SqlDbType.NVarChar, 255, "DataSetFileName");
            da.InsertCommand.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Bit, 1, "ExcelDistIncludeChart");
            da.InsertCommand.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup");
            da.InsertCommand.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit, 1, "ExcelDistPrintOut");
            da.InsertCommand.Parameters.Add("@ExcelDistFKPrintState", SqlDbType.Int, 4, "ExcelDistFKPrintState");
            da.InsertCommand.Parameters.Add("@ExcelDistFKMailState", SqlDbType.Int, 4, "ExcelDistFKMailState");
            da.InsertCommand.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact");
            da.InsertCommand.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar, 255, "ExcelDistEmailSpecifiedAddress");
            da.InsertCommand.Parameters.Add("@FKFlexibleReport", SqlDbType.UniqueIdentifier, 16, "FKFlexibleReport");
            da.InsertCommand.Parameters.Add("@FKRenderType", SqlDbType.Int, 4, "FKRenderType");
            da.InsertCommand.Parameters.Add("@FKRDLReport", SqlDbType.UniqueIdentifier, 16, "FKRDLReport");
            da.InsertCommand.Parameters.Add("@ReportType", SqlDbType.Int, 4, "ReportType");
            // Update walks the rows of the named table and runs the insert procedure once for each
            // row in the Added state; unchanged rows are skipped, and a table with no added rows
            // sends nothing. A modified or deleted row here makes Update throw, since only an
            // insert command is set, and the caller's catch then rolls back. After each successful
            // insert the adapter accepts the row's changes, so passing the same dataset again does
            // not reinsert those rows.
            da.Update(dsReporting, dsReporting.tblReport_Base.TableName);
        }
        #endregion
        #region " Custom - Data Per Report Methods "

        #region " Custom - AddBenefitAndProvider "

        /// <summary>
        /// Stores a benefit-and-provider request: the base rows first, then the rows of
        /// tblReport_Custom_BenefitAndProvider, inside one transaction so neither set is kept
        /// without the other. This child row differs from the other custom kinds by carrying two
        /// queue keys, FKQueue_Benefit and FKQueue_Provider, together with start and end hour
        /// values and the weekday flags.
        /// </summary>
        public static void AddCustomBenefitAndProviderReports(DSReporting dsReporting)
        {
            // The connection is created closed and opened inside the try, so a failure while
            // opening still reaches the finally block, which only calls Close on a connection that
            // is not already closed.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                // If Open or BeginTransaction throws, trans is still null when the catch runs,
                // which is why the catch checks it before calling Rollback.
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows must go in first. The call sets the Connection and CommandType that
                // the child insert below reuses, and it runs on the same transaction, so a failure
                // in the child insert also undoes the base insert.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBenefitAndProviderReport";
                // Drops the twenty base parameters left by AddReportBaseRecord; without this the
                // child procedure would be sent parameters it does not declare and the call would
                // fail on the server.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                // The seven IncludeDataFor flags say which weekdays count; each is sent as a bit
                // read from the child row's column of the same name.
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // Both queue keys are read from the child row; a DBNull in either column is sent
                // to the procedure as a SQL NULL.
                da.InsertCommand.Parameters.Add("@FKQueue_Benefit", SqlDbType.UniqueIdentifier, 16, "FKQueue_Benefit");
                da.InsertCommand.Parameters.Add("@FKQueue_Provider", SqlDbType.UniqueIdentifier, 16, "FKQueue_Provider");
                // The start and end hour values are sent as integers exactly as the row holds
                // them; nothing here checks their range or that the start comes before the end.
                da.InsertCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int, 4, "FKInterval_StartHour");
                da.InsertCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int, 4, "FKInterval_EndHour");
                // FKBaseReport is read from the child row like every other parameter, so the
                // caller must fill it in before this method runs.
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of the child table through the procedure set above, on
                // the same connection and transaction as the base insert; the commit that follows
                // makes both visible together.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BenefitAndProvider.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback undoes the base and the child inserts alike. The original exception is
                // then rethrown with its stack intact, so callers see the database error and not a
                // wrapped one.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closing in finally releases the connection whether the commit ran or an
                // exception is on its way out; the state check skips Close when the connection
                // never opened.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " Custom - AddBrimeRa4Sight "

        /// <summary>
        /// Same pattern as the other custom adders. This one also stores OverMidnight and a report
        /// period interval for the BrimeRa4Sight child row.
        /// </summary>
        public static void AddCustomBrimeRa4SightReports(DSReporting dsReporting)
        {
            // Each call builds its own connection, adapter and transaction; nothing is kept
            // between calls, so concurrent calls do not share state here.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows go first on the shared transaction. AddReportBaseRecord also leaves
                // the connection and the stored-procedure command type on the command that the
                // child insert below uses.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBrimeRa4SightReport";
                // Removes the base parameters so the BrimeRa4Sight procedure receives only the set
                // added below.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // OverMidnight is stored with the request as a bit. In the execute methods the
                // same kind of flag picks a procedure name through CheckOverMidnight instead of
                // being sent as a parameter.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");
                // This kind carries a single queue key, unlike the benefit-and-provider kind with
                // its two.
                da.InsertCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue");
                da.InsertCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int, 4, "FKInterval_StartHour");
                da.InsertCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int, 4, "FKInterval_EndHour");
                // The period interval is the integer held on the row. ExecuteStandardReport sends
                // a parameter of the same name from a PeriodIntervals value cast to int.
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Every Added row of tblReport_Custom_BrimeRa4Sight is inserted. If one insert
                // throws, the catch rolls back all rows written so far in this call, base rows
                // included.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BrimeRa4Sight.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // With trans null, the failure came from opening the connection or starting the
                // transaction, so nothing was written and there is nothing to roll back.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Runs after both success and failure. Open with no commit or rollback still
                // pending, the connection is simply closed.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion

        #region " Queues By Period Custom Reports "

        #region " BusinessLine Per Period Methods"

        /// <summary>
        /// Custom preforms a group report for BusinessLines I Agents belongs to 
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBusinessLinePerformanceByPeriodReport(DSReporting dsReporting)
        {
            // Follows the base-then-child pattern for the business-line-by-period kind; the child
            // row holds a queue and an agent group, and its range is given in business-day
            // intervals.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Must run before the child setup below. It leaves the base parameters on the
                // command, and it sets the connection and command type the child insert depends
                // on.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport";
                // Without this clear, the twenty base parameters would be sent along with the
                // child ones, and the procedure would reject the call.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // This kind carries both a queue key and an agent group key on one row.
                da.InsertCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue");
                da.InsertCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
                // The range is given as business-day intervals here, not the hour intervals used
                // by the benefit-and-provider and BrimeRa4Sight kinds, so the child table must
                // have these exact column names.
                da.InsertCommand.Parameters.Add("@FKInterval_StartBusinessDay", SqlDbType.Int, 4, "FKInterval_StartBusinessDay");
                da.InsertCommand.Parameters.Add("@FKInterval_EndBusinessDay", SqlDbType.Int, 4, "FKInterval_EndBusinessDay");
                // Period interval and base key complete the set. Both are read from the row, so
                // the caller fills them before the call.
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_Custom_BusinessLinePerformanceByPeriod. A
                // failure on any row sends control to the catch, and the catch undoes the base
                // rows too.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BusinessLinePerformanceByPeriod.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback discards the base and child rows of this request alike; the exception
                // then continues to the caller unchanged.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // The connection is closed here on every path. Closing after a commit or rollback
                // ends nothing more than the connection itself.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " BusinessLine Per Queue Methods"

        /// <summary>
        /// Custom preforms a group report for BusinessLines I Agents belongs to 
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBusinessLinePerformanceByQueueReport(DSReporting dsReporting)
        {
            // Same pattern for the business-line-by-queue kind: base rows, then rows of
            // tblReport_Custom_BusinessLinePerformanceByQueue, committed together or not at all.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Shares the transaction created above. If this base insert fails, the child
                // procedure is never called, and the rollback leaves no partial request.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport";
                // Resets the parameter list so only the by-queue parameters below reach the child
                // procedure.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // The grouping keys here are a queue group and a team, not the queue and agent
                // group of the by-period variant.
                da.InsertCommand.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup");
                da.InsertCommand.Parameters.Add("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam");
                da.InsertCommand.Parameters.Add("@FKInterval_StartBusinessDay", SqlDbType.Int, 4, "FKInterval_StartBusinessDay");
                da.InsertCommand.Parameters.Add("@FKInterval_EndBusinessDay", SqlDbType.Int, 4, "FKInterval_EndBusinessDay");
                // Both extended-hours values are sent as the row holds them; no check here ties
                // the end value to the disable flag.
                da.InsertCommand.Parameters.Add("@DisableExtendedHours", SqlDbType.Bit, 1, "DisableExtendedHours");
                da.InsertCommand.Parameters.Add("@FKExtendedHoursEnd", SqlDbType.Int, 4, "FKExtendedHoursEnd");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added child row on the open transaction; the commit just after
                // covers this and the base insert.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BusinessLinePerformanceByQueue.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // A failure in either insert lands here. The guard covers the case where no
                // transaction was ever started.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Releases the connection whatever the outcome; the check avoids calling Close on
                // a connection that never opened.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion

        #region " Queue Group Performance by Queue "

        /// <summary>
        /// Custom queue group performance by queue report
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomDalnoTroQueueGroupPerformanceByQueueReport(DSReporting dsReporting)
        {
            // Base row plus DalnoTro queue-group-by-queue child row, in one
            // transaction.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            // trans starts as null so the catch can tell whether a transaction exists to roll
            // back.
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Writes the base rows first and leaves the connection and stored-procedure type
                // in place for the DalnoTro insert that follows.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport";
                // Clears the base parameters before the DalnoTro set is built.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // OverMidnight is kept with the request as a bit, as in the BrimeRa4Sight and
                // standard kinds.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");
                da.InsertCommand.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup");
                // The time window is named FKLowTimeInterval and FKHighTimeInterval here, not the
                // StartHour and EndHour names used by some other kinds. The child table must use
                // these exact column names.
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts the Added rows of tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue
                // under the same transaction as the base rows.
                da.Update(dsReporting, dsReporting.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rolls back everything this call wrote, then rethrows so the caller learns the
                // request was not stored.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Always closes an open connection before the method returns or the exception
                // leaves it.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion

        #region " Custom DNIS Area By DNIS Groups"

        /// <summary>
        /// Custom Group of DNIS Area By DNIS Groups  
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomDNISGroupbyAreaCodebyDNISReport(DSReporting dsReporting)
        {
            // Stores a DNIS-group-by-area-code request as base rows plus one child table, all in
            // one transaction on a fresh connection.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base insert first on the same transaction, so the child rows below are never
                // kept without their base rows.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport";
                // Removes the base parameters so the DNIS procedure sees only its own.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // The only grouping key on this kind is the DNIS group; queue keys are not sent.
                da.InsertCommand.Parameters.Add("@FKDNISGroup", SqlDbType.UniqueIdentifier, 16, "FKDNISGroup");
                da.InsertCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int, 4, "FKInterval_StartHour");
                da.InsertCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int, 4, "FKInterval_EndHour");
                // Hour bounds and period interval are sent as the integers held on the row.
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_Custom_DNISGroupbyAreaCodebyDNIS; if none
                // are Added, only the base rows are stored once the commit runs.
                da.Update(dsReporting, dsReporting.tblReport_Custom_DNISGroupbyAreaCodebyDNIS.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Undoes any base or child rows already inserted, then rethrows the same
                // exception.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit path.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #endregion

        #region " Custom BRIRERA "

        #region " Custom BRIRERA Agent Group Data Report"

        /// <summary>
        /// Custom Report Procs
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBRIRERAAgentGroupDataReport(DSReporting dsReporting)
        {
            // Base row plus BRIRERA agent group child row. The child row carries only the date range
            // and the agent group.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            // Declared before the try so the catch and finally blocks can see it.
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Writes the base rows on the transaction; the child insert reuses the command's
                // connection and type from this call.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBRIRERAAgentGroupDataReport";
                // Clears the base parameter set so that only four parameters reach the agent group
                // procedure.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                // No weekday flags or time window are sent for this kind; only dates, the agent
                // group and the base key.
                da.InsertCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_Custom_BRIRERAAgentGroupDataReport before
                // the commit.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BRIRERAAgentGroupDataReport.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rolls back both tables' inserts on any failure after the transaction began.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes an open connection on every way out of the method.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion

        #region " Custom BRIRERA Queue Group Data Report"

        /// <summary>
        /// Custom Report BRIRERA Queue Group Data Report Proc 
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBRIRERAQueueGroupDataReport(DSReporting dsReporting)
        {
            // Base row plus BRIRERA queue group child row. The child row carries only the date range
            // and the queue group.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            // Same shape as the agent group variant; only the group key and the tables differ.
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows first, on the shared transaction.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport";
                // Clears the base parameters before the four queue group parameters are added.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                // A queue group key replaces the agent group key used by the BRIRERA agent group
                // kind.
                da.InsertCommand.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_Custom_BRIRERAQueueGroupDataReport.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BRIRERAQueueGroupDataReport.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Any error rolls back the whole request and is rethrown unchanged.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection whether or not the commit ran.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #endregion

        #region Custom IxroZa SSSCDTC

        /// <summary>
        /// Custom Report Procs
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomTelreVoReports(DSReporting dsReporting)
        {
            // Base row plus IxroZa child row with up to five queue group keys, in one transaction.
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            // Null until BeginTransaction succeeds; the catch relies on that to decide whether to
            // roll back.
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Inserts the base rows and leaves the command set up for the child insert on the
                // same transaction.
                AddReportBaseRecord(da, dsReporting, cnn);

                // This procedure name has no Report ending, unlike most of the other custom add
                // procedures, and the database must hold a procedure with exactly this name.
                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomTelreVo";
                // Clears the base parameters so the child procedure gets only the set below.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // Each of the five keys is read from its own column. Any of them that is DBNull on
                // the row is sent as NULL.
                da.InsertCommand.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup1");
                da.InsertCommand.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup2");
                da.InsertCommand.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup3");
                da.InsertCommand.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup4");
                da.InsertCommand.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup5");
                // High is added before low here, the reverse of the DalnoTro kind. The order does
                // not matter, because SqlClient passes stored-procedure parameters by name.
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_Custom_TelreVo before the commit.
                da.Update(dsReporting, dsReporting.tblReport_Custom_TelreVo.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // A failure in the base or the child insert rolls back both, then the exception is
                // rethrown.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
       #endregion
        #region " No Params Reports "

        /// <summary>
        /// Maps a report identifier's numeric value to a stored procedure name. The execute methods
        /// cast a ReportIndentifiers value to this enum and call ToString, so each member must be
        /// spelled exactly like the procedure it runs, and renaming a member changes which
        /// procedure is called. Values must stay unique, because a value shared by two members
        /// would give only one name. A value with no member, such as 19, makes ToString return the
        /// digits, so the command asks for a procedure with that numeric name.
        /// </summary>
        private enum ReportProcedureNames
        {
            /// <summary>
            /// Members are not listed in numeric order. What counts is that each value equals that
            /// of the matching ReportIndentifiers member, because the cast works on the number
            /// alone.
            /// </summary>
            proc_ReportingService_Reports_Voice_QueuePerformanceByPeriod = 1,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByPeriod = 2,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByQueue = 3,
            proc_ReportingService_Reports_Voice_QueueAbandonSpectrumByPeriod = 7,
            proc_ReportingService_Reports_Voice_QueueAnswerSpectrumByPeriod = 8,
            proc_ReportingService_Reports_Voice_QueueGroupAbandonSpectrumByPeriod = 9,
            proc_ReportingService_Reports_Voice_QueueGroupAbandonSpectrumByQueue = 10,
            proc_ReportingService_Reports_Voice_QueueGroupAnswerSpectrumByPeriod = 11,
            proc_ReportingService_Reports_Voice_QueueGroupAnswerSpectrumByQueue = 12,
            proc_ReportingService_Reports_Voice_QueueGroupInterflowSpectrumByPeriod = 13,
            proc_ReportingService_Reports_Voice_QueueGroupInterflowSpectrumByQueue = 14,
            proc_ReportingService_Reports_Voice_QueueInterflowSpectrumByPeriod = 15,
            proc_ReportingService_Reports_Voice_QueueANIByAreaCode = 20,
            proc_ReportingService_Reports_Voice_QueueGroupANIByAreaCode = 21,
            proc_ReportingService_Reports_Voice_QueuePerformanceByDayOfWeek = 23,
            proc_ReportingService_Reports_Voice_QueuePerformanceByDayOfMonth = 24,
            proc_ReportingService_Reports_Voice_QueuePerformanceByMonth = 25,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByDayOfWeek = 26,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByDayOfMonth = 27,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByMonth = 28,
            proc_ReportingService_Reports_Voice_QueueAnswerSpectrumByDayOfWeek = 35,
            proc_ReportingService_Reports_Voice_QueueGroupAnswerSpectrumByDayOfWeek = 36,
            proc_ReportingService_Reports_Voice_QueueAbandonSpectrumByDayOfWeek = 41,
            proc_ReportingService_Reports_Voice_QueueGroupAbandonSpectrumByDayOfWeek = 42,
            proc_ReportingService_Reports_Voice_QueueInterflowSpectrumByDayOfWeek = 47,
            proc_ReportingService_Reports_Voice_QueueGroupInterflowSpectrumByDayOfWeek = 48,
            proc_ReportingService_Reports_Voice_QueueANIAbandon = 49,
            proc_ReportingService_Reports_Voice_QueueGroupANIAbandon = 50,
            proc_ReportingService_Reports_Voice_QueuePerformanceByAccountCode = 51,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByAccountCode = 52,
            proc_ReportingService_Reports_Voice_QueuePerformanceByAgent = 53,
            proc_ReportingService_Reports_Voice_QueuePerformanceByDNIS = 76,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByDNIS = 77,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByAgent = 132,
            proc_ReportingService_Reports_Voice_QueueGroupInternalExternalByPeriod = 133,
            proc_ReportingService_Reports_Voice_QueueGroupTalkSpectrumByDayOfWeek = 134,
            proc_ReportingService_Reports_Voice_QueueGroupTalkSpectrumByPeriod = 135,
            proc_ReportingService_Reports_Voice_QueueGroupTalkSpectrumByQueue = 136,
            proc_ReportingService_Reports_Voice_QueueInternalExternalByPeriod = 137,
            proc_ReportingService_Reports_Voice_QueueTalkSpectrumByDayOfWeek = 138,
            proc_ReportingService_Reports_Voice_QueueTalkSpectrumByPeriod = 139,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByQueueWithAgentInfo = 140,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByAgent = 4,
            proc_ReportingService_Reports_Voice_AgentPerformanceByQueue = 5,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByPeriod = 6,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByQueue = 17,
            proc_ReportingService_Reports_Voice_AgentPerformanceByPeriod = 18,
            proc_ReportingService_Reports_Voice_AgentPerformanceByDayOfWeek = 29,
            proc_ReportingService_Reports_Voice_AgentPerformanceByDayOfMonth = 30,
            proc_ReportingService_Reports_Voice_AgentPerformanceByMonth = 31,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByDayOfWeek = 32,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByDayOfMonth = 33,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByMonth = 34,
            proc_ReportingService_Reports_Voice_AgentByEvent2DPercent = 62,
            proc_ReportingService_Reports_Voice_AgentByEvent2KPercent = 63,
            proc_ReportingService_Reports_Voice_AgentGroupByEvent2DPercent = 64,
            proc_ReportingService_Reports_Voice_AgentGroupByEvent2KPercent = 65,
            proc_ReportingService_Reports_Voice_AgentByEvent2KTime = 74,
            proc_ReportingService_Reports_Voice_AgentGroupByEvent2KTime = 75,
            proc_ReportingService_Reports_Voice_AgentByAnsweringAgentGroup = 90,
            proc_ReportingService_Reports_Voice_AnsweringAgentGroupByAgent = 91,
            proc_ReportingService_Reports_Voice_AgentPerformanceByAccountCode = 102,
            proc_ReportingService_Reports_Voice_AgentPerformanceByMakeBusyReasonCode = 103,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByAccountCode = 104,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByMakeBusyReasonCode = 105,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByAgent = 106,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByDayOfMonth = 107,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByDayOfWeek = 108,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByMonth = 109,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByPeriod = 110,
            proc_ReportingService_Reports_Voice_AgentInboundTrace = 111,
            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByDayOfMonth = 112,
            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByDayOfWeek = 113,
            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByMonth = 114,
            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByPeriod = 115,
            proc_ReportingService_Reports_Voice_AgentOutboundTrace = 116,
            proc_ReportingService_Reports_Voice_AgentShiftPerformanceByPeriod = 117,
            proc_ReportingService_Reports_Voice_TrunkPerformanceByPeriod = 37,
            proc_ReportingService_Reports_Voice_TrunkPerformanceByDayOfWeek = 38,
            proc_ReportingService_Reports_Voice_TrunkGroupPerformanceByPeriod = 39,
            proc_ReportingService_Reports_Voice_TrunkGroupPerformanceByDayOfWeek = 40,
            proc_ReportingService_Reports_Voice_TrunkGroupPerformanceByTrunk = 54,
            proc_ReportingService_Reports_Voice_TrunkGroupBusyMinutes = 59,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByPeriod = 43,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByDayOfWeek = 44,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByPeriod = 45,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByDayOfWeek = 46,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByExtension = 55,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByAccountCode = 130,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByAccountCode = 131,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByAgent = 56,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByEmployee = 57,
            proc_ReportingService_Reports_Voice_EmployeeByEventTime = 78,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByPeriod = 92,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByDayOfMonth = 93,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByDayOfWeek = 94,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByMonth = 95,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByQueue = 96,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByPeriod = 97,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByDayOfMonth = 98,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByDayOfWeek = 99,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByMonth = 100,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByQueue = 101,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByMakeBusyReasonCode = 118,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByMakeBusyReasonCode = 119,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByAgent = 120,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByDayOfMonth = 121,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByDayOfWeek = 122,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByEmployee = 123,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByMonth = 124,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByPeriod = 125,
            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByDayOfMonth = 126,
            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByDayOfWeek = 127,
            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByMonth = 128,
            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByPeriod = 129,
            proc_ReportingService_Reports_Voice_ForeSightGroup = 58,
            proc_ReportingService_Reports_Voice_ForeSight = 22,
            proc_ReportingService_Reports_Voice_TeamPerformanceByAgent = 66,
            proc_ReportingService_Reports_Voice_TeamPerformanceByMonth = 67,
            proc_ReportingService_Reports_Voice_TeamPerformanceByPeriod = 68,
            proc_ReportingService_Reports_Voice_TeamPerformanceByQueue = 69,
            proc_ReportingService_Reports_Voice_TeamPerformanceByDayOfMonth = 70,
            proc_ReportingService_Reports_Voice_TeamEvent2KPercent = 71,
            proc_ReportingService_Reports_Voice_TeamEvent2DPercent = 72,
            proc_ReportingService_Reports_Voice_TeamPerformanceByDayOfWeek = 73,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByDayOfMonth = 79,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByDayOfWeek = 80,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByMonth = 81,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByPeriod = 82,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByDNIS = 83,
            proc_ReportingService_Reports_Voice_DNISPerformanceByDayOfMonth = 84,
            proc_ReportingService_Reports_Voice_DNISPerformanceByDayOfWeek = 85,
            proc_ReportingService_Reports_Voice_DNISPerformanceByMonth = 86,
            proc_ReportingService_Reports_Voice_DNISPerformanceByPeriod = 87,
            proc_ReportingService_Reports_Voice_DNISPerformanceByQueue = 88,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByQueue = 89,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByDayOfMonth = 141,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByMonth = 142,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByDayOfMonth = 143,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByMonth = 144,
            proc_ReportingService_Reports_Email_QueuePerformanceByPeriod = 145,
            proc_ReportingService_Reports_Email_QueueGroupPerformanceByPeriod = 146,
            proc_ReportingService_Reports_Email_QueueGroupPerformanceByQueue = 149,
            proc_ReportingService_Reports_Email_AgentByEventTime = 151,
            proc_ReportingService_Reports_Email_AgentGroupByEventTime = 153,
            proc_ReportingService_Reports_Email_AgentPerformanceByAccountCode = 155,
            proc_ReportingService_Reports_Email_AgentGroupPerformanceByAccountCode = 157,
            proc_ReportingService_Reports_Email_AgentPerformanceByMakeBusyReasonCode = 159,
            proc_ReportingService_Reports_Email_AgentGroupPerformanceByMakeBusyReasonCode = 161,
            proc_ReportingService_Reports_Email_AgentGroupPerformanceByAgent = 163,
            proc_ReportingService_Reports_Email_QueueGroupAnswerSpectrumByDayOfWeek = 165,
            proc_ReportingService_Reports_Email_QueueGroupAnswerSpectrumByPeriod = 166,
            proc_ReportingService_Reports_Email_QueueGroupAnswerSpectrumByQueue = 167,
            proc_ReportingService_Reports_Email_QueueGroupInterflowSpectrumByDayOfWeek = 168,
            proc_ReportingService_Reports_Email_QueueGroupInterflowSpectrumByPeriod = 169,
            proc_ReportingService_Reports_Email_QueueGroupInterflowSpectrumByQueue = 170,
            proc_ReportingService_Reports_Email_QueueGroupTalkSpectrumByDayOfWeek = 171,
            proc_ReportingService_Reports_Email_QueueGroupTalkSpectrumByPeriod = 172,
            proc_ReportingService_Reports_Email_QueueGroupTalkSpectrumByQueue = 173,
            proc_ReportingService_Reports_Email_QueueAnswerSpectrumByDayOfWeek = 174,
            proc_ReportingService_Reports_Email_QueueAnswerSpectrumByPeriod = 175,
            proc_ReportingService_Reports_Email_QueueInterflowSpectrumByDayOfWeek = 176,
            proc_ReportingService_Reports_Email_QueueInterflowSpectrumByPeriod = 177,
            proc_ReportingService_Reports_Email_QueueTalkSpectrumByDayOfWeek = 178,
            proc_ReportingService_Reports_Email_QueueTalkSpectrumByPeriod = 179,
            proc_ReportingService_Reports_Chat_QueuePerformanceByPeriod = 147,
            proc_ReportingService_Reports_Chat_QueueGroupPerformanceByPeriod = 148,
            proc_ReportingService_Reports_Chat_QueueGroupPerformanceByQueue = 150,
            proc_ReportingService_Reports_Chat_AgentByEventTime = 152,
            proc_ReportingService_Reports_Chat_AgentGroupByEventTime = 154,
            proc_ReportingService_Reports_Chat_AgentPerformanceByAccountCode = 156,
            proc_ReportingService_Reports_Chat_AgentGroupPerformanceByAccountCode = 158,
            proc_ReportingService_Reports_Chat_AgentPerformanceByMakeBusyReasonCode = 160,
            proc_ReportingService_Reports_Chat_AgentGroupPerformanceByMakeBusyReasonCode = 162,
            proc_ReportingService_Reports_Chat_AgentGroupPerformanceByAgent = 164,
            proc_ReportingService_Reports_Chat_QueueGroupAbandonSpectrumByDayOfWeek = 180,
            proc_ReportingService_Reports_Chat_QueueGroupAbandonSpectrumByPeriod = 181,
            proc_ReportingService_Reports_Chat_QueueGroupAbandonSpectrumByQueue = 182,
            proc_ReportingService_Reports_Chat_QueueGroupAnswerSpectrumByDayOfWeek = 183,
            proc_ReportingService_Reports_Chat_QueueGroupAnswerSpectrumByPeriod = 184,
            proc_ReportingService_Reports_Chat_QueueGroupAnswerSpectrumByQueue = 185,
            proc_ReportingService_Reports_Chat_QueueGroupInterflowSpectrumByDayOfWeek = 186,
            proc_ReportingService_Reports_Chat_QueueGroupInterflowSpectrumByPeriod = 187,
            proc_ReportingService_Reports_Chat_QueueGroupInterflowSpectrumByQueue = 188,
            proc_ReportingService_Reports_Chat_QueueGroupTalkSpectrumByDayOfWeek = 189,
            proc_ReportingService_Reports_Chat_QueueGroupTalkSpectrumByPeriod = 190,
            proc_ReportingService_Reports_Chat_QueueGroupTalkSpectrumByQueue = 191,
            proc_ReportingService_Reports_Chat_QueueAbandonSpectrumByDayOfWeek = 192,
            proc_ReportingService_Reports_Chat_QueueAbandonSpectrumByPeriod = 193,
            proc_ReportingService_Reports_Chat_QueueAnswerSpectrumByDayOfWeek = 194,
            proc_ReportingService_Reports_Chat_QueueAnswerSpectrumByPeriod = 195,
            proc_ReportingService_Reports_Chat_QueueInterflowSpectrumByDayOfWeek = 196,
            proc_ReportingService_Reports_Chat_QueueInterflowSpectrumByPeriod = 197,
            proc_ReportingService_Reports_Chat_QueueTalkSpectrumByDayOfWeek = 198,
            proc_ReportingService_Reports_Chat_QueueTalkSpectrumByPeriod = 199,
            proc_ReportingService_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeByQueue = 200,
            proc_ReportingService_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeShift = 201,
            proc_ReportingService_Reports_Fax_QueuePerformanceByPeriod = 202,
            proc_ReportingService_Reports_Fax_QueueGroupPerformanceByPeriod = 203,
            proc_ReportingService_Reports_Fax_QueueGroupPerformanceByQueue = 204,
            proc_ReportingService_Reports_Fax_AgentByEventTime = 205,
            proc_ReportingService_Reports_Fax_AgentGroupByEventTime = 206,
            proc_ReportingService_Reports_Fax_AgentPerformanceByAccountCode = 207,
            proc_ReportingService_Reports_Fax_AgentGroupPerformanceByAccountCode = 208,
            proc_ReportingService_Reports_Fax_AgentPerformanceByMakeBusyReasonCode = 209,
            proc_ReportingService_Reports_Fax_AgentGroupPerformanceByMakeBusyReasonCode = 210,
            proc_ReportingService_Reports_Fax_AgentGroupPerformanceByAgent = 211,
            proc_ReportingService_Reports_Fax_QueueGroupAnswerSpectrumByDayOfWeek = 212,
            proc_ReportingService_Reports_Fax_QueueGroupAnswerSpectrumByPeriod = 213,
            proc_ReportingService_Reports_Fax_QueueGroupAnswerSpectrumByQueue = 214,
            proc_ReportingService_Reports_Fax_QueueGroupInterflowSpectrumByDayOfWeek = 215,
            proc_ReportingService_Reports_Fax_QueueGroupInterflowSpectrumByPeriod = 216,
            proc_ReportingService_Reports_Fax_QueueGroupInterflowSpectrumByQueue = 217,
            proc_ReportingService_Reports_Fax_QueueGroupTalkSpectrumByDayOfWeek = 218,
            proc_ReportingService_Reports_Fax_QueueGroupTalkSpectrumByPeriod = 219,
            proc_ReportingService_Reports_Fax_QueueGroupTalkSpectrumByQueue = 220,
            proc_ReportingService_Reports_Fax_QueueAnswerSpectrumByDayOfWeek = 221,
            proc_ReportingService_Reports_Fax_QueueAnswerSpectrumByPeriod = 222,
            proc_ReportingService_Reports_Fax_QueueInterflowSpectrumByDayOfWeek = 223,
            proc_ReportingService_Reports_Fax_QueueInterflowSpectrumByPeriod = 224,
            proc_ReportingService_Reports_Fax_QueueTalkSpectrumByDayOfWeek = 225,
            proc_ReportingService_Reports_Fax_QueueTalkSpectrumByPeriod = 226,
            proc_ReportingService_Reports_iQueue_SmartChoiceLayerGroupByLayer = 227,
            proc_ReportingService_Reports_iQueue_SmartChoiceLayerGroupByExitCode = 228,
            proc_ReportingService_Reports_iQueue_SmartChoicePortGroupByPort = 229,
            /// <summary>
            /// The custom entries in the 510 range sit between other groups in the list; position
            /// has no effect, only the values do.
            /// </summary>
            proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs = 510,
            proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport = 511,
            proc_ReportingService_Reports_Voice_Custom_IxroZaIndividualKPIs = 512,
            proc_ReportingService_Reports_Voice_Custom_TelreVo = 513,
            proc_ReportingService_Reports_Voice_AgentGroupInboundTrace = 325,
            proc_ReportingService_Reports_Voice_AgentGroupOutboundTrace = 326,
            proc_ReportingService_Reports_Voice_AgentGroupByAgentByMakeBusyReasonCode = 327,
            proc_ReportingService_Reports_Voice_EmployeeByExtension = 328,
            proc_ReportingService_Reports_CallCosting_EmployeeByExtensionCostAllocationReport = 329,
            proc_ReportingService_Reports_Administrative_EmployeeProfile = 231,
            proc_ReportingService_Reports_Voice_AgentByMakeBusyReasonTrace = 330,
            proc_ReportingService_Reports_MultiMedia_QueueGroupPerformanceByQueue = 331,
            proc_ReportingService_Reports_Voice_AgentGroupEventbyAgentByDoW = 334,
            proc_ReportingService_Reports_Voice_AgentGroupEventbyAgentByDoM = 335,
            proc_ReportingService_Reports_Traffic_TrunkBusiestHourByDoW = 371,
            proc_ReportingService_Reports_Traffic_RoutePlanPerformanceByPeriod = 372,
            proc_ReportingService_Reports_Traffic_RouteListPerformanceByPeriod = 373,
            proc_ReportingService_Reports_Traffic_RoutePerformanceByPeriod = 374,
            proc_ReportingService_Reports_Traffic_TrunkGroupPerformanceByPeriod = 375,
            proc_ReportingService_Reports_Traffic_TrunkPerformanceByPeriod = 376,
            proc_ReportingService_Reports_Traffic_DTMFPerformanceByPeriod = 377,
            proc_ReportingService_Reports_Traffic_AttendantGroupPerformanceByPeriod = 378,
            proc_ReportingService_Reports_Traffic_AttendantConsolePerformanceByPeriod = 379,
            proc_ReportingService_Reports_Traffic_AttendantPerformanceByPeriod = 380,
            proc_ReportingService_Reports_Traffic_TrunkGroupBusiestHourByDoW = 381,
            proc_ReportingService_Reports_Traffic_TrunkGroupUsageByDoW = 382,
            proc_ReportingService_Reports_Traffic_TrunkUsageByDoW = 383,
            proc_ReportingService_Reports_iQueue_SmartChoiceLayerGroupByLayerByExitCode = 389,
            proc_ReportingService_Reports_Voice_AgentGroupByAgentAcctCodeCompliance = 399,
            proc_ReportingService_Reports_Voice_AbandonVSAnswerComparison = 406,
            proc_ReportingService_Reports_Voice_QueueRingingSpectrumByPeriod = 409,
            proc_ReportingService_Reports_Voice_QueueRingingSpectrumByDayOfWeek = 410,
            proc_ReportingService_Reports_Voice_QueueGroupRingTimeSpectrumByDayOfWeek = 411,
            proc_ReportingService_Reports_Voice_QueueGroupRingTimeSpectrumByPeriod = 412,
            proc_ReportingService_Reports_Voice_QueueGroupRingTimeSpectrumByQueue = 413,
            proc_ReportingService_Reports_Email_QueueByAgent = 415,
            proc_ReportingService_Reports_Fax_QueueByAgent = 416,
            proc_ReportingService_Reports_Voice_BusinessLineByQueue = 500,
            proc_ReportingService_Reports_Voice_BRIRERAByAgent = 501,
            proc_ReportingService_Reports_Voice_BusinessLineByPeriod = 502,
            proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS = 503,
            proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup = 507,
            proc_ReportingService_Reports_Voice_ConcordQueueGroupPerformanceByQueue = 508,
            proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast = 509,
            proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW = 514,
            proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW = 515,
            proc_ReportingService_Reports_Voice_Custom_DNISByExtension = 516,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension = 517,
            proc_ReportingService_Reports_Voice_Custom_DNISByQueue = 518,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue = 519,
            proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode = 520,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode = 521,
            proc_ReportingService_Reports_Voice_Custom_DNISByANITrace = 522,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace = 523,
            proc_ReportingService_Reports_Voice_Custom_DNISByPeriod = 524,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod = 525,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS = 526,
            proc_ReportingService_Reports_Voice_Custom_EmployeeGroupEventbyEmployeeByMakeBusy = 527,
            proc_ReportingService_Reports_Email_QueuePerformanceByAccountCode = 528,
            proc_ReportingService_Reports_Email_QueueGroupPerformanceByAccountCode = 529,
            /// <summary>
            /// These two names do not begin with proc_ReportingService like the rest, and the cast
            /// uses them as they stand, so the database must hold procedures with exactly these
            /// names.
            /// </summary>
            proc_Reports_Singapore_Mivobex_Email_AgentGroupByAgentByAccountCode = 530,
            proc_Reports_Zalnono_Voice_AgentGroupEventbyAgentByDoW = 531,
            #region " CallCenterScheduling "
            //Employee Adherance
            proc_ReportingService_CCS_EmployeeAdherenceInterval = 726,
            /// <summary>
            /// The adherence values 726, 728, 735 and 737 leave gaps such as 727 and 736. An
            /// identifier with one of those values yields a numeric name and no matching procedure.
            /// </summary>
            proc_ReportingService_CCS_EmployeeAdherenceTrace = 728,
            proc_ReportingService_CCS_EmployeeGroupAdherenceTimesEmployeeDate = 735,
            //Monthly Adherence Report
            proc_ReportingService_CCS_EmployeeGroupAdherenceTimesEmployeeDateOfMonth = 737,
            #endregion
            /// <summary>
            /// These names already end in _WrapupACWHold. If CheckOverMidnight were applied, the
            /// over-midnight variant would be named ..._WrapupACWHold_OverMidnight, with the suffix
            /// after the whole name.
            /// </summary>
            proc_ReportingService_Reports_Voice_Custom_AgentGroupPerformanceByAgent_WrapupACWHold = 746,
            proc_ReportingService_Reports_Voice_Custom_QueueGroupPerformanceByQueue_WrapupACWHold = 747 
        }

        /// <summary>
        /// Runs the FKReport procedure with no parameters and returns its result sets in a new
        /// DataSet; the adapter names the tables Table, Table1 and so on. The connection is never
        /// opened here, because Fill opens it for the call and closes it again when it found it
        /// closed. The timeout comes from the ReportingCommandTimeout setting, not the 30-second
        /// ADO.NET default.
        /// </summary>
        public static DataSet ExecuteNoParamReport(ReportIndentifiers FKReport)
        {
            string strExecuteSP;
            SqlDataAdapter sqlAdapter;
            DataSet dsReportData;
            //Build Stored Procedure Name
            strExecuteSP = ((ReportProcedureNames)FKReport).ToString();
            dsReportData = new DataSet();
            // Send Stored Procedure and Parameters
            using (sqlAdapter = new SqlDataAdapter())
            {
                SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
                SqlCommand cmd = new SqlCommand(strExecuteSP, cnn) { CommandType = CommandType.StoredProcedure };

                // Applies the configured reporting timeout in seconds to this command; a value of
                // 0 would let the command wait without limit.
                cmd.CommandTimeout = Properties.Settings.Default.ReportingCommandTimeout;
                sqlAdapter.SelectCommand = cmd;
                // Errors raised by the procedure, or a missing procedure name, surface here as a
                // SqlException to the caller; nothing is caught in this method.
                sqlAdapter.Fill(dsReportData);
            }
            return dsReportData;
        }

        /// <summary>
        /// Stores a request for a report that needs no parameters. Only base rows are written, yet
        /// the same begin, commit and rollback steps keep a failed base insert from leaving partial
        /// rows behind.
        /// </summary>
        public static void AddNoParamsReports(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand {Transaction = trans};

                // The only insert in this method: every Added row of tblReport_Base is written on
                // the transaction, and the commit just after makes them visible.
                AddReportBaseRecord(da, dsReporting, cnn);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back the base rows written before the failure and rethrows the exception.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every path out of the method.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " Single Device Reports "

        public static DataSet ExecuteSingleDeviceReport(Guid FKDevice, ReportIndentifiers FKReport)
        {
            string strExecuteSP;
            SqlDataAdapter sqlAdapter;
            DataSet dsReportData;
            //Build Stored Procedure Name
            strExecuteSP = ((ReportProcedureNames)FKReport).ToString();
            dsReportData = new DataSet();
            // Send Stored Procedure and Parameters
            using (sqlAdapter = new SqlDataAdapter())
            {
                SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
                SqlCommand cmd = new SqlCommand(strExecuteSP, cnn) { CommandType = CommandType.StoredProcedure };
                // The procedure must declare @FKDevice; SqlClient passes parameters by name, so a
                // procedure with a different parameter name fails on the server.
                cmd.Parameters.Add(new SqlParameter("@FKDevice", FKDevice));
                // Uses the same configured timeout as the other report executions.
                cmd.CommandTimeout = Properties.Settings.Default.ReportingCommandTimeout;
                sqlAdapter.SelectCommand = cmd;
                sqlAdapter.Fill(dsReportData);
            }
            return dsReportData;
        }

        /// <summary>
        /// Stores a single-device request: base rows, then tblReport_SingleDevice rows holding the
        /// device key and its integer type, in one transaction.
        /// </summary>
        public static void AddSingleDeviceReports(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Inserts the base rows first and leaves connection and command type on the
                // command for the device insert.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddSingleDeviceReport";
                // Removes the base parameters so only the three device parameters remain.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                // The device type is stored beside the key as an integer read from the row.
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_SingleDevice on the same transaction as the
                // base rows.
                da.Update(dsReporting, dsReporting.tblReport_SingleDevice.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // On failure both inserts are undone and the exception is rethrown.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " Single GUID Device and Device Date Range Reports "

        /// <summary>
        /// Runs the report procedure named by FKReport with the parameters given as name and value
        /// pairs; each result set becomes one table.
        /// </summary>
        private static DataSet ExecuteReportProcedure(ReportIndentifiers FKReport, params object[] parameters)
        {
            // Turns the report identifier into a procedure name the same way the older execute
            // methods do, then forwards the name and value pairs unchanged.
            return ExecuteReportProcedure(((ReportProcedureNames)FKReport).ToString(), parameters);
        }

        private static DataSet ExecuteReportProcedure(string procedureName, params object[] parameters)
        {
            DataSet dsReportData = new DataSet();
            using (SqlDataAdapter sqlAdapter = new SqlDataAdapter())
            {
                SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
                SqlCommand cmd = new SqlCommand(procedureName, cnn) { CommandType = CommandType.StoredProcedure };
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    // A null value is replaced by DBNull.Value because SqlClient does not send a
                    // parameter whose Value is null, so the procedure would treat it as missing;
                    // DBNull sends an explicit NULL. The SQL type is inferred from the value.
                    cmd.Parameters.Add(new SqlParameter((string)parameters[i], parameters[i + 1] ?? DBNull.Value));
                }
                // Same configured timeout as the other report calls, so all execution paths wait
                // equally long.
                cmd.CommandTimeout = Properties.Settings.Default.ReportingCommandTimeout;
                sqlAdapter.SelectCommand = cmd;
                // Fill opens the closed connection for this one call and closes it after reading
                // the results.
                sqlAdapter.Fill(dsReportData);
            }
            return dsReportData;
        }

        /// <summary>
        /// Writes the base row and then the rows of the child table through the child procedure, in
        /// one transaction; the child's columns are passed under their own names.
        /// </summary>
        private static void AddChildReport(DSReporting dsReporting, DataTable childTable, string procedureName)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();
            try
            {
                // Opens the connection and starts the transaction that covers both the base and
                // the child inserts.
                cnn.Open();
                trans = cnn.BeginTransaction();
                // The command is enlisted before AddReportBaseRecord runs, because that method
                // does not set the Transaction itself.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows go first; the child command below keeps the connection and
                // stored-procedure type this call sets.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = procedureName;
                // Drops the base parameters so the parameter list below is built only from the
                // child table.
                da.InsertCommand.Parameters.Clear();
                // Every column of the child table becomes a parameter named by prefixing @ to the
                // column name. The child procedure must therefore declare a parameter for each
                // column, and adding a column to the DataTable adds a parameter to the call.
                foreach (DataColumn column in childTable.Columns)
                {
                    // Starts each parameter as Variant and narrows it below for the three column
                    // types with a fixed mapping; any other type, such as bool or string, stays
                    // Variant and is sent as sql_variant.
                    SqlParameter parameter = da.InsertCommand.Parameters.Add("@" + column.ColumnName, SqlDbType.Variant);
                    // Binds the parameter to each row's value in the column of the same name
                    // during Update.
                    parameter.SourceColumn = column.ColumnName;
                    // For example, a Guid FKDevice column gives @FKDevice as uniqueidentifier, a
                    // DateTime StartDate column gives @StartDate as datetime, and an int column
                    // gives int.
                    if (column.DataType == typeof(Guid)) parameter.SqlDbType = SqlDbType.UniqueIdentifier;
                    else if (column.DataType == typeof(DateTime)) parameter.SqlDbType = SqlDbType.DateTime;
                    else if (column.DataType == typeof(int)) parameter.SqlDbType = SqlDbType.Int;
                }
                // Only Added rows are inserted. Update looks the table up by name in dsReporting,
                // so the DataTable passed in must belong to that dataset, or Update throws and the
                // catch rolls back.
                da.Update(dsReporting, childTable.TableName);

                trans.Commit();
            }
            catch (Exception)
            {
                // Undoes the base and child rows of this call before the exception leaves.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit, including after a rollback.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }

        public static DataSet ExecuteSingleGUIDDeviceReport(Guid FKDevice, ReportIndentifiers FKReport)
        {
            return ExecuteReportProcedure(FKReport, "@FKDevice", FKDevice);
        }

        /// <summary>
        /// The columns of tblReport_SingleGUIDDevice decide which parameters the add procedure
        /// receives; see AddChildReport for the naming and type rules.
        /// </summary>
        public static void AddSingleGUIDDeviceReports(DSReporting dsReporting)
        {
            AddChildReport(dsReporting, dsReporting.tblReport_SingleGUIDDevice, "proc_ReportingService_AddSingleGUIDDeviceReport");
        }

        /// <summary>
        /// Sends three parameters: the device, the start date and the end date. The procedure
        /// matches them by name, so their order only follows the pair list.
        /// </summary>
        public static DataSet ExecuteSingleGUIDDeviceStartEndDateReport(Guid FKDevice, DateTime StartDate, DateTime EndDate, ReportIndentifiers FKReport)
        {
            return ExecuteReportProcedure(FKReport, "@FKDevice", FKDevice, "@StartDate", StartDate, "@EndDate", EndDate);
        }

        /// <summary>
        /// Writes the base rows, then each Added row of tblReport_SingleGUIDDeviceStartEndDate,
        /// with one parameter per column of that table.
        /// </summary>
        public static void AddSingleGUIDDeviceStartEndDateReports(DSReporting dsReporting)
        {
            AddChildReport(dsReporting, dsReporting.tblReport_SingleGUIDDeviceStartEndDate, "proc_ReportingService_AddSingleGUIDDeviceStartEndDateReport");
        }

        /// <summary>
        /// Goes through the same generic child path as the GUID variant, using its own table and
        /// add procedure.
        /// </summary>
        public static void AddSingleDeviceStartEndDateReports(DSReporting dsReporting)
        {
            AddChildReport(dsReporting, dsReporting.tblReport_SingleDeviceStartEndDate, "proc_ReportingService_AddSingleDeviceStartEndDateReport");
        }

        public static DataSet ExecuteSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport(Guid FKDevice, DateTime StartDate, DateTime EndDate, ReportIndentifiers FKReport, Guid FKSecondDevice)
        {
            return ExecuteReportProcedure(FKReport, "@FKDevice", FKDevice, "@StartDate", StartDate, "@EndDate", EndDate, "@FKSecondDevice", FKSecondDevice);
        }

        public static void AddSingleGUIDDeviceStartEndDateWithSecondIntDeviceReports(DSReporting dsReporting)
        {
            // The procedure name is passed as written; the columns of the child table become its
            // parameters through AddChildReport.
            AddChildReport(dsReporting, dsReporting.tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice, "proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice");
        }

        #endregion
        #region " Standard Reports "
        /// <summary>
        /// Runs a standard report for one device over a date range, with weekday filters, a
        /// time-of-day window and a period size. overMidnight is not sent as a parameter. It only
        /// picks the _OverMidnight variant of the procedure, and the same thirteen parameters go to
        /// either variant.
        /// </summary>
        public static DataSet ExecuteStandardReport(Guid FKDevice, DateTime StartDate, DateTime EndDate
            , bool IncludeDataForMon, bool IncludeDataForTue, bool IncludeDataForWed, bool IncludeDataForThu, bool IncludeDataForFri
            , bool IncludeDataForSat, bool IncludeDataForSun, TimeIntervals FKHighTimeInterval, TimeIntervals FKLowTimeInterval
            , PeriodIntervals FKReportPeriodInterval, bool overMidnight, ReportIndentifiers FKReport)
        {
            string strExecuteSP;
            SqlDataAdapter sqlAdapter;
            DataSet dsReportData;
            //Build Stored Procedure Name
            strExecuteSP = ((ReportProcedureNames)FKReport).ToString();
            // For example, with overMidnight true a report whose member is
            // proc_ReportingService_Reports_Voice_QueuePerformanceByPeriod runs
            // proc_ReportingService_Reports_Voice_QueuePerformanceByPeriod_OverMidnight instead.
            strExecuteSP = CheckOverMidnight(overMidnight, strExecuteSP);
            dsReportData = new DataSet();
            // Send Stored Procedure and Parameters
            using (sqlAdapter = new SqlDataAdapter())
            {
                SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
                SqlCommand cmd = new SqlCommand(strExecuteSP, cnn) { CommandType = CommandType.StoredProcedure };
                // The device key's type is inferred from the Guid value, so it is sent as a
                // uniqueidentifier.
                cmd.Parameters.Add(new SqlParameter("@FKDevice", FKDevice));
                cmd.Parameters.Add(new SqlParameter("@StartDate", StartDate));
                cmd.Parameters.Add(new SqlParameter("@EndDate", EndDate));
                // Convert.ToInt16 turns true into 1 and false into 0, so each flag goes as a
                // smallint rather than a bit; for example Mon true and Sun false send 1 and 0.
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForMon", Convert.ToInt16(IncludeDataForMon)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForTue", Convert.ToInt16(IncludeDataForTue)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForWed", Convert.ToInt16(IncludeDataForWed)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForThu", Convert.ToInt16(IncludeDataForThu)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForFri", Convert.ToInt16(IncludeDataForFri)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForSat", Convert.ToInt16(IncludeDataForSat)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForSun", Convert.ToInt16(IncludeDataForSun)));
                // The casts send each enum's underlying number, so renumbering TimeIntervals or
                // PeriodIntervals changes what the procedure receives.
                cmd.Parameters.Add(new SqlParameter("@FKHighTimeInterval", (int)FKHighTimeInterval));
                cmd.Parameters.Add(new SqlParameter("@FKLowTimeInterval", (int)FKLowTimeInterval));
                cmd.Parameters.Add(new SqlParameter("@FKReportPeriodInterval", (int)FKReportPeriodInterval));
                // Applies the configured reporting timeout before the call.
                cmd.CommandTimeout = Properties.Settings.Default.ReportingCommandTimeout;
                sqlAdapter.SelectCommand = cmd;
                // Fill opens the connection for this call and closes it afterwards; all result
                // sets are returned as tables of the new DataSet.
                sqlAdapter.Fill(dsReportData);
            }
            return dsReportData;
        }

        /// <summary>
        /// Stores a standard-report request: base rows, then tblReport_Standard rows with the same
        /// settings the execute side sends, plus OverMidnight and the device type.
        /// </summary>
        public static void AddStandardReports(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Inserts the base rows on the transaction before the standard child rows.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddStandardReport";
                // Clears the base parameters so the standard procedure gets only its own.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                // The weekday flags are sent as bits on this side, while ExecuteStandardReport
                // sends them as smallint values.
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // OverMidnight is saved as a bit so the setting stays with the stored request; in
                // the execute methods the same flag selects a procedure name instead of being
                // sent.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");

                // The device key and its integer type are both read from the child row.
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                // The time window and period interval are stored as the integers the row holds.
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                // Read from the child row, so the caller fills FKBaseReport before the call.
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_Standard on the shared transaction.
                da.Update(dsReporting, dsReporting.tblReport_Standard.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back both inserts and rethrows on any failure.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection whatever the outcome.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }

        #endregion
        #region " Standard Guid Device Reports "

        /// <summary>
        /// Builds the same procedure name and the same thirteen parameters as
        /// ExecuteStandardReport; only the caller's report identifier decides which procedure runs.
        /// </summary>
        public static DataSet ExecuteStandardGuidDeviceReport(Guid FKDevice, DateTime StartDate, DateTime EndDate
            , bool IncludeDataForMon, bool IncludeDataForTue, bool IncludeDataForWed, bool IncludeDataForThu, bool IncludeDataForFri
            , bool IncludeDataForSat, bool IncludeDataForSun, TimeIntervals FKHighTimeInterval, TimeIntervals FKLowTimeInterval
            , PeriodIntervals FKReportPeriodInterval, bool overMidnight, ReportIndentifiers FKReport)
        {
            string strExecuteSP;
            SqlDataAdapter sqlAdapter;
            DataSet dsReportData;
            //Build Stored Procedure Name
            strExecuteSP = ((ReportProcedureNames)FKReport).ToString();
            // Adds the _OverMidnight suffix only when overMidnight is true; otherwise the enum
            // name is used unchanged.
            strExecuteSP = CheckOverMidnight(overMidnight, strExecuteSP);
            dsReportData = new DataSet();
            // Send Stored Procedure and Parameters
            using (sqlAdapter = new SqlDataAdapter())
            {
                SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
                SqlCommand cmd = new SqlCommand(strExecuteSP, cnn) { CommandType = CommandType.StoredProcedure };
                // Typed by inference as uniqueidentifier from the Guid.
                cmd.Parameters.Add(new SqlParameter("@FKDevice", FKDevice));
                cmd.Parameters.Add(new SqlParameter("@StartDate", StartDate));
                cmd.Parameters.Add(new SqlParameter("@EndDate", EndDate));
                // Each flag goes as a smallint, 1 for true and 0 for false.
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForMon", Convert.ToInt16(IncludeDataForMon)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForTue", Convert.ToInt16(IncludeDataForTue)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForWed", Convert.ToInt16(IncludeDataForWed)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForThu", Convert.ToInt16(IncludeDataForThu)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForFri", Convert.ToInt16(IncludeDataForFri)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForSat", Convert.ToInt16(IncludeDataForSat)));
                cmd.Parameters.Add(new SqlParameter("@IncludeDataForSun", Convert.ToInt16(IncludeDataForSun)));
                // The enum values are sent as their numbers.
                cmd.Parameters.Add(new SqlParameter("@FKHighTimeInterval", (int)FKHighTimeInterval));
                cmd.Parameters.Add(new SqlParameter("@FKLowTimeInterval", (int)FKLowTimeInterval));
                cmd.Parameters.Add(new SqlParameter("@FKReportPeriodInterval", (int)FKReportPeriodInterval));
                cmd.CommandTimeout = Properties.Settings.Default.ReportingCommandTimeout;
                sqlAdapter.SelectCommand = cmd;
                // Fill manages the connection, opening it for the call and closing it afterwards.
                sqlAdapter.Fill(dsReportData);
            }
            return dsReportData;
        }

        /// <summary>
        /// Same columns and parameters as AddStandardReports, written through
        /// proc_ReportingService_AddStandardGuidDeviceReport into tblReport_StandardGuidDevice.
        /// </summary>
        public static void AddStandardGuidDeviceReports(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows first, on the same transaction as the child insert.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddStandardGuidDeviceReport";
                // Removes the base parameters before the child set is added.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // The over-midnight choice is stored with the request as a bit.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");
                // The device key is sent as a uniqueidentifier together with its integer type.
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_StandardGuidDevice.
                da.Update(dsReporting, dsReporting.tblReport_StandardGuidDevice.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Undoes both inserts and rethrows.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every path.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " StartEndDate Reports "

        /// <summary>
        /// Stores a request whose only settings are a date range: base rows, then
        /// tblReport_StartEndDate rows with start, end and the base key.
        /// </summary>
        public static void AddStartEndDateReports(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                //Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows first; the three-parameter child insert below reuses the command.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_ReportingService_AddStartEndDateReport";
                // Leaves only the date range and the base key for the child procedure.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // Inserts each Added row of tblReport_StartEndDate on the same transaction.
                da.Update(dsReporting, dsReporting.tblReport_StartEndDate.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back base and child rows and rethrows.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes an open connection on every exit.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " Report Schedule Methods "

        /// <summary>
        /// Saves edits to a schedule and changes its auto-mailer devices in one transaction. The
        /// first Update on the schedule table has only an UpdateCommand, so that table may hold
        /// modified rows but no added or deleted ones, which would make Update throw and roll back.
        /// The second Update runs DeleteCommand for deleted device rows and InsertCommand for added
        /// ones, so removing and adding devices is expressed through row state in the dataset.
        /// </summary>
        public static void UpdateReportSchedule(DSReporting dsReporting)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            // A bare command is created first and filled in once the transaction exists.
            SqlCommand command = new SqlCommand();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();
                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                command.Transaction = trans;
                // The update command is enlisted in the transaction, which SQL Server requires on
                // a connection with a pending local transaction.
                da.UpdateCommand = command;

                da.UpdateCommand.CommandText = "proc_ReportingService_UpdateReportSchedule";
                // Connection and type are set by hand here, because no AddReportBaseRecord call
                // prepares this command.
                da.UpdateCommand.Connection = cnn;
                da.UpdateCommand.CommandType = CommandType.StoredProcedure;
                // Pkey is added last but picks the schedule row to change; its position does not
                // matter, since the procedure gets parameters by name.
                da.UpdateCommand.Parameters.Add("@Name", SqlDbType.VarChar, 255, "Name");
                da.UpdateCommand.Parameters.Add("@RunNextDate", SqlDbType.DateTime, 8, "RunNextDate");
                da.UpdateCommand.Parameters.Add("@FromDate", SqlDbType.DateTime, 8, "FromDate");
                da.UpdateCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser");
                da.UpdateCommand.Parameters.Add("@FKRunTime", SqlDbType.Int, 4, "FKRunTime");
                da.UpdateCommand.Parameters.Add("@FKTimeSpan", SqlDbType.Int, 4, "FKTimeSpan");
                da.UpdateCommand.Parameters.Add("@FKStartInterval", SqlDbType.Int, 4, "FKStartInterval");
                da.UpdateCommand.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.BigInt, 1, "ExcelDistIncludeChart");
                da.UpdateCommand.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup");
                da.UpdateCommand.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit, 1, "ExcelDistPrintOut");
                da.UpdateCommand.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact");
                da.UpdateCommand.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar, 255, "ExcelDistEmailSpecifiedAddress");
                da.UpdateCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
                // Runs the update procedure once for every Modified row of the schedule table;
                // unchanged rows send nothing.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetSingleReportSchedule.TableName);

                // The delete and insert commands are new objects, so each needs the connection and
                // the transaction set explicitly; nothing carries over from the update command.
                da.DeleteCommand = new SqlCommand
                {
                    Connection = cnn,
                    Transaction = trans,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "proc_ReportingService_DeleteScheduleAutoMailerDevice"
                };

                // For a deleted row the adapter reads these values from the row's original
                // version, since a deleted row has no current one; the four columns pick out the
                // device link to remove.
                da.DeleteCommand.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier, 16,
                                                "FKReportSchedule");
                da.DeleteCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.DeleteCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.DeleteCommand.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier, 16, "FKGuidDevice");

                // The insert command is built with the same connection, type and transaction as
                // the delete command.
                da.InsertCommand = new SqlCommand { 
                    Connection = cnn, 
                    CommandText = "proc_ReportingService_AddScheduleAutoMailerDevice", 
                    CommandType = CommandType.StoredProcedure, 
                    Transaction = trans 
                };
                
                da.InsertCommand.Parameters.Clear();
                
                // Binds the same four columns as the delete, so device rows added or removed in
                // the dataset use the same column names.
                da.InsertCommand.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier, 16, "FKReportSchedule");
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier, 16, "FKGuidDevice");

                // One Update handles both kinds of change in the device table, sending each row to
                // the command for its state. Nothing in the schedule table is touched by this
                // call.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetScheduleAutoMailDevices.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rolls back the schedule edits and the device changes alike, then rethrows.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " Flexible Report Methods "

        /// <summary>
        /// Stores a flexible report request: base rows, then tblReport_SubmitFlexibleReport rows
        /// with the date range, the flexible report key, an execute string and three text fields.
        /// </summary>
        public static void AddFlexibleReport(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows first, with the connection and command type left for the flexible
                // insert.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_InsertUpdatetblReport_SubmitFlexibleReport";
                // Clears the base parameters so the submit procedure gets only the ones below.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                da.InsertCommand.Parameters.Add("@FKFlexibleReport", SqlDbType.UniqueIdentifier, 16, "FKFlexibleReport");
                // 1073741823 is the largest ntext length, 2^30 - 1 characters, so the parameter
                // size does not limit the execute string.
                da.InsertCommand.Parameters.Add("@ExecuteString", SqlDbType.NText, 1073741823, "ExecuteString");
                // These three text fields are declared at 1024 characters each here.
                da.InsertCommand.Parameters.Add("@FullName", SqlDbType.VarChar, 1024, "FullName");
                da.InsertCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 1024, "Reporting");
                da.InsertCommand.Parameters.Add("@MediaServerName", SqlDbType.VarChar, 1024, "MediaServerName");
                // Inserts each Added row of tblReport_SubmitFlexibleReport on the shared
                // transaction.
                da.Update(dsReporting, dsReporting.tblReport_SubmitFlexibleReport.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Undoes both inserts on any failure and rethrows.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every path.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " RDL Report Methods "

        /// <summary>
        /// Stores an RDL report request: base rows, then tblReport_SubmitRDLReport rows with the
        /// date range, the RDL report key, parameter and forecast text and three short text fields.
        /// </summary>
        public static void AddRDLReport(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();

                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                da.InsertCommand = new SqlCommand { Transaction = trans };

                // Base rows first on the transaction, so an RDL row is never stored without them.
                AddReportBaseRecord(da, dsReporting, cnn);

                da.InsertCommand.CommandText = "proc_InsertUpdatetblReport_SubmitRDLReport";
                // Removes the base parameters before the RDL set is built.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                da.InsertCommand.Parameters.Add("@FKRDLReport", SqlDbType.UniqueIdentifier, 16, "FKRDLReport");
                // ReportParameters, and ForecastOptions below it, use the same maximum ntext size
                // as the flexible execute string.
                da.InsertCommand.Parameters.Add("@ReportParameters", SqlDbType.NText, 1073741823, "ReportParameters");
                // These three are declared at 50 characters, against 1024 for the same fields in
                // AddFlexibleReport; SqlClient trims a longer input string to the declared size
                // before sending it.
                da.InsertCommand.Parameters.Add("@FullName", SqlDbType.VarChar, 50, "FullName");
                da.InsertCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting");
                da.InsertCommand.Parameters.Add("@MediaServerName", SqlDbType.VarChar, 50, "MediaServerName");
                da.InsertCommand.Parameters.Add("@ForecastOptions", SqlDbType.NText, 1073741823, "ForecastOptions");
                // Inserts each Added row of tblReport_SubmitRDLReport.
                da.Update(dsReporting, dsReporting.tblReport_SubmitRDLReport.TableName);

                // Commit transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back the RDL and base rows and rethrows.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
        #region " Schedule Methods "

        /// <summary>
        /// Adds the report schedule and its auto-mailer devices, including the ExcelDist fields.
        /// The schedule is inserted first so the order of insert does not rely on table order.
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddReportSchedule(DSReporting dsReporting)
        {
            SqlConnection cnn = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlDataAdapter da = new SqlDataAdapter();
            SqlTransaction trans = null;
            // The same command object serves both inserts below; only its text and parameters
            // change between them.
            SqlCommand command = new SqlCommand();

            try
            {
                cnn.Open();
                // Start a local transaction
                trans = cnn.BeginTransaction();
                // Add Transaction to SELECT, INSERT, UPDATE and DELETE commands.
                command.Transaction = trans;
                // Enlisted in the transaction before use, as the pending local transaction
                // requires.
                da.InsertCommand = command;

                // Do parent table first
                da.InsertCommand.CommandText = "proc_ReportingService_AddReportSchedule";
                // No AddReportBaseRecord call prepares this command, so its type and connection
                // are set here.
                da.InsertCommand.CommandType = CommandType.StoredProcedure;
                da.InsertCommand.Connection = cnn;
                da.InsertCommand.Parameters.Clear();
                // The schedule key is sent from the row; the device rows refer to a schedule
                // through their FKReportSchedule column.
                da.InsertCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
                da.InsertCommand.Parameters.Add("@Name", SqlDbType.VarChar, 255, "Name");
                da.InsertCommand.Parameters.Add("@RunNextDate", SqlDbType.DateTime, 8, "RunNextDate");
                da.InsertCommand.Parameters.Add("@FromDate", SqlDbType.DateTime, 8, "FromDate");
                da.InsertCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser");
                da.InsertCommand.Parameters.Add("@FKRunTime", SqlDbType.Int, 4, "FKRunTime");
                da.InsertCommand.Parameters.Add("@FKTimeSpan", SqlDbType.Int, 4, "FKTimeSpan");
                da.InsertCommand.Parameters.Add("@FKStartInterval", SqlDbType.Int, 4, "FKStartInterval");
                // The ExcelDist flags are sent as int here, while the base report insert sends
                // same-named columns as bit.
                da.InsertCommand.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Int, 4, "ExcelDistIncludeChart");
                da.InsertCommand.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup");
                da.InsertCommand.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Int, 4, "ExcelDistPrintOut");
                da.InsertCommand.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact");
                da.InsertCommand.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar, 255, "ExcelDistEmailSpecifiedAddress");
                da.InsertCommand.Parameters.Add("@ScheduleType", SqlDbType.Int, 4, "ScheduleType");
                // Inserts each Added schedule row; the command then moves on to the device table,
                // keeping its connection, type and transaction.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetSingleReportSchedule.TableName);

                // Now do the second
                da.InsertCommand.CommandText = "proc_ReportingService_AddScheduleAutoMailerDevice";
                // Removes the fourteen schedule parameters so the device procedure gets only its
                // four.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier, 16, "FKReportSchedule");
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier, 16, "FKGuidDevice");
                // Inserts each Added device row on the same transaction, after the schedule rows.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetScheduleAutoMailDevices.TableName);

                // Commit transaction
                trans.Commit(); 

            }
            catch (Exception ex)
            {
                // A failure in either insert rolls back the schedule and its devices together,
                // then the exception is rethrown.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes the connection on every exit.
                if (cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
        }
        #endregion
    }
}
