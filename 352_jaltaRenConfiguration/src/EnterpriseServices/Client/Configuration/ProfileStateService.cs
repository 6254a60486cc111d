/*
 * Client-side proxy for the profile state service: each interface method forwards its request to
 * InnerChannel through the base class's CallInnerChannelWithRetry and returns the response. The
 * transport is fixed at construction, by default from ProxyHelper.GetCurrentTransport.
 * ConfigureProxy swaps in a configured web service proxy as the inner channel when that transport
 * is Webservice.
 */
using System.ServiceModel;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
    public class ProfileStateService : ServiceProxyBase<IProfileStateService>, IProfileStateService
    {
        public ProfileStateService()
            : this(ProxyHelper.GetCurrentTransport())
        {
        }


        public ProfileStateService(ProxyTransport transport)
            : base(transport)
        {
        }

    #region Public Methods

        public GetProfilesForUserResponse GetProfilesForUser(GetProfilesForUserRequest request) =>
            CallInnerChannelWithRetry(() => InnerChannel.GetProfilesForUser(request));

        public LoadProfileStateResponse LoadProfileState(LoadProfileStateRequest request) =>
            CallInnerChannelWithRetry(() => InnerChannel.LoadProfileState(request));

        public UpdateProfileStateResponse UpdateProfileState(UpdateProfileStateRequest request) =>
            CallInnerChannelWithRetry(() => InnerChannel.UpdateProfileState(request));

        public LoadCardDesignsResponse LoadCardDesigns(LoadCardDesignsRequest request) =>
            CallInnerChannelWithRetry(() => InnerChannel.LoadCardDesigns(request));

        public SaveCardDesignsResponse SaveCardDesigns(SaveCardDesignsRequest request) =>
            CallInnerChannelWithRetry(() => InnerChannel.SaveCardDesigns(request));

        #endregion

        protected override string ServerType {
            // Reports the assembly-qualified name of the server-side ProfileStateService type
            // named in ServiceName, not the name of this proxy class.
            get { return ServiceName; }
        }

        protected override void ConfigureProxy()
        {
            // The base configuration runs first; only for the web service transport is its inner
            // channel then replaced.
            base.ConfigureProxy();
            if (Transport == ProxyTransport.Webservice)
            {
                ProfileStateServiceWebProxy webProxy = new ProfileStateServiceWebProxy();
                ProxyHelper.ConfigureProxy(webProxy);
                m_innerChannel = webProxy;
            }
        }

        private static readonly string ServiceName =
            TypeUtil.GetAssemblyQualifiedName<global::jaltaRen.Configuration.EnterpriseServices.Configuration.ProfileStateService>(false);
    }
}
