using BrariTo.CTI;
using static BrariTo.CTI.CTICmds;
using System;

namespace BrariTo
{

    /// <summary>
    /// Defines a device that can be recorded used in the Console and the driver
    /// </summary>
    public interface IRecordableItem
    {
        /// <summary>
        /// The unique Device ID of the device this could be identical to the number in the hardware or 
        /// call to Console and is therefore not restricted to 0..N
        /// </summary>
		uint DeviceId { get; }

        /// <summary>
        /// The state of teh device.
        /// </summary>
		RecordableItemState ItemState { get; }

        /// <summary>
        /// The text which would be shown in the console live call panel
        /// </summary>
		string ItemText { get; }

        /// <summary>
        /// If the device can be configured or not alternatively if it
        /// is shown grayed out and cannot be selected.
        /// </summary>
		Boolean CanBeConfigured { get; }

        /// <summary>
        /// The type of hardware this device represents
        /// </summary>
        ProtocolProcessorID ProtocolProcessorId { get; }

        /// <summary>
        /// LOGICAL_RCD returned by the CTI as of v8.2.1
        /// </summary>
        int LogicalRecorder { get; }
        

    }

}
