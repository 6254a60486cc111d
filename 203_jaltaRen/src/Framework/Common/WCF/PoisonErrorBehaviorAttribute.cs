namespace jaltaRen.Framework.Common.WCF
{
	using System;

	using System.ServiceModel;
	using System.Collections.ObjectModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	using System.ServiceModel.Dispatcher;
	using jaltaRen.Framework.Common;
	using jaltaRen.Framework.Common.Logging;
	
	/// This custom behavior is needed to detect unhandled message exceptions
	/// and log them accordingly.  Currently this handler logs the message lookup
	/// identifier but more could be done with a corresponding poison message log reader
	public sealed class PoisonErrorBehaviorAttribute : Attribute, IServiceBehavior
	{
		private readonly MsmqPoisonMessageHandler mPoisonMessageHandler;

		public PoisonErrorBehaviorAttribute()
		{
			mPoisonMessageHandler = new MsmqPoisonMessageHandler();
		}

		void IServiceBehavior.Validate(ServiceDescription description, ServiceHostBase serviceHostBase)
		{
		}

		void IServiceBehavior.AddBindingParameters(ServiceDescription description, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
		{
		}

		void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase serviceHostBase)
		{
			foreach (var channelBase in serviceHostBase.ChannelDispatchers)
			{
				var channelDispatcher = (ChannelDispatcher)channelBase;
				channelDispatcher.ErrorHandlers.Add(mPoisonMessageHandler);
			}
		}
	}

	internal class MsmqPoisonMessageHandler : IErrorHandler
	{
		public void ProvideFault(Exception error, MessageVersion version, ref System.ServiceModel.Channels.Message fault)
		{
		}

		public bool HandleError(Exception error)
		{
			if (error is MsmqPoisonMessageException)
			{
				MsmqPoisonMessageException poisonEx = error as MsmqPoisonMessageException;
				Logger.Log(Level.Warning, " Poisoned message -message look up id = {0}", poisonEx.MessageLookupId);
			}
			
			return true; //continue processing
		}
	}
}
