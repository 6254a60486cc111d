/*
 * Decides whether the installer is running in a High Availability environment by checking whether
 * any service named in the HighAvailabilityServices setting is installed, and records the result
 * in GlobalData.ConfigurationData.IsHighAvailability. Uninstall runs and client deployments skip
 * the check. Errors are reported through mErrors and always surface with Warning severity.
 */
#region Using Directives


#region .NET
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
#endregion // .NET

#region Third Party

#endregion // Third Party

#region jaltaRen




#endregion // jaltaRen

#region Project
using jaltaRen.Configuration.TaskManagement;

using Logger = jaltaRen.Framework.Common.Logging.Logger;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.ServiceProcess;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Framework.Common.Collections;
#endregion Project
#endregion Using Directives

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
	public class CheckHighAvailabilityTask : BaseActionTask
	{
		public CheckHighAvailabilityTask()
			: this(new ServiceInstallerFactory())
		{

		}

		public CheckHighAvailabilityTask(IServiceInstallerFactory serviceControllerFactory)
		{
			mServiceInstaller = serviceControllerFactory.Create();
		}
		#region Public Members

		public override void Process()
		{
			ClearErrorDetail();
			try
			{
				if (GlobalData.ConfigurationData.UninstallMode)
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Uninstall detected - High Availability check irrelevant");
					return;
				}

                if (GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Client)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Client deployment mode detected - High Availability check irrelevant");
                    return;
                }

                // The flag is only ever set to true here and never reset to false, so a value that
                // is already true stays true. One log line is written for each installed service
                // that matches.
                HighAvailabilityServicesList.ForEach(svc =>
                    {
                        if (mServiceInstaller.IsServiceInstalled(svc))
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "A High Availability environment has been detected.");
                            GlobalData.ConfigurationData.IsHighAvailability = true;
                        }
                    });
			}
			catch (Exception ex)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, ex);
				mErrors.AppendLine("There was an unknown error while attempting to check your environment for High Availability. Please click Retry, and if the problem persists check the log for more details.");
			}
			finally
			{
				// Runs on every path, including the early returns, so the error detail is always
				// configured; severity is fixed at Warning.
				ConfigureErrorDetail(ErrorSeverity.Warning);
			}
		}
        #endregion

        /// <summary>
        /// Read once from application settings when the type is first used, so later changes to the
        /// setting are not seen by this task.
        /// </summary>
        private static readonly IEnumerable<string> HighAvailabilityServicesList = Settings.Default.HighAvailabilityServices.Cast<string>().ToList();
        private readonly IServiceInstaller mServiceInstaller;
    }
}
