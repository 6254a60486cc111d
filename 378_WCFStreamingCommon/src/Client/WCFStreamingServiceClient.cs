using System.ServiceModel;
using WCFStreamingCommon.Messages;
using WCFStreamingCommon.Interfaces;
using WCFStreamingCommon.Faults;
using System.ServiceModel.Channels;

namespace WCFStreamingCommon.Client
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public class WCFStreamingServiceClient : System.ServiceModel.ClientBase<IWCFStreamingService>, IWCFStreamingService
	{
		public WCFStreamingServiceClient()
		{
		}
		public WCFStreamingServiceClient(string endpointConfigurationName) :
			base(endpointConfigurationName)
		{
		}

		public WCFStreamingServiceClient(string endpointConfigurationName, string remoteAddress) :
			base(endpointConfigurationName, remoteAddress)
		{
		}

		public WCFStreamingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
			base(endpointConfigurationName, remoteAddress)
		{
		}

		public WCFStreamingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
			base(binding, remoteAddress)
		{
		}

		public WCFStreamingCommon.Messages.FileDownloadResponse DownloadFile(WCFStreamingCommon.Messages.FileDownloadRequest request)
		{
			return base.Channel.DownloadFile(request);
		}

		public WCFStreamingCommon.Messages.GetApplicationListResponse GetApplicationList(WCFStreamingCommon.Messages.GetApplicationListRequest request)
		{
			return base.Channel.GetApplicationList(request);
		}

		public WCFStreamingCommon.Messages.GetManifestResponse GetManifest(WCFStreamingCommon.Messages.GetManifestRequest request)
		{
			return base.Channel.GetManifest(request);
		}
	}
}
