/*
 * Stores canned exchange responses, each with a description and a body, through stored procedures
 * on the inherited connection, and names the procedures the base class uses for delete and lookup.
 */
using System;
using System.Data.SqlClient;
namespace jaltaRen.Configuration.Data
{
public class ExchangeResponse : BaseDeviceData
{
    public ExchangeResponse(string vstrConnectionString) : base(vstrConnectionString)
    {
    }

    /// <summary>
    /// Returns the key reported by ExecuteSprocAddNew. Unlike the other classes in this namespace,
    /// these procedure names carry no legacy_ prefix.
    /// </summary>
    public Guid AddNew(string vstrDescription, string vstrBody)
    {
        // set parameters
        SqlParameter[] colParms = new SqlParameter[] { new SqlParameter("@Description", vstrDescription), new SqlParameter("@Body", vstrBody) };
        return DataUtilities.ExecuteSprocAddNew("proc_AddExchangeResponse", _objCNN, colParms);
    }

    /// <summary>
    /// Replaces both the description and the body of the row identified by vintPKey.
    /// </summary>
    public void Update(Guid vintPKey, string vstrDescription, string vstrBody)
    {
        SqlParameter[] colParms = new SqlParameter[] { new SqlParameter("@ID", vintPKey), new SqlParameter("@Description", vstrDescription), new SqlParameter("@Body", vstrBody) };

        DataUtilities.ExecuteSprocNoReturn("proc_UpdateExchangeResponse", ref _objCNN, colParms);
    }

    /// <summary>
    /// Only Delete, getAll and getIndividual are mapped; any other value leaves strReturn at its
    /// default and returns null.
    /// </summary>
    protected override string getStoredProc(enuStoredProcName vintStoredProc)
    {
        string strReturn = default;
        switch (vintStoredProc)
        {
            case enuStoredProcName.Delete:
                strReturn = "proc_DeleteExchangeResponse";
                break;
            case enuStoredProcName.getAll:
                strReturn = "proc_getAllExchangeResponse";
                break;
            case enuStoredProcName.getIndividual:
                strReturn = "proc_getIndividualExchangeResponse";
                break;
        }
        return strReturn;
    }
}
}
