using jaltaRen.EnterpriseServices.Configuration;

namespace jaltaRen.EnterpriseServices.Client.Configuration.Proxies
{
    /// <summary>
    /// Web service proxy for the Enterprise Configuration Service.
    /// </summary> 
    public class EnterpriseConfigServiceWebProxyEx : EnterpriseConfigServiceWebProxy
    { 
        #region Constructors

        /// <summary>
        /// Defines a new instance of the proxy using the default url.
        /// </summary>
        public EnterpriseConfigServiceWebProxyEx() {}

        #endregion
    }
}
