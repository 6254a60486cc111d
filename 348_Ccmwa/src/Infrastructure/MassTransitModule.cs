using System;
using System.Linq;
using System.Threading;

using MassTransit;
using MassTransit.BusConfigurators;
using Microsoft.Web.Administration;
using Ninject.Modules;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Server.Messaging.Helpers;
using System.Web.Hosting;

namespace Ccmwa.Infrastructure
{
  /// <summary>
  /// Defines the binding to the MassTransit service for IoC.s
  /// </summary>
  internal class MassTransitModule : NinjectModule
  {
    #region [ Methods ]

    /// <summary>Loads this instance.</summary>
    public override void Load()
    {
      Bind<IServiceBus>().ToMethod(sb =>
      {
        try
        {
          // Initializes MassTransit and sends check for client and server event processors
          ServiceBusResolver.InitializeMassTransitService(new CancellationToken(), null);

          return ServiceBusFactory.New(sbc =>
          {
            // Setup from environment
            sbc.Setup("msmq://localhost/ccmwa");
          });
        }
        catch (Exception exp)
        {
          // Log
          Logger.Log(Level.Error, "Initializing MassTransit failed with error: {0}. Restarting app domain...", exp);

          // Recycle the app pool
          try
          {
            using (ServerManager sm = new ServerManager())
            {
              string sitename = HostingEnvironment.ApplicationHost.GetSiteName();
              var site = sm.Sites[sitename];
              string path = HostingEnvironment.ApplicationHost.GetVirtualPath();
              var app = site.Applications[path];
              sm.ApplicationPools[app.ApplicationPoolName].Recycle();
            }
          }
          catch (Exception recyExp)
          {
            // Log
            Logger.Log(Level.Error, "Error recycling app pool: {0}", recyExp);
          }
          throw;
        }
      }).InSingletonScope();
    }

    #endregion [ Methods ]

  }//end module

}//end namespace
