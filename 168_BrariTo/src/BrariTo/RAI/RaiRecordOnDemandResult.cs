namespace BrariTo.RAI
{
    /// <summary>
    /// Ok is 1, not 0; a zeroed result reads as UndefinedError.
    /// </summary>
    public enum RaiRecordOnDemandResult
    {
        /// <summary>
        /// default state for a failing command
        /// </summary>
        UndefinedError = 0,

        /// <summary>
        /// command has been processed successfully
        /// </summary>
        Ok = 1,

        /// <summary>
        /// error state indicating an incorrectly filled data structure for the command
        /// </summary>
        UnexpectedAction = 2,

        /// <summary>
        /// device not available to archive on demand
        /// </summary>
        NotAvailable = 3,

        /// <summary>
        /// lacking licence for RecordOnDemand for device
        /// </summary>
        NotLicensed = 4,

        /// <summary>
        /// user account does not have permission to configure for this device
        /// </summary>
        NoPermission = 5,
		
        /// <summary>
		/// No comms with recorder due to exception / timeout
		/// </summary>
        RecorderCommsError = 6
    }
}
