namespace BrariTo.RAI
{
    /// <summary>
    /// Reports a new state and mode for one record-on-demand item, identified by device id.
    /// </summary>
    public sealed class RaiUpdatedRecordOnDemandItem
    {
        public RaiUpdatedRecordOnDemandItem(uint deviceID, RaiRecordOnDemandState state, RaiRecordOnDemandMode mode)
        {
            DeviceID = deviceID;
            State = state;
            Mode = mode;
        }

        /// <summary>
        /// The updated items device ID.
        /// </summary>
        public uint DeviceID { get; private set; }

        /// <summary>
        /// The updated state of the item.
        /// </summary>
        public RaiRecordOnDemandState State { get; private set; }

        /// <summary>
        /// The updated mode of the item.
        /// </summary>
        public RaiRecordOnDemandMode Mode { get; private set; }
    }
}
