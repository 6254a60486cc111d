/*
 * Mute state: off 0, on 1, or unavailable 2.
 */
namespace jaltaRen.WinForms.SoftPhone
{
    public enum PF_SOFTPHONE_MUTESTATE
    {
        MUTE_OFF = 0,
        MUTE_ON = 1,
        MUTE_UNAVAILABLE = 2,
    }
}
