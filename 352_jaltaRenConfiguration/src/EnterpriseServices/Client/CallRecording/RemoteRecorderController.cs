/*
 * Client proxy for the remote recorder service. Each of the three recorder operations passes its
 * request, together with the matching method of the current inner channel, to the inherited
 * InvokeServer. The overrides below set what differs per transport: the WCF TCP endpoint, the
 * operation timeout, and the web-service proxy.
 */
using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.Reflection;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Client.CallRecording {
	public class RemoteRecorderController : ServiceProxyBase<IRemoteRecorderController>, IRemoteRecorderController
	{
		#region Constructors

		public RemoteRecorderController()
			: base()
		{ }


		public RemoteRecorderController(ProxyTransport aTransport)
			: base(aTransport)
		{ }

		#endregion

		#region IRemoteRecorderController:  Proxy Methods
		public SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest)
		{
			// InnerChannel is read again on every call, so the delegate binds to whichever channel
			// object it returns at that moment, including the web proxy installed by
			// ConfigureProxy.
			return InvokeServer<SupportsManualControlRequest, SupportsManualControlResponse>(aRequest, InnerChannel.SupportsManualControl);
		}
		public StartRecordingResponse StartRecording(StartRecordingRequest aRequest)
		{
			return InvokeServer<StartRecordingRequest, StartRecordingResponse>(aRequest, InnerChannel.StartRecording);
		}
		public StopRecordingResponse StopRecording(StopRecordingRequest aRequest)
		{
			return InvokeServer<StopRecordingRequest, StopRecordingResponse>(aRequest, InnerChannel.StopRecording);
		}
		#endregion

		/// <summary>
		/// Static, so the name is worked out once and shared by every instance; ServerType hands it
		/// to the base class.
		/// </summary>
		static private readonly string ServiceName = jaltaRen.Framework.Common.Reflection.TypeUtil.GetAssemblyQualifiedName<RemoteRecorderController>(false);

		protected override string ServerType
		{
			get
			{
				return ServiceName;
			}
		}

		protected override EndpointAddress GetEndPointAddress()
		{
			if (m_transport == ProxyTransport.WCFTcp)
			{
				// The last path segment is the runtime type name, so for this class the address
				// ends in "/RemoteRecorderController" after the base address built from the
				// call-recorder port setting. Other transports keep the base address.
				return new EndpointAddress(string.Format("{0}/{1}", ProxyHelper.GetBaseWCFTcpAddress(Properties.Settings.Default.CallRecorderServicePort), this.GetType().Name));
			}
			else
			{
				return base.GetEndPointAddress();
			}

		}

		protected override void InitializeChannel()
		{
			// Set before the base call so the timeout is already in place when the base
			// initialization runs.
			mDefaultOperationTimeout = Properties.Settings.Default.CallRecorderServiceOperationTimeout;
			base.InitializeChannel();
		}

		protected override void ConfigureProxy()
		{
			base.ConfigureProxy();

			if (Transport == ProxyTransport.Webservice)
			{
				RemoteRecorderWebProxy lWebProxy = new RemoteRecorderWebProxy();
				ProxyHelper.ConfigureProxy(lWebProxy);
				m_innerChannel = lWebProxy;
			}
		}
	}
}
