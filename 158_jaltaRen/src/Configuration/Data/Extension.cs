/*
 * Manages voice extensions: creating and updating them, listing them filtered by the caller's
 * security role, and linking them to employees. getStoredProc supplies procedure names for the
 * base class and for AddNewExtension and Update. Both of those read an integer return value and
 * raise it as a PFDataException code. Employee links go either one at a time through DataUtilities
 * or, for ArrayList batches, through a single SqlCommand in a ReadCommitted transaction that is
 * rolled back on the first failure. SetExtensionsToEmployeeName leaves the renaming to one
 * procedure keyed by employee.
 */
using System;
using System.Data;
using jaltaRen.Lookup;
using jaltaRen.Configuration.Data;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;

namespace jaltaRen.Configuration.Data
{

    public class Extension : BaseBelongsToGroupData
    {

        private const int DUP_REPORTING = 21;

        /// <summary>
        /// Keeps the security role that getAll sends as its filter, and sets the inherited flag
        /// marking that security applies to this device type.
        /// </summary>
        public Extension(string vstrConnString, Guid iSecurityRole) : base(vstrConnString)
        {
            _iSecurityRole = iSecurityRole;
            _bSecurityAppliesToDevice = true;
        }

        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {

            string strSproc;

            // getAll and getIndividual share one procedure, as do getMembersOf and
            // getNonMembersOf; any value not listed throws.
            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                    strSproc = "proc_Config_Extension_Delete";
                    break;
                case enuStoredProcName.getAll:
                    strSproc = "proc_Config_Extension_Get";
                    break;
                case enuStoredProcName.getIndividual:
                    strSproc = "proc_Config_Extension_Get";
                    break;
                case enuStoredProcName.getMembersOf:
                    strSproc = "proc_Config_Extension_GetGroups";
                    break;
                case enuStoredProcName.getNonMembersOf:
                    strSproc = "proc_Config_Extension_GetGroups";
                    break;
                case enuStoredProcName.AddToGroup:
                    strSproc = "legacy_proc_Config_AddExtensionToExtensionGroup";
                    break;
                case enuStoredProcName.RemoveFromGroup:
                    strSproc = "legacy_proc_Config_RemoveExtensionFromExtensionGroup";
                    break;
                case enuStoredProcName.AddNew:
                    strSproc = "legacy_proc_Config_AddExtension";
                    break;
                case enuStoredProcName.Update:
                    strSproc = "legacy_proc_Config_UpdateExtension";
                    break;
                default:
                    throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + GetType().ToString() + ".");
            }

            return strSproc;
        }

        public override DataTable getAll()
        {
            object colParms;

            // The cast to object matters: a bare literal 0 would bind to the SqlParameter(string,
            // SqlDbType) constructor and set a type instead of a value. @ExtensionType is fixed at
            // 0, and the role comes from the constructor.
            colParms = new SqlParameter[] { new SqlParameter("@ExtensionType", (object)0), new SqlParameter("@SecurityRoleID", _iSecurityRole) };
            // colParms is declared as object, so it is cast back to SqlParameter[] for the call.
            return DataUtilities.ExecuteSproc("legacy_proc_Config_getAllExtensionsByType", ref _objCNN, (SqlParameter[])colParms);
        }

        /// <summary>
        /// Delegates to AddNewExtension with the given type, passing true as the final active
        /// argument.
        /// </summary>
        public virtual Guid AddNew(string vstrName, string vstrReporting, Guid vintNode, bool isCosted, bool applyIsCostedToAllExtensions, Guid FailOver, bool isResiliant, ExtensionTypes extensionType, bool isActive = true)

        {
            return AddNewExtension(vstrName, vstrReporting, vintNode, extensionType, isCosted, applyIsCostedToAllExtensions, FailOver, isResiliant, true);

        } // end AddNew 

        // this method allows us to add a custom extension type (such as workstation) for workstation drop button support
        protected Guid AddNewExtension(string vstrName, string vstrReporting, Guid vintNode, ExtensionTypes vType, bool isCosted, bool applyIsCostedToAllExtensions, Guid FailOver, bool isResiliant, bool vActive)
        {

            // Each boolean is sent as Math.Abs(Convert.ToInt32(flag)): true gives 1 and false
            // gives 0. A FailOver of Guid.Empty is sent as DBNull, so no failover link is stored.
            object colParms;

            // set return parameter
            SqlParameter prmReturn = new SqlParameter();
            // The ReturnValue parameter carries the procedure's integer result back after
            // ExecuteSprocAddNew runs.
            prmReturn.Direction = ParameterDirection.ReturnValue;
            prmReturn.SqlDbType = SqlDbType.Int;

            // set parameters
            colParms = new SqlParameter[] { prmReturn, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting), new SqlParameter("@FKNode", vintNode), new SqlParameter("@ExtensionType", (int)vType), new SqlParameter("@IsCosted", System.Math.Abs(Convert.ToInt32(isCosted))), new SqlParameter("@applyIsCostedToAllExtensions", System.Math.Abs(Convert.ToInt32(applyIsCostedToAllExtensions))), new SqlParameter("@FKFailOver", FailOver == Guid.Empty ? (object)DBNull.Value : FailOver), new SqlParameter("@isActive", true) };

            // execute
            Guid retval = DataUtilities.ExecuteSprocAddNew(getStoredProc(enuStoredProcName.AddNew), _objCNN, (SqlParameter[])colParms);

            // test for duplicates
            if (Conversions.ToInteger(prmReturn.Value) > 0)
            {
                // The code thrown is the procedure's own return value, so the database chooses the
                // error number. For example, a return of 5 raises PFDataException(5,
                // [vstrReporting]) after the insert call, and the returned Guid is discarded.
                throw new PFDataException(Conversions.ToInteger(prmReturn.Value), new[] { vstrReporting });
            }

            return retval;
        }

        /// <summary>
        /// Uses the same flag encoding, failover null handling and duplicate test as
        /// AddNewExtension. Unlike AddNewExtension, it sends the caller's vActive.
        /// </summary>
        public void Update(string vstrName, string vstrReporting, Guid vintNode, Guid vintID, bool isCosted, bool applyIsCostedToAllExtensions, Guid FailOver, bool isResiliant, ExtensionTypes vType, bool vActive)
        {

            object colParms;

            var prmReturn = new SqlParameter();
            prmReturn.Direction = ParameterDirection.ReturnValue;
            prmReturn.SqlDbType = SqlDbType.Int;


            // vType goes through Convert.ToInt32, which gives the same integer as the (int) cast
            // used when adding.
            colParms = new SqlParameter[]
            {
                new SqlParameter("@ID", vintID),
                new SqlParameter("@Name", vstrName),
                new SqlParameter("@Reporting", vstrReporting),
                new SqlParameter("@FKNode", vintNode),
                new SqlParameter("@IsCosted", System.Math.Abs(Convert.ToInt32(isCosted))),
                new SqlParameter("@applyIsCostedToAllExtensions", System.Math.Abs(Convert.ToInt32(applyIsCostedToAllExtensions))),
                new SqlParameter("@FKFailOver", FailOver == Guid.Empty ? (object)System.DBNull.Value : FailOver),
                new SqlParameter("@ExtensionType", Convert.ToInt32(vType)), new SqlParameter("@isActive", vActive), prmReturn
            };

            // The return parameter is read only after this call, so its Value reflects what the
            // update procedure returned.
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN, (SqlParameter[])colParms);

            // test for duplicates
            if (Conversions.ToInteger(prmReturn.Value) > 0)
            {
                throw new PFDataException(Conversions.ToInteger(prmReturn.Value), new[] { vstrReporting });
            }

        }

        /// <summary>
        /// Links one extension to an employee as a member of type VoiceExtension.
        /// </summary>
        public void AddExtensionToEmployee(Guid extPkey, Guid empPkey)
        {

            var paramArray = new SqlParameter[3];
            paramArray[0] = new SqlParameter("@FKEmployee", empPkey);
            paramArray[1] = new SqlParameter("@Member", extPkey);
            paramArray[2] = new SqlParameter("@MemberType", DeviceTypes.VoiceExtension);

            // add new
            DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_AddMember", ref _objCNN, paramArray);
        }

        /// <summary>
        /// Removes one extension from an employee using the same three arguments as the add.
        /// </summary>
        public void RemoveExtensionFromEmployee(Guid extPkey, Guid empPkey)
        {
            var paramArray = new SqlParameter[3];
            paramArray[0] = new SqlParameter("@FKEmployee", empPkey);
            paramArray[1] = new SqlParameter("@Member", extPkey);
            paramArray[2] = new SqlParameter("@MemberType", DeviceTypes.VoiceExtension);

            // remove
            DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_RemoveMember", ref _objCNN, paramArray);
        }

        /// <summary>
        /// Batch form: vintGroupID holds the employee key. Each list element is converted with
        /// Conversions.ToString and parsed with new Guid. The conversion sits inside the try, so an
        /// element that fails to convert also rolls back every link already sent. For example, with
        /// two elements where the second is not a Guid string, the first insert is undone and the
        /// exception is rethrown.
        /// </summary>
        public void AddExtensionToEmployee(System.Collections.ArrayList vintDeviceID, Guid vintGroupID)
        {
            SqlCommand cmdObj = new SqlCommand();
            string strSproc = "proc_Config_Employee_AddMember";

            cmdObj.CommandText = strSproc;
            cmdObj.Connection = _objCNN;
            cmdObj.CommandType = CommandType.StoredProcedure;

            // open connection
            _objCNN.Open();

            // create transaction
            SqlTransaction txnObj;
            // If BeginTransaction fails, the connection opened just above is closed before
            // rethrowing.
            try
            {
                txnObj = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                _objCNN.Close();
                throw;
            }

            // assign transaction
            cmdObj.Transaction = txnObj;

            // run through each key and save
            for (int i = 0, loopTo = vintDeviceID.Count - 1; i <= loopTo; i++)
            {
                // clear current parameters
                cmdObj.Parameters.Clear();

                try
                {
                string vExtension = Conversions.ToString(vintDeviceID[i]);

                // build parameters
                cmdObj.Parameters.Add("@FKEmployee", SqlDbType.UniqueIdentifier).Value = vintGroupID;
                // new Guid(string) accepts only Guid text; anything else throws FormatException,
                // which the catch below turns into a rollback.
                cmdObj.Parameters.Add("@Member", SqlDbType.UniqueIdentifier).Value = new Guid(vExtension);
                cmdObj.Parameters.Add("@MemberType", SqlDbType.Int).Value = DeviceTypes.VoiceExtension;

                // add new
                    cmdObj.ExecuteNonQuery();
                }
                // errored - roll back all
                catch (Exception ex)
                {
                    // rollback
                    txnObj.Rollback();

                    //close connection
                    _objCNN.Close();

                    // pass it along
                    throw ex;
                }

            }

            // commit
            try
            {
                // A failed commit still closes the connection before rethrowing.
                txnObj.Commit();
            }
            catch
            {
                _objCNN.Close();
                throw;
            }

            // close connection
            _objCNN.Close();

            txnObj = null;
            cmdObj = null;
        }

        /// <summary>
        /// Mirrors the batch add with the RemoveMember procedure: all removals commit together or
        /// none do, and element conversion failures also roll back.
        /// </summary>
        public void RemoveExtensionFromEmployee(System.Collections.ArrayList vintDeviceID, Guid vintGroupID)
        {
            SqlCommand cmdObj = new SqlCommand();
            string strSproc = "proc_Config_Employee_RemoveMember";

            cmdObj.CommandText = strSproc;
            cmdObj.Connection = _objCNN;
            cmdObj.CommandType = CommandType.StoredProcedure;

            // open connection
            _objCNN.Open();

            // create transaction
            SqlTransaction txnObj;
            try
            {
                txnObj = _objCNN.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch
            {
                _objCNN.Close();
                throw;
            }

            // assign transaction
            cmdObj.Transaction = txnObj;

            // run through each key and save
            for (int i = 0, loopTo = vintDeviceID.Count - 1; i <= loopTo; i++)
            {
                // clear current parameters
                cmdObj.Parameters.Clear();

                try
                {
                string vExtension = Conversions.ToString(vintDeviceID[i]);

                // build parameters
                cmdObj.Parameters.Add("@FKEmployee", SqlDbType.UniqueIdentifier).Value = vintGroupID;
                // As in the add batch, a non-Guid element throws here and reaches the rollback
                // below.
                cmdObj.Parameters.Add("@Member", SqlDbType.UniqueIdentifier).Value = new Guid(vExtension);
                cmdObj.Parameters.Add("@MemberType", SqlDbType.Int).Value = DeviceTypes.VoiceExtension;

                // remove
                    cmdObj.ExecuteNonQuery();
                }
                // errored - roll back all
                catch (Exception ex)
                {
                    // rollback
                    txnObj.Rollback();

                    //close connection
                    _objCNN.Close();

                    // pass it along
                    throw ex;
                }

            }

            // commit
            try
            {
                // A failed commit closes the connection before the exception propagates.
                txnObj.Commit();
            }
            catch
            {
                _objCNN.Close();
                throw;
            }

            // close connection
            _objCNN.Close();

            txnObj = null;
            cmdObj = null;
        }

        /// <summary>
        /// Only the employee key is sent; which extensions are renamed, and to what, is decided by
        /// the procedure.
        /// </summary>
        public void SetExtensionsToEmployeeName(Guid EmpPkey)
        {
            SqlParameter[] colParms = new SqlParameter[] { new SqlParameter("@EmployeePkey", EmpPkey) };

            DataUtilities.ExecuteSprocNoReturn("proc_Config_Extension_SetNameToEmployeeName", ref _objCNN, colParms);
        }


    }
}
