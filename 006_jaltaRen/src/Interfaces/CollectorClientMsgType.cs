namespace jaltaRen.Interfaces
{
    /// <summary>
    /// From a Source enumerator connected to a collector.
    /// </summary>
    public enum CollectorClientMsgType : int
    {
        /// <summary>
        /// Implicit values start at 0, so these messages take their numbers from their order; add
        /// new ones just before MaxClientMsgType.
        /// </summary>
        Login,
        Logout,
        WatchDog,
        /// <summary>
        /// Has aNewRecord in the data field of the clientMsg object.
        /// </summary>
        NewRecord,
        /// <summary>
        /// Start of buffered record transfer
        /// </summary>
        BufferedRecordsStart,
        /// <summary>
        /// One of the backbuffer records in the data field of the client msg object.
        /// </summary>
        BufferedRecord,
        /// <summary>
        /// End of backbuffer record transfer.
        /// </summary>
        BufferedRecordsEnd,
        DeviceControlRC,
        QueueControlRC,
        MitaiIPAddress,
        Alarm,
        DataBlock,
        ConnectionStatus,
        /// <summary>
        /// Requests the desired snapshot query, for a specified data specified in the data field of the clientMsg object.
        /// </summary>
        /// <remarks>
        /// see <see cref="DataSnapshotQuery"/>
        /// </remarks>
        DeviceSnapShotQuery,
        /// <summary>
        /// Requests a state query on a device, specified in the data field of the clientMsg object.
        /// </summary>
        DeviceFeatureStateQuery,
        /// <summary>
        /// Upper bound of 1000 on message type values; new types must stay below it.
        /// </summary>
        MaxClientMsgType = 1000
    }
}
