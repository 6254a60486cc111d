/*
 * Reads and writes agent configuration rows through SQL Server stored procedures, on the
 * connection _objCNN held by the base class. getStoredProc names the procedure for each operation
 * in the base enum, and Update here uses it too. The other methods build their own commands. Each
 * database method here opens _objCNN, runs its command or commands and closes it again, and
 * SqlConnection.Open throws if the connection is already open. AddNew and AddToEmployee run their
 * loops inside a transaction that is rolled back on failure, while RemoveFromEmployee commits each
 * row on its own.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Configuration.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace jaltaRen.Configuration.Data
{
    /// <summary>
    /// Group membership operations inherited from BaseBelongsToGroupData reach the database through
    /// the procedure names returned by getStoredProc.
    /// </summary>
    public class Agent : BaseBelongsToGroupData
    {
        private const string SPROC_PARAM_AGENTNAME = "@AgentName";
        private const string SPROC_PARAM_EMPLOYEE = "@EmployeeID";
        private const string SPROC_PARAM_AGENTID = "@AgentID";

        /// <summary>
        /// getMembersOf and getNonMembersOf map to the same procedure, so any difference between
        /// them is not made here. Any enum value not listed throws an Exception naming the value
        /// and the runtime type.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            string str;
            enuStoredProcName enuStoredProcName = vintStoredProc;
            if (enuStoredProcName == enuStoredProcName.Delete)
                str = "proc_Config_Agent_Delete";
            else if (enuStoredProcName == enuStoredProcName.getAll)
                str = "legacy_proc_Config_getAllAgents";
            else if (enuStoredProcName == enuStoredProcName.getIndividual)
                str = "legacy_proc_Config_getIndividualAgent";
            else if (enuStoredProcName == enuStoredProcName.getMembersOf)
                str = "proc_Config_Agent_GetGroups";
            else if (enuStoredProcName == enuStoredProcName.getNonMembersOf)
                str = "proc_Config_Agent_GetGroups";
            else if (enuStoredProcName == enuStoredProcName.AddToGroup)
                str = "legacy_proc_Config_AddAgentToAgentGroup";
            else if (enuStoredProcName == enuStoredProcName.RemoveFromGroup)
                str = "legacy_proc_Config_RemoveAgentFromAgentGroup";
            else if (enuStoredProcName == enuStoredProcName.Update)
                str = "legacy_proc_Config_updateAgent";
            else
                throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + ((object)this).GetType().ToString() + ".");
            return str;
        }

        /// <summary>
        /// Stores the security role and sets the device-security flag; both fields are declared on
        /// the base class.
        /// </summary>
        public Agent(string vstrConnString, Guid iSecurityRole)
          : base(vstrConnString)
        {
            this._iSecurityRole = iSecurityRole;
            this._bSecurityAppliesToDevice = true;
        }

        private Guid AddNewAgent(string vstrFirstName, string vstrLastName, string vstrReporting, SortedList vhlstNode, Guid vintFKMasterAgent, Guid vintSite, Guid vintEmployee, bool vActive)
        {
            Guid empty = Guid.Empty;
            SqlCommand sqlCommand = new SqlCommand();
            SqlParameter sqlParameter = new SqlParameter();
            SqlParameter sqlParameter1 = new SqlParameter();
            SqlDataReader sqlDataReader = (SqlDataReader)null;
            SqlTransaction sqlTransaction = (SqlTransaction)null;
            // The return-value parameter carries the procedure's status code and @AutoNumber comes
            // back as an output; both objects are cleared and re-added on every pass of the loop.
            sqlParameter1.Direction = ParameterDirection.ReturnValue;
            sqlParameter1.SqlDbType = SqlDbType.Int;
            sqlParameter.Direction = ParameterDirection.Output;
            sqlParameter.SqlDbType = SqlDbType.UniqueIdentifier;
            sqlParameter.ParameterName = "@AutoNumber";
            try
            {
                // Opened here and closed only in the finally block, so every exit path closes the
                // connection.
                this._objCNN.Open();
                sqlTransaction = this._objCNN.BeginTransaction();
                sqlCommand.Transaction = sqlTransaction;
                int upperBound = vhlstNode.Count - 1;
                for (int index = 0; index <= upperBound; ++index)
                {
                    SqlCommand sqlCommand1 = sqlCommand;
                    sqlCommand1.CommandText = "legacy_proc_Config_AddAgent";
                    sqlCommand1.CommandType = CommandType.StoredProcedure;
                    sqlCommand1.Connection = this._objCNN;
                    sqlCommand1.Parameters.Clear();
                    sqlCommand1.Parameters.Add((object)sqlParameter);
                    sqlCommand1.Parameters.Add((object)sqlParameter1);
                    // An empty employee ID is sent as SQL NULL rather than as Guid.Empty.
                    if (vintEmployee.Equals(Guid.Empty))
                        sqlCommand1.Parameters.Add(Agent.SPROC_PARAM_EMPLOYEE, (object)DBNull.Value);
                    else
                        sqlCommand1.Parameters.Add(Agent.SPROC_PARAM_EMPLOYEE, SqlDbType.UniqueIdentifier).Value = (object)vintEmployee;
                    sqlCommand1.Parameters.Add("@FirstName", SqlDbType.NVarChar).Value = (object)vstrFirstName;
                    sqlCommand1.Parameters.Add("@LastName", SqlDbType.NVarChar).Value = (object)vstrLastName;
                    sqlCommand1.Parameters.Add("@Reporting", SqlDbType.NVarChar).Value = (object)vstrReporting;
                    sqlCommand1.Parameters.Add("@SiteID", SqlDbType.UniqueIdentifier).Value = (object)vintSite;
                    // GetKey(index) walks keys in the list's sorted order, so rows are inserted in
                    // ascending node-ID order, not in the order entries were added.
                    sqlCommand1.Parameters.Add("@FKNode", SqlDbType.UniqueIdentifier).Value = RuntimeHelpers.GetObjectValue(vhlstNode.GetKey(index));
                    sqlCommand1.Parameters.Add("@FKMasterAgent", SqlDbType.UniqueIdentifier).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf((empty == Guid.Empty ? 1 : 0) != 0, (object)DBNull.Value, (object)empty));
                    // A failover value whose text matches Guid.Empty, compared without case,
                    // becomes NULL; any other value must be GUID text, or the Guid constructor
                    // throws FormatException and the whole batch rolls back.
                    sqlCommand1.Parameters.Add("@FKFailOver", SqlDbType.UniqueIdentifier).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.CompareString(vhlstNode.GetValueList()[index].ToString(), Guid.Empty.ToString(), true) == 0, (object)DBNull.Value, (object)new Guid(vhlstNode.GetValueList()[index].ToString())));
                    sqlCommand1.Parameters.Add("@isActive", SqlDbType.Bit).Value = (object)vActive;
                    sqlDataReader = sqlCommand1.ExecuteReader();
                    // Only the last row of the result survives; its first column becomes the
                    // master ID for the next pass and the method's result.
                    while (sqlDataReader.Read())
                        empty = (Guid)sqlDataReader.GetSqlGuid(0);
                    sqlDataReader.Close();
                    // A positive return code is thrown inside the try, so the catch rolls back
                    // every row already inserted in this call.
                    if (Operators.ConditionalCompareObjectGreater(sqlParameter1.Value, (object)0, true))
                        throw new PFDataException(Conversions.ToInteger(sqlParameter1.Value), new string[1] { vstrReporting });
                    sqlCommand1 = (SqlCommand)null;
                }
                sqlTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback happens only once a transaction exists; if Open failed, sqlTransaction
                // is still null.
                ProjectData.SetProjectError(ex);
                if (sqlTransaction != null)
                    sqlTransaction.Rollback();
                throw ex;
            }
            finally
            {
                // The reader can still be open if an exception came between ExecuteReader and
                // Close, and it is closed before the connection.
                if (sqlDataReader != null && !sqlDataReader.IsClosed)
                    sqlDataReader.Close();
                this._objCNN.Close();
            }
            return empty;
        }

        /// <summary>
        /// Forwards to AddNewAgent with the given employee link.
        /// </summary>
        public Guid AddNew(string vstrFirstName, string vstrLastName, string vstrReporting, SortedList vhlstNode, Guid vintFKMasterNode, Guid vintSite, Guid vintEmployee, bool vActive)
        {
            return this.AddNewAgent(vstrFirstName, vstrLastName, vstrReporting, vhlstNode, vintFKMasterNode, vintSite, vintEmployee, vActive);
        }

        /// <summary>
        /// Adds with no employee, which AddNewAgent stores as NULL; the site, master and node
        /// arguments come in a different order from the other overload.
        /// </summary>
        public Guid AddNew(string vstrFirstName, string vstrlastName, string vstrReporting, Guid vintSite, Guid vintFKMasterNode, SortedList vhlstNode, bool vActive)
        {
            return this.AddNewAgent(vstrFirstName, vstrlastName, vstrReporting, vhlstNode, vintFKMasterNode, vintSite, Guid.Empty, vActive);
        }

        public void Update(Guid vintAgentId, string vstrFirstName, string vstrLastName, string vstrReporting, Guid vintEmployee, Guid vintMasterAgent, SortedList vintFKNode, Guid vintFKSite, bool vActive)
        {
            SqlCommand sqlCommand = new SqlCommand(this.getStoredProc(BaseDeviceData.enuStoredProcName.Update));
            SqlParameter sqlParameter = new SqlParameter();
            sqlParameter.Direction = ParameterDirection.ReturnValue;
            sqlParameter.SqlDbType = SqlDbType.Int;
            sqlCommand.CommandTimeout = 120;
            SqlCommand sqlCommand1 = sqlCommand;
            sqlCommand1.Connection = this._objCNN;
            sqlCommand1.CommandType = CommandType.StoredProcedure;
            sqlCommand1.Parameters.Clear();
            sqlCommand1.Parameters.Add((object)sqlParameter);

            // An empty employee becomes NULL, while vintMasterAgent below is sent as given,
            // Guid.Empty included.
            sqlCommand1.Parameters.Add(Agent.SPROC_PARAM_EMPLOYEE, SqlDbType.UniqueIdentifier).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(((vintEmployee == Guid.Empty) ? 1 : 0) != 0, (object)DBNull.Value, (object)vintEmployee));
            sqlCommand1.Parameters.Add(Agent.SPROC_PARAM_AGENTID, SqlDbType.UniqueIdentifier).Value = (object)vintAgentId;
            sqlCommand1.Parameters.Add("@FirstName", SqlDbType.NVarChar).Value = (object)vstrFirstName;
            sqlCommand1.Parameters.Add("@LastName", SqlDbType.NVarChar).Value = (object)vstrLastName;
            sqlCommand1.Parameters.Add("@Reporting", SqlDbType.NVarChar).Value = (object)vstrReporting;
            string Expression1;
            string Expression2;
            // Both branches turn the first key into text for the Guid constructor; a key that is
            // neither a Guid nor GUID text throws FormatException there.
            if (vintFKNode.GetKey(0) is Guid)
            {
                Expression1 = vintFKNode.GetKey(0).ToString();
                Expression2 = vintFKNode.GetValueList()[0].ToString();
            }
            else
            {
                Expression1 = Conversions.ToString(vintFKNode.GetKey(Conversions.ToInteger(Conversions.ToString(0))));
                Expression2 = vintFKNode.GetValueList()[0].ToString();
            }
            sqlCommand1.Parameters.Add("@FKNode", SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression1);
            sqlCommand1.Parameters.Add("@FKMasterAgent", SqlDbType.UniqueIdentifier).Value = (object)vintMasterAgent;
            // Same failover rule as in AddNewAgent: text matching Guid.Empty becomes NULL,
            // anything else is parsed as a GUID.
            sqlCommand1.Parameters.Add("@FKFailover", SqlDbType.UniqueIdentifier).Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.CompareString(Expression2, Guid.Empty.ToString(), true) == 0, (object)DBNull.Value, (object)new Guid(Expression2)));
            sqlCommand1.Parameters.Add("@isActive", SqlDbType.Bit).Value = (object)vActive;
            try
            {
                // The command is fully built before the connection opens, so a parameter error
                // above never leaves it open.
                this._objCNN.Open();
                sqlCommand1.ExecuteNonQuery();
                // A positive return code passes through Convert.ToInt16 into the PFDataException;
                // it is thrown inside the try, so the finally still closes the connection.
                if (Operators.ConditionalCompareObjectGreater(sqlParameter.Value, (object)0, true))
                    throw new PFDataException((int)Convert.ToInt16(RuntimeHelpers.GetObjectValue(sqlParameter.Value)), new string[1] { vstrReporting });
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw ex;
            }
            finally
            {
                this._objCNN.Close();
            }
            sqlCommand1 = (SqlCommand)null;
        }

        /// <summary>
        /// Links each agent in vintAgentID to one employee and site inside a read-committed
        /// transaction. vintMasterAgent and vintNodeID are read at the same index, so they need at
        /// least as many entries as vintAgentID, and each entry may be a Guid or GUID text. For
        /// example, three agents mean three calls to legacy_proc_Config_AddAgentToEmployee and a
        /// single commit.
        /// </summary>
        public void AddToEmployee(ArrayList vintAgentID, Guid vintEmployeeID, ArrayList vintMasterAgent, Guid vintSiteID, ArrayList vintNodeID)
        {
            SqlCommand sqlCommand1 = new SqlCommand("legacy_proc_Config_AddAgentToEmployee", this._objCNN);
            SqlCommand sqlCommand2 = new SqlCommand("legacy_proc_Config_AssociateAgentToNode", this._objCNN);
            sqlCommand1.CommandType = CommandType.StoredProcedure;
            sqlCommand2.CommandType = CommandType.StoredProcedure;
            // Opened outside any try; if BeginTransaction then fails, the catch below closes the
            // connection before rethrowing.
            this._objCNN.Open();
            SqlTransaction sqlTransaction;
            try
            {
                sqlTransaction = this._objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                this._objCNN.Close();
                throw;
            }
            sqlCommand1.Transaction = sqlTransaction;
            sqlCommand2.Transaction = sqlTransaction;
            int upperBound = vintAgentID.Count - 1;
            for (int index = 0; index <= upperBound; ++index)
            {
                // Any failure while building or running a row, such as bad GUID text or a shorter
                // parallel list, rolls back every earlier row of this call and closes the
                // connection.
                try
                {
                sqlCommand1.Parameters.Clear();
                string Expression1;
                if (vintAgentID[index] is Guid)
                    Expression1 = vintAgentID[index].ToString();
                else
                    Expression1 = Conversions.ToString(vintAgentID[index]);
                string Expression2;
                if (vintMasterAgent[index] is Guid)
                    Expression2 = vintMasterAgent[index].ToString();
                else
                    Expression2 = Conversions.ToString(vintMasterAgent[index]);
                string Expression3;
                if (vintNodeID[index] is Guid)
                    Expression3 = vintNodeID[index].ToString();
                else
                    Expression3 = Conversions.ToString(vintNodeID[index]);
                sqlCommand1.Parameters.Add(Agent.SPROC_PARAM_AGENTID, SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression1);
                sqlCommand1.Parameters.Add(Agent.SPROC_PARAM_EMPLOYEE, SqlDbType.UniqueIdentifier).Value = (object)vintEmployeeID;
                sqlCommand1.Parameters.Add("@SiteID", SqlDbType.UniqueIdentifier).Value = (object)vintSiteID;
                sqlCommand1.Parameters.Add("@MasterAgent", SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression2);
                sqlCommand1.Parameters.Add("@NodeID", SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression3);
                    sqlCommand1.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    sqlTransaction.Rollback();
                    this._objCNN.Close();
                    throw ex;
                }
            }
            // An empty vintAgentID commits an empty transaction; a failed commit closes the
            // connection and rethrows.
            try
            {
                sqlTransaction.Commit();
            }
            catch
            {
                this._objCNN.Close();
                throw;
            }
            this._objCNN.Close();
            sqlTransaction = (SqlTransaction)null;
            sqlCommand1 = (SqlCommand)null;
        }

        /// <summary>
        /// Removes agent-employee links one row at a time with no transaction, so a failure partway
        /// leaves earlier removals in place. The lists are parallel as in AddToEmployee, but no
        /// site is passed.
        /// </summary>
        public void RemoveFromEmployee(ArrayList vintAgentID, Guid vintEmployeeID, ArrayList vintMasterAgent, ArrayList vintNodeID)
        {
            SqlCommand sqlCommand = new SqlCommand();
            string str = "legacy_proc_Config_DeleteAgentFromEmployee";
            sqlCommand.CommandText = str;
            sqlCommand.Connection = this._objCNN;
            sqlCommand.CommandType = CommandType.StoredProcedure;
            // Opened before the loop; if Open itself fails, the exception escapes with nothing to
            // close.
            sqlCommand.Connection.Open();
            int upperBound = vintAgentID.Count - 1;
            for (int index = 0; index <= upperBound; ++index)
            {
                try
                {
                sqlCommand.Parameters.Clear();
                string Expression1;
                if (vintAgentID[index] is Guid)
                    Expression1 = vintAgentID[index].ToString();
                else
                    Expression1 = Conversions.ToString(vintAgentID[index]);
                string Expression2;
                if (vintMasterAgent[index] is Guid)
                    Expression2 = vintMasterAgent[index].ToString();
                else
                    Expression2 = Conversions.ToString(vintMasterAgent[index]);
                string Expression3;
                if (vintNodeID[index] is Guid)
                    Expression3 = vintNodeID[index].ToString();
                else
                    Expression3 = Conversions.ToString(vintNodeID[index]);
                sqlCommand.Parameters.Add(Agent.SPROC_PARAM_AGENTID, SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression1);
                sqlCommand.Parameters.Add(Agent.SPROC_PARAM_EMPLOYEE, SqlDbType.UniqueIdentifier).Value = (object)vintEmployeeID;
                sqlCommand.Parameters.Add("@MasterAgent", SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression2);
                sqlCommand.Parameters.Add("@NodeID", SqlDbType.UniqueIdentifier).Value = (object)new Guid(Expression3);
                    sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Closes the connection only if it is not already closed, then rethrows.
                    ProjectData.SetProjectError(ex);
                    if (sqlCommand.Connection.State != ConnectionState.Closed)
                        this._objCNN.Close();
                    throw ex;
                }
            }
            // Reached only when every row succeeded.
            if (sqlCommand.Connection.State != ConnectionState.Closed)
                sqlCommand.Connection.Close();
            sqlCommand = (SqlCommand)null;
        }

        public void ReAssociateNodes(Guid vintNodeID, Guid vintAgentID, bool vblnCheckedNode)
        {
            DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_AssociateAgentToNode", ref this._objCNN, new SqlParameter[3]
            {
        new SqlParameter("@NodeID",  RuntimeHelpers.GetObjectValue(Interaction.IIf(vintNodeID.Equals(Guid.Empty), (object) DBNull.Value,  (object) vintNodeID))),
        new SqlParameter("@MasterAgent", (object) vintAgentID),
        new SqlParameter("@KeepIt", (object) System.Math.Abs(Convert.ToInt32(!vblnCheckedNode ? 0 : -1)))
            });
        }

        /// <summary>
        /// Returns the table DataUtilities.ExecuteSproc produces for the master agent, site and
        /// reporting name, which is passed as given.
        /// </summary>
        public DataTable getAgentNodes(string agentReporting, Guid masterAgentID, Guid siteid)
        {
            return DataUtilities.ExecuteSproc("legacy_proc_Config_getAgentNodes", ref this._objCNN, new SqlParameter[3]
            {
        new SqlParameter("@masterAgentID", (object) masterAgentID),
        new SqlParameter("@SiteKey", (object) siteid),
        new SqlParameter("@AgentReporting", (object) agentReporting)
            });
        }

        /// <summary>
        /// Runs a single procedure keyed by the employee's primary key and returns no result.
        /// </summary>
        public void SetAgentsToEmployeeName(Guid EmpPkey)
        {
            DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_SetAgentsToEmployeeName", ref this._objCNN, new SqlParameter[1]
            {
        new SqlParameter("@EmployeePkey", (object) EmpPkey)
            });
        }

        /// <summary>
        /// Maps each node of the master agent to its failover agent, reading a NULL failover as
        /// Guid.Empty, or returns null when ExecuteSproc gives no table. A repeated FKNode makes
        /// SortedList.Add throw ArgumentException.
        /// </summary>
        public SortedList<Guid, Guid> getNodes(Guid MasterAgentId)
        {
            DataTable dataTable = DataUtilities.ExecuteSproc("proc_GetAgentNodes", ref this._objCNN, new SqlParameter[1]
            {
        new SqlParameter("@MasterAgentId", (object) MasterAgentId)
            });
            if (dataTable != null)
            {
                SortedList<Guid, Guid> sortedList = new SortedList<Guid, Guid>();
                IEnumerator enumerator = dataTable.Rows.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        DataRow current = (DataRow)enumerator.Current;
                        // Columns are read by name, so the procedure's result must contain FKNode
                        // and FKFailOver.
                        sortedList.Add((Guid)current["FKNode"], !(current["FKFailOver"] == DBNull.Value) ? (Guid)RuntimeHelpers.GetObjectValue(current["FKFailOver"]) : Guid.Empty);
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                        (enumerator as IDisposable).Dispose();
                }
                return sortedList;
            }
            return (SortedList<Guid, Guid>)null;
        }
    }
}
