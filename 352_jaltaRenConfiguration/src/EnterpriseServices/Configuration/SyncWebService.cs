/*
 * Exposes ISyncService as SOAP web methods, each passing its arguments straight to a service built
 * by ServiceFactory and returning its result unchanged. Clients can use either the plain DataSet
 * methods or the Binary ones, which carry the data as a byte array.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Web.Services;

using Microsoft.Synchronization.Data;
using Microsoft.Web.Services3;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    /// <summary>
    /// Web Service wrapper around the Sync Service.  Enables us to use the same logic locally and remotely
    /// </summary>
    [WebServiceBinding(Name = "SyncService", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/")]
    [Policy("pfSecurity")]
    public class SyncWebService : System.Web.Services.WebService, ISyncService
    {
        public SyncWebService()
        {
            // ASMX builds a new instance per request, so each request gets its own sync service.
            m_svc = ServiceFactory.Configuration.CreateSyncService();
        }

        #region ISyncService Members

        [WebMethod]
        public SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            return m_svc.ApplyChanges(groupMetadata, dataSet, syncSession);
        }

        /// <summary>
        /// Takes the DataSet as bytes instead of as a DataSet object; decoding them is left to the
        /// service.
        /// </summary>
        [WebMethod]
        public SyncContext ApplyChangesBinary(SyncGroupMetadata groupMetadata, byte[] dataSetSurrogate, SyncSession syncSession)
        {
            return m_svc.ApplyChangesBinary(groupMetadata, dataSetSurrogate, syncSession);
        }

        [WebMethod]
        public SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            return m_svc.GetChanges(groupMetadata, syncSession);
        }

        /// <summary>
        /// The out parameter becomes part of the SOAP response next to the returned context, so the
        /// client gets both in one reply.
        /// </summary>
        [WebMethod]
        public SyncContext GetChangesBinary(SyncGroupMetadata groupMetadata, SyncSession syncSession, out byte[] dataSetSurrogateByteArray)
        {
            return m_svc.GetChangesBinary(groupMetadata, syncSession, out dataSetSurrogateByteArray);
        }

        [WebMethod]
        public SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            return m_svc.GetSchema(tableNames, syncSession);
        }

        [WebMethod]
        public SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            return m_svc.GetServerInfo(syncSession);
        }
        #endregion

        #region fields

        /// <summary>
        /// Held as the interface, so the factory chooses the implementation behind every web
        /// method.
        /// </summary>
        private ISyncService m_svc;

        #endregion
    }
}
