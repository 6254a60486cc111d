namespace jaltaRen.Application.Data.Configuration
{
    /// <summary>
    /// The condition an alarm group is in on one device (tblAlarmInfo.AlarmCode).
    /// </summary>
    public enum AlarmCondition
    {
        AL_OK
    }
}
