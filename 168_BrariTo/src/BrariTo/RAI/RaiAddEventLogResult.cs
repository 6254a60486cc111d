namespace BrariTo.RAI
{
    /// <summary>
    /// Ok is the only defined value, so any other code received must be treated as unknown.
    /// </summary>
    public enum RaiAddEventLogResult
    {
        /// <summary>
        /// Event log successfully aded
        /// </summary> 
        Ok = 0,    
    }
}
