/*
 * Signature for schedule-list change events carrying ScheduleListArgs.
 */
namespace jaltaRen.CCS.Data.BusinessObjects
{
    public delegate void ScheduleListChangeHandler(object sender, ScheduleListArgs args);
}
