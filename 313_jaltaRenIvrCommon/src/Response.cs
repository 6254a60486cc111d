/*
 * Failure outcomes: a failed tap, or a call that does not exist.
 */
namespace jaltaRen.Ivr.Common
{
    public enum Response
    {
        TapFailed,
        CallDoesNotExist
    }
}
