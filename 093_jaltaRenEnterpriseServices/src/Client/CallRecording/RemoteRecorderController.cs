/*
 * Client-side proxy for starting, stopping and querying manual control of a remote call recorder.
 * Each operation passes its request to the channel that the base class currently holds, and any
 * exception becomes an error response. On WCF TCP it points at the call-recorder port. Each new
 * channel gets the call-recorder operation timeout. On the Webservice transport the SOAP proxy
 * becomes the inner channel.
 */
#region Using Directives

using System;
using System.ServiceModel;
using jaltaRen.EnterpriseServices.CallRecording;
using jaltaRen.EnterpriseServices.Properties;

#endregion


namespace jaltaRen.EnterpriseServices.Client.CallRecording
{
    public class RemoteRecorderController : ServiceProxyBase<IRemoteRecorderController>, IRemoteRecorderController
    {
        private const string ServiceName = "jaltaRen.EnterpriseServices.Client.CallRecording.RemoteRecorderController, jaltaRen.EnterpriseServices";

        public RemoteRecorderController()
        {
        }


        public RemoteRecorderController(ProxyTransport aTransport)
            : base(aTransport)
        {
        }

        #region IRemoteRecorderController Members


        /// <summary>
        /// The InnerChannel getter runs when the method group is bound, before InvokeServer's try
        /// block, so an exception while rebuilding the channel reaches the caller instead of
        /// becoming an error response.
        /// </summary>
        public SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest)
        {
            return InvokeServer(aRequest, InnerChannel.SupportsManualControl);
        }

        public StartRecordingResponse StartRecording(StartRecordingRequest aRequest)
        {
            return InvokeServer(aRequest, InnerChannel.StartRecording);
        }

        public StopRecordingResponse StopRecording(StopRecordingRequest aRequest)
        {
            return InvokeServer(aRequest, InnerChannel.StopRecording);
        }

        #endregion

        protected override string ServerType
        {
            get { return ServiceName; }
        }

        protected override EndpointAddress GetEndPointAddress()
        {
            if (m_transport == ProxyTransport.WCFTcp)
            {
                // Address is the TCP base address for the call-recorder port plus "/" and the
                // runtime class name, so a subclass would get its own path.
                return new EndpointAddress(String.Format("{0}/{1}", ProxyHelper.GetBaseWCFTcpAddress(Settings.Default.CallRecorderServicePort), GetType().Name));
            }
            return base.GetEndPointAddress();
        }

        protected override void InitializeChannel()
        {
            // Set before base.InitializeChannel, whose SetOperationTimeout call applies this value
            // to the freshly created channel.
            mDefaultOperationTimeout = Settings.Default.CallRecorderServiceOperationTimeout;
            base.InitializeChannel();
        }

        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();
            // Base ConfigureProxy builds nothing for Webservice, so the SOAP proxy assigned here
            // is the only inner channel on that transport.
            if (Transport == ProxyTransport.Webservice)
            {
                var lProxy = new RemoteRecorderWebProxy();
                ProxyHelper.ConfigureProxy(lProxy);
                m_innerChannel = lProxy;
            }
        }
    }
}
