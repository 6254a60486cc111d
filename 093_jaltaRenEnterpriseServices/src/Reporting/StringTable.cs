namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    /// <summary>
    /// Resource keys of the report classes' display strings, by name: the weekday names that the
    /// other reports read from the resource manager by these numbers (Sunday 64 to Saturday 70).
    /// </summary>
    public static class StringTable
    {
        public const int DaysSunday = 64;
        public const int DaysMonday = 65;
        public const int DaysTuesday = 66;
        public const int DaysWednesday = 67;
        public const int DaysThursday = 68;
        public const int DaysFriday = 69;
        public const int DaysSaturday = 70;
    }
}
