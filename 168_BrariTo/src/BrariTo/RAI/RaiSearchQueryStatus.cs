namespace BrariTo.RAI
{
    /// <summary>
    /// Complete, Cancelled and Failed are the end states of a search.
    /// </summary>
    public enum RaiSearchQueryStatus
    {
        /// <summary>
        /// 0x00 - Default state for a new search
        /// </summary>
        Initialization = 0x00,

        /// <summary>
        /// 0x01 - Search initiated and pending
        /// </summary>
        Queued = 0x01,

        /// <summary>
        /// 0x02 - Search process is setting up recall process
        /// </summary>
        SettingUp = 0x02,

        /// <summary>
        /// 0x03 - Search process is executing query on the call database
        /// </summary>
        Executing = 0x03,

        /// <summary>
        /// 0x04 - Search process is complete, client is retrieving results
        /// </summary>
        ReadingResults = 0x04,

        /// <summary>
        /// 0x05 - Search process has compelted and results retrieved
        /// </summary>
        Complete = 0x05,

        /// <summary>
        /// 0x06 - Search was cancelled. Need to manually stop a search
        /// </summary>
        Cancelled = 0x06,

        /// <summary>
        /// 0x07 - Search failed
        /// </summary>
        Failed = 0x07,

        /// <summary>
        /// 0x08 - Client requested to continue search with more defined results
        /// </summary>
        Continuing = 0x08
    }
}
