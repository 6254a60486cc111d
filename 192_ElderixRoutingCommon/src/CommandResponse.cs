/*
 * Enumerates command outcomes; Success is 0, so an unset value reads as Success.
 */
namespace Elderix.Routing.Common
{
    public enum CommandResponse
    {
        Success,
        Timeout,
        Failure,
        UserBusy,
        Abandoned,
        UserUnknown,
        UserDeclined,
        UserNotAnswered,
        CertificateExpired,
        StateNotSupported
    }
}
