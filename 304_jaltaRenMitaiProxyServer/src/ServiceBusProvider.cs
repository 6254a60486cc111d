/*
 * Builds a Ninject container that holds one shared instance each of the service bus holder,
 * Controller and ServiceBusMessageHandler, then connects the bus to MassTransit with that handler
 * as its consumer. The constructor resolves the Controller and the bus once.
 * SubscribeToMassTransit runs afterwards: it resolves the handler, starts bus setup and waits a
 * bounded time, and the setup callback raises or lowers an alarm.
 */
using System;
using System.Configuration;
using System.Threading;
using MassTransit;
using Ninject;
using Ninject.Syntax;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Server.Messaging.Helpers;

namespace jaltaRen.MitaiProxyServer
{
  public class ServiceBusProvider
  {
    public const string ZENVAFENRegistryKeyBase = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common";
    /// <summary>
    /// With an empty module list, all bindings are made by hand in the constructor.
    /// </summary>
    private readonly IKernel mKernel = (IKernel)new StandardKernel(new Ninject.Modules.INinjectModule[0]);
    private readonly Token mToken = new Token(nameof(ServiceBusProvider));

    public IServiceBus Bus { get; private set; }

    public Controller Controller { get; private set; }

    public ServiceBusProvider()
    {
      IBindingRoot mKernel = (IBindingRoot) this.mKernel;
      ((IBindingInSyntax<ServiceBusHolder>)mKernel.Bind<IServiceBus>().To<ServiceBusHolder>()).InSingletonScope();
      ((IBindingInSyntax<Controller>)((IBindingRoot)this.mKernel).Bind<Controller>().ToSelf()).InSingletonScope();
      ((IBindingInSyntax<ServiceBusMessageHandler>)((IBindingRoot)this.mKernel).Bind<ServiceBusMessageHandler>().ToSelf()).InSingletonScope();
      // Because of the singleton scopes, every later Get, including the handler resolved for
      // subscription, returns these same objects.
      this.Controller = ((IResolutionRoot)this.mKernel).Get<Controller>(Array.Empty<Ninject.Parameters.IParameter>());
      this.Bus = ((IResolutionRoot)this.mKernel).Get<IServiceBus>(Array.Empty<Ninject.Parameters.IParameter>());
    }

    public void SubscribeToMassTransit(string enterpriseName, int timeOut)
    {
      try
      {
        Logger.Log(Level.Info, this.mToken, "Starting MassTransit subscription...", Array.Empty<object>());
        Logger.Log(Level.Info, this.mToken, "Main server computer name: {0}", (object) enterpriseName);
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        ServiceBusMessageHandler handler = ((IResolutionRoot) this.mKernel).Get<ServiceBusMessageHandler>(Array.Empty<Ninject.Parameters.IParameter>());
        // The cast to ServiceBusHolder holds because IServiceBus is bound to that type. The
        // endpoint is read from the MassTransitEndpoint app setting.
        ServiceBusResolver.SetupServiceBus((ServiceBusHolder) this.Bus, (string) ConfigurationManager.AppSettings["MassTransitEndpoint"], enterpriseName, new object[1]
        {
          (object) handler
        }, (Action<bool>) (success =>
        {
          // Records the result, then posts UnableToConnectToMassTransit with false on success, or
          // with true plus the machine and process names on failure. Alarm errors are only logged.
          Controller.MassTransitReady = success;

          if (success)
          {
            try
            {
              AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.UnableToConnectToMassTransit, string.Empty, false, null);
            }
            catch (Exception ex)
            {
              Logger.Log(ex);
            }
          }
          else
          {
            try
            {
              AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.UnableToConnectToMassTransit, string.Empty, true, string.Format("MachineName: [{0}] ProcessName: [{1}]", (object) Environment.MachineName, (object) Framework.Common.ProcessInfoHelper.CurrentProcessName));
            }
            catch (Exception ex)
            {
              Logger.Log(ex);
            }
          }
        }), cancellationTokenSource).Wait(timeOut);
        // The token is cancelled after the wait, whether setup finished or the timeout elapsed.
        cancellationTokenSource.Cancel();
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, this.mToken, "{0} - {1}", (object) ex.Message, (object) ex.StackTrace);
      }
    }
  }
}
