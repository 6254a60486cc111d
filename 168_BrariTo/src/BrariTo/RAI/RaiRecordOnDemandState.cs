namespace BrariTo.RAI
{
    using System;

    /// <summary>
    /// Flag values that can be combined.
    /// </summary>
    [Flags]
    public enum RaiRecordOnDemandState
    {
        /// <summary>
        /// indicates when the device can not be archived on demand via the recorder
        /// </summary>
        NotAvailable = 0x1,

        /// <summary>
        /// indicates the audio for a device is not archived
        /// </summary>
        Discard = 0x2,

        /// <summary>
        /// indicates the audio for a device is archived, for a fixed period of time if configure as temporary
        /// </summary>
        Record = 0x4
    }
}
