namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    /// <summary>
    /// NoError is not the default value; Unknown is the default.
    /// </summary>
    public enum SMDRParserErrors
    {
        Unknown,
        NoError,
        BadLength,
        BadDataField,
        NotSMDR,
        BlankCallingParty,
        /// <summary>
        /// The names the unit tests read for a parsed record.
        /// </summary>
        SeqNotACall = 6,
    }
}
