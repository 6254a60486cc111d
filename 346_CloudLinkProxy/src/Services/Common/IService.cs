/*
 * Lifecycle contract: a name, a stop priority, a running flag, and async start, stop and restart.
 */
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.Common
{
    public interface IService
    {
        string Name { get; }

        int StopPriority { get; }

        bool IsRunning { get; }

        Task Start();

        Task Stop();

        Task Restart();
    }
}
