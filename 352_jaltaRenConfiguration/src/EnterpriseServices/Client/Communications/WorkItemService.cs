using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Client side proxy for the workitem service
    /// </summary>
    public class WorkItemService : ServiceProxyBase<IWorkItemService>, IWorkItemService
    {
        /// <summary>
        /// Resolved once per type, giving the server implementation's type name that ServerType
        /// reports.
        /// </summary>
        private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<jaltaRen.Configuration.EnterpriseServices.Communications.WorkItemService>(false);

        /// <summary>
        /// Initializes a new instance of the WorkItemService class
        /// </summary>
        public WorkItemService() : this(ProxyHelper.GetCurrentTransport()) { }

        /// <summary>
        /// Initializes a new instance of the WorkItemService class
        /// </summary>
        /// <param name="transport"></param>
        public WorkItemService(ProxyTransport transport)
            : base(transport)
        {
        }

        protected override string ServerType
        {
            get { return serviceName; }
        }

        /// <summary>
        /// Adds a new work item to the database
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AddResponse Add(AddRequest request)
        {
            return InnerChannel.Add(request);
        }

        /// <summary>
        /// Acquires a handle on a work item
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        /// <remarks>Make sure you call the release method after this, otherwise the
        /// cleanup service will do it after a default error of 3 minutes</remarks>
        public AcquireResponse Acquire(AcquireRequest request)
        {
            return InnerChannel.Acquire(request);
        }

        /// <summary>
        /// Releases a handle on a work item
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReleaseResponse Release(ReleaseRequest request)
        {
            return InnerChannel.Release(request);
        }

        /// <summary>
        /// Completes a work item
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CompleteResponse Complete(CompleteRequest request)
        {
            return InnerChannel.Complete(request);
        }

        /// <summary>
        /// Cancels a work item
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CancelResponse Cancel(CancelRequest request)
        {
            return InnerChannel.Cancel(request);
        }

        /// <summary>
        /// Gets the specified work item
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetResponse Get(GetRequest request)
        {
            return InnerChannel.Get(request);
        }

        /// <summary>
        /// Updates a work item
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UpdateResponse Update(UpdateRequest request)
        {
            return InnerChannel.Update(request);
        }
        
        /// <summary>
        /// Cleans up work items that are old, completed or expired
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CleanupResponse Cleanup(CleanupRequest request)
        {
            return InnerChannel.Cleanup(request);
        }

        /// <summary>
        /// Purges work items from a queue
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PurgeQueueResponse PurgeQueue(PurgeQueueRequest request)
        {
            return InnerChannel.PurgeQueue(request);
        }

        /// <summary>
        /// Get's all the items in a queue
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetAllForQueueResponse GetAllForQueue(GetAllForQueueRequest request)
        {
            return InnerChannel.GetAllForQueue(request);
        }

        /// <summary>
        /// Configures the proxy object transport
        /// </summary>
        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();
            if (this.Transport == ProxyTransport.Webservice)
            {
                WorkItemServiceWebProxy proxy = new WorkItemServiceWebProxy();
                ProxyHelper.ConfigureProxy(proxy);
                m_innerChannel = proxy;
            }
        }

    }

}
