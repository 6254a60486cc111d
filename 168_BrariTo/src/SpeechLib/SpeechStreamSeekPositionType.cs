/*
 * Gives seek origins the values 0, 1 and 2 in order: start, current position and end.
 */
using System.Runtime.InteropServices;

namespace SpeechLib
{
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechStreamSeekPositionType")]
    public enum SpeechStreamSeekPositionType
    {
        SSSPTRelativeToStart,
        SSSPTRelativeToCurrentPosition,
        SSSPTRelativeToEnd
    }
}
