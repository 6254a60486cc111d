using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace jaltaRen.Contact.Data
{
    /// <summary>
    /// Base class for individual contacts that can be members of contact groups.
    /// </summary>
    public abstract class BaseIndividualContact : BaseContactData
    {
        private const string SPROC_PARAM_DEVICEID = "@ContactID";
        private const string SPROC_PARAM_GROUPID = "@GroupID";

        /// <summary>
        /// The connection string is passed to the base class, which owns the shared connection and
        /// data adapter used by every method here.
        /// </summary>
        protected BaseIndividualContact(string vstrConnString) : base(vstrConnString)
        {
        }

        /// <summary>
        /// get the conatct which aren't a member of the group requested
        /// </summary>
        /// <param name="vintId">the id of the group</param>
        /// <returns>A datatable with the device non-members</returns>
        public DataTable getNonMembersOf(Guid vintId, Guid UserID)
        {
            // create a table to hold the non members.
            DataTable tblNotInGroup = new DataTable("NotInGroup");
            // Create the database objects....
            SqlCommand cmdGetOrphanedDevices = new SqlCommand();
            // Get the appropriate store procedure from the classes get stored proc
            // method.  Pass the sproc the parameter it requires....the group key
            string strStoredProcedure = getStoredProc(enuStoredProcName.getNonMembersOf);
            // The group key is sent as "@ID" while the add and remove calls use "@GroupID", so
            // each procedure gets the name it declares.
            cmdGetOrphanedDevices.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value =vintId;
            cmdGetOrphanedDevices.Parameters.Add("@UserID", SqlDbType.UniqueIdentifier).Value = UserID;

            // Set up the command object to call the sproc on the connection
            cmdGetOrphanedDevices.Connection = _objCNN;
            cmdGetOrphanedDevices.CommandType = CommandType.StoredProcedure;
            cmdGetOrphanedDevices.CommandText = strStoredProcedure;

            // instantiate a data adapter and run the stored procedure
            _objDA = new SqlDataAdapter();
            _objDA.SelectCommand = cmdGetOrphanedDevices;
            // Fill opens and closes the connection itself when it finds it closed, so no explicit
            // Open is needed here.
            _objDA.Fill(tblNotInGroup);

            // cleanup
            cmdGetOrphanedDevices = null;
            // Dropping the shared adapter field means a later call always builds a new one rather
            // than reusing this command.
            _objDA = null;
            cmdGetOrphanedDevices = null;
            _objDA = null;
            return tblNotInGroup;
        }// getNonMembersOf()

        /// <summary>
        /// get the conatct which are a member of the group requested
        /// </summary>
        /// <param name="vintID">the id of the group</param>
        /// <returns>A datatable with the members</returns>
        public DataTable getMembersOf(Guid vintID, Guid UserID)
        {
            // create a table to hold the members.
            DataTable tblNotInGroup = new DataTable("InGroup");
            // Create the database objects....
            SqlCommand cmdGetOrphanedDevices = new SqlCommand();
            // Get the appropriate store procedure from the classes get stored proc
            // method.  Pass the sproc the parameter it requires....the group key
            string strStoredProcedure = getStoredProc(enuStoredProcName.getMembersOf);
            // Without an explicit type the parameter type is inferred from the Guid value, which
            // gives the same UniqueIdentifier as the other lookup.
            cmdGetOrphanedDevices.Parameters.Add("@ID", vintID);
            cmdGetOrphanedDevices.Parameters.Add("@UserID", SqlDbType.UniqueIdentifier).Value = UserID;

            // Set up the command object to call the sproc on the connection
            cmdGetOrphanedDevices.Connection = _objCNN;
            cmdGetOrphanedDevices.CommandType = CommandType.StoredProcedure;
            cmdGetOrphanedDevices.CommandText = strStoredProcedure;

            // instantiate a data adapter and run the stored procedure
            _objDA = new SqlDataAdapter();
            _objDA.SelectCommand = cmdGetOrphanedDevices;
            _objDA.Fill(tblNotInGroup);

            // cleanup
            cmdGetOrphanedDevices = null;
            _objDA = null;
            cmdGetOrphanedDevices = null;
            _objDA = null;
            return tblNotInGroup;
        }// getMembersOf()


        /// <summary>
        /// add a contact to a group.
        /// </summary>
        /// <param name="vintDeviceID">the id of the contact to add</param>
        /// <param name="vintGroupID">the id of the group</param>
        public void AddToGroup(Guid vintDeviceID, Guid vintGroupID)
        {
            // If the derived class returns no procedure name for AddToGroup, the call fails at
            // execution rather than with the clearer message RemoveFromGroup gives.
            SqlCommand cmdAdd = new SqlCommand();
            string strStoredProc = getStoredProc(enuStoredProcName.AddToGroup);
            cmdAdd.CommandText = strStoredProc;
            cmdAdd.CommandType = CommandType.StoredProcedure;
            cmdAdd.Connection = _objCNN;	// Add our parameters

            cmdAdd.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = vintDeviceID;
            cmdAdd.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;

            // The connection is opened before the try, so a failure to open is thrown without
            // reaching the finally that closes it.
            _objCNN.Open();
            try
            {
                cmdAdd.ExecuteNonQuery();
            }
            catch (System.Exception objException)
            {
                // Rethrowing the caught variable resets the stack trace to this line.
                throw objException;
            }
            finally
            {
                _objCNN.Close();
            }
            cmdAdd = null;
        }


        /// <summary>
        /// add a list of contacts to a group.
        /// </summary>
        /// <param name="vintDeviceID">the ids of the contacts to add</param>
        /// <param name="vintGroupID">the id of the group</param>
        public void AddToGroup(ArrayList vintDeviceID, Guid vintGroupID)
        {
            SqlCommand cmdAdd = new SqlCommand();
            string strStoredProc = getStoredProc(enuStoredProcName.AddToGroup);
            cmdAdd.CommandText = strStoredProc;
            cmdAdd.Connection = _objCNN;
            cmdAdd.CommandType = CommandType.StoredProcedure;


            _objCNN.Open();
            // All adds share one ReadCommitted transaction, so either every contact joins the
            // group or none does.
            SqlTransaction objTransaction;
            try
            {
                objTransaction = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            cmdAdd.Transaction = objTransaction;
            int intCounter;
            // An empty list commits an empty transaction and changes nothing; a null list throws
            // before any insert but after the connection is opened.
            for (intCounter = 0; intCounter <= vintDeviceID.Count - 1; intCounter++)
            {
                // Add our parameters
                cmdAdd.Parameters.Clear();
                // Each element must be a Guid or convertible to one; any other type fails here and
                // rolls back the contacts already added.
                cmdAdd.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = vintDeviceID[intCounter];
                cmdAdd.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;
                try
                {
                    cmdAdd.ExecuteNonQuery();
                }
                catch (System.Exception objException)
                {
                    // Rollback must come before Close, because closing first would leave nothing
                    // to roll back through.
                    objTransaction.Rollback();
                    _objCNN.Close();
                    throw objException;
                }
            }
            try
            {
                objTransaction.Commit();
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            _objCNN.Close();
            objTransaction = null;
            cmdAdd = null;
        }


        /// <summary>
        /// remove a list of contacts from a group.
        /// </summary>
        /// <param name="vintDeviceID">the ids of the contacts to remove</param>
        /// <param name="vintGroupID">the id of the group</param>
        public void RemoveFromGroup(ArrayList vintDeviceID, Guid vintGroupID)
        {
            SqlCommand cmdAdd = new SqlCommand();
            string strStoredProc = getStoredProc(enuStoredProcName.RemoveFromGroup);
            cmdAdd.CommandText = strStoredProc;
            cmdAdd.Connection = _objCNN;
            cmdAdd.CommandType = CommandType.StoredProcedure;


            _objCNN.Open();
            // Removal uses the same all-or-nothing transaction as the bulk add, so a partial
            // removal is never committed.
            SqlTransaction objTransaction;
            try
            {
                objTransaction = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            cmdAdd.Transaction = objTransaction;
            int intCounter;
            for (intCounter = 0; intCounter <= vintDeviceID.Count - 1; intCounter++)
            {
                // Add our parameters
                cmdAdd.Parameters.Clear();
                cmdAdd.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = vintDeviceID[intCounter];
                cmdAdd.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;
                try
                {
                    cmdAdd.ExecuteNonQuery();
                }
                catch (System.Exception objException)
                {
                    objTransaction.Rollback();
                    _objCNN.Close();
                    throw objException;
                }
            }
            try
            {
                objTransaction.Commit();
            }
            catch
            {
                _objCNN.Close();
                throw;
            }
            _objCNN.Close();
            objTransaction = null;
            cmdAdd = null;
        }


        /// <summary>
        /// remove a contact from a group.
        /// </summary>
        /// <param name="vintDeviceID">the id of the contact to remove</param>
        /// <param name="vintGroupID">the id of the group</param>
        public void RemoveFromGroup(Guid vintDeviceID, Guid vintGroupID)
        {
            SqlCommand cmdAdd = new SqlCommand();
            string strStoredProc = getStoredProc(enuStoredProcName.RemoveFromGroup);
            // A null or empty name means the derived class does not support this operation, so it
            // is rejected before touching the database.
            if (string.IsNullOrEmpty(strStoredProc))
            {
                // The message names 'AddToGroup' although this is the remove path.
                throw new Exception("Method call 'AddToGroup' not supported by " + this.GetType().ToString() + ".");
            }
            cmdAdd.CommandText = strStoredProc;
            cmdAdd.CommandType = CommandType.StoredProcedure;
            cmdAdd.Connection = _objCNN;	// Add our parameters

            cmdAdd.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = vintDeviceID;
            cmdAdd.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;

            _objCNN.Open();
            try
            {
                cmdAdd.ExecuteNonQuery();
            }
            catch (System.Exception objException)
            {
                throw objException;
            }
            finally
            {
                _objCNN.Close();
            }
            cmdAdd = null;
        }
    }
}
