/*
 * Declares one asynchronous shutdown step that reports a bool outcome.
 */
using System.Threading.Tasks;

namespace Elderix.Routing.Common.Interfaces
{
    public interface IShutdown
    {
        Task<bool> Shutdown();
    }
}
