using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// A time slot that never occurs: it stands where an entity has no time slot, so its callers
    /// need no null check.
    /// </summary>
    public class EmptyTimeSlot : ITimeSlot
    {
        public bool Contains( DateTime aDateTime )
        {
            return false;
        }

        public bool OverlapsOn( ITimeSlot aTimeSlot, DateTime aDateTime )
        {
            return false;
        }

        public TimeRange GetRange()
        {
            return new TimeRange();
        }

        public bool OccursOn( DateTime aDay )
        {
            return false;
        }

        public bool OccursOn( DayOfWeek aDay )
        {
            return false;
        }
    }
}
