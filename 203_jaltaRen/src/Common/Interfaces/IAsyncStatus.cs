/*
 * Lets callers poll asynchronous work for completion, errors and status text.
 */
namespace jaltaRen.Common.Interfaces
{
    public interface IAsyncStatus
    {
        bool HasErrors { get; }
        bool IsComplete { get; }
        string GetCurrentStatus();
        string GetLastError();               
    }
}
