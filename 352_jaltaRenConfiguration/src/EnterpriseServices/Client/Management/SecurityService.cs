namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
    using System;
    using jaltaRen.Configuration.EnterpriseServices.Management;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Types;

    /// <summary>
    /// Security service proxy (login, logout, a user's authorization data); every call retries
    /// through the base class and turns any exception into an error response instead of throwing.
    /// </summary>
    public class SecurityService : ServiceProxyBase<ISecurityService>, ISecurityService
    {
        // The server class, named by its interface's namespace and assembly so that the proxy does
        // not need the server code built beside it.
        private static readonly string serviceName = typeof(ISecurityService).Namespace + ".SecurityService, " + typeof(ISecurityService).Assembly.GetName().Name;

        public SecurityService() : this(ProxyHelper.GetCurrentTransport()) { }

        public SecurityService(ProxyTransport transport) : base(transport) { }

        protected override string ServerType { get { return serviceName; } }

        public LoginResponse Login(LoginRequest request) { return Call(() => InnerChannel.Login(request)); }

        public LogoutResponse Logout(LogoutRequest request) { return Call(() => InnerChannel.Logout(request)); }

        public GetAuthorizationDataResponse GetAuthorizationData(GetAuthorizationDataRequest request) { return Call(() => InnerChannel.GetAuthorizationData(request)); }

        private TResponse Call<TResponse>(Func<TResponse> call) where TResponse : Response, new()
        {
            try
            {
                return CallInnerChannelWithRetry(call);
            }
            catch (Exception e)
            {
                return new TResponse { HasErrors = true, Error = ESException.FromException(e) };
            }
        }
    }
}
