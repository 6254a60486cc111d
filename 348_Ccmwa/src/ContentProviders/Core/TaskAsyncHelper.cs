using System.Threading.Tasks;

namespace Ccmwa.ContentProviders.Core
{
    /// <summary>
    /// Completed tasks for the content providers that answer at once.
    /// </summary>
    public static class TaskAsyncHelper
    {
        public static Task<T> FromResult<T>(T value)
        {
            return Task.FromResult(value);
        }
    }
}
