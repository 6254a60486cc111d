namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    using jaltaRen.Framework.Common.Logging;

    public class RenvoVikProxy : ProxyBase
    {
        /// <summary>
        /// All requests are sent relative to renvovik/api/v1/ on the enterprise host.
        /// </summary>
        public RenvoVikProxy() : base("renvovik/api/v1/")
        {
            Logger.Log(this, Level.Debug, "Created {0} with base URI [{1}]", typeof(RenvoVikProxy), mHttpClient.BaseAddress);
        }
    }
}
