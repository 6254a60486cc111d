/*
 * Client proxy for the service monitor over NetTcp. Every remote call goes through InvokeServer,
 * which turns any exception into a response whose Error is set, so callers never see a throw.
 * AutoKeepAlive starts a background executor that calls KeepAlive for one service every
 * KeepAliveInterval. Unregistering that service, or cleaning up the proxy, stops that loop, and
 * cleanup also unregisters the service.
 */
using System;
using System.Threading;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using jaltaRen.Monitoring.Client.Properties;

namespace jaltaRen.Monitoring.Client.ServiceMonitoring
{
  public class ServiceMonitorClient : ServiceProxyBase<IServiceMonitor>, IServiceMonitorClient, IServiceMonitor
  {
    /// <summary>
    /// Created by AutoKeepAlive; it is replaced and disposed when AutoKeepAlive runs again or when
    /// Cleanup runs.
    /// </summary>
    private IPeriodicActionExecutor mKeepAliveExecutor;
    /// <summary>
    /// This is the name AutoKeepAlive was last given. Unregister and Cleanup compare against it.
    /// </summary>
    private string mMonitoredServiceName;

    public ServiceMonitorClient()
      : this("localhost")
    {
    }

    public ServiceMonitorClient(string aAddress)
      : base((System.ServiceModel.Channels.Binding) global::jaltaRen.Framework.Common.WCF.Configuration.GetBinding<System.ServiceModel.NetTcpBinding>(), ConnectionUtil.CreateServiceMonitorConnectionUri<IServiceMonitor>(aAddress))
    {
    }

    public KeepAliveResponse KeepAlive(KeepAliveRequest request)
    {
      return this.InvokeServer<KeepAliveRequest, KeepAliveResponse>("KeepAlive", request);
    }

    public UnregisterResponse Unregister(UnregisterRequest request)
    {
      // Unregistering the auto-kept-alive service stops its loop first, so no further keep-alives
      // are sent after the server drops it.
      if (request.ServiceName == this.mMonitoredServiceName)
        this.mKeepAliveExecutor.Stop();
      Logger.Log((object)this, Level.Information, "Unregister from service monitoring requested for {0}", new object[1]
      {
        (object) request.ServiceName
      });
      return this.InvokeServer<UnregisterRequest, UnregisterResponse>("Unregister", request);
    }

    public RestartServicesResponse RestartServices(RestartServicesRequest request)
    {
      return this.InvokeServer<RestartServicesRequest, RestartServicesResponse>("RestartServices", request);
    }

    /// <summary>
    /// Only one keep-alive loop runs per client: any earlier executor is disposed before a new one
    /// is made.
    /// </summary>
    public void AutoKeepAlive(string aServiceName)
    {
      if (this.mKeepAliveExecutor != null)
        this.mKeepAliveExecutor.Dispose();
      this.mMonitoredServiceName = aServiceName;
      // Each tick calls KeepAlive, which turns failures into an Error response instead of
      // throwing, so a failed tick does not end the loop; the returned response is not inspected.
      this.mKeepAliveExecutor = new PeriodicActionExecutorFactory().Create("Keep alive thread", Settings.Default.KeepAliveInterval, string.Format("Error during keep alive for {0}", (object) aServiceName), (Action)(() => this.KeepAlive(new KeepAliveRequest() { ServiceName = aServiceName})));
      this.mKeepAliveExecutor.Start();
      Logger.Log((object)this, Level.Information, "Automatic keep alive for {0} started", new object[1]
      {
        (object) this.mMonitoredServiceName
      });
    }

    public UnregisterResponse Unregister(string aServiceName)
    {
      return this.Unregister(new UnregisterRequest() { ServiceName = aServiceName});
    }

    public RestartServicesResponse RestartService(string aServiceName)
    {
      // Each restart request is logged at Error level with the current stack trace, so its caller
      // can be traced.
      Logger.Log(Level.Error, "Monitoring Client received Restart Request.  Stacktrace: {0}", new object[1]
      {
        (object) Environment.StackTrace
      });
      return this.RestartServices(aServiceName);
    }

    public RestartServicesResponse RestartServices(params string[] aServiceNames)
    {
      return this.RestartServices(new RestartServicesRequest((System.Collections.Generic.IEnumerable<string>) aServiceNames));
    }

    public KeepAliveResponse KeepAlive(string aServiceName)
    {
      return this.KeepAlive(new KeepAliveRequest() { ServiceName = aServiceName});
    }

    public void KeepAliveAsync(string aServiceName)
    {
      // The call runs on the thread pool and its response is discarded.
      ServiceMonitorClient.InvokeAsync((Action)(() => this.KeepAlive(new KeepAliveRequest() { ServiceName = aServiceName})));
    }

    protected override void Cleanup()
    {
      // Unregister also stops the executor when the names match; the Dispose that follows covers
      // the remaining cases.
      if (this.mMonitoredServiceName != null)
        this.Unregister(new UnregisterRequest() { ServiceName = this.mMonitoredServiceName});
      if (this.mKeepAliveExecutor != null)
        this.mKeepAliveExecutor.Dispose();
      base.Cleanup();
    }

    private R InvokeServer<T, R>(string aMethodName, T aRequest) where R : Response, new()
    {
      try
      {
        // Any exception is logged through ClientConnectionLogger and returned as a new R whose
        // Error wraps the exception text. An endpoint-not-found exception is logged as a throttled
        // warning, and any other exception as an error. The new() constraint allows that R to be
        // built.
        return this.Invoke<R>(aMethodName, new object[1]{ (object) aRequest});
      }
      catch (Exception ex)
      {
        ClientConnectionLogger.LogClientException(typeof (ServiceMonitorClient), aMethodName, ex);
        return new R() { Error = new System.ServiceModel.FaultException(ex.ToString())};
      }
    }

    private static void InvokeAsync(Action aAction)
    {
      // Exceptions are caught inside the work item because an unhandled exception on a pool thread
      // would end the process.
      System.Threading.ThreadPool.QueueUserWorkItem((WaitCallback) (aState =>
      {
        try
        {
          aAction();
        }
        catch (Exception ex)
        {
          Logger.Log(Level.Error, new Token(typeof (ServiceMonitorClient)), "Error occurred invoking an async operation:  {0}", new object[1]
          {
            (object) ex
          });
        }
      }));
    }
  }
}
