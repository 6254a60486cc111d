/*
 * Reporting period lengths coded as powers of two, with NotApplicable as 0 and the default.
 */
namespace jaltaRen.BAL
{
    public enum PeriodIntervals
    {
        NotApplicable = 0,
        By_15_Minutes = 1,
        By_30_Minutes = 2,
        By_60_Minutes = 4,
        Day = 8,
        SixMinutes = 16,
    }
}
