using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using jaltaRen.Common;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Ivr.Common.DataContracts;
namespace jaltaRen.Ivr.Common.Client
{
    /// <summary>
    /// Reentrant with no synchronization context, so callbacks run on I/O threads and may call back
    /// into the service during an outgoing call.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = false)]
    class IvrUpiqDataServerProxy : ClusterdServiceProxyBase<IUpiqDataService>, IUpiqDataService
    {
        /// <summary>
        /// Port 8085 over net.tcp; the host comes from EnterpriseIPAddress, not from the
        /// constructor arguments.
        /// </summary>
        private const string ServiceAddress = @"net.tcp://{0}:8085/IUpiqDataService/IvrUpiqDataServer";

        public event EventHandler<EventArgs> Disconnected;

        #region Public Constructor and Destructor

        /// <summary>
        /// Constructor to instantiate an UpiqDataServer proxy with IP addresses of servives
        /// </summary>
        /// <param name="aIpAddress">IP address of the UpiqDataServer</param>
        /// <param name="bindingType">binding used by the service</param>
        public IvrUpiqDataServerProxy(string aIpAddress, WCFBinding bindingType)
            : this(new string[] { aIpAddress }, bindingType)
        {
        }

        /// <summary>
        /// Constructor to instantiate an UpiqDataServer proxy with IP addresses
        /// </summary>
        /// <param name="aIpAddresses">IP addresses of the UpiqDataServer</param>
        /// <param name="bindingType">type of binding WCFBinding.NamedPipe or WCFBinding.NetTcp or WCFBinding.Http</param>
        public IvrUpiqDataServerProxy(string[] aIpAddresses, WCFBinding bindingType)
            : base(CreateBinding(bindingType), CreateEndpoint(bindingType))
        {
            // Faulted and Closed both raise Disconnected, so subscribers cannot tell which one
            // happened.
            Faulted += OnDisconnected;
            Closed += OnDisconnected;
        }
        #endregion

        #region Private Helper Functions
        /// <summary>
        /// Create an endpoint to connect UpiqDataServer
        /// </summary>
        /// <param name="bindingType">Type of end point either NamedPipe,Tcp,Http</param>
        /// <returns></returns>
        private static EndpointAddress CreateEndpoint(WCFBinding bindingType)
        {
            // bindingType is ignored; the endpoint is always the configured enterprise address.
            return new EndpointAddress(string.Format(ServiceAddress, BAL.Settings.Common.EnterpriseIPAddress));
        }

        /// <summary>
        /// Create an binding to connect UpiqDataServer
        /// </summary>
        /// <param name="type">Type of end point either NamedPipe,Tcp,Http</param>
        /// <returns></returns>
        private static Binding CreateBinding(WCFBinding type)
        {
            // Always NetTcp whatever type is requested, which matches the net.tcp address.
            return Configuration.GetBinding<System.ServiceModel.NetTcpBinding>();
        }

        private void OnDisconnected(object sender, EventArgs e)
        {
            EventsHelper.Fire(Disconnected, this, e);
        }
        #endregion

        #region Public Helper Function

        /// <summary>
        /// Cleanup Proxy connections
        /// </summary>
        protected override void Cleanup()
        {
            // Handlers are detached after base cleanup, so a Closed raised during base.Cleanup
            // still reaches Disconnected.
            base.Cleanup();
            Faulted -= OnDisconnected;
            Closed -= OnDisconnected;
        }

        #endregion

        #region Wrapper Functions IUpiqDataService interface functions
        /// <summary>
        /// Wrapper function to check Upiq Data Server is online
        /// </summary>
        public void IsOnline()
        {
            // The bool result is discarded; a failure shows up only as an exception from Invoke.
            Invoke<bool>("IsOnline");
        }

        /// <summary>
        /// Always true, whatever the actual channel state.
        /// </summary>
        public bool IsConnected { get { return true; } }

        public bool TapCall(UpiqTapCallRequest request)
        {
            return Invoke<bool>("TapCall", request);
        }

        public bool RemoveCall(string callID)
        {
            return Invoke<bool>("RemoveCall", callID);
        }
        #endregion
    }
}
