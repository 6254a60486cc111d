/*
 * Hub pipeline module that holds back SignalR traffic until application settings report ready.
 * While settings are null or not ready, it refuses incoming hub calls and connection authorization
 * and logs a warning; otherwise it defers to the default pipeline behaviour. Outgoing messages
 * pass through unchanged.
 */
using Ccmwa.Services;
using Microsoft.AspNet.SignalR.Hubs;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Infrastructure
{
  public class SignalRDebugPipelineModule : HubPipelineModule
  {
    private IApplicationSettings mAppSettings;

    public SignalRDebugPipelineModule(IApplicationSettings appSettings)
    {
      mAppSettings = appSettings;
    }

    protected override bool OnBeforeIncoming(IHubIncomingInvokerContext context)
    {
      if (mAppSettings == null || !mAppSettings.IsReady)
      {
        Logger.Log(this, Level.Warning, "Blocked request to [{0}]. The web app is initializing...", context.Hub.GetType());

        // Returning false stops the hub method from being invoked.
        return false;
      }

      return base.OnBeforeIncoming(context);
    }

    protected override bool OnBeforeOutgoing(IHubOutgoingInvokerContext context)
    {
      return base.OnBeforeOutgoing(context);
    }

    protected override bool OnBeforeAuthorizeConnect(HubDescriptor hubDescriptor, Microsoft.AspNet.SignalR.IRequest request)
    {
      if (mAppSettings == null || !mAppSettings.IsReady)
      {
        Logger.Log(this, Level.Warning, "Blocked request to SignalR Connect. The web app is initializing...");

        // False makes the connection attempt fail authorization.
        return false;
      }

      return base.OnBeforeAuthorizeConnect(hubDescriptor, request);
    }
  }
}
