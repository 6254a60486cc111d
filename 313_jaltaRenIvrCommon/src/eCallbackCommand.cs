/*
 * Callback commands: Initialize, Completed, or UNKNOWN at -1.
 */
namespace jaltaRen.Ivr.Common
{
    public enum eCallbackCommand
    {
        UNKNOWN = -1,

        Initialize = 0,

        Completed = 1
    }
}
