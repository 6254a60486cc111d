/*
 * Handles SQL Server reads and writes for individual email contacts. AddNew and Update call fixed
 * stored procedures directly on the inherited connection _objCNN. getStoredProc maps the generic
 * operation codes to email-contact procedure names, which lets the inherited membership methods
 * (getMembersOf, getNonMembersOf, AddToGroup, RemoveFromGroup) work on email contacts and email
 * contact groups. Each write opens the shared connection just before it executes and closes it in
 * a finally block, so the connection must be closed when these methods are called;
 * SqlConnection.Open throws on a connection that is already open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace jaltaRen.Contact.Data
{
    /// <summary>
    /// Data access for individual email contacts.
    /// </summary>
    public class EmailContact : BaseIndividualContact
    {
        public EmailContact(string vConnectionString)
            : base(vConnectionString)
        {
        }
        /// <summary>
        /// add an email contact.
        /// </summary>
        /// <param name="vRecipientAddress">the email address</param>
        /// <returns>the primary key of the newley created record.</returns>
        public Guid AddNew(string vRecipientAddress, string vFirstName, string vLastName, Guid vUserPkey, Guid FKEmployee)
        {
            SqlCommand cmdAdd = new SqlCommand();
            // Output parameter that the add procedure fills with the new contact's key; AddNew
            // returns it after execution.
            SqlParameter paramAutonumber = new SqlParameter();
            paramAutonumber.Direction = ParameterDirection.Output;
            paramAutonumber.ParameterName = "@AutoNumber";
            paramAutonumber.SqlDbType = SqlDbType.UniqueIdentifier;
            cmdAdd.Connection = _objCNN;
            cmdAdd.CommandText = "legacy_proc_Config_AddEmailcontact";
            cmdAdd.CommandType = CommandType.StoredProcedure;
            cmdAdd.Parameters.Add(paramAutonumber);
            cmdAdd.Parameters.Add("@RecipientAddress", SqlDbType.NVarChar).Value = vRecipientAddress;
            cmdAdd.Parameters.Add("@FirstName", SqlDbType.NVarChar).Value = vFirstName;
            cmdAdd.Parameters.Add("@LastName", SqlDbType.NVarChar).Value = vLastName;
            // Guid.Empty means "no user" and is sent as DBNull, so the column gets NULL instead of
            // an all-zero GUID; any other value is passed as is.
            cmdAdd.Parameters.Add("@UserID", SqlDbType.UniqueIdentifier).Value = Interaction.IIf(vUserPkey.Equals(Guid.Empty), DBNull.Value, vUserPkey);
            // This Add(string, object) overload sets no SqlDbType, so the parameter type is
            // inferred from the value (a Guid, or DBNull when FKEmployee is Guid.Empty).
            cmdAdd.Parameters.Add("@FKEmployee", Interaction.IIf(FKEmployee.Equals(Guid.Empty), DBNull.Value, FKEmployee));

            try
            {
                // Open is inside the try, so if opening fails the finally still runs; Close on a
                // connection that never opened does not throw.
                cmdAdd.Connection.Open();
                cmdAdd.ExecuteNonQuery();
            }
            catch (System.Exception objException)
            {
                throw objException;
            }
            finally
            {
                cmdAdd.Connection.Close();
            }
            cmdAdd = null;
            if (paramAutonumber.Value == null)
            {
                return Guid.Empty;
            }
            // The output value was set when ExecuteNonQuery returned, so it can still be read
            // after the connection is closed.
            return (Guid)paramAutonumber.Value;
        }

        public DataTable GetContactByEmployeeID(Guid FKEmployee)
        {
            // _objCNN is passed by ref, so ExecuteSproc may reassign this instance's connection
            // field.
            return DataUtilities.ExecuteSproc("legacy_proc_Config_GetEmailContactForEmployeeID", ref _objCNN, new SqlParameter[] { new SqlParameter("@FKEmployee", FKEmployee) });
        }

        /// <summary>
        /// update an email contact.
        /// </summary>
        /// <param name="vPkey">the primary key of the record to update.</param>
        /// <param name="vRecepientAddress">the email address.</param>
        public int Update(Guid vPkey, string vRecepientAddress, string vFirstName, string vLastName, Guid vUserPkey, Guid FKEmployee)
        {
            SqlCommand cmdUpdate = new SqlCommand();
            cmdUpdate.Connection = _objCNN;
            cmdUpdate.CommandText = "legacy_proc_Config_UpdateEmailcontact";
            cmdUpdate.CommandType = CommandType.StoredProcedure;
            cmdUpdate.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = vPkey;
            // The name differs from the @RecipientAddress used in AddNew; each name must match
            // what its own procedure declares.
            cmdUpdate.Parameters.Add("@RecepientAddress", SqlDbType.NVarChar).Value = vRecepientAddress;
            cmdUpdate.Parameters.Add("@FirstName", SqlDbType.NVarChar).Value = vFirstName;
            cmdUpdate.Parameters.Add("@LastName", SqlDbType.NVarChar).Value = vLastName;
            // Same Guid.Empty-to-NULL mapping as in AddNew.
            cmdUpdate.Parameters.Add("@UserID", SqlDbType.UniqueIdentifier).Value = Interaction.IIf(vUserPkey.Equals(Guid.Empty), DBNull.Value, vUserPkey); ;
            cmdUpdate.Parameters.Add("@FKEmployee", Interaction.IIf(FKEmployee.Equals(Guid.Empty), DBNull.Value, FKEmployee));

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
            // intReturnValue is never assigned, so Update always returns 0 whatever the procedure
            // affected.
            int intReturnValue = default(int);
            cmdUpdate.Dispose();
            cmdUpdate = null;
            return intReturnValue;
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
            // strReturn starts as null. A code with no case here, such as getMembers or
            // getNonMembers, returns null, which marks it as unsupported. Of the inherited
            // methods, only the single-contact RemoveFromGroup checks for this and throws; the
            // others put it straight into CommandText.
            string strReturn = default(string);
            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                    strReturn = "legacy_proc_Config_DeleteEmailContact";
                    break;
                case enuStoredProcName.getAll:
                    strReturn = "legacy_proc_Config_getAllEmailContacts";
                    break;
                case enuStoredProcName.getIndividual:
                    strReturn = "legacy_proc_Config_getIndividualEmailContact";
                    break;
                // The next four cases supply the procedures that the inherited membership methods
                // use.
                case enuStoredProcName.getMembersOf:
                    strReturn = "legacy_proc_Config_getEmailContactInEmailContactGroup";
                    break;
                case enuStoredProcName.getNonMembersOf:
                    strReturn = "legacy_proc_Config_getEmailContactNotInEmailContactGroup";
                    break;
                case enuStoredProcName.AddToGroup:
                    strReturn = "legacy_proc_Config_AddEmailContactToContactGroup";
                    break;
                case enuStoredProcName.RemoveFromGroup:
                    strReturn = "legacy_proc_Config_RemoveEmailContactFromContactGroup";
                    break;
            }
            return strReturn;
        }

    }
}
