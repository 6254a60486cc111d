namespace BrariTo.RAI
{
    /// <summary>
    /// Representation of a channel name and it's assosiated deviceId
    /// </summary>
    public sealed class RaiChannelName
    {
        /// <summary>
        /// Values are stored as passed, with no check on the id or on a null or empty name.
        /// </summary>
        public RaiChannelName(uint deviceId, string channelName)
        {
            DeviceId = deviceId;
            ChannelName = channelName;
        }

        /// <summary>
        /// The device identifier assosiated with the item
        /// </summary>
        /// <remarks>The deviceId is the ID assosiated with a given device when the device is registered with the CTM service.
        /// This id is similar to the recordable item device id</remarks>
        public uint DeviceId { get; private set; }

        /// <summary>
        /// The currently set channel name
        /// </summary>
        public string ChannelName { get; private set; }
    }
}
