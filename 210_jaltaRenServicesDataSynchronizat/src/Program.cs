/*
 * Chooses between running as a Windows service and as an interactive window. With no arguments it
 * hands a ServiceMain to ServiceBase.Run. With any arguments it opens Mainform, and if one of them
 * is "/run:direct" it first switches proxy transport and mode. Before either path it lets the OS
 * pick the TLS protocol, hooks the unhandled-exception handler and starts configuration watching.
 * That handler tries to send an error report within a bounded wait, then always logs the exception
 * at Alert level.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Services.DataSynchronizationService.Properties;

namespace jaltaRen.Services.DataSynchronizationService
{
    static class Program
    {
        /// <summary>
        /// Main Entry Point
        /// </summary>
        /// <param name="aArgs">Program arguments</param>
        static void Main( string[] aArgs )
        {
            // SystemDefault leaves the choice of TLS version to the operating system rather than
            // fixing one here.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            // Hooked before the service or form starts, so failures during their startup also
            // reach the handler.
            AppDomain.CurrentDomain.UnhandledException += appDomain_UnhandledException;
            Settings.Default.WatchConfiguration();
            
            // No arguments: run as a service
            if ( aArgs.IsNullOrEmpty() )
            {
                // Blocks until the service control manager stops the service.
                ServiceBase.Run( new ServiceMain() );
                return;
            }

            // Otherwise: run in forms mode

            // Check proxy settings
            if ( aArgs.Any( aArg => string.Equals( aArg, "/run:direct", StringComparison.InvariantCultureIgnoreCase ) ) )
            {
                // The switch may appear anywhere among the arguments and is matched ignoring case,
                // so "/RUN:DIRECT" also applies.
                ProxyHelper.SetProxyTransport( ProxyTransport.Webservice );
                ProxyHelper.SetProxyMode( ProxyMode.Proxy );
            }

            // Run
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault( false );
            System.Windows.Forms.Application.Run( new Mainform() );
        }

        static void appDomain_UnhandledException( object sender, UnhandledExceptionEventArgs e )
        {
            // ExceptionObject need not be an Exception; in that case ex is null and the second log
            // branch is taken.
            var ex = e.ExceptionObject as Exception;
            try
            {
                // Only if we were able to get AutoSend setting
                if ( ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled() )
                {
                    // Wait(8000) caps the report at eight seconds, so a hung send cannot stall the
                    // handler. Its true/false result is ignored.
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport( ex, "" ).Wait( 8000 );
                }
            }

            // Ignore any errors related to error reporting
            catch
            {
            }

            // Logging runs whether or not reporting succeeded, because the empty catch above
            // swallows any reporting failure.
            if ( ex != null )
            {
                Logger.Log( Level.Alert, "UNHANDLED EXCEPTION {0}", ex );
            }
            else
            {
                Logger.Log( Level.Alert, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type" );
            }

        }
    }
}
