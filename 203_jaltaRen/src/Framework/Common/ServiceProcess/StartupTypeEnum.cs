/*
 * Service startup types; Automatic is 0 and the rest follow as 1 to 3.
 */
namespace jaltaRen.Framework.Common.ServiceProcess
{
    public enum StartupTypeEnum
    {
        Automatic = 0,
        Manual,
        Disabled,
        Error
    }
}
