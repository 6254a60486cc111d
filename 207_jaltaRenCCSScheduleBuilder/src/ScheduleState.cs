namespace jaltaRen.CCS.ScheduleBuilder
{
    /// <summary>
    /// What one employee interval of the builder's grid holds (EmployeeSchedule.ScheduledState, a 10-bit
    /// section). Work, breaks and jobs combine as flags on a shift of the schedule being built; time off,
    /// unavailable and time taken elsewhere stand alone. The second job slot is the embedded one.
    /// </summary>
    [System.Flags]
    public enum ScheduleState : int
    {
        Unscheduled = 0,
        HasWork = 0x01 << 0,
        IsPaidBreak = 0x01 << 1,
        IsUnpaidBreak = 0x01 << 2,
        ACDJob = 0x01 << 3,
        NonACDJob = 0x01 << 4,
        EmbeddedACDJob = 0x01 << 5,
        EmbeddedNonACDJob = 0x01 << 6,
        Unavailable = 0x01 << 7,
        TimeOff = 0x01 << 8,
        ScheduledElsewhere = 0x01 << 9,

        HasBreak = IsPaidBreak | IsUnpaidBreak,
        ScheduledJob = ACDJob | NonACDJob | EmbeddedACDJob | EmbeddedNonACDJob,
        ScheduledHere = HasWork | HasBreak | ScheduledJob,
    }
}
