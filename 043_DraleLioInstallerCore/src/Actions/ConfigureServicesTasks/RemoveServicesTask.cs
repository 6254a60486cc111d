/*
 * Uninstalls the services named by the task's parameter keys, all in parallel through one shared
 * service installer. Each failure is caught inside the parallel body and wrapped so that it
 * carries the service name. The failures are queued, then rethrown together as one
 * AggregateException after the loop. The handler turns each one into a line of user-facing error
 * text. Errors are finally configured with warning severity.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceProcess;
using System.Threading.Tasks;
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceMonitoring;
using jaltaRen.Framework.Common.ServiceProcess;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    public class RemoveServicesTask : BaseActionTask
    {
        private readonly IServiceInstaller mServiceInstaller;

        public RemoveServicesTask() : this(new ServiceInstallerFactory())
        {
            mServiceInstaller = new ServiceInstallerFactory().Create();
        }

        public RemoveServicesTask(IServiceInstallerFactory serviceInstallerFactory)
        {
            mServiceInstaller = serviceInstallerFactory.Create();
        }

        public override void Process()
        {            
            ClearErrorDetail();
            try
            {
                Logger.Log(Level.Debug, "Begun RemoveServicesTask");
                // The queue must be thread-safe because the lambda runs on several threads at
                // once; the error text itself is only appended after the loop, on the calling
                // thread.
                var exceptions = new ConcurrentQueue<Exception>();

                Parallel.ForEach(Parameters, x =>
                {
                    try
                    {                        
                        // A null or empty key is skipped silently rather than passed to the
                        // installer.
                        if (!string.IsNullOrEmpty(x.Key))
                        {
                            mServiceInstaller.UninstallScService(x.Key);
                        }
                         
                    }
                    catch (Exception ex)
                    {
                        // The failure is rewrapped as an ArgumentException whose ParamName is the
                        // service key, which is how the handler below recovers the name; only the
                        // message is kept, not the original exception.
                        exceptions.Enqueue(new ArgumentException(ex.Message, x.Key));
                    }
                });

                if (!exceptions.IsEmpty)
                {
                    // The body catches everything, so Parallel.ForEach itself does not throw for
                    // these failures; they are raised here manually to reach the
                    // AggregateException handler.
                    throw new AggregateException(exceptions);
                }
            }
            catch (AggregateException e)
            {
                // For example, if services A and B both fail, two lines are added: "Could not
                // remove service A" and "Could not remove service B".
                foreach (var ex in e.InnerExceptions)
                {
                    if (ex is ArgumentException)
                    {
                        Logger.Log(Level.Error, ex);
                        mErrors.AppendLine("Could not remove service " + (ex as ArgumentException).ParamName);
                    }
                    else
                    {
                        Logger.Log(Level.Error, "Exception caught while attempting to remove service. Exception: {0}", ex);
                        mErrors.AppendLine($"Error occurred while attempting to remove services. Please click Retry, and if the problem persists check the log for more details.");
                    }
                }
            }
            catch (Exception e)
            {
                // This handler runs only for failures outside the per-service catch, such as an
                // error from Parallel.ForEach or from Parameters itself.
                Logger.Log(Level.Error, "Exception caught while attempting to remove services. Exception: {0}", e);
                mErrors.AppendLine($"Error occurred while attempting to remove services. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // The finally block runs on every path, so errors gathered by either catch are
                // configured at warning severity.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }            
            Logger.Log(Level.Debug, "Completed RemoveServicesTask");
        }

    }

}
