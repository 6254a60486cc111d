namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    /// <summary>
    /// Allows us to distinguish between internal and external calls.
    /// </summary>
    public enum CallDomain
    {
        /// <summary>
        /// A call originating or terminating at an extension on the same pbx or within the same company.
        /// </summary>
        Internal,
        /// <summary>
        /// A call terminating or originating outside of the company system.  Usually means the call was dialed thru a trunk.
        /// </summary>
        External,
        None = 2,
    }
}
