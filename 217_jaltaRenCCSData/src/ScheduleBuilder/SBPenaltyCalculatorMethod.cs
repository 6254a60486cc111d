/*
 * Contract for scoring a penalty for a given date and time.
 */
using System;

namespace jaltaRen.CCS.Data.ScheduleBuilder
{
    public interface SBPenaltyCalculatorMethod
    {
        int Penalty(DateTime dateTime);

    }
}
