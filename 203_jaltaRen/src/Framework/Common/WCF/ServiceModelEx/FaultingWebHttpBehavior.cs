namespace jaltaRen.Framework.Common.WCF.ServiceModelEx
{
	using System;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	using System.ServiceModel.Dispatcher;

	/// <summary>
	/// A WebHttpBehavior that answers an operation's exception with its message as the body: HTTP
	/// 400 for a FaultException (the service's own fault), 500 for any other exception.
	/// </summary>
	public class FaultingWebHttpBehavior : WebHttpBehavior
	{
		protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
			endpointDispatcher.ChannelDispatcher.ErrorHandlers.Clear();
			endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new ErrorHandler());
		}

		private class ErrorHandler : IErrorHandler
		{
			public bool HandleError(Exception error)
			{
				return false;
			}

			public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
			{
				fault = Message.CreateMessage(version, null, error.Message);
				fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Xml));
				fault.Properties.Add(HttpResponseMessageProperty.Name, new HttpResponseMessageProperty
				{
					StatusCode = error is FaultException ? HttpStatusCode.BadRequest : HttpStatusCode.InternalServerError
				});
			}
		}
	}
}
