/*
 * Implements the IIS preload hook with an empty Preload that ignores its parameters.
 */
using System.Web.Hosting;

namespace Elderix.RenvoVik.Infrastructure
{
    public class IISPreload : IProcessHostPreloadClient
    {
        public void Preload(string[] parameters)
        {
        }
    }
}
