/*
 * Maintains employee groups and their membership through stored procedures on the inherited
 * connection _objCNN. getStoredProc maps each operation to a procedure name and throws for any
 * operation it does not list. The single-item methods delegate to DataUtilities. The ArrayList
 * overloads of AddToGroup and RemoveFromGroup drive one SqlCommand themselves inside a
 * ReadCommitted transaction, so a batch is saved completely or rolled back. AddNew and Update read
 * the procedure's return value and turn a positive result into a PFDataException for a duplicate
 * reporting value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
namespace jaltaRen.Configuration.Data
{
public class EmployeeGroup : BaseDeviceGroupData, IIsMemberData
{
    /// <summary>
    /// Error code passed to PFDataException when AddNew or Update get a positive return value, with
    /// the offending reporting value as the message argument.
    /// </summary>
    private const int DUP_REPORTING = 9;

    private const string SPROC_PARAM_GROUPID = "@GroupID";
    private const string SPROC_PARAM_DEVICEID = "@DeviceID";

    public EmployeeGroup(string vstrConnString)
        : base(vstrConnString)
    {
    }

    /// <summary>
    /// Unlike the classes that return null for an unmapped value, this switch throws an exception
    /// naming both the requested value and the concrete class.
    /// </summary>
    protected override string getStoredProc(enuStoredProcName vintStoredProc)
    {
        string strSproc;

        switch (vintStoredProc)
        {
            case enuStoredProcName.Delete:
                strSproc = "legacy_proc_Config_DeleteEmployeeGroup";
                break;
            case enuStoredProcName.getAll:
                strSproc = "legacy_proc_Config_getAllEmployeeGroup";
                break;
            case enuStoredProcName.getIndividual:
                strSproc = "legacy_proc_Config_getIndividualEmployeeGroup";
                break;
            case enuStoredProcName.getMembers:
                strSproc = "legacy_proc_Config_getEmployeesInEmployeeGroup";
                break;
            case enuStoredProcName.getNonMembers:
                strSproc = "legacy_proc_Config_getEmployeesNotInEmployeeGroup";
                break;
            case enuStoredProcName.AddToGroup:
                strSproc = "legacy_proc_Config_AddEmployeeGroupToDivision";
                break;
            case enuStoredProcName.RemoveFromGroup:
                strSproc = "legacy_proc_Config_RemoveEmployeeGroupFromDivision";
                break;
            default:
                throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + GetType().ToString() + ".");
        }

        return strSproc;
    }


    /// <summary>
    /// Only the group ID is sent, so the procedure alone decides which employees are added.
    /// </summary>
    public void AutoAddEmployees(Guid EmployeeGroupId)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] { new SqlParameter("@EmployeeGroupID", EmployeeGroupId) };

        // execute
        DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllEmployeesToEmployeeGroup", ref _objCNN, colParms);
    }


    /// <summary>
    /// Only the group ID is sent, so the procedure alone decides which employees are removed.
    /// </summary>
    public void AutoRemoveEmployees(Guid EmployeeGroupId)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] { new SqlParameter("@EmployeeGroupID", EmployeeGroupId) };

        // execute
        DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllEmployeesFromEmployeeGroup", ref _objCNN, colParms);
    }

    /// <summary>
    /// The ReturnValue parameter goes into the array so that, after execution, its Value holds the
    /// integer the procedure returned. A value above zero is treated as a duplicate reporting
    /// value. For example, a return of 1 raises PFDataException(9, [vstrReporting]); this happens
    /// after the insert call has already run, and the Guid from ExecuteSprocAddNew is discarded.
    /// </summary>
    public Guid AddNew(string vstrName, string vstrReporting)
    {
        Guid retval;

        // set parameters
        SqlParameter returnParm = new();
        {
            // The ref local aliases returnParm, so these assignments configure the same object
            // that is placed in the array below.
            ref var withBlock = ref returnParm;
            withBlock.Direction = ParameterDirection.ReturnValue;
            withBlock.SqlDbType = SqlDbType.Int;
        }
        SqlParameter[] colParms = new SqlParameter[] { returnParm, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting) };

        // execute
        retval = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddEmployeeGroup", _objCNN, colParms);

        // test for duplicates
        if (Conversions.ToInteger(returnParm.Value) > 0)
        {
            throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
        }

        return retval;
    }

    /// <summary>
    /// Applies the same duplicate test as AddNew after ExecuteSprocNoReturn. A clash therefore
    /// surfaces as PFDataException(9, ...) rather than as a returned flag.
    /// </summary>
    public void Update(Guid vintID, string vstrName, string vstrReporting)
    {
        // set parameters
        SqlParameter returnParm = new();
        {
            ref var withBlock = ref returnParm;
            withBlock.Direction = ParameterDirection.ReturnValue;
            withBlock.SqlDbType = SqlDbType.Int;
        }
        SqlParameter[] colParms = new SqlParameter[] { new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting), returnParm };

        // execute
        DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateEmployeeGroup", ref _objCNN, colParms);

        // test for duplicates
        if (Conversions.ToInteger(returnParm.Value) > 0)
        {
            throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
        }
    }

    public DataTable getMembersOf(Guid vintID)
    {
        return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getMembersOf), ref _objCNN, new SqlParameter("@ID", vintID));
    }

    public DataTable getNonMembersOf(Guid vintId)
    {
        return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getNonMembersOf), ref _objCNN, new SqlParameter("@ID", vintId));
    }

    public void AddToGroup(Guid vintDeviceID, Guid vintGroupID)
    {
        // set parameters
        SqlParameter[] mcolParms = new SqlParameter[]
        { new SqlParameter(SPROC_PARAM_DEVICEID, vintDeviceID), new SqlParameter(SPROC_PARAM_GROUPID, vintGroupID) };

        // execute
        DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.AddToGroup), ref _objCNN, mcolParms);
    }

    /// <summary>
    /// Batch form: each element of vintDeviceID is sent with the same group ID through one command
    /// and one transaction. Any failure rolls back every row already sent, closes the connection
    /// and rethrows. For example, with three IDs where the second call fails, no membership change
    /// is kept.
    /// </summary>
    public void AddToGroup(System.Collections.ArrayList vintDeviceID, Guid vintGroupID)
    {
        // One command is reused for the whole batch; only its parameters change per element.
        SqlCommand cmdObj = new();
        string strSproc = getStoredProc(enuStoredProcName.AddToGroup);

        cmdObj.CommandText = strSproc;
        cmdObj.Connection = _objCNN;
        cmdObj.CommandType = CommandType.StoredProcedure;

        // open connection
        _objCNN.Open();

        // create transaction
        SqlTransaction txnObj;
        // If BeginTransaction fails, the connection opened just above is closed before the
        // exception propagates.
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
        for (int i = 0; i <= vintDeviceID.Count - 1; i++)
        {
            // clear current parameters
            cmdObj.Parameters.Clear();

            // build parameters
            cmdObj.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = vintDeviceID[i];
            // Parameters are cleared and re-added each pass, so only the current device and group
            // are sent. Each element is typed as UniqueIdentifier, so it must be convertible to a
            // Guid when the command executes.
            cmdObj.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;

            // add new
            try
            {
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
            // A failed commit also closes the connection before rethrowing, so no failure path
            // leaves it open.
            txnObj.Commit();
        }
        catch
        {
            _objCNN.Close();
            throw;
        }

        // This is reached only after a successful commit, because every failure path above has
        // already closed the connection and rethrown.
        if (_objCNN.State != ConnectionState.Closed)
        {
            // close connection
            _objCNN.Close();
        }

        cmdObj = null;
        txnObj = null;
    }

    /// <summary>
    /// Mirrors the batch AddToGroup using the RemoveFromGroup procedure: all removals commit
    /// together or none do.
    /// </summary>
    public void RemoveFromGroup(System.Collections.ArrayList vintDeviceID, Guid vintGroupID)
    {
        SqlCommand cmdObj = new();
        string strSproc = getStoredProc(enuStoredProcName.RemoveFromGroup);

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
        for (int i = 0; i <= vintDeviceID.Count - 1; i++)
        {
            // clear current parameters
            cmdObj.Parameters.Clear();

            // build parameters
            cmdObj.Parameters.Add(SPROC_PARAM_DEVICEID, SqlDbType.UniqueIdentifier).Value = vintDeviceID[i];
            cmdObj.Parameters.Add(SPROC_PARAM_GROUPID, SqlDbType.UniqueIdentifier).Value = vintGroupID;

            // add new
            try
            {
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
            txnObj.Commit();
        }
        catch
        {
            _objCNN.Close();
            throw;
        }

        // close connection
        _objCNN.Close();

        cmdObj = null;
        txnObj = null;
    }
    /// <summary>
    /// The single-item removal uses ExecuteSprocNoReturn, while the single-item AddToGroup uses
    /// ExecuteSproc.
    /// </summary>
    public void RemoveFromGroup(Guid vintDeviceID, Guid vintGroupID)
    {
        // set parameters
        SqlParameter[] mcolParms = new SqlParameter[]
        { new SqlParameter(SPROC_PARAM_DEVICEID, vintDeviceID), new SqlParameter(SPROC_PARAM_GROUPID, vintGroupID) };

        // execute
        DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.RemoveFromGroup), ref _objCNN, mcolParms);
    }
}
}
