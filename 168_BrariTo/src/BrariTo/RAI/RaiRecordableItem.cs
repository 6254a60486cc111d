using BrariTo.Interop;
using BrariTo.Extensions;

namespace BrariTo.RAI
{
    /// <summary>
    /// Resentation of a recordable item in the RAI (CTM is RAI consumer )
    /// </summary>
    public sealed class RaiRecordableItem : IRecordableItem
    {
        /// <summary>
        /// The device identifier associated with the item.
        /// </summary>
        /// <remarks>The deviceId is the ID associated with a given device when the device is registered with the CTM service.
        /// The identifer can be used to configure a recordable item </remarks>
        public uint DeviceId { get; private set; }

        /// <summary>
        /// The state of the item
        /// </summary>
        /// <remarks>The Item will be removed clean so it can be configured, Clean is required before calling start recording</remarks>
        public RecordableItemState ItemState { get; private set;  }

        /// <summary>
        /// The current text associated with the item
        /// </summary>
        /// <remarks>The item text will show up in the configurator and should be used to identify the item</remarks>
        public string ItemText { get; private set;  }

        /// <summary>
        /// Describes if a configurator can configure the item.
        /// </summary>
        /// <remarks>If a recordable item cannot be configured, It is likely that it is a call reciever or an aggrigation deivce </remarks>
        public bool CanBeConfigured { get; private set; }

        /// <summary>
        /// The protocol the item belongs to (e.g. SIP or H323)
        /// </summary>
        /// <remarks>The protocol processor can be used to filter out specific types of devices. This is useful for advanced configuration scenarios. </remarks>
        public ProtocolProcessorID ProtocolProcessorId { get; private set; }

        /// <summary>
        /// Gets the Logical Recorder if the device is configured.
        /// </summary>
        public int LogicalRecorder { get; private set; }

        /// <summary>
        /// Built only inside this assembly; every property is set once here and cannot change
        /// afterwards.
        /// </summary>
        internal RaiRecordableItem(uint deviceId, RecordableItemState itemState, string itemText, bool canBeConfigured, ProtocolProcessorID protocolProcessorId, int logicalRecorder)
        {
            DeviceId = deviceId;
            ItemState = itemState;
            ItemText = itemText;
            CanBeConfigured = canBeConfigured;
            ProtocolProcessorId = protocolProcessorId;
            LogicalRecorder = logicalRecorder;
        }

        /// <summary>
        /// LogicalRecorder is not included in this text, so two items that differ only in logical
        /// recorder print the same.
        /// </summary>
        public override string ToString()
        {
            return string.Format("RaiRecordableItem - Device ID: {0}, Item State: {1}, Item Text: {2}, CanBeConfigured: {3}, Protocol Processor: {4}", DeviceId, ItemState, ItemText, CanBeConfigured, ProtocolProcessorId);
        }
    }
}
