/*
 * Direction of a recorded call; CallRecordCollection writes it to tables as text.
 */
namespace jaltaRen.CallRecording
{
    public enum CallDirection
    {
        Incoming = 0,
        Outgoing = 1,
        Unknown = 2,
    }
}
