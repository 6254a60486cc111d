/*
 * Interval lengths of 15, 30 or 60 minutes; None (0) is the default.
 */
namespace jaltaRen.Ccmwa.Models;

public enum IntervalType
{
    None = 0,

    FifteenMinutes = 1,

    ThirtyMinutes = 2,

    SixtyMinutes = 3
}
