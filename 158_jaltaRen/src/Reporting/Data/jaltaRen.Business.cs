/*
 * Queues, schedules, deletes and updates standard reports and their distribution rules by calling
 * SQL Server stored procedures, as part of the partial DataAccess class. The per-report methods
 * first turn the report identifier into a set of procedure names with
 * GetReportStoredProcedureNames. The add and update methods then build a StoredProcedure command
 * on a new connection from m_ConnectionString, fill its parameters, open it, execute and close it
 * in finally. The add methods return the procedure's RETURN status through a ReturnValue
 * parameter, and several methods send an optional key of zero as SQL NULL.
 * GetTop5ReportsForGeneration and GetAllSchedulesToBeRun call fixed procedures and return their
 * rows as a DataTable. Database errors are passed back to the caller.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.Reporting.Data
{
    public partial class DataAccess
    {
        #region "Standard Reporting"

            /// <summary>
            /// Add a StandardReport to the generation queue
            /// </summary>
            public int AddStandardReport(jaltaRen.Lookup.ReportIndentifiers eReportNumber, DateTime datStartDate,
                        DateTime datEndDate, DateTime datRequestDate, bool bIncludeDataForMon, bool bIncludeDataForTue,
                        bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat,
                        bool bIncludeDataForSun, int iPriority, bool bOverMidnight, int iFKDevice, int iFKUser, int iFKState,
                        jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval, jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
                        jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval, jaltaRen.Lookup.Languages eFKOutputLanguage,
                        int iFKSchedule)
            {
                // Custom report identifiers are rejected before any database work, so no
                // connection is opened for them. The caller receives a plain Exception carrying
                // S_NOT_STANDARD_REPORT.
                if (Utility.IsCustomReport(eReportNumber) == true)
                {
                    throw new Exception(S_NOT_STANDARD_REPORT);
                }

                // The clock is read once, so @RequestDate and @FlatRequestDate come from the same
                // instant. @FlatRequestDate is its date part at midnight, so a request made at
                // 14:37 is sent with the time 00:00.
                DateTime datNow = DateTime.Now;
                // The report identifier chooses which stored procedures are called, so the same
                // parameter list is sent to whichever add procedure the lookup returns for this
                // report.
                StructReportProcedureNames structProceduresNames = GetReportStoredProcedureNames(eReportNumber);

                // The command gets a new connection built from m_ConnectionString. It is opened
                // only inside the try below and closed in the finally block.
                SqlCommand objSQLCommand = new SqlCommand(structProceduresNames.AddProcedure, new SqlConnection(m_ConnectionString));
                objSQLCommand.CommandType = CommandType.StoredProcedure;

                //Set Up the Return
                objSQLCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
                // After execution this parameter holds the integer RETURN status of the stored
                // procedure. The method hands that value back at the end.
                objSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

                objSQLCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
                objSQLCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
                objSQLCommand.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datNow;

                // Convert.ToDecimal turns true into 1 and false into 0, and System.Math.Abs leaves those
                // values as they are. The Bit parameter therefore always receives 0 or 1.
                objSQLCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForMon));
                objSQLCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForTue));
                objSQLCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForWed));
                objSQLCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForThu));
                objSQLCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForFri));
                objSQLCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForSat));
                objSQLCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForSun));
                objSQLCommand.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
                objSQLCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bOverMidnight));

                objSQLCommand.Parameters.Add("@FKDevice", SqlDbType.Int).Value = iFKDevice;
                objSQLCommand.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
                // The report identifier is used twice: it chooses the procedure above and is sent
                // here as an integer foreign key.
                objSQLCommand.Parameters.Add("@FKValidReport", SqlDbType.Int).Value = eReportNumber;
                objSQLCommand.Parameters.Add("@FKState", SqlDbType.Int).Value = iFKState;

                objSQLCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
                objSQLCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;

                // A period interval of zero means none is set. It is sent as SQL NULL rather than
                // 0, so the procedure sees a missing foreign key and not a key of 0.
                if (eFKReportPeriodInterval == 0)
                {
                    objSQLCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = DBNull.Value;
                }
                else
                {
                    objSQLCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
                }


                objSQLCommand.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;

                // The same zero-to-NULL rule applies to the schedule: iFKSchedule 0 sends NULL,
                // and 12 sends 12.
                if (iFKSchedule == 0)
                {
                    objSQLCommand.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = DBNull.Value;
                }
                else
                {
                    objSQLCommand.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
                }

                objSQLCommand.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime).Value = datNow.Date;


                try
                {
                    // The open happens inside try, so a failed open still runs the finally block.
                    // That block closes the connection only if it is not already closed.
                    objSQLCommand.Connection.Open();
                    objSQLCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (objSQLCommand.Connection.State != ConnectionState.Closed)
                    {
                        objSQLCommand.Connection.Close();
                    }
                }

                // This line is reached only when execution did not throw. SQL Server supplies a
                // RETURN status of 0 when a procedure sets none, so the cast to int has a value to
                // read.
                return (int)objSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Value;
            }

            /// <summary>
            /// Add a StandardReport to the schedule
            /// </summary>
            public int AddStandardScheduledReport(jaltaRen.Lookup.ReportIndentifiers eReportNumber,
                        bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu,
                        bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, int iPriority, bool bOverMidnight,
                        int iFKDevice, jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval, jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
                        jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval, jaltaRen.Lookup.Languages eFKOutputLanguage,
                        int iFKSchedule)
            {
                // The same standard-report guard as AddStandardReport runs before the schedule
                // procedure name is looked up.
                if (Utility.IsCustomReport(eReportNumber) == true)
                {
                    throw new Exception(S_NOT_STANDARD_REPORT);
                }

                StructReportProcedureNames structProceduresNames = GetReportStoredProcedureNames(eReportNumber);

                // This call uses the AddToSchedule procedure from the lookup. Unlike
                // AddStandardReport, it sends no dates, user or state: only the day flags,
                // priority, midnight flag, device, report, intervals, language and schedule.
                SqlCommand objSQLCommand = new SqlCommand(structProceduresNames.AddToSchedule, new SqlConnection(m_ConnectionString));
                objSQLCommand.CommandType = CommandType.StoredProcedure;

                //Set Up the Return
                objSQLCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
                objSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

                objSQLCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForMon));
                objSQLCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForTue));
                objSQLCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForWed));
                objSQLCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForThu));
                objSQLCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForFri));
                objSQLCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForSat));
                objSQLCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeDataForSun));
                objSQLCommand.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
                objSQLCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bOverMidnight));

                objSQLCommand.Parameters.Add("@FKDevice", SqlDbType.Int).Value = iFKDevice;
                objSQLCommand.Parameters.Add("@FKValidReport", SqlDbType.Int).Value = eReportNumber;

                objSQLCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
                objSQLCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;

                // A period interval of zero goes as NULL, as in AddStandardReport.
                if (eFKReportPeriodInterval == 0)
                {
                    objSQLCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = DBNull.Value;
                }
                else
                {
                    objSQLCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
                }


                objSQLCommand.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
                // Here the schedule key is sent as given, with no zero-to-NULL mapping, so 0
                // reaches the procedure as 0.
                objSQLCommand.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;

                try
                {
                    objSQLCommand.Connection.Open();
                    objSQLCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (objSQLCommand.Connection.State != ConnectionState.Closed)
                    {
                        objSQLCommand.Connection.Close();
                    }
                }

                // Returns the procedure's RETURN status, read after the finally block has closed
                // the connection. Return-value parameters stay readable on the command after the
                // connection closes.
                return (int)objSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Value;

            }

            /// <summary>
            /// Add an excel distribution rule
            /// </summary>
            public int AddExcelDistributionRule(jaltaRen.Lookup.ReportIndentifiers eReport, int iFKReportNumber,
                        bool bIncludeChart, bool bMailOut, int iFKMailGroup, bool bPrintOut)
            {
                // eReport only chooses the procedure. The rule is tied to a report row through
                // iFKReportNumber, which is sent as @FKReport. Unlike the add methods, this one
                // makes no custom-report check.
                StructReportProcedureNames structProceduresNames = GetReportStoredProcedureNames(eReport);

                SqlCommand objSQLCommand = new SqlCommand(structProceduresNames.AddExcelDistributionRule, new SqlConnection(m_ConnectionString));
                objSQLCommand.CommandType = CommandType.StoredProcedure;

                //Set Up the Return
                objSQLCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
                objSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

                objSQLCommand.Parameters.Add("@FKReport", SqlDbType.Int).Value = iFKReportNumber;
                objSQLCommand.Parameters.Add("@IncludeChart", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bIncludeChart));
                objSQLCommand.Parameters.Add("@MailOut", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bMailOut));
                // A mail group of zero is sent as NULL. For example, bMailOut false with
                // iFKMailGroup 0 passes NULL for the mail group, while iFKMailGroup 3 passes 3.
                if (iFKMailGroup == 0)
                {
                    objSQLCommand.Parameters.Add("@FKMailGroup", SqlDbType.Int).Value = DBNull.Value;
                }
                else
                {
                    objSQLCommand.Parameters.Add("@FKMailGroup", SqlDbType.Int).Value = iFKMailGroup;
                }

                objSQLCommand.Parameters.Add("@PrintOut", SqlDbType.Bit).Value = System.Math.Abs(System.Convert.ToDecimal(bPrintOut));

                try
                {
                    objSQLCommand.Connection.Open();
                    objSQLCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (objSQLCommand.Connection.State != ConnectionState.Closed)
                    {
                        objSQLCommand.Connection.Close();
                    }
                }

                // Returns the RETURN status of the distribution-rule procedure. It is reached only
                // if execution did not throw.
                return (int)objSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Value;
            }

            /// <summary>
            /// Remove a standard reports not yet generated
            /// </summary>
            public int DeleteAnyReport(jaltaRen.Lookup.ReportIndentifiers eReportNumber, int iReportPKey)
            {
                StructReportProcedureNames structProceduresNames = GetReportStoredProcedureNames(eReportNumber);
                // Deletion goes through the shared helper, which gets the delete procedure name
                // from the lookup, the primary key parameter name and the return value parameter
                // name. The helper's int result is passed straight back.
                return DeleteSingleRowByParamWithReturnValue(structProceduresNames.DeleteProcedure, S_PARAM_NAME_PKEY,
                                                                    S_PARAM_NAME_RETVAL, iReportPKey);
            }

            /// <summary>
            /// Works like DeleteAnyReport but uses the schedule's delete procedure from the lookup,
            /// so iReportPKey must be a key that this procedure expects.
            /// </summary>
            public int DeleteAnyScheduledReport(jaltaRen.Lookup.ReportIndentifiers eReportNumber, int iReportPKey)
            {
                StructReportProcedureNames structProceduresNames = GetReportStoredProcedureNames(eReportNumber);
                return DeleteSingleRowByParamWithReturnValue(structProceduresNames.DeleteFromScheduleProcedure,
                                                                S_PARAM_NAME_PKEY, S_PARAM_NAME_RETVAL, iReportPKey);
            }

            /// <summary>
            ///  Update a standard reports status
            /// </summary>
            public bool UpdateReportStatus(jaltaRen.Lookup.ReportIndentifiers eReportNumber, int iPkey, jaltaRen.Lookup.States eState, string sDSFileName)
            {
                // The flag stays false until ExecuteNonQuery returns. Because the catch block
                // always rethrows, the method either returns true or throws.
                bool bEverythingIsGood = false;

                StructReportProcedureNames structProceduresNames = GetReportStoredProcedureNames(eReportNumber);

                SqlCommand objSQLCommand = new SqlCommand(structProceduresNames.UpdateReportStatus, new SqlConnection(m_ConnectionString));
                objSQLCommand.CommandType = CommandType.StoredProcedure;

                objSQLCommand.Parameters.Add("@Pkey", SqlDbType.Int).Value = iPkey;
                objSQLCommand.Parameters.Add("@FKState", SqlDbType.Int).Value = eState;
                // The file name is sent as NVarChar with no explicit size, so the parameter length
                // follows the string passed in.
                objSQLCommand.Parameters.Add("@DSFileName", SqlDbType.NVarChar).Value = sDSFileName;

                try
                {
                    objSQLCommand.Connection.Open();
                    objSQLCommand.ExecuteNonQuery();
                    bEverythingIsGood = true;
                }
                catch (Exception e)
                {
                    // On failure the exception message goes to the Windows Application event log,
                    // under the source name "Application", before the exception is rethrown.
                    EventLog applicationLog = new EventLog("Application");
                    applicationLog.Source = "Application";
                    // A failure while writing the log entry is swallowed, so it cannot replace the
                    // database exception that is thrown next.
                    try
                    {
                        applicationLog.WriteEntry(e.Message);
                    }
                    catch (Exception)
                    {
                    }

                    throw e;
                }
                finally
                {
                    if (objSQLCommand.Connection.State != ConnectionState.Closed)
                    {
                        objSQLCommand.Connection.Close();
                    }
                }

                return bEverythingIsGood;
            }

            /// <summary>
            /// Gets the Top 5 reports 
            /// </summary>
            public DataTable GetTop5ReportsForGeneration()
            {
                DataTable dataTable = new DataTable();
                // The procedure name is fixed rather than chosen per report type, and no row limit
                // is applied here. The table holds whatever rows the procedure returns and is
                // empty when it returns none.
                SqlCommand objSQLCommand = new SqlCommand("proc_getNext5ReportsForGeneration_External", new SqlConnection(m_ConnectionString));
                objSQLCommand.CommandType = CommandType.StoredProcedure;
                try
                {
                    // Fill opens the closed connection itself and closes it again when done, so
                    // this method never opens it explicitly.
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(objSQLCommand);
                    sqlDataAdapter.Fill(dataTable);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (objSQLCommand.Connection.State != ConnectionState.Closed)
                    {
                        objSQLCommand.Connection.Close();
                    }
                    objSQLCommand = null;
                }


                return dataTable;
            }

            /// <summary>
            /// Updates the distribution rule with its status
            /// </summary>
            public bool UpdateDistributionRuleStatus(string ConnectionString, Guid RuleKey, jaltaRen.Lookup.States MailState, jaltaRen.Lookup.States PrintState)
            {
                // This method uses the connection string passed in instead of m_ConnectionString,
                // so the caller chooses the database. The connection is disposed in finally.
                SqlCommand objSQLCommand = new SqlCommand();
                SqlConnection objSQLConnection = new SqlConnection(ConnectionString);
                bool bEverythingIsGood = false;

                // AddWithValue infers each parameter type from its value. The Guid becomes a
                // uniqueidentifier, and the states are cast to int first so they go as integers.
                objSQLCommand.Parameters.AddWithValue("@RuleKey", RuleKey);
                objSQLCommand.Parameters.AddWithValue("@MailState", (int)MailState);
                objSQLCommand.Parameters.AddWithValue("@PrintState", (int)PrintState);

                objSQLCommand.CommandText = "proc_UpdateDistributionRule";
                objSQLCommand.CommandType = CommandType.StoredProcedure;
                objSQLCommand.Connection = objSQLConnection;
                try
                {
                    objSQLCommand.Connection.Open();
                    objSQLCommand.ExecuteNonQuery();

                    bEverythingIsGood = true;
                }
                catch (Exception e)
                {
                    bEverythingIsGood = false;
                    throw e;
                }
                finally
                {
                    if (objSQLConnection.State != ConnectionState.Closed)
                    {
                        objSQLConnection.Close();
                    }
                    // Dispose runs after the conditional Close, so the connection is released even
                    // when the open or the execute failed.
                    objSQLConnection.Dispose();
                    objSQLCommand.Connection = null;
                    objSQLCommand = null;
                }
                return bEverythingIsGood;
            }

            /// <summary>
            /// Get all the schedules that are due to run
            /// </summary>
            public DataTable GetAllSchedulesToBeRun()
            {
                DataTable dataTable = new DataTable();
                // Like GetTop5ReportsForGeneration, this calls a fixed procedure with no
                // parameters. Choosing which schedules are due happens in the procedure, and an
                // empty table comes back when none are due.
                SqlCommand objSQLCommand = new SqlCommand("proc_GetAllSchedulesToBeRun", new SqlConnection(m_ConnectionString));
                objSQLCommand.CommandType = CommandType.StoredProcedure;
                try
                {
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(objSQLCommand);
                    sqlDataAdapter.Fill(dataTable);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (objSQLCommand.Connection.State != ConnectionState.Closed)
                    {
                        objSQLCommand.Connection.Close();
                    }
                    objSQLCommand = null;
                }


                return dataTable;

            }
        #endregion

    }
}
