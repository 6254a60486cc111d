/*
 * Notifies the enterprise configuration system that configuration changed, and reports the outcome
 * as the process exit code. Main sets up logging, then runs four steps in a fixed order: log in,
 * configure the client context, send the changed-entity notification, and sync YourSite. Each step
 * catches its own exceptions, logs them and returns false instead of throwing. On every such false
 * path the logger is also waited on, so Main can return -1 without flushing it again.
 */
using System;
using Settings = jaltaRen.BAL.Settings;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.ConfigChangeNotifier
{
    class Program
    {
        /// <summary>
        /// Returns 0 only when all four steps succeed and -1 otherwise. Logging is set up before
        /// the try so that failures in any step can be written to the logs directory.
        /// </summary>
        static int Main(string[] args)
        {
            Logger.Detailed.SetupStandardLogging(Settings.Common.LogsDir, Level.Debug);
            try
            {
                // The && chain short-circuits, so a later step runs only if every earlier one
                // returned true. For example, a failed login means the notification and sync are
                // never attempted.
                if (LoginToEnterpriseService() &&
                    ConfigureBusinessObjectsClientContext() &&
                    SendDirtyEntityNotification() &&
                    SyncYourSite())
                {
                    Logger.Log(Level.Info, "The system was successfully notified that configuration changes occured!");
                    Logger.Detailed.WaitUntilFinishedProcessing();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions that escape the steps' own handlers reach this catch, since each
                // step catches Exception itself.
                Logger.Log(Level.Error, "Error during load operation. {0}", ex);
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

            // Reached when a step returned false or an exception was caught above.
            return -1;
        }

        #region Private Methods
        /// <summary>
        /// Returns true only for LoginStatus.Success; any other status, or an exception from the
        /// login call, is logged and yields false.
        /// </summary>
        static bool LoginToEnterpriseService()
        {
            try
            {
                Logger.Log(Level.Debug, "Logging in to the Enterprise Service...");
                // The same enterprise address is used again when the client context is configured,
                // so both steps target one server.
                LoginStatus loginStatus = Authentication.Instance.LoginProcess(Settings.Common.EnterpriseIPAddress);
                if (loginStatus == LoginStatus.Success)
                {
                    Logger.Log(Level.Debug, "Successfully logged in to the Enterprise Service!");
                    return true;
                }
                Logger.Log(Level.Error, "Login failed. Login status: {0}",loginStatus.ToString());
                Logger.Detailed.WaitUntilFinishedProcessing();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error trying to login to Enterprise Service. {0}", e);
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

            return false;
        }

        static bool ConfigureBusinessObjectsClientContext()
        {
            try
            {
                Logger.Log(Level.Debug, "Configuring the Business Objects Client Context...");
                // The null is cast to UserIdentity so the compiler can pick the Configure overload
                // that takes that type.
                ClientContext.Configure(Settings.Common.EnterpriseIPAddress, (UserIdentity)null);
                Logger.Log(Level.Debug, "Successfully configured the Business Objects Client Context!");
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error trying to configure the Business Objects Client Context. {0}", e);
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

            return false;
        }

        static bool SendDirtyEntityNotification()
        {
            try
            {
                Logger.Log(Level.Debug, "Notifying the Enterprise Service that an entity was changed...");
                // The fully qualified name makes clear that Enterprise here is the type in the
                // BusinessObjects namespace.
                jaltaRen.Configuration.BusinessObjects.Enterprise.NotifyEntityChanged();
                Logger.Log(Level.Debug, "Successfully notified the Enterprise Service that an entity was changed!");
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error trying to send notification to the Enterprise Service... {0}", e);
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

            return false;
        }

        /// <summary>
        /// If the factory gives back null, this returns false without logging again, because
        /// GetEnterpriseConfigServiceClient has already logged that failure.
        /// </summary>
        static bool SyncYourSite()
        {
            try
            {
                EnterpriseConfigService client = GetEnterpriseConfigServiceClient();
                if (client != null)
                {
                    Logger.Log(Level.Debug, "Synchronizing YourSite via the config service client...");
                    client.SyncYourSite();
                    Logger.Log(Level.Debug, "Successfully synchronized YourSite via the config service client!");
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error trying to sync YourSite... {0}", e);
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

            return false;
        }

        /// <summary>
        /// Returns null both when the factory returns null and when it throws, so callers must
        /// check the result before using it.
        /// </summary>
        static EnterpriseConfigService GetEnterpriseConfigServiceClient()
        {
            try
            {
                Logger.Log(Level.Debug, "Creating a config service client...");
                EnterpriseConfigService client = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                if (client != null)
                {
                    Logger.Log(Level.Debug, "Successfully created a config service client!");
                }
                else
                {
                    Logger.Log(Level.Error, "Failed to create a config service client...");
                    Logger.Detailed.WaitUntilFinishedProcessing();
                }
                return client;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error trying to create a config service client... {0}", e);
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

            return null;
        }

        #endregion
    }
}
