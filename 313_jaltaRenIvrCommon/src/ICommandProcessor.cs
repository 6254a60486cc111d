/*
 * Contract for anything that takes a TelephonyRequest and returns a TelephonyResponse.
 */
namespace jaltaRen.Ivr.Common
{
    public interface ICommandProcessor
    {
        TelephonyResponse ExecuteCommand(TelephonyRequest request);
    }
}
