/*
 * Service kinds numbered 0 to 3 in order, with Avaya fixed at 4.
 */
namespace jaltaRen.Ivr.Common
{
    public enum TelephonyServiceType
    {
        Messaging,
        Callback,
        UPiQ,
        Unknown,
        Avaya = 4
    }
}
