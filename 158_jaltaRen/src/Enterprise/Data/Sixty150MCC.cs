/*
 * Holds the shared insert and update logic for node types that carry SMDR trace, 24-hour and
 * delete-agent-sent settings. Each method asks the subclass's GetStoredProc override for the
 * procedure name and builds a stored-procedure command on the inherited _CNN connection. It then
 * opens the connection, runs the command and closes the connection again in a finally block.
 * Subclasses supply only the name mapping.
 */
namespace jaltaRen.Enterprise.Data
{
    
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.VisualBasic;
    
    /// <summary>
    /// Declared abstract, so it is only used through a subclass such as Exchange that overrides
    /// GetStoredProc.
    /// </summary>
    public abstract class Sixty150MCC : Node
    {
        
        protected Sixty150MCC(string ConnectionString) : 
                base(ConnectionString)
        {
        }
        
        public System.Guid AddNew(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, int iDeleteAgentSentOlderThan, bool bEnableDeleteAgentSent, System.Guid iBaseNodeKey)
        {
            SqlParameter _AutoNumber = new SqlParameter("@AutoNumber", System.Data.SqlDbType.UniqueIdentifier);
            SqlCommand Sc = new SqlCommand(this.GetStoredProc(BaseEnterprise.StoredProcTypes.AddNew));
            try
            {
                Sc.CommandType = CommandType.StoredProcedure;
                Sc.Connection = base._CNN;
                // Marking the parameter as output lets the procedure hand the new key back through
                // it.
                _AutoNumber.Direction = ParameterDirection.Output;
                SqlParameterCollection _SqlParams = Sc.Parameters;
                _SqlParams.Add(_AutoNumber);
                // System.Math.Abs of the negated flag still gives 1 for true and 0 for false, so the bit
                // parameters always receive 0 or 1.
                _SqlParams.Add("@IsSMDRTraceEnabled", SqlDbType.Bit).Value = System.Math.Abs((-(bIsSMDRTraceEnabled ? 1 : 0)));
                _SqlParams.Add("@Is24HourEnabled", SqlDbType.Bit).Value = System.Math.Abs((-(bIs24HourEnabled ? 1 : 0)));
                _SqlParams.Add("@DeleteAgentSentOlderthan", SqlDbType.Int).Value = iDeleteAgentSentOlderThan;
                _SqlParams.Add("@EnableDeleteAgentSent", SqlDbType.Bit).Value = System.Math.Abs((-(bEnableDeleteAgentSent ? 1 : 0)));
                _SqlParams.Add("@BaseNodeKey", SqlDbType.UniqueIdentifier).Value = iBaseNodeKey;
                // The connection is opened only after every parameter is in place, so it stays
                // open for this one call.
                Sc.Connection.Open();
                Sc.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so a failed call does not leave the shared
                // connection open for the next method that uses it.
                if ((base._CNN.State != ConnectionState.Closed))
                {
                    base._CNN.Close();
                }
                Sc = null;
            }
            if (_AutoNumber.Value == null)
            {
                return default(System.Guid);
            }
            return ((System.Guid)(_AutoNumber.Value));
        }
        
        /// <summary>
        /// Sends the same five settings as AddNew through the Update procedure, with no output
        /// parameter and no return value.
        /// </summary>
        public void Update(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, int iDeleteAgentSentOlderThan, bool bEnableDeleteAgentSent, System.Guid iBaseNodeKey)
        {
            SqlCommand Sc = new SqlCommand(this.GetStoredProc(BaseEnterprise.StoredProcTypes.Update));
            try
            {
                Sc.CommandType = CommandType.StoredProcedure;
                Sc.Connection = base._CNN;
                SqlParameterCollection _SqlParams = Sc.Parameters;
                _SqlParams.Add("@IsSMDRTraceEnabled", SqlDbType.Bit).Value = System.Math.Abs((-(bIsSMDRTraceEnabled ? 1 : 0)));
                _SqlParams.Add("@Is24HourEnabled", SqlDbType.Bit).Value = System.Math.Abs((-(bIs24HourEnabled ? 1 : 0)));
                _SqlParams.Add("@DeleteAgentSentOlderthan", SqlDbType.Int).Value = iDeleteAgentSentOlderThan;
                _SqlParams.Add("@EnableDeleteAgentSent", SqlDbType.Bit).Value = System.Math.Abs((-(bEnableDeleteAgentSent ? 1 : 0)));
                _SqlParams.Add("@BaseNodeKey", SqlDbType.UniqueIdentifier).Value = iBaseNodeKey;
                Sc.Connection.Open();
                Sc.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if ((base._CNN.State != ConnectionState.Closed))
                {
                    base._CNN.Close();
                }
                Sc = null;
            }
        }
    }
}
