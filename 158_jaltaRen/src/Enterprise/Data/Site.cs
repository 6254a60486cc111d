/*
 * Reads and writes site records through stored procedures, passing each value as a SqlParameter.
 * getAll builds its own connection from the connection string and filters by the security role
 * captured in the constructor. Every other member works on the shared _CNN connection, either
 * directly or through DataUtilities. The methods that run commands on _CNN without DataUtilities
 * close it in a finally block, so it ends closed after success or an exception. GetStoredProc
 * supplies the procedure names the base class asks for by kind.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace jaltaRen.Enterprise.Data
{
  public class Site : BaseEnterprise
  {
    public Site(string vConnectionString, Guid iSecurityRoleID)
      : base(vConnectionString)
    {
      _iSecurityRoleID = iSecurityRoleID;
    }

    public DataTable getAll()
    {
      // A fresh connection rather than the shared _CNN; SqlDataAdapter.Fill opens a closed
      // connection and closes it again itself, so no explicit Open is needed.
      SqlConnection oCnn = new SqlConnection(_ConnectionString);
      SqlDataAdapter oAdp = new SqlDataAdapter();
      SqlCommand oCmd = new SqlCommand();
      DataTable oDT = new DataTable();

      // Create parameters for the stored procedure
      oCmd.CommandText = GetStoredProc(BaseEnterprise.StoredProcTypes.getAll);
      oCmd.CommandType = CommandType.StoredProcedure;
      oCmd.Connection = oCnn;
      oCmd.Parameters.Add("@SecurityRoleID", _iSecurityRoleID);

      // Set the command as the select adapter and fill
      oAdp.SelectCommand = oCmd;
      oAdp.Fill(oDT);

      // Release the connection, objects and cleanup
      oAdp.Dispose();
      oCnn.Dispose();
      oCnn = null;
      oCmd.Dispose();
      oCmd = null;

      // The table holds whatever columns proc_getAllSites returns; a result with no rows gives an
      // empty table, not null.
      return oDT;
    }

    public Guid AddNew(string vName, int vTimeZone, Guid vNodeToClockAgainstPKey, bool vIsSmartAlgorithmsEnabled, string MailServer, int Language, bool IsDefaultSite, bool EnableCCCChat)
    {
      SqlCommand oCmd = new SqlCommand("proc_AddSite", _CNN);
      oCmd.CommandType = CommandType.StoredProcedure;

      SqlParameter pPKey = new SqlParameter("@AutoNumber", SqlDbType.UniqueIdentifier);
      pPKey.Direction = ParameterDirection.Output;

      SqlParameterCollection oParams = oCmd.Parameters;
      oParams.Add(pPKey);
      oParams.Add("@Name", SqlDbType.NVarChar).Value = vName;
      oParams.Add("@TimeZone", SqlDbType.Int).Value = vTimeZone;
      // The ternary yields 1 or 0 and Abs leaves it unchanged, so the bit column gets 1 for true
      // and 0 for false.
      oParams.Add("@IsSmartAlgorithmsEnabled", SqlDbType.Bit).Value = System.Math.Abs(vIsSmartAlgorithmsEnabled ? 1 : 0);
      oParams.Add("@MailServer", string.Empty);
      oParams.Add("@Language", Language);
      oParams.Add("@IsDefault", System.Math.Abs(IsDefaultSite ? 1 : 0));
      // Guid.Empty means no clock node: it is sent as DBNull so the column stores NULL rather than
      // the empty GUID.
      if (vNodeToClockAgainstPKey.Equals(Guid.Empty))
      {
        oParams.Add("@NodeToClockAgainstID", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
      }
      else
      {
        oParams.Add("@NodeToClockAgainstID", SqlDbType.UniqueIdentifier).Value = vNodeToClockAgainstPKey;
      }
      oParams.Add("@EnableCCCChat", SqlDbType.Bit).Value = EnableCCCChat;
      

      oParams = null;

      // The connection is opened here and closed in finally whether the insert succeeds or throws;
      // the exception still reaches the caller.
      try
      {
        oCmd.Connection.Open();
        oCmd.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        if (oCmd.Connection.State != ConnectionState.Closed)
        {
          oCmd.Connection.Close();
        }
      }
      object oRet = pPKey.Value;
      // A null output value maps to Guid.Empty, so callers can test for that instead of handling
      // null.
      return oRet == null ? Guid.Empty : (Guid)oRet;
    }

    /// <summary>
    /// Updates the site whose key is vPkey, sending the same site fields as AddNew plus two
    /// override flags.
    /// </summary>
    public void Update(Guid vPkey, string vName, int vTimeZone, Guid vNodeToClockAgainstPKey, bool vIsSmartAlgorithmsEnabled, string MailServer, int Language, bool OverrideAllMailServers, bool OverrideAllLanguages, bool EnableCCCChat)
    {
      SqlCommand oCmd = new SqlCommand("proc_UpdateSite", _CNN);
      oCmd.CommandType = CommandType.StoredProcedure;

      SqlParameterCollection oParams = oCmd.Parameters;
      oParams.Add("@ID", SqlDbType.UniqueIdentifier).Value = vPkey;
      oParams.Add("@Name", SqlDbType.NVarChar).Value = vName;
      oParams.Add("@TimeZone", SqlDbType.Int).Value = vTimeZone;
      oParams.Add("@MailServer", string.Empty);
      oParams.Add("@Language", Language);
      if (vNodeToClockAgainstPKey.Equals(Guid.Empty))
      {
        oParams.Add("@NodeToClockAgainstID", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
      }
      else
      {
        oParams.Add("@NodeToClockAgainstID", SqlDbType.UniqueIdentifier).Value = vNodeToClockAgainstPKey;
      }
      oParams.Add("@IsSmartAlgorithmsEnabled", SqlDbType.Bit).Value = System.Math.Abs(vIsSmartAlgorithmsEnabled ? 1 : 0);
      // Negation gives -1 for true and 0 for false; for example OverrideAllMailServers = true
      // sends -1. Unlike the typed bit fields, these go as plain int values.
      oParams.Add("@Overridemail", -(OverrideAllMailServers ? 1 : 0));
      oParams.Add("@Overridelanguage", -(OverrideAllLanguages ? 1 : 0));
      oParams.Add("@EnableCCCChat", EnableCCCChat);
      

      oParams = null;

      // Same open, execute and close pattern as AddNew; nothing is read back.
      try
      {
        oCmd.Connection.Open();
        oCmd.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        if (oCmd.Connection.State != ConnectionState.Closed)
        {
          oCmd.Connection.Close();
        }
      }

      oCmd = null;
    }

    /// <summary>
    /// Returns the nodes that belong to one site. Fill opens _CNN if it is closed and restores that
    /// state afterward; the finally block also closes it when it was already open before the call,
    /// so _CNN is closed on exit.
    /// </summary>
    public DataTable GetSiteNodes(Guid vSiteKey)
    {
      SqlCommand oCmd = new SqlCommand("proc_getSiteNodes", _CNN);
      oCmd.CommandType = CommandType.StoredProcedure;
      oCmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = vSiteKey;

      SqlDataAdapter oAdapter = new SqlDataAdapter(oCmd);
      DataTable oDT = new DataTable();
      try
      {
        oAdapter.Fill(oDT);
      }
      catch (Exception ex)
      {

        throw ex;
      }
      finally
      {
        if (_CNN.State != ConnectionState.Closed)
        {
          _CNN.Close();
        }
      }
      oAdapter = null;
      oCmd = null;
      return oDT;
    }

    /// <summary>
    /// Same pattern as GetSiteNodes but with no parameter, so the nodes of all sites come back in
    /// one table.
    /// </summary>
    public DataTable GetAllSiteNodes()
    {
      SqlCommand oCmd = new SqlCommand("proc_GetAllSiteNodes", _CNN);
      oCmd.CommandType = CommandType.StoredProcedure;

      SqlDataAdapter oAdapter = new SqlDataAdapter(oCmd);
      DataTable oDT = new DataTable();
      try
      {
        oAdapter.Fill(oDT);
      }
      catch (Exception ex)
      {

        throw ex;
      }
      finally
      {
        if (_CNN.State != ConnectionState.Closed)
        {
          _CNN.Close();
        }
      }

      oAdapter = null;
      oCmd = null;
      return oDT;
    }

    public DataTable GetAllSitesWithMediaServer(jaltaRen.Lookup.NodeTypes eMediaServerType)
    {
      // The enum is cast to int so the procedure receives its numeric value.
      return DataUtilities.ExecuteSproc("proc_getAllSitesWithMediaServerType", ref _CNN, new SqlParameter("@MediaServerType", ((int)eMediaServerType)));
    }

    /// <summary>
    /// Maps the base class's procedure kinds to this entity's procedure names; any kind not listed
    /// returns null.
    /// </summary>
    protected override string GetStoredProc(BaseEnterprise.StoredProcTypes eStoredProc)
    {
  string GetStoredProcRet = default;
      switch (eStoredProc)
      {
        case BaseEnterprise.StoredProcTypes.getAll:
          GetStoredProcRet = "proc_getAllSites";
          break;
        case BaseEnterprise.StoredProcTypes.getIndividual:
          GetStoredProcRet = "proc_getIndividualSite";
          break;
        case BaseEnterprise.StoredProcTypes.Delete:
          GetStoredProcRet = "proc_DeleteSite";
          break;
      }
  return GetStoredProcRet;
    }

    public object GetSiteSmartAlgorithmPriorities(Guid iSiteID)
    {
      // Returns whatever DataUtilities.ExecuteSproc yields for the site's priority rows, typed as
      // object.
      return DataUtilities.ExecuteSproc("proc_GetSitePriorities", ref _CNN, new SqlParameter("@ID", iSiteID));
    }

    /// <summary>
    /// Writes four node families as the site's priority order, Priority1 first, each sent as its
    /// int value. The return value is always null.
    /// </summary>
    public object UpdateSiteSmartAlgorithmPriorities(Guid iSiteID, jaltaRen.Lookup.NodeFamilies ePriority1, jaltaRen.Lookup.NodeFamilies ePriority2, jaltaRen.Lookup.NodeFamilies ePriority3, jaltaRen.Lookup.NodeFamilies ePriority4)
    {

      DataUtilities.ExecuteSprocNoReturn("proc_UpdateSitePriorities", ref _CNN,
        new SqlParameter("@Priority1", (int)ePriority1),
        new SqlParameter("@Priority2", (int)ePriority2),
        new SqlParameter("@Priority3", (int)ePriority3),
        new SqlParameter("@Priority4", (int)ePriority4),
        new SqlParameter("@ID", iSiteID));
      object oRet = null;
      return oRet;
    }
    /// <summary>
    /// Takes the same parameters as the update but runs them through proc_ADDSitePriorities; it
    /// also always returns null.
    /// </summary>
    public object AddSiteSmartAlgorithmPriorities(Guid iSiteID, jaltaRen.Lookup.NodeFamilies ePriority1, jaltaRen.Lookup.NodeFamilies ePriority2, jaltaRen.Lookup.NodeFamilies ePriority3, jaltaRen.Lookup.NodeFamilies ePriority4)
    {
      DataUtilities.ExecuteSprocNoReturn("proc_ADDSitePriorities", ref _CNN,
        new SqlParameter("@Priority1", (int)ePriority1),
        new SqlParameter("@Priority2", (int)ePriority2),
        new SqlParameter("@Priority3", (int)ePriority3),
        new SqlParameter("@Priority4", (int)ePriority4),
        new SqlParameter("@ID", iSiteID));
      object oRet = null;
      return oRet;
    }
  }
}
