/*
 * Holds two nested enums. One lists the seven weekdays plus None and Everyday. The other holds a
 * single maintenance-run command numbered 128.
 */
using System;

using jaltaRen.Ivr.Common;
namespace jaltaRen.Diagnostics.Maintenance
{
    internal class MaintenanceAndAlarmEnums
    {
        public enum DayOfWeek
        {
            Sunday,
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday,
            Saturday,
            None,
            Everyday
        };

        public enum MaintenanceAndAlarmCommands
        {
            Maintenance_Run = 128
        }

        
    }
}
