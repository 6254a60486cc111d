/*
 * Publishes the sync operations as ASMX web methods under the "pfSecurity" policy. Each method
 * passes its arguments unchanged to a service obtained from the factory's configuration section
 * and returns that service's result. The out byte array of GetChangesBinary passes back to the web
 * caller from the inner call. ASMX creates a WebService instance per request, so the factory is
 * called for every request.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Web.Services;

using jaltaRen.EnterpriseServices.Client;

using Microsoft.Synchronization.Data;
using Microsoft.Web.Services3;

namespace jaltaRen.EnterpriseServices.Configuration
{
  [WebService(Namespace = "http://www.jaltaren.example/es/2005/07/configuration/")]
  [WebServiceBinding(Name = "SyncService", Namespace = "http://www.jaltaren.example/es/2005/07/configuration/")]
  [Policy("pfSecurity")]
  public class SyncWebService : WebService, ISyncService
  {
    public SyncWebService()
    {
      // The web layer depends only on the ISyncService interface; the factory decides which
      // implementation answers.
      m_svc = ServiceFactory.Configuration.CreateSyncService();
    }

    [WebMethod]
    public SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
    {
      return m_svc.ApplyChanges(groupMetadata, dataSet, syncSession);
    }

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
    
    /// <summary>
    /// Set once in the constructor; every web method relies on it being non-null.
    /// </summary>
    private ISyncService m_svc;
  }
}
