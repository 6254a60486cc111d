using System;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using System.Data.SqlClient;
using System.Data;
using jaltaRen.DataAccess;
using jaltaRen.EnterpriseServices.Configuration.Data;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration{
  /// <summary>
  /// Provides an implementation of the IMultiMediaService to support communication among servers participating in a 
  /// group call center.
  /// </summary>
  public class MultiMediaService : IMultiMediaService
  {
    /// <summary>
    /// is fired when messages from the link imediate monitor need to be communicated to all servers
    /// at a tenant
    /// </summary>
    public event System.EventHandler<WallboardNetworkCommandEventArgs> WallboardNetworkCommand;

    /// <summary>
    /// Given a customer address and/or customerID, queries the message database 
    /// to retreive a list of messages history for that customer
    /// </summary>
    /// <param name="request">Holds the node, customer address and customerID to look up</param>
    /// <returns>Response containing the history</returns>
    public GetClientHistoryResponse GetClientHistory(GetClientHistoryRequest request) {
        // Argument checking
        if (request == null) throw new ArgumentNullException("request");
        // Instatiate return value
        GetClientHistoryResponse response = new GetClientHistoryResponse();
        // Results from both lookups are merged into one DataSet. When both keys are given, rows
        // from the two lookups are merged together.
        DataSet history = new DataSet();
        try{
            // Each key is looked up only when it is non-null and non-empty. With neither key,
            // History is an empty DataSet rather than null.
            if (request.CustomerAddress != null && request.CustomerAddress != string.Empty){
                DataSet ds = this.getMessagesByCustomerAddress(request.NodeID, request.CustomerAddress);

                if(ds != null){
                    history.Merge(ds);
                }
            }
            if (request.CustomerID != null && request.CustomerID != string.Empty) {
                DataSet ds = this.getMessagesByCustomerID(request.NodeID, request.CustomerID);

                if (ds != null) {
                    history.Merge(ds);
                }
            }
            response.History = history;
        } catch (Exception oex) {
            response.HasErrors = true;
            response.Error = ESException.FromException(oex);
        }
        return response;
    }

    /// <summary>
    /// First raises the local event, then fires the same arguments as a remote event, so other
    /// servers receive the command too. The remote fire happens even when no local handler is
    /// attached.
    /// </summary>
    protected void OnWallboardNetworkCommand(WallboardNetworkCommandEventArgs e) {
        // Checking for null avoids an exception when no handler is subscribed.
        if (WallboardNetworkCommand != null) {
            WallboardNetworkCommand(this, e);
        }
        RemoteEvent anEvent = new RemoteEvent("http://www.jaltaren.com/events/wallboardnetworkcommand.evt");
        Message message = new Message();
        // The event arguments must be serializable in order to travel in the message.
        message.SetObject(e);
        anEvent.Fire(message);
    }

    #region private methods
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    /// <param name="customerID"></param>
    /// <returns></returns>
    private DataSet getMessagesByCustomerID(int node, string customerID) {
        // Declare variables
        DataSet aDataSet = new DataSet();

        // The using blocks dispose the command and the connection even when Fill throws. Fill
        // opens and closes the connection itself.
        using (SqlConnection anSqlConnection = ConnectionUtilty.CreateConnection()) {
            using (SqlCommand anSqlCommand = new SqlCommand("proc_Exchange_GetMessagesByCustomerID", anSqlConnection)) {
                // Assign command attributes
                anSqlCommand.CommandType = CommandType.StoredProcedure;

                //Assign Parameters

                // @Node 
                SqlParameter pParam0 = new SqlParameter("@Node", SqlDbType.Int, 4);
                pParam0.Value = node;
                anSqlCommand.Parameters.Add(pParam0);
                // @CustomerID 
                SqlParameter pParam1 = new SqlParameter("@CustomerID", SqlDbType.BigInt, 8);
                // The string is passed to a BigInt parameter, so it is converted when the command
                // runs. A value that is not numeric makes the call fail, and GetClientHistory
                // reports that as an error.
                pParam1.Value = customerID;
                anSqlCommand.Parameters.Add(pParam1);

                // Create a data adapter
                SqlDataAdapter anSqlDataAdapter = new SqlDataAdapter(anSqlCommand);
                anSqlDataAdapter.Fill(aDataSet);
            }
        }

        return aDataSet;
    }

    private DataSet getMessagesByCustomerAddress(int node, string customerAddress){
        // Declare variables
        DataSet aDataSet = new DataSet();

        using (SqlConnection anSqlConnection = ConnectionUtilty.CreateConnection()) {
            using (SqlCommand anSqlCommand = new SqlCommand("proc_Exchange_GetMessagesByCustomerAddress", anSqlConnection)) {
                // Assign command attributes
                anSqlCommand.CommandType = CommandType.StoredProcedure;

                //Assign Parameters

                // @Node 
                SqlParameter pParam0 = new SqlParameter("@Node", SqlDbType.Int, 4);
                pParam0.Value = node;
                anSqlCommand.Parameters.Add(pParam0);
                // @CustomerAddress 
                SqlParameter pParam1 = new SqlParameter("@CustomerAddress", SqlDbType.VarChar, 256);
                pParam1.Value = customerAddress;
                anSqlCommand.Parameters.Add(pParam1);

                // Create a data adapter
                SqlDataAdapter anSqlDataAdapter = new SqlDataAdapter(anSqlCommand);
                anSqlDataAdapter.Fill(aDataSet);
            }
        }

        return aDataSet;
    }
    #endregion

    public void FireWallboardNetworkCommand(WallboardNetworkCommandEventArgs e) {
        this.OnWallboardNetworkCommand(e);
    }
  }
}
