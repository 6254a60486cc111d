namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
    using System;
    using jaltaRen.Configuration.EnterpriseServices.Management;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Types;

    /// <summary>
    /// Process controller proxy (start, stop, restart and list the server processes); every call retries
    /// through the base class and turns any exception into an error response instead of throwing.
    /// </summary>
    public class ProcessControllerService : ServiceProxyBase<IProcessControllerService>, IProcessControllerService
    {
        // The server class, named by its interface's namespace and assembly so that the proxy does
        // not need the server code built beside it.
        private static readonly string serviceName = typeof(IProcessControllerService).Namespace + ".ProcessControllerService, " + typeof(IProcessControllerService).Assembly.GetName().Name;

        public ProcessControllerService() : this(ProxyHelper.GetCurrentTransport()) { }

        public ProcessControllerService(ProxyTransport transport) : base(transport) { }

        protected override string ServerType { get { return serviceName; } }

        public StartResponse Start(StartRequest request) { return Call(() => InnerChannel.Start(request)); }

        public StopResponse Stop(StopRequest request) { return Call(() => InnerChannel.Stop(request)); }

        public RestartResponse Restart(RestartRequest request) { return Call(() => InnerChannel.Restart(request)); }

        public GetProcessesResponse GetProcesses(GetProcessesRequest request) { return Call(() => InnerChannel.GetProcesses(request)); }

        private EventHandler<RestartProcessEventArgs> mRestartProcessHandler;
        private Communications.RemoteEvent mRestartProcessEvent;

        /// <summary>
        /// Raised when the server asks a process to restart (the restartprocess remote event).
        /// </summary>
        public event EventHandler<RestartProcessEventArgs> RestartProcess
        {
            add { Communications.RemoteEventUtil.AddEvent(value, ref mRestartProcessHandler, ref mRestartProcessEvent, RestartProcessEventReceived, "http://www.jaltaren.com/events/restartprocess.evt"); }
            remove { Communications.RemoteEventUtil.RemoveEvent(value, ref mRestartProcessHandler, ref mRestartProcessEvent, RestartProcessEventReceived); }
        }

        private void RestartProcessEventReceived(object sender, Communications.ReceivedEventArgs args)
        {
            var handler = mRestartProcessHandler;
            if (handler != null) handler(this, Communications.RemoteEventUtil.GetEventArgs<RestartProcessEventArgs>(args));
        }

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
