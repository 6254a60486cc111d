/*
 * Exception type for failures while loading the site configuration dataset; it adds nothing to
 * Exception beyond passing message and inner exception through.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices
{
    public class DSYourSiteInternalDataLoadException : Exception
    {
        public DSYourSiteInternalDataLoadException()
        {
        }

        public DSYourSiteInternalDataLoadException(string mesage) : base(mesage)
        {
        }

        public DSYourSiteInternalDataLoadException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
