namespace jaltaRen.BAL
{
    /// <summary>
    /// Defines the duplicate call times of a call 
    /// </summary>
    public enum AuditCalls
    {
        /// <summary>
        /// Implicit values from 0; inserting a member renumbers the later ones.
        /// </summary>
        Seconds_15,
        Seconds_30,        
        Seconds_60,
        Hours_2,
        Hours_24,
    }
}
