/*
 * Internal value object that reduces start and stop requests to one shape: a list of process names
 * plus a flag to use the local processes. The static factories copy these two fields from the
 * source request, and the constructor can also be called directly.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    internal class ProcessRequest
    {
        #region Static methods
        public static ProcessRequest CreateFrom(StartRequest aRequest)
        {
            AssertNotNull(aRequest);
            // StartAllLocalServices becomes UseLocalProcesses, as StopAllLocalProcesses does in
            // the stop factory.
            return new ProcessRequest(aRequest.Processes, aRequest.StartAllLocalServices);
        }

        public static ProcessRequest CreateFrom(StopRequest aRequest)
        {
            return new ProcessRequest(aRequest.Processes, aRequest.StopAllLocalProcesses);
        }
        #endregion

        #region Constructors
        public ProcessRequest(List<string> aProcesses, bool aUseLocalProcesses)
        {
            // Stores the caller's list reference, so later changes to that list show through
            // Processes.
            Processes = aProcesses;
            UseLocalProcesses = aUseLocalProcesses;
        }
        #endregion

        #region Properties
        public List<string> Processes { get; set; }
        public bool UseLocalProcesses { get; set; }
        #endregion

        #region Private methods
        /// <summary>
        /// Takes the Request base type, so any request message can be checked; the exception names
        /// the parameter aRequest.
        /// </summary>
        private static void AssertNotNull(Request aRequest)
        {
            if (aRequest == null)
            {
                throw new ArgumentNullException("aRequest");
            }
        }
        #endregion
    }
}
