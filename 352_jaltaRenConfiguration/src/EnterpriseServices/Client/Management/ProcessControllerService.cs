namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	using System;
	using jaltaRen.Configuration.EnterpriseServices.Management;
	using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
	using jaltaRen.Configuration.EnterpriseServices.Types;
	using jaltaRen.Framework.Common.Reflection;

	/// <summary>
	/// Process controller proxy (start, stop, restart and list the server processes); every call retries through the
	/// base class and turns any exception into an error response instead of throwing.
	/// </summary>
	public class ProcessControllerService : ServiceProxyBase<IProcessControllerService>, IProcessControllerService
	{
		private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<global::jaltaRen.Configuration.EnterpriseServices.Management.ProcessControllerService>(false);

		public ProcessControllerService()
			: this(ProxyHelper.GetCurrentTransport())
		{
		}

		public ProcessControllerService(ProxyTransport transport) : base(transport)
		{
		}

		protected override string ServerType
		{
			get { return serviceName; }
		}

		public StartResponse Start(StartRequest request)
		{
			var response = new StartResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.Start(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public StopResponse Stop(StopRequest request)
		{
			var response = new StopResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.Stop(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public RestartResponse Restart(RestartRequest request)
		{
			var response = new RestartResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.Restart(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public GetProcessesResponse GetProcesses(GetProcessesRequest request)
		{
			var response = new GetProcessesResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.GetProcesses(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}
	}
}
