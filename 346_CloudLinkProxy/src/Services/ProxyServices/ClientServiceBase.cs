/*
 * Holds the services and the single-run guard shared by proxy client services. The constructor
 * resolves the Cloudlink, settings, server connection and router and auth services from the
 * Ninject kernel. The Processing flag, guarded by processLock, lets a subclass refuse to start a
 * second run while one is in progress.
 */
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ContactCenterServices.DralelioAuth;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using Ninject;

namespace CloudLinkProxy.Services.ProxyServices
{
    public abstract class ClientServiceBase
    {
        //CloudLinkServices
        protected readonly ICloudlinkAuthService mCloudlinkAuthorizationService;
        protected readonly ICloudlinkAdminService mCloudlinkAdminService;

        //ProxyServices
        protected readonly IApplicationSettingsService mApplicationSettingsService;
        protected readonly IServerConnection mServerConnection;


        //ContactCenterServices
        protected readonly IDralelioRouterService mDralelioRouterService;
        protected readonly IDralelioAuthService mDralelioAuthService;

        protected ClientServiceBase(IKernel kernel)
        {
            //CloudLinkServices
            mCloudlinkAuthorizationService = kernel.Get<ICloudlinkAuthService>();
            mCloudlinkAdminService = kernel.Get<ICloudlinkAdminService>();

            //ProxyServices
            mApplicationSettingsService = kernel.Get<IApplicationSettingsService>();
            mServerConnection = kernel.Get<IServerConnection>();

            //ContactCenterServices
            mDralelioRouterService = kernel.Get<IDralelioRouterService>();
            mDralelioAuthService = kernel.Get<IDralelioAuthService>();
        }

        private bool mProcessing = false;
        /// <summary>
        /// processLock is protected so a subclass can hold it around both a check and a set of
        /// Processing. C# locks are reentrant on the same thread, so the property's own lock inside
        /// such a block does not deadlock.
        /// </summary>
        protected object processLock = new object();

        /// <summary>
        /// Each get and set takes the lock. A read followed by a write is atomic only when the
        /// caller holds processLock around both.
        /// </summary>
        protected bool Processing
        {
            get
            {
                lock (processLock)
                {
                    return mProcessing;
                }
            }
            set
            {
                lock (processLock)
                {
                    mProcessing = value;
                }
            }
        }
    }
}
