namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	using System;
	using jaltaRen.Configuration.EnterpriseServices.Management;
	using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
	using jaltaRen.Configuration.EnterpriseServices.Types;
	using jaltaRen.Framework.Common.Reflection;

	/// <summary>
	/// Security service proxy (login, logout, authorization data); every call retries through the
	/// base class and turns any exception into an error response instead of throwing.
	/// </summary>
	public class SecurityService : ServiceProxyBase<ISecurityService>, ISecurityService
	{
		private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<global::jaltaRen.Configuration.EnterpriseServices.Management.SecurityService>(false);

		public SecurityService()
			: this(ProxyHelper.GetCurrentTransport())
		{
		}

		public SecurityService(ProxyTransport transport) : base(transport)
		{
		}

		protected override string ServerType
		{
			get { return serviceName; }
		}

		public LoginResponse Login(LoginRequest request)
		{
			var response = new LoginResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.Login(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public LogoutResponse Logout(LogoutRequest request)
		{
			var response = new LogoutResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.Logout(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public GetAuthorizationDataResponse GetAuthorizationData(GetAuthorizationDataRequest request)
		{
			var response = new GetAuthorizationDataResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.GetAuthorizationData(request));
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
