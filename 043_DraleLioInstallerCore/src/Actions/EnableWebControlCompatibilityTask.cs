/*
 * Turns on Internet Explorer compatibility mode for two fixed executable names through an injected
 * IE utility, and does nothing during uninstall. Any exception is turned into a retry message with
 * warning severity instead of propagating.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;

namespace DraleLio.Installer.Core.Actions
{
    public class EnableWebControlCompatibilityTask : BaseActionTask
    {
        #region Private Variables

        private readonly IInternetExplorerUtils mInternetExplorerUtils;
        #endregion

        #region Constructor

        public EnableWebControlCompatibilityTask( IInternetExplorerUtils aInternetExplorerUtils )
        {
            mInternetExplorerUtils = aInternetExplorerUtils;
        }

        public EnableWebControlCompatibilityTask( ) : this( new InternetExplorerUtils() )
        {
        }

        #endregion

        #region Public Methods

        public override void Process()
        {
            Logger.Log(Level.Debug, "Started Enable Web Control Compatibility Task");

            ClearErrorDetail();

            // This return comes before the try, so ConfigureErrorDetail is not called on the
            // uninstall path.
            if ( GlobalData.ConfigurationData.UninstallMode )
            {
                Logger.Log( Level.Debug, "This action will not be performed during uninstall run." );
                return;
            }

            try
            {
                Logger.Log( Level.Debug, "Enabling web control compatibility." );
                // Both calls share one try, so if the first throws, the second process is not set.
                mInternetExplorerUtils.SetInternetExplorerCompatibilityModeForProcess( "Ignite.exe" );
                mInternetExplorerUtils.SetInternetExplorerCompatibilityModeForProcess( "YourSiteExplorer.exe" );
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, "Failed to enable web control compability: {0}", ex );
                mErrors.AppendLine(
                    "Exception caught while attempting to enable web compatibility for Ignite and YourSiteExplorer. Please click Retry, and if the problem persists check the log for more details." );
            }
            finally
            {
                // This is reached after success or failure within the try, and passes warning
                // severity along with whatever mErrors now holds.
                ConfigureErrorDetail( ErrorSeverity.Warning, null );
            }

            Logger.Log(Level.Debug, "Finished Enable Web Control Compatibility Task");
        }
        #endregion

    }
}
