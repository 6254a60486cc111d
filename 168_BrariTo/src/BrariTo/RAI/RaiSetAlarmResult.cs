namespace BrariTo.RAI
{
    public enum RaiSetAlarmResult
    {
        /// <summary>
        /// Alarm successfuly set
        /// </summary>
        Ok = 0
    }
}
