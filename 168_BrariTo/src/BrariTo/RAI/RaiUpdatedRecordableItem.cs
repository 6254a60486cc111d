using System;

namespace BrariTo.RAI
{
    /// <summary>
    /// Console update to a recordable item.
    /// </summary>
    public sealed class RaiUpdatedRecordableItem
    {
        /// <summary>
        /// Device ID of the item being updated
        /// </summary>
        public uint DeviceID { get; private set; }

        /// <summary>
        /// The updated state of the item.
        /// </summary>
        public RecordableItemState ItemState { get; private set; }

        /// <summary>
        /// Carries only the device id and its new state; other item details must be requested
        /// again.
        /// </summary>
        public RaiUpdatedRecordableItem(uint deviceID, RecordableItemState itemState)
        {
            DeviceID = deviceID;
            ItemState = itemState;
        }
    }
}
