namespace jaltaRen.Framework.Common.WCF.ServiceModelEx
{
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	using System.ServiceModel.Dispatcher;

	/// <summary>
	/// For a service endpoint on a BindingFactory binding: gives its ListenUriBindingElement the
	/// endpoint's own address, so that ReplyToBindingElement stamps that address as the ReplyTo of
	/// the messages the service sends back (its callbacks).
	/// </summary>
	public class ReplyToBehavior : IEndpointBehavior
	{
		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
			var binding = endpoint.Binding as CustomBinding;
			var listenUri = binding == null ? null : binding.Elements.Find<ListenUriBindingElement>();
			if (listenUri != null && listenUri.ListenUriBaseAddress == null)
			{
				listenUri.ListenUriBaseAddress = endpoint.ListenUri;
			}
		}

		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
		}

		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
		}

		public void Validate(ServiceEndpoint endpoint)
		{
		}
	}
}
