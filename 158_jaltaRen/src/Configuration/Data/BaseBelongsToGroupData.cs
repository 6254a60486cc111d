/*
 * Base for device types that can join groups: it adds lookups by ID through the getMembersOf and
 * getNonMembersOf procedures, and it adds devices to a group or removes them. Single add and
 * remove calls go through DataUtilities. The ArrayList overloads open the shared _objCNN
 * themselves and run every item in one ReadCommitted transaction. Subclasses supply the procedure
 * names through getStoredProc. The bulk overloads call Open directly, so the connection must be
 * closed when they start, because SqlConnection.Open throws if it is already open.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections;
    using jaltaRen.Configuration;

    public abstract class BaseBelongsToGroupData : BaseDeviceData, IIsMemberData
    {
        /// <summary>
        /// Parameter names shared by every add and remove call; the procedures must declare these
        /// exact names.
        /// </summary>
        private const string SPROC_PARAM_DEVICEID = "@DeviceID";
        private const string SPROC_PARAM_GROUPID = "@GroupID";
        private const string SPROC_PARAM_GROUP_MEMBER = "@Member";

        protected BaseBelongsToGroupData(string vstrConnString) : base(vstrConnString)
        {
        }

        public DataTable getNonMembersOf(Guid vintId)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getNonMembersOf), ref _objCNN, new SqlParameter(("@ID"),vintId));

            return rsData;
        }

        /// <summary>
        /// Same pattern with the getMembersOf procedure.
        /// </summary>
        public DataTable getMembersOf(Guid vintID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getMembersOf), ref _objCNN, new SqlParameter(("@ID"),vintID));

            return rsData;
        }

        /// <summary>
        /// Adds one device to one group, leaving connection handling to DataUtilities.
        /// </summary>
        public void AddToGroup(Guid vintDeviceID, Guid vintGroupID)
        {
            SqlParameter[] arrParams = new SqlParameter[2];
            arrParams[0] = new SqlParameter(SPROC_PARAM_DEVICEID, vintDeviceID);
            arrParams[1] = new SqlParameter(SPROC_PARAM_GROUPID, vintGroupID);
            DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.AddToGroup), ref _objCNN, arrParams);
        }

        /// <summary>
        /// Adds every listed device to one group atomically: one command is reused, and its
        /// parameters are cleared and refilled for each item. If the third of five items fails, the
        /// first two are rolled back, the connection is closed and the error is rethrown.
        /// </summary>
        public void AddToGroup(ArrayList vintDeviceID, Guid vintGroupID)
        {
            SqlCommand objCmd = new SqlCommand();
            string strSQL = getStoredProc(enuStoredProcName.AddToGroup);
            objCmd.CommandText = strSQL;
            objCmd.Connection = _objCNN;
            objCmd.CommandType = CommandType.StoredProcedure;
            // Open must come before BeginTransaction; if starting the transaction fails, the
            // connection is closed before the error is rethrown.
            _objCNN.Open();
            int i;
            SqlTransaction objTrx;
            try
            {
                objTrx = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            objCmd.Transaction = objTrx;

            // An empty list runs no command and just commits an empty transaction.
            for (i = 0; i <= vintDeviceID.Count - 1; i++)
            {
                objCmd.Parameters.Clear();
                try
                {
                    // Each item is converted through ToString, so items must be Guids or Guid
                    // strings; anything else throws FormatException and rolls everything back.
                    objCmd.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = new Guid(vintDeviceID[i].ToString());
                    objCmd.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;
                    objCmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    objTrx.Rollback();
                    _objCNN.Close();
                    throw err;
                }
            }
            try
            {
                // A failed commit closes the connection and rethrows; on success the connection is
                // closed after the commit.
                objTrx.Commit();
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            _objCNN.Close();
            objTrx = null;
            objCmd = null;
        }

        /// <summary>
        /// Bulk removal built the same way as the bulk AddToGroup but using the RemoveFromGroup
        /// procedure: either all removals commit together or the first failure rolls them all back.
        /// </summary>
        public void RemoveFromGroup(ArrayList vintDeviceID, Guid vintGroupID)
        {
            SqlCommand objCmd = new SqlCommand();
            string strSQL = getStoredProc(enuStoredProcName.RemoveFromGroup);
            objCmd.CommandText = strSQL;
            objCmd.Connection = _objCNN;
            objCmd.CommandType = CommandType.StoredProcedure;
            _objCNN.Open();
            int i;
            SqlTransaction objTrx;
            try
            {
                objTrx = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            objCmd.Transaction = objTrx;

            for (i = 0; i <= vintDeviceID.Count - 1; i++)
            {
                objCmd.Parameters.Clear();
                try
                {
                    objCmd.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = new Guid(vintDeviceID[i].ToString());
                    objCmd.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;
                    objCmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    objTrx.Rollback();
                    _objCNN.Close();
                    throw err;
                }
            }
            try
            {
                objTrx.Commit();
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            _objCNN.Close();
            objTrx = null;
            objCmd = null;
        }

        /// <summary>
        /// Removes one device from one group, passing both IDs with the shared parameter names.
        /// </summary>
        public void RemoveFromGroup(Guid vintDeviceID, Guid vintGroupID)
        {
            DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.RemoveFromGroup), ref _objCNN, new SqlParameter(SPROC_PARAM_DEVICEID, vintDeviceID), new SqlParameter(SPROC_PARAM_GROUPID, vintGroupID));
        }
    }
}
