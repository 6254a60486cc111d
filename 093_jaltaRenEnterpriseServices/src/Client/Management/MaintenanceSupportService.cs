using System;
using jaltaRen.EnterpriseServices.Management;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.EnterpriseServices.Communications.Types;

namespace jaltaRen.EnterpriseServices.Client.Management
{
    /// <summary>
    /// Proxy class for the server implementation of <see cref="IMaintenanceSupportService"/>.
    /// Additionally, this proxy sets up the service and configures it for each supported
    /// <see cref="ProxyTransport"/>.
    /// </summary>
    public class MaintenanceSupportService: ServiceProxyBase<IMaintenanceSupportService>,
        IMaintenanceSupportService
    {
        #region events
        /// <summary>
        /// Occurs when a maintenance event has fired.
        /// </summary>
        public event EventHandler<MaintenanceEventArgs> MaintenanceEvent
        {
            // The remote subscription is created lazily on the first handler only; later handlers
            // are just combined into the local delegate.
            add
            {
                this.m_maintEventDelegate = DelegateHelper.AddHandler(
                    this.m_maintEventDelegate, value);

                // only add the event if they have subscribed...
                if (this.m_maintEvent == null)
                {
                    // This event URI must match the one FireMaintenanceEvent publishes to, or
                    // subscribers will never receive fired events.
                    this.m_maintEvent = new RemoteEvent(
                        "http://www.jaltaren.com/events/maintenanceevent.evt");
                    // Attach the receive handler before subscribing so no message arriving right
                    // after Subscribe is missed.
                    this.m_maintEvent.EventReceived +=
                        new RemoteEventReceivedDelegate(
                            m_maintenanceEvent_EventReceived);
                    this.m_maintEvent.Subscribe();
                }
            }

            // Removing the last handler releases the remote subscription; a later add subscribes
            // again.
            remove
            {
                this.m_maintEventDelegate = DelegateHelper.RemoveHandler(
                    this.m_maintEventDelegate, value);

                if (this.m_maintEventDelegate == null && this.m_maintEvent != null)
                {
                    this.m_maintEvent.UnSubscribe();
                    this.m_maintEvent.EventReceived -=
                        new RemoteEventReceivedDelegate(
                            m_maintenanceEvent_EventReceived);
                    this.m_maintEvent = null;
                }
            }
        }
        #endregion


        /// <summary>
        /// Assembly-qualified server type name, used because the server class name differs from
        /// this client type's name.
        /// </summary>
        private readonly string serviceName =
            "jaltaRen.EnterpriseServices.Management.MaintenanceSupportService, jaltaRen.EnterpriseServices";

        /// <summary>
        /// Instantiates a new <see cref="MaintenanceSupportService"/> using the currently configured
        /// transport channel.
        /// </summary>
        public MaintenanceSupportService()
            : this(ProxyHelper.GetCurrentTransport())
        {
        }

        /// <summary>
        /// Instantiates a new <see cref="MaintenanceSupportService"/> using the specified transport channel.
        /// </summary>
        /// <param name="transport">The transport channel to use.</param>
        public MaintenanceSupportService(ProxyTransport transport)
            : base(transport) {}

        /// <summary>
        /// Gets the server type.
        /// </summary>
        /// <value>The server type.</value>
        protected override string ServerType
        {
            get 
            { 
                // since the server type is slightly different than the client's type name, we need to
                // override the property:
                return this.serviceName; 
            }
        }

        #region fields
        /// <summary>
        /// Combined handler list; null when nobody is subscribed.
        /// </summary>
        private System.EventHandler<MaintenanceEventArgs> m_maintEventDelegate;
        /// <summary>
        /// Null until the first handler is added, which is how the add accessor knows to subscribe.
        /// </summary>
        private RemoteEvent m_maintEvent;
        #endregion

        /// <summary>
        /// Fires the maintenance event.
        /// </summary>
        /// <param name="e">The <see cref="MaintenanceEventArgs">event arguments</see> to pass to the
        /// event.</param>
        public void FireMaintenanceEvent(MaintenanceEventArgs e)
        {
            // Each call uses a new RemoteEvent and never subscribes, so firing does not depend on
            // this instance having listeners.
            RemoteEvent evt = new RemoteEvent(
                "http://www.jaltaren.com/events/maintenanceevent.evt");

            Message msg = new Message();
            // The event arguments travel as the message payload; receivers recover them with
            // GetObject, so the type must be serializable by Message.
            msg.SetObject(e);

            evt.Fire(msg);
        }

        /// <summary>
        /// Makes a request to create a support package.
        /// </summary>
        /// <param name="request">A <see cref="CreateSupportPackageRequest" /> instance.</param>
        /// <returns>A <see cref="CreateSupportPackageResponse" /> instance.</returns>
        public CreateSupportPackageResponse CreateSupportPackage(CreateSupportPackageRequest request)
        {
            return this.InnerChannel.CreateSupportPackage(request);
        }

        /// <summary>
        /// Gets information about the server.
        /// </summary>
        /// <param name="request">A <see cref="GetServerInfoRequest" /> instance.</param>
        /// <returns>A <see cref="GetServerInfoResponse" /> instance.</returns>
        public GetServerInfoResponse GetServerInfo(GetServerInfoRequest request)
        {
            return this.InnerChannel.GetServerInfo(request);
        }

        /// <summary>
        /// Gets the application log files off the server.
        /// </summary>
        /// <param name="request">A <see cref="GetApplicationLogFilesRequest" /> instance.</param>
        /// <returns>A <see cref="GetApplicationLogFilesResponse" /> instance.</returns>
        public GetApplicationLogFilesResponse GetApplicationLogFiles(GetApplicationLogFilesRequest request)
        {
            return this.InnerChannel.GetApplicationLogFiles(request);
        }

        /// <summary>
        /// Runs maintenance on the server right now.
        /// </summary>
        /// <param name="request">A <see cref="RunMaintenanceRequest" /> instance.</param>
        /// <returns>A <see cref="RunMaintenanceResponse" /> instance.</returns>
        public RunMaintenanceResponse RunMaintenance(RunMaintenanceRequest request)
        {
            return this.InnerChannel.RunMaintenance(request);
        }

        /// <summary>
        /// Reads and/or sets the scheduled maintenance data.
        /// </summary>
        /// <param name="request">A <see cref="ScheduleMaintenanceRequest" /> instance.</param>
        /// <returns>A <see cref="ScheduleMaintenanceResponse" /> instance.</returns>
        public ScheduleMaintenanceResponse ScheduleMaintenance(ScheduleMaintenanceRequest request)
        {
            return this.InnerChannel.ScheduleMaintenance(request);
        }


        #region private methods

        /// <summary>
        /// Configures the appropriate proxy based on the transport configuration.
        /// </summary>
        protected override void ConfigureProxy()
        {
            // Base configuration runs first; for the web service transport the inner channel it
            // set up is then replaced.
            base.ConfigureProxy();

            // Only the web service transport gets the extended proxy; other transports keep
            // whatever channel the base class configured.
            if (this.Transport == ProxyTransport.Webservice)
            {
                MaintenanceSupportWebProxyEx proxy = new MaintenanceSupportWebProxyEx();
                // Applies shared proxy settings before the proxy becomes the inner channel used by
                // every service call.
                ProxyHelper.ConfigureProxy(proxy);
                this.m_innerChannel = proxy;
            }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Raises the MaintenanceEvent event.
        /// </summary>
        /// <param name="e">The <see cref="MaintenanceEventArgs">event arguments</see> to pass to the
        /// event.</param>
        protected virtual void OnMaintenanceEvent(MaintenanceEventArgs e)
        {
            // Copy a reference to the delegate field now into a temporary field for thread safety
            EventHandler<MaintenanceEventArgs> temp =
                this.m_maintEventDelegate;

            // If any delegates are attached, raise the event
            if (temp != null)
                temp(this, e);
        }

        private void m_maintenanceEvent_EventReceived(object sender,
            ReceivedEventArgs e)
        {
            // A payload that is not MaintenanceEventArgs becomes null, so handlers can receive
            // null event arguments.
            MaintenanceEventArgs em = e.Message.GetObject() as MaintenanceEventArgs;

            this.OnMaintenanceEvent(em);
        }
        #endregion
    }
}
