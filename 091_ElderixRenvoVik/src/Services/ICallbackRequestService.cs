/*
 * Declares one operation that audits in-progress callback requests, returning an integer.
 */
namespace Elderix.RenvoVik.Services
{
    public interface ICallbackRequestService
    {
        int AuditInProgressCallbackRequests();
    }
}
