/*
 * Creates an HTTP proxy whose requests resolve under miccconfig/api/v1/ on the enterprise host,
 * and logs the resulting base address at Info level.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    using jaltaRen.Framework.Common.Logging;

    public class DralelioConfigProxy: ProxyBase
    {
        public DralelioConfigProxy() : base("miccconfig/api/v1/")
        {
            Logger.Log(this, Level.Info, "Created {0} with base URI [{1}]", typeof(DralelioConfigProxy), mHttpClient.BaseAddress);
        }
    }
}
