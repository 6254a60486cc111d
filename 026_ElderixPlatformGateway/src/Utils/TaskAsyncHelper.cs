using System.Threading.Tasks;

namespace Elderix.PlatformGateway.Utils
{
    /// <summary>
    /// Completed tasks for the platform endpoints whose start and stop finish at once.
    /// </summary>
    public static class TaskAsyncHelper
    {
        public static readonly Task Empty = Task.FromResult<object>(null);
    }
}
