namespace BrariTo.RAI
{
    /// <summary>
    /// Implicit values run from 0 to 7.
    /// </summary>
    public enum RaiSearchErrorReason
    {
        /// <summary>
        /// The criteria defined failed.
        /// </summary>
        CriteriaFailed = 0,

        /// <summary>
        /// The database on which the search has been executed has failed.
        /// </summary>
        DatabaseFailed,

        /// <summary>
        /// Communication failed between the recorder and Replay workstations.
        /// </summary>
        CommsError,

        /// <summary>
        /// The Replay client has lost its connection to the recorder.
        /// </summary>
        ConnectionDown,

        /// <summary>
        /// A message timeout has been triggered.
        /// </summary>
        MessageTimeout,

        /// <summary>
        /// A message error has occurred.
        /// </summary>
        MessageError,

        /// <summary>
        /// An internal error has occurred.
        /// </summary>
        InternalError,

        /// <summary>
        /// A search has been aborted.
        /// </summary>
        SearchCancelled
    }
}
