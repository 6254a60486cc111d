/*
 * Returns a customer's message history and relays wallboard network commands. GetClientHistory
 * runs up to two stored-procedure lookups, one by customer address and one by customer ID, each
 * through a private helper that opens its own connection. It merges their results into one DataSet
 * and returns it inside the response. Database errors come back as error fields on the response
 * rather than as exceptions. FireWallboardNetworkCommand raises the local event for in-process
 * subscribers and then sends the same arguments out as a remote event.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.DataAccess;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    public class MultiMediaService : IMultiMediaService
    {
        public event EventHandler<WallboardNetworkCommandEventArgs> WallboardNetworkCommand;

        #region methods

        public GetClientHistoryResponse GetClientHistory(GetClientHistoryRequest request)
        {
            // The null check sits outside the try, so a null request throws to the caller instead
            // of coming back as an error response.
            if (request == null) { throw new ArgumentNullException("request"); }

            var response = new GetClientHistoryResponse();
            var history = new DataSet();
            try
            {
                // Each lookup runs only when its key is non-empty; with neither key set, History
                // is an empty DataSet. Merge combines tables with matching names from the two
                // queries into one.
                if (!string.IsNullOrEmpty(request.CustomerAddress))
                {
                    DataSet byAddress = getMessagesByCustomerAddress(request.NodeID, request.CustomerAddress);
                    if (byAddress != null)
                    {
                        history.Merge(byAddress);
                    }
                }

                if (!string.IsNullOrEmpty(request.CustomerID))
                {
                    DataSet byId = getMessagesByCustomerID(request.NodeID, request.CustomerID);
                    if (byId != null)
                    {
                        history.Merge(byId);
                    }
                }

                response.History = history;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        #endregion

        #region Fire Events

        public void FireWallboardNetworkCommand(WallboardNetworkCommandEventArgs e)
        {
            OnWallboardNetworkCommand(e);
        }

        /// <summary>
        /// The handler is copied to a local so that an unsubscribe between the null check and the
        /// call can't leave a null delegate.
        /// </summary>
        protected void OnWallboardNetworkCommand(WallboardNetworkCommandEventArgs e)
        {
            var handler = WallboardNetworkCommand;
            if (handler != null)
            {
                handler(this, e);
            }

            // The remote event is sent whether or not any local handler is attached.
            var remoteEvent = new RemoteEvent("http://www.jaltaren.com/events/wallboardnetworkcommand.evt");
            var message = new Message();
            message.SetObject(e);
            remoteEvent.Fire(message);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// customerID goes into a BigInt parameter, so a value that doesn't convert to a 64-bit
        /// integer fails when the command runs, and GetClientHistory reports that in its response.
        /// </summary>
        private DataSet getMessagesByCustomerID(int node, string customerID)
        {
            var result = new DataSet();
            using (SqlConnection connection = ConnectionUtilty.CreateConnection())
            using (var command = new SqlCommand("proc_Exchange_GetMessagesByCustomerID", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@Node", SqlDbType.Int, 4) { Value = node });
                command.Parameters.Add(new SqlParameter("@CustomerID", SqlDbType.BigInt, 8) { Value = customerID });
                // The adapter opens and closes the connection itself; the using blocks dispose the
                // command and connection after the fill.
                new SqlDataAdapter(command).Fill(result);
            }

            return result;
        }

        private DataSet getMessagesByCustomerAddress(int node, string customerAddress)
        {
            var result = new DataSet();
            using (SqlConnection connection = ConnectionUtilty.CreateConnection())
            using (var command = new SqlCommand("proc_Exchange_GetMessagesByCustomerAddress", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@Node", SqlDbType.Int, 4) { Value = node });
                command.Parameters.Add(new SqlParameter("@CustomerAddress", SqlDbType.VarChar, 256) { Value = customerAddress });
                new SqlDataAdapter(command).Fill(result);
            }

            return result;
        }

        #endregion
    }
}
