/*
 * Client proxy for the work item service. Each IWorkItemService call passes its request straight
 * to InnerChannel and returns the response unchanged, with no checks, retries or error handling
 * here. The transport comes from ProxyHelper.GetCurrentTransport unless one is passed in, and
 * ServerType reports serviceName to the base class.
 */
using System;
using jaltaRen.EnterpriseServices.Client.Communications.Proxies;

using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.EnterpriseServices.Communications.Messages;



namespace jaltaRen.EnterpriseServices.Client.Communications {
  public class WorkItemService : ServiceProxyBase<IWorkItemService>, IWorkItemService {
    public WorkItemService() : this(ProxyHelper.GetCurrentTransport()) {}
    /// <summary>
    /// Assembly-qualified type name in the "Type, Assembly" form.
    /// </summary>
    private readonly String serviceName = "jaltaRen.EnterpriseServices.Communications.WorkItemService, jaltaRen.EnterpriseServices";
    public WorkItemService(ProxyTransport transport) : base(transport) {}
    protected override String ServerType {
      get {
        return serviceName;
      }
    }

    public AddResponse Add(AddRequest request) {
      return InnerChannel.Add(request);
    }
    public AcquireResponse Acquire(AcquireRequest request) {
      return InnerChannel.Acquire(request);
    }
    public ReleaseResponse Release(ReleaseRequest request) {
      return InnerChannel.Release(request);
    }
    public CompleteResponse Complete(CompleteRequest request) {
      return InnerChannel.Complete(request);
    }
    public CancelResponse Cancel(CancelRequest request) {
      return InnerChannel.Cancel(request);
    }
    public GetResponse Get(GetRequest request) {
      return InnerChannel.Get(request);
    }
    public UpdateResponse Update(UpdateRequest request) {
      return InnerChannel.Update(request);
    }
    public CleanupResponse Cleanup(CleanupRequest request) {
      return InnerChannel.Cleanup(request);
    }
    public PurgeQueueResponse PurgeQueue(PurgeQueueRequest request) {
      return InnerChannel.PurgeQueue(request);
    }
    public GetAllForQueueResponse GetAllForQueue(GetAllForQueueRequest request) {
      return InnerChannel.GetAllForQueue(request);
    }
    
    protected override void ConfigureProxy() {
      base.ConfigureProxy();
      // For the web-service transport, m_innerChannel is overwritten with a configured
      // WorkItemServiceWebProxy after the base configuration has run. Every other transport keeps
      // whatever base.ConfigureProxy set up.
      if (Transport == ProxyTransport.Webservice) {
        WorkItemServiceWebProxy webProxy = new WorkItemServiceWebProxy();
        ProxyHelper.ConfigureProxy(webProxy);      
        m_innerChannel = webProxy;
      }
    }
  }
}
