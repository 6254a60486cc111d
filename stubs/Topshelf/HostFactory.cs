// Stand-in for Topshelf: HostFactory.Run builds the service the configuration names, starts it
// in the console and stops it on Ctrl+C (or when the service asks to stop). Installing into the
// Windows service manager is not offered: the recovery and account settings are recorded only.
using System;
using System.Threading;

namespace Topshelf
{
    public enum TopshelfExitCode
    {
        Ok = 0,
        ServiceControlRequestFailed = 1,
        AbnormalExit = 2,
        NotRunningOnWindows = 11,
    }

    public interface ServiceControl
    {
        bool Start(HostControl hostControl);
        bool Stop(HostControl hostControl);
    }

    public interface HostControl
    {
        void RequestAdditionalTime(TimeSpan timeRemaining);
        void Stop();
        void Restart();
    }

    public class ServiceRecoveryConfigurator
    {
        public int RestartDelayMinutes { get; private set; } = -1;
        public bool CrashOnly { get; private set; }

        public ServiceRecoveryConfigurator RestartService(int delayInMinutes)
        {
            RestartDelayMinutes = delayInMinutes;
            return this;
        }

        public void OnCrashOnly() { CrashOnly = true; }
    }

    public class HostConfigurator
    {
        internal Func<ServiceControl> Factory;
        public string ServiceName { get; private set; }
        public string DisplayName { get; private set; }
        public string Description { get; private set; }
        public ServiceRecoveryConfigurator Recovery { get; } = new ServiceRecoveryConfigurator();

        public void SetServiceName(string name) { ServiceName = name; }
        public void SetDisplayName(string name) { DisplayName = name; }
        public void SetDescription(string description) { Description = description; }
        public void RunAsLocalSystem() { }

        public void Service<T>(Func<T> serviceFactory) where T : class, ServiceControl
        {
            Factory = serviceFactory;
        }

        public void EnableServiceRecovery(Action<ServiceRecoveryConfigurator> configure) { configure(Recovery); }
    }

    public static class HostFactory
    {
        public static TopshelfExitCode Run(Action<HostConfigurator> configure)
        {
            var config = new HostConfigurator();
            configure(config);
            if (config.Factory == null)
                throw new InvalidOperationException("No service was configured (Service<T>)");
            var host = new ConsoleHost(config);
            return host.Run();
        }

        class ConsoleHost : HostControl
        {
            readonly HostConfigurator mConfig;
            readonly ManualResetEvent mStop = new ManualResetEvent(false);
            bool mRestart;

            public ConsoleHost(HostConfigurator config) { mConfig = config; }

            public TopshelfExitCode Run()
            {
                ConsoleCancelEventHandler cancel = (s, e) =>
                {
                    e.Cancel = true;
                    mStop.Set();
                };
                Console.CancelKeyPress += cancel;
                try
                {
                    do
                    {
                        mRestart = false;
                        mStop.Reset();
                        var service = mConfig.Factory();
                        Console.WriteLine("{0}: starting (Ctrl+C to stop)", mConfig.DisplayName ?? mConfig.ServiceName);
                        if (!service.Start(this)) return TopshelfExitCode.ServiceControlRequestFailed;
                        mStop.WaitOne();
                        if (!service.Stop(this)) return TopshelfExitCode.ServiceControlRequestFailed;
                    } while (mRestart);
                    return TopshelfExitCode.Ok;
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    return TopshelfExitCode.AbnormalExit;
                }
                finally
                {
                    Console.CancelKeyPress -= cancel;
                }
            }

            public void RequestAdditionalTime(TimeSpan timeRemaining) { }
            public void Stop() { mStop.Set(); }

            public void Restart()
            {
                mRestart = true;
                mStop.Set();
            }
        }
    }
}
