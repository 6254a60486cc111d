/*
 * Tells whether a time falls in the business-hours schedule referenced by id. The schedule is
 * looked up on every call and checked against the UTC time, and a missing schedule counts as
 * always in business hours.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    class BusinessHoursTimeCheck : IValidTimeCheck
    {
        public BusinessHoursTimeCheck(Guid businessHoursRefId)
        {
            mBusinessHoursRefId = businessHoursRefId;
        }

        public bool InBusinessHours(DateTimeOffset timeStamp)
        {
            var schedule = LookUpManager.Schedules[mBusinessHoursRefId];
            return schedule == null || schedule.IsOpenForBusiness(timeStamp.UtcDateTime);
        }

        private readonly Guid mBusinessHoursRefId;
    }
}
