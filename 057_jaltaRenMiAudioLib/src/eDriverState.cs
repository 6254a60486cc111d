/*
 * Bit flags: 0x01 playing, 0x10 recording, 0x11 both at once.
 */
namespace jaltaRen.MiAudioLib
{
    internal enum eDriverState
    {
        Waiting = 0,
        Playing = 1,
        Recording = 0x10,
        PlayingAndRecording = 0x11
    }
}
