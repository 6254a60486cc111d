/*
 * Sets Internet Explorer compatibility mode for each process name given as a task parameter,
 * through an injected web utility. Every non-empty parameter value counts as a process name,
 * whatever its key. An empty list or any exception becomes an error message reported with warning
 * severity.
 */
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using DraleLio.Installer.Core.Utilities.Web;
using TaskParameter = jaltaRen.Configuration.TaskManagement.TaskParameter;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class SetInternetExplorerCompatibilityModeTask : BaseActionTask
    {
        #region Private Variables

        private readonly IWebUtility mWebUtility;
        #endregion

        #region Constructor

        public SetInternetExplorerCompatibilityModeTask( IWebUtility webUtility )
        {
            mWebUtility = webUtility;
        }

        public SetInternetExplorerCompatibilityModeTask() : this( new WebUtility() )
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// InitializeParameters replaces this with a new list on each run; it is null until the
        /// first run.
        /// </summary>
        public List<string> ProcessesToExempt { get; set; }

        #endregion

        #region Public Methods

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                InitializeParameters();

                if ( !ProcessesToExempt.Any() )
                {
                    Logger.Log( Level.Error, "No processes were supplied for setting IE compatibility mode." );
                    mErrors.AppendLine( "No processes were supplied for setting IE compatibility mode." );
                    // This return is inside the try, so the finally still runs
                    // ConfigureErrorDetail with the message just appended.
                    return;
                }

                // Names are not deduplicated, so a repeated value is set twice. An exception stops
                // the remaining names.
                foreach( var process in ProcessesToExempt )
                {
                    Logger.Log( Level.Debug, "Enabling Internet Explorer Compatibility mode for process: {0}", process );
                    mWebUtility.SetInternetExplorerCompatibilityModeForProcess( process );
                }
            }
            catch( Exception ex )
            {
                Logger.Log( Level.Error, "Exception caught while attempting to set IE compatibility mode: " + ex );
                // ProcessesToExempt is null when the exception came before InitializeParameters
                // assigned it on a first run, hence the null check before joining.
                mErrors.AppendLine(
                    string.Format(
                        "Unknown error occurred while attempting to set IE compatibility mode for one or more of the following: {0}. Please click Retry, and if the problem persists check the log for more details.",
                        ProcessesToExempt != null ? string.Join( ", ", ProcessesToExempt ) : null ) );
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }
        }

        private void InitializeParameters()
        {
            foreach( TaskParameter parameter in Parameters )
            {
                Logger.Log( this, Level.Debug, "Parameter: {0}, {1}", parameter.Key, parameter.Value );
            }

            ProcessesToExempt = new List<string>();
            
            // Keys are ignored, and null or empty values are dropped. For example, values "a.exe",
            // "" and "b.exe" give the list a.exe, b.exe.
            foreach( TaskParameter param in Parameters.Where( param => !String.IsNullOrEmpty( param.Value ) ) )
            {
                ProcessesToExempt.Add( param.Value );
            }
        }

        #endregion
    }
}
