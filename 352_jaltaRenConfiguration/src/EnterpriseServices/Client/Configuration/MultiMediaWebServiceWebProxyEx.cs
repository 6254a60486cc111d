/*
 * Adds IMultiMediaService to the generated multimedia web service proxy, declaring no members of
 * its own.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
    public class MultiMediaWebServiceWebProxyEx : MultiMediaWebServiceWebProxy, IMultiMediaService
    {
        #region IMultiMediaService
        #endregion
    }
}
