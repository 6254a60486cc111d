/*
 * Holds the file name of the beep recording.
 */
namespace jaltaRen.Ivr.Common
{
    public static class PromptConstants
    {
        public const string cFilenameBeep  = "beep.wav";
    }
}
