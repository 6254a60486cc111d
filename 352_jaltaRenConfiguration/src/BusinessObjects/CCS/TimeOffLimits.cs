namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    /// <summary>
    /// The stored values that mark a time off type's limits as unset: no scheduling interval
    /// (interval types 0 and 1 are day and week), no accrual method, no seniority bound.
    /// </summary>
    public enum SchedulingIntervalTypes : byte
    {
        NoInterval = byte.MaxValue
    }

    public enum EntityIntervalUnit : byte
    {
        Undefined = (byte)SchedulingIntervalTypes.NoInterval
    }

    public enum TimeOffAccruals : byte
    {
        NoXAccrual = (byte)SchedulingIntervalTypes.NoInterval
    }

    public static class CoreConstants
    {
        public const short cSeniorityUnlimitedQualifyingValue = short.MinValue;
    }
}
