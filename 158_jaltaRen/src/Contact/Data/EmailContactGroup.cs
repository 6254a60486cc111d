/*
 * Handles SQL Server access for email contact groups. AddNew and Update call fixed stored
 * procedures on the inherited connection _objCNN: each opens the connection inside a try, runs one
 * non-query and closes it in finally. getStoredProc overrides the base hook that turns an
 * operation code into a procedure name. It covers getIndividual, getMembers, getNonMembers, getAll
 * and Delete, and returns null for every other code. This class uses the getMembers and
 * getNonMembers codes, while EmailContact answers getMembersOf and getNonMembersOf, so the two
 * classes answer different sets of codes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace jaltaRen.Contact.Data
{
    /// <summary>
    /// Data access for email contact groups.
    /// </summary>
    public class EmailContactGroup : BaseGroupContact
    {
        public EmailContactGroup(string vConnectionString)
            : base(vConnectionString)
        {
        }

        /// <summary>
        /// update a contact group record
        /// </summary>
        /// <param name="vPkey">the id of the group to update</param>
        /// <param name="vName">the new group name</param>
        /// <param name="vDescription">the new group description</param>
        public void Update(Guid vPkey, string vName, string vDescription, Guid vUserID)
        {
            SqlCommand cmdUpdate = new SqlCommand();
            cmdUpdate.CommandText = "legacy_proc_Config_UpdateContactGroup";
            cmdUpdate.CommandType = CommandType.StoredProcedure;
            cmdUpdate.Connection = _objCNN;
            // @PKey selects the group row to update.
            cmdUpdate.Parameters.Add("@PKey", SqlDbType.UniqueIdentifier).Value = vPkey;
            cmdUpdate.Parameters.Add("@Name", SqlDbType.NVarChar).Value = vName;
            cmdUpdate.Parameters.Add("@Description", SqlDbType.NVarChar).Value = vDescription;
            // Unlike EmailContact, no Guid.Empty check is made here: an empty user id is sent as
            // an all-zero GUID, not as NULL.
            cmdUpdate.Parameters.Add("@UserID", SqlDbType.UniqueIdentifier).Value = vUserID;

            try
            {
                // Opening inside the try lets the finally close the connection even if Open itself
                // fails.
                cmdUpdate.Connection.Open();
                cmdUpdate.ExecuteNonQuery();
            }
            catch (System.Exception objException)
            {
                throw objException;
            }
            finally
            {
                cmdUpdate.Connection.Close();
            }
            cmdUpdate.Dispose();
            cmdUpdate = null;
        }



        /// <summary>
        /// adds a new contact group
        /// </summary>
        /// <param name="vName">the group name</param>
        /// <param name="vDescription">the group description</param>
        public Guid AddNew(string vName, string vDescription, Guid vUserId)
        {
            SqlCommand cmdUpdate = new SqlCommand();
            // The type is given in the constructor; Direction is set to Output on the next line,
            // so the procedure can return the new group's key here.
            SqlParameter paramAutonumber = new SqlParameter("@AutoNumber", SqlDbType.UniqueIdentifier);
            paramAutonumber.Direction = ParameterDirection.Output;
            cmdUpdate.CommandText = "legacy_proc_Config_AddContactGroup";
            cmdUpdate.CommandType = CommandType.StoredProcedure;
            cmdUpdate.Connection = _objCNN;
            cmdUpdate.Parameters.Add(paramAutonumber);
            cmdUpdate.Parameters.Add("@Name", SqlDbType.NVarChar).Value = vName;
            cmdUpdate.Parameters.Add("@Description", SqlDbType.NVarChar).Value = vDescription;
            // The object cast does not change the value: Guid.Empty is still sent as an all-zero
            // GUID, not as DBNull.
            cmdUpdate.Parameters.Add("@UserID", SqlDbType.UniqueIdentifier).Value = (object)vUserId;

            try
            {
                cmdUpdate.Connection.Open();
                cmdUpdate.ExecuteNonQuery();
            }
            catch (System.Exception objException)
            {
                throw objException;
            }
            finally
            {
                cmdUpdate.Connection.Close();
            }
            cmdUpdate.Dispose();
            cmdUpdate = null;
            if (paramAutonumber.Value == null)
            {
                return Guid.Empty;
            }
            // The output value was set during ExecuteNonQuery, so it is still available after
            // Close and Dispose.
            return (Guid)paramAutonumber.Value;
        }


        /// <summary>
        /// overriden method to provide the calling framework with the sproc names from this class.
        /// </summary>
        /// <remarks>
        /// if the method returns an empty string then the method is not supported by the
        /// object it represents.
        /// </remarks>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            // Starts as null, so a code not listed, such as getMembersOf or AddToGroup, yields
            // null to mean "not supported".
            string strReturn = default(string);
            switch (vintStoredProc)
            {
                case enuStoredProcName.getIndividual:
                    strReturn = "legacy_proc_Config_getIndividualMailGroup";
                    break;
                // getMembers and getNonMembers are the group-side codes; the contact-side codes
                // getMembersOf and getNonMembersOf are left unmapped here.
                case enuStoredProcName.getMembers:
                    strReturn = "legacy_proc_Config_getMailContactsInMailGroup";
                    break;
                case enuStoredProcName.getNonMembers:
                    strReturn = "legacy_proc_Config_getMailContactsNotInMailGroups";
                    break;
                case enuStoredProcName.getAll:
                    strReturn = "legacy_proc_Config_getAllMailGroups";
                    break;
                case enuStoredProcName.Delete:
                    strReturn = "legacy_proc_Config_DeleteMailGroup";
                    break;
            }
            return strReturn;
        }

    }
}
