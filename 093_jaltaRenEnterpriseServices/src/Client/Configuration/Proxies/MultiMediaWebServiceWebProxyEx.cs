using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.EnterpriseServices.Client.Configuration.Proxies
{
    /// <summary>
    /// Implementation of the IMultiMediaService for the MultiMedia WebService
    /// </summary> 
    public class MultiMediaWebServiceWebProxyEx : MultiMediaWebServiceWebProxy, IMultiMediaService
    {
        #region Constructors

        /// <summary>
        /// Defines a new instance of the proxy using the default url.
        /// </summary>
        public MultiMediaWebServiceWebProxyEx() { }

        #endregion
    }
}
