using System;

using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.EventBroker;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
    /// <summary>
    /// Allows access to the EnterpriseService through a local proxy
    /// </summary>  
    public class MaintenanceSupportService : ServiceProxyBase<IMaintenanceSupportService>, IMaintenanceSupportService
    {
        #region Member variables
        /// <summary>
        /// Computed once per process; the server type name is the assembly-qualified name of the
        /// server-side class, without version details.
        /// </summary>
        private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<global::jaltaRen.Configuration.EnterpriseServices.Management.MaintenanceSupportService>(false);
        private EventHandler<MaintenanceEventArgs> m_maintEventDelegate = null;
        private RemoteEvent m_maintEvent = null;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the MaintenanceSupportService class
        /// </summary>
        public MaintenanceSupportService() : this(ProxyHelper.GetCurrentTransport()) { }

        /// <summary>
        /// Initializes a new instance of the MaintenanceSupportService class
        /// </summary>
        /// <param name="transport">The transport used for communicating to the service class</param>
        public MaintenanceSupportService(ProxyTransport transport) : base(transport) { }
        #endregion
        #region Properties
        /// <summary>
        /// Return the name of the server
        /// </summary>
        protected override string ServerType
        {
            get { return serviceName; }
        }
        /// <summary>
        /// Allows a subscriber to subscribe to the <see cref="MaintenanceEventArgs"/>EnterpriseServices.Management.Types.MaintenanceEventArgs MaintenanceEvent
        /// </summary>
        public event EventHandler<MaintenanceEventArgs> MaintenanceEvent
        {
            add
            {
                // Handlers are combined locally, so only one remote subscription is needed however
                // many listeners attach.
                m_maintEventDelegate = (EventHandler<MaintenanceEventArgs>)DelegateHelper.AddHandler(m_maintEventDelegate, value);

                // The remote subscription is made on the first add only; later adds just extend
                // the local delegate.
                if (m_maintEvent == null)
                {
                    m_maintEvent = new RemoteEvent("http://www.jaltaren.com/events/maintenanceevent.evt");
                    m_maintEvent.EventReceived += new RemoteEventReceivedDelegate(m_maintenanceEvent_EventReceived);
                    // Subscribing after hooking EventReceived ensures no event arrives before a
                    // receiver is attached.
                    m_maintEvent.Subscribe();
                }
            }
            remove
            {
                // Removing the last handler releases the remote subscription; a later add
                // subscribes again.
                m_maintEventDelegate = (EventHandler<MaintenanceEventArgs>)DelegateHelper.RemoveHandler(m_maintEventDelegate, value);

                if (m_maintEventDelegate == null && m_maintEvent != null)
                {
                    m_maintEvent.EventReceived -= new RemoteEventReceivedDelegate(m_maintenanceEvent_EventReceived);
                    m_maintEvent.UnSubscribe();
                    m_maintEvent = null;
                }
            }
        }
        #endregion
        /// <summary>
        /// Fire the maintenanceEvent with the provided <c>EnterpriseServices.Management.Types.MaintenanceEventArgs</c> object
        /// </summary>
        /// <param name="e">The data to be send with the event</param>
        public void FireMaintenanceEvent(MaintenanceEventArgs e)
        {
            // A fresh remote event is used for firing, independent of the subscription held for
            // receiving.
            RemoteEvent evt = new RemoteEvent("http://www.jaltaren.com/events/maintenanceevent.evt");

            Message msg = new Message();

            msg.SetObject(e);

            evt.Fire(msg);
        }
        /// <summary>
        /// Create the Support Package File
        /// </summary>
        /// <param name="request">A <see cref="CreateSupportPackageRequest"/> object that contains the required information</param>
        /// <returns>A <see cref="CreateSupportPackageResponse"/> object</returns>        
        public CreateSupportPackageResponse CreateSupportPackage(CreateSupportPackageRequest request)
        {
            CreateSupportPackageResponse response = null;

            // The current timeout is saved so the longer support package timeout applies only to
            // this call.
            TimeSpan ts = GetOperationTimeout();
            
            try
            {
                SetOperationTimeout(global::jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.CreateSupportPackageTimeout);

                response = InnerChannel.CreateSupportPackage(request);
            }
            finally
            {
                // Restored in finally so a failed or timed-out call does not leave the longer
                // timeout on the shared channel.
                SetOperationTimeout(ts);
            }

            // The returned path names the server as the server sees itself; it is rewritten to the
            // address this client used to reach it. A null response would throw here.
            response.PackagePath = EnterpriseConfigService.SwitchReceivedServerAddress(response.PackagePath);

            return response;
        }
        /// <summary>
        /// Get Information about the ES Server in XML Format
        /// </summary>
        /// <param name="request">A <see cref="GetServerInfoRequest"/> object that contains the required information</param>
        /// <returns>A <see cref="GetServerInfoResponse"/> object</returns>
        public GetServerInfoResponse GetServerInfo(GetServerInfoRequest request)
        {
            return InnerChannel.GetServerInfo(request);
        }

        /// <summary>
        /// Gets an information for application log files
        /// </summary>
        /// <param name="request">A <see cref="GetApplicationLogFilesRequest"/> object that contains the required information</param>
        /// <returns></returns>
        public GetApplicationLogFilesResponse GetApplicationLogFiles(GetApplicationLogFilesRequest request)
        {
            return InnerChannel.GetApplicationLogFiles(request);
        }

        /// <summary>
        /// Runs the maintenance for custom update files
        /// </summary>
        /// <param name="request">A <see cref="RunMaintenanceRequest"/> object that contains the required information</param>
        /// <returns></returns>
        public RunMaintenanceResponse RunMaintenance(RunMaintenanceRequest request)
        {
            return InnerChannel.RunMaintenance(request);
        }

        /// <summary>
        /// Schedule a maintenance task for custom update files
        /// </summary>
        /// <param name="request">A <see cref="ScheduleMaintenanceRequest"/> object that contains the required information</param>
        /// <returns></returns>
        public ScheduleMaintenanceResponse ScheduleMaintenance(ScheduleMaintenanceRequest request)
        {
            return InnerChannel.ScheduleMaintenance(request);
        }

        /// <summary>
        /// Build the InnerChannel used in communicating .NET framework or webservice
        /// </summary>
        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();

            // Only the web service transport swaps in a custom channel; other transports keep the
            // channel the base class built.
            if (Transport == ProxyTransport.Webservice)
            {
                //Create a custom transpot (webservice) chanel
                MaintenanceSupportWebProxyEx inner = new MaintenanceSupportWebProxyEx();
                // Applies the shared proxy settings before the channel is used.
                ProxyHelper.ConfigureProxy(inner);

                m_innerChannel = inner;
            }
        }

        /// <summary>
        /// Raises the MaintenanceEvent to the subscribers
        /// </summary>
        /// <param name="e">The event args</param>
        protected virtual void OnMaintenanceEvent(MaintenanceEventArgs e)
        {
            // Copying the delegate first avoids a race with a concurrent remove between the null
            // check and the call.
            EventHandler<MaintenanceEventArgs> handler = m_maintEventDelegate;

            if (handler != null) handler(this, e);
        }

        #region m_maintenanceEvent_EventReceived
        private void m_maintenanceEvent_EventReceived(object sender, ReceivedEventArgs e)
        {
            // A message whose payload is not MaintenanceEventArgs yields null, which is still
            // passed on to subscribers.
            MaintenanceEventArgs data = e.Message.GetObject() as MaintenanceEventArgs;

            OnMaintenanceEvent(data);
        }
        #endregion
    }
}
