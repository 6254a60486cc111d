/*
 * Stream kinds, SMDR or ACD, and system tray notification events from Hiding through Disposing,
 * all with fixed values.
 */
namespace jaltaRen.WinForms.Controls
{
    public enum StreamType
    {
        SMDR = 0,
        ACD = 1
    }

    public enum SystemTrayNotificationEventType
    {
        Hiding = 0,
        Showing = 1,
        StartingAnimation = 2,
        StopingAnimation = 3,
        IconChanged = 4,
        Disposing = 5
    }
}
