/*
 * Plugs into IIS process-host preloading; Preload ignores its parameters and returns.
 */
using System.Web.Hosting;

namespace Elderix.DralelioConfig.Infrastructure
{
    public class IISPreload : IProcessHostPreloadClient
    {
        public void Preload(string[] parameters)
        {
        }
    }
}
