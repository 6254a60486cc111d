using System;

namespace jaltaRen.Framework.Common.ServiceProcess
{
    //Special Type for informing controller that our service is disabled
    public class ServiceDisabledException : Exception
    {
        /// <summary>
        /// Carries no message or inner exception; the type alone is the signal.
        /// </summary>
        public ServiceDisabledException()
        {}
    }
}
