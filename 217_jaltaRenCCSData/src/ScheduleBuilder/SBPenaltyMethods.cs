using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Data.ScheduleBuilder
{
    /// <summary>
    /// Explicit requirement: the number of employees to schedule is asked for at every open
    /// moment, but no more than the employees the build may use.
    /// </summary>
    public class SBPenaltyExplicitMethod : SBPenaltyCalculatorMethod
    {
        private readonly int m_required;

        public SBPenaltyExplicitMethod(int employeeCount, int employeesToSchedule)
        {
            m_required = System.Math.Min(employeeCount, employeesToSchedule);
        }

        public int Penalty(DateTime dateTime)
        {
            return m_required;
        }
    }

    /// <summary>
    /// Forecast requirement: the forecast count of the interval that holds the moment (none: 0),
    /// no more than the employees the build may use.
    /// </summary>
    public class SBPenaltyForecastMethod : SBPenaltyCalculatorMethod
    {
        private readonly int m_employeeCount;
        private readonly List<Forecast> m_forecasts;

        public SBPenaltyForecastMethod(int employeeCount, List<Forecast> forecasts)
        {
            m_employeeCount = employeeCount;
            m_forecasts = forecasts;
        }

        public int Penalty(DateTime dateTime)
        {
            Forecast forecast = m_forecasts.FirstOrDefault(f => f.StartDateTime <= dateTime && dateTime < f.EndDateTime);
            return forecast == null ? 0 : System.Math.Min(m_employeeCount, forecast.ForecastCount);
        }
    }

    /// <summary>
    /// Open during the schedule's weekly business hours (offsets from Sunday 00:00).
    /// </summary>
    public class SBPenaltyBusinessHours : SBPenaltyCalculatorTimes
    {
        private static readonly TimeSpan s_week = TimeSpan.FromDays(7);
        private readonly List<TimeRange> m_weeklyHours;

        public SBPenaltyBusinessHours(BusinessHours businessHours)
        {
            m_weeklyHours = businessHours.GetWeeklyHours();
        }

        public bool HoursOpen(DateTime dateTime)
        {
            TimeSpan offset = TimeSpan.FromDays((int)dateTime.DayOfWeek) + dateTime.TimeOfDay;
            // Hours that run past Saturday midnight hold the week's first moments too.
            return m_weeklyHours.Any(range => (range.StartTime <= offset && offset < range.EndTime)
                || (range.StartTime <= offset + s_week && offset + s_week < range.EndTime));
        }
    }

    /// <summary>
    /// Open between two times of every day; an end before the start runs past midnight, and a
    /// whole day (00:00 to one day) is always open.
    /// </summary>
    public class SBPenaltyCustomHours : SBPenaltyCalculatorTimes
    {
        private readonly TimeSpan m_start;
        private readonly TimeSpan m_end;

        public SBPenaltyCustomHours(TimeSpan start, TimeSpan end)
        {
            m_start = start;
            m_end = end;
        }

        public bool HoursOpen(DateTime dateTime)
        {
            TimeSpan time = dateTime.TimeOfDay;
            if (m_start < m_end)
                return m_start <= time && time < m_end;
            return time >= m_start || time < m_end;
        }
    }

    /// <summary>
    /// The penalty of a schedule with nobody on it: each open interval (the bounded snap-to-grid
    /// minutes) between StartTime and EndTime, excluded days aside, adds the method's penalty.
    /// </summary>
    public class ScheduleBuilderPenaltyCalculator
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public List<DateTime> ExcludedDays { get; set; } = new List<DateTime>();

        public SBPenaltyCalculatorTimes CalculatorTimes { get; set; }

        public SBPenaltyCalculatorMethod CalculatorMethod { get; set; }

        public int Calculate()
        {
            TimeSpan interval = TimeSpan.FromMinutes(jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.GetBoundedSnapToGrid());
            int penalty = 0;
            for (DateTime moment = StartTime; moment < EndTime; moment += interval)
            {
                if (!ExcludedDays.Contains(moment.Date) && CalculatorTimes.HoursOpen(moment))
                    penalty += CalculatorMethod.Penalty(moment);
            }
            return penalty;
        }
    }
}
