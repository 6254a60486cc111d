/*
 * Contract reporting whether a given date and time falls within open hours.
 */
using System;

namespace jaltaRen.CCS.Data.ScheduleBuilder
{
    public interface SBPenaltyCalculatorTimes
    {
        bool HoursOpen(DateTime dateTime);
    }
}
