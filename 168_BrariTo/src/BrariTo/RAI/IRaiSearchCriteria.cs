namespace BrariTo.RAI
{
    /// <summary>
    /// One search condition. Value2 is meaningful for Range criteria, where it gives the second
    /// limit.
    /// </summary>
    public interface IRaiSearchCriteria
    {
        /// <summary>
        /// Gets the field the criteria is checking
        /// </summary>
        RaiDatabaseField Field { get; }

        /// <summary>
        /// Gets the type of check the criteria will perform
        /// </summary>
        RaiSearchCriteraType Type { get; }
        
        /// <summary>
        /// Gets the length of the first field's bytes
        /// </summary>
        int Value1Length { get; } 

        /// <summary>
        /// Gets the length of the second field's bytes
        /// </summary>
        int Value2Length { get; }

        /// <summary>
        /// Gets the wildcard character for a specific criteria
        /// </summary>
        char Wildcard { get; }
        byte[] Value1Bytes();
        byte[] Value2Bytes();
    }
}
