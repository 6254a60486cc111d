namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    /// <summary>
    ///     This class provides constants used for SMDR parsing and detecting error conditions
    ///     in the Elderix SMDR records
    /// </summary>
    public class SMDRParserConstants
    {
        /// <summary>
        /// This is the minimum size for a valid Elderix SMDR record
        /// </summary>
        public const int MIN_ELDERIX_SMDR_RECORD_SIZE = 20;

        /// <summary>
        /// This is the maximum size for a valid Elderix SMDR record
        /// </summary>
        public const int MAX_ELDERIX_SMDR_RECORD_SIZE = 512;
    }
}
