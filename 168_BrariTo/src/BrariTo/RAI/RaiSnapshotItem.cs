/*
 * Holds a call identifier and a device identifier as a pair; both are set only through the
 * internal constructor and cannot change afterwards.
 */
using BrariTo.Extensions;
using BrariTo.Interop;

namespace BrariTo.RAI
{
    /// <summary>
    /// Recording Snapshot Item
    /// </summary>
    public class RaiSnapshotItem
    {
        public uint CallId { get; private set; }
        ///<summary>
        /// Device identifier
        ///</summary>
        public uint DeviceId { get; private set; } 

        internal RaiSnapshotItem(uint callId, uint deviceId)
        {
            CallId = callId;
            DeviceId = deviceId;
        }
    }
}
