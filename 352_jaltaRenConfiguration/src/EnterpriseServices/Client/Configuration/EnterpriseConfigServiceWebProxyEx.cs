/*
 * Extends the configuration service web proxy without adding any members.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
    public class EnterpriseConfigServiceWebProxyEx: EnterpriseConfigServiceWebProxy
    {
    }
}
