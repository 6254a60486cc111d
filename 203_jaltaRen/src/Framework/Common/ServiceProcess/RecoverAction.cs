/*
 * Service failure recovery actions, matching the Windows SC_ACTION_TYPE codes 0 to 3.
 */
namespace jaltaRen.Framework.Common.ServiceProcess
{
    public enum RecoverAction
    {
        None = 0,
        Restart = 1,
        Reboot = 2,
        RunCommand = 0x3
    }
}
