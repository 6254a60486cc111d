/*
 * Alarm action kinds with explicit values, from Email at 0 to Value at 7.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Alarms.Common
{
    public enum AlarmActionType
    {
        Email = 0,
        ForegroundColor = 1,
        BackgroundColor = 2,
        Sound = 3,
        Notification = 4,
        BringToFront = 5,
        MakeBusy = 6,
        Value = 7
    }
}
