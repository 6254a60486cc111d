/*
 * Reduces start and stop requests to one shape: a list of process names plus a flag for acting on
 * all local processes. Code that handles either request can then work from this one type.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    /// <summary>
    /// Used to centralize building requests of what to process
    /// </summary>
    internal class ProcessRequest
    {
        #region Requests
        /// <summary>
        /// Throws ArgumentNullException for a null request before it reads Processes and
        /// StartAllLocalServices.
        /// </summary>
        public static ProcessRequest CreateFrom( StartRequest aRequest )
        {
            AssertNotNull( aRequest );
            return (new ProcessRequest( aRequest.Processes, aRequest.StartAllLocalServices ));
        }

        /// <summary>
        /// Maps the stop request's StopAllLocalProcesses onto UseLocalProcesses.
        /// </summary>
        public static ProcessRequest CreateFrom( StopRequest aRequest )
        {
            return (new ProcessRequest( aRequest.Processes, aRequest.StopAllLocalProcesses ));
        }

        #endregion //Requests

        public ProcessRequest( List<String> aProcesses, bool aUseLocalProcesses )
        {
            // Keeps the list by reference, so later changes to the source request's list also show
            // here.
            Processes = aProcesses;
            UseLocalProcesses = aUseLocalProcesses;
        }

        #region Properties
        public List<String> Processes { get; set; }
        public bool UseLocalProcesses { get; set; }
        #endregion //Properties

        #region Assertions

        private static void AssertNotNull( jaltaRen.Configuration.EnterpriseServices.Messages.Request aRequest )
        {
            if (aRequest == null)
            {
                throw new ArgumentNullException( "aRequest" );
            }
        }
        #endregion //Assertions
    }
}
