namespace BrariTo.RAI
{
    /// <summary>
    /// Ok is the only defined value.
    /// </summary>
    public enum RaiClearAlarmResult
    {
        /// <summary>
        /// Alarm successfuly cleared
        /// </summary>
        Ok = 0
    }
}
