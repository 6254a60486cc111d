/*
 * Byte-sized adherence record operations; the default value 0 is Created.
 */
namespace jaltaRen.Realtime
{
    public enum AdherenceRecordsOperation : byte
    {
        Created = 0,
        Closed = 1,
        ReOpened = 2,
        Removed = 3,
        Snapshot = 4,
    }
}
